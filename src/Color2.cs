/*
 * Store button for colour Color2, listed at 1000 coins. Start first saves Color2 as owned, so the
 * label reads "-" and, while that key stays 1, clicks do nothing. This puts the colour in GM's
 * palette once this has started.
 */
using UnityEngine;

public class Color2 : MonoBehaviour {
    TextMesh Label;
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("Color2", 1);
        PlayerPrefs.Save();
        Label = GetComponent<TextMesh>();

        if (PlayerPrefs.GetInt("Color2") == 1)
            {
                Label.text = "-";
            }
            else
            { Label.text = "1000"; }
        
    }
	private void OnMouseUp()
	{
		if (PlayerPrefs.GetInt("Color2") != 1)
		{
			if (Label.text == "BUY?")
			{
				int monney = PlayerPrefs.GetInt("Coin");
				if (monney >= 1000)
				{
					monney -= 1000;
					PlayerPrefs.SetInt("Coin", monney);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("Color2", 1);
					PlayerPrefs.Save();
					Label.text = "-";
				}
			}
			else
			{
				Label.text = "BUY?";
			}


		}
	}
}
