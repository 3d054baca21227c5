/*
 * Forwards Unity pause, resume and quit events to Umeng Analytics from an object kept across scene
 * loads.
 */
using UnityEngine;
public class UmengAndroidLifeCycleCallBack : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

    /// <summary>
    /// Called with true when the app goes to the background and with false when it returns.
    /// </summary>
    private void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            Umeng.Analytics.onPause();
        }
        else
        {
            Umeng.Analytics.onResume();
        }
    }

    private void OnApplicationQuit()
    {
        Umeng.Analytics.onKillProcess();
    }
}
