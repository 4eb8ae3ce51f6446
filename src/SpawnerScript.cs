using UnityEngine;

/// <summary>
/// Drops burger parts. BoostSpawning, called every 100 rows, shortens the interval by a fifth.
/// </summary>
public class SpawnerScript : SpawnerBase
{
	protected override string PrefabName { get { return "Prefabs/burger_drop_part"; } }
	protected override string KeyPrefix { get { return "Parts"; } }

	protected override void SetSpeed(GameObject item, float speed)
	{
		item.GetComponent<BurgerDropPart>().speed = speed;
	}

	public void BoostSpawning()
	{
		spawnInterval *= 0.8f;
	}
}
