using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each frame copies the player's timer and health to the sliders and checks for death.
/// </summary>
public class GUI : MonoBehaviour {
    /**
     * the slider that keeps track of the time remaining until they transform
     */
    public Slider TSlider;

    /**
     * the silder that keeps track of the health remaining
     */
    public Slider HealthBar;

    /**
     * updates time to transform for display
     * updates health for display
     * if player has died go to the game over screen
     */
    void Update()
    {
        //updates time to transform for display
        TSlider.value = PlayerControls.PlayerControl.m_timeToTransform;

        //updates health for display
        HealthBar.value = PlayerControls.PlayerControl.m_health;

        //if player has died go to the game over screen
        if (PlayerControls.PlayerControl.m_health <= 0)
        {
            Application.LoadLevel("Loose");
        }
    }
}
