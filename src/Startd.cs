/*
 * Loads SampleScene when a click is released on this object.
 */
using UnityEngine.SceneManagement;
using UnityEngine;


public class Startd : MonoBehaviour {



    private void OnMouseUp()
    {
        SceneManager.LoadScene("SampleScene");


    }

}
