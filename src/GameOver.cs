/*
 * Ends the game once, whoever calls first: a zombie at the track (Move sets gameended before it
 * calls) or a hungry or thirsty last survivor (DaysTimer). The run is added to Records with the
 * score days × 100 + kills × 10, the Highscore flag is set when it beats every earlier record, the
 * save goes back to a new game and the canvas shows the reason with the game clock stopped.
 */
using UnityEngine;
using UnityEngine.UI;
using Stores;

public class GameOver : MonoBehaviour {

	public bool gameended;
	public Canvas canvas;
	public Text reasontext;
	public SQL sql;
	bool recorded;

	public void EndGame (string reason) {
		if (recorded)
			return;
		recorded = true;
		gameended = true;

		DataLoad dataload = GameObject.Find ("Main Camera").GetComponent<DataLoad> ();
		string[] player = sql.Query ("SELECT Name, Head from Player", 2);
		int score = dataload.day * 100 + dataload.killed * 10;
		string best = sql.Query ("SELECT MAX(Score) FROM Records", 1) [0];
		if (best == string.Empty || score > int.Parse (best)) {
			sql.NonQuery ("UPDATE Progress SET Value='1' WHERE Name='Highscore'");
		}
		sql.NonQuery ("INSERT INTO Records (Name,Head,Days,Killed,Dead,Score) VALUES (@0,@1,@2,@3,@4,@5)", player [0], player [1], dataload.day, dataload.killed, dataload.dead, score);
		foreach (string s in Schema.NewGame)
			sql.NonQuery (s);

		string[] langdata = GameObject.Find ("Main Camera").GetComponent<Translate3> ().langdata;
		switch (reason) {
		case "Zombie":
			reasontext.text = langdata [131];
			break;
		case "Food":
			reasontext.text = langdata [132];
			break;
		case "Water":
			reasontext.text = langdata [133];
			break;
		}
		canvas.enabled = true;
		Time.timeScale = 0;
	}
}
