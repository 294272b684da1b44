using UnityEngine;

public class BestScore : MonoBehaviour
{
    private TextMesh Box;

    // Start is called before the first frame update
    void Start()
    {
        Box = GetComponent<TextMesh>();
        // Runs only once. A missing key reads as 0, so the first non-negative score gets saved.
        if (GM.Score >= PlayerPrefs.GetInt("BestScore"))
        {
            PlayerPrefs.SetInt("BestScore", GM.Score);
        }
    }

    void FixedUpdate()
    {
        Box.text = PlayerPrefs.GetInt("BestScore").ToString();
    }
}
