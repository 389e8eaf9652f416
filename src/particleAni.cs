using UnityEngine;

public class particleAni : MonoBehaviour
{
	
	ParticleAnimator Ani;
	
	
	// Use this for initialization
	void Start () 
	{
		Ani = GetComponent<ParticleAnimator>();
		Color[] MakeItCool = Ani.colorAnimation;
	
		for(int i = 0; i < MakeItCool.Length; i++)
		{
			MakeItCool[i].r =  Random.Range(0f, 1f);
			MakeItCool[i].g =  Random.Range(0f, 1f);
			MakeItCool[i].b =  Random.Range(0f, 1f);
			MakeItCool[i].a =  Random.Range(1f, 1f);	
		}
		Ani.colorAnimation = MakeItCool;
	}

}
