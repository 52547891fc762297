/*
 * Damage lowers a slider by 10 and reddens an image below 20; at zero a flag makes Update print a
 * game-over message each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour {

    public Slider HealthBarSlider;
    public Image HealthBarColor;
    bool isGameOver;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if(isGameOver)
        {
            print("Game is over.........");
        }
	}

    public void Damage()
    {
        print("Damage script.....");

        if (HealthBarSlider.value > 0)
        {
            HealthBarSlider.value -= 10;

            // Example: 25 drops to 15, so the image turns red.
            if(HealthBarSlider.value < 20)
            {
                HealthBarColor.color = Color.red;
            }
        }

        if (HealthBarSlider.value <= 0)
        {
            isGameOver = true;
        }

    }
}
