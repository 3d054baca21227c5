/*
 * Meets IPlatform on iOS, where Toast only hands the message to Debug.Log.
 */
using UnityEngine;

namespace TFrame
{
    /// <summary>
    /// iOS平台：没有Toast，消息写入日志。
    /// </summary>
    public class IOsPlatform : IPlatform
    {
        public void Toast(string message)
        {
            Debug.Log(message);
        }
    }
}
