// 启动示例：做 Unity 的那部分：搭出启动场景，跑帧，把输入的行变成点击。
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the objects that Build creates, so that Run, Click and Print can reach them.
/// </summary>
public class LaunchScene
{
    public Camera camera;
    public GameObject root2D;
    public InitUIController controller;
    public InitUILaunch launch;
    public InitUIKefuButton kefu;
    public InitUIMessageBox messageBox;
    public Text messageText;
    public Button messageButton;
    public AnchorAdapt anchor;

    public static LaunchScene Build()
    {
        // Clears objects left from an earlier build, since RunFrame visits every object in the
        // scene list.
        Engine.NewScene();
        LaunchScene s = new LaunchScene();
        s.camera = new GameObject("Main Camera", typeof(Camera)).GetComponent<Camera>();
        s.root2D = new GameObject("Sprite_Root2D");
        // The controller is active, so its Awake runs inside AddComponent, before uiLaunch is set;
        // its Start waits for the first frame, when every field is in place.
        s.controller = new GameObject("InitUIController").AddComponent<InitUIController>();
        s.launch = s.controller.uiLaunch = new GameObject("InitUILaunch", typeof(Slider), typeof(Text)).AddComponent<InitUILaunch>();
        s.launch.slider = s.launch.GetComponent<Slider>();
        s.launch.text = s.launch.GetComponent<Text>();

        // The panel starts inactive so that its Awake waits until version and both buttons are
        // attached; SetActive(true) then runs it.
        GameObject panel = new GameObject("InitUIKefuButton", typeof(RectTransform));
        panel.SetActive(false);
        s.kefu = panel.AddComponent<InitUIKefuButton>();
        s.kefu.version = new GameObject("version", typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        s.kefu.btnService = new GameObject("btnService", typeof(RectTransform), typeof(Button)).GetComponent<Button>();
        s.kefu.onekeySave = new GameObject("onekeySave", typeof(Button)).GetComponent<Button>();
        panel.SetActive(true);

        GameObject box = new GameObject("InitUIMessageBox");
        box.SetActive(false);
        s.messageBox = s.controller.messageBox = box.AddComponent<InitUIMessageBox>();
        s.messageText = new GameObject("content", typeof(Text)).GetComponent<Text>();
        s.messageButton = new GameObject("button", typeof(Button)).GetComponent<Button>();
        // Fills the private fields by reflection; a name with no matching private field makes the
        // call throw.
        Engine.SetField(s.messageBox, "content", s.messageText);
        Engine.SetField(s.messageBox, "button", s.messageButton);

        s.anchor = new GameObject("AnchorAdapt").AddComponent<AnchorAdapt>();
        // On a 2340×1080 screen, the tests expect this object to end at (1460, 670).
        s.anchor.currentAnchor = Anchor.RightUp;
        s.anchor.relativePosition = new Vector3(1180f, 670f, 0f);
        return s;
    }

    /// <summary>
    /// until is checked after each frame, so at least one frame always runs; after 500 frames, with
    /// at least five seconds of sleeping, it returns without error. The sleep lets worker threads
    /// progress between frames.
    /// </summary>
    public void Run(Func<bool> until)
    {
        for (int i = 0; i < 500; i++)
        {
            Engine.RunFrame();
            if (until()) return;
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// Unknown names do nothing; a button fires only while its panel is active: the message box for
    /// ok, and the service panel otherwise.
    /// </summary>
    public void Click(string name)
    {
        Button button = name == "service" ? kefu.btnService : name == "save" ? kefu.onekeySave : name == "ok" ? messageButton : null;
        if (button != null && (name == "ok" ? messageBox.gameObject : kefu.gameObject).activeSelf) button.onClick.Invoke();
    }

    public void Print()
    {
        Console.WriteLine("launch bar: " + launch.slider.value.ToString("0.00") + " " + launch.text.text);
        Console.WriteLine("service panel: " + (kefu.gameObject.activeSelf ? "shown, " : "hidden, ") + kefu.version.text);
        Console.WriteLine("message box: " + (messageBox.gameObject.activeSelf ? "shown, " + messageText.text : "hidden"));
        Console.WriteLine("camera: " + camera.transform.localPosition + ", anchored: " + anchor.transform.localPosition);
    }

    //DATA_DIR [WIDTH HEIGHT [PLATFORM [NOTCH]]]
    public static void Main(string[] args)
    {
        // args[0] is required; width and height apply only as a pair, and the platform must be an
        // exact RuntimePlatform member name.
        Application.persistentDataPath = Path.GetFullPath(args[0]);
        if (args.Length > 2) Screen.SetResolution(int.Parse(args[1]), int.Parse(args[2]), true);
        if (args.Length > 3) Application.platform = Enum.Parse<RuntimePlatform>(args[3]);
        if (args.Length > 4) AndroidLibraryBridge.NotchHeight = float.Parse(args[4]);
        LaunchScene s = Build();
        s.Run(() => s.launch.text.text != "正在解压文件，请稍等...");
        s.Print();
        // Print runs after each line as the loop increment. Each line gets exactly two frames, so
        // actions queued to LoomMain by objects updated after it in the first frame still run.
        for (string line; (line = Console.ReadLine()) != null; s.Print())
        {
            s.Click(line.Trim());
            int frames = 0;
            s.Run(() => ++frames == 2);
        }
    }
}
