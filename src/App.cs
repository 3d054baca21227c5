/*
 * Lazily created application object whose one-time initialization turns on debug logging and
 * starts the ad networks through AdsController.
 */
using TFrame;

public class App
{
    private static App sInstance;

    private bool mIsInited;

    public App()
    {
    }


    public static App Instance
    {
        get
        {
            if (sInstance == null)
            {
                lock (typeof(App))
                {
                    if (sInstance == null)
                    {
                        sInstance = new App();
                    }
                }
            }
            return sInstance;
        }
    }

    /// <summary>
    /// mIsInited is set only after OnAppInit returns, so a call that throws partway leaves it false
    /// and the next call runs initialization again.
    /// </summary>
    public void InitIfNeeded()
    {
        if (!mIsInited)
        {
            OnAppInit();
            mIsInited = true;
        }
    }

    protected void OnAppInit()
    {

        THLog.EnabledLogLevel = THLog.LogLevel.DEBUG;
        AdsController.Instance().Init();
    }
}
