/*
 * A survivor's health on the field. Zombies lower shealth; at zero the survivor dies as at a
 * hungry night: the People row goes, the guns return to the store (Owner '0'), the Dead counter is
 * raised and saved, the housing text is refreshed and the object is removed.
 */
using UnityEngine;

public class SurvScript : MonoBehaviour {

	public int shealth = 100;
	public string survname;
	bool dead;

	void Update () {
		if (shealth <= 0 & !dead) {
			dead = true;
			GameObject camera = GameObject.Find ("Main Camera");
			SQL sql = camera.GetComponent<SQL> ();
			sql.NonQuery ("DELETE FROM People WHERE Name=@0", survname);
			sql.NonQuery ("UPDATE Guns SET Owner='0' WHERE Owner=@0", survname);
			camera.GetComponent<DataLoad> ().dead++;
			sql.NonQuery ("UPDATE Progress SET Value=@0 WHERE Name='Dead'", camera.GetComponent<DataLoad> ().dead.ToString ());
			camera.GetComponent<DataLoad> ().BrainsCount ();
			Destroy (gameObject);
		}
	}
}
