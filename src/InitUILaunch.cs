/*
 * Sets the slider value and the message text together; both fields must be assigned before the
 * first call.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 启动界面的进度条和提示文字
/// </summary>
public class InitUILaunch : MonoBehaviour
{
    public Slider slider;
    public Text text;

    public void SetProgess(float progress, string message)
    {
        slider.value = progress;
        text.text = message;
    }
}
