using System.Collections.Generic;
using UnityEngine;

// Builds in code what the level's scene holds, with the scripts' fields set as the editor sets them.
public static class Level
{
    public static GameObject Obj(string name, Vector3 at, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.position = at;
        go.transform.parent = parent;
        return go;
    }

    // Each form beats the next and fears the one before: Cat beats Rat, Rat beats Eyeball, Eyeball beats Cat.
    static T Setup<T>(T c, string form) where T : Creature
    {
        string[] forms = { "Cat", "Rat", "Eyeball" };
        int i = System.Array.IndexOf(forms, form);
        c.m_Form = form;
        c.m_beat = new List<string> { forms[(i + 1) % 3] };
        c.m_fear = new List<string> { forms[(i + 2) % 3] };
        c.m_speed = 5;
        c.m_turnSpeed = 6;
        c.m_jumpSpeed = 0.3f;
        c.m_range = 8;
        c.m_AttackReach = 1;
        c.m_minWanderDirLen = 1;
        c.m_maxWanderDirLen = 3;
        return c;
    }

    static T Inactive<T>(string name, Vector3 at, Transform parent = null) where T : Component, new()
    {
        GameObject go = Obj(name, at, parent);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    // The player, tagged "Player", with its forms Cat, Rat and Eyeball as prefabs, starting as m_CreatureList[form].
    public static PlayerControls Player(Vector3 at, int form = 2)
    {
        GameObject go = Obj("Player", at);
        go.tag = "Player";
        CharacterController cc = go.AddComponent<CharacterController>();
        PlayerControls p = go.AddComponent<PlayerControls>();
        p.m_health = 3;
        p.m_minTime = 3;
        p.m_maxTime = 6;
        p.m_CreatureList = new Creature[]
        {
            Setup(Inactive<Cat>("Cat", at), "Cat"), Setup(Inactive<Mouse>("Rat", at), "Rat"), Setup(Inactive<Eyeball>("Eyeball", at), "Eyeball")
        };
        p.m_ParticleControl = go.AddComponent<Transfparticle>();
        p.m_ParticleControl.m_fadeTime = 1;
        p.m_ParticleControl.m_effects = new[] { Inactive<ParticleSystem>("Sparks", at, go.transform), Inactive<ParticleSystem>("Smoke", at, go.transform) };
        p.m_creature = (Creature)Object.Instantiate(p.m_CreatureList[form], at, go.transform.rotation);
        p.m_creature.transform.parent = go.transform;
        p.m_creature.m_char = cc;
        p.m_Form = p.m_creature.m_Form;
        return p;
    }
}
