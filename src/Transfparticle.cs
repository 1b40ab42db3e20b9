using UnityEngine;

/// <summary>
/// Runs the transformation particles and turns them off after a fade time or matching End calls.
/// </summary>
public class Transfparticle : MonoBehaviour {
    /**
     * the array of particle systems to control
     */
	public ParticleSystem[] m_effects;
    /**
     * the time the particle is on for
     */	
	public float m_fadeTime;
    /**
     * internal counter for when the particle system turns off
     */
    private float m_countDown;
    /**
     * whether or not the particle system needs to be turned off
     * in the next frame
     */
    public bool m_end;

    /**
     * turns the attached particle systems on
     * and sets the timer accordingly
     */
    public void Begin()
    {
        m_countDown = m_fadeTime;
        m_end = false;
        foreach(ParticleSystem p in m_effects)
        {
            p.gameObject.SetActive(true);
        }
    }
    /**
     * triggers the end methods on the player and the particle system
     * both components need to wait 2 frames for the visuals to
     * sync up
     */
    public void End()
    {
        // Two signals are needed, from End or from the expired timer in any mix, before the
        // effects turn off.
        if (m_end)
        {
            turnOff();            
            m_end = false;
        }
        else
        {
            m_end = true;
        }
    }

    public void Update()
    {
        // After the timer runs out, this toggles m_end each frame, so turnOff repeats every other
        // frame until Begin runs again.
        if (m_countDown < 0)
        {
            if (m_end)
            {
                turnOff();
                m_end = false;
            }
            else
            {
                m_end = true;
            }
        }
        else
        {
            m_countDown -= Time.deltaTime;
        }
    }
    /**
     * actually removes the particle systems
     */
    private void turnOff()
    {
        foreach (ParticleSystem p in m_effects)
        {
            p.gameObject.SetActive(false);
        }
    }
}
