/*
 * Counts down a resource exchange on a slider and a text label. When the countdown ends, or when a
 * non-premium player's ad call returns true, it adds rescount to the counter named by resname,
 * saves resources, decrements DaysTimer.stack, clears the ChangeMenu lists and hides itself.
 * Elapsed time is kept as a DateTime that grows by Time.deltaTime each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeTimer : MonoBehaviour {

	public Text counter;
	public Slider slider;
	public string resname;
	public int rescount;

	public Text food;
	public Text wood;
	public Text stone;
	public Text metal;
	public Text water;
	public Text med;
	public Text bullets;

	public Translate3 locale;

	public ChangeMenu chmenu;


	//Timer
	public int minutesTimer = 14;
	public int secondsTimer = 59;

	System.DateTime timer = new System.DateTime ();
	int minutesLeft;
	int secondsLeft;

	public bool run;

	string[] langdata;

	void Start () {

		locale = GameObject.Find ("Main Camera").GetComponent<Translate3> ();

		langdata = locale.langdata;

		slider.maxValue = minutesTimer * 60 + secondsTimer;
		slider.value = 0;


	}

	void Update () {
		timer = timer.AddSeconds (Time.deltaTime);

		if (run) {

			// Remaining time comes from the DateTime's Minute and Second fields. For example, 90 s
			// elapsed against 14:59 gives 13 min 29 s left and a slider value of 899 - 809 = 90.
			minutesLeft = minutesTimer - timer.Minute;
			secondsLeft = secondsTimer - timer.Second;

			if (minutesLeft > 0) {
				counter.text = minutesLeft + " " + langdata [37] + " " + secondsLeft + " " + langdata [38];
			} else {
				counter.text = secondsLeft + " " + langdata [38];
			}

			slider.value = slider.maxValue - (minutesLeft * 60 + secondsLeft);



			if (minutesLeft == 0 && secondsLeft == 0) {
				MakeChange ();
			}
		}
	}

	public void StartTimer() {
		slider.maxValue = minutesTimer * 60 + secondsTimer;
		slider.value = 0;
	}

	void MakeChange() {
		run = false;
		// Resets the elapsed time so the next exchange counts from zero.
		timer = new System.DateTime ();


		// A resname that matches no case adds nothing, but the save and cleanup below still run.
		switch (resname) {
		case "Food":
			food.text = (int.Parse (food.text) + rescount).ToString ();
			break;
		case "Water":
			water.text = (int.Parse (water.text) + rescount).ToString ();
			break;
		case "Wood":
			wood.text = (int.Parse (wood.text) + rescount).ToString ();
			break;
		case "Stone":
			stone.text = (int.Parse (stone.text) + rescount).ToString ();
			break;
		case "Metal":
			metal.text = (int.Parse (metal.text) + rescount).ToString ();
			break;
		case "Medicine":
			med.text = (int.Parse (med.text) + rescount).ToString ();
				break;
		case "Bullets":
			bullets.text = (int.Parse (bullets.text) + rescount).ToString ();
			break;
		}

		GameObject.Find("Main Camera").GetComponent <DataLoad> (	).WriteRes ();
		GameObject.Find ("Main Camera").GetComponent <DaysTimer> ().stack--;

		chmenu.ClearLists ();
		
		gameObject.SetActive (false);
	}

	public void SkipChange() {
		// Premium players get nothing from this button; other players finish the exchange only
		// when Ads() reports true.
		if (!GameObject.Find ("Main Camera").GetComponent<InGameUI> ().premium) {
			if (GameObject.Find ("Main Camera").GetComponent<InGameUI> ().Ads ()) {
				MakeChange ();
			}
		}
	}
}
