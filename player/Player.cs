// The Unity player's part for the tutorial scene: builds the scene's objects, runs its frames at
// 30 a second and passes on the touches, clicks and app events that it reads, one a line, from
// standard input.
using System;
using System.Globalization;
using TFrame;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player {

    /// <summary>
    /// Every frame gets this fixed deltaTime, so scene time moves 1/30 s per frame however fast
    /// frames really run, and wait converts seconds with it.
    /// </summary>
    private const float FRAME_TIME = 1f / 30f;

    /// <summary>
    /// Set by the first ad command, so AdsController is handed the two logging callbacks once per
    /// run, however many ad commands follow.
    /// </summary>
    private static bool sAdsCallbacksAdded;

    public static void Main() {
        BuildScene();
        // One frame before any command, so every active script has had Start and one Update before
        // the first line is read.
        FrameLoop.Frame(FRAME_TIME);
        string line;
        // Run does all the work; the loop ends at the end of input or once a quit command makes
        // Run return false.
        while ((line = Console.ReadLine()) != null && Run(line)) {
        }
    }

    /// <summary>
    /// The tutorial scene's objects. SceneTeach comes last, since Unity has all of a scene's
    /// objects before any Awake.
    /// </summary>
    public static void BuildScene() {
        Make("Main Camera", null, 0, 0, typeof(Camera));
        // One of four lanes across the screen's world width; the stones and the roadblock
        // colliders are placed and sized by it.
        float lane = MUtils.GetScreenWidthOfWorld() / 4f;
        Make("Background", null, 0, 0, typeof(Background));

        // Rows above the screen, in the order of the lessons: both middle lanes, both side lanes,
        // left middle, left side, right middle, right side. TeachBlockFactory puts them in lanes.
        Transform factory = Make("RoadblockFactory", null, 0, 0, typeof(RoadBlockTeachFactory), typeof(TeachBlockFactory));
        // Row of each of the eight roadblocks: with y = 6 + 4 * row, they start at world y 6, 6,
        // 10, 10, 14, 18, 22 and 26, all above the stones at -3.
        int[] rows = { 0, 0, 1, 1, 2, 3, 4, 5 };
        for (int i = 0; i < rows.Length; i++) {
            Transform block = Make("Roadblock" + i, factory, 0, 6 + 4 * rows[i], typeof(Roadblock), typeof(BoxCollider2D));
            block.gameObject.layer = LayerMask.NameToLayer("Roadblock");
            block.GetComponent<BoxCollider2D>().size = new Vector2(lane, 1);
        }
        // Half a lane either side of x = 0; of four lanes centred on 0, at -1.5, -0.5, 0.5 and 1.5
        // lanes, these are the two middle ones.
        Make("LeftStone", null, -lane / 2, -3, typeof(Stone), typeof(CircleCollider2D));
        Make("RightStone", null, lane / 2, -3, typeof(Stone), typeof(CircleCollider2D));
        Make("Image", Make("LeftFingerButton", null, 0, 0, typeof(FingerButton)), 0, 0, typeof(Image));
        Make("Image", Make("RightFingerButton", null, 0, 0, typeof(FingerButton)), 0, 0, typeof(Image));

        Transform guidance = Make("Guidance", null, 0, 0);
        Make("Text", guidance, 0, 0, typeof(Text));
        Make("Text", Make("GuidanceButton", guidance, 0, 0, typeof(Button)), 0, 0, typeof(Text));
        Make("TeachMiddleText", Make("TeachMiddle", null, 0, 0), 0, 0, typeof(Text));
        Make("Score", null, 0, 0, typeof(Score), typeof(Text));
        Transform gameOverDialog = Make("GameOverDialog", null, 0, 0);
        Make("Text", gameOverDialog, 0, 0, typeof(Text));
        Transform startGameButton = Make("StartGameButton", gameOverDialog, 0, 0, typeof(Button));
        Make("Text", startGameButton, 0, 0, typeof(Text), typeof(Localizable)).GetComponent<Localizable>().Key = "text_teach_gameOverBtn";

        Transform testMode = Make("TestMode", null, 0, 0, typeof(TestMode));
        Make("TestButton", testMode, 0, 0, typeof(Button));
        Transform testInput = Make("TestInput", testMode, 0, 0, typeof(InputField));
        Make("Placeholder", testInput, 0, 0, typeof(Text)).GetComponent<Text>().text = "Password";
        Transform cancel = Make("Cancel", testMode, 0, 0, typeof(Button));
        Make("Text", cancel, 0, 0, typeof(Text)).GetComponent<Text>().text = "Cancel";
        // Cancel starts hidden, so clicking TestMode/Cancel gives a no active Button error, and
        // show leaves out its Text, until a script activates it.
        cancel.gameObject.SetActive(false);
        Transform testPanel = Make("TestPanel", testMode, 0, 0);
        Transform speed = Make("Speed", testPanel, 0, 0);
        Make("Slider", speed, 0, 0, typeof(Slider));
        Make("Text", speed, 0, 0, typeof(Text));
        Make("EnsureTestBtn", testPanel, 0, 0, typeof(Button));
        Make("ResetTestBtn", testPanel, 0, 0, typeof(Button));
        Transform speedModes = Make("ToggleGroup", testPanel, 0, 0);
        Make("ToggleSpeed", speedModes, 0, 0, typeof(Toggle));
        Make("ToggleNum", speedModes, 0, 0, typeof(Toggle));
        Make("ToggleToast", testPanel, 0, 0, typeof(Toggle));
        Transform ads = Make("ToggleGroupAds", testPanel, 0, 0);
        foreach (string name in new[] { "ToggleUnityAds", "ToggleAdmob", "ToggleAudience" }) {
            Make(name, ads, 0, 0, typeof(Toggle));
        }

        Make("FacebookController", null, 0, 0, typeof(FacebookController));
        Make("UmengAndroidLifeCycleCallBack", null, 0, 0, typeof(UmengAndroidLifeCycleCallBack));
        Make("SceneTeach", null, 0, 0, typeof(SceneTeach));
    }

    /// <summary>
    /// Plays one command; false once the app is closed. A command or path that can't be used, or a
    /// script that fails on it, gets a one-line error, as Unity logs it and goes on.
    /// </summary>
    public static bool Run(string line) {
        // The line is trimmed and split on spaces into at most three words, with empty ones
        // dropped; the third keeps the rest of the line, so "type TestMode/TestInput two words"
        // sets the text "two words". A blank line gives no words.
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        try {
            // A command missing a word it needs reads past the array's end, and that
            // IndexOutOfRangeException is caught below like any other failure.
            switch (words.Length == 0 ? string.Empty : words[0]) {
                case "":
                    break;
                case "wait":
                    // Seconds become frames at 30 a second, rounded: wait 2 runs 60 frames, while
                    // wait 0.01 rounds to 0, and a negative time also runs none.
                    for (int frames = (int)Math.Round(Number(words[1]) * 30); frames > 0; frames--) {
                        FrameLoop.Frame(FRAME_TIME);
                    }
                    break;
                case "click":
                    Button button = Find<Button>(words[1]);
                    // A button that is not interactable ignores the click, with no error line.
                    if (button.interactable) {
                        button.onClick.Invoke();
                    }
                    break;
                case "press":
                    // Uses the first component on the found object that takes pointer-down, such
                    // as a FingerButton, and passes it fresh, empty event data.
                    Find<IPointerDownHandler>(words[1]).OnPointerDown(new PointerEventData());
                    break;
                case "release":
                    Find<IPointerUpHandler>(words[1]).OnPointerUp(new PointerEventData());
                    break;
                case "type":
                    InputField input = Find<InputField>(words[1]);
                    input.text = words[2];
                    // Raised after the text is set, as when editing ends; a missing third word
                    // throws before either step.
                    input.onEndEdit.Invoke(input.text);
                    break;
                case "toggle":
                    // The value is checked before the lookup, so a bad value is reported even when
                    // the path does not exist.
                    if (words[2] != "on" && words[2] != "off") {
                        throw new ArgumentException("on or off, not " + words[2]);
                    }
                    Find<Toggle>(words[1]).isOn = words[2] == "on";
                    break;
                case "slide":
                    Find<Slider>(words[1]).value = Number(words[2]);
                    break;
                case "pause":
                    // Reaches only scripts on active objects, so a script on an inactive object
                    // never hears of the pause.
                    FrameLoop.SendToAll("OnApplicationPause", true);
                    break;
                case "resume":
                    FrameLoop.SendToAll("OnApplicationPause", false);
                    break;
                case "quit":
                    FrameLoop.SendToAll("OnApplicationQuit");
                    // False ends Main's loop after OnApplicationQuit has reached the scripts, so
                    // no later line is read.
                    return false;
                case "show":
                    // Prints one line per Text on an active object, in the order the objects were
                    // made, each led by its path, as in GameOverDialog/StartGameButton/Text
                    // followed by the text.
                    foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) {
                        Console.WriteLine(PathOf(text.transform) + ": " + text.text);
                    }
                    break;
                case "ad":
                    PlayAd(words[1]);
                    break;
                default:
                    throw new ArgumentException("unknown command");
            }
        } catch (Exception e) {
            // Any failure in a lookup, in parsing or in a script gives this one line, and true is
            // still returned, so reading goes on.
            Console.WriteLine("Can't play \"" + line + "\": " + e.Message);
        }
        return true;
    }

    /// <summary>
    /// What the main scene does when a run ends: plays the ad if one is ready.
    /// </summary>
    private static void PlayAd(string kind) {
        AdsController ads = AdsController.Instance();
        if (!sAdsCallbacksAdded) {
            sAdsCallbacksAdded = true;
            ads.AddFinishPlayNewGameAD(() => Console.WriteLine("New-game ad finished"));
            ads.AddFinishPlayMoreLifeAD(() => Console.WriteLine("More-life ad finished"));
        }
        // Instance() and the callbacks come before the kind is checked, so even a wrong kind adds
        // them first.
        if (kind == "newgame") {
            if (ads.AdsIsReadyNewGameAD()) {
                ads.PlayNewGameAD();
            } else {
                Console.WriteLine("No new-game ad is ready");
            }
        } else if (kind == "morelife") {
            if (ads.AdsIsReadyMoreLifeAD()) {
                ads.PlayMoreLifeAD();
            } else {
                Console.WriteLine("No more-life ad is ready");
            }
        } else {
            throw new ArgumentException("newgame or morelife, not " + kind);
        }
    }

    /// <summary>
    /// The parent is set before the position, so x and y are world coordinates. Components are
    /// added last, in the order given, so an Awake that reads the position, as Stone's and
    /// Background's do, sees the final one.
    /// </summary>
    private static Transform Make(string name, Transform parent, float x, float y, params Type[] components) {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        gameObject.transform.position = new Vector3(x, y, 0);
        foreach (Type component in components) {
            gameObject.AddComponent(component);
        }
        return gameObject.transform;
    }

    /// <summary>
    /// Takes the first active object whose names end with the path, and then that object's first
    /// component of type T. A bare "Text" matches whichever Text object was made first, so a parent
    /// prefix is needed to pick another one.
    /// </summary>
    private static T Find<T>(string path) {
        GameObject found = GameObject.Find(path);
        T component = found == null ? default(T) : found.GetComponent<T>();
        // Null both when no object matches and when the matched object lacks T, so one message
        // covers both cases.
        if (component == null) {
            throw new ArgumentException("no active " + typeof(T).Name + " at " + path);
        }
        return component;
    }

    private static float Number(string text) {
        // Invariant culture makes the dot the decimal point, so 1.5 means one and a half on any
        // machine.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static string PathOf(Transform transform) {
        // Walks up to the root, so a Text under StartGameButton prints as
        // GameOverDialog/StartGameButton/Text.
        return transform.parent == null ? transform.name : PathOf(transform.parent) + "/" + transform.name;
    }
}
