using UnityEngine;

/// <summary>
/// Damage carried by the player's bullet: when it starts, a ray along its flight finds the hit zone it
/// will strike and hands it the hit.
/// </summary>
public class AS_Bullet : MonoBehaviour
{
	public int Damage;
	public float HitForce;
	public Vector3 pointShoot;

	void Start ()
	{
		pointShoot = transform.position;
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit)) {
			AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter> ();
			if (hiter) {
				hiter.OnHit (hit, this);
			}
		}
	}
}
