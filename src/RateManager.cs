using UnityEngine;

public class RateManager : MonoBehaviour {

	// Use this for initialization

	public void clickRate () {


		// UniRate asks for a rating only when the network is available.
		UniRate.Instance.RateIfNetworkAvailable ();

	
	}

}
