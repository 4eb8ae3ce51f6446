using UnityEngine;

/// <summary>
/// Shared timer for the Spawner object's two scripts: drops one item every interval, just above
/// the camera view at a random x. The interval and the starting speed are read from the balance
/// table for the current level band when spawning starts. Nothing drops while the order is over,
/// but the timer keeps running, so drops resume after a save.
/// </summary>
public abstract class SpawnerBase : MonoBehaviour
{
	protected float spawnInterval;
	private float dropSpeed;
	private GameObject mainCamera;

	protected abstract string PrefabName { get; }
	protected abstract string KeyPrefix { get; }
	protected abstract void SetSpeed(GameObject item, float speed);

	public void StartToSpawn()
	{
		mainCamera = GameObject.Find("Main_Camera");
		spawnInterval = MonoSingleton<BalanceManager>.instance.getSpawningRateForSpawnType(KeyPrefix + "SpawnRate:");
		dropSpeed = MonoSingleton<BalanceManager>.instance.getDropSpeedForSpawnType(KeyPrefix + "DropSpeed:");
		Invoke("SpawnItem", spawnInterval);
	}

	private void SpawnItem()
	{
		if (!MonoSingleton<MyData>.instance.sIsGameOver)
		{
			float halfWidth = MonoSingleton<MyData>.instance.SCREEN_WIDTH * 0.45f / MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE;
			GameObject item = Instantiate(Resources.Load(PrefabName)) as GameObject;
			item.transform.position = new Vector3(Random.Range(-halfWidth, halfWidth),
			                                      mainCamera.transform.position.y + MonoSingleton<MyData>.instance.SCREEN_HEIGHT * 0.55f / MonoSingleton<MyData>.instance.GLOBAL_GRAPHICS_SCALE,
			                                      0f);
			SetSpeed(item, dropSpeed);
		}
		Invoke("SpawnItem", spawnInterval);
	}
}
