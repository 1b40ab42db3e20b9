using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void TheHudShowsTimeAndHealthAndNoHealthLoadsLoose()
    {
        PlayerControls p = Level.Player(Vector3.zero);
        GUI hud = Level.Hud();
        Hold(1);
        Assert.Equal(p.m_timeToTransform, hud.TSlider.value);
        Assert.Equal(3, hud.HealthBar.value);
        p.m_health = 1;
        Hold(1);
        Assert.Equal("Test", Application.loadedLevelName);
        p.m_health = 0;
        Hold(1);
        Assert.Equal("Loose", Application.loadedLevelName);
    }

    [Fact]
    public void EachPickupByThePlayerAddsOneToTheSavedCount()
    {
        File.Delete("PlayerPrefs.txt");
        for (int count = 1; count <= 2; count++)
        {
            Application.LoadLevel("Test");
            Level.Player(Vector3.zero);
            Achievements pickup = Level.Trigger<Achievements>("Pickup", new Vector3(0, 0, 1.5f));
            pickup.m_AchievementName = "Level1";
            Hold(8, KeyCode.W);
            Assert.Equal(count, PlayerPrefs.GetInt("Level1"));
            Assert.DoesNotContain(pickup.gameObject, Engine.scene);
        }

        Application.LoadLevel("Test");
        Level.Player(new Vector3(50, 0, 0));
        Level.Trigger<Achievements>("Pickup", new Vector3(0, 0, 1.5f)).m_AchievementName = "Level1";
        Level.Creature("Rat", Vector3.zero).rend.isVisible = true;
        Hold(15);
        Assert.Equal(2, PlayerPrefs.GetInt("Level1"));
    }

    [Fact]
    public void TheScreenShowsOnlyNamesWithACount()
    {
        File.Delete("PlayerPrefs.txt");
        PlayerPrefs.SetInt("Three", 3);
        PlayerPrefs.SetInt("Zero", 0);
        DisplayAchiev screen = Level.Screen("Three", "Zero", "Missing");
        screen.m_achievePics[0].SetActive(false);
        Hold(1);
        Assert.Equal(new[] { true, false, false }, screen.m_achievePics.Select(p => p.activeSelf));
        Assert.Equal(new[] { true, false, false }, screen.m_achieveCaps.Select(c => c.enabled));
        Assert.Equal("Got:3", screen.m_achieveCaps[0].text);
    }

    [Fact]
    public void APitSendsAllButTheEyeballToTheBouncePoint()
    {
        foreach ((int form, bool bounced) in new[] { (0, true), (1, true), (2, false) })
        {
            Application.LoadLevel("Test");
            Transform player = Level.Player(Vector3.zero, form).transform;
            Level.Trigger<Hole>("Hole", new Vector3(0, 0, 1.5f)).m_BouncePoint = Level.Obj("Bounce point", new Vector3(10, 0, -10));
            Hold(8, KeyCode.W);
            Assert.Equal(bounced, player.position.x == 10);
        }
    }

    [Fact]
    public void ATeleporterSendsARatToItsPairWhichWaitsUntilTheRatHasLeftIt()
    {
        Transform rat = Teleporters(1);
        Hold(8, KeyCode.W);
        Assert.Equal(10, rat.position.x);
        Hold(3);
        Assert.Equal(10, rat.position.x);
        Hold(12, KeyCode.W);
        Hold(12, KeyCode.S);
        Assert.Equal(0, rat.position.x);

        Application.LoadLevel("Test");
        Transform cat = Teleporters(0);
        Hold(8, KeyCode.W);
        Assert.Equal(0, cat.position.x);
    }

    static Transform Teleporters(int form)
    {
        Transform player = Level.Player(Vector3.zero, form).transform;
        Teleporter a = Level.Trigger<Teleporter>("A", new Vector3(0, 0, 1.5f)), b = Level.Trigger<Teleporter>("B", new Vector3(10, 0, 1.5f));
        a.m_out = b;
        b.m_out = a;
        return player;
    }

    [Fact]
    public void AnExitLoadsItsNextSceneAndChangeSceneLoadsTheNamedOne()
    {
        Level.Player(Vector3.zero);
        SceneChanger exit = Level.Trigger<SceneChanger>("Exit", new Vector3(0, 0, 1.5f));
        exit.m_nextScene = "Achievements";
        Hold(8, KeyCode.W);
        Assert.Equal("Achievements", Application.loadedLevelName);
        exit.ChangeScene("Menu");
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
