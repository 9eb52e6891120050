/*
 * Drives a rifle. Start scales range, shot interval, magazine and damage with lvl. Each frame,
 * Update fires one bullet trail while an enemy tagged "Enemy" is in range, and empties the
 * magazine one round per shot. Reserve ammo is the number shown in the "BulletsCount" UI Text,
 * which ReloadGun parses and rewrites. The reload flag holds fire from the last round until the
 * reload sound stops, when the shooting clip is put back.
 */
using UnityEngine;
using UnityEngine.UI;


public class M16 : MonoBehaviour

{
	public GameObject[] enemies;
	private AudioSource ShotSound;
	private Transform firePoint;
	public float fireRate = 0.1f;
	public int damage = 50;
	public int clipsize = 30;
	public float distance = 100f;
	public GameObject BulletTrailPrefab;
	private float timeToFire;

	public int lvl;

	private bool reload;
	private int clip;



	void Start()
	{
		firePoint = this.transform.FindChild("Gun").FindChild("FirePoint");
		ShotSound = GetComponent<AudioSource> ();

		// These overwrite the inspector values. At lvl 1 this gives range 264, interval 0.1 s, 30
		// rounds and 46 damage; at lvl 3 it gives range 290, interval 0.11 s, 33 rounds and 51
		// damage.
		distance = Mathf.Round(264 + 13.2f*(lvl-1));
		fireRate = 0.1f + 0.005f*(lvl-1);
		clipsize = Mathf.RoundToInt (30 + 1.5f*(lvl-1));
		damage = Mathf.RoundToInt (46 + 2.3f*(lvl-1));

		reload = false;
		clip = clipsize;
	}

	void Update ()
	{
		enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		for (var i = 0; i < enemies.Length; i++) {
			// Only x is compared, so an enemy level with or right of the fire point also counts as
			// in range.
			if ((firePoint.position.x - enemies [i].transform.position.x <= distance) && (!reload)) {
				if (Time.time > timeToFire) {

					if (clip > 0) {
						timeToFire = Time.time + fireRate;
						if (!ShotSound.isPlaying) {
							ShotSound.Play ();
						}
						GameObject b = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0,0,Random.Range(-2.01f, 2.01f))) as GameObject;
						b.GetComponent<MoveTrail> ().damage = damage;

						GetComponent<Animation> ()["M16Shooting"].enabled = true;
						GetComponent<Animation> ().Play ("M16Shooting");

						if (clip == 1) {
							clip--;
							// Setting the flag before ReloadGun keeps firing blocked until the
							// reload sound ends.
							reload = true;
							ReloadGun();
						}
						else {
							clip--;
		
						}
					} else {
						// This is reached only after ReloadGun found no reserve; timeToFire stays
						// unchanged, so the attempt repeats every frame while an enemy is in
						// range.
						reload = true;
						ReloadGun();
					}
					
				} 
				// The first in-range enemy ends the scan, so one shot at most per frame.
				break;
			} 

			// The shooting sound stops once an enemy checked before any in-range one is beyond
			// range.
			if (ShotSound.isPlaying && (!reload) && (firePoint.position.x - enemies [i].transform.position.x > distance)) {
				ShotSound.Stop();
			}

			// Only out-of-range enemies reach here, which is all of them while reloading; with no
			// enemies the flag is not cleared.
			if ((reload) && (!ShotSound.isPlaying) ) {
				ShotSound.clip = Resources.Load ("GunSounds/M16Shooting", typeof(AudioClip)) as AudioClip;
				reload = false;
			}

		}
	}

	void ReloadGun () {
		ShotSound.Stop ();

		if (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) >= clipsize) {
			GameObject.Find ("BulletsCount").GetComponent<Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) - clipsize).ToString ();
			clip = clipsize;
			ShotSound.clip = Resources.Load ("GunSounds/M16Reload", typeof(AudioClip)) as AudioClip;	

			GetComponent<Animation> ()["M16Reload"].enabled = true;
			GetComponent<Animation> ().Play ("M16Reload");

			ShotSound.Play ();
		}
		else if (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) > 0) {
			clip = int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text);
			// Subtracting the count from itself zeroes the reserve after the magazine takes every
			// remaining round.
			GameObject.Find ("BulletsCount").GetComponent<Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) - int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text)).ToString ();
			ShotSound.clip = Resources.Load ("GunSounds/M16Reload", typeof(AudioClip)) as AudioClip;

			GetComponent<Animation> ()["M16Reload"].enabled = true;
			GetComponent<Animation> ().Play ("M16Reload");

			ShotSound.Play ();
		}
		else {
			// With no reserve the flag is cleared so Update can retry.
			reload = false; 
		}
	}
}
