// 替身（stand-in）：安卓手机。刘海高度由宿主设置，默认 0。
public class AndroidLibraryBridge
{
    private static AndroidLibraryBridge instance = new AndroidLibraryBridge();
    public static float NotchHeight;

    public static AndroidLibraryBridge getInstance() => instance;

    public float GetNotchHeight() => NotchHeight;
}
