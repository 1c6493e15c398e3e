/*
 * Builds alien GameObjects from prefab variants by switching on named child parts. It either picks
 * each part at random and logs the picks as text records, or rebuilds an alien from a stored
 * record table. The random path runs GenerateAliens, then generateAlien, then enableAlienPrefab,
 * appending one record per call to AlienData and writing it out through saveAlienData after 200
 * calls. buildAlien reads one row of alienMonster.monsters_characters, whose 18 columns follow the
 * order generateAlien writes: prefab index, bracelets, boots, head, four head-accessory slots,
 * knee pads, pants, shoulders, shields, thighs, vests and four weapon slots.
 */
using UnityEngine;
using System.IO;


public class AlienGeneratorScript : MonoBehaviour {

	/// <summary>
	/// Prefab variants indexed by record column 0; enableAlienPrefab touches indices 0 to 12, so
	/// the array needs at least 13 entries.
	/// </summary>
	public GameObject[] AlienPrefabs;

	/// <summary>
	/// Name prefixes for child objects: a part is found by prefix plus a two-digit index, e.g.
	/// bracelets plus "03". mohawk is used as a full child name with no suffix.
	/// </summary>
	public string bracelets;
	public string Boots;
	public string heads;
	public string glasses;
	public string headphones;
	public string helms;
	public string mohawk;
	public string kneepads;
	public string lightsaber;
	public string pants;
	public string shoulders;
	public string shields;
	public string thighs;
	public string vests;
	public string BG_guns;
	public string MD_guns;
	public string SM_guns;

	/// <summary>
	/// Index into AlienPrefabs chosen by enableAlienPrefab and written as the first field of each
	/// record.
	/// </summary>
	public int AlienCode = 0;
	public int alienCounter = 0;


	/// <summary>
	/// Accumulates every generated record and is only ever appended to, so it grows across calls
	/// until saveAlienData writes it.
	/// </summary>
	public string AlienData = string.Empty;
	/// <summary>
	/// Clone being dressed by generateAlien; buildAlien uses its own local variable and leaves this
	/// field alone.
	/// </summary>
	public GameObject newAlien;

	public Monster alienMonster;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
			
	}

	/// <summary>
	/// Counts generated records; generation stops at 200, and the single save is triggered when the
	/// count reaches exactly 200.
	/// </summary>
	public int runOnlyOnce=0;

	void GenerateAliens(){
		bool generationDisabled = true;
		if(!generationDisabled){
				if(runOnlyOnce<200){
					generateAlien();
					runOnlyOnce++;	
					if(runOnlyOnce==200){
						saveAlienData();
					}
				}
			}
	}

	void generateAlien(){
		// Random
		enableAlienPrefab ();


		int selectedObjectIndex;

		// Integer Random.Range excludes its upper bound, so bracelets are 1 to 10; each later
		// Range(1,n) likewise gives 1 to n-1.
		selectedObjectIndex = Random.Range(1,11);

		// enableAlienPrefab switched off every direct child, so these base parts are turned back
		// on before any gear. FindChild returns null for an absent name, and reading gameObject
		// from it then throws.
		newAlien.transform.FindChild("alien_body").gameObject.SetActive(true);
		newAlien.transform.FindChild("Root_Bone").gameObject.SetActive(true);
		newAlien.transform.FindChild("dm-zero").gameObject.SetActive(true);
		newAlien.transform.FindChild("Particle View 01").gameObject.SetActive(true);

		// Opens a record with the prefab index and the bracelet index, each quoted and
		// comma-terminated, e.g. {"4","07",
		AlienData=AlienData+"{\""+AlienCode.ToString() +"\",";
		AlienData=AlienData+"\""+formatWithZeroString(selectedObjectIndex) +"\",";

		//Bracelets
		if(selectedObjectIndex!=0){
			newAlien.transform.FindChild(bracelets+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
		}


		//Boots
		selectedObjectIndex = Random.Range(1,6);
		if(selectedObjectIndex!=0){
			newAlien.transform.FindChild(Boots+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
		}
		AlienData=AlienData+"\""+formatWithZeroString(selectedObjectIndex) +"\",";



		//Heads
		selectedObjectIndex = Random.Range(1,6);
		if(selectedObjectIndex!=0){
			newAlien.transform.FindChild(heads+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
		}
		AlienData=AlienData+"\""+formatWithZeroString(selectedObjectIndex) +"\",";

		//Select 1 type of head accesory
		int selectedHeadIndex = Random.Range(1,5);
		if(selectedHeadIndex!=0){

			if(selectedHeadIndex==1){
				selectedObjectIndex = Random.Range(1,3);
				if(selectedObjectIndex!=0){
					newAlien.transform.FindChild(glasses+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
					AlienData=AlienData+"\""+formatWithZeroString(selectedObjectIndex) +"\",\"0\",\"0\",\"0\"";
				}	
			}
			
			if(selectedHeadIndex==2){
				selectedObjectIndex = Random.Range(1,3);
				if(selectedObjectIndex!=0){
					newAlien.transform.FindChild(headphones+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
					AlienData=AlienData+"\"0\",\"" +formatWithZeroString(selectedObjectIndex) +"\",\"0\",\"0\"";
				}	
			}
			
			if(selectedHeadIndex==3){
				selectedObjectIndex = Random.Range(1,7);
				if(selectedObjectIndex!=0){
					newAlien.transform.FindChild(helms+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
					AlienData=AlienData+"\"0\",\"0\",\"" +formatWithZeroString(selectedObjectIndex) +"\",\"0\"";
				}	
			}
			
			if(selectedHeadIndex==4){
				selectedObjectIndex = Random.Range(1,2);
				if(selectedObjectIndex!=0){
					// Only one mohawk object is named; Range(1,2) always yields 1, which is
					// recorded as "01".
					newAlien.transform.FindChild(mohawk).gameObject.SetActive(true);
					AlienData=AlienData+"\"0\",\"0\",\"0\",\"" +formatWithZeroString(selectedObjectIndex) +"\"";
				}	
			}

		}else{
			AlienData+="\"0\",\"0\",\"0\",\"0\"";
		}


		//Knee Pads
		selectedObjectIndex = Random.Range(1,6);
		// The accessory block ends without a comma, so this field supplies the leading one.
		AlienData=AlienData+",\""+formatWithZeroString(selectedObjectIndex) +"\",";
		if(selectedObjectIndex!=0){
			newAlien.transform.FindChild(kneepads+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
		}


		//Pants
		selectedObjectIndex = Random.Range(1,6);
		AlienData=AlienData+"\""+formatWithZeroString(selectedObjectIndex) +"\",";
		if(selectedObjectIndex!=0){
			newAlien.transform.FindChild(pants+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
		}

		//Shoulder Pads
		selectedObjectIndex = Random.Range(1,11);
		AlienData=AlienData+"\""+formatWithZeroString(selectedObjectIndex) +"\",";
		if(selectedObjectIndex!=0){
			newAlien.transform.FindChild(shoulders+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
		}

		//Shields
		selectedObjectIndex = Random.Range(1,6);
		AlienData=AlienData+"\""+formatWithZeroString(selectedObjectIndex) +"\",";
		if(selectedObjectIndex!=0){
			newAlien.transform.FindChild(shields+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
		}


		//Thighs
		selectedObjectIndex = Random.Range(1,6);
		AlienData=AlienData+"\""+formatWithZeroString(selectedObjectIndex) +"\",";
		if(selectedObjectIndex!=0){
			newAlien.transform.FindChild(thighs+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
		}


		//Vests
		selectedObjectIndex = Random.Range(1,11);
		AlienData=AlienData+"\""+formatWithZeroString(selectedObjectIndex) +"\",";
		if(selectedObjectIndex!=0){
			newAlien.transform.FindChild(vests+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
		}

		//Select 1 type of weapon
		int selectedWeaponIndex = Random.Range(1,5);
			Debug.Log("Valor de selectedWeaponIndex: "+selectedWeaponIndex);
		if(selectedWeaponIndex!=0){
			
			if(selectedWeaponIndex==1){
				selectedObjectIndex = Random.Range(1,6);
				if(selectedObjectIndex!=0){
					AlienData=AlienData+"\""+formatWithZeroString(selectedObjectIndex) +"\",\"0\",\"0\",\"0\"";
					newAlien.transform.FindChild(lightsaber+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
				}	
			}
			
			if(selectedWeaponIndex==2){
				selectedObjectIndex = Random.Range(1,5);
				if(selectedObjectIndex!=0){
					AlienData=AlienData+"\"0\",\"" +formatWithZeroString(selectedObjectIndex) +"\",\"0\",\"0\"";
					newAlien.transform.FindChild(BG_guns+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
				}	
			}
			
			if(selectedWeaponIndex==3){
				selectedObjectIndex = Random.Range(1,13);
				if(selectedObjectIndex!=0){
					AlienData=AlienData+"\"0\",\"0\",\"" +formatWithZeroString(selectedObjectIndex) +"\",\"0\"";
					Debug.Log("Activando Arma: "+selectedObjectIndex);
					newAlien.transform.FindChild(MD_guns+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
				}	
			}
			
			if(selectedWeaponIndex==4){
				selectedObjectIndex = Random.Range(1,9);
				if(selectedObjectIndex!=0){
					AlienData=AlienData+"\"0\",\"0\",\"0\",\"" +formatWithZeroString(selectedObjectIndex) +"\"";
					newAlien.transform.FindChild(SM_guns+formatWithZeroString(selectedObjectIndex)).gameObject.SetActive(true);
				}	
			}

		}else{
			AlienData+="\"0\",\"0\",\"0\",\"0\"";
		}



		// Closes the record; each record ends with "},\n", giving one line per alien.
		AlienData+="},\n";
		Debug.Log("Data Alien: "+AlienData);
	}


	/// <summary>
	/// Overwrites the target file with all of AlienData in one call.
	/// </summary>
	void saveAlienData(){
		File.WriteAllText("/Volumes/Drobo/Desarrollos/AlienVSAliens.Android/Assets/Resources/aliens.txt",AlienData);
	}

	/// <summary>
	/// Pads to two digits to match child-name suffixes: 7 gives "07", 12 gives "12".
	/// </summary>
	string formatWithZeroString(int value){
		string result = string.Empty;
		if(value<10){
			result="0"+value.ToString();
		}else{
			result=value.ToString();
		}

		return result;
	}

	/// <summary>
	/// Deactivates the prefab assets themselves, then clones a random one. The clone copies the
	/// prefab's inactive state, so it has to be switched on at the end.
	/// </summary>
	void enableAlienPrefab(){
		for(int i=0;i<13;i++){
			AlienPrefabs[i].SetActive(false);
		}

		AlienCode = Random.Range(0,13);

		newAlien = Instantiate(AlienPrefabs[AlienCode]) as GameObject;

		// Hides every direct child so that only the parts chosen afterwards show; deeper
		// descendants keep their own state under their parent.
		for(int i=0;i<newAlien.transform.childCount;i++){

			GameObject child = newAlien.transform.GetChild(i).gameObject;
			if(child != null){
				child.SetActive(false);
			}
		}

		newAlien.SetActive(true);
	}




	/// <summary>
	/// Instantiates the prefab named in column 0 of a random row 0 to 199, hides all direct
	/// children, then re-enables the base parts and the gear that row lists. Columns 1 to 3 and 8
	/// to 13 are appended unconditionally, so they must name existing children. Accessory and
	/// weapon columns are parsed and skipped when they are 0.
	/// </summary>
	public GameObject buildAlien(){
		alienCounter = Random.Range(0,200);

		Debug.Log("Creando Alien ID: "+alienCounter);
		// int.Parse accepts padded text such as "04" and throws on non-numeric text.
		var newAlien = Instantiate(AlienPrefabs[int.Parse(alienMonster.monsters_characters[alienCounter,0])]) as GameObject;

		for(int i=0;i<newAlien.transform.childCount;i++){
			
			GameObject child = newAlien.transform.GetChild(i).gameObject;
			if(child != null){
				child.SetActive(false);
			}
		}
		
		newAlien.SetActive(true);

		newAlien.transform.FindChild("alien_body").gameObject.SetActive(true);
		newAlien.transform.FindChild("Root_Bone").gameObject.SetActive(true);
		newAlien.transform.FindChild("dm-zero").gameObject.SetActive(true);
		newAlien.transform.FindChild("Particle View 01").gameObject.SetActive(true);
		
		//Bracelets
		
		newAlien.transform.FindChild(bracelets+alienMonster.monsters_characters[alienCounter,1]).gameObject.SetActive(true);
		
		
		//Boots
		
		newAlien.transform.FindChild(Boots+alienMonster.monsters_characters[alienCounter,2]).gameObject.SetActive(true);


		//Heads
	
		newAlien.transform.FindChild(heads+alienMonster.monsters_characters[alienCounter,3]).gameObject.SetActive(true);


		
		//Head accesory
		if(int.Parse(alienMonster.monsters_characters[alienCounter,4])!=0){
			// The column text is both parsed for the zero test and appended as the suffix, so the
			// table must keep generateAlien's two-digit padding for the name to match.
			newAlien.transform.FindChild(glasses+alienMonster.monsters_characters[alienCounter,4]).gameObject.SetActive(true);
		}
		
		if(int.Parse(alienMonster.monsters_characters[alienCounter,5])!=0){
			newAlien.transform.FindChild(headphones+alienMonster.monsters_characters[alienCounter,5]).gameObject.SetActive(true);

		}
		
		if(int.Parse(alienMonster.monsters_characters[alienCounter,6])!=0){
			newAlien.transform.FindChild(helms+alienMonster.monsters_characters[alienCounter,6]).gameObject.SetActive(true);

		}
		
		if(int.Parse(alienMonster.monsters_characters[alienCounter,7])!=0){
			// As in generation, the mohawk uses the bare name; any nonzero value shows it.
			newAlien.transform.FindChild(mohawk).gameObject.SetActive(true);

		}

		
		
		//Knee Pads
		newAlien.transform.FindChild(kneepads+alienMonster.monsters_characters[alienCounter,8]).gameObject.SetActive(true);

		
		
		//Pants
		newAlien.transform.FindChild(pants+alienMonster.monsters_characters[alienCounter,9]).gameObject.SetActive(true);

		
		//Shoulder Pads
		newAlien.transform.FindChild(shoulders+alienMonster.monsters_characters[alienCounter,10]).gameObject.SetActive(true);

		//Shields
		newAlien.transform.FindChild(shields+alienMonster.monsters_characters[alienCounter,11]).gameObject.SetActive(true);

		//Thighs
		newAlien.transform.FindChild(thighs+alienMonster.monsters_characters[alienCounter,12]).gameObject.SetActive(true);

		//Vests
		newAlien.transform.FindChild(vests+alienMonster.monsters_characters[alienCounter,13]).gameObject.SetActive(true);
		
	
		//Weapons
		
		if(int.Parse(alienMonster.monsters_characters[alienCounter,14])!=0){
			// Weapon slots use the same test. A record from generateAlien has at most one nonzero
			// slot here, but this code shows any combination a row lists.
			newAlien.transform.FindChild(lightsaber+alienMonster.monsters_characters[alienCounter,14]).gameObject.SetActive(true);
		}
		
		if(int.Parse(alienMonster.monsters_characters[alienCounter,15])!=0){
			newAlien.transform.FindChild(BG_guns+alienMonster.monsters_characters[alienCounter,15]).gameObject.SetActive(true);
		}

		if(int.Parse(alienMonster.monsters_characters[alienCounter,16])!=0){
			newAlien.transform.FindChild(MD_guns+alienMonster.monsters_characters[alienCounter,16]).gameObject.SetActive(true);
		}

		if(int.Parse(alienMonster.monsters_characters[alienCounter,17])!=0){
			newAlien.transform.FindChild(SM_guns+alienMonster.monsters_characters[alienCounter,17]).gameObject.SetActive(true);
		}

		
		return newAlien;
	}
}
