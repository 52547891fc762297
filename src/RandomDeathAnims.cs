using UnityEngine;

public class RandomDeathAnims : MonoBehaviour {

	// Use this for initialization

	public AnimationClip[] deathAnims;
	
	private int RandomStaticAnim;
	
	void Start () {
		// The integer Range excludes its maximum, so every index of deathAnims is valid.
		RandomStaticAnim = Random.Range(0, deathAnims.Length);
		GetComponent<Animation>().Play(deathAnims[RandomStaticAnim].name, PlayMode.StopAll);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
