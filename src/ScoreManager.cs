using UnityEngine;

/// <summary>
/// The player's health and the level's fail flag; either ends the level with the failed screen.
/// </summary>
public class ScoreManager : MonoBehaviour
{
	public static float PlayerHealth;
	public static bool isGameOver;

	void Start ()
	{
		PlayerHealth = 1f;
		isGameOver = false;
	}

	void Update ()
	{
		if (isGameOver || (PlayerHealth <= 0 && MyMenu.healthmodebool)) {
			GameController.isGameOver = true;
		}
	}
}
