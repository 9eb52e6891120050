/*
 * Drives a sniper rifle. Start scales its stats with lvl. Each frame, Update fires one bullet
 * trail while an enemy tagged "Enemy" is within range. When the magazine runs out, the Wait
 * coroutine calls ReloadGun after half a second. ReloadGun moves rounds from the number shown in
 * the "BulletsCount" UI Text into the magazine. The reload flag blocks fire until the reload sound
 * ends, and then Update restores the shooting clip.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
	
public class M21 : MonoBehaviour
	
{
	public GameObject[] enemies;
	private AudioSource ShotSound;
	private Transform firePoint;
	public float fireRate = 2f;
	public int damage = 500;
	public int clipsize = 20;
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
		
		// These overwrite the inspector values. At lvl 1 this gives range 297, interval 4 s, 20
		// rounds and 65 damage; at lvl 2 it gives range 312, interval 4.2 s, 21 rounds and 68
		// damage.
		distance = Mathf.Round(297 + 14.85f*(lvl-1));
		fireRate = 4f + 0.2f*(lvl-1);
		clipsize = Mathf.RoundToInt (20 + 1f*(lvl-1));
		damage = Mathf.RoundToInt (65 + 3.25f*(lvl-1));

		reload = false;
		clip = clipsize;
	}
	
	void Update ()
	{
		enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		for (var i = 0; i < enemies.Length; i++) {
			// Only the x gap is tested, so any enemy level with or right of the fire point is in
			// range too.
			if ((firePoint.position.x - enemies [i].transform.position.x <= distance) && (!reload)) {
				if (Time.time > timeToFire) {
					
					if (clip > 0) {
						timeToFire = Time.time + fireRate;
						if (!ShotSound.isPlaying) {
							ShotSound.Play ();
						}
						GameObject b = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler(0,0,Random.Range(-2.01f, 2.01f))) as GameObject;
						b.GetComponent<MoveTrail> ().damage = damage;
						
						GetComponent<Animation> ()["M21Shooting"].enabled = true;
						GetComponent<Animation> ().Play ("M21Shooting");
						
						if (clip == 1) {

							clip--;
							reload = true;
							// The delay lets the final shot play out, because ReloadGun stops the
							// sound first.
							StartCoroutine(Wait());
						}
						else {
							clip--;
							
						}
					} else {
						// The magazine is empty without the flag only after a reload found no
						// reserve; while an enemy stays in range, this schedules another attempt,
						// and the flag keeps it the only one pending.
						reload = true;
						StartCoroutine(Wait());
					}
					
				} 
				// The scan ends at the first enemy in range, so one shot per frame at most.
				break;
			} 

			// Only enemies failing the range test reach this, which is every one while reloading.
			// The flag stays until the magazine is refilled.
			if ((reload) && (clip > 0) && (!ShotSound.isPlaying) ) {
				ShotSound.clip = Resources.Load ("GunSounds/M21Shooting", typeof(AudioClip)) as AudioClip;
				reload = false;
			}
			
		}
	}
	
	void ReloadGun () {
		ShotSound.Stop ();
		
		if (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) >= clipsize) {
			GameObject.Find ("BulletsCount").GetComponent<Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) - clipsize).ToString ();
			clip = clipsize;
			ShotSound.clip = Resources.Load ("GunSounds/M21Reload", typeof(AudioClip)) as AudioClip;	
			
			GetComponent<Animation> ()["M21Reload"].enabled = true;
			GetComponent<Animation> ().Play ("M21Reload");
			
			ShotSound.Play ();
		}
		else if (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) > 0) {
			clip = int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text);
			// A value minus itself is zero, so the reserve is emptied into the magazine.
			GameObject.Find ("BulletsCount").GetComponent<Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text) - int.Parse (GameObject.Find ("BulletsCount").GetComponent<Text> ().text)).ToString ();
			ShotSound.clip = Resources.Load ("GunSounds/M21Reload", typeof(AudioClip)) as AudioClip;
			
			GetComponent<Animation> ()["M21Reload"].enabled = true;
			GetComponent<Animation> ().Play ("M21Reload");
			
			ShotSound.Play ();
		}
		else {
			// With nothing in reserve the flag is cleared so the empty branch in Update can retry.
			reload = false; 
		}
	}

	IEnumerator Wait() {
		// The delay runs on the coroutine, so Update keeps running during it.
		yield return new WaitForSeconds(0.5f);
		ReloadGun ();
	}
}
