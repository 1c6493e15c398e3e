using UnityEngine;

/// <summary>
/// Puts the particles on a named sorting layer so they draw among sprites.
/// </summary>
public class ParticleSortingLayer : MonoBehaviour {

		public string sortingLayer = "foreground"; // default layer
		public int sortingOrder = 2; // default order
		
		// Use this for initialization
		void Start () {
				particleSystem.renderer.sortingLayerName = sortingLayer;
				particleSystem.renderer.sortingOrder = sortingOrder;
		}
}
