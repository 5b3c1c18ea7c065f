using UnityEngine;

///Used to chnage sprite assets on the fly once character appearance is decided on
public class setAppearance : MonoBehaviour {
	//Sprites
	private Sprite curFace;
	private Sprite curHead;
	private Sprite curLegs;	
	//GameObject
	private GameObject head;
	private GameObject face;
	private GameObject body;
	private GameObject legR;
	private GameObject legL;
	private GameObject arm;

	/// <summary>
	/// Awake runs before every Start, so the limbs are found before ChooseCharLook.Start calls
	/// refresh. Child names must match exactly, or the lookup throws.
	/// </summary>
	void Awake(){
		//get the limb objects 
		face = transform.FindChild ("face").gameObject;
		head = transform.FindChild ("head").gameObject;
		legR = transform.FindChild ("legR").gameObject;
		legL = transform.FindChild ("legL").gameObject;
	}
	
	//update texture
	public void refresh(){
		//change texture
		face.GetComponent <SpriteRenderer>().sprite = curFace;
		head.GetComponent <SpriteRenderer>().sprite = curHead;
		// Both legs share one sprite.
		legR.GetComponent <SpriteRenderer>().sprite = curLegs;
		legL.GetComponent <SpriteRenderer>().sprite = curLegs;
	} //End refresh
	
	//set sprite
	public void setFace(Sprite newFace){

		// Setters only store the sprite. Nothing shows until refresh.
		curFace = newFace;
	}
	//set sprite
	public void setHead(Sprite newHead){
		
		curHead = newHead;
	}
	//set sprite
	public void setLegs(Sprite newLegs){
		
		curLegs = newLegs;
	}
	
	
	
}
