using UnityEngine;

/// <summary>
/// Walks the enemy along its forward while it is moving.
/// </summary>
public class iMove : MonoBehaviour
{
	public static int count;
	public float speed = 1f;
	bool moving;

	public void Start ()
	{
		moving = true;
	}

	public void Stop ()
	{
		moving = false;
	}

	void Update ()
	{
		if (moving) {
			transform.position += transform.forward * speed * Time.deltaTime;
		}
	}
}
