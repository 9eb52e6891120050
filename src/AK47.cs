/*
 * Fires a levelled automatic rifle at the first enemy found within range, spending a clip and then
 * reloading from a shared bullet stock. Start derives range, fire interval, clip size and damage
 * from lvl. Each Update scans tagged enemies and fires at most one bullet trail per frame,
 * counting the clip down. Emptying the clip calls ReloadGun, which draws rounds from the number
 * shown in the BulletsCount text. The reload flag and the current sound clip together decide when
 * shooting may resume.
 */
using UnityEngine;
using UnityEngine.UI;

public class AK47 : MonoBehaviour {

    public GameObject[] enemies;
    private Transform firePoint;
    public float fireRate = 0.1f;
    public GameObject BulletTrailPrefab;
    public int damage = 50;
    private float timeToFire = 0;
    private AudioSource ShotSound;
    public int lvl;
    public int clipsize = 30;
    public float distance = 100;
    bool reload;
    int clip;
    // Use this for initialization
    void Start()
    {
        firePoint = transform.FindChild("Gun").FindChild("FirePoint");
        ShotSound = GetComponent<AudioSource>();
        // Level scaling, for example: lvl 1 gives range 264, interval 0.1 s, 30 rounds and damage
        // 54; lvl 5 gives range 317, interval 0.12 s, 36 rounds and damage 65.
        distance = Mathf.Round(264 + 13.2f * (lvl-1));
        fireRate = 0.1f + (0.005f * (lvl-1));
        clipsize = Mathf.RoundToInt(30 + 1.5f * (lvl - 1));
        damage = Mathf.RoundToInt(54 + 2.7f * (lvl - 1));
        reload = false;
        clip = clipsize;
    }

    // Update is called once per frame
    void Update()
    {
        enemies = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < enemies.Length; i++)
        {
            // Range compares only the x offset from the fire point to the enemy. While reload is
            // set this branch is skipped, so the else branch can watch the reload sound.
            if (((firePoint.position.x - enemies[i].transform.position.x) <= distance) && !reload)
            {
                if (Time.time > timeToFire)
                {
                    if (clip > 0)
                    {
                        // timeToFire holds the earliest time of the next shot, so the rifle fires
                        // once per fireRate seconds whatever the frame rate.
                        timeToFire = Time.time + fireRate;
                        if (!ShotSound.isPlaying)
                        {
                            ShotSound.Play();
                        }
                        // Each shot spawns a trail tilted by up to about two degrees either way
                        // and hands it the current damage.
                        GameObject bullet = Instantiate(BulletTrailPrefab, firePoint.position, Quaternion.Euler(0, 0, Random.Range(-2.01f, 2.01f))) as GameObject;
                        bullet.GetComponent<MoveTrail>().damage = damage;

                        GetComponent<Animation>()["AK47Shooting"].enabled = true;
                        GetComponent<Animation>().Play("AK47Shooting");
                        // Firing the last round sets reload before calling ReloadGun, so Update
                        // stops shooting until the reload sound ends.
                        if (clip != 1)
                        {
                            clip -= 1;
                        }
                        else
                        {
                            clip -= 1;
                            reload = true;
                            ReloadGun();
                        }
                    }
                    else
                    {
                        reload = true;
                        ReloadGun();
                    }

                }
                // After the first in-range enemy, no further enemies are checked this frame.
                break;
            }
            else
            {
                if (ShotSound.isPlaying && !reload && ((firePoint.position.x - enemies[i].transform.position.x) > distance))
                {
                    ShotSound.Stop();
                }
                // Reload ends once its sound has stopped; the shooting clip is restored before
                // firing resumes.
                if (reload &&!ShotSound.isPlaying)
                {
                    ShotSound.clip = Resources.Load<AudioClip>("GunSounds/AK47Shooting");
                    reload = false;
                }
            }

        }
    }
    void ReloadGun()
    {
        ShotSound.Stop();
        // The stock lives only as text in the BulletsCount label, so it is parsed and rewritten on
        // each reload. With clipsize 30, a stock of 45 becomes 15 and the clip 30; next time 15 is
        // below 30, so the clip gets 15 and the stock 0.
        if (int.Parse(GameObject.Find("BulletsCount").GetComponent<Text>().text) >= clipsize)
        {
            GameObject.Find("BulletsCount").GetComponent<Text>().text = (int.Parse(GameObject.Find("BulletsCount").GetComponent<Text>().text) - clipsize).ToString();
            clip = clipsize;
            ShotSound.clip = Resources.Load<AudioClip>("GunSounds/AK47Reload");
            GetComponent<Animation>()["AK47Reload"].enabled = true;
            GetComponent<Animation>().Play("AK47Reload");
            ShotSound.Play();
        }
        else
        {
            if (int.Parse(GameObject.Find("BulletsCount").GetComponent<Text>().text) > 0)
            {
                clip = int.Parse(GameObject.Find("BulletsCount").GetComponent<Text>().text);
                GameObject.Find("BulletsCount").GetComponent<Text>().text = (int.Parse(GameObject.Find("BulletsCount").GetComponent<Text>().text) - int.Parse(GameObject.Find("BulletsCount").GetComponent<Text>().text)).ToString();
                ShotSound.clip = Resources.Load<AudioClip>("GunSounds/AK47Reload");
                GetComponent<Animation>()["AK47Reload"].enabled = true;
                GetComponent<Animation>().Play("AK47Reload");
                ShotSound.Play();
            }
            else
            {
                // With no stock left the flag clears at once. The clip stays 0, so each later shot
                // attempt calls ReloadGun again.
                reload = false;
            }
        }
    }
}
