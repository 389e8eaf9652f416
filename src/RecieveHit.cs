/*
 * Applies damage to an enemy. Each Hit emits blood and feather particles and removes one HP. A hit
 * while the bot is not already panicking also completes its current eventable, posts a hit sound
 * and switches it to PANIC. With the default HP of 2, the second hit starts Dead, which removes
 * the detection sphere, has the player check for witnesses, scores 200, checks for victory and
 * swaps in a body.
 */
using UnityEngine;
using System.Collections;

public class RecieveHit : MonoBehaviour 
{
	public float HP = 2;
	public GameObject BloodSplat;
	public GameObject Feather;
	public PlayerAttack Player;
	public GameObject RadiusDetection;
	public GameObject body;
	public ScoreManager scoreManager;
	
	
	// Use this for initialization
	void Start () 
	{
		Player = GameObject.Find("Player").GetComponent<PlayerAttack>();
		Feather = GameObject.Find("Feathers");
		scoreManager = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
	}

  
    public void Hit()
	{
		if(this.GetComponent<BehaviorManager>().m_behaviorType != BehaviorOptions.PANIC)
		{
			this.GetComponent<Bot>().EventableComplete();
			Fabric.EventManager.Instance.PostEvent("EnnemyHit", this.gameObject);
			this.GetComponent<Bot>().AssignBehavior(BehaviorOptions.PANIC);	
		}
		BloodSplat.GetComponent<ParticleEmitter>().Emit();
		Feather.transform.GetChild(0).GetComponent<ParticleEmitter>().Emit();
		HP = HP - 1;
		
		if(HP <= 0)
			StartCoroutine("Dead");
			
	}
	
	IEnumerator Dead()
	{
		Vector3 position = this.gameObject.transform.position;
		Destroy(RadiusDetection.GetComponent<SphereCollider>());
	    // Destroy takes effect at frame end, so waiting a frame keeps this sphere out of the
	    // overlap check.
	    yield return null;
		Player.CheckIfSeen();
		// Untagging keeps this dying enemy out of CheckWin's Enemy count.
		this.tag = "Untagged";
		scoreManager.UpdateScore(200);
		yield return null;
		CheckWin();
		Instantiate(body, position, Quaternion.identity);
		Destroy(this.gameObject);
	}
	
	
	void CheckWin()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		print (enemies.Length);
		if(enemies.Length <= 0)
			Application.LoadLevel("Win");
	}
}
