/*
 * Holds the game's text table. Awake reads the language from Settings and the strings from the
 * lang data file, one a line, so every script can read langdata by index in its Start.
 */
using UnityEngine;

public class Translate3 : MonoBehaviour {

	public string lang;
	public string[] langdata;

	void Awake () {
		lang = GetComponent<SQL> ().Request ("Settings", "Lang");
		langdata = Resources.Load<TextAsset> ("lang").text.Replace ("\r", "").Split ('\n');
	}
}
