/*
 * Makes a menu button repeat its RaidMenu action while held: one call on press, then, after half a
 * second, one call per frame until release. The action is chosen by the GameObject's name, and any
 * other name does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlusMinus : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public RaidMenu raidmenu;
	private bool status = false;
	private float oneclick = 0;

	void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
	{
		// The delay is set only on a fresh press, so a repeated down event without an up does not
		// restart it.
		if (!status) oneclick = Time.time + 0.5f;
		status = true;
		switch (this.gameObject.name) 
		{
		case "BulletsPlus":
			raidmenu.BulletsPlus ();
			break;
		case "BulletsMinus":
			raidmenu.BulletsMinus ();
			break;
		case "MedsPlus":
			raidmenu.MedsPlus ();
			break;
		case "MedsMinus":
			raidmenu.MedsMinus ();
			break;		
		}
	}

	void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
	{
		status = false;
	}
	void Update()
	{
		if (status & (Time.time > oneclick)) 
		{
			switch (this.gameObject.name) 
			{
			case "BulletsPlus":
				raidmenu.BulletsPlus ();
				break;
			case "BulletsMinus":
				raidmenu.BulletsMinus ();
				break;
			case "MedsPlus":
				raidmenu.MedsPlus ();
				break;
			case "MedsMinus":
				raidmenu.MedsMinus ();
				break;		
			}
		}
	}
}
