using UnityEngine;

/// <summary>
/// On the loading object: TapToPlay sends it LoadNextLevel, which loads the scene after the current
/// one in build order.
/// </summary>
public class LoadingController : MonoBehaviour {

	public void LoadNextLevel () {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
