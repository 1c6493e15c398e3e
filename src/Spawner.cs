/*
 * Spawns a random prefab from enemies at this position every spawnTime seconds after spawnDelay,
 * then replays every child particle system. Integer Random.Range excludes the top, so any entry
 * can be picked.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

	public GameObject[] enemies;
	public float spawnTime = 5f;
	public float spawnDelay = 3f;

	void Start ()
	{
		InvokeRepeating("Spawn", spawnDelay, spawnTime);
	}

	void Spawn () 
	{
		int enemyIndex = Random.Range(0, enemies.Length);
		Instantiate(enemies[enemyIndex], this.transform.position, this.transform.rotation);
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem ps in particles)
		{
			ps.Play();
		}
	}

}
