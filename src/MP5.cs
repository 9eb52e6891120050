/*
 * Drives a submachine gun. Start derives range, shot interval, magazine and damage from lvl. Each
 * frame, Update fires one bullet trail while an enemy tagged "Enemy" is in range, and ReloadGun
 * refills the magazine from the number shown in the "BulletsCount" UI Text. It plays the M16 sound
 * clips with its own MP5 animations. The reload flag holds fire until the reload sound finishes.
 */
using UnityEngine;
using UnityEngine.UI;


public class MP5 : MonoBehaviour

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

		// These overwrite the inspector values. At lvl 1 this gives range 66, interval 0.1 s, 30
		// rounds and 36 damage; at lvl 3 it gives range 73, interval 0.11 s, 33 rounds and 40
		// damage.
		distance = Mathf.Round(66 + 3.3f*(lvl-1));
		fireRate = 0.1f + 0.005f*(lvl-1);
		clipsize = Mathf.RoundToInt (30 + 1.5f*(lvl-1));
		damage = Mathf.RoundToInt (36 + 1.8f*(lvl-1));

		reload = false;
		clip = clipsize;
	}

	void Update ()
	{
		enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		for (var i = 0; i < enemies.Length; i++) {
			// Only x is compared, so an enemy level with or right of the fire point also passes.
			if ((firePoint.position.x - enemies [i].transform.position.x <= distance) && (!reload)) {
				if (Time.time > timeToFire) {

					if (clip > 0) {
						timeToFire = Time.time + fireRate;
						if (!ShotSound.isPlaying) {
							ShotSound.Play ();
						}
						GameObject b = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0,0,Random.Range(-2.01f, 2.01f))) as GameObject;
						b.GetComponent<MoveTrail> ().damage = damage;

						GetComponent<Animation> ()["MP5Shooting"].enabled = true;
						GetComponent<Animation> ().Play ("MP5Shooting");

						if (clip == 1) {
							clip--;
							// The flag is set before reloading so firing stays blocked until the
							// reload sound ends.
							reload = true;
							ReloadGun();
						}
						else {
							clip--;
		
						}
					} else {
						// This is reached after ReloadGun found an empty reserve; timeToFire is
						// not advanced, so it retries each frame while an enemy is in range.
						reload = true;
						ReloadGun();
					}
					
				} 
				// Stopping at the first in-range enemy limits fire to one shot per frame.
				break;
			} 

			// The shooting sound stops once an enemy examined before any in-range one is out of
			// range.
			if (ShotSound.isPlaying && (!reload) && (firePoint.position.x - enemies [i].transform.position.x > distance)) {
				ShotSound.Stop();
			}

			// Only out-of-range enemies reach this, which is all of them while reloading; with no
			// enemies the flag stays set.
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

			GetComponent<Animation> ()["MP5Reload"].enabled = true;
			GetComponent<Animation> ().Play ("MP5Reload");

			ShotSound.Play ();
		}
		else if (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) > 0) {
			clip = int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text);
			// The counter minus itself is zero, so the reserve is emptied into the magazine.
			GameObject.Find ("BulletsCount").GetComponent<Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) - int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text)).ToString ();
			ShotSound.clip = Resources.Load ("GunSounds/M16Reload", typeof(AudioClip)) as AudioClip;

			GetComponent<Animation> ()["MP5Reload"].enabled = true;
			GetComponent<Animation> ().Play ("MP5Reload");

			ShotSound.Play ();
		}
		else {
			// With no reserve the flag is cleared so Update's empty branch can retry.
			reload = false; 
		}
	}
}
