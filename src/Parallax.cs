/*
 * Scrolls the object left at scrollSpeed and snaps it back every tileSizeZ units, so a repeating
 * tile appears endless.
 */
using UnityEngine;

public class Parallax : MonoBehaviour {
    public float scrollSpeed;
    public float tileSizeZ;
    private Vector3 startPosition;
	
	void Start () {
        startPosition = transform.position;
    }
	
	void Update () {
        float newPosition = Mathf.Repeat(Time.time * scrollSpeed, tileSizeZ);
        transform.position = startPosition + Vector3.left * newPosition;
    }
}
