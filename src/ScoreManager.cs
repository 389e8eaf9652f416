/*
 * Shows the score in a UI Text. Each UpdateScore raises the multiplier and adds points times
 * multiplier after four seconds, when the multiplier drops back to one.
 */
using UnityEngine;
using System.Collections;

public class ScoreManager : MonoBehaviour 
{
	
	public int score;
	int multiplier;
	UnityEngine.UI.Text text;
	bool multiplierON;
	int newScore;
	int kill;
	
	
	// Use this for initialization
	void Start () 
	{
		score = 0;
		text = this.gameObject.GetComponent<UnityEngine.UI.Text>();
		text.text = score.ToString();
		multiplier = 1;
		kill = 0;
		newScore = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void UpdateScore(int point)
	{
		
		// Starting from one, a kill gives 2 × 200 = 400, and a second kill within four seconds
		// gives 600.
		multiplier++;
		newScore = point * multiplier;
		StartCoroutine("UpdateMultiplier", newScore);
		
		if(multiplier > 1)
		{
			text.text = score.ToString() + "   " + multiplier.ToString() + " X " + newScore.ToString();
		}
	}
	
	IEnumerator UpdateMultiplier(int award)
	{
		yield return new WaitForSeconds(4);
		
		score += award;
		
		text.text = score.ToString();
		multiplier = 1;
	}
}
