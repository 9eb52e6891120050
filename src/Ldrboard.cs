/*
 * Builds the score screen. LoadLocal reads the Records table through the SQL component and spawns
 * one Record row per entry under the scrolling content. LoadGlobal sends the top local score to
 * the online leaderboard when the Progress table flags a new high score, then opens the
 * leaderboard UI. LoadGlobal reads scores, which LoadLocal fills, so LoadLocal must run first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;

public class Ldrboard : MonoBehaviour
{
	public GameObject record;
	public GameObject temprecord;
	public SQL sql;
	public RectTransform content;
	private string[] names;
	private string[] heads;
	private string[] days;
	private string[] kills;
	private string[] dies;
	private string[] scores;
	private GameObject[] records;
	private int rowscount;

	public void LoadLocal () {


		// The Record-tagged objects are collected before any new row exists, so only old rows are
		// destroyed.
		ClearRecords ();

		rowscount = int.Parse (sql.Query ("SELECT COUNT(*) FROM Records",1)[0]);
		// Each row takes 40 units of height; 8 rows gives a content height of 320, and five or
		// fewer rows leave it unchanged.
		if (rowscount > 5) {
			content.offsetMax = new Vector2 (0, rowscount*40);
		}

		content.offsetMin = new Vector2 (0, 0);

		names = null;
		// Each column comes from its own query with the same Score ordering, so the same index in
		// each array describes the same player.
		names = sql.MassQuery ("SELECT Name from Records ORDER BY Score DESC",30);

		heads = null;
		heads = sql.MassQuery ("SELECT Head from Records ORDER BY Score DESC",30);

		days = null;
		days = sql.MassQuery ("SELECT Days from Records ORDER BY Score DESC",30);

		kills = null;
		kills = sql.MassQuery ("SELECT Killed from Records ORDER BY Score DESC",30);

		dies = null;
		dies = sql.MassQuery ("SELECT Dead from Records ORDER BY Score DESC",30);

		scores = null;
		scores = sql.MassQuery ("SELECT Score from Records ORDER BY Score DESC",30);

		for (int i = 0; i < names.Length; i++) {
			// A null name marks the end of the returned rows.
			if (names[i] == null)
				break;
			temprecord = Instantiate (record, record.transform.position, record.transform.rotation) as GameObject;
			temprecord.GetComponent<Record> ().pos.text = (i+1).ToString ();
			temprecord.GetComponent<Record> ().headid = int.Parse (heads[i]);
			temprecord.GetComponent<Record> ().playername.text = names [i];
			temprecord.GetComponent<Record> ().days.text = days [i];
			temprecord.GetComponent<Record> ().killed.text = kills [i];
			temprecord.GetComponent<Record> ().died.text = dies [i];
			temprecord.GetComponent<Record> ().score.text = scores [i];
			temprecord.transform.SetParent (content);
			temprecord.transform.localScale = new Vector3 (1, 1, 1);
			// Rows are stacked downward 39.3 units apart, so the third row sits at -78.6.
			temprecord.transform.localPosition = new Vector3 (0, -39.3f*i, 0);
		}

	
	}

	public void LoadGlobal () {
		GameObject.Find ("Main Camera").GetComponent<MainMenu>().click.Play ();

		// This reports only when the Progress row named Highscore holds "1" in its second returned
		// value.
		if (sql.Query ("SELECT * from Progress WHERE Name='Highscore'", 2)[1] == "1") 
			Social.ReportScore(int.Parse(scores[0]), "YOUR_LEADERBOARD_ID", success => {
				// The flag is reset only when the report succeeds, so a failed report is retried
				// next time.
				if (success) sql.NonQuery ("UPDATE Progress set Value='0' WHERE Name='Highscore'");
			});
		// This opens at once without waiting for the report callback.
		PlayGamesPlatform.Instance.ShowLeaderboardUI ("YOUR_LEADERBOARD_ID");
	
	}

	public void LoadAchs ()
	{
		GameObject.Find ("Main Camera").GetComponent<MainMenu>().click.Play ();
		Social.ShowAchievementsUI ();
	}

	public void ClearRecords () {
		records = GameObject.FindGameObjectsWithTag ("Record");
		for (var i = 0; i < records.Length; i++) {
			Destroy (records[i]);
		}
	}


}
