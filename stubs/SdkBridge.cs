// 替身（stand-in）：手机原生 SDK。打印调用（30001 请求关闭应用）再回调。
using System;

public class SdkBridge
{
    private static SdkBridge instance = new SdkBridge();

    public static SdkBridge getInstance() => instance;

    public void CallSdkForCSharp(string param, int code, Action<string> callback)
    {
        Console.WriteLine("SDK call: code " + code + ", param \"" + param + "\"");
        callback("");
    }
}
