using UnityEngine;

public class camerSlowMo : MonoBehaviour
{
	private void Start()
	{
		// detach and destroyLater need some instance's Start to run first.
		cam = GameObject.Find("cameraPos").transform;
	}

	private void Update()
	{
	}

	public void stop()
	{
		bulletRotation.instance.AnimationFunction();
	}

	public static void detach()
	{
		cam.parent = null;
	}

	public static void destroyLater()
	{
		// Removed 1.5 seconds later.
		Destroy(cam.gameObject, 1.5f);
	}

	public static Transform cam;
}
