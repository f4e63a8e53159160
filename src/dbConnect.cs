/*
 * Fetches a high-score list from one web address into an array, and posts a score to another
 * address. Each post is followed by a new fetch. Start launches a fetch and a post at the same
 * time. isDone is true only after a fetch has filled the array.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class highscores {
public string name;
public float score;
}

[System.Serializable]
public class dbConnect : MonoBehaviour {

public int i;
public bool isDone = false;
public highscores[] highscore;
public string linkGetScore;
public string linkSetScore;

public void Start () {
StartCoroutine(getHighScores());

highscores score = new highscores();
score.name = "Jordan";
score.score = 87;

StartCoroutine(setScore(score));
}

//this function calls a webpage to getHighScore and fills the array
public IEnumerator getHighScores () {
isDone = false;
WWW getScore = new WWW(linkGetScore);
yield return getScore;

string getHighScore = getScore.text;

// The reply is read as '/'-separated name and score pairs. "a/10/b/20" gives two entries, and the
// i + 1 check drops an odd trailing item. A non-numeric score makes int.Parse throw, and isDone
// then stays false.
string[] data = getHighScore.Split('/');

highscore = new highscores[data.Length/2];

int j = 0;
for (i = 0; i + 1 < data.Length; i+=2) {
highscore[j] = new highscores();
highscore[j].name = data[i];
highscore[j].score = int.Parse(data[i+1]);
j++;
}


isDone = true;
}



//sets the score with the data of type highscore
public IEnumerator setScore (highscores score) {
WWWForm websitePost = new WWWForm();
websitePost.AddField("name", score.name);
// The score is cast to int, so 87.6 is sent as 87.
websitePost.AddField("score", (int)score.score);

WWW post = new WWW(linkSetScore, websitePost);
yield return post;

Debug.Log("a" +post.text);
StartCoroutine(getHighScores());
}
}
