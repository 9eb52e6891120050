/*
 * Sets a pin defence's damage and delay from its type, shows the matching sprite on all three pins
 * and spins them for type 3. At zero health it records the loss in the Defend table and destroys
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PinsScript : MonoBehaviour {
	public int pinsdamage;
	public float pinsdelay;
	public string type;
	public int curhealth = 600;
	int koeff;
	public SpriteRenderer pin1;
	public SpriteRenderer pin2;
	public SpriteRenderer pin3;
	// Use this for initialization
	void Start () {
		switch (type) {
		case "1":
			koeff = 1;
			break;
		case "2":
			koeff = 2;
			break;
		case "3":
			koeff = 3;
			break;
		}

		// Type "2" gives damage 40 and delay 2.5. Any other type leaves koeff at 0, which gives
		// damage 0 and a delay of positive infinity.
		pinsdamage = 20 * koeff;
		pinsdelay = 5f / koeff;
		PinsType(type);
	}
	
	// Update is called once per frame
	void Update () {
		if (curhealth <= 0) {
			GameObject.Find ("Main Camera").GetComponent<SQL> ().NonQuery ("UPDATE Defend SET Health='0' WHERE Name='Pin'");
			Destroy (gameObject);
		}
		if (type == "3") {
			pin1.transform.Rotate (new Vector3 (0f, 0f, -15f));
			pin2.transform.Rotate (new Vector3 (0f, 0f, -15f));
			pin3.transform.Rotate (new Vector3 (0f, 0f, -15f));
		}

	}
	void PinsType(string type)
	{
		pin1.sprite = Resources.Load <Sprite>("Defend/pin" + type.ToLower());
		pin2.sprite = Resources.Load <Sprite>("Defend/pin" + type.ToLower());
		pin3.sprite = Resources.Load <Sprite>("Defend/pin" + type.ToLower());
	}
}
