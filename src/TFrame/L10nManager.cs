/*
 * Loads the UI string table for the device language once, when the singleton is first used, and
 * serves lookups by key. The constructor picks the Chinese file for any Chinese system language
 * and the English file otherwise, then parses it from Resources into a dictionary. GetString
 * returns null for an unknown key, and the formatting overload passes the found text to
 * String.Format.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace TFrame
{
    /// <summary>
    /// Singleton class which helps localize Unicode UI strings of the game.
    /// </summary>
    public class L10nManager
    {
        private static readonly String ENGLISH = "L10n/en";
        private static readonly String CHINESE = "L10n/zh";

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static L10nManager sInstance;

        /// <summary>
        /// strings of current language
        /// </summary>
        private Dictionary<String, String> mWordings;

        /// <summary>
        /// Current language
        /// </summary>
        private String mCurrentLanguage = L10nManager.CHINESE;

        private L10nManager()
        {
            mWordings = new Dictionary<string, string>();

            // Example: ChineseTraditional maps to L10n/zh as well, so both Chinese scripts share
            // one file; every other language, such as Japanese, gets L10n/en.
            String lang = Application.systemLanguage.ToString();
            if (lang == "Chinese" || lang == "ChineseSimplified" || lang == "ChineseTraditional")
            {
                mCurrentLanguage = CHINESE;
            }
            else
            {
                mCurrentLanguage = ENGLISH;
            }

            LoadWordings();
        }

        public static L10nManager Instance
        {
            get
            {
                if (sInstance == null)
                {
                    // The lock is taken only while no instance exists, and the second null test
                    // keeps two threads from each constructing one.
                    lock (typeof(L10nManager))
                    {
                        if (sInstance == null)
                        {
                            sInstance = new L10nManager();
                        }
                    }
                }
                return sInstance;
            }
        }

        /// <summary>
        ///  根据key获取所对应的字符串。
        /// </summary>
        /// <returns>The string.</returns>
        /// <param name="key">Key KEY</param>
        public string GetString(String key)
        {
            String str = null;
            mWordings.TryGetValue(key, out str);
            return str;
        }

        /// <summary>
        /// 格式化字符串
        /// </summary>
        /// <returns>The string.</returns>
        /// <param name="key">Key KEY</param>
        /// <param name="args"> String format</param>
        public string GetString(String key, params System.Object[] args)
        {
            // Example: key score mapped to "Score: {0}" with argument 42 returns "Score: 42"; an
            // unknown key returns null without formatting.
            String str = GetString(key);
            if (str == null)
            {
                return null;
            }
            return String.Format(str, args);
        }

        /// <summary>
        /// 装载字符串
        /// </summary>
        private void LoadWordings()
        {
            // 清空词条
            mWordings.Clear();
            // 读取文件
            TextAsset textAsset = Resources.Load<TextAsset>(mCurrentLanguage);
            // Resources.Load returns null if the language file is absent, in which case reading
            // text here throws.
            string fileContent = textAsset.text;

            // Splitting on newline leaves any carriage return on each line; the Trim below removes
            // it.
            string[] lines = fileContent.Split('\n');
            String line = null;
            foreach (string str in lines)
            {
                if (str == null)
                {
                    continue;
                }

                // Everything from the first # is a comment, so a value cannot contain #.
                int i = str.IndexOf("#");
                if (i >= 0)
                {
                    line = str.Substring(0, i);
                }
                else
                {
                    line = str;
                }

                line = line.Trim();
                if (line.Length <= 0)
                {
                    continue;
                }

                // Each remaining line must hold exactly one =, so a value containing = throws.
                // Example: "title = Hello # header" becomes key title and value Hello.
                String[] tokens = line.Split('=');
                if (tokens.Length != 2)
                {
                    throw new Exception("L10n file format error, line: " + str);
                }
                // Dictionary.Add throws on a repeated key, so each key may appear only once per
                // file.
                mWordings.Add(tokens[0].Trim(), tokens[1].Trim());
            }
        }
    }
}
