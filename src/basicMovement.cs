/*
 * Drives the chariot from the Horizontal and Vertical axes, but only after a three-second
 * countdown sets alive. Other objects report lost parts by message. Losing every horse or both
 * hands starts Die, which shows WIPEOUT and reloads scene 0 after six seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class basicMovement: MonoBehaviour
{
	
	public float turnSpeed = 5;
	public float maxSpeed = 5;
	public float nowSpeed = 5;
	
	public GameObject chariot;
	public AudioSource gallop;
	public AudioSource awww;
	
	private Rigidbody myRBD;
	
	private int horseNum = 2;
	private int handNum = 2;
	private int wheelNum = 2;
	
	private Text countText;
	
	private bool alive;
	
	public bool grounded = true;
	
	public virtual void Start (){
		myRBD = chariot.GetComponent<Rigidbody>();
		countText = GameObject.FindGameObjectWithTag("p1UI").GetComponent<Text>();
		nowSpeed = maxSpeed;
		
		StartCoroutine(CountDown());
	}

	public virtual void FixedUpdate (){
		
		float turn = Input.GetAxis("Horizontal");
		float drive = Input.GetAxis("Vertical");
		
		RaycastHit hit;

		// A downward ray sets grounded. At distance 3, height is -2, below -1.5, so the chariot is
		// not grounded; grounded holds up to a distance of 2.5. A miss leaves grounded unchanged.
		if (Physics.Raycast(new Ray(chariot.transform.position, -Vector3.up), out hit)) {
			float height = 1- hit.distance;
			if(height < -1.5f) {  
			grounded = false;
			}
			else {
				
				grounded = true;
				
			}
			
			
		}

		

//move the chariot
		if(alive){
			
			// Vertical input is negated, so a positive axis moves against transform.forward.
			chariot.transform.Translate(chariot.transform.forward * drive * nowSpeed * Time.deltaTime * (-1));
			if(grounded)
			chariot.transform.Rotate(Vector3.forward * turn * turnSpeed * Time.deltaTime);
		}
		else
		gallop.Stop();
	}
	
	
	
	public virtual void LoseHorse (){
		
		horseNum -= 1;
		// Sets speed to 85% of maxSpeed (5 gives 4.25) instead of subtracting, which replaces any
		// earlier wheel reduction.
		nowSpeed = maxSpeed - maxSpeed * 0.15f;
		if(horseNum <= 0)
		StartCoroutine(Die());
	}
	
	public virtual void LoseHands (){
		
		handNum -= 1;
		if(handNum <= 0)
		StartCoroutine(Die());
	}
	
	public virtual void LoseWheel (){
		
		wheelNum -= 1;
		// Each lost wheel subtracts another 15% of maxSpeed; wheelNum never triggers Die.
		nowSpeed -= maxSpeed * 0.15f;
	}
	
	public virtual IEnumerator Die (){
		
		Debug.Log("SUCKER!!");
		alive = false;
		countText.text = "WIPEOUT";
		awww.Play();
		yield return new WaitForSeconds(6);
		Application.LoadLevel(0);
	}

	public virtual IEnumerator CountDown (){
		
		countText.text = "3...";
		yield return new WaitForSeconds(1);
		countText.text = "2...";
		yield return new WaitForSeconds(1);
		countText.text = "1...";
		yield return new WaitForSeconds(1);
		countText.text = "GO!";
		yield return new WaitForSeconds(0.5f);
		countText.text = "";
		alive = true;
		gallop.Play();
	}
}
