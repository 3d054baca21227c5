/*
 * Shows the given score string through this object's Text component.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 分数显示。
/// </summary>
public class Score : MonoBehaviour {

    public void SetScore(string score) {
        GetComponent<Text>().text = score;
    }
}
