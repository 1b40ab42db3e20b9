using UnityEngine;

public class SceneChanger : MonoBehaviour {
	/** the name of the scene it is suppused to load next*/
	public string m_nextScene;
	/** change the scene to the given scene*/	
	public void ChangeScene(string nextScene)
	{
		// Loads by scene name, so the name must be in the build settings.
		Application.LoadLevel(nextScene);
	}
	/** if the player steps into the trigger then load the next scene*/
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Any collider tagged "Player" triggers the load.
            Application.LoadLevel(m_nextScene);
        }
    }
}
