/*
 * Runs the tutorial scene through a lazily created singleton whose OnInit, OnStart and OnUpdate
 * are called from outside. The controller finds scene objects by name and wires each finger button
 * to move its stone. Every frame it raycasts upward from both stones to detect roadblocks. When a
 * block is ahead, it pauses scrolling and shows a localized hint chosen by which stone is blocked
 * and whether its button is held. Once both stones are clear, play resumes, or the game over
 * dialog appears if the side block is far enough below. The dialog's button loads MainScene.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class SceneTeachController {

    // private attributes
    private static SceneTeachController sInstance;
    /// <summary>
    /// Uses the nested GameState below (with Stop and None), not the top-level enum of the same
    /// name.
    /// </summary>
    private GameState mGameState;
    private RoadBlockTeachFactory mRoadblockFactory;
    private Background mBackground;
    private Transform mGuidance;
    private Score mScore;
    private Stone mLeftStone;
    private Stone mRightStone;
    private FingerButton mLeftFingerButton;
    private FingerButton mRightFingerButton;
    private Button mGuidanceButton;
    private Transform mGameOverDialog;
    private Transform mRestart;
    private Transform mTeachMiddle;
    private Text mTeachMiddleTip;

    // Ad showing attributes
    private float mAdsStartTime;
    private float mAdsEndTime;
    private bool mCanPlayAds;

    private float stoneSize;
    /// <summary>
    /// Scroll speed handed to the background and roadblock factory, and also the score rate in
    /// points per second.
    /// </summary>
    private float mSpeed = 5.0f;
    /// <summary>
    /// Passed to the roadblock factory's StartPlaying on every start or resume.
    /// </summary>
    private float mCreateRoadblockFrequency = 0.75f; // bigger is slower
    /// <summary>
    /// Phase fed to Mathf.PingPong for the pulsing button tint; it grows by 0.1 each paused frame,
    /// so after 15 steps it is 1.6 and the blue channel reads 0.4.
    /// </summary>
    private float changeColor = 0.1f;

    private bool mGetBestScore;

    private bool teachMiddle = false;
    private bool teachSide = false;
    private bool finishFirstPlay = false;

    /// <summary>
    /// stopTime sums the Time.time of every pause and continueTime sums every resume, so their
    /// difference is the total paused time the score subtracts.
    /// </summary>
    private float stopTime = 0f;
    private float continueTime = 0f;
    /// <summary>
    /// Guards that let each pause add to stopTime, and each resume add to continueTime, only once
    /// even though StopGame and ContinueGame run every frame.
    /// </summary>
    private bool setStopTime = false;
    private bool setContinueTime = false;
    private float mGameStartTime;

    /// <summary>
    /// bothFinger is overwritten in OnUpdate by the distance check that decides game over.
    /// </summary>
    private bool leftFinger = false;
    private bool rightFinger = false;
    private bool bothFinger = false;

    /// <summary>
    /// True while the matching finger button is held; selects the Side hint over the Middle hint.
    /// </summary>
    private bool leftPress = false;
    private bool rightPress = false;

    /// <summary>
    /// Stop means paused to show a hint; None is the state before the guidance button is pressed,
    /// which keeps OnUpdate from resuming anything.
    /// </summary>
    enum GameState {
        Playing,
        GameOver,
        Stop,
        None,
    }

    private SceneTeachController() {

    }

    /// <summary>
    /// Double-checked locking on the type object creates the instance once. Because it is static,
    /// its fields outlive a scene load, so InitViews clears the pause timers, press flags and
    /// tutorial flags each time.
    /// </summary>
    public static SceneTeachController Instance {
        get {
            if (sInstance == null) {
                lock (typeof(SceneTeachController)) {
                    if (sInstance == null) {
                        sInstance = new SceneTeachController();
                    }
                }
            }
            return sInstance;
        }
    }

    /// <summary>
    /// Must run before OnStart and OnUpdate, which use the references InitViews fills.
    /// </summary>
    public void OnInit() {
        InitViews();

        mGameState = GameState.None;
        mCanPlayAds = true;
    }

    // 完成引导
    private void FinishGuidance() {
        // Bound to the guidance button in InitViews; it hides the guidance and starts play.
        mGuidance.gameObject.SetActive(false);
        StartGame();
    }

    // 显示引导
    private void ShowGuidance() {
        mGuidance.Find("Text").GetComponent<Text>().text = TFrame.L10nManager.Instance.GetString("text_teach_guidance");
        mGuidance.Find("GuidanceButton").GetComponentInChildren<Text>().text = TFrame.L10nManager.Instance.GetString("text_teach_guidanceBtn");
        mGuidance.gameObject.SetActive(true);
    }

    // 【显示对话框对话】
    private void ShowGameOverDialog() {
        mGameOverDialog.Find("Text").GetComponent<Text>().text = TFrame.L10nManager.Instance.GetString("text_teach_gameOver");
        mGameOverDialog.Find("StartGameButton").GetComponentInChildren<Text>().text = TFrame.L10nManager.Instance.GetString("text_teach_gameOverBtn");
        mGameOverDialog.gameObject.SetActive(true);
    }

    // Catch game object in the scene
    private void InitViews() {
        // Get game object in the scene
        mBackground = GameObject.Find("Background").GetComponent<Background>();
        mRoadblockFactory = GameObject.Find("RoadblockFactory").GetComponent<RoadBlockTeachFactory>();
        mLeftFingerButton = GameObject.Find("LeftFingerButton").GetComponent<FingerButton>();
        mRightFingerButton = GameObject.Find("RightFingerButton").GetComponent<FingerButton>();
        mLeftStone = GameObject.Find("LeftStone").GetComponent<Stone>();
        mRightStone = GameObject.Find("RightStone").GetComponent<Stone>();
        mGuidance = GameObject.Find("Guidance").transform;

        mGuidanceButton = mGuidance.Find("GuidanceButton").GetComponent<Button>();
        mGuidanceButton.onClick.AddListener(FinishGuidance);

        mTeachMiddleTip = GameObject.Find("TeachMiddleText").GetComponent<Text>();
        // TeachMiddle is looked up before it is deactivated, because once inactive, Find could no
        // longer reach it.
        mTeachMiddle = GameObject.Find("TeachMiddle").transform;
        mTeachMiddle.gameObject.SetActive(false);

        mGetBestScore = false;
        teachMiddle = false;
        finishFirstPlay = false;
        setStopTime = false;
        setContinueTime = false;
        stopTime = 0;
        continueTime = 0;

        leftFinger = false;
        rightFinger = false;
        bothFinger = false;

        leftPress = false;
        rightPress = false;

        stoneSize = mLeftStone.GetComponent<CircleCollider2D>().radius;

        // Pressing a button pushes its stone outward and releasing pulls it back: the left stone
        // moves left on press, the right stone moves right. The press flags record the hold state
        // for the hint choice.
        mLeftFingerButton.OnFingerButtonPressed = (object sender, EventArgs e) => {
            mLeftStone.MoveLeft();
            leftPress = true;
        };

        mLeftFingerButton.OnFingerButtonReleased = (object sender, EventArgs e) => {
            mLeftStone.MoveRight();
            leftPress = false;
        };

        mRightFingerButton.OnFingerButtonPressed = (object sender, EventArgs e) => {
            mRightStone.MoveRight();
            rightPress = true;
        };

        mRightFingerButton.OnFingerButtonReleased = (object sender, EventArgs e) => {
            mRightStone.MoveLeft();
            rightPress = false;
        };

        mScore = GameObject.Find("Score").GetComponent<Score>();
        mGameOverDialog = GameObject.Find("GameOverDialog").transform;
        // The dialog stays visible after this lookup until OnStart hides it.
        mGameOverDialog.Find("StartGameButton").GetComponent<Button>().onClick.AddListener(StartGameScene);
    }

    /// <summary>
    /// finishFirstPlay is set only when the tutorial reaches game over, so the first-play flag in
    /// ConfigHost is cleared only after a completed run.
    /// </summary>
    private void StartGameScene() {
        // if never play
        if (finishFirstPlay == true) {
            ConfigHost.SetPlayFirst(false);
        }
        ResetAds();
        SceneManager.LoadScene("MainScene");
    }

    // [A]游戏结束弹框按钮回调
    private void HandleFinishLoadA() {
        // Restarts in place without reloading the scene; the ad timers are cleared first.
        ResetAds();
        StartGame();
        Umeng.Analytics.Event("Press_RestartButton");
    }

    private void ResetAds() {
        mAdsStartTime = 0;
        mAdsEndTime = 0;
        mCanPlayAds = true;
    }

    /// <summary>
    /// 继续
    /// </summary>
    private void ContinueGame() {
        // GameOver is sticky: resuming never moves the state back to Playing. Unlike StartGame,
        // this leaves mGameStartTime and the stones untouched, so the score carries on.
        if (mGameState != GameState.GameOver) {
            mGameState = GameState.Playing;
        }
        // Only the first call after a pause adds its Time.time to continueTime.
        if (setContinueTime == false) {
            setContinueTime = true;
            setStopTime = false;
            continueTime += Time.time;
        }
        mBackground.SetPlaying(true);
        mBackground.Speed = mSpeed;
        mRoadblockFactory.Speed = mSpeed;
        mRoadblockFactory.StartPlaying(mCreateRoadblockFrequency);
        mLeftFingerButton.SetPlaying(true);
        mRightFingerButton.SetPlaying(true);
    }

    public void OnStart() {
        // Runs after OnInit, which found the dialog while it was still active; hiding it here
        // makes the guidance the only overlay.
        ShowGuidance();
        mGameOverDialog.gameObject.SetActive(false);
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    private void StartGame() {
        // Resets mGameStartTime and both stones, so the score starts again from zero.
        if (mGameState != GameState.GameOver) {
            mGameState = GameState.Playing;
        }
        mGameStartTime = Time.time;

        mGameOverDialog.gameObject.SetActive(false);
        mBackground.SetPlaying(true);
        mBackground.Speed = mSpeed;
        mRoadblockFactory.Speed = mSpeed;
        mRoadblockFactory.StartPlaying(mCreateRoadblockFrequency);

        mLeftStone.Reset();
        mRightStone.Reset();
        mLeftFingerButton.SetPlaying(true);
        mRightFingerButton.SetPlaying(true);
    }

    /// <summary>
    /// 暂停方法
    /// </summary>
    private void StopGame() {
        // Called every frame while a block sits ahead of a stone, but only the first frame of a
        // pause adds to stopTime. The finger buttons stay active so the player can react.
        mGameState = GameState.Stop;

        if (setStopTime == false) {
            setStopTime = true;
            setContinueTime = false;
            stopTime += Time.time;
        }

        mBackground.SetPlaying(false);
        mRoadblockFactory.StopPlaying();
    }

    private void ShowTeachMiddle(string name) {
        // The localized text needs at least two characters: the first two are wrapped in a yellow
        // rich-text tag and the rest in white, so "ABCDE" becomes
        // <color=#F9E64C>AB</color><color=#FFFFFF>CDE</color>.
        var value = string.Empty;
        switch (name) {
            case "bothMiddle":
                value = TFrame.L10nManager.Instance.GetString("text_teach_middle");
                break;
            case "bothSide":
                value = TFrame.L10nManager.Instance.GetString("text_teach_side");
                break;
            case "leftMiddle":
                value = TFrame.L10nManager.Instance.GetString("text_teach_leftMiddle");
                break;
            case "leftSide":
                value = TFrame.L10nManager.Instance.GetString("text_teach_leftSide");
                break;
            case "rightMiddle":
                value = TFrame.L10nManager.Instance.GetString("text_teach_rightMiddle");
                break;
            case "rightSide":
                value = TFrame.L10nManager.Instance.GetString("text_teach_rightSide");
                break;
            default: break;
        }
        value = "<color=#F9E64C>" + value.Substring(0, 2) + "</color>" + "<color=#FFFFFF>" + value.Substring(2) + "</color>";
        mTeachMiddleTip.text = value;
        mTeachMiddle.gameObject.SetActive(true);
    }

    private void ShowScore() {
        mScore.gameObject.SetActive(true);
    }

    private void HideScore() {
        mScore.gameObject.SetActive(false);
    }

    private void HideTeach() {
        mTeachMiddle.gameObject.SetActive(false);
    }

    /// <summary>
    /// The four branches below test the four combinations of the two raycasts, so one of them runs
    /// each frame.
    /// </summary>
    public void OnUpdate() {
        // 检测游戏状态
        if (mGameState == GameState.GameOver) {
            return;
        }

        // 更新分数
        if (mGameState == GameState.Playing) {
            // Example: start at 0, pause at 3, resume at 5, so stopTime is 3 and continueTime is
            // 5. At time 8 the score is round(5 × (8 − 0 − 2)) = 30.
            int score = (int)Mathf.Round(mSpeed * (Time.time - mGameStartTime - (continueTime - stopTime)));
            mScore.SetScore(TFrame.L10nManager.Instance.GetString("text_score", score));
        }

        // 暂停教学
        if (JudgeLeft() && !JudgeRight()) {
            StopGame();
            HideScore();

            // Pulses the blocked side's button by cycling only its blue channel.
            Color temp = mLeftFingerButton.transform.Find("Image").GetComponent<Image>().color;
            temp.b = Mathf.PingPong(changeColor, 1);
            changeColor += 0.10f;
            mLeftFingerButton.transform.Find("Image").GetComponent<Image>().color = temp;
            if (leftPress) {
                ShowTeachMiddle("leftSide");
            } else {
                ShowTeachMiddle("leftMiddle");
            }
        }

        if (!JudgeLeft() && JudgeRight()) {
            StopGame();
            HideScore();

            Color temp = mRightFingerButton.transform.Find("Image").GetComponent<Image>().color;
            temp.b = Mathf.PingPong(changeColor, 1);
            changeColor += 0.10f;
            mRightFingerButton.transform.Find("Image").GetComponent<Image>().color = temp;
            if (rightPress) {
                ShowTeachMiddle("rightSide");
            } else {
                ShowTeachMiddle("rightMiddle");
            }
        }

        if (JudgeLeft() && JudgeRight()) {
            StopGame();
            HideScore();

            Color temp = mLeftFingerButton.transform.Find("Image").GetComponent<Image>().color;
            temp.b = Mathf.PingPong(changeColor, 1);
            changeColor += 0.10f;

            mLeftFingerButton.transform.Find("Image").GetComponent<Image>().color = temp;
            mRightFingerButton.transform.Find("Image").GetComponent<Image>().color = temp;
            // With exactly one button held, neither hint call runs and the previous hint text
            // stays.
            if (leftPress == false && rightPress == false) {
                ShowTeachMiddle("bothMiddle");
            } else if (leftPress == true && rightPress == true) {
                ShowTeachMiddle("bothSide");
                bothFinger = true;
            }
        }

        // 续玩教学
        if (!JudgeLeft() && !JudgeRight()) {

            // Before the guidance is dismissed there is no pause to end, so the frame stops here.
            if (mGameState == GameState.None) {
                return;
            }

            Color temp = mLeftFingerButton.transform.Find("Image").GetComponent<Image>().color;
            // Restores both buttons' blue channel to full, ending the pulse.
            temp.b = 1;
            changeColor += 0.10f;

            mLeftFingerButton.transform.Find("Image").GetComponent<Image>().color = temp;
            mRightFingerButton.transform.Find("Image").GetComponent<Image>().color = temp;

            // 测试其他条件是否满足
            bothFinger = mLeftStone.transform.position.y - mRoadblockFactory.GetSideBlockPositionY() > 5;
            if (bothFinger) {
                StopGame();
                mGameState = GameState.GameOver;
                finishFirstPlay = true;
                HideScore();
                ShowGameOverDialog();
            } else {
                // Only a paused game resumes; while Playing there is nothing to restore.
                if (mGameState == GameState.Stop) {
                    ContinueGame();
                    HideTeach();
                    ShowScore();
                }

            }

        }

    }

    bool JudgeLeft() {
        // NameToLayer gives the layer index and the shift turns it into a mask, so the 1-unit
        // upward ray from the stone's position hits only Roadblock colliders.
        int layerMask = 1 << LayerMask.NameToLayer("Roadblock");
        if (Physics2D.Raycast(mLeftStone.transform.position, Vector2.up, 1f, layerMask).collider != null) {
            return true;
        }
        return false;
    }

    bool JudgeRight() {
        // Mirrors JudgeLeft for the right stone.
        int layerMask = 1 << LayerMask.NameToLayer("Roadblock");
        if (Physics2D.Raycast(mRightStone.transform.position, Vector2.up, 1f, layerMask).collider != null) {
            return true;
        }
        return false;
    }

}
