using UnityEngine;

/// <summary>
/// The bomb crate's charge: Explode spawns the explosion where it is and hurts every enemy within
/// bombRadius.
/// </summary>
public class Bomb : MonoBehaviour {

	public float bombRadius = 10f;
	public GameObject explosion;

	public void Explode () {
		Instantiate(explosion, transform.position, Quaternion.identity);

		Enemy[] enemies = FindObjectsOfType(typeof(Enemy)) as Enemy[];
		foreach (Enemy enemy in enemies) {
			if (Vector3.Distance(enemy.transform.position, transform.position) <= bombRadius) {
				enemy.Hurt();
			}
		}
	}
}
