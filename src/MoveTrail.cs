/*
 * Moves a pellet left along its own rotated axis at moveSpeed per second and removes it after 1.5
 * seconds.
 */
using UnityEngine;

public class MoveTrail : MonoBehaviour {
	public int damage;
	public int moveSpeed = 230;
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.left * Time.deltaTime * moveSpeed);
		Destroy (gameObject, 1.5f);
	}
}
