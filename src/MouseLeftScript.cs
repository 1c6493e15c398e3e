using UnityEngine;

public class MouseLeftScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Logs every frame the mouse is over this object's collider.
	/// </summary>
	void OnMouseOver(){
		Debug.Log ("Estoy pulsando izqda");
	}
}
