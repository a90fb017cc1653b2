/*
 * Unpacks common.zip from the persistent data folder into that same folder and reports progress
 * through the callback given to StartCheck. Each report carries the completed count, the total
 * count and a DownloadState. StartCheck resets the count, asks ZipUnCompress for the entry total
 * and starts the unzip with OnZipFileCb as listener. Each event string is then handled on the main
 * thread, where the count advances and the callback runs.
 */
using UnityEngine;
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Core;

/// <summary>
/// 读取查看大厅zip包是否解压完成
/// </summary>

public class CheckHallUnzipSuccess : Singleton<CheckHallUnzipSuccess>
{
    private Action<int, int, DownloadState> UnzipCallBack;    //解压回调
    private int ZipCount; //解压总文件数量
    private int ZipComplete;  //已经解压文件数量
                              /// <summary>
                              ///  开始读取解决解压包，判断大厅解压是是否完成
                              /// </summary>
    public void StartCheck(Action<int, int, DownloadState> UnzipCb)
    {
        this.UnzipCallBack = UnzipCb;
        ZipComplete = 0;
        string zipPath = Application.persistentDataPath + "/common.zip";
        ZipUnCompress unCompress = new ZipUnCompress();
        // A missing archive is reported as failed, but only when a callback was given.
        if (!File.Exists(zipPath))
        {
            if (UnzipCallBack != null)
            {
                Debuger.Log("解压失败");
                OnZipFileCb("error");
                return;
            }
        }
        else
        {
            ZipCount = unCompress.GetFilesCount(zipPath);
            // A count of -1 is treated as an unreadable archive and reported as failed without
            // starting the unzip.
            if (ZipCount == -1)
            {
                OnZipFileCb("error");
                return;
            }

            if (!File.Exists(zipPath))
            {
                InitUIController.Instance.uiLaunch.SetProgess(1f, "解压失败，请重启游戏再试");
                InitUIController.Instance.SetKefuButtonVisible(true, "文件解压失败");
            }

            unCompress.SetEventListener(OnZipFileCb);
            unCompress.startUnZip(zipPath, Application.persistentDataPath + "/");
            // ZipComplete was just reset to 0, so this shows zero progress; Math.Max keeps a zero
            // total from dividing by zero.
            InitUIController.Instance.uiLaunch.SetProgess((float)ZipComplete / Math.Max(ZipCount, 1) * 0.5f, "正在解压文件，请稍等...");
        }
    }

    /// <summary>
    /// 解压回调
    /// </summary>
    /// <param name="objs"></param>
    /// <returns></returns>
    private object OnZipFileCb(params object[] objs)
    {
        // The event name is read before queuing, so the queued work holds only the string, not the
        // argument array.
        string cbType = (string)objs[0];
        LoomMain.QueueOnMainThread(() =>
        {     //导致异常重开游戏，有进度后解压线程和主线程异步回调了
            switch (cbType)
            {
                case "error":
                    if (UnzipCallBack != null)
                    {
                        Debuger.Log("解压失败");
                        this.UnzipCallBack(ZipComplete, ZipCount, DownloadState.UnzipFailed);
                    }
                    break;
                case "finish":
                    Debuger.Log("解压成功");
                    if (UnzipCallBack != null)
                    {
                        Debuger.Log("解压成功");
                        this.UnzipCallBack(ZipComplete, ZipCount, DownloadState.UnzipSucceed);
                    }
                    break;
                case "onefile":
                    // ZipComplete is only incremented inside the main-thread queue, one step per
                    // "onefile" event.
                    ZipComplete++;
                    if (UnzipCallBack != null)
                    {
                        Debuger.Log("解压中");
                        this.UnzipCallBack(ZipComplete, ZipCount, DownloadState.Unzipping);
                    }
                    break;
                case "zipDic":
                    break;
                default:
                    break;
            }
        });
        return null;
    }
}
