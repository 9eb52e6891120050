/*
 * A tile of the survivors menu that InGameUI.SurvsOpen fills for the player and each survivor.
 * Its button opens the gun swap (ChangeGun) for whoever the tile shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class SurvsMenu : MonoBehaviour {

	public Text survname;
	public Text gun;
	public Text gunlvl;
	public Text btext;
	public Image headicon;
	public ChangeGun changegun;

	public void ChangeGunOpen () {
		GameObject.Find ("Main Camera").GetComponent<InGameUI> ().click.Play ();
		changegun.survname = survname.text;
		changegun.survgun = gun.text;
		// The level text is "Level N"; the swap needs N alone.
		changegun.survgunlvl = gunlvl.text.Substring (gunlvl.text.LastIndexOf (' ') + 1);
		changegun.ClearGuns ();
		changegun.cgcanvas.enabled = true;
		changegun.LoadGuns ();
	}
}
