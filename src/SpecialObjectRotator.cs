using UnityEngine;

public class SpecialObjectRotator : MonoBehaviour {

    public float speedRotation = 100f;
	// Update is called once per frame
	void Update () {
        // Rotates a fixed 2 degrees a frame; speedRotation is not used here.
        transform.Rotate(new Vector3(0, 2, 0));
	}

}
