/*
 * Drives a shotgun. Start scales its stats with lvl. Each frame, Update finds enemies tagged
 * "Enemy" and, while one is in range, fires eight bullet trails per shot. Reloads run through the
 * Wait coroutine, which calls ReloadGun half a second later. Reserve ammo is the number shown in
 * the "BulletsCount" UI Text, charged four rounds per shell. The reload flag holds fire until the
 * reload sound ends, and then Update restores the shooting clip.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Ithaca : MonoBehaviour
	
{
	public GameObject[] enemies;
	private AudioSource ShotSound;
	private Transform firePoint;
	public float fireRate = 2f;
	public int damage = 50;
	public int clipsize = 4;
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
		
		// These overwrite the inspector values. At lvl 1 this gives range 30, interval 2 s, 4
		// shells and 18 damage per pellet; at lvl 3 it gives range 33, interval 2.2 s, still 4
		// shells, and 20 damage.
		distance = Mathf.Round(30 + 1.5f*(lvl-1));
		fireRate = 2f + 0.1f*(lvl-1);
		clipsize = Mathf.RoundToInt (4 + 0.2f*(lvl-1));
		damage = Mathf.RoundToInt (18 + 0.9f*(lvl-1));
		
		reload = false;
		clip = clipsize;
	}
	
	void Update ()
	{
		enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		for (var i = 0; i < enemies.Length; i++) {
			// Only the x gap counts, so enemies level with or right of the fire point pass too.
			if ((firePoint.position.x - enemies [i].transform.position.x <= distance) && (!reload)) {
				if (Time.time > timeToFire) {
					
					if (clip > 0) {
						timeToFire = Time.time + fireRate;
						if (!ShotSound.isPlaying) {
							ShotSound.Play ();
						}
						// Eight identical spawns follow, each tilted at random within about five
						// degrees, which spreads the pellets; each pellet carries the full damage.
						GameObject b = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0,0,Random.Range(-5.01f, 5.01f))) as GameObject;
						b.GetComponent<MoveTrail> ().damage = damage;

						GameObject b1 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0,0,Random.Range(-5.01f, 5.01f))) as GameObject;
						b1.GetComponent<MoveTrail> ().damage = damage;

						GameObject b2 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0,0,Random.Range(-5.01f, 5.01f))) as GameObject;
						b2.GetComponent<MoveTrail> ().damage = damage;

						GameObject b3 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0,0,Random.Range(-5.01f, 5.01f))) as GameObject;
						b3.GetComponent<MoveTrail> ().damage = damage;

						GameObject b4 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0,0,Random.Range(-5.01f, 5.01f))) as GameObject;
						b4.GetComponent<MoveTrail> ().damage = damage;

						GameObject b5 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0,0,Random.Range(-5.01f, 5.01f))) as GameObject;
						b5.GetComponent<MoveTrail> ().damage = damage;

						GameObject b6 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0,0,Random.Range(-5.01f, 5.01f))) as GameObject;
						b6.GetComponent<MoveTrail> ().damage = damage;

						GameObject b7 = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0,0,Random.Range(-5.01f, 5.01f))) as GameObject;
						b7.GetComponent<MoveTrail> ().damage = damage;

						GetComponent<Animation> ()["IthacaShooting"].enabled = true;
						GetComponent<Animation> ().Play ("IthacaShooting");

						
						if (clip == 1) {
							
							clip--;
							reload = true;

							// The delay lets the last shot's sound and animation run before
							// ReloadGun stops the sound.
							StartCoroutine(Wait());


						}
						else {
							clip--;
							
						}

						
					} else {
						// An empty magazine without the flag follows a reload that found too
						// little reserve; while an enemy stays in range, this schedules another
						// attempt, and the flag keeps it the only one pending.
						reload = true;
						StartCoroutine(Wait());
					}
					
				} 
				// The first in-range enemy ends the scan, so one volley at most per frame.
				break;
			}
			
			// Only enemies failing the range test reach here, which means all of them while
			// reloading. The flag stays until the magazine is refilled.
			if ((reload) && (clip > 0) && (!ShotSound.isPlaying) ) {
				ShotSound.clip = Resources.Load ("GunSounds/IthacaShooting", typeof(AudioClip)) as AudioClip;
				reload = false;
			}
		}
	}
	
	void ReloadGun () {
		ShotSound.Stop ();
		
		// A full reload costs four reserve rounds per shell; at 4 shells that is 16.
		if (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) >= clipsize * 4) {
			GameObject.Find ("BulletsCount").GetComponent<Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) - clipsize * 4).ToString ();
			clip = clipsize;
			ShotSound.clip = Resources.Load ("GunSounds/IthacaReload", typeof(AudioClip)) as AudioClip;	
			
			GetComponent<Animation> ()["IthacaReload"].enabled = true;
			GetComponent<Animation> ().Play ("IthacaReload");
			
			ShotSound.Play ();
		}
		else if (Mathf.RoundToInt(int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text)/4) > 0) {
			// Less than a full reload gives a shell per four rounds; 10 rounds give 2 and leave 2.
			clip = Mathf.RoundToInt(int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text)/4);
			GameObject.Find ("BulletsCount").GetComponent<Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) - clip * 4).ToString ();
			ShotSound.clip = Resources.Load ("GunSounds/IthacaReload", typeof(AudioClip)) as AudioClip;
			
			GetComponent<Animation> ()["IthacaReload"].enabled = true;
			GetComponent<Animation> ().Play ("IthacaReload");
			
			ShotSound.Play ();
		}
		else {
			// Clearing the flag lets Update's empty-magazine branch retry later.
			reload = false; 
		}
	}

	IEnumerator Wait() {
		// This wait runs on the coroutine, so Update keeps running during it.
		yield return new WaitForSeconds(0.5f);
		ReloadGun ();
	}
	
}
