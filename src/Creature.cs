using UnityEngine;
using System.Collections.Generic;
/**
 * the parent class implements most of the simple behavior
 * that each creature exhibits.go wandering, responding to player, etc
 * if a creature needs anything more custom than that it 
 * overwrites the respective method
 */
public abstract class Creature : MonoBehaviour {
    /// <summary>
    /// Holds the current response, AttackPlayer or Run, so it can be replayed every frame while the
    /// creature is busy.
    /// </summary>
    protected delegate void Action();
	/**
	 * The distance that the creature needs to the player
	 * before it deals damage
	 */
    public float m_AttackReach;
	/**
	 * determines what form the creature acts like according to the player
	 */
    public string m_Form;
    /**
     * speed the creature moves when attacking
     */
    public float m_speed;
    /**
     * turn speed is the speed the creature turns when
     * the player is attacking
     */
	public float m_turnSpeed;
	/**
     * speed in the y axis the creature jumps
     */
	public float m_jumpSpeed;
	/**
	 * refernce to the attached gameObject
	 */
    public GameObject m_go;
    /**
     * the attached character controller
     */
    public CharacterController m_char;
    /**
	 * the movement variable the character controller moves the character by every frame
	 */
    public Vector3 m_movement;
    /**
     * the renderer attached to the creature's head
     */
    public Renderer rend;

    /**
	 *range from which the creatures will start responds
     */
    public float m_range;
    /**
	 * max and min length in seconds creature spends wandering in one direction
     */
	public float m_maxWanderDirLen, m_minWanderDirLen;
	/**
	 * the emptygameObject attached to the creatures head
	 * the point is used to determine which way the creature
	 * moves and what the creature looks at while wandering
	 */
    public Transform control;
    /**
	 * lists that define which forms a creaure fears and which
	 * forms it will attack
     */
    public List<string> m_beat,m_fear;

    /**
     * var governing paremters of the random direction
     */
	private float m_wanderTime; 
    /**
     * determines whether or not the creature is attacking the player
     */
    protected bool m_attacking;
    /**
     * determines whether the creature briefly jumps
     */
	protected bool m_isJumping;

    /**
     * activity refers to which respond script is being used.
     */
    protected Action m_activity;

    /**
     * the abstract attack method shared across all creatures
     */
    public abstract void Attack();
    /**
     * applies gravity to the movement of the creature.
     */
    protected abstract Vector3 applyGravity(Vector3 movement, bool inAir);
    /// <summary>
    /// While true the creature picks a response from range each frame; while false it repeats
    /// m_activity.
    /// </summary>
    private bool m_bored=true;
    /**
     * the response when the player enters within the m_range.
     * declares what activity the creature engages in
     * and calls it
     */
    protected virtual void Respond()
    {
        //beat the player, attack player
        if (m_beat.Contains(PlayerControls.PlayerControl.m_Form))
        {
            // m_activity is set before the call because AttackPlayer may clear m_bored, after
            // which AIUpdate replays m_activity directly.
            m_activity = AttackPlayer;
            AttackPlayer();
        }
        //fear the player, run away from player
        else if (m_fear.Contains(PlayerControls.PlayerControl.m_Form))
        {
            m_activity = Run;
            Run();
        }
        //no reason to respond so wander
        else
        {
            // When the form is neither beaten nor feared, no activity is stored and m_bored stays
            // as it was.
            Wander();
        }
    
    }
	// Use this for initialization
	public virtual void Start () {
        // Each spawned creature, including the player's new form, signals the particle controller;
        // End needs two such calls or timer passes before turning off.
        PlayerControls.FinishTransform();
	    // The first wander leg lasts between the min and max seconds set in the inspector.
	    m_wanderTime = Random.Range(m_minWanderDirLen,m_maxWanderDirLen);
	}
    /**
     * the default behavior when the creature does nothing else
     */
	protected void Wander()
	{
        //if the wanderTime is up, pick a new direction to move
        if (m_wanderTime<0)
        {
            // A new leg starts here but the creature does not move on this frame.
            m_wanderTime = Random.Range(m_minWanderDirLen, m_maxWanderDirLen);
            // Turns the heading by up to 60 degrees either way, so wandering drifts rather than
            // reverses.
            control.Rotate(control.up, Random.Range(-60f, 60f));
        }
        //otherwise keep moving
        else
        {
            // The third argument is true when airborne, so gravity applies while falling.
            m_movement = ApplyMove(m_movement,control.forward,(!m_char.isGrounded));
            m_char.Move(m_movement);
            m_wanderTime -= Time.deltaTime;
        }
	}

    /**
     * the overarching behavior of the creature
     * monitors the player's distance from the creature
     * and acts accordingly
     */
    public void AIUpdate()
    {
        // Squared distance avoids a square root; compare it with squared ranges, for example range
        // 5 gives 25.
        float sqrDist = (PlayerControls.PlayerLoc.position - transform.position).sqrMagnitude;
        //acting normally
        if(m_bored)
        {
            if(sqrDist<m_range*m_range)
            {
                Respond();
            }
            else
            {
                Wander();
            }
        }
        //actively doing stuff. (will run away, attack etc.)
        else
        {
            // m_activity is only assigned in Respond, and AttackPlayer or Run set m_bored false,
            // so it is set whenever this runs.
            m_activity();            
        }
        //once the player gets out of range and the creature
        //is being chased, stop chasing
        if(sqrDist > m_range*m_range && m_fear.Contains(PlayerControls.PlayerControl.m_Form))
        {
            m_bored = true;
        }
        //if the player is within attacking range, do whatever 
        //attacking the creature serves
        if(sqrDist < m_AttackReach*m_AttackReach)
        {
            //damages the player, resets attacking vars
            //if the creature attacked before, can attack
            //again next time
            if(m_beat.Contains(PlayerControls.PlayerControl.m_Form))
            {
                // Touch damage costs one health and also forces an immediate form change, which
                // resets the transform timer.
                PlayerControls.PlayerControl.m_health= PlayerControls.PlayerControl.m_health-1;
                PlayerControls.PlayerControl.change();
            }
            else if(m_fear.Contains(PlayerControls.PlayerControl.m_Form))
            {
                //if the player is attacking, dies,
                //else dies and the player transforms
                if (PlayerControls.PlayerControl.m_creature.m_attacking)
                {
                    // Destroys the parent, so each creature must sit under a parent object or this
                    // throws.
                    Destroy(transform.parent.gameObject);
                }
                else
                {
                    Destroy(transform.parent.gameObject);
                    PlayerControls.PlayerControl.change();
                }
            }
            else
            {
                // Touching a neutral creature forces a form change without damage.
                PlayerControls.PlayerControl.change();
            }
            
        }
    }
    /**
     * attack player spcifies what the creature does if the player
     * can beat it.go attack, beat the player, follow the player rather
     * then fleeing.
     */
    public virtual void AttackPlayer()
    {
        // Rechecking the form each frame lets the creature drop the chase when the player changes
        // form.
        if (m_beat.Contains(PlayerControls.PlayerControl.m_Form))
        {
            m_bored = false;
        }
        else
        {
            m_bored = true;
            return;
        }
        control.LookAt(PlayerControls.PlayerLoc);
        Attack();
        m_movement = ApplyMove(m_movement,control.forward,!m_char.isGrounded);
        m_char.Move(m_movement);
    }
    /**
     * action that declares the creature running
     * from the player (only activates when the creautre fears
     * the player)
     */
    protected virtual void Run()
    {
        if (m_fear.Contains(PlayerControls.PlayerControl.m_Form))
        {
            m_bored = false;
        }
        else
        {
            m_bored = true;
            return;
        }
        //the vector facing the opposite direction of the player
        Vector3 repulsionVec = control.position - PlayerControls.PlayerLoc.position;
        //the creature looks in that direction
        control.LookAt(control.position+repulsionVec);
        //creature moves in that direction
        m_movement = ApplyMove(m_movement, control.forward, !m_char.isGrounded);
        m_char.Move(m_movement);
        
    }
    /**
     * move the creature in the specified direction
     */
    public virtual Vector3 ApplyMove(Vector3 start, Vector3 dir, bool inAir)
    {
        // Scales speed by frame time, so m_speed is in units per second.
        dir = dir * m_speed * Time.deltaTime;
        // Gravity works on the carried movement, so vertical velocity builds across frames before
        // the new step is added.
        start = applyGravity(start,inAir);
        return dir + start;
    }   

    public void OnCollisionEnter(Collision other)
    {
        // Logs every collision each time one occurs.
        Debug.Log("hit" + other.collider.name); 
    }
	/**
	 * never used method to just move the creatures randomly around 
	 */
    protected void wander()
    {
    }
}
