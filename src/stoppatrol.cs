/*
 * Each frame, copies the static Gun flags onto this object: the capsule collider follows
 * Gun.capsulecollider, and Gun.hitenemy stops iMove and slows the walk animation to animspeed.
 */
using UnityEngine;

public class stoppatrol : MonoBehaviour {
	public  iMove run  ;

	public Animation anim; 

	public CapsuleCollider collider;
	public float  animspeed = 0.2f; 
	// Use this for initialization
	void Start () {

		anim = GetComponent<Animation> ();

	}
	
	// Update is called once per frame
	void Update () {

		if (this != null) 
		{
			collider = GetComponent<CapsuleCollider>();
		
		}

		if (Gun.capsulecollider == true) 
		{
			collider.enabled = true ; 
		
		}

		if (Gun.capsulecollider == false) 
		{

			collider.enabled = false; 
		}
 
		if (Gun.hitenemy == true) 
		{

			print("hit=" +Gun.hitenemy) ;
			GetComponent<iMove>().Stop(); 

			anim["mp40WalkWithGun"].speed = animspeed; 
		
		}
		else if ( Gun.hitenemy == false) {
			
			print("hit=" +Gun.hitenemy) ;

			
			// Restores the walk clip to a fixed 1.12 speed, not to whatever speed it had before
			// the hit.
			anim["mp40WalkWithGun"].speed = 1.12f;
			
		}

	}
}
