/*
 * Sends the day's wave. DataLoad and DaysTimer size it (maxamount zombies with zhealth each) and
 * enable this script. A zombie leaves the spawn point every delay seconds and zcount counts them.
 * Once the whole wave is out, the script hands on to DaysTimer, which starts the night when the
 * last zombie is gone, and switches itself off until the next day.
 */
using UnityEngine;

public class Spawn : MonoBehaviour {

	public GameObject zombie;//Префаб нежити
	public Transform spawnpoint;//Точка появления
	public float delay = 3f;//Пауза между нежитью
	public int maxamount;//Размер волны
	public int zhealth;//Здоровье нежити
	public int zcount;//Сколько уже вышло
	float timetospawn;

	void Update () {
		if (zcount < maxamount) {
			if (Time.time > timetospawn) {
				timetospawn = Time.time + delay;
				zombie.GetComponent<Move> ().zhealth = zhealth;
				Instantiate (zombie, spawnpoint.position + new Vector3 (0f, Random.Range (-5f, 5f), 0f), spawnpoint.rotation);
				zcount++;
			}
		} else {
			// Волна вышла: ночь начнется, когда нежити не останется
			GetComponent<DaysTimer> ().enabled = true;
			enabled = false;
		}
	}
}
