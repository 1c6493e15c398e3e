using UnityEngine;

public class TrapDeath : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Only logs; this component has no trap behaviour of its own.
        Debug.Log("Start");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
