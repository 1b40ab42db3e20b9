using UnityEngine;

/// <summary>
/// Pairs of teleporters move a player in Rat form from one to the other through m_out.
/// </summary>
public class Teleporter : MonoBehaviour {
    /**
     * the reference to the other teleporter instance
     */
    public Teleporter m_out;
    /**
     * flag that prevents the issue while teleporting of teleporting 
     * exceptionally slowly due to the player being teleported in the teleport
     * but not fully removed and the teleport action being repeated. The only
     * time the teleporters activate the exit portal is turned off before the collider is disabled
     */
    public bool entering;
    /**
     * teleports the player to the other teleporter instance 
     * and sets that instance so it doesn't teleport again instantly
     * when it should
     */
    private void OnTriggerEnter(Collider other)
    {
        // The exit sets entering on arrival so it doesn't send the player straight back.
        if(!entering)
        {
            if(other.tag == "Player")
            {
                //ensure the player is a rat before teleporting them
                if(PlayerControls.PlayerControl.m_Form == "Rat")
                {
                    // Set before moving the player, because the move can fire the exit's trigger
                    // at once.
                    m_out.entering = true;
                    other.transform.position = m_out.transform.position;
                }
            }
        }
    }
    //disarms the second teleporter if the player steps in it before entering the first
    private void OnTriggerExit()
    {
        // Leaving re-arms this teleporter for the next entry.
        entering = false;
    }

	private void Update () {
	}
}
