/*
 * Runs a visible race timer. On the third call to Add, it stops the timer, shows the result, saves
 * a best time and reloads scene 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class finishLine: MonoBehaviour
{
	public int laps;
	
	public Text counter;
	
	public float tima;
	
	public Text bigText;
	
	public bool timaOn = true;
	
    public virtual void Update() {
		
		if(timaOn) {
			tima += Time.deltaTime;
			counter.text = "" + tima;
		}
    }

    public virtual IEnumerator Add (){
	
		laps += 1;
		
		if(laps == 3){
		timaOn = false;
		
		bigText.text = "YOU SURVIVED! Time: " +tima;
		
		// Saves tima under "High" only when no record exists or this run is lower, so a smaller
		// time counts as better.
		if(!PlayerPrefs.HasKey("High") || tima < PlayerPrefs.GetFloat("High"))	
		PlayerPrefs.SetFloat("High", tima);
	
		
		yield return new WaitForSeconds (6);
		Application.LoadLevel(0);
		
		}
	
    }
}
