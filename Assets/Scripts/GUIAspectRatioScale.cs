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
        // Scale factors are taken from a 2048x1536 base, e.g. a 1024x768 screen gives 0.5 for each
        // axis.
        multiplyFactorX = Screen.width / baseResolutionX;
        multiplyFactorY = Screen.height / baseResolutionY;
        // Dividing the sum by 2.5 rather than 2 shrinks the result, e.g. (0.5+0.5)/2.5 = 0.4.
        multiplyFactor = (multiplyFactorX + multiplyFactorY) / 2.5f;
        float pixelInsetX0 = GetComponent<GUITexture>().pixelInset.x * multiplyFactor;

        // Rect is a struct, so it is copied, edited and assigned back for the change to take
        // effect.
        Rect wtf = GetComponent<GUITexture>().pixelInset;
        wtf.x = pixelInsetX0;
        GetComponent<GUITexture>().pixelInset = wtf;

        float pixelInsetWidth = GetComponent<GUITexture>().pixelInset.width * multiplyFactor;

        Rect wtf2 = GetComponent<GUITexture>().pixelInset;
        wtf2.width = pixelInsetWidth;
        GetComponent<GUITexture>().pixelInset = wtf2;

        float pixelInsetY0 = GetComponent<GUITexture>().pixelInset.y * multiplyFactor;

        Rect wtf3 = GetComponent<GUITexture>().pixelInset;
        wtf3.y = pixelInsetY0;
        GetComponent<GUITexture>().pixelInset = wtf3;

        float pixelInsetHeight = GetComponent<GUITexture>().pixelInset.height * multiplyFactor;

        Rect wtf4 = GetComponent<GUITexture>().pixelInset;
        wtf4.height = pixelInsetHeight;
        GetComponent<GUITexture>().pixelInset = wtf4;
    }

    virtual public void Main ()
    {
    }
}
