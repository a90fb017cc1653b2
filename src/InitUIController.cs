/*
 * Awake sets Instance and creates a LoomMain object for queued actions; Start initialises
 * AdaptManager, then starts the unzip check. OnUnzip puts unzipping progress in the first half of
 * the bar and success at half; any other state fills the bar with a failure message and shows the
 * service panel.
 */
using UnityEngine;
using Core;

/// <summary>
/// 启动界面：屏幕适配，再检查大厅包解压
/// </summary>
public class InitUIController : MonoBehaviour
{
    public static InitUIController Instance;
    public InitUILaunch uiLaunch;
    public InitUIKefuButton kefuButton;
    public InitUIMessageBox messageBox;

    void Awake()
    {
        Instance = this;
        new GameObject("LoomMain").AddComponent<LoomMain>();
    }

    void Start()
    {
        AdaptManager.Instance.Init();
        Singleton<CheckHallUnzipSuccess>.Instance().StartCheck(OnUnzip);
    }

    //解压回调，刷新进度
    private void OnUnzip(int complete, int count, DownloadState state)
    {
        if (state == DownloadState.Unzipping)
        {
            // For example, 1 of 2 files gives 0.25; the float cast avoids integer division, which
            // would give 0.
            uiLaunch.SetProgess((float)complete / count * 0.5f, "正在解压文件，请稍等...");
        }
        else if (state == DownloadState.UnzipSucceed)
        {
            uiLaunch.SetProgess(0.5f, "解压完成");
        }
        else
        {
            uiLaunch.SetProgess(1f, "解压失败，请重启游戏再试");
            SetKefuButtonVisible(true, "文件解压失败");
        }
    }

    public void SetKefuButtonVisible(bool visible, string reason)
    {
        Debug.Log(reason);
        kefuButton.gameObject.SetActive(visible);
    }
}
