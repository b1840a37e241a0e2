// The start: plays the host's part. It builds the boot scene and a level as the game's scenes hold
// them, steps the engine stand-in until "Game Over" loads, and prints the round's result.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes' contents. A scene's root starts inactive, so that Awake sees the fields set as
/// Unity's loader sets them; activating the root starts the scene.
/// </summary>
public static class Scenes
{
    public static GameObject Node(string name, GameObject parent, float x = 0, float y = 0, float z = 0, float size = 1)
    {
        GameObject node = new GameObject(name);
        if (parent == null) node.SetActive(false);
        else node.transform.parent = parent.transform;
        node.transform.position = new Vector3(x, y, z);
        node.transform.localScale = Vector3.one * size;
        return node;
    }

    public static Text Label(string text, GameObject parent)
    {
        Text label = Node(text, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Sets a field whatever its visibility, as Unity's loader sets [SerializeField] fields.
    /// </summary>
    public static void Serialize(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// The persistent ad and loader object, and the tip with its two dialogs.
    /// </summary>
    public static GameObject Boot()
    {
        GameObject boot = Node("Boot", null);
        boot.AddComponent<DXAdTool>();
        boot.AddComponent<ADManager>();
        boot.AddComponent<OnAwakeResumeGame>();
        boot.AddComponent<health>();
        Tips tips = Node("Tips", boot).AddComponent<Tips>();
        tips.tips = Node("Tip", tips.gameObject);
        tips.text1 = Label("Text1", tips.tips);
        tips.text2 = Label("Text2", tips.tips);
        GameObject video = Node("VideoDia", tips.gameObject), mess = Node("MessDia", tips.gameObject);
        video.SetActive(false);
        mess.SetActive(false);
        Serialize(tips, "videoDiaGameObject", video);
        foreach (string field in new[] { "videoTextDesc", "videoTextYesBtn", "videoTextNoBtn", "videoTextTitle" })
            Serialize(tips, field, Label(field, video));
        Serialize(tips, "messDiaGameObject", mess);
        foreach (string field in new[] { "messTextTitle", "messTextDesc", "messTextBtn_1" })
            Serialize(tips, field, Label(field, mess));
        Serialize(tips, "messTextBtn_2", Label("messTextBtn_2", Node("Button2", mess)));
        return boot;
    }

    /// <summary>
    /// Waypoints along z above the ground, snapped onto it by WPSetting.
    /// </summary>
    public static GameObject Path(string name, GameObject parent, params float[] zs)
    {
        GameObject path = Node(name, parent);
        path.AddComponent<WPSetting>();
        foreach (float z in zs)
            Node("Waypoint " + z, path, 0, 5, z, 2).AddComponent<Collider>().isTrigger = true;
        return path;
    }

    /// <summary>
    /// A criminal car driven by T (Waypoints or Waypoints_Ultay) along the path, with its escape
    /// banner and the round's timer.
    /// </summary>
    public static GameObject Car<T>(string name, GameObject parent, GameObject path, contDownTimer round, float z) where T : MonoBehaviour, new()
    {
        GameObject car = Node(name, parent, 0, 0.5f, z);
        car.transform.localScale = new Vector3(1, 1, 2);
        car.AddComponent<Collider>();
        car.AddComponent<Rigidbody>().mass = 1000;
        Transform[] wheels = new Transform[3];
        for (int i = 0; i < wheels.Length; i++)
        {
            wheels[i] = Node("Wheel " + i, car, 0, 0.5f, z, 0.3f).transform;
            wheels[i].gameObject.AddComponent<WheelCollider>();
        }
        GameObject escaped = Node(name + " escaped", parent);
        escaped.AddComponent<AudioSource>();
        escaped.SetActive(false);
        T driver = car.AddComponent<T>();
        Serialize(driver, "next0", path.transform);
        Serialize(driver, "wheelCollders", wheels);
        Serialize(driver, "crimnalEscaped", escaped);
        car.AddComponent<Explosion_Manager>().tm = round;
        return car;
    }

    /// <summary>
    /// The zone around the player, with its alarm, countdown, warning and message.
    /// </summary>
    public static Triggers Zone(GameObject parent)
    {
        GameObject zone = Node("Zone", parent, 20, 0, 0, 10);
        zone.AddComponent<Collider>().isTrigger = true;
        zone.AddComponent<AudioSource>();
        Triggers triggers = zone.AddComponent<Triggers>();
        triggers.countDown = Node("Countdown", parent);
        triggers.countDown.AddComponent<contDownTimer>();
        triggers.warning = Node("Warning", parent);
        triggers.messaage = Node("Message", parent);
        foreach (GameObject shown in new[] { triggers.countDown, triggers.warning, triggers.messaage }) shown.SetActive(false);
        triggers.cripol_o = triggers.cripol_t = new GameObject[0];
        GameObject player = Node("Player", parent, 20, 0.5f, 0);
        player.tag = "Player";
        player.AddComponent<Collider>();
        return triggers;
    }

    /// <summary>
    /// Ground whose top lies at height 0.
    /// </summary>
    public static GameObject Ground(GameObject parent)
    {
        GameObject ground = Node("Ground", parent, 0, -0.5f, 0);
        ground.transform.localScale = new Vector3(100, 1, 100);
        ground.tag = "Environment";
        ground.AddComponent<Collider>();
        return ground;
    }

    /// <summary>
    /// Level 1: ground, a path, a criminal (driving it backwards when reverse), the zone with the
    /// player, and the UI.
    /// </summary>
    public static GameObject Level(bool reverse = false)
    {
        GameObject level = Node("Level", null);
        Ground(level);
        contDownTimer round = Node("Round timer", level).AddComponent<contDownTimer>();
        round.seconds = 60;
        GameObject path = Path("Path", level, 8, 16, 24);
        GameObject car = reverse ? Car<Waypoints_Ultay>("Criminal", level, path, round, 32) : Car<Waypoints>("Criminal", level, path, round, 0);
        if (reverse) car.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1));
        Triggers zone = Zone(level);
        if (reverse) zone.cripol_t = new[] { car };
        else zone.cripol_o = new[] { car };
        Label("PAUSE", Node("UI", level).AddComponent<LanguageManager>().gameObject);
        return level;
    }

    /// <summary>
    /// Steps until done, at most the given frames; tells whether it got there.
    /// </summary>
    public static bool StepUntil(Func<bool> done, int frames)
    {
        for (int i = 0; i < frames && !done(); i++) Host.Step(1);
        return done();
    }
}

public static class Program
{
    public static void Main()
    {
        Scenes.Boot().SetActive(true);
        Console.WriteLine("Boot: loading level 1");
        Scenes.StepUntil(() => Application.loadedLevel == 1, 600);
        Console.WriteLine("Level " + Application.loadedLevel + " after " + Time.time.ToString("F2") + " s");

        GameObject level = Scenes.Level();
        level.SetActive(true);
        Waypoints criminal = level.transform.GetComponentsInChildren<Waypoints>(true)[0];
        Text pause = level.transform.GetComponentsInChildren<Text>(true)[0];
        DXAdTool.Instance.ShowBannerAd();
        Scenes.StepUntil(() => criminal.gameover, 3600);
        Console.WriteLine("The criminal escaped at " + criminal.transform.position + " after " + Time.time.ToString("F2") + " s");

        Scenes.StepUntil(() => Application.loadedLevelName == "Game Over", 600);
        Console.WriteLine("Loaded: " + Application.loadedLevelName);
        Console.WriteLine("GameOver: " + PlayerPrefs.GetString("GameOver") + ", Time: " + PlayerPrefs.GetInt("Time"));
        Console.WriteLine("UI text: " + pause.text);
    }
}
