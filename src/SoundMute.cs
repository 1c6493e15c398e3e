/*
 * Applies the saved mute setting on wake: stored 1 sets global volume 0, anything else 1.
 */
using UnityEngine;

public class SoundMute : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        bool isMutted = PlayerPrefs.GetInt("SETTINGS_SOUND_MUTTED", 0) == 1;

        if (isMutted) {
            AudioListener.volume = 0;
        } else {
            AudioListener.volume = 1;
        }
        
	}
}
