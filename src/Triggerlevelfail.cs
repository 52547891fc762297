using UnityEngine;

public class Triggerlevelfail : MonoBehaviour {
	
	public static bool blastactive = false;

	// Use this for initialization
	void Start () {

		// The static flag outlives scene loads, so clear it each level.
		blastactive = false;
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="EnemyRoot")
		{
			// Game over follows 4 seconds later.
			Invoke("delay",4);


			if(MyMenu.levels6no==5)
			{
				blastactive = true;

			
			}
			print("blast");

		}
	}

void delay()
{
	ScoreManager.isGameOver = true;
			CancelInvoke("delay");

}
}
