/*
 * Store button for colour Color15 at 3000 coins. A first click shows "BUY?", and a second click
 * pays if the saved coins suffice, marks the colour owned and shows "-". With too few coins the
 * label stays "BUY?".
 */
using UnityEngine;

public class Color15 : MonoBehaviour {

    TextMesh Label;
	// Use this for initialization
	void Start () {
        Label = GetComponent<TextMesh>();
        if (PlayerPrefs.GetInt("Color15") == 1)
        {
            Label.text = "-";
        }
        else
        { Label.text = "3000"; }
    }
	private void OnMouseUp()
	{
		if (PlayerPrefs.GetInt("Color15") != 1)
		{
			if (Label.text == "BUY?")
			{
				int monney = PlayerPrefs.GetInt("Coin");
				if (monney >= 3000)
				{
					monney -= 3000;
					PlayerPrefs.SetInt("Coin", monney);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("Color15", 1);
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
