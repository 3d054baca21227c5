/*
 * Static typed access to Unity PlayerPrefs, with one GetValue/SetValue pair per type; the overload
 * is chosen by the type of the default or value passed. Bools have no PlayerPrefs type of their
 * own, so they are stored as ints.
 */
using System;
using UnityEngine;

namespace TFrame
{
    public class ConfigProxy
    {
        public ConfigProxy()
        {
        }
        /// <summary>
        /// 获取int值 
        /// </summary>
        public static int GetValue(String key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key,defaultValue);

        }
        /// <summary>
        /// 储存int值
        /// </summary>
        public static void SetValue(String key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        /// <summary>
        /// 获取float值 
        /// </summary>
        public static float GetValue(String key, float defaultValue)
        {
            return PlayerPrefs.GetFloat(key, defaultValue);
        }
        /// <summary>
        /// 储存float值
        /// </summary>
        public static void SetValue(String key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        /// <summary>
        /// 获取bool值
        /// </summary>
        public static bool GetValue(String key, bool defaultValue)
        {
            // A missing key yields the sentinel -1, which maps to the caller's default; any other
            // int means true only when it is 1. Example: stored 1 gives true, stored 0 or 2 gives
            // false, and a key never stored gives the default.
            int value = PlayerPrefs.GetInt(key,-1);

            if (value == -1)
            {
                return defaultValue;
            }
            return value == 1;
        }

        /// <summary>
        /// 储存bool值
        /// </summary>
        public static void SetValue(String key, bool value)
        {
            // Writes 1 or 0, never -1, so a bool saved here is always read back rather than
            // replaced by the default.
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }


        /// <summary>
        /// 获取字符串属性。
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="key">KEY.</param>
        /// <param name="defaultValue">默认值.</param>
        public static String GetValue(String key, String defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }
        /// <summary>
        /// 储存字符串属性。
        /// </summary>
        public static void SetValue(String key, String value)
        {
            PlayerPrefs.SetString(key, value);
        }

    }
}
