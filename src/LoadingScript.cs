/*
 * Shows a random zombie head while scene index 2 loads in the background. A second coroutine swaps
 * the head every half second until the load operation finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour
{
	public Image zhead;

	private bool complete; 
	AsyncOperation ao;

	/// <summary>
	/// Random.Range with integers excludes its upper bound, so 0 to 32 covers all 33 entries.
	/// </summary>
	private string[] HeadsArray = new string[] {"1","2","3","4","5","7","8","10","11","12","13","14","15","16","17","18","19","21","22","25","26","27","28","30","31","33","34","37","40","41","44","45","50"};

	IEnumerator Start () {

		zhead.sprite = Resources.Load ("Characters/Zombie/" + HeadsArray[Random.Range(0, 33)] + "/Head", typeof(Sprite)) as Sprite; // Random load one head
		StartCoroutine (RandomHead ()); // Load loading heads during load

		ao = SceneManager.LoadSceneAsync (2);

		yield return ao; // Call to new scene
		// Setting this flag ends the RandomHead loop at its next check.
		complete = true;
	}

	IEnumerator RandomHead () {
		while (!complete) {
			yield return new WaitForSeconds (0.5f);
			zhead.sprite = Resources.Load ("Characters/Zombie/" + HeadsArray[Random.Range(0, 33)] + "/Head", typeof(Sprite)) as Sprite;
		}
		yield return null;
	}
}
