/*
 * Runs a level's countdown clock, HUD and end screens through public static flags. Start resets
 * the flags and a 90-second budget. Update derives timeleft as that budget minus the time since
 * the level loaded, and sets isGameOver when it reaches zero. OnGUI draws the HUD while playing,
 * or a failed, complete or pause screen with score labels and buttons that reload scenes or
 * resume. AllEnemiesDead records progress in PlayerPrefs and sets isMissionComplete, and
 * TempGunChangerButton cycles which gun object is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GameController : MonoBehaviour
{

	public GameObject[] allGuns;
	public int indexOfCurrentGun = 1;

	public bool pausemenu;
	public static bool isGameOver;
	public static bool isMissionComplete;

    public Texture paused;
    public Texture complete;
    public Texture failed;
    public GUIStyle resume;
    public GUIStyle menu;
    public GUIStyle restart;
    public GUIStyle next;

	public Texture EnemyBack;
	public Texture TimeBack;
	public static float timeleft;
	public static float savetime;
	public static int enemyDown;
	public GUIStyle str;
	public GUIStyle str2;


	// Use this for initialization
	void Start ()
	{
		enemyDown = 0;
        isGameOver = false;
        isMissionComplete = false;
        pausemenu = false;
		savetime = 90f;
		// Resets time to normal speed, because the pause screen freezes it with timeScale 0 and
		// its restart and menu buttons load a scene without unfreezing it.
		Time.timeScale = 1;
		print (timeleft);
		
		// Fonts scale with screen width: at 1920 pixels wide, str gets size 38 and str2 gets 57.
		str.fontSize = (int)(Screen.width * 0.02f);
		str2.fontSize = (int)(Screen.width * 0.03f);
		isGameOver = false;
		isMissionComplete = false;
        pausemenu = false;
	}

	// Update is called once per frame
	void Update ()
	{
		// The clock stops on every end or pause screen, so timeleft keeps the value shown in the
		// score labels.
		if (!isGameOver && !isMissionComplete && !pausemenu) {
			timeleft = savetime - Time.timeSinceLevelLoad;
		}
		if (timeleft <= 0 && !isGameOver) {
			isGameOver = true;
		}
	}

	void FixedUpdate ()
	{
		// Adds each physics step to savetime while paused; Update derives timeleft from savetime.
		if (pausemenu) {
			savetime += Time.deltaTime;
		}
	}

	/// <summary>
	/// Freezes game time and sets pausemenu, which OnGUI draws as the pause overlay.
	/// </summary>
	public void RestartButton ()
	{
        Time.timeScale = 0;
        pausemenu = true;
	}

	public void NextButton ()
	{
	}

	void OnGUI ()
	{
		if (Time.timeScale == 0) {
			print (savetime);
		}
		// The HUD shows the remaining seconds rounded by the "0" format, so 37.6 shows as 38.
		if (!isGameOver && !isMissionComplete && !pausemenu) {
			GUI.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.05f, Screen.width * 0.15f, Screen.width * 0.032f), EnemyBack);
			GUI.DrawTexture (new Rect (Screen.width * 0.01f, Screen.height * 0.075f + Screen.width * 0.032f, Screen.width * 0.15f, Screen.width * 0.032f), TimeBack);
			GUI.Label (new Rect (Screen.width * 0.05f, Screen.height * 0.075f + Screen.width * 0.032f, Screen.width * 0.15f, Screen.width * 0.032f), timeleft.ToString("0"), str);
		} else if (isGameOver) {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), failed);

            // The score rows are enemies down, twice that, whole seconds left, and their sum; with
            // enemyDown 4 and timeleft 37.8 they read 4, 8, 37 and 49.
            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.width * 0.032f), ": " + enemyDown.ToString(), str2);
            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.4675f, Screen.width * 0.15f, Screen.width * 0.032f), ": " + (enemyDown*2).ToString(), str2);
            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.535f, Screen.width * 0.15f, Screen.width * 0.032f), ": " + ((int)timeleft).ToString(), str2);
            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.6025f, Screen.width * 0.15f, Screen.width * 0.032f), ": " + ((int)timeleft +(enemyDown*2)+enemyDown).ToString(), str2);

            if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.75f, Screen.width * 0.15f, Screen.width * 0.06f), string.Empty, restart))
            {
                pausemenu = false;
                // Reloads the current scene by build index; the menu button below always loads
                // build index 0.
                SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
            }

            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.75f, Screen.width * 0.15f, Screen.width * 0.06f), string.Empty, menu))
            {
                pausemenu = false;
				SceneManager.LoadScene (0);
            }
        } else if (isMissionComplete) {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), complete);
            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.width * 0.032f), ": " + enemyDown.ToString(), str2);
            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.4675f, Screen.width * 0.15f, Screen.width * 0.032f), ": " + (enemyDown*2).ToString(), str2);
            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.535f, Screen.width * 0.15f, Screen.width * 0.032f), ": " + ((int)timeleft).ToString(), str2);
            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.6025f, Screen.width * 0.15f, Screen.width * 0.032f), ": " + ((int)timeleft+(enemyDown*2)+enemyDown).ToString(), str2);


            if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.75f, Screen.width * 0.15f, Screen.width * 0.06f), string.Empty, next))
            {
                pausemenu = false;
				// Build index 4 reloads itself instead of advancing; from index 2, Next loads
				// index 3.
				if(SceneManager.GetActiveScene().buildIndex!=4)
				{
					SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex+1);
				}
				else
				{
					SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
				}
            }

            if (GUI.Button(new Rect(Screen.width * 0.425f, Screen.height * 0.75f, Screen.width * 0.15f, Screen.width * 0.06f), string.Empty, restart))
            {
                pausemenu = false;
                SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
            }

            if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.75f, Screen.width * 0.15f, Screen.width * 0.06f), string.Empty, menu))
            {
                pausemenu = false;
				SceneManager.LoadScene (0);
            }
        }


        // Checked outside the chain above, so the pause overlay is drawn on top of whatever that
        // chain drew.
        if (pausemenu)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), paused);
            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.width * 0.032f), ": " + enemyDown.ToString(), str2);
            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.4675f, Screen.width * 0.15f, Screen.width * 0.032f), ": " + (enemyDown*2).ToString(), str2);
            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.535f, Screen.width * 0.15f, Screen.width * 0.032f), ": " + ((int)timeleft).ToString(), str2);
            GUI.Label(new Rect(Screen.width * 0.475f, Screen.height * 0.6025f, Screen.width * 0.15f, Screen.width * 0.032f), ": " + ((int)timeleft+(enemyDown*2)+enemyDown).ToString(), str2);

            if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.75f, Screen.width * 0.15f, Screen.width * 0.06f), string.Empty, resume))
            {
                pausemenu = false;
                // Resume is the only button here that restores timeScale; the others rely on Start
                // in the loaded scene.
                Time.timeScale = 1;
            }

            if (GUI.Button(new Rect(Screen.width * 0.425f, Screen.height * 0.75f, Screen.width * 0.15f, Screen.width * 0.06f), string.Empty, restart))
            {
                pausemenu = false;
                SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
            }

            if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.75f, Screen.width * 0.15f, Screen.width * 0.06f), string.Empty, menu))
            {
                pausemenu = false;
				SceneManager.LoadScene (0);
            }
        }
	}

	void AllEnemiesDead ()
	{
		print ("SelecTionUpdate");
			// The saved Level only moves forward by one, and only from the matching scene: with
			// Level 1 in scene 2 it becomes 2, while replaying scene 1 leaves it unchanged.
			if ((PlayerPrefs.GetInt ("Level") == 0) && SceneManager.GetActiveScene().buildIndex == 1) {
				PlayerPrefs.SetInt ("Level", 1);
			} else if ((PlayerPrefs.GetInt ("Level") == 1) && SceneManager.GetActiveScene().buildIndex == 2) {
				PlayerPrefs.SetInt ("Level", 2);
			} else if ((PlayerPrefs.GetInt ("Level") == 2) && SceneManager.GetActiveScene().buildIndex == 3) {
				PlayerPrefs.SetInt ("Level", 3);
			} else if ((PlayerPrefs.GetInt ("Level") == 3) && SceneManager.GetActiveScene().buildIndex == 4) {
				PlayerPrefs.SetInt ("Level", 4);
			} 
		// The menu's progress: the map in MyMenu.levels unlocks its next level, and its level list
		// opens on the next menu load.
		int[] picked = { 0, MyMenu.levelsno, MyMenu.levels2no, MyMenu.levels3no, MyMenu.levels4no, MyMenu.levels5no, MyMenu.levels6no };
		// Index 0 of picked is a placeholder, so MyMenu.levels 1 through 6 select levelsno through
		// levels6no, and 0 skips this block.
		if (MyMenu.levels > 0) {
			string map = "map" + MyMenu.levels + "levels";
			int level = picked [MyMenu.levels];
			// Only the next level unlocks: with map 2 and level 3 the key is map2levels and it
			// rises from 2 to 3; any other stored value is left alone.
			if (PlayerPrefs.GetInt (map) == level - 1) {
				PlayerPrefs.SetInt (map, level);
			}
			MyMenu.Complete = MyMenu.levels;
		}

		PlayerPrefs.Save ();
		Time.timeScale = 1;
		// This stops the clock in Update and switches OnGUI to the complete screen.
		isMissionComplete = true;
	}

	public void TempGunChangerButton ()
	{
		allGuns [indexOfCurrentGun].SetActive (false);
		indexOfCurrentGun++;
		// Cycles indices 0 through 8, so allGuns needs at least nine entries; from 8 the index
		// wraps to 0.
		if (indexOfCurrentGun >= 9) {
			indexOfCurrentGun = 0;
		}
		allGuns [indexOfCurrentGun].SetActive (true);
	}
}
