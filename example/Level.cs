using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Builds in code what the level's scene holds, with the scripts' fields set as the editor sets them.
public static class Level
{
    // The name the level's pickup counts under.
    public const string Pickup = "Level1";

    // The level, with the player at the origin facing +z: the pickup at z 3 and the exit to the scene
    // "Achievements" at z 8 straight ahead, the pit 4 to the right with its bounce point 4 behind, a pair
    // of teleporters 4 and 20 to the left, and a creature of each kind 15 or more away.
    public static (PlayerControls, GUI, Renderer[]) Build()
    {
        PlayerControls player = Player(Vector3.zero);
        GUI hud = Hud();
        Trigger<Achievements>("Pickup", new Vector3(0, 0, 3)).m_AchievementName = Pickup;
        Trigger<SceneChanger>("Exit", new Vector3(0, 0, 8)).m_nextScene = "Achievements";
        Trigger<Hole>("Pit", new Vector3(4, 0, 0)).m_BouncePoint = Obj("Bounce point", new Vector3(0, 0, -4));
        Teleporter near = Trigger<Teleporter>("Teleporter", new Vector3(-4, 0, 0));
        Teleporter far = Trigger<Teleporter>("Teleporter", new Vector3(-20, 0, 0));
        near.m_out = far;
        far.m_out = near;
        Renderer[] heads =
        {
            Creature("Cat", new Vector3(15, 0, 15)).rend, Creature("Rat", new Vector3(-15, 0, 15)).rend, Creature("Eyeball", new Vector3(0, 0, -15)).rend
        };
        return (player, hud, heads);
    }

    public static GameObject Obj(string name, Vector3 at = default, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.position = at;
        go.transform.parent = parent;
        return go;
    }

    static readonly string[] forms = { "Cat", "Rat", "Eyeball" };

    // The form's script on go. Each form beats the next and fears the one before: Cat beats Rat, Rat
    // beats Eyeball, Eyeball beats Cat.
    static Creature Form(GameObject go, string form)
    {
        Creature c = form == "Cat" ? go.AddComponent<Cat>() : form == "Rat" ? go.AddComponent<Mouse>() : go.AddComponent<Eyeball>();
        int i = System.Array.IndexOf(forms, form);
        c.m_Form = form;
        c.m_beat = new List<string> { forms[(i + 1) % 3] };
        c.m_fear = new List<string> { forms[(i + 2) % 3] };
        c.m_speed = 5;
        c.m_turnSpeed = 300;
        c.m_jumpSpeed = 0.3f;
        c.m_range = 8;
        c.m_AttackReach = 1;
        c.m_minWanderDirLen = 1;
        c.m_maxWanderDirLen = 3;
        return c;
    }

    static GameObject Inactive(string name, Vector3 at, Transform parent = null)
    {
        GameObject go = Obj(name, at, parent);
        go.SetActive(false);
        return go;
    }

    // The player, tagged "Player", with its forms Cat, Rat and Eyeball as prefabs, starting as m_CreatureList[form].
    public static PlayerControls Player(Vector3 at, int form = 2)
    {
        GameObject go = Obj("Player", at);
        go.tag = "Player";
        CharacterController cc = go.AddComponent<CharacterController>();
        PlayerControls p = go.AddComponent<PlayerControls>();
        p.m_health = 3;
        p.m_minTime = 4;
        p.m_maxTime = 5;
        p.m_CreatureList = System.Array.ConvertAll(forms, f => Form(Inactive(f, at), f));
        p.m_ParticleControl = go.AddComponent<Transfparticle>();
        p.m_ParticleControl.m_fadeTime = 1;
        p.m_ParticleControl.m_effects = new[]
        {
            Inactive("Sparks", at, go.transform).AddComponent<ParticleSystem>(), Inactive("Smoke", at, go.transform).AddComponent<ParticleSystem>()
        };
        p.m_creature = (Creature)Object.Instantiate(p.m_CreatureList[form], at, go.transform.rotation);
        p.m_creature.transform.parent = go.transform;
        p.m_creature.m_char = cc;
        p.m_Form = p.m_creature.m_Form;
        return p;
    }

    // A creature as the scene holds it: under a parent, the body with the form's script, its controller
    // and CharAI; on the body a head with the renderer, and on the head the control point.
    public static Creature Creature(string form, Vector3 at)
    {
        GameObject body = Obj(form, at, Obj(form + " group", at).transform);
        Creature c = Form(body, form);
        c.m_char = body.AddComponent<CharacterController>();
        body.AddComponent<CharAI>().m_creature = c;
        GameObject head = Obj("Head", at, body.transform);
        c.rend = head.AddComponent<Renderer>();
        c.control = Obj("Control", at, head.transform).transform;
        return c;
    }

    // A trigger sphere with the script T.
    public static T Trigger<T>(string name, Vector3 at) where T : MonoBehaviour, new()
    {
        GameObject go = Obj(name, at);
        go.AddComponent<Collider>().isTrigger = true;
        return go.AddComponent<T>();
    }

    // The HUD with its sliders for the time to transform and the health.
    public static GUI Hud()
    {
        GUI hud = Obj("HUD").AddComponent<GUI>();
        hud.TSlider = Obj("Time to transform").AddComponent<Slider>();
        hud.HealthBar = Obj("Health").AddComponent<Slider>();
        return hud;
    }

    // The achievements screen: a caption and a picture for each name.
    public static DisplayAchiev Screen(params string[] names)
    {
        DisplayAchiev screen = Obj("Achievements").AddComponent<DisplayAchiev>();
        screen.m_possibleAchievements = names;
        screen.m_achieveCaps = System.Array.ConvertAll(names, n => Obj(n + " caption").AddComponent<Text>());
        screen.m_achievePics = System.Array.ConvertAll(names, n => Obj(n + " picture"));
        return screen;
    }
}
