using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void KeysMoveAndTurnThePlayerAndSpaceMakesTheCatJump()
    {
        Transform player = Level.Player(Vector3.zero, 0).transform;
        Hold(10, KeyCode.W);
        Assert.InRange(player.position.z, 0.9f, 1.1f);
        Hold(15, KeyCode.D);
        Assert.Equal(1, player.forward.x, 3);
        Assert.Equal(0, player.position.y);
        Hold(1, KeyCode.Space);
        Assert.Equal(0.3f, player.position.y, 3);
    }

    [Fact]
    public void WhenTheCountdownEndsAnotherFormTakesOver()
    {
        PlayerControls p = Level.Player(new Vector3(1, 0, 2));
        p.m_minTime = 0.1f;
        p.m_maxTime = 0.2f;
        Creature eyeball = p.m_creature;
        Hold(1);
        Assert.InRange(p.m_timeToTransform, 0.08f, 0.18f);
        for (int i = 0; i < 11 && p.m_creature == eyeball; i++) Hold(1);

        Creature form = p.m_creature;
        Assert.Contains(form.m_Form, new[] { "Cat", "Rat" });
        Assert.Equal(form.m_Form, p.m_Form);
        Assert.DoesNotContain(eyeball.gameObject, Engine.scene);
        Assert.Same(p.transform, form.transform.parent);
        Assert.Same(p.GetComponent<CharacterController>(), form.m_char);
        Assert.All(p.m_ParticleControl.m_effects, e => Assert.True(e.gameObject.activeSelf));
        Hold(3, KeyCode.W);
        Assert.True(p.transform.position.z > 2.2f);
        Assert.Equal(0, (form.transform.position - p.transform.position).sqrMagnitude, 5);
    }

    // With min and max 0.11 s the forms change every 6 frames from frame 7. After each change the new
    // form's End is one signal and the fade timer running out the second; with a fade of 0.06 s the
    // timer has run out and signalled before the next change, which starts the count again. With a long
    // fade, a creature starting after the new form is the second End.
    [Fact]
    public void EffectsEndAfterTwoSignals()
    {
        PlayerControls p = Level.Player(Vector3.zero);
        p.m_minTime = p.m_maxTime = 0.11f;
        Transfparticle fx = p.m_ParticleControl;
        fx.m_fadeTime = 0.06f;
        Hold(6);
        for (int change = 0; change < 4; change++)
        {
            Hold(4);
            Assert.True(On(fx));
            Hold(1);
            Assert.False(On(fx));
            Hold(1);
        }

        fx.m_fadeTime = 10;
        Hold(2);
        Assert.True(On(fx));
        Level.Creature("Rat", new Vector3(50, 0, 0));
        Hold(1);
        Assert.False(On(fx));
    }

    static bool On(Transfparticle fx) => fx.m_effects.All(e => e.gameObject.activeSelf);
}
