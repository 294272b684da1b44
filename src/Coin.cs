/*
 * Shows the saved coin total on this TextMesh, read again every physics step so that purchases
 * appear at once.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
        

    TextMesh coin;
    // Use this for initialization
    void Start () {
        coin = GetComponent<TextMesh>();
        coin.text = PlayerPrefs.GetInt("Coin").ToString();
	}
	
	void FixedUpdate () {
        coin.text = PlayerPrefs.GetInt("Coin").ToString();
    }
}
