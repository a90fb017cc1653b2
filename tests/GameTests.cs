/*
 * Drives the launch scene through LaunchScene and checks screen adaptation, anchoring, unzipping,
 * the service panel, the message box and RC4. Scene() sets the static platform, the resolution and
 * a fresh temporary data folder before Build, because Awake runs during Build and Start runs on
 * the first frame. Shared statics such as these, AdaptManager.IS_HEIGHT_ADAPT, NotchHeight, the
 * singletons and Console.Out are the reason the tests run one at a time.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Core;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// platform 0 is LinuxPlayer; config writes a CommonConfig.lua whose version, 1.2.3, the
    /// service panel later shows.
    /// </summary>
    private static LaunchScene Scene(int width = 1280, int height = 720, RuntimePlatform platform = 0, bool config = false)
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Application.platform = platform;
        Screen.SetResolution(width, height, true);
        if (config)
        {
            string dir = Directory.CreateDirectory(Application.persistentDataPath + "/HotFixRes/lua/z_global").FullName;
            File.WriteAllText(dir + "/CommonConfig.lua", "version = \"1.2.3\",\nProductId = 7,");
        }
        return LaunchScene.Build();
    }

    [Fact]
    public void AdaptsCameraAndRootToHeightOrWidth()
    {
        LaunchScene s = Scene(2340, 1080);
        s.Run(() => true);
        // Height adapt: 1080 / 720 = 1.5, so the screen spans 2340 / 1.5 = 1560 by 720 design
        // units, and (780, 360) is half of that.
        Assert.Equal(new Vector3(780f, 360f, -100f), s.camera.transform.localPosition);

        // The flag is reset before the asserts, so a failing assert cannot leave width adapt on
        // for later tests.
        AdaptManager.IS_HEIGHT_ADAPT = false;
        s = Scene(2340, 1080);
        s.Run(() => true);
        AdaptManager.IS_HEIGHT_ADAPT = true;
        // With width adapt, the centre and orthographic size come out in screen pixels, and the
        // root scales by 2340 / 1280 ≈ 1.83.
        Assert.Equal(new Vector3(1170f, 540f, -100f), s.camera.transform.localPosition);
        Assert.Equal(540f, s.camera.orthographicSize);
        Assert.Equal(2340f / 1280f, s.root2D.transform.localScale.x);
    }

    [Fact]
    public void AnchorAdaptFollowsTheScreenWidthByTheAnchorRules()
    {
        LaunchScene s = Scene(2340, 1080);
        s.Run(() => true);
        // RightUp shifts x by 280, the extra width 1560 − 1280 under height adapt, while y keeps
        // 670.
        Assert.Equal(new Vector3(1460f, 670f, 0f), s.anchor.transform.localPosition);

        AdaptManager.IS_HEIGHT_ADAPT = false;
        // The scene is built only so that its controller's Start initialises the shared
        // AdaptManager in width-adapt mode.
        Scene(2340, 1080).Run(() => true);
        AdaptManager.IS_HEIGHT_ADAPT = true;
        AdaptManager adapt = AdaptManager.Instance;
        Anchor[] anchors = { Anchor.Center, Anchor.LeftUp, Anchor.LeftDown, Anchor.RightUp, Anchor.RightDown };
        Assert.Equal("(1170.00, 540.00) (0.00, 1080.00) (0.00, 0.00) (2340.00, 1080.00) (2340.00, 0.00)",
            string.Join(" ", Array.ConvertAll(anchors, a => adapt.GetAnchorPosition(a))));

        Transform target = new GameObject("target").transform;
        // Reuses one target; the result drops z through the implicit Vector3-to-Vector2
        // conversion.
        Func<Anchor, float, float, Vector2> place = (anchor, x, y) =>
        {
            target.localPosition = new Vector3(x, y, 0f);
            adapt.SetObjPositionByAnchor(anchor, target);
            return target.localPosition;
        };
        // Expected shifts: LeftUp adds 1080 − 720 = 360 to y, LeftDown is unchanged, RightDown
        // adds 2340 − 1280 = 1060 to x, and Center moves (5, 5) onto the anchor point itself.
        Assert.Equal(new Vector2(100f, 980f), place(Anchor.LeftUp, 100f, 620f));
        Assert.Equal(new Vector2(100f, 50f), place(Anchor.LeftDown, 100f, 50f));
        Assert.Equal(new Vector2(2240f, 50f), place(Anchor.RightDown, 1180f, 50f));
        Assert.Equal(new Vector2(1170f, 540f), place(Anchor.Center, 5f, 5f));
    }

    [Fact]
    public void UnzipsCommonZipWithProgress()
    {
        LaunchScene s = Scene();
        string dir = Application.persistentDataPath;
        using (ZipArchive zip = ZipFile.Open(dir + "/common.zip", ZipArchiveMode.Create))
        {
            zip.CreateEntry("a/");
            zip.CreateEntry("a/1");
            zip.CreateEntry("a/2");
        }
        //先带记录回调检查，再让启动界面自己检查
        s.controller.gameObject.SetActive(false);
        // Deactivating first keeps the controller's Start, which starts its own check, from
        // running alongside this one.
        string calls = "";
        Singleton<CheckHallUnzipSuccess>.Instance().StartCheck((done, count, state) => calls += done + "/" + count + state + " ");
        // Both UnzipSucceed and UnzipFailed end in "d ", so the wait stops on either outcome and
        // the assert tells them apart.
        s.Run(() => calls.EndsWith("d "));
        // The count is 2 because the a/ directory entry is neither counted nor given a progress
        // call.
        Assert.Equal("1/2Unzipping 2/2Unzipping 2/2UnzipSucceed ", calls);
        Assert.True(File.Exists(dir + "/a/1") && File.Exists(dir + "/a/2"));

        s.controller.gameObject.SetActive(true);
        // Reactivating lets the controller's pending Start run the check again, ending on the done
        // text at half the bar.
        s.Run(() => s.launch.text.text == "解压完成");
        Assert.Equal(0.5f, s.launch.slider.value);
    }

    [Fact]
    public void MissingOrBrokenZipFailsAndShowsTheServicePanel()
    {
        foreach (bool broken in new[] { false, true })
        {
            LaunchScene s = Scene();
            if (broken) File.WriteAllText(Application.persistentDataPath + "/common.zip", "not a zip");
            // One frame is enough for the failure to reach both the text and the panel.
            s.Run(() => true);
            Assert.Equal("解压失败，请重启游戏再试", s.launch.text.text);
            Assert.True(s.kefu.gameObject.activeSelf);
        }
    }

    [Fact]
    public void ServicePanelHidesItselfShowsTheVersionAndMovesDownByTheNotch()
    {
        LaunchScene s = Scene();
        // Without a zip, the controller's check would fail and show the panel, so the controller
        // is turned off to see the panel hide itself.
        s.controller.gameObject.SetActive(false);
        s.Run(() => true);
        Assert.Null(s.kefu.version.text);

        s = Scene(platform: RuntimePlatform.Android, config: true);
        s.controller.gameObject.SetActive(false);
        // Set only around the first frame and then reset, since it is a shared static.
        AndroidLibraryBridge.NotchHeight = 80f;
        s.Run(() => true);
        AndroidLibraryBridge.NotchHeight = 0f;
        Assert.False(s.kefu.gameObject.activeSelf);
        Assert.Equal("版本号：1.2.3", s.kefu.version.text);
        // Both the button and the version text move down by the 80 notch.
        Assert.Equal(new Vector2(0f, -80f), s.kefu.btnService.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(new Vector2(0f, -80f), s.kefu.version.rectTransform.anchoredPosition);
    }

    [Fact]
    public void OnekeySaveDeletesDataAndOnIPhoneAsksToClose()
    {
        LaunchScene s = Scene(platform: RuntimePlatform.IPhonePlayer, config: true);
        // With no zip, this frame fails the unzip and shows the service panel, which Click needs
        // before save can fire.
        s.Run(() => true);
        s.Click("save");
        Assert.False(Directory.Exists(Application.persistentDataPath + "/HotFixRes"));
        Assert.Equal("清除数据成功，点击关闭应用，稍后重新启动。", s.messageText.text);
        s.Run(() => true);
        // Console output is captured around the click to catch the printed SDK call, then restored
        // before asserting.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        s.Click("ok");
        Console.SetOut(console);
        Assert.Contains("SDK call: code 30001", output.ToString());
        Assert.False(s.messageBox.gameObject.activeSelf);
    }

    [Fact]
    public void MessageBoxButtonRunsTheActionAndHides()
    {
        LaunchScene s = Scene();
        bool ran = false;
        // Show sets the text at once, before any frame has run.
        s.messageBox.Show("hello", () => ran = true);
        Assert.Equal("hello", s.messageText.text);
        s.Run(() => true);
        s.Click("ok");
        Assert.True(ran && !s.messageBox.gameObject.activeSelf);
    }

    [Fact]
    public void EncryptsThePublishedVectorAndDecryptsItBack()
    {
        // Checks a fixed key and plaintext against fixed ciphertext, then a round trip; null data
        // or a null pass gives null instead of throwing.
        byte[] cipher = RC4Crypto.RC4.EncryptEx(Encoding.UTF8.GetBytes("Plaintext"), "Key");
        Assert.Equal("BBF316E8D940AF0AD3", Convert.ToHexString(cipher));
        Assert.Equal("Plaintext", Encoding.UTF8.GetString(RC4Crypto.RC4.DecryptEx(cipher, "Key")));
        Assert.Null(RC4Crypto.RC4.EncryptEx(null, "Key"));
        Assert.Null(RC4Crypto.RC4.EncryptEx(cipher, null));
    }
}
