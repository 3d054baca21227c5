using UnityEngine;

/// <summary>
/// A stone that moves one lane, a quarter of the screen's world width, at a time.
/// </summary>
public class Stone : MonoBehaviour {

    private Vector3 mStartPosition;

    void Awake() {
        mStartPosition = transform.position;
    }

    public void MoveLeft() {
        Move(-MUtils.GetScreenWidthOfWorld() / 4f);
    }

    public void MoveRight() {
        Move(MUtils.GetScreenWidthOfWorld() / 4f);
    }

    // 回到场景中的初始位置
    public void Reset() {
        transform.position = mStartPosition;
    }

    private void Move(float distance) {
        var position = transform.position;
        position.x += distance;
        transform.position = position;
    }
}
