/*
 * Static wrappers for one Android Java utility class: each call opens an AndroidJavaClass handle,
 * invokes a static method by name, and disposes the handle. Two of them convert memory figures to
 * MB; the rest forward loading-dialog calls or return the device MAC address.
 */
using UnityEngine;

public class MemoryUtil : MonoBehaviour
{
    private const string SDK_JAVA_CLASS = "com.welneza.android.util.MemoryInfo";

    // 系统剩余内存（MB）
    public static long getSystemFreeMemory()
    {
        // Divides bytes by 1024 squared, truncating: 3,221,225,472 bytes gives 3072.
        return callSdkApi<long>("getFreeMemory") / 1048576L;
    }

    // 进程占用内存（MB）
    public static int getProcessPSS()
    {
        // Divides by 1024, so a Java value of 524,288 gives 512.
        return callSdkApi<int>("getAllocatedMemory") / 1024;
    }

    public static void showLoading(string title, string body, bool cancelable)
    {
        callSdkApi("showLoading", title, body, cancelable);
    }

    public static void hideLoading()
    {
        callSdkApi("hideLoading");
    }

    public static void setLoadingMessage(string message)
    {
        callSdkApi("setLoadingMessage", message);
    }

    public static string getMacAddress()
    {
        return callSdkApi<string>("getMacAddress");
    }

    private static T callSdkApi<T>(string apiName, params object[] args)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return cls.CallStatic<T>(apiName, args);
        }
    }

    private static void callSdkApi(string apiName, params object[] args)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            cls.CallStatic(apiName, args);
        }
    }
}
