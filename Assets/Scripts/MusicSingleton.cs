/*
 * Keeps one music object alive across scene loads and picks its audio by the loaded level index.
 * Level 1 plays the main menu clip, and level 2 stops the music.
 */
using UnityEngine;

[System.Serializable]
public class MusicSingleton : MonoBehaviour {

    [System.NonSerialized]
    static public MusicSingleton instance;
    public AudioClip musicMainMenu;

    virtual public void Awake ()
    {
        // A later copy, e.g. from reloading a scene that holds this object, destroys itself, so
        // the first instance keeps playing.
        if (instance != null && instance != this)
            Destroy (this.gameObject);
        else
        {
            instance = this;
            DontDestroyOnLoad (this.gameObject);
        }
    }

    virtual public void OnLevelWasLoaded (int level)
    {
        
        if (level == 1)
        {

            // Leaves the clip running when the menu music is already playing, so it does not
            // restart.
            if (audio.clip == musicMainMenu && audio.isPlaying)
            {
            }
			
            else
            {
                audio.Stop();
                audio.clip = musicMainMenu;
                audio.enabled = true;
                audio.Play();
            }
			
        }

        else if (level == 2)
        {
            audio.Stop();
        }

        else if (level == 3)
        {
        }
    }

    static public MusicSingleton GetInstance ()
    {
        return instance;
    }

}
