/*
 * GetFilesCount counts file entries, or returns -1 when the archive cannot be read. startUnZip
 * extracts on a new foreground thread and reports through the single listener with a tag: onefile
 * for each finished file, zipDic for each directory, then finish, or error with the message. Calls
 * arrive on that worker thread, and the listener must be set first.
 */
using System;
using System.Linq;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// zip 解压，在工作线程上
/// </summary>
public class ZipUnCompress
{
    public delegate object ZipEventListener(params object[] objs);

    private ZipEventListener listener;

    //不算文件夹，读不出时为 -1
    public int GetFilesCount(string zipPath)
    {
        try
        {
            using (ZipFile zip = new ZipFile(zipPath))
            {
                // ZipFile enumerates only non-generically, hence Cast; directory entries are not
                // counted.
                return zip.Cast<ZipEntry>().Count(entry => entry.IsFile);
            }
        }
        catch (Exception)
        {
            return -1;
        }
    }

    public void SetEventListener(ZipEventListener listener)
    {
        this.listener = listener;
    }

    public void startUnZip(string zipPath, string targetDir)
    {
        FastZipEvents events = new FastZipEvents();
        events.CompletedFile = (sender, e) => listener("onefile", e.Name);
        events.ProcessDirectory += (sender, e) => listener("zipDic", e.Name);
        new Thread(() =>
        {
            try
            {
                new FastZip(events) { CreateEmptyDirectories = true }.ExtractZip(zipPath, targetDir, null);
                listener("finish");
            }
            catch (Exception e)
            {
                listener("error", e.Message);
            }
        }).Start();
    }
}
