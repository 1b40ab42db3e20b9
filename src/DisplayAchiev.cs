using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Entries match by index across the three arrays, so a shorter pictures or captions array throws
/// when the loop reaches it.
/// </summary>
public class DisplayAchiev : MonoBehaviour {
	//the names of all the achievements
	//this should always be equal in length to the pictures and the captions
	public string[] m_possibleAchievements;

	public Text[] m_achieveCaps;

	public GameObject[] m_achievePics;

	// Use this for initialization
	void Start () {
		//for each achievement name that has been initialized
		for(int a = 0; a < m_possibleAchievements.Length; a++)
		{
			//if the playerPrefs key exits
			//get the value associated with key
			if(PlayerPrefs.HasKey(m_possibleAchievements[a]))
			{
				// This value is the count Achievements stores, so a level cleared three times
				// shows "Got:3".
				int count = PlayerPrefs.GetInt(m_possibleAchievements[a]);
				//if the value is not 0 display the picture and write text describing
				//how many times the player went through the level
				if(count != 0)
				{
					m_achievePics[a].SetActive(true);
					m_achieveCaps[a].text = "Got:"+count;
				}
				else
				{
					//if the value for that key is 0 the player has not gotten the achievement
					//so do not show it
					m_achieveCaps[a].enabled = false;
					// Objects are hidden explicitly for a zero count or a missing key, so they can
					// be left active in the scene.
					m_achievePics[a].SetActive(false);
				}
			}
			else
			{
				//if the playerPrefs key doesn't exits do not show the achievement
				m_achieveCaps[a].enabled = false;

				m_achievePics[a].SetActive(false);
			}
		}
	}
}
