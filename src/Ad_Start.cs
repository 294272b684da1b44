/*
 * While the saved AD flag is 0, a click asks the ADMOB component on the object named ADMOB to show
 * its ad. While the flag is 1, a timer label replaces the ad and price labels. This lasts until
 * FixedUpdate sees that the clock has passed the stored old_day, old_hour and old_minute, and then
 * sets the flag back to 0.
 */
using UnityEngine;

public class Ad_Start : MonoBehaviour {


    public GameObject text_AD;
    public GameObject text_200;
    public GameObject text_time;



    private void OnMouseUp()
    {
        if(PlayerPrefs.GetInt("AD")==0)
        {
            GameObject.Find("ADMOB").GetComponent<ADMOB>().OnBtnViewAdClicked();



        }



        

       
    }




    private void FixedUpdate()
    {




        if (PlayerPrefs.GetInt("AD") == 1)
        {
            text_AD.SetActive(false);
            text_200.SetActive(false);
            text_time.SetActive(true);

            float day = System.DateTime.Now.Day, hour = System.DateTime.Now.Hour, minute = System.DateTime.Now.Minute;
            float day1 = PlayerPrefs.GetFloat("old_day"), hour1 = PlayerPrefs.GetFloat("old_hour"), minute1 = PlayerPrefs.GetFloat("old_minute");
            float day_time = day - day1, hour_time = hour - hour1, minute_time = minute - minute1;
            // A changed day or hour counts by itself, so a stored 14:05 and a current 15:00 resets
            // even though the minute difference is -5.
            if (day_time != 0 || hour_time != 0 || minute_time >= 1)
            {
                text_AD.SetActive(true);
                text_200.SetActive(true);
                text_time.SetActive(false);
                PlayerPrefs.SetInt("AD", 0);
                PlayerPrefs.Save();
            }



        }



    }
}
