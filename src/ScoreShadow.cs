using UnityEngine;

public class ScoreShadow : MonoBehaviour {

    public GameObject guiCopy;

	// Use this for initialization
	void Awake () {
        // The shadow sits just under its source and one unit closer to the camera on z, so it
        // renders as a drop shadow.
        this.transform.position = new Vector3(guiCopy.transform.position.x, guiCopy.transform.position.y - 0.005f, guiCopy.transform.position.z - 1);

	}
	
	// Update is called once per frame
	void Update () {
        // Copies the text every frame, so the shadow never lags behind score changes.
        this.guiText.text = guiCopy.guiText.text;
	}
}
