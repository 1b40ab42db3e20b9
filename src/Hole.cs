using UnityEngine;

/// <summary>
/// Pits send non-eyeball players back to the bounce point.
/// </summary>
public class Hole : MonoBehaviour {
    public GameObject m_BouncePoint;
    /**
     * teleports the player to a bounce point
     * if they are not in eyeball form
     */
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Eyeball form floats and so passes over the pit.
            if(PlayerControls.PlayerControl.m_Form!="Eyeball")
            PlayerControls.PlayerLoc.position = m_BouncePoint.transform.position;
        }
    }
}
