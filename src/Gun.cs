using UnityEngine;

/// <summary>
/// The player's gun: the fire button spawns the bullet, and the static flags tell the bullet and the
/// enemies how the shot goes.
/// </summary>
public class Gun : MonoBehaviour
{
	public static bool fire;
	public static bool hitenemy;
	public static bool scopedis;
	public static bool EndSlowMobullet;
	public static bool isSlowMoTrue;
	public static bool capsulecollider;

	public Transform bullet;
	public Transform bulletPosition;

	void Start ()
	{
		capsulecollider = true;
	}

	public void Fire ()
	{
		fire = true;
		RaycastHit hit;
		hitenemy = false;
		if (Physics.Raycast (transform.position, transform.forward, out hit)) {
			for (Transform t = hit.transform; t != null; t = t.parent) {
				hitenemy |= t.tag == "EnemyRoot";
			}
		}
		Instantiate (bullet, bulletPosition.position, transform.rotation);
	}
}
