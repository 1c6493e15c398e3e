/*
 * Plays one clip from soundList on this object's AudioSource, chosen by a string tag passed by
 * callers such as SharePopupController.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioClip[] soundList;

	void Start () {
	    
	}
	

	void Update () {
        
	}

    /// <summary>
    /// Tags match case-sensitively, and an unknown tag plays nothing. A match replaces the clip,
    /// cutting off whatever was playing. "win" and "Finish" share index 7, "uiclick" and "uijump"
    /// share 11, and the four special-object tags share 4, so soundList needs at least 12 entries.
    /// </summary>
    public void playSound(string tag) {
        if (tag == "coin") {
            audio.clip = soundList[0];
            audio.Play();
        }

        if (tag == "checkpoint") {
            audio.clip = soundList[1];
            audio.Play();
        }

        if (tag == "Enemy") {
            audio.clip = soundList[2];
            audio.Play();
        }

        if (tag == "specialstar") {
            audio.clip = soundList[3];
            audio.Play();
        }

        if (tag == "specialobject1" || tag == "specialobject2" || tag == "specialobject3" || tag == "specialobject") {
            audio.clip = soundList[4];
            audio.Play();
        }

        if (tag == "win") {
            audio.clip = soundList[7];
            audio.Play();
        }

        if (tag == "lose") {
            audio.clip = soundList[6];
            audio.Play();
        }

        if (tag == "Finish") {
            audio.clip = soundList[7];
            audio.Play();
        }

        if (tag == "uiclick") {
            audio.clip = soundList[11];
            audio.Play();
        }

        if (tag == "death") {
            audio.clip = soundList[9];
            audio.Play();
        }

        if (tag == "uijump") {
            audio.clip = soundList[11];
            audio.Play();
        }
    }

}
