/*
 * Keeps one music object alive across scene loads and exposes static controls for it. Awake
 * destroys any newer copy, Start stores its AudioSource and AudioListener in static fields, and
 * the static stop, start and volume methods use those fields, so they need Start to have run
 * first.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {

	// Use this for initialization

	void Awake()
		{
			//if we already have another instance, kill this thing
			if(instance != null && instance != this)
			{
				Destroy(this.gameObject);
				return;
			}
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}

	void Start () {
		
        audioPlayer = GetComponent<AudioSource>();
        audioListener = GetComponent<AudioListener>();
    }
	
	static private MusicPlayer instance = null;
 
	static public MusicPlayer Instance{
			get { return instance; }
	}

	public static AudioSource audioPlayer;
    public static AudioListener audioListener;
    public static void stopMusic()
    {

        audioPlayer.Stop();

    }

    public static void startMusic()
    {

		// Playing always restarts at full volume, overriding any value set by
		// restoreVolumeForFXSound.
		audioPlayer.volume = 1;
        audioPlayer.Play();

    }

	public static void restoreVolumeForFXSound()
	{
		// With no saved FX_VOLUME_GAMEPLAY key, GetFloat returns 0, which mutes the music.
		audioPlayer.volume = PlayerPrefs.GetFloat ("FX_VOLUME_GAMEPLAY");
	}

    public void fadeMusicFinished()
    {
		if(Application.loadedLevelName == "GamePlay"){
	        // This listener is switched off before the camera's is switched on, so only one
	        // AudioListener is active.
	        audioListener.enabled = false;

	        //LOOKING AUDIOLISTENER
	        GameObject MainCamera = GameObject.Find("/First Person Controller/Main Camera");
	        MainCamera.GetComponent<AudioListener>().enabled = true;
	        MainCamera.audio.enabled = true;
			MainCamera.audio.Play();
			MainCamera.GetComponent<TweenVolume>().enabled = true;
		}
    }

	
}
