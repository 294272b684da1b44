/*
 * Each drag event moves CircleStore 0.07 left, but only while its x is at least -17.2.
 */
using UnityEngine;

public class Right : MonoBehaviour {


 
    public GameObject CircleStore;

    void OnMouseDrag()
    {
        if (CircleStore.transform.position.x>=-17.2f)
        {
            CircleStore.transform.position+=new Vector3(-0.07f, 0, 0);
        }
       



    }


}
