/*
 * Turns this object's GUIText into a frame-rate readout, refreshed every updateInterval seconds
 * with the mean per-frame rate and coloured by threshold.
 */
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5f;
	private float accum;
	private int frames;
	private float timeleft;

	void Start()
	{
		// Without a GUIText the script disables itself.
		if( !GetComponent<GUIText>() )
		{
			enabled = false;
			return;
		}
		
		timeleft = updateInterval;  
	}

	void Update()
	{
		timeleft -= Time.deltaTime;
		// Sums per-frame rates scaled by timeScale; with 0.02 s frames each adds 50, the mean is
		// 50, and the text turns green.
		accum += Time.timeScale/Time.deltaTime;
		++frames;

        if( timeleft <= 0.0 )
        {
            float fps = accum/frames;
            string format = System.String.Format("{0:F2} FPS",fps);
            GetComponent<GUIText>().text = format;
            
            if(fps < 10)
                GetComponent<GUIText>().material.color = Color.red;
            else 
                if(fps < 30)
                    GetComponent<GUIText>().material.color = Color.yellow;
            else
                GetComponent<GUIText>().material.color = Color.green;
            
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
	}
}
