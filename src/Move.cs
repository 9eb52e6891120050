/*
 * Runs one zombie, which walks along x toward the Track object and strikes survivors or barricades
 * it touches every half second until they are destroyed. Bullet contact costs it health once per
 * pellet, and spikes hurt it repeatedly while they last. Collisions store the target and deal the
 * first hit, and Update repeats hits and resumes walking once targets are gone. Update also ends
 * the game when the zombie reaches the track and, on death, adds one random supply to its UI
 * counter. Die counts the kill and destroys the zombie after two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Move : MonoBehaviour {
	public float MoveSpeed = 0.1f;
	public Transform track;
	public GameObject BulletParticle;
	public GameObject FoodParticle;
	public GameObject WaterParticle;
	public GameObject MedParticle;
	public GameObject MetalParticle;
	public GameObject WoodParticle;
	public GameObject StoneParticle;
	/// <summary>
	/// These counters are looked up by object name when loot drops, replacing any assigned value.
	/// </summary>
	public Text BulletsCount;
	public Text FoodCount;
	public Text WaterCount;
	public Text MedCount;
	public Text MetalCount;
	public Text WoodCount;
	public Text StoneCount;
	public GameObject BloodParticles;
	public int zhealth = 100;
	public int damage = 50;

	/// <summary>
	/// Targets stored on collision. Update keeps hitting them until Unity reports them destroyed,
	/// which makes them compare equal to null.
	/// </summary>
	private GameObject Surv;
	private GameObject Block;
	private GameObject Pins;
	private int loot;
	private int randdead;
	/// <summary>
	/// Set once on death, so loot and Die run a single time and later collisions are ignored.
	/// </summary>
	private bool dead;
	private bool attack;
	private bool pinattack;
	private float timetoattack;
	private float pinsdelay;
	private float timetopin;

	// Use this for initialization
	void Start () {
		track = GameObject.Find ("Track").GetComponent<Transform> ();
		// Integer Random.Range excludes the upper bound, so this picks zombie1 to zombie12.
		GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("ZombieVoices/zombie" + Random.Range(1, 13));
		GetComponent<AudioSource> ().Play();
	}

	// Update is called once per frame
	void Update () {
		float step = MoveSpeed * Time.deltaTime;
		// Every 0.5 seconds a touched survivor loses damage from shealth and a touched barricade
		// loses it from curhealth, both if both are set.
		if ((Surv != null | Block != null) & !dead & attack & Time.time > timetoattack) {
			gameObject.GetComponent<Animation> ().Stop ();
			gameObject.GetComponent<Animation> () ["ZombieAttack"].enabled = true;
			gameObject.GetComponent<Animation> () ["ZombieAttack"].speed = 0.4f;
			gameObject.GetComponent<Animation> ().Play ("ZombieAttack");
			GetComponent<AudioSource> ().Stop ();
			GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("ZombieVoices/zombie" + Random.Range(1, 21));
			GetComponent<AudioSource> ().Play();
			if (Surv != null) {
				Surv.GetComponent<SurvScript>().shealth = Surv.GetComponent<SurvScript>().shealth - damage;
			}
			if (Block != null) {
				Block.GetComponent<BlockScript>().curhealth = Block.GetComponent<BlockScript>().curhealth - damage;
			}
			timetoattack = Time.time + 0.5f;
		}
		// When every touched target is gone, attacking ends and one of walks 1 to 3 loops at 0.4
		// speed. This also lets the movement step below run again.
		if (Surv == null & Block == null & attack) {
			int randwalk = Random.Range (1, 4);
			attack = false;
			gameObject.GetComponent<Animation> ().Stop ();
			gameObject.GetComponent<Animation> () ["ZombieWalk" + randwalk].enabled = true;
			gameObject.GetComponent<Animation> () ["ZombieWalk" + randwalk].speed = 0.4f;
			gameObject.GetComponent<Animation> ().wrapMode = WrapMode.Loop;
			gameObject.GetComponent<Animation> ().Play ("ZombieWalk" + randwalk);
		}
		// Spikes work on a timer. Every pinsdelay seconds the zombie loses pinsdamage and the
		// spikes lose this zombie's damage, until the spike object is destroyed or the zombie dies.
		if (Pins != null & !dead & pinattack & Time.time > timetopin) {
			timetopin = Time.time + pinsdelay;
			Instantiate (BloodParticles, gameObject.transform.position, BloodParticles.transform.rotation);
			zhealth = zhealth - Pins.gameObject.GetComponent<PinsScript> ().pinsdamage;
			Pins.gameObject.GetComponent<PinsScript> ().curhealth = Pins.gameObject.GetComponent<PinsScript> ().curhealth - damage;
		}
		if (Pins == null & pinattack) {
			pinattack = false;
		}
		if (!attack) {
			// Only x changes. MoveTowards never overshoots, so the zombie lands exactly on the
			// track's x, which the equality test below relies on.
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (track.position.x, transform.position.y, transform.position.z), step);
		}
		// The gameended flag lets only the first arriving zombie call EndGame.
		if (gameObject.transform.position.x == track.position.x && !GameObject.Find("GameOverCanvas").GetComponent<GameOver>().gameended) {
			GameObject.Find("GameOverCanvas").GetComponent<GameOver>().gameended = true;
			GameObject.Find ("GameOverCanvas").GetComponent<GameOver> ().EndGame ("Zombie");
		}
		if (zhealth <= 0 & !dead) {
			// One of seven supplies is picked, and its counter text is parsed, raised and written
			// back. For example, case 1 adds 1 to 4 bullets and case 4 adds exactly one med.
			loot = Random.Range (1, 8);
			dead = true;
			StartCoroutine (Die ());
			switch (loot) {
				case 1:
					BulletsCount = GameObject.Find("BulletsCount").GetComponent<Text>();
					Instantiate (BulletParticle, transform.position, BulletParticle.transform.rotation);
					BulletsCount.text = (int.Parse (BulletsCount.text) + Random.Range(1, 5)).ToString();
					break;
				case 2:
					FoodCount = GameObject.Find("FoodCount").GetComponent<Text>();
					Instantiate (FoodParticle, transform.position, FoodParticle.transform.rotation);
					FoodCount.text = (int.Parse (FoodCount.text) + Random.Range(1, 3)).ToString();
					break;
				case 3:
					WaterCount = GameObject.Find("WaterCount").GetComponent<Text>();
					Instantiate (WaterParticle, transform.position, WaterParticle.transform.rotation);
					WaterCount.text = (int.Parse (WaterCount.text) + Random.Range(1, 3)).ToString();
					break;
				case 4:
					MedCount = GameObject.Find("MedCount").GetComponent<Text>();
					Instantiate (MedParticle, transform.position, MedParticle.transform.rotation);
					MedCount.text = (int.Parse (MedCount.text) + 1).ToString();
					break;
				case 5:
					MetalCount = GameObject.Find("MetalCount").GetComponent<Text>();
					Instantiate (MetalParticle, transform.position, MetalParticle.transform.rotation);
					MetalCount.text = (int.Parse (MetalCount.text) + Random.Range(1, 3)).ToString();
					break;
				case 6:
					WoodCount = GameObject.Find("WoodCount").GetComponent<Text>();
					Instantiate (WoodParticle, transform.position, WoodParticle.transform.rotation);
					WoodCount.text = (int.Parse (WoodCount.text) + Random.Range(1, 3)).ToString();
					break;
				case 7:
					StoneCount = GameObject.Find("StoneCount").GetComponent<Text>();
					Instantiate (StoneParticle, transform.position, StoneParticle.transform.rotation);
					StoneCount.text = (int.Parse (StoneCount.text) + Random.Range(1, 3)).ToString();
					break;		
			}
			// Zero speed keeps the corpse still until Die destroys it two seconds later.
			MoveSpeed = 0;
		}
	}
	void OnCollisionEnter2D (Collision2D other) {
		// The pellet carries the damage set by the turret and is destroyed on contact, so it stops
		// at this zombie.
		if (other.gameObject.tag == "Bullet" & !dead) {
			Instantiate (BloodParticles, gameObject.transform.position, BloodParticles.transform.rotation);
			zhealth = zhealth - other.gameObject.GetComponent<MoveTrail>().damage;
			Destroy (other.gameObject);
		}
		if (other.gameObject.tag == "Surv" & !dead) {
			Surv = other.gameObject;
			attack = true;
			// Contact strikes at once if the cooldown allows, and later strikes come from Update.
			if (Time.time > timetoattack) {
				gameObject.GetComponent<Animation> ().Stop ();
				gameObject.GetComponent<Animation> () ["ZombieAttack"].enabled = true;
				gameObject.GetComponent<Animation> () ["ZombieAttack"].speed = 0.4f;
				gameObject.GetComponent<Animation> ().Play ("ZombieAttack");
				GetComponent<AudioSource> ().Stop ();
				GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("ZombieVoices/zombie" + Random.Range(1, 13));
				GetComponent<AudioSource> ().Play();
				other.gameObject.GetComponent<SurvScript>().shealth = other.gameObject.GetComponent<SurvScript>().shealth - damage;
				timetoattack = Time.time + 0.5f;
			}
		}
		if (other.gameObject.tag == "Block" & !dead) {
			Block = other.gameObject;
			attack = true;
			if (Time.time > timetoattack) {
				gameObject.GetComponent<Animation> ().Stop ();
				gameObject.GetComponent<Animation> () ["ZombieAttack"].enabled = true;
				gameObject.GetComponent<Animation> () ["ZombieAttack"].speed = 0.4f;
				gameObject.GetComponent<Animation> ().Play ("ZombieAttack");
				GetComponent<AudioSource> ().Stop ();
				GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("ZombieVoices/zombie" + Random.Range(1, 13));
				GetComponent<AudioSource> ().Play();
				other.gameObject.GetComponent<BlockScript>().curhealth = other.gameObject.GetComponent<BlockScript>().curhealth - damage;
				timetoattack = Time.time + 0.5f;
			}
		}
		if (other.gameObject.tag == "Pins" & !dead) {
			Pins = other.gameObject;
			// Each spike contact deals one hit immediately and restarts the timer, so Update's
			// next spike hit comes pinsdelay seconds later.
			pinsdelay = other.gameObject.GetComponent<PinsScript>().pinsdelay;
			timetopin = Time.time + pinsdelay;
			Instantiate (BloodParticles, gameObject.transform.position, BloodParticles.transform.rotation);
			zhealth = zhealth - other.gameObject.GetComponent<PinsScript>().pinsdamage;
			other.gameObject.GetComponent<PinsScript> ().curhealth = other.gameObject.GetComponent<PinsScript> ().curhealth - damage;
			pinattack = true;
		}
	}
	IEnumerator Die () {
		GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> ("ZombieVoices/zombie" + Random.Range(1, 13));
		GetComponent<AudioSource> ().Play ();
		gameObject.GetComponent<Animation> () ["ZombieWalk" + gameObject.GetComponent<RandomZombie>().randwalk].enabled = false;
		// Untagging hides the corpse from tag searches, such as the turret's Enemy lookup, while
		// the death animation plays.
		gameObject.tag = "Untagged";
		randdead = Random.Range (1, 4);
		gameObject.GetComponent<Animation> () ["ZombieDead"+randdead].enabled = true;
		gameObject.GetComponent<Animation> () ["ZombieDead"+randdead].speed = 2f;
		gameObject.GetComponent<Animation> ().wrapMode = WrapMode.Once;
		gameObject.GetComponent<Animation> ().Play ("ZombieDead"+randdead);
		GameObject.Find ("Main Camera").GetComponent<DataLoad>().killed ++;
		yield return new WaitForSeconds (2f);
		Destroy (gameObject);
	}
}
