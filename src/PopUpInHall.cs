/*
 * Shows msg with onOk in the controller's message box; onCancel and okText are not used.
 */
using System;

/// <summary>
/// 大厅弹窗：用场景里的 InitUIMessageBox，它只有一个按钮
/// </summary>
public class PopUpInHall
{
    public static void ShowPopupInHall(string msg, Action onOk, Action onCancel, string okText)
    {
        InitUIController.Instance.messageBox.Show(msg, onOk);
    }
}
