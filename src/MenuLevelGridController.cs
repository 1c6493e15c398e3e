/*
 * Fills a UIGrid with one button per level of a world, setting each button's number, lock and
 * stars from saved star counts, then lays the grid out a frame later.
 */
using UnityEngine;
using System.Collections;

public class MenuLevelGridController : MonoBehaviour {

	//Ref
	public UIWidget menuLevelItem;
	UIGrid _grid;

	public GameObject resetEverything;
	ResetEverything _reset;


	//var
	public int worldNumber = 1;
	public int numberOfLevels = 10;

	// Use this for initialization
	void Start () {
		_grid = GetComponent<UIGrid> ();
		_reset = resetEverything.GetComponent<ResetEverything> ();
		StartCoroutine (generateLevelMenuItems ());
	}
	
	
	IEnumerator generateLevelMenuItems(){

		// Worlds are spaced ten levels apart regardless of numberOfLevels: world 2 starts at index
		// 10, so its buttons are numbered 11 and up.
		int firstLevel = (worldNumber-1)*10;

		for (int i=firstLevel; i <(numberOfLevels+firstLevel); i++) {

			GameObject levelItem = NGUITools.AddChild (_grid.gameObject, menuLevelItem.gameObject);
			levelItem.name = levelItem.name+" - "+ (i+1).ToString ();
			
			levelItem.GetComponent<MenuLevelItem>().levelNumber = i+1;
			// The first level is always open; any other unlocks once the level before it, whose
			// number is i, has stars.
			levelItem.GetComponent<MenuLevelItem>().isLocked = (i == 0)?false:(_reset.LoadLevelStarsCount(i) == 0);
			levelItem.GetComponent<MenuLevelItem>().starsObtained = _reset.LoadLevelStarsCount(i+1);
		}
		
		yield return 0;
		_grid.Reposition ();
	}
}
