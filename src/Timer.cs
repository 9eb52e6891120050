/*
 * Counts down a build on a slider and a text label, the way ChangeTimer counts a trade. When the
 * countdown ends, the building named by building is done: the four buildings add one to their
 * Buildings column; blocks and pins set the Defend row's type and full health and rebuild the
 * barricade or trap; Bullets50 and Bullets100 add to the bullet counter. Then the pending action
 * is released from DaysTimer.stack and the slider hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public Text counter;
	public Slider slider;
	public string building;

	//Timer
	public int minutesTimer = 1;
	public int secondsTimer = 59;

	System.DateTime timer = new System.DateTime ();
	int minutesLeft;
	int secondsLeft;

	public bool run;

	string[] langdata;

	void Start () {
		langdata = GameObject.Find ("Main Camera").GetComponent<Translate3> ().langdata;
	}

	void Update () {
		timer = timer.AddSeconds (Time.deltaTime);

		if (run) {
			minutesLeft = minutesTimer - timer.Minute;
			secondsLeft = secondsTimer - timer.Second;

			if (minutesLeft > 0) {
				counter.text = minutesLeft + " " + langdata [37] + " " + secondsLeft + " " + langdata [38];
			} else {
				counter.text = secondsLeft + " " + langdata [38];
			}

			slider.maxValue = minutesTimer * 60 + secondsTimer;
			slider.value = slider.maxValue - (minutesLeft * 60 + secondsLeft);

			if (minutesLeft == 0 && secondsLeft == 0) {
				Build ();
			}
		}
	}

	void Build () {
		run = false;
		timer = new System.DateTime ();
		GameObject camera = GameObject.Find ("Main Camera");
		SQL sql = camera.GetComponent<SQL> ();

		switch (building) {
		case "SingleBed":
		case "CraftingTools":
		case "AnimalTrap":
		case "WaterFilter":
			sql.NonQuery ("UPDATE Buildings SET " + building + "=" + building + "+1");
			camera.GetComponent<DataLoad> ().BrainsCount ();
			break;
		// Full health is 600 per material step, as BlockScript's thresholds of 200 and 400 per step expect
		case "WoodenBlocks":
			sql.NonQuery ("UPDATE Defend SET Type='Wood', Health='600' WHERE Name='Block'");
			camera.GetComponent<DataLoad> ().ReLoadBlocks ();
			break;
		case "StoneBlocks":
			sql.NonQuery ("UPDATE Defend SET Type='Stone', Health='1200' WHERE Name='Block'");
			camera.GetComponent<DataLoad> ().ReLoadBlocks ();
			break;
		case "MetalBlocks":
			sql.NonQuery ("UPDATE Defend SET Type='Iron', Health='1800' WHERE Name='Block'");
			camera.GetComponent<DataLoad> ().ReLoadBlocks ();
			break;
		case "SmallPins":
			sql.NonQuery ("UPDATE Defend SET Type='1', Health='600' WHERE Name='Pin'");
			camera.GetComponent<DataLoad> ().ReLoadPins ();
			break;
		case "BigPins":
			sql.NonQuery ("UPDATE Defend SET Type='2', Health='1200' WHERE Name='Pin'");
			camera.GetComponent<DataLoad> ().ReLoadPins ();
			break;
		case "CircularSaw":
			sql.NonQuery ("UPDATE Defend SET Type='3', Health='1800' WHERE Name='Pin'");
			camera.GetComponent<DataLoad> ().ReLoadPins ();
			break;
		case "Bullets50":
			GameObject.Find ("BulletsCount").GetComponent<Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) + 50).ToString ();
			break;
		case "Bullets100":
			GameObject.Find ("BulletsCount").GetComponent<Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) + 100).ToString ();
			break;
		}

		camera.GetComponent<DataLoad> ().WriteRes ();
		camera.GetComponent<DaysTimer> ().stack--;

		gameObject.SetActive (false);
	}
}
