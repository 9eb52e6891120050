/*
 * Runs an automatic pistol. Each frame it scans objects tagged Enemy and fires one shot at the
 * first one that passes the x-distance range test, as long as the clip has rounds and the fire
 * delay has passed. Start derives all stats from lvl, so lvl must be set before Start runs. Spare
 * ammunition is held in the BulletsCount text, which ReloadGun reads and reduces, and the reload
 * flag blocks firing until the reload sound ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class DE : MonoBehaviour {

	public GameObject[] enemies;
	AudioSource ShotSound;
    Transform firePoint;

    public GameObject BulletTrailPrefab;

    public float fireRate = 1f;
    float timeToFire;

	public int damage = 50;
    public int lvl;

	bool reload;

	public int clipsize = 7;
	int clip;

	public float distance = 100;

	void Start(){
        firePoint = transform.FindChild ("Gun").FindChild("FirePoint");
        ShotSound = GetComponent <AudioSource> ();
		// For example, lvl 21 gives distance 78, fireRate 2, clipsize 14 and damage 108, while lvl
		// 1 gives 39, 1, 7 and 54. fireRate is used as the number of seconds between shots.
		distance = Mathf.Round (39 + 1.95f * (lvl - 1));
		fireRate = 1 + 0.05f * (lvl - 1);
		clipsize = Mathf.RoundToInt (7 + 0.35f * (lvl - 1));
		damage = Mathf.RoundToInt (54 + 2.7f * (lvl - 1));
		reload = false;
		clip = clipsize;

	}
	
	// Update is called once per frame
	void Update () {
		enemies	= GameObject.FindGameObjectsWithTag ("Enemy");
		
		for (int i = 0; i < enemies.Length; i++) {
			if (firePoint.position.x - enemies [i].transform.position.x <= distance && reload == false) {

			if (Time.time > timeToFire)
				{
					if (clip > 0) {
						timeToFire = Time.time + fireRate;
					
							if (ShotSound.isPlaying == false) {
								ShotSound.Play ();
							}

                        GameObject BulletTrail = Instantiate (BulletTrailPrefab, firePoint.position, Quaternion.Euler (0, 0, Random.Range (-2.01f, 2.01f))) as GameObject;

						BulletTrail.GetComponent <MoveTrail> ().damage = damage;

						GetComponent <Animation>() ["DEShooting"].enabled = true;
						GetComponent <Animation>().Play ("DEShooting");

						if (clip != 1) {
							clip -= 1;
						} else {
							clip -= 1;
							reload = true;
							ReloadGun ();
						}
				} else {
						reload = true;
						ReloadGun ();
					}
				}
		
			// Stops at the first enemy in range, so the gun fires at most one shot per frame.
			break;
			}

			// Reached only for enemies that fail the range test or while reloading. Once the
			// reload sound ends, it swaps the shooting clip back and allows firing again.
			if (reload == true && ShotSound.isPlaying == false) {
				ShotSound.clip = Resources.Load <AudioClip> ("GunSounds/DEShooting");
				reload = false;
			}

		}

			
	}

	void ReloadGun(){
		ShotSound.Stop ();
		if (int.Parse (GameObject.Find ("BulletsCount").GetComponent <Text> ().text) >= clipsize) {
			
			GameObject.Find ("BulletsCount").GetComponent <Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent <Text> ().text) - clipsize).ToString ();
			clip = clipsize;				

			ShotSound.clip = Resources.Load <AudioClip> ("GunSounds/DEReload");
			GetComponent <Animation>() ["DEReload"].enabled = true;
			GetComponent <Animation>().Play ("DEReload");
			ShotSound.Play ();
		} else if (int.Parse (GameObject.Find ("BulletsCount").GetComponent <Text> ().text) > 0) {
			clip = int.Parse (GameObject.Find ("BulletsCount").GetComponent <Text> ().text);
			GameObject.Find ("BulletsCount").GetComponent <Text> ().text = (int.Parse (GameObject.Find ("BulletsCount").GetComponent <Text> ().text) - int.Parse (GameObject.Find ("BulletsCount").GetComponent <Text> ().text)).ToString ();				

			ShotSound.clip = Resources.Load <AudioClip> ("GunSounds/DEReload");
			GetComponent <Animation>() ["DEReload"].enabled = true;
			GetComponent <Animation>().Play ("DEReload");
			ShotSound.Play ();
		} else {
			reload = false;
		}
	}

}
