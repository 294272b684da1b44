/*
 * Shows the saved old_minute minus the current minute each physics step, so a stored 30 at minute
 * 28 shows "2".
 */
using UnityEngine;

public class Time_text : MonoBehaviour {

   TextMesh timetext;
	
	// Use this for initialization
	void Start () {
		timetext = GetComponent<TextMesh>();



    }
	
	void FixedUpdate () {
		float minute = System.DateTime.Now.Minute, minute1 = PlayerPrefs.GetFloat("old_minute");
		float time = minute1 - minute;
		timetext.text = time.ToString();



	}
}
