/*
 * Each frame places the camera at the target's position offset by yOff and zOff in world space,
 * then aims it at the target.
 */
using UnityEngine;

[System.Serializable]
public class cameraFollow: MonoBehaviour
{
	public Transform targetz;
	public float zOff;
	public float yOff;


	public virtual void Start (){
	}

	public virtual void Update (){
		
		transform.position = new Vector3(targetz.position.x, targetz.position.y + yOff, targetz.position.z + zOff);
		transform.LookAt(targetz);
	}
}
