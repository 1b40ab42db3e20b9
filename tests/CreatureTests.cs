using System;
using System.IO;
using UnityEngine;
using Xunit;

public class CreatureTests : SceneTest
{
    static float Distance(Creature c) => (c.transform.position - PlayerControls.PlayerLoc.position).sqrMagnitude;

    [Fact]
    public void AiWaitsUntilSeenThenWandersForGood()
    {
        Level.Player(new Vector3(50, 0, 0));
        Creature rat = Level.Creature("Rat", Vector3.zero);
        Hold(5);
        Assert.Equal(Vector3.zero, rat.transform.position);
        rat.rend.isVisible = true;
        Hold(11);
        Assert.Equal(1, rat.transform.position.z, 3);
        rat.rend.isVisible = false;
        Hold(10);
        Assert.Equal(2, rat.transform.position.z, 3);
    }

    // The Rat beats the Eyeball player and chases it; the Cat fears it and flees at its own speed.
    [Fact]
    public void InRangeItChasesTheFormItBeatsAndFleesTheFormItFears()
    {
        foreach ((string form, float min, float max) in new[] { ("Rat", 0f, 12f), ("Cat", 40f, 64f) })
        {
            Application.LoadLevel("Test");
            Level.Player(new Vector3(5, 0, 0));
            Creature c = Level.Creature(form, Vector3.zero);
            c.rend.isVisible = true;
            Hold(20);
            Assert.InRange(Distance(c), min, max);
        }
    }

    [Theory]
    [InlineData(2, false, 2, true, true)]   // a beaten player loses one health and changes form
    [InlineData(0, false, 3, false, true)]  // a feared player kills the creature and changes form
    [InlineData(0, true, 3, false, false)]  // ... unless attacking
    [InlineData(1, false, 3, true, true)]   // a neutral touch changes the form
    public void TouchOutcomes(int form, bool attacking, int health, bool creatureLives, bool formChanges)
    {
        PlayerControls p = Level.Player(new Vector3(0, 0, 0.5f), form);
        Creature before = p.m_creature;
        Creature rat = Level.Creature("Rat", Vector3.zero);
        rat.rend.isVisible = true;
        Hold(2, attacking ? new[] { KeyCode.Space } : new KeyCode[0]);
        Assert.Equal(health, p.m_health);
        Assert.Equal(creatureLives, Engine.scene.Contains(rat.gameObject));
        Assert.Equal(creatureLives, Engine.scene.Contains(rat.transform.parent.gameObject));
        Assert.Equal(formChanges, p.m_creature != before);
    }

    [Fact]
    public void AttackReachIsADistance()
    {
        PlayerControls p = Level.Player(new Vector3(0, 0, 2.5f));
        Creature rat = Level.Creature("Rat", Vector3.zero);
        rat.m_AttackReach = 3;
        rat.rend.isVisible = true;
        Hold(2);
        Assert.Equal(2, p.m_health);
    }

    [Fact]
    public void AChasingCatJumpsAndLandsAgain()
    {
        Level.Player(new Vector3(0, 0, 7.5f), 1);
        Creature cat = Level.Creature("Cat", Vector3.zero);
        cat.rend.isVisible = true;
        bool rose = false, landed = false;
        for (int i = 0; i < 12 && !landed; i++)
        {
            Hold(1);
            rose |= cat.transform.position.y > 0;
            landed = rose && cat.transform.position.y == 0;
        }
        Assert.True(landed);
    }

    [Fact]
    public void TheRatJumpsFromTheGroundFallsWithoutCarryAndStopsDead()
    {
        Transform rat = Level.Player(Vector3.zero, 1).transform;
        Hold(2);
        Hold(1, KeyCode.Space);
        Assert.Equal(0.3f, rat.position.y, 3);
        Hold(1);
        Assert.Equal(0.3f - 9.81f * 0.02f, rat.position.y, 3);
        Hold(1, KeyCode.Space, KeyCode.W);
        Assert.Equal(0, rat.position.y);
        Vector3 landed = rat.position;
        Hold(3);
        Assert.Equal(landed, rat.position);
    }

    [Fact]
    public void TheEyeballsRayKillsAnythingButARatAndItDoesNotFall()
    {
        foreach ((string form, bool killed) in new[] { ("Cat", true), ("Rat", false) })
        {
            Application.LoadLevel("Test");
            Transform eyeball = Level.Player(new Vector3(0, 1, 0)).transform;
            Creature target = Level.Creature(form, new Vector3(0, 1, 5));
            Hold(3, KeyCode.Space);
            Assert.Equal(killed, !Engine.scene.Contains(target.gameObject));
            Assert.Equal(1, eyeball.position.y);
        }
    }

    [Fact]
    public void ACollisionLogsHitAndTheOtherCollidersName()
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Level.Player(new Vector3(50, 0, 0));
        Level.Creature("Rat", Vector3.zero).rend.isVisible = true;
        Level.Obj("Wall", new Vector3(0, 0, 2)).AddComponent<Collider>();
        Hold(20);
        Console.SetOut(console);
        Assert.Contains("hitWall", log.ToString());
    }
}
