/*
 * Lays out eight tutorial roadblocks on Start. Each block keeps its y and gets an x from the world
 * screen width W and the first block's scaled collider width bw. Indices 0 and 4 start at −W/4 and
 * 1 and 6 end at W/4, while 2 and 5 start at the left screen edge and 3 and 7 end at the right
 * one. The children's hierarchy order must match these slots, and there must be at least eight of
 * them.
 */
using UnityEngine;

public class TeachBlockFactory : MonoBehaviour {

    public Roadblock[] blockGroup;

    // Use this for initialization
    void Start() {
        // GetComponentsInChildren returns blocks in hierarchy order, which fixes which block fills
        // which slot.
        blockGroup = this.transform.GetComponentsInChildren<Roadblock>();
        Init();
    }

    // Update is called once per frame
    void Update() {

    }

    private void Init() {

        // The first block's collider width times its x scale stands in for every block's width.
        float blockWidth = blockGroup[0].gameObject.GetComponent<BoxCollider2D>().size.x * blockGroup[0].transform.localScale.x;

        var topLeftBlock = blockGroup[0].transform.position;
        // With W = 10 and bw = 2, this gives x = −1.5, so the block spans −2.5 to −0.5.
        topLeftBlock.x = -MUtils.GetScreenWidthOfWorld() / 4f + blockWidth / 2f;
        blockGroup[0].transform.position = topLeftBlock;

        var topRightBlock = blockGroup[1].transform.position;
        topRightBlock.x = MUtils.GetScreenWidthOfWorld() / 4f - blockWidth / 2f;
        blockGroup[1].transform.position = topRightBlock;

        var topMiddleLeftBlock = blockGroup[2].transform.position;
        // W/4 × 2 is half the screen, so with W = 10 and bw = 2 this block centers at −4, flush
        // with the left edge.
        topMiddleLeftBlock.x = -MUtils.GetScreenWidthOfWorld() / 4f * 2 + blockWidth / 2f;
        blockGroup[2].transform.position = topMiddleLeftBlock;

        var topMiddleRightBlock = blockGroup[3].transform.position;
        topMiddleRightBlock.x = MUtils.GetScreenWidthOfWorld() / 4f * 2 - blockWidth / 2f;
        blockGroup[3].transform.position = topMiddleRightBlock;

        var bottomLeftBlock = blockGroup[4].transform.position;
        bottomLeftBlock.x = -MUtils.GetScreenWidthOfWorld() / 4f + blockWidth / 2f;
        blockGroup[4].transform.position = bottomLeftBlock;

        var bottomMiddleLeftBlock = blockGroup[5].transform.position;
        bottomMiddleLeftBlock.x = -MUtils.GetScreenWidthOfWorld() / 4f * 2 + blockWidth / 2f;
        blockGroup[5].transform.position = bottomMiddleLeftBlock;

        var bottomRightBlock = blockGroup[6].transform.position;
        bottomRightBlock.x = MUtils.GetScreenWidthOfWorld() / 4f - blockWidth / 2f;
        blockGroup[6].transform.position = bottomRightBlock;

        var bottomMiddleRightBlock = blockGroup[7].transform.position;
        bottomMiddleRightBlock.x = MUtils.GetScreenWidthOfWorld() / 4f * 2 - blockWidth / 2f;
        blockGroup[7].transform.position = bottomMiddleRightBlock;
    }
}
