/*
 * Runs a launch-screen panel with a service button and a one-key clear button. It registers itself
 * with InitUIController for as long as it exists and starts hidden. It shows the local version
 * read from CommonConfig.lua and moves its widgets below an Android notch. The clear action
 * deletes the HotFixRes folder and, on iOS, offers a popup that calls the SDK.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;
using Log;
using Game;
using System.Collections;

/// <summary>
/// 点击客服按钮
/// </summary>
public class InitUIKefuButton : MonoBehaviour
{
    public Text version;
    public Button btnService;
    public Button onekeySave;
    private string log_server_url;
    private int product_id;

    private void Awake()
    {
        // Paired with OnDestroy, which clears this reference and removes both listeners.
        InitUIController.Instance.kefuButton = this;
        btnService.onClick.AddListener(OnClickKefu);
        onekeySave.onClick.AddListener(OnOnekeySave);
    }

    void Start()
    {
        (transform as RectTransform).sizeDelta = new Vector2(0, 0);
        // The panel starts inactive, but the rest of Start still runs, since deactivating does not
        // stop the current method.
        this.gameObject.SetActive(false);
        //获取本地版本号
        String str = Game.FileUtils.getInstance().getTextFile("HotFixRes/lua/z_global/CommonConfig.lua");
        // An empty or missing config ends Start here, so the version text stays unset and
        // NotchAdapt is skipped.
        if (string.IsNullOrEmpty(str))
        {
            Debug.LogError("获取本地CommonConfig失败");
            return;
        }
        else
        {
            AppInfo info = new AppInfo(str);
            version.text = "版本号：" + info.version;
            Debug.LogError("版本号：" + info.version);
            log_server_url = info.log_url;
            product_id = info.ProductId;
        }

        //兼容刘海屏
        NotchAdapt();
    }

    /// <summary>
    /// android 获取刘海屏高度，并修正UI坐标
    /// </summary>
    private void NotchAdapt()
    {
        if (RuntimePlatform.Android == Application.platform)
        {
            float notchheight = AndroidLibraryBridge.getInstance().GetNotchHeight();
            // Example: a notch of 80 moves the service button and the version label 80 units down
            // from their anchored positions.
            if (notchheight > 0)
            {
                Vector2 newpos = new Vector2(0, -notchheight);
                btnService.transform.GetComponent<RectTransform>().anchoredPosition += newpos;
                version.rectTransform.anchoredPosition += newpos;
                LogDebug.Print(this.GetType().Name + ".NotchAdapt:notchHeight:" + newpos);
            }
        }
    }

    void OnDestroy()
    {
        InitUIController.Instance.kefuButton = null;
        btnService.onClick.RemoveListener(OnClickKefu);
        onekeySave.onClick.RemoveListener(OnOnekeySave);
    }

    /// <summary>
    /// 一键拾取，清除数据
    /// </summary>
    public void OnOnekeySave()
    {
        // Deletes the HotFixRes folder under persistent data; on platforms other than iOS nothing
        // further happens.
        Game.FileUtils.DeleteDir(Application.persistentDataPath + "/HotFixRes");
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string PopUpMSg_end = "清除数据成功，点击关闭应用，稍后重新启动。";
            PopUpInHall.ShowPopupInHall(PopUpMSg_end, () =>
            {
                SdkBridge.getInstance().CallSdkForCSharp("", 30001, (string result) => {
                });
            }, null, "关闭应用");
        }
    }

    /// <summary>
    /// 点击客服按钮
    /// </summary>
    public void OnClickKefu()
    {
    }

    private IEnumerator EnableServiceBtn()
    {
        // Re-enables the service button two seconds after the coroutine starts.
        yield return new WaitForSeconds(2f);
        btnService.interactable = true;
    }

    /// <summary>
    /// Serializable key/value entry with display fields, held in a list by LaunchData.
    /// </summary>
    [Serializable]
    private class Property
    {
        public string key;
        public string value;
        public bool hidden;
        public int index;
        public string label;
        public string href;

        public Property(string k, string v, bool h, int i, string l, string href)
        {
            key = k;
            value = v;
            hidden = h;
            index = i;
            label = l;
            this.href = href;
        }
    }

    /// <summary>
    /// Serializable container pairing an id and a game name with a list of Property entries.
    /// </summary>
    [Serializable]
    private class LaunchData
    {
        public string ShowID;
        public string gameName;
        public List<Property> data;
    }
}
