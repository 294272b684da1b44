/*
 * Ends the round by loading the EndGame scene when a Circle-tagged object hits this. Objects that
 * Colli has retagged Player are only deactivated.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndCollision : MonoBehaviour {
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag=="Circle")
        {
            SceneManager.LoadScene("EndGame");

        }
        else if(collision.gameObject.tag=="Player")
        {
            collision.gameObject.SetActive(false);
        }
    }



}
