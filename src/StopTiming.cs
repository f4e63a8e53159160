using UnityEngine;
using System;

[System.Serializable]
public class StopTiming : MonoBehaviour 
{
		public bool StartTime;
		public StartTiming  StartScript  ;
		public int i;
		

		
	/// <summary>
	/// Any collider entering the trigger stops the timer, records the time as "Player" and loads
	/// scene 1.
	/// </summary>
	public virtual void OnTriggerEnter (Collider other)
	{

		StartScript.StartTime = false;
		AddScore("Player", StartScript.Timing);
		Application.LoadLevel(1);

	}
	
	public virtual void AddScore (String name, float score)
	{
		// Keeps "0HScore" to "9HScore" in ascending order. A lower time takes a slot and carries
		// the displaced entry down to the next one. Ties keep the older entry, and times are
		// truncated, so 12.9 is stored as 12.
		i = 0;
		while (i < 10)
		{
			if (PlayerPrefs.HasKey(i + "HScore") == true)
			{
			
				
				// stored score is not bigger than the new score
				if (PlayerPrefs.GetInt(i + "HScore") <= score)
				{
				//do nothing
				}
				else{
				// Store and run
				
				//Store current one
				float storedScore = PlayerPrefs.GetInt(i + "HScore");
				String storedName = PlayerPrefs.GetString(i + "HScoreName");
				
				
				//save the new high score
				PlayerPrefs.SetInt(i + "HScore", (int)score);
				PlayerPrefs.SetString(i + "HScoreName", name);
				
				 score = storedScore;
				 name = storedName;

					}
			}
			else{
				PlayerPrefs.SetInt(i + "HScore", (int)score);
				PlayerPrefs.SetString(i + "HScoreName", name);
				
				// the first empty slot takes the carried entry and ends the table
				i = 10;
			
				}
			
			i++;
		}
		

		}
		
		

}
