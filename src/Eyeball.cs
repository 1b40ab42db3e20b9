using UnityEngine;

/// <summary>
/// Eyeball ignores gravity and attacks with a ray instead of contact.
/// </summary>
public class Eyeball : Creature {
	/**
	 * the height the ball floats at when on the ground
	 */
    public float m_floatingHeight;
    /**
     * the range of distances about the floating height which it floats
     */
	public float m_heightRange;
	/**
	 * the speed at which the ball floats.
	 */
	public float m_floatSpeed;
	/**
	 * determines direction of floating
	 */
    bool m_movingUp;

    /**sets movement to 0
     * makes the eyeball still
     */
    protected override Vector3 applyGravity(Vector3 movement, bool inAir)
    {
        // All carried movement is dropped each frame, so only the current step moves the eyeball.
        return Vector3.zero;
    }

    /**
	 * description of the eyeballs attack. Shoots a ray
	 * that kills anything but a rat
     */
    public override void Attack()
    {
        //declaring the ray
        Ray ray = new Ray(transform.position,transform.forward);
        // The ray starts at this object and follows its forward axis for up to 10 units.
        RaycastHit hit;
        if(Physics.Raycast(ray,out hit,10))
        {
            GameObject go = hit.collider.gameObject;
            //ensuring we hit a creature
            CharAI cai = go.GetComponent<CharAI>();
            if(cai!=null)
            {
                //ensuring we didn't hit a rat
                if (cai.m_creature.m_Form != "Rat")
                {
                    Destroy(cai.transform.parent.gameObject);
                }
            }            
        }
    }
}
