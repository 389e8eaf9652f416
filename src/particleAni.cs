/*
 * Randomizes the particle animator's colors at start: each color-animation entry gets random RGB
 * and alpha fixed at one.
 */
using UnityEngine;

public class particleAni : MonoBehaviour
{
	
	ParticleAnimator Ani;
	
	
	// Use this for initialization
	void Start () 
	{
		Ani = GetComponent<ParticleAnimator>();
		Color[] colors = Ani.colorAnimation;
	
		for(int i = 0; i < colors.Length; i++)
		{
			colors[i].r =  Random.Range(0f, 1f);
			colors[i].g =  Random.Range(0f, 1f);
			colors[i].b =  Random.Range(0f, 1f);
			colors[i].a =  Random.Range(1f, 1f);	
		}
		Ani.colorAnimation = colors;
	}

}
