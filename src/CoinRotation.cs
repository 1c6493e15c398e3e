using UnityEngine;

public class CoinRotation : MonoBehaviour {
	public bool enable;
	/// <summary>
	/// Shared by every coin. Each coin adds one in Start and nothing here subtracts.
	/// </summary>
	public static int totalCoinCount;
	
	// Use this for initialization
	void Start () {
		totalCoinCount++;
	}
	
	// Update is called once per frame
	void Update () {
		if(enable)
		{
			// Rotate the object around its local Z axis at 100 degrees per second
			transform.Rotate (new Vector3(0, 0, Time.deltaTime * 100));
		}
	}
	/// <summary>
	/// Starts spinning when first rendered. Nothing here turns it off again.
	/// </summary>
	void OnBecameVisible()
	{
		enable=true;
	}
}
