/*
 * The dialog DaysTimer opens when a survivor dies at night: the name, the head, why and a title.
 * OK closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeadMenu : MonoBehaviour {

	public Text deadname;
	public Text deadinfo;
	public Text title;
	public Image deadpic;

	public void SurvDead (string name, string skin, string info, string header) {
		deadname.text = name;
		deadpic.sprite = Resources.Load<Sprite> ("Characters/People/" + skin + "/Head");
		deadinfo.text = name + " " + info;
		title.text = header;
	}

	public void DeadOK () {
		Destroy (gameObject);
	}
}
