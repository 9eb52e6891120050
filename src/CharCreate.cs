/*
 * Lets the player build a character from three parts, each numbered 1 to 50, and loads the
 * matching sprites from Resources/Characters/People/{id} on every change. Head changes also refit
 * headbox through GoodHead. The arrow buttons wrap at both ends, and RandomData sets the name and
 * all three parts at once. StartGame is the only path that saves: it needs a non-empty name,
 * writes the choices plus a random rifle through sql, then loads scene 3. Escape or the back
 * button returns to scene 0 without saving.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharCreate : MonoBehaviour {
	/// <summary>
	/// Current part numbers, kept in 1..50 by the arrow handlers; they are used both as sprite
	/// folder names and as the values saved to the Player table.
	/// </summary>
	int headID = 1;
	int bodyID = 1;
	int legsID = 1;
	int gunID;

	/// <summary>
	/// Starting rifle candidates. StartGame calls Random.Range(0, 3), whose integer upper bound is
	/// exclusive, so each of the three entries can be picked.
	/// </summary>
	string[] GunsArray = new string[]{ "Dragunov", "M21", "Remington" };

	public SQL sql;

	public Image Body;
	public Image Arm1;
	public Image Arm2;
	public Image Leg1;
	public Image Leg2;
	public Image Head;
	public InputField namefield;

	public Names names;

	public Canvas warning;

	public RectTransform headbox;

	public AudioSource click;

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)){
			SceneManager.LoadScene (0);
		}
	}
	// Next, Prev
	public void UpRight() {
		click.Play ();
		if (headID < 50) {
			headID += 1;
		} else {
			headID = 1;
		}
		Head.sprite = Resources.Load <Sprite>("Characters/People/" + headID + "/Head");
		GoodHead ();
	}

	/// <summary>
	/// Previous head: 1 wraps to 50, so pressing at 1 loads Characters/People/50/Head.
	/// </summary>
	public void UpLeft() {
		click.Play ();
		if (headID > 1) {
			headID -= 1;
		} else {
			headID = 50;
		}
		Head.sprite = Resources.Load <Sprite>("Characters/People/" + headID + "/Head");
		GoodHead ();
	}

	/// <summary>
	/// The body and both arms share bodyID, so all three sprites are swapped together and the head
	/// box is left alone.
	/// </summary>
	public void MidRight() {
		click.Play ();
		if (bodyID < 50) {
			bodyID += 1;
		} else {
			bodyID = 1;
		}
		Body.sprite = Resources.Load <Sprite>("Characters/People/" + bodyID + "/Body");
		Arm1.sprite = Resources.Load <Sprite>("Characters/People/" + bodyID + "/Arm-1");
		Arm2.sprite = Resources.Load <Sprite>("Characters/People/" + bodyID + "/Arm-2");
	}

	public void MidLeft() {
		click.Play ();
		if (bodyID > 1) {
			bodyID -= 1;
		} else {
			bodyID = 50;
		}
		Body.sprite = Resources.Load <Sprite>("Characters/People/" + bodyID + "/Body");
		Arm1.sprite = Resources.Load <Sprite>("Characters/People/" + bodyID + "/Arm-1");
		Arm2.sprite = Resources.Load <Sprite>("Characters/People/" + bodyID + "/Arm-2");
	}

	public void DownRight() {
		click.Play ();
		if (legsID < 50) {
			legsID += 1;
		} else {
			legsID = 1;
		}
		Leg1.sprite = Resources.Load <Sprite>("Characters/People/" + legsID + "/Leg-1");
		Leg2.sprite = Resources.Load <Sprite>("Characters/People/" + legsID + "/Leg-2");
	}

	public void DownLeft() {
		click.Play ();
		if (legsID > 1) {
			legsID -= 1;
		} else {
			legsID = 50;
		}
		Leg1.sprite = Resources.Load <Sprite>("Characters/People/" + legsID + "/Leg-1");
		Leg2.sprite = Resources.Load <Sprite>("Characters/People/" + legsID + "/Leg-2");
	}

	// Buttons
	public void BacktoMenu(){
		click.Play ();
		SceneManager.LoadScene (0);
	}

	public void StartGame(){
		click.Play ();
		// An empty name blocks saving and shows the warning canvas instead; whitespace-only text
		// still counts as a name.
		if (namefield.text != string.Empty) {
			gunID = Random.Range (0, 3);
			// Single quotes in the name are doubled because the value is spliced into an SQL
			// string literal, so a name like O'Neil is stored as typed. The statement has no WHERE
			// clause, so it sets these columns on every Player row.
			sql.NonQuery("UPDATE Player set Name = '" + namefield.text.Replace ("'", "''") + "', Head = '" + headID.ToString() + "', Body = '" + bodyID.ToString() + "', Legs = '" + legsID.ToString() + "', Gun = '" + GunsArray[gunID] + "'");
			// Records the same rifle as a level 1 weapon owned by the player, so Player.Gun and
			// the Guns table agree.
			sql.NonQuery ("INSERT INTO Guns (Gun,Lvl,Owner) VALUES ('" + GunsArray[gunID] + "','1','Player')");
			SceneManager.LoadScene (3);
		} else {
			warning.enabled = true;
		}
	}

	public void RandomData(){
		click.Play ();
		// Random.Range with integers excludes the upper bound, so the name index is 0..1217 and
		// each part id here is 1..50.
		namefield.text = names.NamesArray [Random.Range (0, 1218)];
		headID = Random.Range (1, 51);
		bodyID = Random.Range (1, 51);
		legsID = Random.Range (1, 51);

		Head.sprite = Resources.Load <Sprite>("Characters/People/" + headID + "/Head");
		Body.sprite = Resources.Load <Sprite>("Characters/People/" + bodyID + "/Body");
		Arm1.sprite = Resources.Load <Sprite>("Characters/People/" + bodyID + "/Arm-1");
		Arm2.sprite = Resources.Load <Sprite>("Characters/People/" + bodyID + "/Arm-2");
		Leg1.sprite = Resources.Load <Sprite>("Characters/People/" + legsID + "/Leg-1");
		Leg2.sprite = Resources.Load <Sprite>("Characters/People/" + legsID + "/Leg-2");

		// Refits headbox for the new random head; without it the box keeps the previous head's
		// layout.
		GoodHead ();
	}

	// Warning
	public void WarningOK(){
		click.Play ();
		warning.enabled = false;
	}

	// Fits the head box to the selected head
	void GoodHead () {
		// Every case sets scale, offsetMin and offsetMax together, so moving from a special head
		// back to an ordinary one fully restores the defaults through the last branch. For
		// example, head 39 keeps the default scale but moves offsetMin.x to -12, pushing the box's
		// left edge out, while head 47 drops the bottom edge to -10.
		switch (headID)	{
		case 6:
            headbox.localScale = new Vector3 (1.1f, 1.2f, 1f);
            headbox.offsetMin = new Vector2 (-0.35f, -1.36f);
            headbox.offsetMax = new Vector2 (0.34f, 0.83f);
			break;
		case 5:
			headbox.localScale = new Vector3(1f, 1f, 1);
            headbox.offsetMin = new Vector2 (-0.35f, -4f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
		case 9:
			headbox.localScale = new Vector3(1f, 1f, 1);
            headbox.offsetMin = new Vector2 (-0.35f, -5f);
            headbox.offsetMax = new Vector2 (0.34f, 0.83f);
			break;
		case 20:
			headbox.localScale = new Vector3 (1.1f, 1.2f, 1f);
            headbox.offsetMin = new Vector2 (-0.35f, -1.36f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
		case 23:
			headbox.localScale = new Vector3(1f, 1f, 1);
			headbox.offsetMin = new Vector2(-0.35f, -4f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
		case 24:
			headbox.localScale = new Vector3(1.1f, 1.2f, 1);
			headbox.offsetMin = new Vector2(-0.35f, -1.36f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
        case 29:
			headbox.localScale = new Vector3(1.2f, 1.1f, 1);
			headbox.offsetMin = new Vector2(-0.35f, -1.36f);
			headbox.offsetMax = new Vector2(4f, 0.83f);
			break;
		case 32:
			headbox.localScale = new Vector3(1f, 1f, 1);
			headbox.offsetMin = new Vector2(-0.35f, -6f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
		case 35:
			headbox.localScale = new Vector3(1f, 1f, 1);
			headbox.offsetMin = new Vector2(-4f, -1.36f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
		case 36:
			headbox.localScale = new Vector3(1f, 1f, 1);
			headbox.offsetMin = new Vector2(-0.35f, -4f);
            headbox.offsetMax = new Vector2(0.34f, -4f);
			break;
		case 38:
			headbox.localScale = new Vector3(1f, 1f, 1);
			headbox.offsetMin = new Vector2(-6f, -1.36f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
		case 39:
			headbox.localScale = new Vector3(1f, 1f, 1);
			headbox.offsetMin = new Vector2(-12f, -1.36f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
		case 42:
			headbox.localScale = new Vector3(1.1f, 1.1f, 1);
            headbox.offsetMin = new Vector2 (-0.35f, -1.36f);
            headbox.offsetMax = new Vector2 (0.34f, 0.83f);
			break;
		case 43:
			headbox.localScale = new Vector3(1f, 1f, 1);
			headbox.offsetMin = new Vector2(-0.35f, -6f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
		case 46:
			headbox.localScale = new Vector3(1f, 1f, 1);
			headbox.offsetMin = new Vector2(-7f, -1.36f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
		case 47:
			headbox.localScale = new Vector3(1f, 1f, 1);
			headbox.offsetMin = new Vector2(-0.35f, -10f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
		case 48:
			headbox.localScale = new Vector3(1f, 1f, 1);
			headbox.offsetMin = new Vector2(-7f, -1.36f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
		case 49:
			headbox.localScale = new Vector3(1f, 1f, 1);
			headbox.offsetMin = new Vector2(-6f, -1.36f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
		default:
			headbox.localScale = new Vector3(1f, 1f, 1);
			headbox.offsetMin = new Vector2(-0.35f, -1.36f);
			headbox.offsetMax = new Vector2(0.34f, 0.83f);
			break;
		}
	}

}
