/*
 * Scores hits between falling objects and keeps the difficulty rising. Touching an Arrow or a
 * Circle recolours both from GM's owned palette and adds a point. It retags this object, and a hit
 * circle, as Player so EndCollision removes it instead of ending the round. It then plays the
 * score's sound, and every tenth point shortens the spawn delay range that Circle reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Colli : MonoBehaviour
{
    Renderer otherRenderer;
    Renderer ownRenderer;
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Arrow")
        {
            StartCoroutine(Delete(collision.gameObject, gameObject));
            otherRenderer = collision.gameObject.transform.Find("Arrow").gameObject.GetComponent<Renderer>();

            otherRenderer.material.color = Color.red;

            ownRenderer = gameObject.GetComponent<Renderer>();

            // Length counts only the owned colours, so only filled entries of Colors are picked.
            int ran = Random.Range(0, GM.Length);

            ownRenderer.material.color = GM.Colors[ran];

            gameObject.tag = "Player";
            GM.Score += 1;
            soundManager.instance.PlaySound();
            // At score 10 the range of 0.6 to 1.5 s becomes 0.585 to 1.48 s. min stops shrinking
            // once it reaches 0, and max only shrinks while it is above min.
            if (GM.Score % 10 == 0)
            {
                if (GM.min > 0) { GM.min -= 0.015f; }
                if (GM.max > GM.min) { GM.max -= 0.02f; }
            }

            Debug.Log(GM.min);
            Debug.Log(GM.max);






        }
        if (collision.gameObject.tag == "Circle")
        {
            StartCoroutine(Delete2(collision.gameObject, gameObject));


            otherRenderer = collision.gameObject.GetComponent<Renderer>();
            int ran = Random.Range(0, GM.Length);
            otherRenderer.material.color =GM.Colors[ran];

            ownRenderer = gameObject.GetComponent<Renderer>();
            ran = Random.Range(0, GM.Length);
            ownRenderer.material.color = GM.Colors[ran];

            gameObject.tag = "Player";
            collision.gameObject.tag = "Player";
            GM.Score += 1;

            soundManager.instance.PlaySound();
            if (GM.Score % 10 == 0)
            {
                if (GM.min > 0) { GM.min -= 0.015f; }
                if (GM.max > GM.min) { GM.max -= 0.02f; }
            }





        }
    }




    /// <summary>
    /// Hides the arrow at once and this object three seconds later.
    /// </summary>
    IEnumerator Delete(GameObject A, GameObject B)
    {

        A.SetActive(false);
        yield return new WaitForSeconds(3);

        B.SetActive(false);

    }

    IEnumerator Delete2(GameObject A, GameObject B)
    {
        yield return new WaitForSeconds(3);

        A.SetActive(false);
        B.SetActive(false);

    }

}
