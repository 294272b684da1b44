/*
 * Shows the finished round's GM.Score, and on start stores it as BestScore when it is at least the
 * saved best.
 */
using UnityEngine;

public class ScoreBox : MonoBehaviour {

    TextMesh Box;
    // Use this for initialization
    void Start()
    {

        Box = GetComponent<TextMesh>();
        if(GM.Score>=PlayerPrefs.GetInt("BestScore"))
        {
            PlayerPrefs.SetInt("BestScore", GM.Score);
        }
        
    }

    void FixedUpdate()
    {
        Box.text = GM.Score.ToString();
    }
}
