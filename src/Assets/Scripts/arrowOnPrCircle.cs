/*
 * Shows a guide arrow above a booster for at most five instances, counted across sessions in the
 * countArrow preference. The arrow is created hidden in Start. Update plays it once when the ball
 * comes within 50 units in z: the arrow drops to just above the booster, pauses, turns on Y, then
 * hides.
 */
using UnityEngine;

public class arrowOnPrCircle : MonoBehaviour
{
    public Transform boosterTransform;
    GameObject aClone;

    public GameObject arrowPrefab;
    bool arrowStart;
    void Start()
    {
        if (PlayerPrefs.GetInt("countArrow") < 5)
        {
            PlayerPrefs.SetInt("countArrow", PlayerPrefs.GetInt("countArrow") + 1);
            // The booster's local coordinates are reapplied as localPosition after reparenting, so
            // the arrow sits 5 units above the booster in their shared parent.
            Vector3 aPrefabLocalPosition = new Vector3(boosterTransform.localPosition.x, boosterTransform.localPosition.y + 5f, boosterTransform.localPosition.z); 
            aClone = Instantiate(arrowPrefab, aPrefabLocalPosition, Quaternion.identity);
            aClone.transform.parent = boosterTransform.parent.transform;
            aClone.transform.localPosition = aPrefabLocalPosition;
            aClone.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Example: ball at z 100 and this object at z 140 gives 150 > 140, so the arrow starts.
        if (BallAction.Instance.gameObject.transform.position.z+50f>this.transform.position.z && arrowStart == false)
        {
            if(aClone != null)
            {
                arrowStart = true;
                aClone.SetActive(true);
                animationOfArrow(aClone);
            }
           
        }
    }
    void animationOfArrow(GameObject obj)
    {
        LeanTween.moveLocalY(obj,boosterTransform.transform.localPosition.y+1f,0.5f).setOnComplete(rotateArrow);
    }
    void rotateArrow()
    {
        Invoke("rotateArrowSecond",0.5f);
    }
    void rotateArrowSecond()
    {
        LeanTween.rotateY(aClone,120f,0.3f).setOnComplete(desiableArrow);
    }
    void desiableArrow()
    {
        aClone.SetActive(false);
    }


}
