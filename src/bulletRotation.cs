/*
 * Drives a fired bullet during a slow-motion shot. Physics pushes it forward each step, and Update
 * spins its child model, stretches its line trail and starts the camerSlowMo handoff near the
 * enemy. An enemy collision sets that enemy's hp to zero, spawns blood and briefly slows time
 * before the bullet is destroyed. Hits on Finish or untagged objects reset Gun's shared flags and
 * remove the bullet. The exit paths reset Time.timeScale to 1 and scale fixedDeltaTime with it.
 */
using UnityEngine;

public class bulletRotation : MonoBehaviour
{
	Rigidbody rigid;
	GameObject bullet;
	Transform Mycamera;
	Transform Orignalcamera;
	private Camera myCamera;
	private Camera myCamera1;

	Transform MycameraPos;
	Transform MycameraPos2;
	[SerializeField]
	bool isFollowing;
	[SerializeField]
	bool isFollowing2;
	public int Damage = 100;
	float count;
	public GameObject blood;
	public static bulletRotation instance;
	RaycastHit hit;

	public string DamageMethodName = "ApplyDamage";
	
	public string DoHitMethodName = "DoHit";
	
	public int ActivationDistance = 30;
	float distanceCovered;
	public Transform playerForDist;
	public Transform animalForDist;
	public static Transform animalForDist1;
	public int ActivationDistance1 = 30;
	void Awake()
	{
		instance = this;
		isFollowing = true;
		print (gameObject.name);
		rigid = GetComponent<Rigidbody> ();
		// Child order matters: child 0 is the spinning model, and child 2 carries the camera
		// Animator that AnimationFunction turns off.
		MycameraPos = transform.GetChild (2);

		print (transform.GetChild (0).gameObject.name);
		bullet = transform.GetChild (0).gameObject;
	}
	void FixedUpdate()
	{
		GetComponent<Rigidbody> ().AddForce (transform.forward * 50);
	}
	void Update ()
	{
		GameObject enemyRoot = GameObject.FindWithTag("EnemyRoot");
		animalForDist = enemyRoot != null ? enemyRoot.transform : null;
		// Any EnemyRoot-tagged object found has its iMove stopped and disabled every frame while
		// this bullet exists.
		if (animalForDist != null) {
			animalForDist.GetComponent<iMove>().Stop();
			animalForDist.GetComponent<iMove>().enabled=false;
			// Within ActivationDistance of the player the slow-motion camera is started, once.
			if (isFollowing && Vector3.Distance (playerForDist.position, animalForDist.position) <= ActivationDistance) {
				camerSlowMo.detach ();
				camerSlowMo.destroyLater ();
				isFollowing = false;
			}
		}
		// count falls by 0.075 per frame, so after 40 frames the trail's first point is at z = -3.
		GetComponent<LineRenderer> ().SetPosition (0, new Vector3 (0, 0, count));
		bullet.transform.eulerAngles += new Vector3 (0, 0, 10);
		count = count - 0.075f;
	}
	void OnTriggerEnter(Collider col)
	{
		Time.timeScale = 1;
		camerSlowMo.detach ();
		camerSlowMo.destroyLater ();
		Gun.fire = false;
		isFollowing=false;
		if (col.gameObject.tag == "Finish") {
			iMove.count = 1;
			print ("groundhit=" + iMove.count);
		}
	}

	void OnCollisionEnter(Collision col)
	{
		
		// The single | evaluates both tag checks; an EnemyRoot hit also raises
		// FireBackTest.isHitBody, which starts return fire from every FireBackTest.
		if (col.gameObject.tag == "EnemyRoot" |col.gameObject.tag == "Redhat" ) {
			print ("cloideeneemy");
			if(GameObject.FindWithTag ("EnemyRoot") != null)
			{
				col.gameObject.GetComponent<DamageManager> ().hp = 0;
				Gun.hitenemy = false;
				FireBackTest.isHitBody = true;
			}
			if (GameObject.FindWithTag ("Redhat") != null) {
				col.gameObject.GetComponent<DamageManager> ().hp = 0;
				Gun.hitenemy = false;
			}

			SendMessageUpwards (DoHitMethodName, SendMessageOptions.DontRequireReceiver);
			
			Instantiate (blood, transform.position, Quaternion.identity);
			DestSlowMotion ();
		}
		if (col.gameObject.tag == "Finish") {
			Gun.scopedis = false;
			Gun.EndSlowMobullet = false;
			isFollowing = false;
			Gun.isSlowMoTrue = false;
			Gun.hitenemy = false;
			Gun.fire = false;
			print ("cloide");
			Invoke("dess",0.8f);
		}
		if (col.gameObject.tag == "Untagged") {
			Gun.scopedis = false;
			Gun.EndSlowMobullet = false;
			isFollowing = false;
			Gun.isSlowMoTrue = false;
			Gun.hitenemy = false;
			Gun.fire = false;
			print ("cloide");
			Invoke("dess",0.8f);
		}
	}

	void dess()
	{
		Gun.hitenemy = false;
		Gun.scopedis = false;
		isFollowing = false;
		Gun.EndSlowMobullet = false;
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		Invoke ("desi", 0.1f);
	}

	void desi()
	{
		Destroy (this.gameObject); 
	}
	void DestSlowMotion()
	{
		Gun.scopedis = false;
		// Invoke delays use scaled time, so with timeScale set to 0.4 below, dest runs 0.25 / 0.4
		// = 0.625 real seconds later.
		Invoke("dest",0.25f);
		isFollowing = false;
		Gun.EndSlowMobullet = false;
		Time.timeScale = 0.4f;
		// Tying fixedDeltaTime to 0.02 times timeScale keeps physics at 50 steps per real second;
		// at 0.4 it becomes 0.008.
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
	}
	
	void dest()
	{
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		Destroy (this.gameObject); 
	}
    public void AnimationFunction()
    {
		isFollowing = false;
		Gun.EndSlowMobullet = true;
        MycameraPos.GetComponent<Animator>().enabled = false;
        GetComponent<LineRenderer>().enabled = true;
        print("yup");
        if (Time.timeScale > 1)
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 0.8f;
        }
		Time.fixedDeltaTime = 0.03f * Time.timeScale;
		// Delay1 waits 0.65 seconds, then Delay waits another 0.2; Delay restores normal time and
		// destroys the bullet 5 seconds later.
		Invoke ("Delay1", 0.65f);
    }
	void Delay()
	{
		Time.timeScale = 1;
		Invoke("delayplayer",5f);
		Destroy (this.gameObject,5); 
	}
	void Delay1()
	{
		Invoke("Delay",0.2f);
	}
	public void delayplayer()
	{
		print ("count=" + iMove.count);
		iMove.count = 1;
		Gun.hitenemy = false;
	}
}
