/*
 * Drives the in-game HUD of a base-building game. Unity button handlers open one menu canvas at a
 * time, spend resources, start countdown sliders and toggle audio settings. Resource amounts are
 * kept in the Text fields of the top panel. Build, trade and reward code parse those strings,
 * change them and write them back, and Update reads them every frame to enable only the affordable
 * build buttons. Premium status, settings, buildings, people and guns are read and written through
 * the SQL component on the same GameObject, and each build or trade spends one action from
 * DaysTimer. Appodeal is initialised in Start so the ad helpers can later show ads and AwardYes
 * can grant random resources.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

/// <summary>
/// MonoBehaviour that expects to share its GameObject with SQL, DaysTimer, DataLoad, an AudioSource
/// and an AudioListener, all fetched with GetComponent at call time. Its public methods are the
/// targets of UI buttons.
/// </summary>
public class InGameUI : MonoBehaviour {

	//Canvases
	public Canvas build, pause, toppanel, newsurv, survs, change, guns, deadcanv, quitcanv, raidcanv, warningcanv, awardwcanv, awardyescanv;
	//Scroll
	public RectTransform content, survcontent;
	//Scroll
	public ScrollRect scroll;
	//Buttons
	public Button build1b, build2b, build3b, build4b, build5b, build6b, build7b, build8b, build9b, build10b, build11b, build12b;
	public Button lbuildb, pauseb;
	//Timers
	public GameObject slider1, slider2, slider3, slider4, slider5, slider6, slider7, slider8, slider9, slider10, slider11, slider12, changeslider, gunsslider, raidslider;
	//Award button
	public GameObject awardbutton;
	//Surv tile
	public GameObject survtile, tempsurvtile;
	//Menus
	public BuildMenu buildmenu;
	public RaidMenu raidmenu;
	//Local
	public Translate3 locale;
	//Sounds
	public AudioSource click;
	//New surv head
	public Image newsurvhead, deadpic;
	//Texts
	public Text woodcount, metalcount, foodcount, watercount, stonecount, medcount, bulletscount, soundtext, musictext, survname, survgun, deadname, deadinfo, warningtext, awardwtext;
	/// <summary>
	/// Texts of the reward window, which AwardYes fills with the amounts it has just granted.
	/// </summary>
	public Text atitletext, aclosetext, abulletstext, afoodtext, awatertext, awoodtext, astonetext, ametaltext, amedstext;
	//Head ID
	public int headID;
	//User sound settings
	private bool scheck;
	//User music settings
	private bool mcheck;
	//Survs rows count
	private int rowscount;
	//GameObject positions
	private int xpos, ypos;
	//Ads awards
	private int abullets, afood, awater, awood, astone, ametal, ameds;
	//Array for survs tiles
	private GameObject[] survtiles;
	//Locale
	public string[] langdata;
	//Premium
	public bool premium;

	// Use this for initialization
	void Start () {
		// Every build slider starts inactive until its own build button sets it up and activates
		// it; the trade, guns and raid sliders and the award button also start hidden.
		build.enabled = false;
		slider1.SetActive (false);
		slider2.SetActive (false);
		slider3.SetActive (false);
		slider4.SetActive (false);
		slider5.SetActive (false);
		slider6.SetActive (false);
		slider7.SetActive (false);
		slider8.SetActive (false);
		slider9.SetActive (false);
		slider10.SetActive (false);
		slider11.SetActive (false);
		slider12.SetActive (false);
		changeslider.SetActive (false);
		gunsslider.SetActive (false);
		raidslider.SetActive (false);
		awardbutton.SetActive (false);
		// langdata is taken from the Translate3 component, and every later lookup uses fixed
		// indexes into it, so it must be filled before any menu text or warning is shown.
		langdata = null;
		langdata = locale.langdata;
		var plquery = GetComponent<SQL> ();
		// With 2 columns requested, the Premium row of Progress comes back as two strings; only a
		// second column equal to "1" turns premium on, which shortens every build and trade timer
		// from 1:59 to 0:02.
		string[] plitquery = plquery.Query ("SELECT * from Progress WHERE Name='Premium'", 2);
		if (plitquery [1] == "1") {
			premium = true;
		} else {
			premium = false;
		}
		string appkey = "YOUR_APPODEAL_APP_KEY";
		// Appodeal is configured and initialised here, before Ads or VideoAds can call isLoaded or
		// show; the values combined in initialize are the same ad type values those methods check.
		Appodeal.disableLocationPermissionCheck ();
		Appodeal.confirm (Appodeal.SKIPPABLE_VIDEO);
		Appodeal.initialize (appkey, Appodeal.INTERSTITIAL | Appodeal.SKIPPABLE_VIDEO | Appodeal.REWARDED_VIDEO);
	}
	
	// Update is called once per frame
	void Update () {
		//Escape key control
		if (Input.GetKeyDown (KeyCode.Escape))
			PauseMenuEnter ();
		//Buttons permissions
		if (build.enabled) {
			// Buttons are re-evaluated every frame while the build canvas is shown; with no
			// actions left for the day, all twelve are disabled whatever the resources.
			if (this.gameObject.GetComponent<DaysTimer> ().actions > 0) {
			// Each condition mirrors the amounts its BuildNButton subtracts, which do not check
			// costs themselves. For example build1b needs 12 wood and 4 metal, so a wood text of
			// "11" keeps it disabled. The single & still evaluates both parses, and int.Parse
			// throws if a count text is not a plain integer.
			if (int.Parse (woodcount.text) >= 12 & int.Parse (metalcount.text) >= 4)
				build1b.enabled = true;
			else
				build1b.enabled = false;
			if (int.Parse (woodcount.text) >= 6 & int.Parse (metalcount.text) >= 14)
				build2b.enabled = true;
			else
				build2b.enabled = false;
			if (int.Parse (foodcount.text) >= 2 & int.Parse (metalcount.text) >= 4)
				build3b.enabled = true;
			else
				build3b.enabled = false;
			if (int.Parse (woodcount.text) >= 2 & int.Parse (metalcount.text) >= 3)
				build4b.enabled = true;
			else
				build4b.enabled = false;
			if (int.Parse (woodcount.text) >= 36 & int.Parse (metalcount.text) >= 4)
				build5b.enabled = true;
			else
				build5b.enabled = false;
			if (int.Parse (stonecount.text) >= 36 & int.Parse (metalcount.text) >= 4)
				build6b.enabled = true;
			else
				build6b.enabled = false;
			if (int.Parse (metalcount.text) >= 36 & int.Parse (woodcount.text) >= 4)
				build7b.enabled = true;
			else
				build7b.enabled = false;
			if (int.Parse (metalcount.text) >= 12 & int.Parse (woodcount.text) >= 3)
				build8b.enabled = true;
			else
				build8b.enabled = false;
			if (int.Parse (metalcount.text) >= 24 & int.Parse (woodcount.text) >= 6)
				build9b.enabled = true;
			else
				build9b.enabled = false;
			if (int.Parse (metalcount.text) >= 48 & int.Parse (woodcount.text) >= 8)
				build10b.enabled = true;
			else
				build10b.enabled = false;
			if (int.Parse (metalcount.text) >= 25 & int.Parse (woodcount.text) >= 6)
				build11b.enabled = true;
			else
				build11b.enabled = false;
			if (int.Parse (metalcount.text) >= 50 & int.Parse (woodcount.text) >= 10)
				build12b.enabled = true;
			else
				build12b.enabled = false;
			} else {
				build1b.enabled = false;
				build2b.enabled = false;
				build3b.enabled = false;
				build4b.enabled = false;
				build5b.enabled = false;
				build6b.enabled = false;
				build7b.enabled = false;
				build8b.enabled = false;
				build9b.enabled = false;
				build10b.enabled = false;
				build11b.enabled = false;
				build12b.enabled = false;
			}
		}
	}

	//Build menu open button
	public void BuildOpen ()
	{
		//Button click sound
		click.Play ();
		//Cancel other menus
		if (survs.enabled) {
			// Each Open method hides the other four of the build, raid, survivor, trade and guns
			// panels before showing its own, so only one of them is visible at a time.
			survs.enabled = false;
		}
		if (change.enabled) {
			change.enabled = false;
		}
		if (guns.enabled) {
			guns.enabled = false;
		}
		if (raidcanv.enabled) {
			raidcanv.enabled = false;
		}
		//Open build menu
		build.enabled = true;
		//Set buildings count based on save file info
		buildmenu.BuildCount ();
	}
	//Build menu close
	public void BuildClose ()
	{
		//Button click sound
		click.Play ();
		//Close menu
		build.enabled = false;
	}
	//Raid menu open button
	public void RaidOpen () {
		//Button click sound
		click.Play ();
		//Cancel other menus
		if (survs.enabled) {
			// Same exclusive switching as BuildOpen; DefaultRaid then resets the raid panel each
			// time it opens.
			survs.enabled = false;
		}
		if (change.enabled) {
			change.enabled = false;
		}
		if (guns.enabled) {
			guns.enabled = false;
		}
		if (build.enabled) {
			build.enabled = false;
		}
		//Open raids menu
		raidcanv.enabled = true;
		//Set default raid info
		raidmenu.DefaultRaid ();
	}
	//Raids menu close
	public void RaidClose () {
		//Button click sound
		click.Play ();
		//Close menu
		raidcanv.enabled = false;
	}
	//Build progress slider scroll left
	public void ScrollLeft()
	{
		//Button click sound
		click.Play ();
		//Slider
		scroll.verticalNormalizedPosition += 0.198f;
	}
	//Build progress slider scroll right
	public void ScrollRight()
	{
		//Button click sound
		click.Play ();
		// Each press moves the scroll view by 0.198 of its normalized range, so five presses cover
		// almost all of it (5 × 0.198 = 0.99); ScrollLeft adds the step and this subtracts it.
		scroll.verticalNormalizedPosition -= 0.198f;
	}
	//Buttons
	//SingleBed
	public void Build1Button ()
	{
		//Button click sound
		click.Play ();
		//Raw resources balance calculate
		woodcount.text = (int.Parse (woodcount.text) - (12)).ToString ();
		metalcount.text = (int.Parse (metalcount.text) - (4)).ToString ();
		//Build progress bar activate (all objects haves one)
		if (premium) {
			// Premium gives a 0:02 countdown, otherwise 1:59. The Timer fields are filled before
			// run is set and the slider is activated, so the countdown begins with the right
			// building name and duration.
			slider1.GetComponent<Timer>().minutesTimer=0;
			slider1.GetComponent<Timer>().secondsTimer=2;
		} else {
			slider1.GetComponent<Timer>().minutesTimer=1;
			slider1.GetComponent<Timer>().secondsTimer=59;
		}
		slider1.GetComponent<Timer> ().building = "SingleBed";
		slider1.GetComponent<Timer> ().run = true;
		// Each BuildN handler owns sliderN, so different buildings can count down at the same
		// time; pressing the same button again overwrites that one Timer's fields.
		slider1.SetActive (true);
		//Day action point minus
		this.gameObject.GetComponent<DaysTimer> ().actions--;
		// WriteActions is called after the decrement so it sees the reduced count; Update then
		// disables all build buttons once actions reaches 0.
		this.gameObject.GetComponent<DaysTimer> ().WriteActions ();
	}
	//CraftingTools
	public void Build2Button ()
	{
		//Button click sound
		click.Play ();
		//Check there is no this building's type on base (only one that type available)
		var b2query = GetComponent<SQL>();
		// Request returns the stored CraftingTools value as a string. Any value other than "1"
		// lets the build go ahead, while "1" shows warning text langdata[128] and spends nothing.
		var b2out = b2query.Request("Buildings","CraftingTools");
		if (b2out != "1")
		{
		//Raw resources balance calculate
		woodcount.text = (int.Parse (woodcount.text) - (6)).ToString ();
		metalcount.text = (int.Parse (metalcount.text) - (14)).ToString ();
		//Build progress bar activate (all objects haves one)
		if (premium) {
				slider2.GetComponent<Timer>().minutesTimer=0;
				slider2.GetComponent<Timer>().secondsTimer=2;
			} else {
				slider2.GetComponent<Timer>().minutesTimer=1;
				slider2.GetComponent<Timer>().secondsTimer=59;
			}
		slider2.GetComponent<Timer> ().building = "CraftingTools";
		slider2.GetComponent<Timer> ().run = true;
		slider2.SetActive (true);
		//Day action point minus
		this.gameObject.GetComponent<DaysTimer> ().actions--;
		this.gameObject.GetComponent<DaysTimer> ().WriteActions ();
		} else {
			WarningOpen (langdata [128]);
		}
	}
	//AnimalTrap
	public void Build3Button ()
	{
		//Button click sound
		click.Play ();
		//Raw resources balance calculate
		foodcount.text = (int.Parse (foodcount.text) - (2)).ToString ();
		// Unlike the other builds, this one is paid with food (2) plus metal (4).
		metalcount.text = (int.Parse (metalcount.text) - (4)).ToString ();
		//Build progress bar activate (all objects haves one)
		if (premium) {
			slider3.GetComponent<Timer>().minutesTimer=0;
			slider3.GetComponent<Timer>().secondsTimer=2;
		} else {
			slider3.GetComponent<Timer>().minutesTimer=1;
			slider3.GetComponent<Timer>().secondsTimer=59;
		}
		slider3.GetComponent<Timer> ().building = "AnimalTrap";
		slider3.GetComponent<Timer> ().run = true;
		slider3.SetActive (true);
		//Day action point minus
		this.gameObject.GetComponent<DaysTimer> ().actions--;
		this.gameObject.GetComponent<DaysTimer> ().WriteActions ();
	}
	//WaterFilter
	public void Build4Button ()
	{
		//Button click sound
		click.Play ();
		//Raw resources balance calculate
		woodcount.text = (int.Parse (woodcount.text) - (2)).ToString ();
		// WaterFilter is the cheapest build: 2 wood and 3 metal, matching the build4b check in
		// Update.
		metalcount.text = (int.Parse (metalcount.text) - (3)).ToString ();
		//Build progress bar activate (all objects haves one)
		if (premium) {
			slider4.GetComponent<Timer>().minutesTimer=0;
			slider4.GetComponent<Timer>().secondsTimer=2;
		} else {
			slider4.GetComponent<Timer>().minutesTimer=1;
			slider4.GetComponent<Timer>().secondsTimer=59;
		}
		slider4.GetComponent<Timer> ().building = "WaterFilter";
		slider4.GetComponent<Timer> ().run = true;
		slider4.SetActive (true);
		//Day action point minus
		this.gameObject.GetComponent<DaysTimer> ().actions--;
		this.gameObject.GetComponent<DaysTimer> ().WriteActions ();
	}
	//WoodenBlocks
	public void Build5Button ()
	{
		//Button click sound
		click.Play ();
		//Raw resources balance calculate
		woodcount.text = (int.Parse (woodcount.text) - (36)).ToString ();
		metalcount.text = (int.Parse (metalcount.text) - (4)).ToString ();
		//Build progress bar activate (all objects haves one)
		if (premium) {
			slider5.GetComponent<Timer>().minutesTimer=0;
			slider5.GetComponent<Timer>().secondsTimer=2;
		} else {
			slider5.GetComponent<Timer>().minutesTimer=1;
			slider5.GetComponent<Timer>().secondsTimer=59;
		}
		slider5.GetComponent<Timer> ().building = "WoodenBlocks";
		slider5.GetComponent<Timer> ().run = true;
		slider5.SetActive (true);
		//Day action point minus
		this.gameObject.GetComponent<DaysTimer> ().actions--;
		this.gameObject.GetComponent<DaysTimer> ().WriteActions ();
	}
	//StoneBlocks
	public void Build6Button ()
	{
		//Button click sound
		click.Play ();
		//Raw resources balance calculate
		stonecount.text = (int.Parse (stonecount.text) - (36)).ToString ();
		// StoneBlocks is the only build paid with stone: 36 stone and 4 metal.
		metalcount.text = (int.Parse (metalcount.text) - (4)).ToString ();
		//Build progress bar activate (all objects haves one)
		if (premium) {
			slider6.GetComponent<Timer>().minutesTimer=0;
			slider6.GetComponent<Timer>().secondsTimer=2;
		} else {
			slider6.GetComponent<Timer>().minutesTimer=1;
			slider6.GetComponent<Timer>().secondsTimer=59;
		}
		slider6.GetComponent<Timer> ().building = "StoneBlocks";
		slider6.GetComponent<Timer> ().run = true;
		slider6.SetActive (true);
		//Day action point minus
		this.gameObject.GetComponent<DaysTimer> ().actions--;
		this.gameObject.GetComponent<DaysTimer> ().WriteActions ();
	}
	//MetalBlocks
	public void Build7Button ()
	{
		//Button click sound
		click.Play ();
		//Raw resources balance calculate
		woodcount.text = (int.Parse (woodcount.text) - (4)).ToString ();
		// MetalBlocks swaps the WoodenBlocks costs: 36 metal and 4 wood.
		metalcount.text = (int.Parse (metalcount.text) - (36)).ToString ();
		//Build progress bar activate (all objects haves one)
		if (premium) {
			slider7.GetComponent<Timer>().minutesTimer=0;
			slider7.GetComponent<Timer>().secondsTimer=2;
		} else {
			slider7.GetComponent<Timer>().minutesTimer=1;
			slider7.GetComponent<Timer>().secondsTimer=59;
		}
		slider7.GetComponent<Timer> ().building = "MetalBlocks";
		slider7.GetComponent<Timer> ().run = true;
		slider7.SetActive (true);
		//Day action point minus
		this.gameObject.GetComponent<DaysTimer> ().actions--;
		this.gameObject.GetComponent<DaysTimer> ().WriteActions ();
	}
	//SmallPins
	public void Build8Button ()
	{
		//Button click sound
		click.Play ();
		//Raw resources balance calculate
		woodcount.text = (int.Parse (woodcount.text) - (3)).ToString ();
		metalcount.text = (int.Parse (metalcount.text) - (12)).ToString ();
		//Build progress bar activate (all objects haves one)
		if (premium) {
			slider8.GetComponent<Timer>().minutesTimer=0;
			slider8.GetComponent<Timer>().secondsTimer=2;
		} else {
			slider8.GetComponent<Timer>().minutesTimer=1;
			slider8.GetComponent<Timer>().secondsTimer=59;
		}
		slider8.GetComponent<Timer> ().building = "SmallPins";
		slider8.GetComponent<Timer> ().run = true;
		slider8.SetActive (true);
		//Day action point minus
		this.gameObject.GetComponent<DaysTimer> ().actions--;
		this.gameObject.GetComponent<DaysTimer> ().WriteActions ();
	}
	//BigPins
	public void Build9Button ()
	{
		//Button click sound
		click.Play ();
		//Raw resources balance calculate
		woodcount.text = (int.Parse (woodcount.text) - (6)).ToString ();
		metalcount.text = (int.Parse (metalcount.text) - (24)).ToString ();
		//Build progress bar activate (all objects haves one)
		if (premium) {
			slider9.GetComponent<Timer>().minutesTimer=0;
			slider9.GetComponent<Timer>().secondsTimer=2;
		} else {
			slider9.GetComponent<Timer>().minutesTimer=1;
			slider9.GetComponent<Timer>().secondsTimer=59;
		}
		slider9.GetComponent<Timer> ().building = "BigPins";
		slider9.GetComponent<Timer> ().run = true;
		slider9.SetActive (true);
		//Day action point minus
		this.gameObject.GetComponent<DaysTimer> ().actions--;
		this.gameObject.GetComponent<DaysTimer> ().WriteActions ();
	}
	//CircularSaw
	public void Build10Button ()
	{
		//Button click sound
		click.Play ();
		//Raw resources balance calculate
		woodcount.text = (int.Parse (woodcount.text) - (8)).ToString ();
		// CircularSaw is paid with 8 wood and 48 metal.
		metalcount.text = (int.Parse (metalcount.text) - (48)).ToString ();
		//Build progress bar activate (all objects haves one)
		if (premium) {
			slider10.GetComponent<Timer>().minutesTimer=0;
			slider10.GetComponent<Timer>().secondsTimer=2;
		} else {
			slider10.GetComponent<Timer>().minutesTimer=1;
			slider10.GetComponent<Timer>().secondsTimer=59;
		}
		slider10.GetComponent<Timer> ().building = "CircularSaw";
		slider10.GetComponent<Timer> ().run = true;
		slider10.SetActive (true);
		//Day action point minus
		this.gameObject.GetComponent<DaysTimer> ().actions--;
		this.gameObject.GetComponent<DaysTimer> ().WriteActions ();
	}
	//Bullets50
	public void Build11Button ()
	{
		//Button click sound
		click.Play ();
		//Check there is no this building's type on base (only one that type available)
		var b2query = GetComponent<SQL>();
		// Unlike Build2Button, this goes ahead unless the CraftingTools value is "0". A "0" shows
		// langdata[121] and spends nothing.
		var b2out = b2query.Request("Buildings","CraftingTools");
		if (b2out != "0")
		{
		//Raw resources balance calculate
		woodcount.text = (int.Parse (woodcount.text) - (6)).ToString ();
		metalcount.text = (int.Parse (metalcount.text) - (25)).ToString ();
		//Build progress bar activate (all objects haves one)
		if (premium) {
			slider11.GetComponent<Timer>().minutesTimer=0;
			slider11.GetComponent<Timer>().secondsTimer=2;
		} else {
			slider11.GetComponent<Timer>().minutesTimer=1;
			slider11.GetComponent<Timer>().secondsTimer=59;
		}
		slider11.GetComponent<Timer> ().building = "Bullets50";
		slider11.GetComponent<Timer> ().run = true;
		slider11.SetActive (true);
		//Day action point minus
		this.gameObject.GetComponent<DaysTimer> ().actions--;
		this.gameObject.GetComponent<DaysTimer> ().WriteActions ();
		} else
		{
			WarningOpen(langdata[121]);
		}
	}
	//Bullets100
	public void Build12Button ()
	{
		//Button click sound
		click.Play ();
		//Check there is no this building's type on base (only one that type available)
		var b2query = GetComponent<SQL>();
		// Same CraftingTools gate and warning as Build11Button.
		var b2out = b2query.Request("Buildings","CraftingTools");
		if (b2out != "0")
		{
		//Raw resources balance calculate
		woodcount.text = int.Parse (woodcount.text) - (10) +"";
		// Concatenating with "" yields the same decimal text as ToString, e.g. a metal text of
		// "60" minus 50 becomes "10".
		metalcount.text = int.Parse (metalcount.text) - (50) +"";
		//Build progress bar activate (all objects haves one)
		if (premium) {
			slider12.GetComponent<Timer>().minutesTimer=0;
			slider12.GetComponent<Timer>().secondsTimer=2;
		} else {
			slider12.GetComponent<Timer>().minutesTimer=1;
			slider12.GetComponent<Timer>().secondsTimer=59;
		}
		slider12.GetComponent<Timer> ().building = "Bullets100";
		slider12.GetComponent<Timer> ().run = true;
		slider12.SetActive (true);
		//Day action point minus
		this.gameObject.GetComponent<DaysTimer> ().actions--;
		this.gameObject.GetComponent<DaysTimer> ().WriteActions ();
		} else
		{
			WarningOpen(langdata[121]);
		}
	}
	//PauseMenu
	public void PauseMenuEnter()
	{
		//Button click sound
		click.Play ();
		//Stop time
		Time.timeScale = 0;
		//Music switch text
		var mquery = GetComponent<SQL>();
		// Time.timeScale is already 0 here, freezing time-scaled updates until PauseMenuExit or
		// MainMenu sets it back to 1. Settings are re-read on every open, so mcheck and scheck
		// match the stored values before a switch flips them. A stored "1" selects langdata[9] as
		// the state label and anything else selects langdata[10].
		var mout = mquery.Request("Settings","Music");
		if (mout == "1")
		{
		mcheck=true;
		musictext.text = langdata[8] + ": " + langdata[9];
		}
		else
		{
		mcheck=false;
		musictext.text = langdata[8] + ": " + langdata[10];
		}
		//Sounds switch text
		var scheckquery = GetComponent<SQL>();
		var scheckout = scheckquery.Request("Settings","Sounds");
		if (scheckout == "1")
		{
			scheck=true;
			soundtext.text = langdata[7] + ": " + langdata[9];
		}
		else
		{
			scheck=false;
			soundtext.text = langdata[7] + ": " + langdata[10];
		}
		//Menus
		toppanel.enabled = false;
		// The top panel stays hidden while paused; PauseMenuExit restores it.
		pause.enabled = true;
	}
	//Pause menu close
	public void PauseMenuExit()
	{
		//Button click sound
		click.Play ();
		//Run time
		Time.timeScale = 1;
		//Menus
		pause.enabled = false;
		toppanel.enabled = true;
	}
	//Quit
	public void Quit()
	{
		//Button click sound
		click.Play ();
		//Open quit agreement window
		quitcanv.enabled = true;
	}
	//Quit yes button
	public void QuitYes()
	{
		//Button click sound
		click.Play ();
		//Close app
		Application.Quit();
	}
	//Quit no button
	public void QuitNo()
	{
		//Button click sound
		click.Play ();
		//Close quit agreement window
		quitcanv.enabled = false;
	}
	//Main Menu button
	public void MainMenu()
	{
		//Button click sound
		click.Play ();
		//Run time
		Time.timeScale = 1;
		//Load menu scene
		SceneManager.LoadScene(0);
	}
	//Music switch
	public void MusicSwitch()
	{
		//Button click sound
		click.Play ();
		//Change settings and menu music switch text
		if (mcheck)
		{
			// mcheck holds the state loaded by PauseMenuEnter. Turning music off stores "0" and
			// stops this GameObject's own AudioSource, not the click source.
			this.gameObject.GetComponent<SQL>().UpdateDB("Settings","Music","0");
			GetComponent<AudioSource> ().Stop ();
			musictext.text = langdata [8] + ": " + langdata [10];
			mcheck = !mcheck;
		}
		else
		{
			this.gameObject.GetComponent<SQL>().UpdateDB("Settings","Music","1");
			// Turning music on also re-enables the AudioListener, which SoundSwitch may have
			// disabled, so the restarted music can be heard.
			GetComponent<AudioListener> ().enabled = true;
			GetComponent<AudioSource> ().Play ();
			musictext.text = langdata [8] + ": " + langdata [9];
			mcheck = !mcheck;
		}
	}
	//Sounds switch
	public void SoundSwitch()
	{
		//Button click sound
		click.Play ();
		//Change settings
		if (scheck) {
			// With the AudioListener on this GameObject disabled, Unity outputs no audio at all,
			// not only clicks; the Sounds setting is stored as "0" or "1".
			this.gameObject.GetComponent<SQL> ().UpdateDB ("Settings", "Sounds", "0");
			GetComponent<AudioListener> ().enabled = false;
			soundtext.text = langdata [7] + ": " + langdata [10];
			scheck = !scheck;
		} else {
			this.gameObject.GetComponent<SQL> ().UpdateDB ("Settings", "Sounds", "1");
			GetComponent<AudioListener> ().enabled = true;
			soundtext.text = langdata [7] + ": " + langdata [9];
			scheck = !scheck;
		}
	}
	//New survivor menu load
	public void NewSurvLoad()
	{
		//New surv head
		newsurvhead.sprite = Resources.Load<Sprite> ("Characters/People/" + headID + "/Head");
		//Open new surv menu
		newsurv.enabled = true;
	}
	//New survivor menu ok
	public void NewSurvOK()
	{
		//Button click sound
		click.Play ();
		//Close new surv menu
		newsurv.enabled = false;
	}
	//Survivors open
	public void SurvsOpen()
	{
		//Button click sound
		click.Play ();
		//Cancel other menus
		if (build.enabled) {
			// Same exclusive switching as BuildOpen.
			build.enabled = false;
		}
		if (change.enabled) {
			change.enabled = false;
		}
		if (guns.enabled) {
			guns.enabled = false;
		}
		if (raidcanv.enabled) {
			raidcanv.enabled = false;
		}
		//Open surv menu
		survs.enabled = true;
		//Defining rows
		rowscount = int.Parse(this.gameObject.GetComponent<SQL>().Query("SELECT COUNT(*) FROM People",1)[0]) + 1;
		//50 survivors unavaliable - 1 survivor on rows visible
		if (rowscount > 4) {
			//Defining Y position
			if (rowscount % 2 == 0) {
				// COUNT(*) of People plus one for the player's own tile gives the tile count, with
				// two tiles per row 223 units apart. For 6 tiles offsetMin.y = -(446 + (3 - 2) ×
				// 223) = -669. With 4 or fewer tiles the content keeps its current size.
				survcontent.offsetMin = new Vector2 (0, (446 + ((rowscount / 2) - 2) * 223)*-1);
			} else {
				// Odd counts round up to whole rows through (rowscount + 1) / 2, so 7 tiles give
				// -(446 + (4 - 2) × 223) = -892. Negating the whole vector leaves x at 0.
				survcontent.offsetMin = new Vector2 (0, (446 + (((rowscount + 1) / 2) - 2) * 223))*-1;
			}
		} 
		// offsetMax is pinned to zero so only the bottom edge moves with the row count.
		survcontent.offsetMax = new Vector2 (0, 0);
		//Player survivor tile
		string[] plitquery = this.gameObject.GetComponent<SQL>().Query("SELECT * from Player", 6);
		tempsurvtile = Instantiate(survtile, survtile.transform.position, survtile.transform.rotation) as GameObject;
		tempsurvtile.GetComponent<SurvsMenu> ().survname.text = plitquery[0];
		tempsurvtile.GetComponent<SurvsMenu> ().gun.text = plitquery[4];
		tempsurvtile.GetComponent<SurvsMenu> ().gunlvl.text = langdata[40] + " " + plitquery[5];
		tempsurvtile.GetComponent<SurvsMenu> ().btext.text = langdata[87];
		tempsurvtile.GetComponent<SurvsMenu> ().headicon.sprite = Resources.Load<Sprite>("Characters/People/" + plitquery[1] + "/Head");
		// SetParent keeps the world transform, so scale, rotation and position are set again in
		// local space afterwards; the player tile takes the right slot (-14, 0) of the first row.
		tempsurvtile.transform.SetParent(survcontent);
		tempsurvtile.transform.localScale = new Vector3(1, 1, 1);
		tempsurvtile.transform.localRotation = Quaternion.Euler(0, 0, 270);
		tempsurvtile.transform.localPosition = new Vector3(-14, 0, 0);
		//AI survivors load
		//Reading database
		string[] plsurvquery = this.gameObject.GetComponent<SQL>().MassQuery("SELECT Name from People", 50);
		//Survivors tiles loading to menu
		for (int i = 0; i < plsurvquery.Length; i++){
			//Is survivor array has survivor
			if (plsurvquery [i] != null) {
				//Preparing sql get query
				plitquery = this.gameObject.GetComponent<SQL>().Query("SELECT * from People WHERE Name='" + SqlEscape(plsurvquery[i]) + "'", 4);
				//Survivor tile init
				tempsurvtile = Instantiate(survtile, survtile.transform.position, survtile.transform.rotation) as GameObject;
				//Survivor name
				tempsurvtile.GetComponent<SurvsMenu> ().survname.text = plitquery[0];
				//Survivor gun
				tempsurvtile.GetComponent<SurvsMenu> ().gun.text = plitquery[1];
				//Survivor gun lvl
				tempsurvtile.GetComponent<SurvsMenu> ().gunlvl.text = langdata[40] + " " + plitquery[2];
				// AI tiles get the same langdata[87] button label as the player tile. Their row
				// fields come from a four-column People query: name, gun, gun level, head ID.
				tempsurvtile.GetComponent<SurvsMenu> ().btext.text = langdata[87];
				//Survivor head icon
				tempsurvtile.GetComponent<SurvsMenu> ().headicon.sprite = Resources.Load<Sprite>("Characters/People/" + plitquery[3] + "/Head");
				//Set parent
				tempsurvtile.transform.SetParent(survcontent);
				//Normalizing scale
				tempsurvtile.transform.localScale = new Vector3(1, 1, 1);
				//Checking our position on surv tile
				if (i == 0) {
					// Layout comes from the array index i, with the player tile already holding
					// the right slot of row 0. So i = 0 goes left of it at (-129, 0), i = 1 to
					// (-14, -226), i = 2 to (-129, -226), and i = 3 to (-14, -452), filling each
					// lower row right then left.
					xpos = -129;
					ypos = 0;
				} else {
					//Checking number of surv
					if (i % 2 == 0) {
						//0 and even numbers - left column
						xpos = -129;	
					} else {
						//Odd numbers - right column
						xpos = -14;	
					}
					//Defining Y position
					if (i % 2 == 0) {
						// Even i moves down i / 2 rows and odd i moves down (i + 1) / 2 rows, so
						// indices 1 and 2 share a row, as do 3 and 4.
						ypos = i / 2 * -226;
					} else {
						ypos = (i + 1) / 2 * -226;
					}
				}
				// Because the position depends on i, a null entry skipped above still keeps its
				// slot empty.
				tempsurvtile.transform.localPosition = new Vector3(xpos, ypos, 0);
			}
		}
	}
	//Surv menu close
	public void SurvsClose()
	{
		//Button click sound
		click.Play ();
		//Close surv menu
		survs.enabled = false;
		//Mark available survivors tag
		survtiles = GameObject.FindGameObjectsWithTag("Survtile");
		//Destroy previous surv tiles
		for (int i = 0; i < survtiles.Length; i++) {
		 	// Every object tagged "Survtile" is destroyed, so tiles from the next SurvsOpen do not
		 	// stack on old ones; offsetMin is then reset so the content shrinks back.
		 	Destroy(survtiles[i]);
		}
		//Zero survcontent position
		survcontent.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
	}
	//Resources change menu open
	public void ChangeOpen()
	{
		//Button click sound
		click.Play ();
		//Cancel other menus
		if (build.enabled) {
			// Same exclusive switching as BuildOpen; ClearLists then empties the trade panel on
			// each open.
			build.enabled = false;
		}
		if (survs.enabled) {
			survs.enabled = false;
		}
		if (guns.enabled) {
			guns.enabled = false;
		}
		if (raidcanv.enabled) {
			raidcanv.enabled = false;
		}
		//Open resources change menu
		change.enabled = true;
		//Menu clear
		change.GetComponent<ChangeMenu> ().ClearLists ();
	}
	//Resources change menu close button
	public void ChangeClose()
	{
		//Button click sound
		click.Play ();
		//Close resources change menu
		change.enabled = false;
	}
	//Change resources button
	public void MakeChangeButton(string ourresname, int ourrescount, string resname, int rescount) {
		//Button click sound
		click.Play ();
		//Raw resources balance
		switch (ourresname)
		{
		// ourresname picks which count text pays ourrescount; e.g. "Wood" with 5 turns a wood text
		// of "20" into "15".
		case "Food" :
			foodcount.text = ((int.Parse (foodcount.text)) - (ourrescount)).ToString ();
			break;
		case "Water" :
			watercount.text = ((int.Parse (watercount.text)) - (ourrescount)).ToString ();
			break;
		case "Wood" :
			woodcount.text = ((int.Parse (woodcount.text)) - (ourrescount)).ToString ();
			break;
		case "Stone" :
			stonecount.text = ((int.Parse (stonecount.text)) - (ourrescount)).ToString ();
			break;
		case "Metal" :
			metalcount.text = (int.Parse (metalcount.text) - (ourrescount)).ToString ();
			break;
		case "Medicine" :
			medcount.text = ((int.Parse (medcount.text)) - (ourrescount)).ToString ();
			break;
		case "Bullets" :
			bulletscount.text = ((int.Parse (bulletscount.text)) - (ourrescount)).ToString ();
			break;
		default:
			// Any other name is treated as a gun. One Guns row with that Gun name, Lvl equal to
			// ourrescount and Owner '0' is deleted, so ourrescount is a level rather than an
			// amount here.
			this.gameObject.GetComponent<SQL> ().NonQuery ("DELETE FROM Guns WHERE rowid in (SELECT rowid FROM Guns WHERE Gun = '" + SqlEscape(ourresname) + "' AND Lvl='" + ourrescount + "' AND Owner='0' ORDER by Gun ASC LIMIT 1)");
			break;
		}
		//Raw resources building progress bar activate (all objects haves one)
		if (premium) {
			// The ChangeTimer receives what the player gets back (resname, rescount) and a 0:02 or
			// 1:59 duration; StartTimer is called before run is set and the slider is shown.
			changeslider.GetComponent<ChangeTimer>().minutesTimer=0;
			changeslider.GetComponent<ChangeTimer>().secondsTimer=2;
		} else {
			changeslider.GetComponent<ChangeTimer>().minutesTimer=1;
			changeslider.GetComponent<ChangeTimer>().secondsTimer=59;
		}
		changeslider.GetComponent<ChangeTimer> ().resname = resname;
		changeslider.GetComponent<ChangeTimer> ().rescount = rescount;
		changeslider.GetComponent<ChangeTimer> ().StartTimer ();
		changeslider.GetComponent<ChangeTimer>().run = true;
		changeslider.SetActive (true);
		//Day action point minus
		this.gameObject.GetComponent<DaysTimer>().actions--;
		// As with builds, a trade spends one day action, and WriteActions runs after the
		// decrement.
		this.gameObject.GetComponent<DaysTimer>().WriteActions();
	}
	//Quotes doubled for SQL string literals
	private static string SqlEscape(string value)
	{
		// Doubles each single quote so a value can sit inside a '...' SQL literal, e.g. it's
		// becomes it''s; null is passed through as null.
		return value == null ? null : value.Replace ("'", "''");
	}
	//Guns menu open
	public void GunsOpen()
	{
		//Button click sound
		click.Play ();
		//Cancel other menus
		if (build.enabled) {
			// Same exclusive switching as BuildOpen; LoadGuns then refills the guns panel on each
			// open.
			build.enabled = false;
		}
		if (survs.enabled) {
			survs.enabled = false;
		}
		if (change.enabled) {
			change.enabled = false;
		}
		if (raidcanv.enabled) {
			raidcanv.enabled = false;
		}
		//Open guns menu
		guns.enabled = true;
		//Load guns method
		guns.GetComponent<ChangeGun> ().LoadGuns ();
	}
	//Guns menu close
	public void GunsClose()
	{
		//Button click sound
		click.Play ();
		//Close guns menu
		guns.enabled = false;
	}
	//Warning menu open
	public void WarningOpen(string message)
	{
		// No click is played here, since every caller shown has already played one; the message is
		// displayed as given.
		warningcanv.enabled = true;
		warningtext.text = message;
	}
	//Warning menu close
	public void WarningClose()
	{
		//Button click sound
		click.Play ();
		warningcanv.enabled = false;
	}
	//Appodeal ads method
	public bool Ads(){
		//Appodeal ad type random generation
		int randadtype = Random.Range (0, 2);
		// Integer Random.Range excludes its upper bound, so randadtype is 0 or 1 with equal
		// chance. The two cases try the same two ad types in opposite order and fall back to the
		// other when the first is not loaded. The method returns false only when neither type is
		// loaded.
		switch (randadtype) 
		{
		case 0 :
			//Interstitial type ad
			if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
			{
			Appodeal.show (Appodeal.INTERSTITIAL);
			return true;
			}
			else if (Appodeal.isLoaded(Appodeal.SKIPPABLE_VIDEO))
			{
			Appodeal.show (Appodeal.SKIPPABLE_VIDEO);
			return true;
			}
			else
			{
			return false;
			}
		case 1 :
			//Video type ad
			if (Appodeal.isLoaded(Appodeal.SKIPPABLE_VIDEO))
			{
			Appodeal.show (Appodeal.SKIPPABLE_VIDEO);
			return true;
			}
			else if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
			{
			Appodeal.show (Appodeal.INTERSTITIAL);
			return true;
			}
			else
			{
			return false;
			}
		default :
			return false;
		}
	}
	//Appodeal video only ads method
	public bool VideoAds(){
		//Reward ads (video only)
		if (Appodeal.isLoaded (Appodeal.REWARDED_VIDEO)) {
			// Rewarded video is tried first and skippable video is the fallback; true only means show
			// was called for one of them.
			Appodeal.show (Appodeal.REWARDED_VIDEO);
			return true;
		} else if (Appodeal.isLoaded (Appodeal.SKIPPABLE_VIDEO)) {
			Appodeal.show (Appodeal.SKIPPABLE_VIDEO);
			return true;
		} else {
			return false;	
		}
	}
	//Award open button
	public void AwardWarning()
	{
		//Click
		click.Play ();
		// Only a lang of "RU" gets the Russian prompt; any other value gets the English one.
		if (locale.lang == "RU") {
			awardwtext.text = "Вы хотите посмотреть рекламу и получить награду?";
		} else {
			awardwtext.text = "Would you like to watch a promo video and get a reward?";
		}
		awardwcanv.enabled = true;
	}
	//Award no button
	public void AwardNo()
	{
		//Click
		click.Play ();
		awardwcanv.enabled = false;
	}
	//Award yes button
	public void AwardYes()
	{
		//Click
		click.Play ();
		// The prompt closes first, and the reward is granted in this same call as soon as VideoAds
		// returns true.
		awardwcanv.enabled = false;
		//Trying to load ads
		if (VideoAds ()) {
			//Reset values
			abullets=0;ameds=0;afood=0;awater=0;awood=0;astone=0;ametal=0;
			//Trying to win some resources - with some minimums
			abullets = abullets +Random.Range (10, 50);
			ameds = ameds +Random.Range (0, 2);
			// Integer Random.Range excludes its maximum, so bullets land in 10..49, medicine, food
			// and water in 0..1, and wood, stone and metal in 0..5.
			afood = afood +Random.Range (0, 2);
			awater = awater +Random.Range (0, 2);
			awood = awood +Random.Range (0, 6);
			astone = astone +Random.Range (0, 6);
			ametal = ametal +Random.Range (0, 6);
			//Writing resources to data file
			//Adding
			bulletscount.text = (int.Parse (bulletscount.text) + abullets).ToString ();
			// Each amount is added to the parsed count text and written back, e.g. a bullets text
			// of "30" plus 25 becomes "55"; all texts are updated before WriteRes is called.
			medcount.text = (int.Parse (medcount.text) + ameds).ToString ();
			foodcount.text = (int.Parse (foodcount.text) + afood).ToString ();
			watercount.text = (int.Parse (watercount.text) + awater).ToString ();
			woodcount.text = (int.Parse (woodcount.text) + awood).ToString ();
			stonecount.text = (int.Parse (stonecount.text) + astone).ToString ();
			metalcount.text = (int.Parse (metalcount.text) + ametal).ToString ();
			//Saving
			this.gameObject.GetComponent<DataLoad> ().WriteRes ();
			//Menu text
			atitletext.text = langdata[117];
			aclosetext.text = langdata[120];
			// The reward window shows the same numbers that were just added to the counts.
			abulletstext.text = abullets.ToString ();
			afoodtext.text = afood.ToString ();
			awatertext.text = awater.ToString ();
			awoodtext.text = awood.ToString ();
			astonetext.text = astone.ToString ();
			ametaltext.text = ametal.ToString ();
			amedstext.text = ameds.ToString ();
			//Opening award menu
			awardyescanv.enabled = true;
			//Deactivating award button
			awardbutton.SetActive (false);
		} 
		else
		{
			// Without a loaded ad nothing is granted, and the award button is left as it was.
			if (locale.lang == "RU") {
				WarningOpen ("Для вас сейчас нет рекламы, попробуйте позже");
			} else {
				WarningOpen ("No promo videos for you, try later");
			}
		}
	}
	//Award close button
	public void AwardClose()
	{
		//Click
		click.Play ();
		// Only the reward window closes; the award button stays hidden after AwardYes.
		awardyescanv.enabled = false;
	}
}
