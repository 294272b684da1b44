/*
 * Opens the Store scene when a click is released on this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Store : MonoBehaviour {

    private void OnMouseUp()
    {
        SceneManager.LoadScene("Store");
    }

}
