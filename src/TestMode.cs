/*
 * Provides a hidden developer panel. Three taps on the test button within one second open it
 * directly if ConfigHost already records test mode as unlocked; otherwise they reveal a password
 * field. A matching password is saved as unlocked. The panel loads the ad provider toggles, toast
 * toggle, speed mode and speed slider from ConfigHost. Ensure writes them back and refreshes
 * AdsController's toast, while Reset changes only the on-screen controls.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

public class TestMode : MonoBehaviour {

    private Button testButton;
    private InputField testInput;
    private Transform testPanel;

    private Slider speedSlider;
    private Text speedText;
    private Button ensureBtn;
    private Button resetButton;
    private Button cancelButton;

    Toggle[] toggleGroup;
    Toggle toggleToast;
    Toggle[] toggleGroupAds;

    private float speedValue = 1.0f;
    private string password = "TEST_PASSWORD_PLACEHOLDER";

    /// <summary>
    /// Taps in the current run and the time of its first tap.
    /// </summary>
    private int clickButtonNum;
    private float clickButtonTime;

    /// <summary>
    /// Runs as a coroutine: the test button stays disabled, checking once per frame, until the
    /// Unity splash screen has finished.
    /// </summary>
    IEnumerator Start() {
        clickButtonNum = 0;
        testButton = transform.Find("TestButton").GetComponent<Button>();
        testButton.onClick.AddListener(OnClickButton);
        testInput = transform.Find("TestInput").GetComponent<InputField>();
        testInput.onEndEdit.AddListener(OnInputEnd);
        testInput.gameObject.SetActive(false);

        cancelButton = transform.Find("Cancel").GetComponent<Button>();
        cancelButton.onClick.AddListener(OnClickCancelBtn);

        testPanel = transform.Find("TestPanel");

        speedSlider = testPanel.Find("Speed").GetComponentInChildren<Slider>();
        speedSlider.onValueChanged.AddListener(OnSlideChange);

        speedText = testPanel.Find("Speed").GetComponentInChildren<Text>();

        ensureBtn = testPanel.Find("EnsureTestBtn").GetComponent<Button>();
        ensureBtn.onClick.AddListener(OnClickEnsure);

        resetButton = testPanel.Find("ResetTestBtn").GetComponent<Button>();
        resetButton.onClick.AddListener(OnClickResetButton);

        toggleGroup = testPanel.Find("ToggleGroup").GetComponentsInChildren<Toggle>();
        toggleToast = testPanel.Find("ToggleToast").GetComponent<Toggle>();
        toggleGroupAds = testPanel.Find("ToggleGroupAds").GetComponentsInChildren<Toggle>();

        testPanel.gameObject.SetActive(false);

        // 等待Unity启动Logo显示完毕
        testButton.interactable = false;
        while (!SplashScreen.isFinished) {
            yield return null;
        }
        testButton.interactable = true;
    }

    private void Update() {

    }

    private void OnClickCancelBtn() {
        clickButtonNum = 0;
        clickButtonTime = 0;
        testInput.text = String.Empty;
        testInput.gameObject.SetActive(false);
        cancelButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// 按钮回调
    /// 1秒内点击3次，呼起测试面板
    /// </summary>
    private void OnClickButton() {
        // Example: taps at 0.0, 0.4 and 0.9 s reach 3 and trigger; taps at 0, 0.5 and 1.2 s start
        // a fresh run at the third tap.
        if (clickButtonNum == 0) {
            clickButtonTime = Time.time;
            clickButtonNum++;
        } else {
            // A tap more than 1 s after the run's first tap starts a new run.
            if ((Time.time - clickButtonTime) <= 1) {
                clickButtonNum++;
            } else {
                clickButtonTime = Time.time;
                clickButtonNum = 1;
            }
        }
        // 如果点击了三次，且1秒内
        if (clickButtonNum >= 3) {
            // When unlocked, the count is not reset, so one more tap within the same second
            // reopens the panel.
            if (ConfigHost.GetCanInTestMode() == false) {
                clickButtonNum = 0;
                clickButtonTime = 0;
                testInput.gameObject.SetActive(true);
                cancelButton.gameObject.SetActive(true);
            } else {
                ShowTestPanel();
            }
        }
    }

    private void ShowTestPanel() {

        toggleToast.isOn = ConfigHost.GetToast();

        // Toggles are matched by GameObject name; any other name logs an error and is left as is.
        for(int i = 0; i < toggleGroupAds.Length; i++) {
            switch (toggleGroupAds[i].name) {
                case "ToggleUnityAds":
                    toggleGroupAds[i].isOn = ConfigHost.GetUnityAds();
                    break;
                case "ToggleAdmob":
                    toggleGroupAds[i].isOn = ConfigHost.GetAdmob();
                    break;
                case "ToggleAudience":
                    toggleGroupAds[i].isOn = ConfigHost.GetAudience();
                    break;
                default:
                    Debug.LogError("未配置该Toggle");
                    break;
            }
        }

        int speedMode = ConfigHost.GetSpeedMode();
        // Speed mode n switches on the nth toggle in hierarchy order and turns the rest off; a
        // mode matching no index leaves them all off.
        for(int i = 0; i < toggleGroup.Length; i++) {
            if (i + 1 == speedMode) {
                toggleGroup[i].isOn = true;
            } else {
                toggleGroup[i].isOn = false;
            }
        }

        speedSlider.value = ConfigHost.GetSpeed();

        testPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Runs when editing ends. A wrong entry leaves the field open with no message. A right one is
    /// saved through SetCanInTestMode, so later triple taps skip the password.
    /// </summary>
    private void OnInputEnd(string input) {
        string content = Encryption(input.ToLower());
        if (content.CompareTo(ConfigHost.GetTestPassword()) == 0) {
            testInput.text = string.Empty;
            testInput.gameObject.SetActive(false);
            cancelButton.gameObject.SetActive(false);
            ConfigHost.SetCanInTestMode(true);
            ShowTestPanel();
        }
    }

    private void OnSlideChange(float value) {
        // Kept in memory only; it reaches ConfigHost when Ensure is pressed.
        speedValue = value;
        speedText.text = value.ToString();
    }

    private void OnClickEnsure() {

        for (int i = 0; i < toggleGroupAds.Length; i++) {
            switch (toggleGroupAds[i].name) {
                case "ToggleUnityAds":
                    ConfigHost.SetUnityAds(toggleGroupAds[i].isOn);
                    break;
                case "ToggleAdmob":
                    ConfigHost.SetAdmob(toggleGroupAds[i].isOn);
                    break;
                case "ToggleAudience":
                    ConfigHost.SetAudience(toggleGroupAds[i].isOn);
                    break;
                default:
                    Debug.LogError("无法设置该Toggle");
                    break;
            }
        }

        // The first toggle that is on decides the mode by name (ToggleSpeed is 1, ToggleNum is 2).
        // ShowTestPanel maps by index instead, so the two agree only while ToggleSpeed is the
        // first child and ToggleNum the second.
        foreach (Toggle toggle in toggleGroup) {
            if (toggle.isOn) {
                if (toggle.name == "ToggleSpeed") {
                    ConfigHost.SetSpeedMode(1);
                } else if (toggle.name == "ToggleNum") {
                    ConfigHost.SetSpeedMode(2);
                }
                break;
            }
        }

        ConfigHost.SetToast(toggleToast.isOn);
        ConfigHost.SetSpeed(speedValue);

        testPanel.gameObject.SetActive(false);
        AdsController.Instance().SetToast();
    }

    private void OnClickResetButton() {
        // Nothing is saved here; the defaults take effect only after Ensure.
        for (int i = 0; i < toggleGroupAds.Length; i++) {
            toggleGroupAds[i].isOn = true;
        }

        foreach (Toggle toggle in toggleGroup) {
            if (toggle.gameObject.name == "ToggleSpeed") {
                toggle.isOn = true;
                break;
            }
        }

        toggleToast.isOn = false;
        // Setting the slider value raises onValueChanged when the value changes, which updates
        // speedValue and the label through OnSlideChange.
        speedSlider.value = 1;
    }

    /// <summary>
    /// SHA1加密
    /// </summary>
    /// <param name="content">参加SHA1的String</param>
    private static String Encryption(String content) {
        try {
            SHA1 sha1 = SHA1.Create();
            Byte[] bytes = Encoding.Default.GetBytes(content);
            Byte[] hash = sha1.ComputeHash(bytes);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < hash.Length; i++) {
                builder.Append(hash[i].ToString("X2"));
            }

            for (int i = hash.Length - 1; i >= 0; i--) {
                builder.Append(hash[i].ToString("X2"));
            }

            // X2 formatting produces no dashes, so this leaves the string unchanged.
            builder = builder.Replace("-", string.Empty);
            return builder.ToString();
        } catch (Exception e) {
            // Any failure is rethrown as a plain Exception whose message carries the original
            // message.
            throw new Exception("Wrong：" + e.Message);
        }
    }
}
