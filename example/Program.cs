// The host's part, which the Unity scene and the player would do: builds the room in code with the
// real classes, then reads one command a line, plays its frames and prints the room's status.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    static Transform star;
    static raycasting eyes;
    static Light tv;
    static AudioSource music;

    /// <summary>
    /// Must run before Run; Engine.Reset drops any earlier room, so calling it again starts over.
    /// </summary>
    public static void Build()
    {
        Engine.Reset();
        intro title = new GameObject("game").AddComponent<intro>();
        title.seconds = 2;
        GameObject head = new GameObject("head");
        head.AddComponent<tryLook>();
        eyes = head.AddComponent<raycasting>();
        eyes.interactionDistance = 10;
        head.AddComponent<eyelids1>();
        string[] hidden = "hold bedhead bedlam endTitle endMusic credits1 credits2 credits3 credits4 thanks breatheHead breatheEnd".Split(' ');
        // Gives every public GameObject field of both scripts a fresh object named after the
        // field, with an Animation and an AudioSource, active unless its name is in hidden.
        foreach (object script in new object[] { title, eyes })
            foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
            {
                GameObject gameObject = new GameObject(field.Name);
                gameObject.AddComponent<Animation>();
                gameObject.AddComponent<AudioSource>();
                gameObject.SetActive(!hidden.Contains(field.Name));
                field.SetValue(script, gameObject);
            }
        // Must follow the loop, which is what fills daarn, hold, upLid and downLid.
        title.daarn.AddComponent<cooltitleEffect>();
        // hold starts hidden, and Step only starts scripts on live objects, so the executer's
        // 3-second wait begins when hold is first shown.
        title.hold.AddComponent<eventExecuter>().seconds = 3;
        eyes.eventExec = title.hold;
        eyes.topLid = title.upLid;
        eyes.botLid = title.downLid;
        Box(eyes.cabinetDoor, "cabDoor", new Vector3(-1.5f, -1, 4), new Vector3(-0.5f, 2, 5));
        Box(new GameObject("endTrigger"), "endTriga", new Vector3(2, -1, 3), new Vector3(4, 2, 4));
        tv = new GameObject("tv").AddComponent<Light>();
        tv.gameObject.AddComponent<tvFlicker>();
        music = new GameObject("music").AddComponent<AudioSource>();
        music.gameObject.AddComponent<pitchDecreaser>();
        star = new GameObject("star").AddComponent<starrotation>().transform;
    }

    static void Box(GameObject gameObject, string tag, Vector3 min, Vector3 max)
    {
        gameObject.tag = tag;
        gameObject.AddComponent<Collider>().bounds = new Bounds { min = min, max = max };
    }

    // space, escape, mouse DX DY: for one frame; wait SECONDS: frames at 50 a second; else one frame.
    public static void Run(string command)
    {
        string[] words = command.Split(' ');
        int frames = 1;
        // Step clears keys and axes after its frame, so this input lasts exactly one frame.
        if (words[0] == "space") Input.keysDown.Add(KeyCode.Space);
        else if (words[0] == "escape") Input.keysDown.Add(KeyCode.Escape);
        else if (words[0] == "mouse")
        {
            Input.axes["Mouse X"] = float.Parse(words[1]);
            Input.axes["Mouse Y"] = float.Parse(words[2]);
        }
        else if (words[0] == "wait") frames = (int)Math.Round(float.Parse(words[1]) * 50);
        for (int i = 0; i < frames && !Engine.quit; i++) Engine.Step(0.02f);
        // Pitch is printed negated, and the star's z is wrapped here with % 360; the tests look
        // values up by the word before them, so keep each word ahead of its value.
        Vector3 angles = eyes.transform.localEulerAngles;
        Console.WriteLine($"{Time.time:0.00} view {-angles.x:0} {angles.y:0} closes {eyes.loopCounter} tv {tv.range:0.00} " +
            $"music {music.pitch:0.00} star {star.eulerAngles.z % 360:0} cursor {Cursor.lockState} {(Cursor.visible ? "visible" : "hidden")}");
    }

    static void Main()
    {
        Build();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }
}
