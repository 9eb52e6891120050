/*
 * One row of the local leaderboard that Ldrboard fills; Start shows the head from headid.
 */
using UnityEngine;
using UnityEngine.UI;

public class Record : MonoBehaviour {

	public Text pos;
	public Text playername;
	public Text days;
	public Text killed;
	public Text died;
	public Text score;
	public Image head;
	public int headid;

	void Start () {
		head.sprite = Resources.Load<Sprite> ("Characters/People/" + headid + "/Head");
	}
}
