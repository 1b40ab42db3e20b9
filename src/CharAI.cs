using UnityEngine;
/// <summary>
/// Creature code moves through a CharacterController, so one is required on this object.
/// </summary>
[RequireComponent(typeof(CharacterController))]

public class CharAI : MonoBehaviour {
    /**
     * the creature that specifies the AI of the gameObject
     * turn the CharAI off and the other creature on
     * to change the behavior of the gameObject
     */
    public Creature m_creature;
    /**
     * whether or not the player has been seen by this creature
     */
    bool m_seen;
    /// <summary>
    /// AI stays idle until the creature has first been on screen, which keeps off-screen creatures
    /// still.
    /// </summary>
    public void Update()
    {
		//if the player has been seen
		//runs the creatures' update script
		//creature specifies AI behavior
        if(m_seen)
        {
            m_creature.AIUpdate();
        }
        else
        {
			//visibility of the renderer determines whether the creature has seen the player
            if(m_creature.rend.isVisible)
            {
                // m_seen never resets, so once seen the creature keeps running its AI even off
                // screen.
                m_seen = true;
            }
        }
    }
        
}
