using UnityEngine;

[System.Serializable]
public class objectives: MonoBehaviour
{
public int fireRate = 5;
public float cooldown ;


public virtual void Update (){

cooldown -= Time.deltaTime;

}

public virtual void OnTriggerEnter (Collider hitGO){

// The cooldown blocks repeat counts while the collider stays near the finish trigger.
if(hitGO.tag == "Finish" && cooldown <= 0){
hitGO.SendMessage("Add", null, SendMessageOptions.DontRequireReceiver );

cooldown = fireRate;
}

}
}
