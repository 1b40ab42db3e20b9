using UnityEngine;

/// <summary>
/// Each pickup counts one more clear of the level under the PlayerPrefs key m_AchievementName, and
/// that count persists between runs.
/// </summary>
public class Achievements : MonoBehaviour {
    /**
     * The achievement name is the achievement that is checked
     */
    public string m_AchievementName;
    /**
     * whether or not the player has gotten the achievement yet
     */
    private int m_acquired;

	// Use this for initialization
	void Start () {
	    //if this level has already been cleared in the save file then set the achievement as acquired
        if(PlayerPrefs.HasKey(m_AchievementName))
        {
            // A missing key leaves m_acquired at 0, so the first pickup stores 1.
            m_acquired = PlayerPrefs.GetInt(m_AchievementName);
        }
	}
	
    void OnTriggerEnter(Collider other)
    {
		//if the player has cleared the level set the playerPrefs Key for this achievement
		//destroy the achievement gameObject for aesthetics
        if(other.tag == "Player")
        {
            // Each pickup adds one to the stored count, so replays raise it rather than just
            // flagging it.
            m_acquired ++;
            PlayerPrefs.SetInt(m_AchievementName,m_acquired);
            // Destroying the pickup stops it from counting twice in the same visit.
            Destroy(gameObject);
        }
    }
}
