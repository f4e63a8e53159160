/*
 * Times a run between trigger volumes tagged "start" and "stop". It ranks the time against a
 * ten-slot local table in PlayerPrefs and an online table fetched over HTTP, where a lower time
 * ranks higher and zero marks an empty slot. Start loads both tables and Update runs the clock.
 * The stop trigger opens the name prompt in OnGUI, whose Save button writes the local table and
 * may upload through setScore, which then refetches the online table. The public counter i is
 * scratch state reused by most loops.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class StartTiming : MonoBehaviour 
{
		public float Timing;
		public float Timing2;
		public bool StartTime;
		public TextMesh TextTime;
		public TextMesh TextHi;
		
		//Add Score
		public float Score;
		public string Name;

		public string name_;
		public int i;
		public highscores[]  localScore;
		public highscores[]  highscore;
		
		//show Score
		public bool showScore;
		public bool showName;
		public bool isDone;
		public int toolbarInt;
		public string[] toolbarStrings;
		

		
		public string linkGetScore;
		public string linkSetScore;
		
		public StartTiming()      {
			name_ = "Your Name";
			toolbarInt = -1;
			toolbarStrings = new string[]{"Your Best Scores", "All High Scores"};
			linkGetScore = string.Empty;
			linkSetScore = string.Empty;
		}
		/// <summary>
		/// Reads '/'-separated name/score pairs with scores in hundredths, so "A/1234/B/987" gives
		/// A at 12.34 and B at 9.87. An odd trailing part is skipped, and an empty reply yields an
		/// empty array.
		/// </summary>
		public System.Collections.IEnumerator getHighScores ()
		{
			isDone = false;
			WWW www = new WWW(linkGetScore);
			yield return www;
			string[]  scoreArray = www.text.Split('/');
			highscore = new highscores[scoreArray.Length / 2];
			int v= 0;
			i = 0;
			while (i + 1 < scoreArray.Length)
			{
				highscore[v] = new highscores();
				highscore[v].name = scoreArray[i];
				highscore[v].score = float.Parse(scoreArray[i + 1]);
				highscore[v].score = highscore[v].score / 100;
				v++;
				i = i + 2;
				
			}
			isDone = true;
			
			yield break;
		}
		
		/// <summary>
		/// Converts the passed object's score to hundredths in place, truncates it for the form,
		/// and refetches the online table once the post finishes.
		/// </summary>
		public virtual System.Collections.IEnumerator setScore (highscores score)
		{
			WWWForm wwwForm = new WWWForm();
			wwwForm.AddField("name", score.name);
			score.score = score.score * 100;
			wwwForm.AddField("score", (int)score.score);
			
			WWW www = new WWW(linkSetScore, wwwForm);
			yield return www;
			
			StartCoroutine_Auto(getHighScores());
			yield break;
		}
		
/// <summary>
/// Time.timeScale is global and survives level loads, and reaching the stop trigger leaves it at 0,
/// so it is reset here.
/// </summary>
public virtual void Awake ()
{
Screen.fullScreen = true;
Time.timeScale = 1;
}


	public virtual void Start()
	{
	// The coroutine pauses at its first yield, so the ten-slot array assigned below serves only
	// until the download replaces it; its null entries are why the online tab and checkScoreX test
	// for null.
	StartCoroutine(getHighScores());
		
		localScore = new highscores[ 10];
		highscore = new highscores[ 10];
		
		// Seeds ten zero scores and "-" names only once; the "setUp" key records that this was
		// done.
		if (PlayerPrefs.HasKey("setUp")==false)
		{
		PlayerPrefs.SetFloat("h1", 0);
		PlayerPrefs.SetFloat("h2", 0);
		PlayerPrefs.SetFloat("h3", 0);
		PlayerPrefs.SetFloat("h4", 0);
		PlayerPrefs.SetFloat("h5", 0);
		PlayerPrefs.SetFloat("h6", 0);
		PlayerPrefs.SetFloat("h7", 0);
		PlayerPrefs.SetFloat("h8", 0);
		PlayerPrefs.SetFloat("h9", 0);
		PlayerPrefs.SetFloat("h10", 0);
		
		PlayerPrefs.SetString("hs1", "-");
		PlayerPrefs.SetString("hs2", "-");
		PlayerPrefs.SetString("hs3", "-");
		PlayerPrefs.SetString("hs4", "-");
		PlayerPrefs.SetString("hs5", "-");
		PlayerPrefs.SetString("hs6", "-");
		PlayerPrefs.SetString("hs7", "-");
		PlayerPrefs.SetString("hs8", "-");
		PlayerPrefs.SetString("hs9", "-");
		PlayerPrefs.SetString("hs10", "-");
		PlayerPrefs.SetFloat("setUp", 0);
		
		}

getLocalScore();
		
	}
	
	public virtual void Update () 
	{
	
	if (StartTime)
	Timing += Time.deltaTime;
	// Rounds to hundredths, e.g. 12.347 becomes 1235 * 0.01, about 12.35.
	Timing2 = Mathf.RoundToInt(Timing *100) * 0.01f;
	TextTime.text = Timing2.ToString();
	
	if(Input.GetKeyDown(KeyCode.H))
			{	
			if (showScore == false)
			showScore = true;
			else
			showScore = false;
			}
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
	
	if (other.tag == "start")
	{
		StartTime = true;
	}
	else if (other.tag == "stop")
	{
		// A time scale of 0 freezes scaled time and physics. showName is set before checkScore
		// runs, so the prompt opens whether or not the time places.
		Time.timeScale = 0;
		StartTime = false;
		showName = true;
		
		if (checkScore(Timing2) == true)
		{
		showName = true;
		}
		
	}
	

	
	}
	
	public virtual void OnGUI()
	{
	
		
		///high Score
			if (showScore == true)
			{
			// toolbarInt starts at -1, so neither table is drawn until a tab is picked.
			GUI.BeginGroup(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 1000, 1000));
			toolbarInt = GUI.Toolbar (new Rect (0, 0, 300, 20), toolbarInt, toolbarStrings);
			GUI.EndGroup();
			
				if (toolbarInt ==0)
				{
				GUI.BeginGroup(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 80, 1000, 1000));
				
				// All the HighScore
				GUI.Box (new Rect (0,0,300,240), "HighScores");
				
				GUI.Label(new Rect (30, 15, 120, 20), "Name" );
				GUI.Label(new Rect (120, 15, 120, 20), "Score" );
				
				i = 0;
				while (i < 10)
				{
				GUI.Label(new Rect (30, i*15 + 30, 100, 20), " " + localScore[i].name );
				GUI.Label(new Rect (120, i*15 + 30, 100, 20), " " + localScore[i].score);
				i++;
				
				}
				
				GUI.EndGroup();
				}
				else if (toolbarInt ==1)
				{
				GUI.BeginGroup(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 80, 1000, 1000));
				
				// All the HighScore
				GUI.Box (new Rect (0,0,300,240), "HighScores");
				
				GUI.Label(new Rect (30, 15, 120, 20), "Name" );
				GUI.Label(new Rect (120, 15, 120, 20), "Score" );
				
				i = 0;
				// Stops at the end of the downloaded array or at the first null placeholder entry.
				while (i < 10 && i < highscore.Length && highscore[i] != null)
				{
				GUI.Label(new Rect (30, i*15 + 30, 100, 20), " " + highscore[i].name );
				GUI.Label(new Rect (120, i*15 + 30, 100, 20), " " + highscore[i].score);
				i++;
				
				}
				
				GUI.EndGroup();
				}
				
			GUI.BeginGroup(new Rect(Screen.width / 2 - 115, -5, 1000, 1000));
			GUI.Box (new Rect (0,40,230,120), "Menu");
			if (GUI.Button (new Rect (1, 81, 230, 40), "Main Menu"))
				{
				Application.LoadLevel(1);
				Time.timeScale = 1;
				
				}
				
			
				
			if (GUI.Button (new Rect(1, 122, 230, 40), "Exit") ) 
				{
				Application.Quit();
				
				}
				
			GUI.EndGroup();
			
			}
			
			
			if (showName == true)
			{
			GUI.BeginGroup(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 1000, 1000));
		
		name_ = GUI.TextField(new Rect( 10, 10, 200, 20), name_, 25);
		
		if (GUI.Button(new Rect(1, 30, 300,20), "Save"))
				{
				checkScore(Timing2, name_);
				showScore = true;
				showName = false;
				}
				
				GUI.EndGroup();
			}
	
	}
	
	
	
	///////////
	//Functions
	///////////////////////////////////////////////
	
	////////////////////////
	//Local highscore
	////////////////////////////////
	public virtual void getLocalScore()
	{

			i = 1;
			while (i <= 10)
			{
			string scoreKey, nameKey;
			scoreKey = "h" + i;
			nameKey = "hs" + i;
			localScore[i-1] = new highscores();
			localScore[i-1].score = PlayerPrefs.GetFloat(scoreKey);
			localScore[i-1].name = PlayerPrefs.GetString(nameKey);
			i++;
			}
	
	
	}
	
	/// <summary>
	/// With slots 10, 12, 0 and a time of 11, slot 0 fails and slot 1 succeeds, so this returns
	/// true.
	/// </summary>
	public virtual bool checkScore (float score_)
	{
	
	i = 0;
	
	while (i < 10)
		{
			if (localScore[i].score > score_ || localScore[i].score == 0)
			return true;
			
			i++;
		}
	
	return false;
	
	}

	
	/// <summary>
	/// Overwrites the first slower or zero slot without shifting the rest down, so with 10, 12, 15
	/// a time of 11 replaces 12. Setting i to 11 ends the loop after one write, and the online
	/// check below runs either way.
	/// </summary>
	public virtual void checkScore  (float score_, String name)
	{
	i = 0;
	
	while (i < 10)
		{
			if (localScore[i].score > score_ || localScore[i].score == 0)
			{
			localScore[i].score = score_;
			localScore[i].name = name;
			saveH();
			i = 11;
			}
			
			i++;
		}
		
	//highscoreX
	
	highscores scoreX = new highscores();
	scoreX.name = name;
	scoreX.score = score_;
	checkScoreX(scoreX);
		
	}
	

	
	////////////////////////////
	//dot com
	////////////////////////////
	
	public virtual void checkScoreX (highscores x)
	{
	// Starts at most one upload, and only if some online entry is slower, zero or missing.
	i = 0;
	
	// Scores on both sides are in seconds here; setScore does the conversion to hundredths.
	while (i < 10)
		{
			if (i >= highscore.Length || highscore[i] == null || highscore[i].score > x.score || highscore[i].score == 0)
			{
			StartCoroutine_Auto(setScore (x));
			i = 11;
			}
			
			i++;
		}
	}
	
	
	/// <summary>
	/// Uses the same key scheme as getLocalScore, with slot k under "h(k+1)" and "hs(k+1)", so the
	/// two must change together.
	/// </summary>
	public virtual void saveH ()
	{
		i = 1;
		while (i <= 10)
		{
		string scoreKey, nameKey;
		scoreKey = "h" + i;
		nameKey = "hs" + i;
		PlayerPrefs.SetFloat(scoreKey, localScore[i-1].score);
		PlayerPrefs.SetString(nameKey, localScore[i-1].name);
		i++;
		}
		}
	
		

}
