using UnityEngine;

/// <summary>
/// Drops bad items: fish, bugs and cats.
/// </summary>
public class SpawnerBadItmesScript : SpawnerBase
{
	protected override string PrefabName { get { return "Prefabs/bad_item_prefab"; } }
	protected override string KeyPrefix { get { return "BadItems"; } }

	protected override void SetSpeed(GameObject item, float speed)
	{
		item.GetComponent<BadItemScript>().speed = speed;
	}
}
