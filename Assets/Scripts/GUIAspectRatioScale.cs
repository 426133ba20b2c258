/*
 * Rescales this object's GUITexture pixel inset once, at Awake. Position and size are each
 * multiplied by one factor taken from the current screen size against a 2048x1536 base.
 */
using UnityEngine;

[System.Serializable]
public class GUIAspectRatioScale : MonoBehaviour {

    private float screenResolutionX;
    private float screenResolutionY;
    private float baseResolutionX;
    private float baseResolutionY;
    private float multiplyFactorX;
    private float multiplyFactorY;
    private float multiplyFactor;
    
    public GUIAspectRatioScale()
    {
        baseResolutionX = 2048;
        baseResolutionY = 1536;
    }

    virtual public void Awake ()
    {
        screenResolutionX = Screen.width;
        screenResolutionY = Screen.height;
        // Screen.width is an int but the base is a float, so this is float division. At 1024x768
        // both factors are 0.5, giving (0.5+0.5)/2.5 = 0.4; even at 2048x1536 the factor is 0.8,
        // not 1.
        multiplyFactorX = Screen.width / baseResolutionX;
        multiplyFactorY = Screen.height / baseResolutionY;
        multiplyFactor = (multiplyFactorX + multiplyFactorY) / 2.5f;
        float pixelInsetX0 = GetComponent<GUITexture>().pixelInset.x * multiplyFactor;

        // Rect is a struct, so the inset is copied, changed and assigned back; changing the copy
        // alone would not move the texture.
        Rect insetX = GetComponent<GUITexture>().pixelInset;
        insetX.x = pixelInsetX0;
        GetComponent<GUITexture>().pixelInset = insetX;

        float pixelInsetWidth = GetComponent<GUITexture>().pixelInset.width * multiplyFactor;

        Rect insetWidth = GetComponent<GUITexture>().pixelInset;
        insetWidth.width = pixelInsetWidth;
        GetComponent<GUITexture>().pixelInset = insetWidth;

        float pixelInsetY0 = GetComponent<GUITexture>().pixelInset.y * multiplyFactor;

        Rect insetY = GetComponent<GUITexture>().pixelInset;
        insetY.y = pixelInsetY0;
        GetComponent<GUITexture>().pixelInset = insetY;

        float pixelInsetHeight = GetComponent<GUITexture>().pixelInset.height * multiplyFactor;

        Rect insetHeight = GetComponent<GUITexture>().pixelInset;
        insetHeight.height = pixelInsetHeight;
        GetComponent<GUITexture>().pixelInset = insetHeight;
    }

    virtual public void Main ()
    {
    }
}
