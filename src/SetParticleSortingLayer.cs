/*
 * Assigns sortingLayerName to this object's particle renderer once, at start.
 */
using UnityEngine;

public class SetParticleSortingLayer : MonoBehaviour {

    public string sortingLayerName;

	// Use this for initialization
	void Start () {
        particleSystem.renderer.sortingLayerName = sortingLayerName;
	}
}
