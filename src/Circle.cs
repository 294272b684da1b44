/*
 * Spawns falling circles without end. Loop waits a random time between GM.min and GM.max seconds,
 * copies CircleObject at a random x in [-2.4, 2.4] and y 5.5 moving down at 2 units per second,
 * then starts itself again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Circle : MonoBehaviour {


    public GameObject CircleObject;

    private GameObject TempObject;
    private Rigidbody2D Rigidbody;

    private void Start()
    {
        StartCoroutine("Loop");
    }
    void CircleRespawn()
    {
        float x = Random.RandomRange(-2.4f,2.4f);
        TempObject=Instantiate(CircleObject, new Vector3(x, 5.5f, 0), Quaternion.identity);
        Rigidbody = TempObject.GetComponent<Rigidbody2D>();
        Rigidbody.velocity = new Vector3(0, -2, 0);
    }
    IEnumerator Loop()
    {
        float time = Random.RandomRange(GM.min,GM.max);

    


        yield return new WaitForSeconds(time);



        



        CircleRespawn();


        StartCoroutine("Loop");
    }

    

}
