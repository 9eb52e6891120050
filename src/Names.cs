/*
 * Survivor names, one a line in the names data file, for character creation and recruits.
 */
using System;
using UnityEngine;

public class Names : MonoBehaviour {

	public string[] NamesArray;

	void Awake () {
		NamesArray = Resources.Load<TextAsset> ("names").text.Replace ("\r", "").Split (new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
	}
}
