using UnityEngine;

public class ArenaCombatControl : MonoBehaviour {
	[SerializeField]
	private float speed;                    //movement speed
	private Rigidbody2D Player;             //Player
	private Animator myAnimator;            //animation object
	private bool LookRight = true;          //is the character facing right?
	private bool canMove = true;            //if can move, True.
	private bool canJump;                   //can the character jump
	private float attackSpeedCooldown;      //fixes reduntant attack function calls
	public WeaponStats[] weapons;           //array of weapons
	public int currentWeapon;               //current weapon

	void Start () {
        // Start replaces the starting weapon's attackSpeed with 1 second, so currentWeapon must be
        // a valid index before Start runs.
        weapons[currentWeapon].attackSpeed = 1;
		Player = GetComponent<Rigidbody2D> ();
		myAnimator = GetComponent<Animator> ();
	}
	
	//Updating each frame
	void Update () {
		float x = Input.GetAxis("Horizontal");      //Move Horizontal
		Movement(x);                                //Call the movementment Function
		FlipPlayer (x);                             //Check for flips
		RotatePlayerZaxis(x);                       //Flip according to player rotation position
		Attack ();                                  //Check for attack
		Block ();                                   //Check for block
		Jump ();                                    //Check for jump
	} //End update

	//General movement fucntion
	void Movement (float horizontal){
		if (canMove) {
			Player.velocity = new Vector2 (speed * horizontal, Player.velocity.y);
            myAnimator.SetFloat("speed", Mathf.Abs(horizontal));
		}
	}

	//Attack function
	void Attack (){
		// The cooldown counts down in seconds. With attackSpeed 1 at 60 fps, the next attack is
		// allowed about 60 frames later.
		attackSpeedCooldown -= Time.deltaTime;                                                  //reduce the reduntant attack prevention
		if (Input.GetKeyDown (KeyCode.Space) && attackSpeedCooldown <= 0) {                     //if attackKEY and cooldown reaches 0, attack
			attackSpeedCooldown = weapons[currentWeapon].attackSpeed;                           //Reset the attack cooldown
			myAnimator.SetBool ("attack", true);                                                //Do the attack animation
		} else {
			// The attack flag stays true only on the frame of the key press. Every other frame
			// clears it.
			myAnimator.SetBool ("attack", false);                                               //if no attack is called during this frame, no attack.
		}
	}
	
	//Block function
	void Block(){
		if (Input.GetKeyDown (KeyCode.E)) {       //If the block key(E) is down
			myAnimator.SetBool ("block", true);   //use the block animation
			// Zeroing velocity also stops vertical motion. Movement then skips every frame until E
			// is released.
			Player.velocity = Vector2.zero;       //You can't move while blocking
			canMove = false;                       //you can't move while blocking
		}

		if (Input.GetKeyUp (KeyCode.E)) {       //once the block key(E) is up
			myAnimator.SetBool ("block", false); //stop the block animation
			canMove = true;                      //you can move again
		}
	}

	//Jump Function
	void Jump(){
		if (Input.GetKeyDown (KeyCode.W) && canJump == true) {   //If input.jumpkey(w) is pressed and you are on the ground
			// canJump starts false and is set only when touching an object tagged "ground", so the
			// first jump needs a landing.
			canJump = false;                                     //stop jump function until touching the ground again
			Player.AddForce (new Vector2 (0, 300));              //Apply upwards force
		}
	}

	//flip the character around
	void FlipPlayer(float horizontal){
		// With zero input neither test passes, so the facing stays as it was.
		if (horizontal > 0 && !LookRight || horizontal < 0 && LookRight) {  //if moving left and sprite is right or moving right and sprite is left
			LookRight = !LookRight;                                         //switch look direction
			Vector3 theScale = transform.localScale;                        //store spite scale
			theScale.x *= -1;                                               //flip 180 degreee
			transform.localScale = theScale;                                //apply new scale
		}
	}

	//general function to flip when player rotates over their direction
	void RotatePlayerZaxis(float horizonal){
		Vector3 currentRot = gameObject.transform.rotation.eulerAngles;         //get the current rotation of character
		Vector3 currentPos = transform.localPosition;                           //get the local position of character
		// Beyond local x -4 or 5, any rotation is forced back to upright.
		if (currentPos.x < -4 || currentPos.x > 5) {                            //If at the ends of the walls
			transform.localRotation = Quaternion.Euler (0, 0, 0);               //don't allow any rotation
		} else {
			if (currentRot.z > 180) {                                            //eulerAngles gives 0..360: read a clockwise lean as negative
				currentRot.z -= 360;
			}
			if (currentRot.z > 90) {
				// Only z is zeroed; x and y are kept.
				currentRot.z = 0;
				transform.rotation = Quaternion.Euler (currentRot);
			}
			if (currentRot.z < -90) {
				currentRot.z = 0;
				transform.rotation = Quaternion.Euler (currentRot);
			}
		}
	} //End rotatePlayerZaxis

	//Checks if you are on the ground to enable jump
	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "ground") {
			canJump = true;
		}
	}
} //End Arena control
