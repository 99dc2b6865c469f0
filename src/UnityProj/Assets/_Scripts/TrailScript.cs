/*
 * Every frame, places this trail object at the ball's x, one unit ahead of the ball in z, at the
 * fixed height yPos.
 */
using UnityEngine;



[RequireComponent(typeof(TrailRenderer))]
public class TrailScript : MonoBehaviour
{

    public GameObject player;
   public float yPos;
    void Awake()
    {
        player = FindObjectOfType<BallAction>().gameObject; // Find Player, Necessary for Trailfollow
    }
    void Start()
    {
     
    }
    void Update()
    {
        // Unity's null check turns false once the ball object is destroyed, which stops the
        // following.
        if (player)
        {
            transform.position = new Vector3(player.transform.position.x, yPos, player.transform.position.z + 1);
        }
    }
}
