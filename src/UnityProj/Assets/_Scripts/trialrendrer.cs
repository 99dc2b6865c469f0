/*
 * Keeps a two-point LineRenderer moving with this object. Start stores each point's offset from a
 * fixed reference point, then moveLine runs every 0.005 s after a 0.02 s delay and places each
 * point at this object's position plus that offset.
 */
using UnityEngine;

public class trialrendrer : MonoBehaviour {

	private LineRenderer line;
	private Vector3 linePos,linePos2;
	private Vector3 linePosNew,linePosNew2;
	private Vector3 offset, offset2;
	void Start () {
		line = this.gameObject.GetComponent<LineRenderer>();
		linePos = line.GetPosition (0);
		linePos2 = line.GetPosition (1);
		offset = linePos - new Vector3(-60,0,75);
		offset2 = linePos2 - new Vector3(0,24,75);
		InvokeRepeating ("moveLine", 0.02f, 0.005f);
	}

	void moveLine()
	{
		linePosNew = this.gameObject.transform.position+offset;
		linePosNew2 = this.gameObject.transform.position+offset2;
		line.SetPosition (0, linePosNew);
		line.SetPosition (1, linePosNew2);
	}
}
