/*
 * Sends Add to any Finish-tagged trigger it enters, then blocks repeats for fireRate seconds using
 * a cooldown that drops every frame.
 */
using UnityEngine;

[System.Serializable]
public class objectives: MonoBehaviour
{
public int fireRate = 5;
public float cooldown ;


public virtual void Update (){

cooldown -= Time.deltaTime;

}

public virtual void OnTriggerEnter (Collider other){

if(other.tag == "Finish" && cooldown <= 0){
other.SendMessage("Add", null, SendMessageOptions.DontRequireReceiver );

cooldown = fireRate;
}

}
}
