/*
 * Handles the player's melee attack: a Fire1 press plays the arm's Hit trigger and a miss sound,
 * then a coroutine blocks further attacks until the cooldown ends. RecieveHit calls CheckIfSeen
 * after a kill, and it loads the Lose scene if any collider tagged Detection lies within one unit
 * of the player.
 */
using UnityEngine;
using System.Collections;

public class PlayerAttack : MonoBehaviour 
{
   public GameObject Arm;
	bool IsAttacking;
	public float AttackCooldownDuration = 1;
	public Animator Anim;
	
	// Use this for initialization
	void Start () {
		 Anim = Arm.GetComponent<Animator>();
		 // Start runs after inspector values are applied, so the cooldown is 0.5 seconds whatever
		 // the inspector says.
		 AttackCooldownDuration = 0.5f;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetButtonDown("Fire1") && !IsAttacking)
		{
			Anim.SetTrigger("Hit");
			Fabric.EventManager.Instance.PostEvent("MissHit", this.gameObject);
			StartCoroutine("AttackCooldown");   
		}   	
	}
	
	IEnumerator AttackCooldown()
	{
		IsAttacking = true;
		yield return new WaitForSeconds(AttackCooldownDuration);
		IsAttacking = false;
		StopCoroutine("AttackCooldown");
	}
	
	public void CheckIfSeen()
	{
		Collider[] colliders = Physics.OverlapSphere(transform.position, 1);
  		if (colliders.Length > 0)
		{
    		foreach (Collider col in colliders)
			{
				if (col.gameObject.tag == "Detection")
				{
					Debug.Log(col.gameObject.name);
					Application.LoadLevel("Lose");
					
        		}
     		}
		}
	}
}
