/*
 * Returns a lazily created platform helper, an Android or iOS implementation of IPlatform chosen
 * from the running platform; AdsController uses it to show toasts.
 */
using System;
using UnityEngine;

namespace TFrame
{

    /// <summary>
    /// 系统平台工厂。
    /// </summary>
    public class PlatformFactory
    {


        private static IPlatform sPlatformInstance;
        public PlatformFactory()
        {
        }

        /// <summary>
        /// 返回系统平台单例。单线程访问。
        /// </summary>
        public static IPlatform GetPlatform()
        {
            if (sPlatformInstance == null)
            {
                lock (typeof(PlatformFactory))
                {
                    if (sPlatformInstance == null)
                    {
                        // Any other platform, including the Unity editor and standalone builds,
                        // throws, and since nothing is stored, every later call throws again.
                        if (Application.platform == RuntimePlatform.Android)
                        {
                            sPlatformInstance = new AndroidPlatform();
                        }
                        else if (Application.platform == RuntimePlatform.IPhonePlayer)
                        {
                            sPlatformInstance = new IOsPlatform();
                        }
                        else { throw new NotImplementedException("Only support Android and iOS currently!"); }
                    }
                }


            }
            return sPlatformInstance;
        }
    }
}
