/*
 * Pools ModelSpawner instances. Despawned spawners are queued for reuse, and new ones are created
 * only when the queue is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelsSpawnerController : MonoSingleton<ModelsSpawnerController>
{
	[SerializeField] private ModelSpawner spawnerPrefab;

	[SerializeField] private Vector3 deltaPos = new Vector3(-20, 0, 0);
	private int     totalSpawner;

	private Queue<ModelSpawner> spawnerPool = new Queue<ModelSpawner>();

	public ModelSpawner GetModelSpawner()
	{
		ModelSpawner spawner = null;
		if (spawnerPool.Count > 0)
		{
			spawner = spawnerPool.Dequeue();
			spawner.gameObject.SetActive(true);
		}
		else
		{
			// Each new spawner is offset by deltaPos times the number created so far: with the
			// default, the third sits 40 units along negative x. Reused spawners keep their old
			// position.
			spawner      =  Instantiate(spawnerPrefab, transform.position + deltaPos * totalSpawner, Quaternion.identity, transform);
			totalSpawner += 1;
		}

		// Runs on both paths, which resets the camera zoom and re-registers the callback that
		// brings the spawner back to this pool.
		spawner.InitSpawner(SpawnerDespawnCallback);
		return spawner;
	}

	private void SpawnerDespawnCallback(ModelSpawner spawner)
	{
		spawnerPool.Enqueue(spawner);
	}
}
