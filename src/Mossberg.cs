/*
 * Drives a levelled shotgun turret. Start derives its range, shot delay, clip size and pellet
 * damage from lvl. Each frame Update fires a nine-pellet spread at the first tagged enemy in
 * range. Once the clip empties, the Wait coroutine calls ReloadGun half a second later. The
 * integer shown in the BulletsCount text is the ammo store, and each shell draws four rounds from
 * it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Mossberg : MonoBehaviour {
	public float fireRate = 2f;
	public int damage = 50;
	public int clipsize = 9;
	public GameObject[] enemies;
	public float distance = 100f; 

	private AudioSource ShotSound;
	private Transform firePoint;
	public GameObject BulletTrailPrefab;
	private float timeToFire;
	public int lvl;
	private bool reload;
	private int clip;

	// Use this for initialization
	void Start () {
		firePoint = transform.FindChild ("Gun").FindChild ("FirePoint");
		ShotSound = GetComponent<AudioSource> ();
		// With lvl 5: distance = round(36) = 36, fireRate = 2.4, clipsize = round(10.8) = 11,
		// damage = round(50.4) = 50.
		distance = Mathf.Round (30f + 1.5f * (lvl - 1));
		fireRate = 2f + 0.1f * (lvl - 1);
		clipsize = Mathf.RoundToInt (9f + 0.45f * (lvl - 1));
		damage = Mathf.RoundToInt (42f + 2.1f * (lvl - 1));
		reload = false;
		clip = clipsize;
	}
		
	void Update () {
		enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		for (int i = 0; i < enemies.Length; i++) {
			// The gap is fire point x minus enemy x, so enemies at greater x than the fire point
			// give a negative gap and also pass. The break means only the first passing enemy is
			// handled each frame.
			if (firePoint.position.x - enemies [i].transform.position.x <= distance & !reload) {
				if (Time.time > timeToFire) {
					if (clip > 0 ) {
						// fireRate acts as the wait in seconds before the next shot.
						timeToFire = Time.time + fireRate;
						if (!ShotSound.isPlaying) {
							ShotSound.Play ();
						}
						// Each pellet gets its own random tilt of about five degrees around z,
						// which MoveTrail turns into spread.
						GameObject bullProj = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0f, 0f, Random.Range(-5.01f, 5.01f))) as GameObject;
						bullProj.GetComponent<MoveTrail> ().damage = damage;
						GameObject bullProj2 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0f, 0f, Random.Range(-5.01f, 5.01f))) as GameObject;
						bullProj2.GetComponent<MoveTrail> ().damage = damage;
						GameObject bullProj3 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0f, 0f, Random.Range(-5.01f, 5.01f))) as GameObject;
						bullProj3.GetComponent<MoveTrail> ().damage = damage;
						GameObject bullProj4 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0f, 0f, Random.Range(-5.01f, 5.01f))) as GameObject;
						bullProj4.GetComponent<MoveTrail> ().damage = damage;
						GameObject bullProj5 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0f, 0f, Random.Range(-5.01f, 5.01f))) as GameObject;
						bullProj5.GetComponent<MoveTrail> ().damage = damage;
						GameObject bullProj6 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0f, 0f, Random.Range(-5.01f, 5.01f))) as GameObject;
						bullProj6.GetComponent<MoveTrail> ().damage = damage;
						GameObject bullProj7 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0f, 0f, Random.Range(-5.01f, 5.01f))) as GameObject;
						bullProj7.GetComponent<MoveTrail> ().damage = damage;
						GameObject bullProj8 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0f, 0f, Random.Range(-5.01f, 5.01f))) as GameObject;
						bullProj8.GetComponent<MoveTrail> ().damage = damage;
						GameObject bullProj9 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0f, 0f, Random.Range(-5.01f, 5.01f))) as GameObject;
						bullProj9.GetComponent<MoveTrail> ().damage = damage;
						gameObject.GetComponent<Animation> () ["MossbergShooting"].enabled = true;
						gameObject.GetComponent<Animation> ().Play ("MossbergShooting");
						// Spending the last shell sets reload, which blocks firing until Update
						// clears it.
						if (clip != 1) {
							clip = clip - 1;
						} else {
							clip = clip - 1;
							reload = true;
							StartCoroutine (Wait ());
						}
					} else {
						// An empty clip without the reload flag, as after a reload that found too
						// few rounds, schedules another attempt, and the flag keeps it the only one
						// pending.
						reload = true;
						StartCoroutine (Wait ());
					}
				}
				break;
			} else {
				// The reload flag is cleared only here, once the clip is refilled and the sound
				// source is silent. This sits inside the enemy loop, so it happens only while at
				// least one enemy exists.
				if (reload && clip > 0 && !ShotSound.isPlaying) {
					ShotSound.clip = Resources.Load<AudioClip> ("GunSounds/MossbergShooting");
					reload = false;
				}
			}
		}
	}
		
	void ReloadGun () {
		ShotSound.Stop ();
		// With clipsize 9 a full reload costs 36 rounds, so a counter of 50 becomes 14.
		if (int.Parse (GameObject.Find("BulletsCount").GetComponent<Text>().text) >= clipsize * 4) {
			GameObject.Find("BulletsCount").GetComponent<Text>().text = (int.Parse (GameObject.Find("BulletsCount").GetComponent<Text>().text) - clipsize * 4).ToString();
			clip = clipsize;
			ShotSound.clip = Resources.Load<AudioClip> ("GunSounds/MossbergReload");
			gameObject.GetComponent<Animation> ()["MossbergReload"].enabled = true;
			gameObject.GetComponent<Animation> ().Play ("MossbergReload");
			ShotSound.Play ();
		} else if (int.Parse (GameObject.Find("BulletsCount").GetComponent<Text>().text) >= 4) {
			// Integer division gives the shells, and their rounds leave the counter. For example,
			// 10 rounds gives 2 shells and a counter of 2; 1 to 3 rounds are too few for a shell.
			clip = Mathf.RoundToInt ((int.Parse (GameObject.Find("BulletsCount").GetComponent<Text>().text)) / 4);
			GameObject.Find("BulletsCount").GetComponent<Text>().text = (int.Parse (GameObject.Find("BulletsCount").GetComponent<Text>().text) - clip * 4).ToString();
			ShotSound.clip = Resources.Load<AudioClip> ("GunSounds/MossbergReload");
			gameObject.GetComponent<Animation> () ["MossbergReload"].enabled = true;
			gameObject.GetComponent<Animation> ().Play ("MossbergReload");
			ShotSound.Play ();
		} else {
			reload = false;
		}
	}

	IEnumerator Wait () {
		yield return new WaitForSeconds (0.5f);
		ReloadGun ();
	}
}
