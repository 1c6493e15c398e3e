using UnityEngine;

/// <summary>
/// An enemy that rockets and bombs can hurt. It loses one hit point per hurt; with none left it is
/// destroyed and the scene's Score, where there is one, gains its points.
/// </summary>
public class Enemy : MonoBehaviour {

	public int HP = 2;
	public int score = 100;

	public void Hurt () {
		HP--;
		if (HP == 0) {
			GameObject scoreObject = GameObject.Find("Score");
			if (scoreObject != null) {
				scoreObject.GetComponent<Score>().score += score;
			}
			Destroy(gameObject);
		}
	}
}
