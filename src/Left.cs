/*
 * Each drag event moves CircleStore 0.07 right, but only while its x is at most -0.7.
 */
using UnityEngine;

public class Left : MonoBehaviour {


 
    public GameObject CircleStore;

    void OnMouseDrag()
    {
        if (CircleStore.transform.position.x<=-0.7f)
        {
            CircleStore.transform.position+=new Vector3(0.07f, 0, 0);
        }
       



    }


}
