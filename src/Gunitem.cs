/*
 * A row of the gun list that ChangeGun.LoadGuns fills. The button swaps guns: whoever opened the
 * list (mygunowner with mygunname at mygunlvl) takes this row's gun and its owner, a survivor or
 * the store ("---", Owner '0'), takes theirs. Guns, Player and People are updated, the people on
 * the field are reloaded and the list closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gunitem : MonoBehaviour {

	public Text gunname;
	public Text gunlvl;
	public Text gunowner;
	public Text btext;
	public Button cgbutton;
	public ChangeGun changegun;

	public string mygunname;
	public string mygunlvl;
	public string mygunowner;

	public void ChangeGun () {
		GameObject camera = GameObject.Find ("Main Camera");
		SQL sql = camera.GetComponent<SQL> ();
		string owner = gunowner.text == "---" ? "0" : gunowner.text;
		// Одна строка каждого оружия меняет владельца
		string mine = sql.Query ("SELECT rowid FROM Guns WHERE Gun=@0 AND Lvl=@1 AND Owner=@2", 1, mygunname, mygunlvl, mygunowner) [0];
		string theirs = sql.Query ("SELECT rowid FROM Guns WHERE Gun=@0 AND Lvl=@1 AND Owner=@2", 1, gunname.text, gunlvl.text, owner) [0];
		sql.NonQuery ("UPDATE Guns SET Owner=@0 WHERE rowid=@1", owner, mine);
		sql.NonQuery ("UPDATE Guns SET Owner=@0 WHERE rowid=@1", mygunowner, theirs);
		Arm (sql, mygunowner, gunname.text, gunlvl.text);
		Arm (sql, owner, mygunname, mygunlvl);

		camera.GetComponent<DataLoad> ().ReloadPeople ();
		camera.GetComponent<DataLoad> ().ReloadPlayer ();
		changegun.CloseGuns ();
	}

	// Store guns (Owner '0') arm nobody
	void Arm (SQL sql, string owner, string gun, string lvl) {
		if (owner == "Player") {
			sql.NonQuery ("UPDATE Player SET Gun=@0, Lvl=@1", gun, lvl);
		} else {
			sql.NonQuery ("UPDATE People SET Gun=@0, Lvl=@1 WHERE Name=@2", gun, lvl, owner);
		}
	}
}
