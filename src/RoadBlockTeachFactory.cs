using System;
using UnityEngine;

/// <summary>
/// Moves the tutorial's Roadblock children down while playing. The blocks are all placed
/// beforehand, so it spawns none.
/// </summary>
public class RoadBlockTeachFactory : MonoBehaviour {

    public float Speed;

    private bool mPlaying;

    public void StartPlaying(float frequency) {
        mPlaying = true;
    }

    public void StopPlaying() {
        mPlaying = false;
    }

    // y of the block that reaches the stones last
    public float GetSideBlockPositionY() {
        float y = float.MinValue;
        foreach (Roadblock block in GetComponentsInChildren<Roadblock>()) {
            y = Math.Max(y, block.transform.position.y);
        }
        return y;
    }

    void Update() {
        if (!mPlaying) {
            return;
        }
        foreach (Roadblock block in GetComponentsInChildren<Roadblock>()) {
            var position = block.transform.position;
            position.y -= Speed * Time.deltaTime;
            block.transform.position = position;
        }
    }
}
