/*
 * Shows one randomly chosen localized tip at start.
 */
using UnityEngine;

public class Tips : MonoBehaviour {

    public GameObject labelTip;

    string[] arrTips;

	// Use this for initialization
	void Start () {
        arrTips = new string[7];
        arrTips[0] = Localization.Get("DESC_TIP_1");
        arrTips[1] = Localization.Get("DESC_TIP_2");
        arrTips[2] = Localization.Get("DESC_TIP_3");
        arrTips[3] = Localization.Get("DESC_TIP_4");
        arrTips[4] = Localization.Get("DESC_TIP_5");
        arrTips[5] = Localization.Get("DESC_TIP_6");
        arrTips[6] = Localization.Get("DESC_TIP_7");

        // Integer Random.Range excludes 7, so tipNumber runs from 0 to 6 and every one of the
        // seven slots can be chosen.
        int tipNumber = Random.Range(0, 7);
        labelTip.GetComponent<UILabel>().text = arrTips [tipNumber];
	}

}
