/*
 * A row of the raid squad picker; RaidMenu.MakeRaidChoose sends the ticked ones.
 */
using UnityEngine;
using UnityEngine.UI;

public class Raiditem2 : MonoBehaviour {

	public Text gunname;
	public Text gunlvl;
	public Text gunowner;
	public Toggle survcheck;
}
