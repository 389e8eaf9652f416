/*
 * Rocks the object about local z between plus and minus _Angle degrees; one full swing takes
 * 2π·_Period seconds.
 */
using UnityEngine;

public class Rotator : MonoBehaviour 
{
	public float _Angle;
	public float _Period;
	
	private float _Time;

	// Update is called once per frame
	void Update () 
	{
		_Time += Time.deltaTime;
		float angle = Mathf.Sin(_Time / _Period);
		transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle * _Angle));
	}
}
