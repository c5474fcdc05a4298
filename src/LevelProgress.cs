using UnityEngine;

public class LevelProgress : MonoBehaviour 
{
	public int totalPassangersCount;
	public float badPoints;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void AddPassanger()
	{
		totalPassangersCount++;
	}

	public void AddBadPoints(float count)
	{
		badPoints += count;
	}

	public int CalculateStars()
	{
		// Zero fines are replaced by the smallest positive float, so any passenger gives 3 stars
		// and zero passengers gives 1.
		if(badPoints == 0)
			badPoints = float.Epsilon; // to prevent 'divide by 0'
			
		float k = (float) totalPassangersCount * 100f;

		// 3 stars at 10 or more of passengers×100 per bad point; e.g. 5 passengers with 50 bad
		// points gives 10.
		if (k / badPoints >= 10)
			return 3;

		if (k / badPoints >= 5)
			return 2;

		return 1;
	}

}
