/*
 * Drives an automatic gun. Start derives range, shot interval, magazine size and damage from lvl.
 * Every frame, Update scans objects tagged "Enemy", fires one bullet trail while an enemy is in
 * range, and counts the magazine down. The reserve ammo exists only as the number shown in the UI
 * Text named "BulletsCount", which ReloadGun parses and rewrites. The reload flag blocks firing
 * from the last round until the reload sound stops, when Update puts the shooting clip back.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ingram : MonoBehaviour
	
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

		// These overwrite the inspector values. At lvl 1 this gives range 37, interval 0.1 s, 32
		// rounds and 26 damage; at lvl 5 it gives range 44, interval 0.12 s, 38 rounds and 31
		// damage.
		distance = Mathf.Round(37 + 1.85f*(lvl-1));
		fireRate = 0.1f + 0.005f*(lvl-1);
		clipsize = Mathf.RoundToInt (32 + 1.6f*(lvl-1));
		damage = Mathf.RoundToInt (26 + 1.3f*(lvl-1));

		reload = false;
		clip = clipsize;
	}

	void Update ()
	{
		enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		for (var i = 0; i < enemies.Length; i++) {
			// Only the x gap is tested, so an enemy level with or right of the fire point also
			// passes.
			if ((firePoint.position.x - enemies [i].transform.position.x <= distance) && (!reload)) {
				if (Time.time > timeToFire) {

					if (clip > 0) {
						timeToFire = Time.time + fireRate;
						if (!ShotSound.isPlaying) {
							ShotSound.Play ();
						}
						// Each trail gets a random tilt within about two degrees, and its
						// MoveTrail component carries the damage.
						GameObject b = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0,0,Random.Range(-2.01f, 2.01f))) as GameObject;
						b.GetComponent<MoveTrail> ().damage = damage;

						GetComponent<Animation> ()["IngramShooting"].enabled = true;
						GetComponent<Animation> ().Play ("IngramShooting");

						if (clip == 1) {
							clip--;
							reload = true;
							// The last round sets the flag first, so a successful reload keeps
							// firing blocked until its sound finishes.
							ReloadGun();
						}
						else {
							clip--;
		
						}
					} else {
						// The magazine is empty without the flag only after ReloadGun found no
						// reserve; timeToFire is not advanced, so this retries every frame while
						// an enemy is in range.
						reload = true;
						ReloadGun();
					}
					
				} 
				// The scan stops at the first in-range enemy, so at most one shot is made per
				// frame.
				break;
			}

			if (ShotSound.isPlaying && (!reload) && (firePoint.position.x - enemies [i].transform.position.x > distance)) {
			ShotSound.Stop();
			}

			// This is reached only for enemies that fail the in-range test, which is every enemy
			// while reloading; with no enemies present the flag stays set.
			if ((reload) && (!ShotSound.isPlaying) ) {
				ShotSound.clip = Resources.Load ("GunSounds/IngramShooting", typeof(AudioClip)) as AudioClip;
				reload = false;
			}

		}
	}

	void ReloadGun () {
		ShotSound.Stop ();

		if (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) >= clipsize) {
			GameObject.Find ("BulletsCount").GetComponent<Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) - clipsize).ToString ();
			clip = clipsize;
			ShotSound.clip = Resources.Load ("GunSounds/IngramReload", typeof(AudioClip)) as AudioClip;	

			GetComponent<Animation> ()["IngramReload"].enabled = true;
			GetComponent<Animation> ().Play ("IngramReload");

			ShotSound.Play ();
		}
		else if (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) > 0) {
			clip = int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text);
			// A number minus itself is zero, so the counter is emptied into the magazine.
			GameObject.Find ("BulletsCount").GetComponent<Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) - int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text)).ToString ();
			ShotSound.clip = Resources.Load ("GunSounds/IngramReload", typeof(AudioClip)) as AudioClip;

			GetComponent<Animation> ()["IngramReload"].enabled = true;
			GetComponent<Animation> ().Play ("IngramReload");

			ShotSound.Play ();
		}
		else {
			// With no reserve the flag is cleared, so the empty-magazine branch in Update can try
			// again.
			reload = false; 
		}
	}

}
