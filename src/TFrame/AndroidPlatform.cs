/*
 * Shows a message as a short Android toast. It reads the current activity from UnityPlayer's
 * static field, then, in a runnable posted with runOnUiThread, builds the toast with makeText and
 * LENGTH_SHORT and shows it. The runnable reuses the captured activity as the toast's context.
 */
using UnityEngine;

namespace TFrame
{
    /// <summary>
    /// Android平台：通过Unity的Java桥显示Toast。
    /// </summary>
    public class AndroidPlatform : IPlatform
    {
        public void Toast(string message)
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            // Toast只能在UI线程显示
            activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                AndroidJavaClass toastClass = new AndroidJavaClass("android.widget.Toast");
                AndroidJavaObject toast = toastClass.CallStatic<AndroidJavaObject>("makeText", activity, message, toastClass.GetStatic<int>("LENGTH_SHORT"));
                toast.Call("show");
            }));
        }
    }
}
