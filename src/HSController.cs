/*
 * Submits a score to a remote high-score service and shows the returned score table in this
 * object's GUIText. Start launches both coroutines together with a fixed name and score. The post
 * and the fetch therefore run concurrently, and the table may be read before the new score is
 * stored.
 */
using UnityEngine;
using System.Collections;

public class HSController : MonoBehaviour {

	private string secretKey = "YOUR_SECRET_KEY";
	public string addScoreUrl = "http://scores.example/ski/addscore.php?";
	public string highscoreUrl = "http://scores.example/ski/display.php";
	public string pname;
	public int score;
	public string run = "Glory Ridge";
	public bool userHasHitOk;
	public WWW hs_post;
	public WWW hs_get;

	public void Update () {
		if (Input.GetKeyDown("enter") || Input.GetKeyDown("return")) userHasHitOk = true;
	}

	public void Start () {
		StartCoroutine(postScore("Alex", 66, "Glory Ridge"));
		StartCoroutine(getScores());
	}

	// sends the score as a form, then again as a signed query
	public IEnumerator postScore (string pname, int score, string run) {
		WWWForm scoreForm = new WWWForm();
		scoreForm.AddField("name", pname);
		scoreForm.AddField("score", score);
		WWW formPost = new WWW(addScoreUrl, scoreForm);
		yield return formPost;

		// The hash covers name, score, run and secret key joined with no separators. The receiving
		// side can recompute it to check the query. Escaping applies only to the URL, not to the
		// hashed text.
		string hash = md5functions.Md5Sum(pname + score + run + secretKey);
		string postUrl = addScoreUrl
			+ "name=" + WWW.EscapeURL(pname)
			+ "&score=" + score
			+ "&run=" + WWW.EscapeURL(run)
			+ "&hash=" + hash;

		hs_post = new WWW(postUrl);
		yield return hs_post;

		// A failed post is only logged and is not retried.
		if (!string.IsNullOrEmpty(hs_post.error))
			print("There was an error posting the high score: " + hs_post.error);
	}

	// shows the score table in this object's text
	public IEnumerator getScores () {
		// This text remains until the request completes. On an error it stays as it is.
		gameObject.guiText.text = "Loading Scores";
		hs_get = new WWW(highscoreUrl);
		yield return hs_get;

		if (!string.IsNullOrEmpty(hs_get.error))
			print("There was an error getting the high score: " + hs_get.error);
		else
			gameObject.guiText.text = hs_get.text;
	}
}
