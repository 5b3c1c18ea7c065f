using UnityEngine;

/// <summary>
/// Stores the chosen head, body and weapon as plain integers.
/// </summary>
public class CharacterLook : MonoBehaviour {
	public int head;
	public int body;
	public int weapon;



	void Start () {
	
	} //End Start 
	
	void Update () {

	} //End Update
} //End Class
