/*
 * Gives each zombie one of three walks; Move stops the same walk when the zombie dies.
 */
using UnityEngine;

public class RandomZombie : MonoBehaviour {

	public int randwalk;

	void Start () {
		// Integer Random.Range excludes the upper bound, so this picks ZombieWalk1 to ZombieWalk3.
		randwalk = Random.Range (1, 4);
		GetComponent<Animation> () ["ZombieWalk" + randwalk].enabled = true;
		GetComponent<Animation> () ["ZombieWalk" + randwalk].speed = 0.4f;
		GetComponent<Animation> ().wrapMode = WrapMode.Loop;
		GetComponent<Animation> ().Play ("ZombieWalk" + randwalk);
	}
}
