using UnityEngine;

/// <summary>
/// The player, with static access for creatures and UI; the current form is a child Creature
/// replaced by change().
/// </summary>
public class PlayerControls : MonoBehaviour {
    /**
     * the farthest from transform time
     */
	public float m_maxTime;
    /**
     * the shorest time until they transform
     * number of seconds until the player changes
     * forms
     */
    public float m_minTime;
    /**
     * the creature object the player is currently playing as
     * public for debug purposes, descriptions
     */
    public Creature m_creature;
    /**
     * the available creatures the player can become
     */
    public Creature [] m_CreatureList;
    /**
     * particle controller object for transformation visuals
     */
    public Transfparticle m_ParticleControl;
    /**
     * name of form creature is in
     * public for debug purposes, descriptions
     */
    public string m_Form;
    /**
     * time left on the clock, counts down
     */
    public float m_timeToTransform;
    /**
     * the movement that the character controller moves by 
     * each frame
     */
    public Vector3 m_movement;

    /**the amount of health the player has
     * the fully filled health bar is the max health value and an empty
     * health bar is the minimum.
     * */
    public int m_health;

    /**
     * the reference to the character controller this script controls
     */
    private CharacterController m_cc;
    /**
     * the player's transform information
     */
    private Transform m_trans;

    /**
     * the player's transform static for public use
     */
    private static Transform sm_playerLoc;
    /**
     * the player's script static for public use
     */
    private static PlayerControls sm_playerCon;
    
    /**
     * the player's last creature for creating the transformation
     */
    private int m_lastIndex=2;
    /**
     * what the player's transform is
     */
    public static Transform PlayerLoc
    {
        // Null until Start runs, so creatures reading it earlier throw.
        get{return sm_playerLoc;}
    }
    /**
     * who the player's script is
     */
    public static PlayerControls PlayerControl
    {
        get{return sm_playerCon;}
    }

    /**
     * tells the particle controller that the new creature
     * has been created so the transformation visuals can end
     */
    public static void FinishTransform()
    {
        // Guard needed because creatures in the scene can start before the player sets
        // sm_playerCon.
        if (sm_playerCon != null)
        {
            sm_playerCon.m_ParticleControl.End();
        }
    }
    
	// Use this for initialization
	
    /**
     * sets the player's transform, script for static access,
     * sets the default time until transform
     * links the player's character controller for access.
     */
	void Start () {
        m_cc = gameObject.GetComponent<CharacterController>();
	    m_trans = gameObject.transform;
	    // The first change comes after a random time between min and max seconds.
	    m_timeToTransform = Random.Range(m_minTime,m_maxTime);

        sm_playerLoc = m_trans;
        // Only one player is expected; a later instance would replace these statics.
        sm_playerCon = this;
	}
	
	/**
     * controls the player's movement
     * and transforms the player when the time runs out
     */
	void Update () {
        if (m_timeToTransform < 0)
        {
            // Changing here resets the timer before the subtraction below.
            change();
        }
        Vector3 dir = Vector3.zero;
        m_timeToTransform -= Time.deltaTime;
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            m_trans.Rotate(m_trans.up,m_creature.m_turnSpeed * Time.deltaTime);
        }
        if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            m_trans.Rotate(m_trans.up, m_creature.m_turnSpeed * -Time.deltaTime);
        }
        if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            dir = m_trans.forward;
        }

        if(Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {
            // When both keys are held, backward wins since this runs last.
            dir = m_trans.forward*-1;
        }
        if(Input.GetKey(KeyCode.Space))
        {
            m_creature.Attack();
        }
        // The current form decides movement and gravity through ApplyMove.
        m_movement = m_creature.ApplyMove(m_movement ,dir,(!m_cc.isGrounded)); 
        m_cc.Move(m_movement);
	}
    /**
     * the action that changes the player form
     * begins the particle controller
     * resets the time until they transform
     * choose a new creature
     * destory old creature (to transform off attacking flags)
     * create new creature applying appropriate attributes.
     */
    public void change()
    {
        // Starts the effect; the new creature's Start calls FinishTransform to help end it.
        m_ParticleControl.Begin();
        m_timeToTransform = Random.Range(m_minTime, m_maxTime);
        int idx;
        // Never picks the same index twice running; a list of one item loops forever here.
        do
        {
            idx = Random.Range(0, m_CreatureList.Length);
        } while (idx == m_lastIndex);
        // m_lastIndex starts at 2, so the first change avoids index 2.
        m_lastIndex = idx;
        // Destroying the old form clears its attacking and jump flags with it.
        Destroy(m_creature.gameObject);
        Creature c = (Creature)Instantiate(m_CreatureList[idx], m_trans.position, m_trans.rotation);
        c.transform.parent = m_trans;
        // The new form shares the player's controller, so its moves and isGrounded refer to the
        // player.
        c.m_char = m_cc;
        m_creature = c;
        m_Form = c.m_Form;
    }
}
