/*
 * Passes pointer presses and releases on this object to the delegates subscribed to its two
 * handlers, only between SetPlaying(true) and SetPlaying(false). Events at other times, or with no
 * subscriber, are dropped, and the event data is never read.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 手指按钮：游戏进行时，按下和松开都通知游戏。
/// </summary>
public class FingerButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public EventHandler OnFingerButtonPressed;
    public EventHandler OnFingerButtonReleased;

    private bool mPlaying;

    public void SetPlaying(bool playing) {
        mPlaying = playing;
    }

    public void OnPointerDown(PointerEventData eventData) {
        if (mPlaying && OnFingerButtonPressed != null) {
            OnFingerButtonPressed(this, EventArgs.Empty);
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
        if (mPlaying && OnFingerButtonReleased != null) {
            OnFingerButtonReleased(this, EventArgs.Empty);
        }
    }
}
