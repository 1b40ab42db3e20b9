using UnityEngine;

/// <summary>
/// Cat jumps at its target and keeps horizontal movement while falling.
/// </summary>
public class Cat : Creature {
    /**
     * applies gravity and the jump to the cat's movement
     */
    protected override Vector3 applyGravity(Vector3 movement, bool inAir)
    {
        //if the cat is not on the ground, it falls normally
        if (inAir && !m_isJumping)
        {
            // Adds gravity to the previous movement, so fall speed grows each airborne frame.
            return movement + Physics.gravity * Time.deltaTime;
        }
        else
        {
            //if the m_isJumping flag is set the creature rapidly
            //moves upward achieving an upward jump pattern
            if (m_isJumping)
            {
                // The jump overwrites vertical speed once; m_isJumping is cleared so it isn't
                // applied again next frame.
                movement.y = m_jumpSpeed;
                m_isJumping = false;
                return movement;
            }
            //if the cat is grounded and not jumping it stops attacking
            m_attacking = false;
            // Scaling by deltaTime shrinks carried movement sharply on the ground, which acts as
            // friction.
            return movement*Time.deltaTime;
        }
    }
    /**
     * sets the creature to attack and sets the cat to jump
     */
    public override void Attack()
    {
        //causes the creature to attack and to jump
        m_attacking = true;
        //sets the creature to jump the next frame
        //ensures it i s only grounded the first frame
        if (m_char.isGrounded)
        {
            // A jump is only queued from the ground, so holding attack in the air does nothing.
            m_isJumping = true;
        }
    }
}
