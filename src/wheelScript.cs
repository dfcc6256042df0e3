/*
 * When this part's joint breaks, it tells the object named P1 which part was lost, judged by this
 * object's tag. It then lets the part fall under gravity and, if useEx is set, detaches it and
 * spawns an explosion that is destroyed after three seconds.
 */
using UnityEngine;

[System.Serializable]
public class wheelScript: MonoBehaviour
{

private Rigidbody rbd;

public float force = 50;

public GameObject explosion;
public bool useEx = true;

public virtual void Start (){
	rbd = gameObject.GetComponent<Rigidbody>();
}

	public virtual void Update (){
	}
	
	
	public virtual void OnJointBreak (float breakForce){
		
		Debug.Log("CRASH! force: " +breakForce);
		GameObject player = GameObject.Find("P1");
		
		// Tags other than horse, hand or wheel send no message.
		if(gameObject.tag == "horse")
		player.SendMessage("LoseHorse", null, SendMessageOptions.DontRequireReceiver);
		else if(gameObject.tag == "hand")
		player.SendMessage("LoseHands", null, SendMessageOptions.DontRequireReceiver);
		else if(gameObject.tag == "wheel")
		player.SendMessage("LoseWheel", null, SendMessageOptions.DontRequireReceiver);
		
		rbd.useGravity = true;
		
		if(useEx) {
		gameObject.transform.SetParent(null);
		GameObject cloneEx;
		
		cloneEx = Instantiate(explosion, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
			
			Destroy(cloneEx, 3);
			
		}
		
	}
}
