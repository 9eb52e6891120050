/*
 * A row of the raid squad list that RaidMenu.RaidListLoad fills.
 */
using UnityEngine;
using UnityEngine.UI;

public class Raiditem1 : MonoBehaviour {

	public Text gunname;
	public Text gunlvl;
	public Text gunowner;
}
