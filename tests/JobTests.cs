// One test per job the game offers, each through the scenes the example host builds.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using Xunit;

public class JobTests
{
	/// <summary>
	/// Each test here begins with Play.Start or Play.NewGame, drives the game only through Play.Do
	/// command strings ("press", "wait", "type", "select"), and then checks scenes, UI text, tagged
	/// objects or database rows.
	/// </summary>
	[Fact]
	public void MainMenuStartsANewGameAndContinuesTheSavedOne ()
	{
		Play.Start ();
		// Only checks that the Continue command resolves on the menu before any game exists. It is
		// not pressed until a game has been started and left through the pause menu.
		Assert.NotNull (Program.Command ("press Continue"));
		Play.Do ("press NewGame", "wait 0.1");
		Assert.Equal (1, SceneManager.activeScene);
		Play.Do ("type namefield Bob", "press StartGame", "wait 2", "press PauseMenuEnter", "press MainMenu", "wait 0.1");
		Play.Do ("press Continue");
		// Continue goes through scene 3 first and reaches scene 2 only after the two-second wait.
		// That matches the route a new game takes after StartGame.
		Assert.Equal (3, SceneManager.activeScene);
		Play.Do ("wait 2");
		Assert.Equal (2, SceneManager.activeScene);
		Assert.Equal ("Bob", Play.Value ("SELECT Name FROM Player"));
	}

	[Fact]
	public void LocalLeaderboardShowsRecordsRankedByScore ()
	{
		Play.Start ();
		// The stored rank column gives Low '1' and High '2'. High must still sort first by
		// displayed position, so the shown ranks come from the scores, 700 against 100, and not
		// from that column.
		Play.Sql.NonQuery ("INSERT INTO Records VALUES ('Low','1',1,0,0,100), ('High','2',5,20,1,700)");
		Play.Do ("press RecordsOpen");
		var rows = GameObject.FindGameObjectsWithTag ("Record").Select (r => r.GetComponent<Record> ()).OrderBy (r => r.pos.text).ToList ();
		Assert.Equal (new[] { "High", "Low" }, rows.Select (r => r.playername.text));
		Assert.Equal ("700", rows[0].score.text);
		Play.Do ("press RecordsClose", "wait 0.1");
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Record"));
	}

	[Fact]
	public void OnlineLeaderboardGetsTheScoreAndShowsWithAchievements ()
	{
		Play.Start ();
		Play.Sql.NonQuery ("INSERT INTO Records VALUES ('Bob','1',3,10,0,400)");
		// The Highscore flag is raised before LoadGlobal, so the submit path runs. The flag
		// reading '0' afterwards shows that a successful submit clears it.
		Play.Sql.NonQuery ("UPDATE Progress SET Value='1' WHERE Name='Highscore'");
		int shown = Social.AchievementsShown;
		Play.Do ("press RecordsOpen", "press LoadGlobal", "press LoadAchs");
		Assert.Equal (400, Social.Scores["YOUR_LEADERBOARD_ID"]);
		Assert.Equal ("0", Play.Value ("SELECT Value FROM Progress WHERE Name='Highscore'"));
		Assert.Equal (shown + 1, Social.AchievementsShown);
	}

	[Fact]
	public void PurchasesAndRestoreAnsweredUnpaidChangeNothing ()
	{
		Play.Start ();
		// Every store button and restore is pressed once. None of them may set Premium, hide the
		// no-ads button or create the "sold" marker.
		Play.Do ("press BuyNoAds", "press BuyDonate1", "press BuyDonate2", "press BuyDonate3", "press RestorePurchases");
		Assert.Equal ("0", Play.Value ("SELECT Value FROM Progress WHERE Name='Premium'"));
		Assert.True (GameObject.Find ("BuyNoAds").activeSelf);
		Assert.Null (GameObject.Find ("sold"));
	}

	[Fact]
	public void CharacterCreationChangesTheLookRefusesAnEmptyNameAndStarts ()
	{
		Play.Start ();
		// The asserts imply each part starts at look 1 and wraps between 1 and 50. Left on the
		// head and legs gives 50, right on the body gives 2, and right again on the head wraps 50
		// back to 1.
		Play.Do ("press NewGame", "wait 0.1", "press UpLeft", "press MidRight", "press DownLeft");
		var create = GameObject.Find ("Main Camera").GetComponent<CharCreate> ();
		Assert.Equal ("Characters/People/50/Head", create.Head.sprite.name);
		Assert.Equal ("Characters/People/2/Body", create.Body.sprite.name);
		Assert.Equal ("Characters/People/50/Leg-1", create.Leg1.sprite.name);
		Play.Do ("press UpRight");
		Assert.Equal ("Characters/People/1/Head", create.Head.sprite.name);
		Play.Do ("press StartGame");
		// An empty name must raise the warning and keep the game in scene 1 instead of starting.
		Assert.True (Play.Shown ("WarningCanvas"));
		Assert.Equal (1, SceneManager.activeScene);
		Play.Do ("press WarningOK", "press RandomData");
		Assert.NotEqual ("", create.namefield.text);
		Play.Do ("press BacktoMenu", "wait 0.1");
		Assert.Equal (0, SceneManager.activeScene);
		// A fresh creation starts again from look 1, so DownRight alone gives legs 2, which is
		// saved as Ann|1|1|2 once the two-second load ends.
		Play.Do ("press NewGame", "wait 0.1", "press DownRight", "type namefield Ann", "press StartGame");
		Assert.Equal (3, SceneManager.activeScene);
		Play.Do ("wait 2");
		Assert.Equal ("Ann|1|1|2", string.Join ("|", Play.Sql.Query ("SELECT Name, Head, Body, Legs FROM Player", 4)));
		Assert.Equal ("1", Play.Value ("SELECT COUNT(*) FROM Guns WHERE Owner='Player'"));
	}

	[Fact]
	public void LoadingScreenLoadsTheGame ()
	{
		Play.NewGame ();
		Assert.Equal (2, SceneManager.activeScene);
		Assert.Equal ("Day 1", Play.Text ("daystext"));
		Assert.NotNull (GameObject.FindWithTag ("Player"));
	}

	[Fact]
	public void SavedGameComesBackAsSaved ()
	{
		Play.NewGame ();
		// Play.Continue applies these statements to the save and then loads it, so every value
		// below must come back from the database and not from the running scene.
		Play.Continue ("UPDATE Resources SET Bullets='77', Food='5', Water='6', Wood='7', Stone='8', Metal='9', Med='3'",
			"INSERT INTO People VALUES ('Kate','AK47','2','4')", "INSERT INTO Guns VALUES ('AK47','2','Kate')",
			"UPDATE Defend SET Type='Stone', Health='900' WHERE Name='Block'", "UPDATE Defend SET Type='2', Health='500' WHERE Name='Pin'");
		// The pairs match by position, not by the UPDATE's column order. For example, Med '3' is
		// read from MedCount and Metal '9' from MetalCount.
		Assert.Equal (new[] { "77", "5", "6", "3", "9", "7", "8" },
			new[] { "BulletsCount", "FoodCount", "WaterCount", "MedCount", "MetalCount", "WoodCount", "StoneCount" }.Select (Play.Text));
		var surv = GameObject.FindWithTag ("Surv");
		Assert.Equal ("Kate", surv.GetComponent<SurvScript> ().survname);
		// The third People column, '2', becomes the level of the AK47 component on the spawned
		// survivor.
		Assert.Equal (2, surv.GetComponent<AK47> ().lvl);
		Assert.Equal ("Stone", GameObject.FindWithTag ("Block").GetComponent<BlockScript> ().type);
		Assert.Equal (500, GameObject.FindWithTag ("Pins").GetComponent<PinsScript> ().curhealth);
	}

	[Fact]
	public void DayWaveSpawnsWalksAndIsKilledForLoot ()
	{
		Play.NewGame ();
		Play.Do ("wait 1");
		var zombie = GameObject.FindWithTag ("Enemy");
		float x = zombie.transform.position.x;
		// A day-1 zombie spawns with 60 health. The second wait checks that it walks toward larger
		// x.
		Assert.Equal (60, zombie.GetComponent<Move> ().zhealth);
		Play.Do ("wait 1");
		Assert.True (zombie.transform.position.x > x);
		int wood = Play.Count ("WoodCount") + Play.Count ("StoneCount") + Play.Count ("MetalCount");
		Play.Night ();
		// Play.Night runs the day out. The first wave must record exactly 8 kills, and the loot
		// from them must raise the combined wood, stone and metal counts.
		Assert.Equal ("8", Play.Value ("SELECT Value FROM Progress WHERE Name='Killed'"));
		Assert.True (Play.Count ("WoodCount") + Play.Count ("StoneCount") + Play.Count ("MetalCount") > wood);
	}

	[Fact]
	public void ZombieReachingTheTrackEndsTheGame ()
	{
		Play.NewGame ();
		// With no bullets and a zero-health barricade, nothing stops the wave. The loop polls once
		// a second for up to 60 seconds until the game-over canvas appears.
		Play.Continue ("UPDATE Resources SET Bullets='0'", "UPDATE Defend SET Health='0' WHERE Name='Block'");
		for (int i = 0; i < 60 && !Play.Shown ("GameOverCanvas"); i++)
			Play.Do ("wait 1");
		Assert.True (Play.Shown ("GameOverCanvas"));
		Assert.Equal ("Bob", Play.Value ("SELECT Name FROM Records"));
	}

	[Fact]
	public void SurvivorAndPlayerFireAndReloadSpendingBullets ()
	{
		Play.NewGame ();
		Play.Continue ("UPDATE Progress SET Value='5' WHERE Name='Day'", "INSERT INTO People VALUES ('Kate','AK47','1','4')", "INSERT INTO Guns VALUES ('AK47','1','Kate')");
		var surv = GameObject.FindWithTag ("Surv").GetComponent<Animation> ();
		var player = GameObject.FindWithTag ("Player").GetComponent<Animation> ();
		var clips = new System.Collections.Generic.HashSet<string> ();
		int bullets = Play.Count ("BulletsCount");
		// The loop samples both Animation clips every 0.1 seconds, for at most 300 samples or 30
		// seconds. It stops as soon as the survivor's reload is seen, so shooting, both reloads
		// and at least 30 spent bullets must all fall within that window.
		for (int i = 0; i < 300 && !clips.Contains ("AK47Reload"); i++) {
			Play.Do ("wait 0.1");
			clips.Add (surv.clip);
			clips.Add (player.clip);
		}
		Assert.Contains ("AK47Shooting", clips);
		Assert.Contains ("AK47Reload", clips);
		Assert.Contains ("PRemingtonReload", clips);
		Assert.True (Play.Count ("BulletsCount") <= bullets - 30);
	}

	[Fact]
	public void EmptyGunsTakeOneClipEachWhenBulletsComeAndGoBackToTheShot ()
	{
		Play.NewGame ();
		// Zero bullets and a barricade that cannot fall let all three survivors and the player
		// fire until every gun is empty during the 93-second wait.
		Play.Continue ("UPDATE Resources SET Bullets='0'", "UPDATE Progress SET Value='10' WHERE Name='Day'", "UPDATE Defend SET Health='100000' WHERE Name='Block'",
			"INSERT INTO People VALUES ('Kate','Ithaca','1','4'), ('Tom','Mossberg','1','5'), ('Ann','M21','1','6')",
			"INSERT INTO Guns VALUES ('Ithaca','1','Kate'), ('Mossberg','1','Tom'), ('M21','1','Ann')");
		Play.Do ("wait 93");
		Assert.Equal ("0", Play.Text ("BulletsCount"));
		// Bullets are refilled by writing the label text directly, so the guns must take their
		// reloads from that label's number.
		GameObject.Find ("BulletsCount").GetComponent<UnityEngine.UI.Text> ().text = "1000";
		Play.Do ("wait 2");
		// One clip each: 4 shells and 9 shells at four bullets a shell, 20 rounds, and the player's 3.
		Assert.Equal (1000 - 16 - 36 - 20 - 3, Play.Count ("BulletsCount"));
		Assert.All (GameObject.FindGameObjectsWithTag ("Surv"), s => Assert.EndsWith ("Shooting", s.GetComponent<AudioSource> ().clip.name));
	}

	[Fact]
	public void ShotgunLoadsAShellForEveryFourBulletsLeft ()
	{
		Play.NewGame ();
		Play.Continue ("UPDATE Resources SET Bullets='0'", "UPDATE Progress SET Value='3' WHERE Name='Day'", "UPDATE Defend SET Health='100000' WHERE Name='Block'",
			"INSERT INTO People VALUES ('Kate','Ithaca','1','4')", "INSERT INTO Guns VALUES ('Ithaca','1','Kate')");
		// After 81 seconds the Ithaca is empty. With 10 bullets it loads 10 / 4 = 2 shells for 8
		// bullets, which leaves 2 on the label.
		Play.Do ("wait 81");
		GameObject.Find ("BulletsCount").GetComponent<UnityEngine.UI.Text> ().text = "10";
		Play.Do ("wait 1");
		Assert.Equal ("2", Play.Text ("BulletsCount"));
	}

	[Fact]
	public void BarricadeWearsAndTrapsHurtZombies ()
	{
		Play.NewGame ();
		// Pin type 1 at 600 health and a Block left at 600 serve as the baselines for the wear
		// check.
		Play.Continue ("UPDATE Resources SET Bullets='0'", "UPDATE Defend SET Type='1', Health='600' WHERE Name='Pin'");
		int block = 600, pins = 600;
		bool hurt = false;
		for (int i = 0; i < 40; i++) {
			Play.Do ("wait 1");
			var b = GameObject.FindWithTag ("Block");
			var p = GameObject.FindWithTag ("Pins");
			// A destroyed barricade or trap is no longer found by tag. Its last health reading is
			// kept, so its loss still counts as wear.
			block = b != null ? b.GetComponent<BlockScript> ().curhealth : block;
			pins = p != null ? p.GetComponent<PinsScript> ().curhealth : pins;
			hurt |= GameObject.FindGameObjectsWithTag ("Enemy").Any (z => z.GetComponent<Move> ().zhealth < 60);
		}
		Assert.True (block < 600 && pins < 600 && hurt);
	}

	[Fact]
	public void ZombieDeadOnTheSpikesTakesNoMoreSpikeHits ()
	{
		Play.NewGame ();
		Play.Continue ("UPDATE Resources SET Bullets='0'", "UPDATE Defend SET Type='3', Health='600' WHERE Name='Pin'");
		var corpses = new System.Collections.Generic.Dictionary<Move, int> ();
		int seen = 0;
		for (int i = 0; i < 80; i++) {
			Play.Do ("wait 0.5");
			// Every dead zombie is keyed by its Move component across half-second samples. Any
			// corpse seen twice must show the same health, meaning the spikes hit it no more after
			// death.
			foreach (var m in Engine.Roots.Select (r => r.GetComponent<Move> ()).Where (m => m != null && m.zhealth <= 0)) {
				int health;
				if (corpses.TryGetValue (m, out health)) {
					Assert.Equal (health, m.zhealth);
					seen++;
				}
				corpses[m] = m.zhealth;
			}
		}
		// Requires at least one corpse to be seen on two samples, so the equality check above
		// actually ran.
		Assert.True (seen > 0);
	}

	[Fact]
	public void NightFeedsRecruitsCountsDownAndStartsTheNextDay ()
	{
		Play.NewGame ();
		Play.Night ();
		Assert.True (Play.Shown ("NewSurvCanvas"));
		// After the first night one recruit is offered and shelter shows "2/3". OK must change the
		// info text within two seconds.
		Assert.Equal ("2/3", Play.Text ("brains"));
		string info = Play.Text ("infotext");
		Play.Do ("press NewSurvOK", "wait 2");
		Assert.NotEqual (info, Play.Text ("infotext"));
		Play.Do ("press SkipDay", "wait 0.1");
		Assert.Equal ("Day 2", Play.Text ("daystext"));
		// SkipDay advances to day 2, raises the spawn cap to 10 and saves Day '2'.
		Assert.Equal (10, GameObject.Find ("Main Camera").GetComponent<Spawn> ().maxamount);
		Assert.Equal ("2", Play.Value ("SELECT Value FROM Progress WHERE Name='Day'"));
	}

	[Fact]
	public void HungryNightKillsASurvivorWithTheDeathDialog ()
	{
		Play.NewGame ();
		// No food, a completed day and two survivors make the night kill one survivor rather than
		// end the game, as it does with no survivors in the leaderboard test below.
		Play.Continue ("UPDATE Resources SET Food='0'", "UPDATE Progress SET Value='1' WHERE Name='Completed'", "INSERT INTO People VALUES ('Kate','Glock','1','4'), ('Tom','Glock','1','5')");
		Play.Night ();
		var dead = Engine.Roots.Select (r => r.GetComponent<DeadMenu> ()).FirstOrDefault (d => d != null);
		Assert.NotNull (dead);
		// The dialog's info text must start with the dead survivor's name. That name must also be
		// gone from People.
		Assert.StartsWith (dead.deadname.text, dead.deadinfo.text);
		Assert.Equal ("0", Play.Value ("SELECT COUNT(*) FROM People WHERE Name='" + dead.deadname.text + "'"));
		Assert.NotEqual ("0", Play.Value ("SELECT Value FROM Progress WHERE Name='Dead'"));
		Play.Do ("press DeadOK", "wait 0.1");
		Assert.Null (Engine.Roots.Select (r => r.GetComponent<DeadMenu> ()).FirstOrDefault (d => d != null));
	}

	[Fact]
	public void BuildMenuBuildsWhenItsTimerEnds ()
	{
		Play.NewGame ();
		Play.Night ();
		Play.Do ("press NewSurvOK", "press BuildOpen", "press Build1Button");
		// The build is not applied when it is ordered. SingleBed becomes 1 only after the
		// 121-second timer, and the shelter capacity shown rises from 3 to 4.
		Assert.Equal ("0", Play.Value ("SELECT SingleBed FROM Buildings"));
		Play.Do ("wait 121");
		Assert.Equal ("1", Play.Value ("SELECT SingleBed FROM Buildings"));
		Assert.Equal ("2/4", Play.Text ("brains"));
	}

	[Fact]
	public void TradeMenuTradesWhenItsTimerEndsOrAnAdSkipsIt ()
	{
		Play.NewGame ();
		Play.Night ();
		int wood = Play.Count ("WoodCount"), food = Play.Count ("FoodCount");
		// These dropdown choices cost 5 wood at once. They pay 2 food only when the 121-second
		// timer ends.
		Play.Do ("press NewSurvOK", "press ChangeOpen", "select resname 2", "select rescount 0", "select otherres 0", "press changebutton");
		Assert.Equal (wood - 5, Play.Count ("WoodCount"));
		Play.Do ("wait 121");
		Assert.Equal (food + 2, Play.Count ("FoodCount"));
		Play.Sql.NonQuery ("INSERT INTO Guns VALUES ('M16','3','0')");
		Play.Do ("press ChangeOpen", "select rescount 2", "select resname 7");
		// The unowned M16 at level 3 becomes choosable once rescount 2 and resname 7 are selected,
		// and the shown total is 180.
		Assert.Equal ("M16 lvl 3", GameObject.Find ("rescount").GetComponent<UnityEngine.UI.Dropdown> ().captionText.text);
		Assert.Equal ("180", Play.Text ("totalcount"));
		Play.Do ("press ChangeClose");
		int ads = Appodeal.Shown.Values.Sum ();
		// The same trade skipped through SkipChange must pay its 2 food at once, bringing the gain
		// to 4, and must show exactly one Appodeal ad.
		Play.Do ("press ChangeOpen", "select resname 2", "select rescount 0", "select otherres 0", "press changebutton", "press SkipChange");
		Assert.Equal (food + 4, Play.Count ("FoodCount"));
		Assert.Equal (ads + 1, Appodeal.Shown.Values.Sum ());
	}

	[Fact]
	public void SurvivorsListOpensAGunSwap ()
	{
		Play.NewGame ();
		Play.Continue ("INSERT INTO Guns VALUES ('M16','3','0')");
		Play.Night ();
		Play.Do ("press NewSurvOK", "press SurvsOpen");
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Survtile").Length);
		// Opens the gun swap for the tile at index 1. The M16 item is then taken by invoking its
		// button's onClick directly.
		Play.Do ("press ChangeGunOpen 1");
		Assert.True (Play.Shown ("ChangeGunCanvas"));
		var item = GameObject.FindGameObjectsWithTag ("Gunitem").First (g => g.GetComponent<Gunitem> ().gunname.text == "M16");
		item.GetComponent<Gunitem> ().cgbutton.onClick.Invoke ();
		Play.Do ("wait 0.1");
		// The swap must update both the Guns owner row and the Player's Gun column.
		Assert.Equal ("M16", Play.Value ("SELECT Gun FROM Guns WHERE Owner='Player'"));
		Assert.Equal ("M16", Play.Value ("SELECT Gun FROM Player"));
	}

	[Fact]
	public void GunsListShowsEveryGun ()
	{
		Play.NewGame ();
		Play.Continue ("INSERT INTO Guns VALUES ('M16','3','0')");
		Play.Night ();
		Play.Do ("press NewSurvOK", "press GunsOpen");
		var names = GameObject.FindGameObjectsWithTag ("Gunitem").Select (g => g.GetComponent<Gunitem> ().gunname.text).ToList ();
		// Three guns are listed, the M16 inserted before the night among them.
		Assert.Equal (3, names.Count);
		Assert.Contains ("M16", names);
		Play.Do ("press GunsClose");
		Assert.False (Play.Shown ("GunsCanvas"));
	}

	[Fact]
	public void RaidWarnsOfABadChoiceThenReturnsWithResults ()
	{
		Play.NewGame ();
		Play.Night ();
		Play.Do ("press NewSurvOK", "press RaidOpen", "press RaidStart");
		// Starting the raid empty-handed first warns about supplies. Only once bullets and meds
		// are added does the empty-squad warning show.
		Assert.Equal ("Take bullets and medicine", Play.Text ("warningtext"));
		Play.Do ("press WarningClose", "press BulletsPlus", "press MedsPlus", "press RaidStart");
		Assert.Equal ("The raid squad is empty", Play.Text ("warningtext"));
		Play.Do ("press WarningClose", "press RaidChooseOpen", "press survcheck", "press MakeRaidChoose", "press RaidStart");
		// Choosing a survivor moves them from People into Raidpeople. When the raid returns after
		// 121 seconds, the res1 and res2 labels must equal the food and water actually gained, and
		// Raidpeople is emptied.
		Assert.Equal ("0", Play.Value ("SELECT COUNT(*) FROM People"));
		Assert.Equal ("1", Play.Value ("SELECT COUNT(*) FROM Raidpeople"));
		int food = Play.Count ("FoodCount"), water = Play.Count ("WaterCount");
		Play.Do ("wait 121");
		Assert.True (Play.Shown ("RaidCompleteCanvas"));
		Assert.Equal (Play.Count ("FoodCount") - food, Play.Count ("res1"));
		Assert.Equal (Play.Count ("WaterCount") - water, Play.Count ("res2"));
		Assert.Equal ("0", Play.Value ("SELECT COUNT(*) FROM Raidpeople"));
	}

	[Fact]
	public void RaidChoiceOverTheCapIsRefusedAndKeepsTheSquad ()
	{
		Play.NewGame ();
		Play.Continue ("INSERT INTO People VALUES ('Kate','Glock','1','4')", "INSERT INTO Guns VALUES ('Glock','1','Kate')");
		Play.Night ();
		// The first choice sends one guard. The build and trade started in between are still
		// running when the second choice, survcheck 1 and 2, is made.
		Play.Do ("press NewSurvOK", "press RaidOpen", "press RaidChooseOpen", "press survcheck", "press MakeRaidChoose", "press RaidClose",
			"press BuildOpen", "press Build1Button", "press ChangeOpen", "select resname 2", "select rescount 0", "select otherres 0", "press changebutton",
			"press RaidOpen", "press RaidChooseOpen", "press survcheck 1", "press survcheck 2", "press MakeRaidChoose");
		// The over-cap choice is refused with this text and a warning, and Raidpeople keeps its
		// single earlier member.
		Assert.Equal ("You can send 1 guards", Play.Text ("rcinfo"));
		Assert.True (Play.Shown ("WarningCanvas"));
		Assert.Equal ("1", Play.Value ("SELECT COUNT(*) FROM Raidpeople"));
	}

	[Fact]
	public void PauseSettingsQuitAndBackToMenu ()
	{
		Play.NewGame ();
		Play.Do ("press PauseMenuEnter");
		// Pausing sets Time.timeScale to 0, and leaving the pause menu must set it back to 1.
		Assert.Equal (0, Time.timeScale);
		Play.Do ("press MusicSwitch", "press SoundSwitch");
		// Both switches are saved at once as 0 in Settings.
		Assert.Equal ("0|0", string.Join ("|", Play.Sql.Query ("SELECT Music, Sounds FROM Settings", 2)));
		Play.Do ("press Quit", "press QuitNo", "press PauseMenuExit");
		Assert.Equal (1, Time.timeScale);
		// QuitNo must cancel the quit request, so Engine.Quit stays false.
		Assert.False (Engine.Quit);
		Play.Do ("press PauseMenuEnter", "press MainMenu", "wait 0.1");
		Assert.Equal (0, SceneManager.activeScene);
	}

	[Fact]
	public void RewardedAdGrantsItsReward ()
	{
		Play.NewGame ();
		Play.Night ();
		int bullets = Play.Count ("BulletsCount");
		Play.Do ("press NewSurvOK", "press AwardWarning", "press AwardYes");
		Assert.True (Play.Shown ("AwardCanvas"));
		// The bullets gained must equal the number shown in abulletstext, and the new count must
		// also be saved to Resources.
		Assert.Equal (bullets + int.Parse (Play.Text ("abulletstext")), Play.Count ("BulletsCount"));
		Assert.Equal (Play.Text ("BulletsCount"), Play.Value ("SELECT Bullets FROM Resources"));
		Assert.False (GameObject.Find ("AwardWarning") != null);
	}

	[Fact]
	public void GameOverIsRecordedInTheLeaderboard ()
	{
		Play.NewGame ();
		// With no food and no survivors, the night ends the game. The loss is then listed on the
		// main menu's leaderboard under the name Bob.
		Play.Continue ("UPDATE Resources SET Food='0'", "UPDATE Progress SET Value='1' WHERE Name='Completed'");
		Play.Night ();
		Assert.True (Play.Shown ("GameOverCanvas"));
		Play.Do ("press MainMenu", "wait 0.1", "press RecordsOpen");
		Assert.Equal ("Bob", GameObject.FindWithTag ("Record").GetComponent<Record> ().playername.text);
	}

	[Fact]
	public void WarningDialogOpensAndCloses ()
	{
		Play.NewGame ();
		Play.Night ();
		// SkipDay while a build is still running must raise the warning instead of ending the day.
		Play.Do ("press NewSurvOK", "press BuildOpen", "press Build1Button", "press SkipDay");
		Assert.True (Play.Shown ("WarningCanvas"));
		Assert.NotNull (Play.Text ("warningtext"));
		Play.Do ("press WarningClose");
		Assert.False (Play.Shown ("WarningCanvas"));
	}

	[Fact]
	public void ParallaxLayersAndBulletTrailsMove ()
	{
		Play.NewGame ();
		var layer = GameObject.Find ("Parallax2").transform;
		float x = layer.position.x;
		Play.Do ("wait 0.5");
		// Half a second is enough for the Parallax2 layer to change its x.
		Assert.NotEqual (x, layer.position.x);
		GameObject trail = null;
		// Polls every 0.1 seconds, up to 100 times, for a bullet trail. Once found, it must move
		// toward smaller x.
		for (int i = 0; i < 100 && trail == null; i++) {
			Play.Do ("wait 0.1");
			trail = GameObject.FindWithTag ("Bullet");
		}
		float tx = trail.transform.position.x;
		Play.Do ("wait 0.1");
		Assert.True (trail.transform.position.x < tx);
	}
}
