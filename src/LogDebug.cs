/*
 * Forwards any message unchanged to Debug.Log, as Debuger.Log does.
 */
using UnityEngine;

namespace Log
{
    /// <summary>
    /// 调试日志
    /// </summary>
    public class LogDebug
    {
        public static void Print(string message)
        {
            Debug.Log(message);
        }
    }
}
