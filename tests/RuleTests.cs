// The rules the jobs rest on: the save store, the wave's size, game over, builds and swaps.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks rules that rest on the save store by driving the host through Play. Each test starts a
/// fresh temporary save folder with a fixed random seed, then plays, edits the save with SQL, or
/// both. It then reads back the database and the live scene objects. Save edits go through
/// Play.Continue, which goes back to the menu, applies the statements and resumes, so the game
/// reloads from the changed rows.
/// </summary>
public class RuleTests
{
	[Fact]
	public void FreshSaveHasTheRowsTheScriptsReadAndRoundTrips ()
	{
		Play.Start ();
		var sql = Play.Sql;
		Assert.Equal ("1", sql.Query ("SELECT Value FROM Progress WHERE Name='Day'", 1) [0]);
		// The expected null in the third slot shows that a fresh store holds only the Block and
		// Pin defence rows.
		Assert.Equal (new[] { "Block", "Pin", null }, sql.MassQuery ("SELECT Name FROM Defend", 3));
		Assert.Equal ("100", sql.Request ("Resources", "Bullets"));
		// The apostrophe checks that a value containing a quote reads back unchanged.
		sql.UpdateDB ("Player", "Name", "O'Neil");
		Assert.Equal ("O'Neil", sql.Request ("Player", "Name"));
		Assert.Equal ("1", sql.Request ("Settings", "Track"));
	}

	[Fact]
	public void WaveSizeAndHealthFollowTheDay ()
	{
		Play.NewGame ();
		Assert.Equal (8, GameObject.Find ("Main Camera").GetComponent<Spawn> ().maxamount);
		// Moving the saved day from 1 to 4 must raise the wave from 8 to 20 enemies and set an
		// enemy's health to 90.
		Play.Continue ("UPDATE Progress SET Value='4' WHERE Name='Day'");
		var spawn = GameObject.Find ("Main Camera").GetComponent<Spawn> ();
		Assert.Equal (20, spawn.maxamount);
		Assert.Equal (90, GameObject.FindWithTag ("Enemy").GetComponent<Move> ().zhealth);
	}

	[Fact]
	public void GameOverIsRecordedOnceAndSetsTheHighscore ()
	{
		Play.NewGame ();
		var over = GameObject.Find ("GameOverCanvas").GetComponent<GameOver> ();
		over.EndGame ("Zombie");
		// The second call, with another cause, must not add a record, so only the first ending is
		// kept.
		over.EndGame ("Food");
		Assert.Equal ("1", Play.Value ("SELECT COUNT(*) FROM Records"));
		Assert.Equal ("100", Play.Value ("SELECT Score FROM Records"));
		Assert.Equal ("1", Play.Value ("SELECT Value FROM Progress WHERE Name='Highscore'"));
		// Ending the game also clears the player's name.
		Assert.Equal ("", Play.Value ("SELECT Name FROM Player"));
	}

	[Fact]
	public void FinishedBarricadeAndTrapBuildsReplaceTheDefences ()
	{
		Play.NewGame ();
		Play.Continue ("UPDATE Resources SET Food='99', Water='99', Wood='999', Stone='999', Metal='999'", "UPDATE Buildings SET CraftingTools='1'",
			"UPDATE Progress SET Value='1' WHERE Name='Completed'");
		Play.Night ();
		// The long wait lets both builds finish before the Defend rows are read.
		Play.Do ("press NewSurvOK", "press BuildOpen", "press Build6Button", "press Build10Button", "wait 121");
		Assert.Equal ("Stone|1200", string.Join ("|", Play.Sql.Query ("SELECT Type, Health FROM Defend WHERE Name='Block'", 2)));
		Assert.Equal ("3|1800", string.Join ("|", Play.Sql.Query ("SELECT Type, Health FROM Defend WHERE Name='Pin'", 2)));
		// The live barricade must take the built health, and only one pin object may remain.
		Assert.Equal (1200, GameObject.FindWithTag ("Block").GetComponent<BlockScript> ().curhealth);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Pins"));
	}

	[Fact]
	public void DeadSurvivorLeavesPeopleAndHisGunReturnsToStore ()
	{
		Play.NewGame ();
		Play.Continue ("INSERT INTO People VALUES ('Kate','Glock','1','4')", "INSERT INTO Guns VALUES ('Glock','1','Kate')");
		// Zeroing health and waiting briefly lets the survivor's own death handling run.
		GameObject.FindWithTag ("Surv").GetComponent<SurvScript> ().shealth = 0;
		Play.Do ("wait 0.1");
		Assert.Null (GameObject.FindWithTag ("Surv"));
		Assert.Equal ("0", Play.Value ("SELECT COUNT(*) FROM People"));
		// An owner of '0' is what marks the gun as back in the store.
		Assert.Equal ("0", Play.Value ("SELECT Owner FROM Guns WHERE Gun='Glock'"));
		Assert.Equal ("1", Play.Value ("SELECT Value FROM Progress WHERE Name='Dead'"));
	}
}
