/*
 * Aims and fires an automatic shotgun. Each frame it picks the first tagged enemy in range, slerps
 * the gun, arms and head toward it and fires trail projectiles on a cooldown. Start derives range,
 * cooldown, clip size and damage from lvl. Emptying the clip sets reload and starts Wait, which
 * after half a second calls ReloadGun to refill from the reserve held in the BulletsCount text.
 * Update then clears reload once the clip holds rounds and the reload sound has ended.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PRemington : MonoBehaviour {

	public float fireRate = 2f;
	public int damage = 500;
	public int clipsize = 3;
	public int lvl;
	public GameObject[] enemies;
	public GameObject gun;
	public GameObject Arm1;
	public GameObject Arm2;
	public GameObject Head;
	public GameObject player;
	private float timeToFire = 0f;
	public AudioSource ShotSound;
	public Transform firePoint;
	public GameObject BulletTrailPrefab;
	bool reload;
	public float distance = 118.5f;
	int clip;
		
	// Use this for initialization
	void Start () {
		// Stats grow linearly from level 1. For example, lvl 3 gives distance round(331.65)=332,
		// fireRate 4.4 seconds between shots, clipsize round(3.3)=3 and damage round(81.4)=81.
		distance = Mathf.Round (301.5f + 15.075f * (lvl - 1f));
		fireRate = 4f + 0.2f * (lvl - 1f);
		clipsize = Mathf.RoundToInt (3 + 0.15f * (lvl - 1f));
		damage = Mathf.RoundToInt (74 + 3.7f * (lvl - 1f));
		reload = false;
		clip = clipsize;
		StartPosition ();
	}

	
	// Update is called once per frame
	void Update () {
		enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		for (int k = 0; k < enemies.Length; k++) {
			// Only the first enemy that passes this test is engaged per frame, because the branch
			// below either continues or breaks. While reload is set, no enemy passes.
			if ((firePoint.position.x - enemies [k].transform.position.x) <= distance & !reload) {
				Vector2 enemyPosition = new Vector2 (enemies [k].transform.position.x + Random.Range (-1f, 1f), enemies [k].transform.position.y + Random.Range (-1f, 1f));
				Vector2 mouse = new Vector2 (player.transform.position.x, player.transform.position.y);
				Vector2 oldMouse = new Vector2 (player.transform.position.x, enemies [k].transform.position.y);
				if ((enemyPosition.x - mouse.x) * -1 > 150) {
					// Elevation comes from the angle between the enemy-to-player vector and a
					// vertical one. The arms use smaller base angles than the gun and head.
					Quaternion lookPosition = Quaternion.Euler (0f, 0f, 90 - Vector2.Angle (mouse - enemyPosition, mouse - oldMouse));
					Quaternion lookPositionA1 = Quaternion.Euler (0f, 0f, 16 - Vector2.Angle (mouse - enemyPosition, mouse - oldMouse));
					Quaternion lookPositionA2 = Quaternion.Euler (0f, 0f, 20 - Vector2.Angle (mouse - enemyPosition, mouse - oldMouse) * 0.1f - Vector2.Angle (mouse - enemyPosition, mouse - oldMouse));
					gun.transform.rotation = Quaternion.Slerp (gun.transform.rotation, lookPosition, Time.deltaTime * 5f);
					Arm1.transform.rotation = Quaternion.Slerp (Arm1.transform.rotation, lookPositionA1, Time.deltaTime * 5f);
					Arm2.transform.rotation = Quaternion.Slerp (Arm2.transform.rotation, lookPositionA2, Time.deltaTime * 5f);
					Head.transform.rotation = Quaternion.Slerp (Head.transform.rotation, lookPosition, Time.deltaTime * 5f);
					if (Time.time > timeToFire) {
						if (clip > 0) {
							timeToFire = Time.time + fireRate;
							if (!ShotSound.isPlaying) {
								ShotSound.Play ();
							}
							GameObject bullet = Instantiate (BulletTrailPrefab, firePoint.position, firePoint.rotation) as GameObject;
							bullet.GetComponent<MoveTrail> ().damage = damage;
							this.gameObject.GetComponent<Animation> () ["PRemingtonShooting"].enabled = true;
							this.gameObject.GetComponent<Animation> ().Play ("PRemingtonShooting");
							// Firing the last round starts the reload at once.
							if (clip != 1)
								clip--;
							else {
								clip--;
								reload = true;
								StartCoroutine (Wait ());
							}
						} else {
							reload = true;
							StartCoroutine (Wait ());
						}
					}
				} else
					continue;
				break;
			}
			// This is reached only for enemies that fail the test above. Once ReloadGun has
			// refilled the clip and its sound has ended, the shooting sound is restored and reload
			// is cleared.
			if (reload & clip > 0 & !ShotSound.isPlaying) {
				ShotSound.clip = Resources.Load <AudioClip>("GunSounds/RemingtonShooting");
				reload = false;
			}
		}
	}

	void ReloadGun()
	{
		ShotSound.Stop();
		// The reserve exists only as the label text, which is parsed on each read. A partial
		// reserve goes wholly into the clip. With no reserve, reload is cleared but clip stays 0,
		// so each later firing attempt starts another Wait.
		if (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) >= clipsize) {
			GameObject.Find ("BulletsCount").GetComponent<Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) - clipsize).ToString ();
			clip = clipsize;
			ShotSound.clip = Resources.Load <AudioClip>("GunSounds/RemingtonReload");
			this.gameObject.GetComponent<Animation> () ["PRemingtonReload"].enabled = true;
			this.gameObject.GetComponent<Animation> ().Play ("PRemingtonReload");
			ShotSound.Play ();
		}
		else if(int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) > 0)
		{
			clip = int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text);
			GameObject.Find ("BulletsCount").GetComponent<Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) - int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text)).ToString ();
			ShotSound.clip = Resources.Load <AudioClip>("GunSounds/RemingtonReload");
			this.gameObject.GetComponent<Animation> () ["PRemingtonReload"].enabled = true;
			this.gameObject.GetComponent<Animation> ().Play ("PRemingtonReload");
			ShotSound.Play ();
		}
		else
			reload = false;
	}
	IEnumerator Wait()
	{
		yield return new WaitForSeconds (0.5f);
		ReloadGun ();
	}
	public void StartPosition ()
	{
		// Rest pose applied by Start; these rotations are set directly rather than slerped.
		gun.transform.rotation = Quaternion.Euler (0f, 0f, 10f);
		Arm1.transform.rotation = Quaternion.Euler (0f, 0f, 296f);
		Arm2.transform.rotation = Quaternion.Euler (0f, 0f, 292f);
		Head.transform.rotation = Quaternion.Euler (0f, 0f, 10f);
	}
}
