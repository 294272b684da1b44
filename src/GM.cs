/*
 * Holds the round's shared static state: the score, the spawn delay range that Circle reads and
 * Colli shrinks, and the palette of bought colours that Colli picks from. Start rebuilds the
 * palette from the ColorN flags saved by the store buttons and resets the score and range, so it
 * must run before a round's first hit. Update handles pausing with the Android back key.
 */
using UnityEngine;

public class GM : MonoBehaviour {

    int paused;
    public static int ColorValue=0;
    public static int Score=0;
    /// <summary>
    /// Fixed at 15 slots, one per colour flag, so the packing below cannot overflow; only the first
    /// Length entries are filled.
    /// </summary>
    public static Color32[] Colors = new Color32[15];
    public static int Length = 0;
    /// <summary>
    /// Bounds in seconds of the random wait between circle spawns; Start restores these values each
    /// round.
    /// </summary>
    public static float min = 0.6f;
    public static float max = 1.5f;
    void Start()
    {
       
        
        // Statics outlive scene loads, so clearing first drops colours packed in an earlier round.
        System.Array.Clear(Colors, 0, Colors.Length);
        // Owned colours are packed from index 0 in key order. With only Color2 and Color9 owned,
        // Colors[0] gets Color2's value, Colors[1] gets Color9's, and Length becomes 2.
        int i= 0;
        if (PlayerPrefs.GetInt("Color1") == 1)
        { Colors[i] = new Color32(243, 72, 235, 255);
            i++;
        }
        if (PlayerPrefs.GetInt("Color2") == 1)
        {
            Colors[i] = new Color32(255, 0, 0, 255);
            i++;
        }
        if (PlayerPrefs.GetInt("Color3") == 1)
        {
            Colors[i] = new Color32(238, 37, 96, 255); i++;
        }
        if (PlayerPrefs.GetInt("Color4") == 1)
        {
            Colors[i] = new Color32(233, 78, 119, 255); i++;
        }
        if (PlayerPrefs.GetInt("Color5") == 1)
        {
            Colors[i] = new Color32(241, 92, 92, 255);i++;
        }
        if (PlayerPrefs.GetInt("Color6") == 1)
        {
            Colors[i] = new Color32(247, 170, 151, 255); i++;
        }
        if (PlayerPrefs.GetInt("Color7") == 1)
        {
            Colors[i] = new Color32(249, 161, 27, 255);
            i++;
        }
        if (PlayerPrefs.GetInt("Color8") == 1)
        {
            Colors[i] = new Color32(249, 212, 35, 255);
            i++;
        }
        if (PlayerPrefs.GetInt("Color9") == 1)
        {
            Colors[i] = new Color32(255, 255, 0, 255);
            i++;
        }
        if (PlayerPrefs.GetInt("Color10") == 1)
        {
            Colors[i] = new Color32(237, 229, 116, 255);
            i++;
        }
        if (PlayerPrefs.GetInt("Color11") == 1)
        {
            Colors[i] = new Color32(193, 218, 110, 255);
            i++;
        }
        if (PlayerPrefs.GetInt("Color12") == 1)
        {
            Colors[i] = new Color32(132, 218, 160, 255);
            i++;
        }
        if (PlayerPrefs.GetInt("Color13") == 1)
        {
            Colors[i] = new Color32(58, 197, 105, 255);
            i++;
        }
        if (PlayerPrefs.GetInt("Color14") == 1)
        {
            Colors[i] = new Color32(64, 211, 189, 255);
            i++;
        }
        if (PlayerPrefs.GetInt("Color15") == 1)
        {
            Colors[i] = new Color32(163, 218, 255, 255);
            i++;
        }

        Length = i;

        Score = 0;
        min = 0.6f;
        max = 1.5f;
    }
	// Update is called once per frame
	void Update () {
        // While paused any release resumes play and hides the pause button.
        if(paused==1)
        {
            if(Input.GetMouseButtonUp(0))
            {
                Time.timeScale = 1;
                GameObject.Find("Canvas").transform.Find("Button").gameObject.SetActive(false);
                paused = 0;


            }



            // Back while paused quits. This check runs before the block below, which pauses again
            // in the same frame.
            if (Application.platform == RuntimePlatform.Android)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {

                    if(paused==1)
                    {
                        Application.Quit();
                    }

                }
            }
        }

        // Back during play shows the Canvas button, sets the flag and freezes time with a
        // timeScale of 0.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {

                GameObject.Find("Canvas").transform.Find("Button").gameObject.SetActive(true);
                paused = 1;
                Time.timeScale = 0;

            }
        }


    }
}
