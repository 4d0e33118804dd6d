// The engine's part: what Unity's scene file holds (the objects the scripts look up, with their
// fields, and the prefabs they instantiate, with blank placeholder sprites), and the frames it runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class GameScene
{
    public static GameObject orange, camera, fog, clearer;
    public static List<GameObject> trees, clutter;

    public static void Build(int seed = 0)
    {
        Engine.Reset(seed);
        camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        var board = camera.AddComponent<SoundBoard>();
        board.sounder = camera;
        board.sounds = Enumerable.Range(0, 17).Select(i => new AudioClip("sound " + i)).ToList();
        board.volume = Enumerable.Range(0, 17).Select(i => 0.5f + i / 40f).ToList();

        orange = new GameObject("orange");
        orange.AddComponent<SpriteSwapControler>();
        var items = orange.AddComponent<SpecialItems>();
        items.items = new List<GameObject> { camera };
        items.chances = new List<float> { 0.5f };
        items.maxStuck = new List<int> { 1 };

        trees = new List<GameObject>();
        for (int i = 0; i < 2; i++)
        {
            var tree = Sprite("tree", "summer tree", new Vector3(-5 + 2 * i, 3));
            tree.AddComponent<SpriteSwaper>().spritePref = new Sprite("winter tree");
            trees.Add(tree);
        }

        // the clearing's box overlaps the bush, the rock and the chest; the far bush stands outside it
        clearer = Body("space clearer", "Untagged", new Vector3(20, 0), new Vector2(4, 4));
        clearer.AddComponent<SpeaceClear>().saveList = new List<string> { "item" };
        clutter = new List<GameObject>
        {
            Body("bush", "bush", new Vector3(20, 0), new Vector2(1, 1)),
            Body("rock", "rock", new Vector3(21, 1), new Vector2(1, 1)),
            Body("chest", "item", new Vector3(19, -1), new Vector2(1, 1)),
            Body("far bush", "bush", new Vector3(30, 0), new Vector2(1, 1)),
        };

        fog = Sprite("fog", "fog", new Vector3(0, -3));
        fog.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        fog.AddComponent<SlowlyApear>().speed = 0.5f;
    }

    static GameObject Sprite(string name, string sprite, Vector3 position)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
        return go;
    }

    static GameObject Body(string name, string tag, Vector3 position, Vector2 size)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = position;
        go.AddComponent<BoxCollider2D>().size = size;
        return go;
    }

    // one line a frame: key names (G, H, J, Alpha1..Alpha4), `mouse X Y`, `down`, `up`, `Axis=value`;
    // `wait N` runs N frames with no input; `seed N` seeds Random
    public static void Play(params string[] lines)
    {
        foreach (var line in lines)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "seed") { UnityEngine.Random.InitState(int.Parse(words[1])); continue; }
            if (words.Length == 2 && words[0] == "wait") { for (int i = 0; i < int.Parse(words[1]); i++) Engine.Frame(); continue; }
            for (int i = 0; i < words.Length; i++)
            {
                if (words[i] == "mouse") Input.mousePosition = new Vector3(float.Parse(words[++i]), float.Parse(words[++i]));
                else if (words[i] == "down") Input.buttonsDown.Add(0);
                else if (words[i] == "up") Input.buttonsUp.Add(0);
                else if (words[i].Contains('=')) Input.axes[words[i].Split('=')[0]] = float.Parse(words[i].Split('=')[1]);
                else Input.keysDown.Add(Enum.Parse<KeyCode>(words[i]));
            }
            Engine.Frame();
            Input.Clear();
        }
    }

    public static string Report()
    {
        var s = new StringBuilder();
        s.AppendLine($"time: {Time.time:0.0} s");
        s.AppendLine("trees: " + string.Join(", ", trees.Where(t => t).Select(t => t.GetComponent<SpriteRenderer>().sprite)));
        s.AppendLine("space clearer: " + (clearer ? "still clearing" : "gone"));
        s.AppendLine("left around the clearing: " + string.Join(", ", clutter.Where(o => o).Select(o => $"{o.name} ({o.tag})")));
        s.AppendLine($"fog: alpha {fog.GetComponent<SpriteRenderer>().color.a:0.##}");
        return s.ToString();
    }
}
