using UnityEngine;

/// <summary>
/// A zone of an enemy that bullets hit: shows the hit and plays the hit and fire sounds.
/// </summary>
public class AS_BulletHiter : MonoBehaviour
{
	public GameObject RootObject;
	public GameObject HitParticle;
	public AudioClip HitSound;
	public AudioClip FireSound;

	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		Instantiate (HitParticle, hit.point, Quaternion.identity);
	}

	public void AddAudio (Vector3 point)
	{
		AudioSource.PlayClipAtPoint (HitSound, point);
	}

	public void AddFireAudio (Vector3 point)
	{
		AudioSource.PlayClipAtPoint (FireSound, point);
	}
}
