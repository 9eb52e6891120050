/*
 * The main menu's buttons. New game puts the save back to day 1 and opens character creation;
 * continue goes through the loading screen to the saved game, and only once a character has a
 * name. Records opens the local leaderboard, which Ldrboard fills.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Stores;

public class MainMenu : MonoBehaviour {

	public AudioSource click;
	public SQL sql;
	public Ldrboard ldrboard;
	public Canvas records;
	public Button continuebutton;

	void Start () {
		continuebutton.enabled = sql.Request ("Player", "Name") != string.Empty;
	}

	public void NewGame () {
		click.Play ();
		foreach (string s in Schema.NewGame)
			sql.NonQuery (s);
		SceneManager.LoadScene (1);
	}

	public void Continue () {
		click.Play ();
		SceneManager.LoadScene (3);
	}

	public void RecordsOpen () {
		click.Play ();
		records.enabled = true;
		ldrboard.LoadLocal ();
	}

	public void RecordsClose () {
		click.Play ();
		ldrboard.ClearRecords ();
		records.enabled = false;
	}

	public void Quit () {
		click.Play ();
		Application.Quit ();
	}
}
