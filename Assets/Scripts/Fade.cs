/*
 * Runs a full-screen fade overlay found in the scene. After start, each frame fades it toward
 * clear until nearly transparent, then hides it and stops. EndScene shows it, fades it toward
 * black and loads level 0.
 */
using UnityEngine;

[System.Serializable]
public class Fade : MonoBehaviour {

    public float fadeSpeed; 
	
    private GUITexture gui_Texture;               
    private bool sceneStarting;

    public Fade()
    {
        fadeSpeed = 1.5f;
        sceneStarting = true;
    }

    virtual public void Awake ()
    {
        // Looks the overlay up by object name, so the scene needs an object called fadeScene with
        // a GUITexture.
        gui_Texture = (GUITexture) GameObject.Find ("fadeScene").GetComponent (typeof(GUITexture));
        gui_Texture.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
    }

    virtual public void Update ()
    {
        if (sceneStarting)
            StartScene ();
    }

    virtual public void FadeToClear ()
    {
        // Each call closes fadeSpeed*deltaTime of the remaining gap, e.g. 1.5*0.02 = 0.03, so
        // alpha 1 becomes 0.97; it only approaches the target, hence the cut-offs.
        gui_Texture.color = Color.Lerp (gui_Texture.color, Color.clear, fadeSpeed * Time.deltaTime);
    }

    virtual public void FadeToBlack ()
    {
        gui_Texture.color = Color.Lerp (gui_Texture.color, Color.black, fadeSpeed * Time.deltaTime);
    }

    virtual public void StartScene ()
    {
        FadeToClear ();
        if (gui_Texture.color.a > 0.02f)
            return;
        gui_Texture.color = Color.clear;
        gui_Texture.enabled = false;
        sceneStarting = false;
    }

    virtual public void EndScene ()
    {
        gui_Texture.enabled = true;
        FadeToBlack ();
        // One step per call, so EndScene must be called every frame until alpha reaches 0.95.
        if (gui_Texture.color.a < 0.95f)
            return;
        Application.LoadLevel (0);
    }

    virtual public void Main ()
    {
    }
}
