/*
 * Each time this starts, it adds the last round's GM.Score to the saved coins and saves them. It
 * then shows the total with the gain, so 100 coins and score 7 display "107( +7 )".
 */
using UnityEngine;

public class Coinstore : MonoBehaviour {
    TextMesh coin;
    // Use this for initialization
    void Start()
    {

        int monney = PlayerPrefs.GetInt("Coin");
        monney += GM.Score;

        PlayerPrefs.SetInt("Coin", monney);
        PlayerPrefs.Save();

        coin = GetComponent<TextMesh>();

        coin.text = PlayerPrefs.GetInt("Coin").ToString();
    }

    void FixedUpdate()
    {
        coin.text = PlayerPrefs.GetInt("Coin").ToString() + "( +" + GM.Score.ToString() + " )";
    }
}
