using UnityEngine;

/// <summary>
/// 日志输出
/// </summary>
public class Debuger
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
