using UnityEngine;

public class RandomTexture : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		GetComponent<Renderer>().material.mainTexture = GetComponentInParent<Bot>().m_texture;
	}

}
