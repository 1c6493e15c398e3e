// Stand-in for the UniRate rating-prompt plug-in: each request is recorded and logged; no prompt is shown.
using UnityEngine;

public class UniRate
{
	static UniRate instance = new UniRate();
	public int requests;

	public static UniRate Instance { get { return instance; } }

	public void RateIfNetworkAvailable()
	{
		requests++;
		Debug.Log("UniRate: rating requested");
	}
}
