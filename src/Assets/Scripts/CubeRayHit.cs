/*
 * Each frame casts rays 15 units along the six axis directions and destroys this object when any
 * ray hits a Boost, Wall or Diamond.
 */
using UnityEngine;

public class CubeRayHit : MonoBehaviour
{
    
    Vector3 direction;
    Vector3[] arrayDir = { Vector3.forward,Vector3.back,Vector3.up,Vector3.down,Vector3.right,Vector3.left };

    void Update()
    {
        for (int i = 0; i < arrayDir.Length; i++)
        {
            direction = arrayDir[i];
            // The debug ray is drawn one unit long, shorter than the 15-unit cast.
            Debug.DrawRay(transform.position, direction, Color.blue);
            RaycastHit hit;

            if (Physics.Raycast(transform.position, direction, out hit, 15f))
            {
                if(hit.collider.gameObject.tag=="Boost"|| hit.collider.gameObject.tag == "Wall" || hit.collider.gameObject.tag == "Diamond")
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
