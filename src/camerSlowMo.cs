using System;
using UnityEngine;

public class camerSlowMo : MonoBehaviour
{
	private void Start()
	{
		// uni and delay need some instance's Start to run first.
		camerSlowMo.cam = GameObject.Find("cameraPos").transform;
	}

	private void Update()
	{
	}

	public void stop()
	{
		bulletRotation.insctance.AnimationFunction();
	}

	public static void uni()
	{
		camerSlowMo.cam.parent = null;
	}

	public static void delay()
	{
		// Removed 1.5 seconds later.
		UnityEngine.Object.Destroy(camerSlowMo.cam.gameObject, 1.5f);
	}

	public static Transform cam;
}
