/*
 * Lets buttons cycle through head, face and leg sprite options for a preview character. Each next
 * method moves its index forward, wrapping to 0 after the last option, then calls updateLooks.
 * updateLooks passes the three chosen sprites to the setAppearance component on the object named
 * "CharacterDisplay" and then calls refresh, since the setters alone do not change what is drawn.
 * setHue tints the preview separately.
 */
using UnityEngine;

public class ChooseCharLook : MonoBehaviour {
	public Sprite[] headOptions;
	public Sprite[] faceOptions;
	public Sprite[] legOptions;

	private int curHead;
	private int curFace;
	private int curLegs;
	
	public float hue;

	void Start(){
		curHead = 0;
		curFace = 0;
		curLegs = 0;

		updateLooks ();
	}

	//update the actual appearance of the little guy
	public void updateLooks(){
		setAppearance display = GameObject.Find ("CharacterDisplay").GetComponent<setAppearance> ();
		display.setFace (faceOptions [curFace]);
		display.setHead (headOptions [curHead]);
		display.setLegs (legOptions [curLegs]);
		display.refresh ();
	}

	//functions for the buttons
	public void nextFace(){
		// With three faces, index 2 wraps to 0; an empty array also resets to 0, and the lookup
		// then throws.
		if (curFace >= faceOptions.Length - 1) {
			curFace = 0;
		} else {
			curFace++;
		}
		updateLooks ();
	}
	
	public void nextHead (){
		if (curHead >= headOptions.Length - 1) {
			curHead = 0;
		} else {
			curHead++;
		}
		updateLooks ();
	} 

	public void nextLegs(){
		if (curLegs >= legOptions.Length - 1) {
			curLegs = 0;
		} else {
			curLegs++;
		}
		updateLooks ();
	}


	//tint every part of the display with the colour of hue
	public void setHue(){
		Transform display = GameObject.Find ("CharacterDisplay").transform;
		Color colour = Color.HSVToRGB (hue, 1, 1);
		foreach (string part in new[] { "face", "head", "legR", "legL" }) {
			display.FindChild (part).GetComponent<SpriteRenderer> ().color = colour;
		}
	}

}
