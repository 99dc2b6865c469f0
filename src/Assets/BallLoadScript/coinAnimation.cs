/*
 * Plays a coin burst. coinShow plays a sound, creates 20 coin prefabs under Parent and collects
 * Parent's first 20 children into Child. MoveCoin then rotates every coin and sends each one to a
 * random point. Each of those 20 tweens calls moveNext when it ends, which sends all coins to
 * (1000, 1820); the tween on the last coin then calls destroy, which removes the coins and empties
 * the list. Start stores the instance in the static CoinAnim for other code to reach.
 */
using System.Collections.Generic;
using UnityEngine;

public class coinAnimation : MonoBehaviour
{
    [SerializeField]
    private GameObject[] CoinPrefeb;

    public GameObject Parent;

    /// <summary>
    /// Holds the coins of the current burst; MoveCoin and moveNext read indexes 0–19, so it needs
    /// at least 20 entries.
    /// </summary>
    private  List<GameObject> Child = new List<GameObject>();
    public static coinAnimation CoinAnim = null;

    // Start is called before the first frame update
    void Start()
    {
        CoinAnim = this;
    }
    public void coinShow()
    {
        SoundManager.Instance.CoinCollectSound();
        for (int j = 0; j < 20; j++)
        {
            // The position is set before parenting, and SetParent with false keeps it, so every
            // coin starts at local (900, 1000) inside Parent.
            GameObject obj = Instantiate(CoinPrefeb[0]);
            obj.transform.localPosition = new Vector3(900, 1000, 0);
            obj.transform.SetParent(Parent.transform, false);
        }
        for (int j = 0; j < 20; j++)
        {
            // Takes children by index, and SetParent adds new coins at the end. The first 20
            // children are therefore the new coins only when Parent had no children before.
            Child.Add(Parent.transform.GetChild(j).gameObject);
        }
        
        MoveCoin();
    }
    void MoveCoin()
    {
        // Every coin turns to a z rotation of 40 over 1.5 seconds while it moves.
        Vector3 Rotate = new Vector3(0, 0, 40);
        foreach (GameObject item in Child)
        {
            LeanTween.rotate(item, Rotate, 1.5f);
        }

        // Random.Range with int arguments gives whole numbers with an exclusive upper bound; coins
        // 1–19 land at x in 200–799 and y in 800–1499.
        Vector3 pos = new Vector3(Random.Range(850, 200), Random.Range(800, 1200), 0);
        LeanTween.moveLocal(Child[0], pos, 0.8f).setOnComplete(moveNext);

        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[1], pos, 0.8f).setOnComplete(moveNext);


        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[2], pos, 0.8f).setOnComplete(moveNext);

        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[3], pos, 0.8f).setOnComplete(moveNext);

        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[4], pos, 0.8f).setOnComplete(moveNext);


        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[5], pos, 0.8f).setOnComplete(moveNext);


        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[6], pos, 0.8f).setOnComplete(moveNext);


        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[7], pos, 0.8f).setOnComplete(moveNext);


        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[8], pos, 0.8f).setOnComplete(moveNext);


        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[9], pos, 0.8f).setOnComplete(moveNext);
        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[10], pos, 0.8f).setOnComplete(moveNext);
        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[11], pos, 0.8f).setOnComplete(moveNext);
        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[12], pos, 0.8f).setOnComplete(moveNext);
        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[13], pos, 0.8f).setOnComplete(moveNext);
        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[14], pos, 0.8f).setOnComplete(moveNext);
        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[15], pos, 0.8f).setOnComplete(moveNext);
        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[16], pos, 0.8f).setOnComplete(moveNext);
        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[17], pos, 0.8f).setOnComplete(moveNext);
        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[18], pos, 0.8f).setOnComplete(moveNext);
        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);
        LeanTween.moveLocal(Child[19], pos, 0.8f).setOnComplete(moveNext);
        pos = new Vector3(Random.Range(200, 800), Random.Range(800, 1500), 0);

    }
    /// <summary>
    /// Runs each time a first-stage tween ends, so the final move of all 20 coins to (1000, 1820)
    /// over 1.5 seconds is started again by every completion.
    /// </summary>
    void moveNext()
    {
        Vector3 pos = new Vector3(1000, 1820, 0);
        LeanTween.moveLocal(Child[0], pos, 1.5f);
        LeanTween.moveLocal(Child[1], pos, 1.5f);
        LeanTween.moveLocal(Child[2], pos, 1.5f);
        LeanTween.moveLocal(Child[3], pos, 1.5f);
        LeanTween.moveLocal(Child[4], pos, 1.5f);
        LeanTween.moveLocal(Child[5], pos, 1.5f);
        LeanTween.moveLocal(Child[6], pos, 1.5f);
        LeanTween.moveLocal(Child[7], pos, 1.5f);
        LeanTween.moveLocal(Child[8], pos, 1.5f);
        LeanTween.moveLocal(Child[9], pos, 1.5f);
        LeanTween.moveLocal(Child[10], pos, 1.5f);
        LeanTween.moveLocal(Child[11], pos, 1.5f);
        LeanTween.moveLocal(Child[12], pos, 1.5f);
        LeanTween.moveLocal(Child[13], pos, 1.5f);
        LeanTween.moveLocal(Child[14], pos, 1.5f);
        LeanTween.moveLocal(Child[15], pos, 1.5f);
        LeanTween.moveLocal(Child[16], pos, 1.5f);
        LeanTween.moveLocal(Child[17], pos, 1.5f);
        LeanTween.moveLocal(Child[18], pos, 1.5f);
        // Only the tween on the last coin triggers destroy; the other coins' tweens run for the
        // same 1.5 seconds.
        LeanTween.moveLocal(Child[19], pos, 1.5f).setOnComplete(destroy);

    }
    /// <summary>
    /// Destroys every collected coin and clears the list, so the next coinShow starts from an empty
    /// list.
    /// </summary>
    void destroy()
    {
        foreach (GameObject item in Child)
        {
            Destroy(item);
        }
        Child.Clear();
    }
}
