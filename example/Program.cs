using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start: plays the level in the engine stand-in, doing the host's part. Each argument is a step
// KEY:FRAMES (keys W, A, S, D, Up, Down, Left, Right, Space; "-" holds none) that holds the key for
// that many frames; after it a line tells the frame count, and the player's position, form, health and
// time to transform as the HUD's sliders hold them.
public static class Program
{
    public static void Main(string[] args)
    {
        string scene = Application.loadedLevelName = "Level";
        (PlayerControls player, GUI hud, Renderer[] heads) = Level.Build();
        int frame = 0;
        foreach (string step in args)
        {
            string[] parts = step.Split(':');
            string key = parts[0].Length > 1 && parts[0] != "Space" ? parts[0] + "Arrow" : parts[0];
            if (parts.Length != 2 || !int.TryParse(parts[1], out int frames) || frames < 0
                || parts[0] != "-" && !Enum.GetNames<KeyCode>().Contains(key))
            {
                Console.WriteLine($"skipped the malformed step '{step}'");
                continue;
            }
            Input.held.Clear();
            if (parts[0] != "-") Input.held.Add(Enum.Parse<KeyCode>(key));
            for (int i = 0; i < frames; i++, frame++)
            {
                // The camera follows the player and sees what is within 10 units of it.
                foreach (Renderer head in heads)
                    head.isVisible = (head.transform.position - player.transform.position).sqrMagnitude < 100;
                Engine.Frame();
                if (Application.loadedLevelName == scene) continue;
                scene = Application.loadedLevelName;
                Console.WriteLine($"frame {frame + 1}: scene {scene}");
                if (scene != "Achievements") return;
                DisplayAchiev screen = Level.Screen(Level.Pickup);
                Engine.Frame();
                frame++;
                foreach (Text caption in screen.m_achieveCaps.Where(c => c.enabled)) Console.WriteLine(caption.text);
            }
            Console.WriteLine(scene != "Level" ? $"frame {frame}: scene {scene}" : $"frame {frame}: position {player.transform.position}, "
                + $"form {player.m_Form}, health {hud.HealthBar.value}, time to transform {hud.TSlider.value:0.00}");
        }
    }
}
