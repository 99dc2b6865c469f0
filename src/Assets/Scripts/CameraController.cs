/*
 * Follows the ball along z only, keeping the z gap measured on the first frame IsFollow is true,
 * while x and y stay fixed.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
	public bool IsFollow;
	float Distance;
	bool IsDistanceSet;

	void LateUpdate()
	{
		if (!IsFollow)
			return;
		Vector3 BallPos = BallAction.Instance.transform.position;
		if (!IsDistanceSet)
		{
			Distance = transform.position.z - BallPos.z;
			IsDistanceSet = true;
		}
		transform.position = new Vector3(transform.position.x, transform.position.y, BallPos.z + Distance);
	}
}
