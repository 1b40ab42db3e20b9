using UnityEngine;

/// <summary>
/// Mouse drops carried movement on landing and while falling.
/// </summary>
public class Mouse : Creature {
    protected override Vector3 applyGravity(Vector3 movement, bool inAir)
    {
        //if the mouse is not on the ground, it falls normally
        if(inAir)
        {
            // The previous movement is discarded, so a falling mouse keeps only one frame of
            // gravity and no horizontal carry.
            return Physics.gravity * Time.deltaTime;
        }
        else
        {
            //if the m_isJumping flag is set the creature rapidly
            //moves upward achieving an upward jump pattern
            if (m_isJumping)
            {
                // Jump speed is applied once, the same as in Cat.
                movement.y = m_jumpSpeed;
                m_isJumping = false;
                return movement;
            }
            //if the mouse is grounded it stays grounded
            m_attacking = false;
                // Standing still zeroes carried movement, so a grounded mouse does not slide.
                return Vector3.zero;
        }
    }
    public override void Attack()
    {
        //causes the creature to attack and to jump
        m_attacking = true;
        //sets the creature to jump the next frame
        //ensures it i s only grounded the first frame
        if (m_char.isGrounded)
        {
            // Queues a jump only when grounded.
            m_isJumping = true;
        }
    }
}
