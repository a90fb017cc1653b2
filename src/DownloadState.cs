/// <summary>
/// 解压状态
/// </summary>
public enum DownloadState
{
    Unzipping,
    UnzipSucceed,
    UnzipFailed
}
