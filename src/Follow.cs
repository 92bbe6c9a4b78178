using UnityEngine;

public class Follow : MonoBehaviour {//①②③Fが追いかけてくる

	public Transform target;
	private Vector3 targetPos;
	
	// Update is called once per frame
	void Update () {
		// Keeps its own z, copies target y, and stays 12 units left of target x.
		targetPos = transform.position;
		targetPos.y = target.position.y;
		targetPos.x = target.position.x - 12;
		transform.position = targetPos;	
	}
}
