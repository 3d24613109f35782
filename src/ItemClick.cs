/*
 * Marks one selectable location with a lock sprite and passes a click, with its index, to the
 * location controller.
 */
using UnityEngine;

public class ItemClick : MonoBehaviour {

	public int index;
	
	public GameObject lockSprite;
	
	public LocationSelectionUI locationUIController;
	
	public void showLock(){
		lockSprite.SetActive (true);
	}
	
	public void hideLock(){
	lockSprite.SetActive (false);
	}
	
	void OnClick()
	{
		
	
	locationUIController.LocationClicked (index);
	}
}
