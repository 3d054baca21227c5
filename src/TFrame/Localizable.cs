/*
 * Sets the attached UI Text to the localized string for Key once, when the component starts.
 */
using TFrame;
using UnityEngine;
using UnityEngine.UI;

namespace TFrame
{
    /// <summary>  
    /// Localizable：Text标签国际化。  
    /// </summary>  
    public class Localizable : MonoBehaviour
    {

        public string Key;

        /** 
         * 初始化。 
         */
        void Start()
        {
            // An unknown Key yields null text.
            GetComponent<Text>().text = L10nManager.Instance.GetString(Key);
        }
    }
}
