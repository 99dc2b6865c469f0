/*
 * Places each listed object at a random local x within plus or minus maxXMove (2) when it starts,
 * keeping its y and z unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
public class Dev_RedBlockRandomPosition : MonoBehaviour
{
    [SerializeField] List<Transform> listOfMovableObj = new List<Transform>();
    float maxXMove = 2f;

    void Start()
    {

        float randomTime = Random.Range(0f, 300f);
        for (int i = 0; i < listOfMovableObj.Count; i++)
        {   
            listOfMovableObj[i].localPosition = new Vector3(-Random.Range(-maxXMove, maxXMove), listOfMovableObj[i].localPosition.y, listOfMovableObj[i].localPosition.z);
        }

    }



}
