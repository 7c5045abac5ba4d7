// The start: does Unity's part for the scripts in src/. It builds the scenes, runs the frames, and
// hands on the player's taps and what the bus drives into; what it prints is the screen.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Game time added per frame, before timeScale; a "wait" is turned into frames of this length.
    /// </summary>
    const float FrameLength = 0.5f;
    /// <summary>
    /// Tap words mapped to the method sent to the object named Canvas; the stub finds methods by
    /// exact name, so each value must match src as spelled.
    /// </summary>
    static readonly Dictionary<string, string> taps = new()
    {
        ["color"] = "SelectColor", ["next"] = "Next", ["back"] = "Back", ["pause"] = "PasueBtn",
        ["resume"] = "Resume", ["replay"] = "Replay", ["levels"] = "Levels", ["home"] = "Home",
    };
    /// <summary>
    /// Whether the bus is in the drop point; while true, every frame sends a trigger stay. Level
    /// resets it because each load builds a fresh drop point.
    /// </summary>
    static bool inside;

    public static void Main(string[] actions)
    {
        // Build index 1 is the colour menu and index 2 the level; index 0 has no entry, so loading
        // it clears the scene and builds nothing.
        SceneManager.buildList[1] = () => new GameObject("Canvas").AddComponent<ColorSelection>();
        SceneManager.buildList[2] = Level;
        SceneManager.LoadScene(1);
        // One frame after the load lets the menu's Awake and Start run before the first action.
        MonoBehaviour.Frame(FrameLength);
        Play(actions);
    }

    // Each action, then a frame; "wait S" runs frames for S seconds.
    public static void Play(params string[] actions)
    {
        for (var i = 0; i < actions.Length; i++)
        {
            var action = actions[i];
            // "wait" takes the next word as seconds: "wait 11" gives 11 / 0.5 = 22 frames, while
            // "wait 0.3" truncates to 0 and runs none; every other action runs one frame.
            var frames = action == "wait" ? (int)(float.Parse(actions[++i]) / FrameLength) : 1;
            if (taps.TryGetValue(action, out var method))
                GameObject.Find("Canvas")?.SendMessage(method, action == "color" ? int.Parse(actions[++i]) : null);
            if (action == "park") GameObject.Find("ParkingImg")?.SendMessage("Park");
            if (action == "crash") Touch("Obstacle", "OnTriggerEnter");
            if (action == "accident") Touch("Car", "OnTriggerEnter");
            // The flag is set first, so "enter" sends OnTriggerEnter and starts the per-frame
            // stays, and "leave" sends OnTriggerExit and stops them.
            if (action is "enter" or "leave") Touch("DropPoint", (inside = action == "enter") ? "OnTriggerEnter" : "OnTriggerExit");
            for (; frames > 0; frames--)
            {
                // The stay goes before each frame, so it has reached the drop point's behaviours
                // before that frame's Update runs.
                if (inside) Touch("DropPoint", "OnTriggerStay");
                MonoBehaviour.Frame(FrameLength);
            }
        }
    }

    // The bus's collider meets that object's trigger, while it has one.
    static void Touch(string name, string message)
    {
        var other = GameObject.Find(name);
        // Objects without a BoxCollider are not touched; the collider passed is the bus's, whose
        // name is what src compares.
        if (other?.GetComponent<BoxCollider>() != null)
            other.SendMessage(message, GameObject.Find("BusCollisionDetection").GetComponent<BoxCollider>());
    }

    /// <summary>
    /// Runs inside LoadScene with building set, so the SetActive and SetBool calls here print
    /// nothing.
    /// </summary>
    static void Level()
    {
        inside = false;
        // Each window gets an Animator so src can set its bools and they print once the level is
        // running.
        foreach (var window in new[] { "Loading", "PauseW", "ClearW", "FailW", "RCCCanvas" }) New(window).AddComponent<Animator>();
        GameObject.Find("RCCCanvas").GetComponent<Animator>().SetBool("Canvas", true);
        var bus = New("ChinaBusPlayer");
        bus.AddComponent<Rigidbody>();
        New("BusCollisionDetection", bus).AddComponent<BoxCollider>();
        New("BusStair", bus).AddComponent<Animator>();
        foreach (var door in new[] { "FrontDoor", "BackDoor" }) New(door, bus, "Doors").AddComponent<Animator>();
        var hint = New("ParkingImg");
        hint.AddComponent<SittingPlan>();
        hint.SetActive(false);
        var pointer = New("Pointer").AddComponent<DestinationPointer>();
        // The material is named Arrow so its colour changes print as "Arrow green" or "Arrow red".
        New("Arrow", pointer.gameObject).AddComponent<MeshRenderer>().materials = new[] { new Material { name = "Arrow" } };
        var controller = New("Canvas").AddComponent<GamePlayController>();
        controller.ender = New("Ender").transform;
        controller.levels = new GameObject[3];
        pointer.myTransform = new DestinationPointer.MultiDimensionalInt[3];
        for (var i = 0; i < 3; i++)
        {
            var level = controller.levels[i] = New("Level" + (i + 1));
            var drop = New("DropPoint", level, null, new Vector3(0, 0, 100));
            drop.AddComponent<BoxCollider>();
            drop.AddComponent<DropingTime>().parkingImg = hint;
            // From the second level on a marker is added at z = 10 × i; for i = 1 the int sum 1 +
            // 1 comes first, giving "2D" at (0, 0, 10).
            if (i > 0) New(i + 1 + "D", level, null, new Vector3(0, 0, 10 * i));
            New("Obstacle", level).AddComponent<FailedController>().gameObject.AddComponent<BoxCollider>();
            New("Car", level).AddComponent<AccidentDectection>().gameObject.AddComponent<BoxCollider>();
            var passenger = New("Passenger", level, "PassengersToDrop");
            passenger.AddComponent<SWS.splineMove>().enabled = false;
            passenger.AddComponent<Animator>();
            // The first level's arrow has two targets, a bus stop at (10, 0, 0) and then the drop
            // point; the others have only the drop point.
            pointer.myTransform[i] = new()
            {
                arrowCurrentDestination = i > 0 ? new[] { drop.transform } : new[] { New("BusStop", level, null, new Vector3(10, 0, 0)).transform, drop.transform }
            };
            // Every level is hidden, and hiding a level hides its children from Find, which checks
            // the parent chain.
            level.SetActive(false);
        }
    }

    static GameObject New(string name, GameObject parent = null, string tag = null, Vector3 position = default)
    {
        // The tag stays null unless given, so only passengers are found by the PassengersToDrop
        // tag.
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent?.transform;
        made.transform.position = position;
        return made;
    }
}
