/*
 * Moves its object down by Speed world units a second, but only after SetPlaying(true) and until
 * SetPlaying(false). Awake records the starting height that the wrap is measured from.
 */
using UnityEngine;

/// <summary>
/// Scrolls down while playing and wraps after one screen height.
/// </summary>
public class Background : MonoBehaviour {

    public float Speed;

    private bool mPlaying;
    private float mStartY;

    void Awake() {
        mStartY = transform.position.y;
    }

    public void SetPlaying(bool playing) {
        mPlaying = playing;
    }

    void Update() {
        if (!mPlaying) {
            return;
        }
        var position = transform.position;
        position.y -= Speed * Time.deltaTime;
        // With a start of 0 and a screen height H, the object falls until y is -H or lower and
        // then moves up by H, so it keeps any amount it went past -H.
        if (position.y <= mStartY - MUtils.GetScreenHeightOfWorld()) {
            position.y += MUtils.GetScreenHeightOfWorld();
        }
        transform.position = position;
    }
}
