using UnityEngine;

/// <summary>
/// Enemy health: at hp 0 the kill is counted, the dead body takes the enemy's place and the last
/// enemy's death completes the mission.
/// </summary>
public class DamageManager : MonoBehaviour
{
	public int hp = 100;
	public GameObject DeadReplacement;

	public void ApplyDamage (int damage, Vector3 velocity, float distance, int suffix)
	{
		hp -= damage;
	}

	void Update ()
	{
		if (hp > 0) {
			return;
		}
		GameController.enemyDown++;
		Instantiate (DeadReplacement, transform.position, transform.rotation);
		Destroy (gameObject);
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("EnemyRoot")) {
			if (enemy.GetComponent<DamageManager> ().hp > 0) {
				return;
			}
		}
		FindObjectOfType<GameController> ().SendMessage ("AllEnemiesDead");
	}
}
