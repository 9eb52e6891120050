/*
 * Counts down a raid on a slider and a text label, the way ChangeTimer counts a trade. When it
 * ends, each squad member carrying a med comes back; the others are lost with their guns on a roll
 * that grows with the raid's length (koeff 1, 2 or 3 in 4). The bullets taken are spent. Every
 * member who comes back brings food and water, up to 5 of each per raid step, and returns with the
 * gun to People and Guns. The results canvas that RaidMenu labels shows what was found, and
 * whether anyone was lost.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaidTimer : MonoBehaviour {

	public Text counter;
	public Slider slider;
	public RaidMenu raidmenu;
	public Text res1;	//Найдено еды
	public Text res2;	//Найдено воды

	//Timer
	public int minutesTimer = 1;
	public int secondsTimer = 59;
	public int koeff;
	public int mybullets;
	public int mymeds;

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
				RaidEnd ();
			}
		}
	}

	void RaidEnd () {
		run = false;
		timer = new System.DateTime ();
		GameObject camera = GameObject.Find ("Main Camera");
		SQL sql = camera.GetComponent<SQL> ();
		DataLoad dataload = camera.GetComponent<DataLoad> ();

		string[] names = sql.MassQuery ("SELECT Name from Raidpeople", 100);
		int lost = 0;
		int food = 0;
		int water = 0;
		for (int i = 0; i < names.Length && names [i] != null; i++) {
			if (mymeds > 0) {
				mymeds--;
			} else if (Random.Range (0, 4) < koeff) {
				// Не вернулся: человек и его оружие пропали
				sql.NonQuery ("DELETE FROM Raidpeople WHERE Name=@0", names [i]);
				sql.NonQuery ("DELETE FROM Raidguns WHERE Owner=@0", names [i]);
				dataload.dead++;
				lost++;
				continue;
			}
			food += Random.Range (0, 5 * koeff + 1);
			water += Random.Range (0, 5 * koeff + 1);
		}
		sql.NonQuery ("UPDATE Progress SET Value=@0 WHERE Name='Dead'", dataload.dead.ToString ());
		sql.NonQuery ("INSERT INTO Guns SELECT * FROM Raidguns");
		sql.NonQuery ("INSERT INTO People SELECT * FROM Raidpeople");
		sql.NonQuery ("DELETE FROM Raidguns");
		sql.NonQuery ("DELETE FROM Raidpeople");

		dataload.food.text = (int.Parse (dataload.food.text) + food).ToString ();
		dataload.water.text = (int.Parse (dataload.water.text) + water).ToString ();
		dataload.WriteRes ();
		dataload.ReloadPeople ();
		dataload.BrainsCount ();

		res1.text = food.ToString ();
		res2.text = water.ToString ();
		raidmenu.complost.enabled = lost > 0;
		raidmenu.completecanv.enabled = true;
		raidmenu.RaidListClear ();
		camera.GetComponent<DaysTimer> ().stack--;

		gameObject.SetActive (false);
	}
}
