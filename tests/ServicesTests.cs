/*
 * Checks the string lookup for each culture, the localized labels, the lifecycle reports to
 * analytics and the JSON parser.
 */
using System;
using System.Globalization;
using System.Text.Json;
using TFrame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServicesTests {

    /// <summary>
    /// Builds a new manager through the non-public constructor under the given UI culture; the
    /// finally restores the culture whether or not the constructor throws.
    /// </summary>
    private static L10nManager LoadStringsFor(string culture) {
        CultureInfo before = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try {
            return (L10nManager)Activator.CreateInstance(typeof(L10nManager), true);
        } finally {
            CultureInfo.CurrentUICulture = before;
        }
    }

    [Fact]
    public void FormattedLookUpFillsTheArgumentAndAnUnknownKeyGivesNull() {
        // The formatted lookup fills {0}, and an unknown key gives null with or without arguments.
        string score = L10nManager.Instance.GetString("text_score", 42);
        Assert.Contains("42", score);
        Assert.DoesNotContain("{0}", score);
        Assert.Null(L10nManager.Instance.GetString("no_such_key"));
        Assert.Null(L10nManager.Instance.GetString("no_such_key", 42));
    }

    [Fact]
    public void ChineseSystemLanguageLoadsTheChineseStrings() {
        Assert.Equal("开始", LoadStringsFor("zh-CN").GetString("text_teach_guidanceBtn"));
        // A culture without its own strings, French here, gets the English ones.
        Assert.Equal("Start", LoadStringsFor("fr-FR").GetString("text_teach_guidanceBtn"));
    }

    [Fact]
    public void LocalizableLabelShowsItsKeysString() {
        TestScene.Load();
        Text label = GameObject.Find("GameOverDialog/StartGameButton/Text").GetComponent<Text>();
        Player.Run("wait 0.1");
        Assert.Equal(L10nManager.Instance.GetString("text_teach_gameOverBtn"), label.text);
    }

    [Fact]
    public void PauseResumeAndQuitAreReportedInTurn() {
        TestScene.Load();
        string log = TestScene.Log(() => {
            Player.Run("pause");
            Player.Run("resume");
            Player.Run("quit");
        });
        // The check pause >= 0 matters because a missing pause gives -1, which would pass the
        // less-than test.
        int pause = log.IndexOf("Umeng.Analytics.onPause");
        Assert.True(pause >= 0 && pause < log.IndexOf("Umeng.Analytics.onResume"));
        Assert.True(log.IndexOf("Umeng.Analytics.onResume") < log.IndexOf("Umeng.Analytics.onKillProcess"));
    }

    [Fact]
    public void JsonParsesValidTextAndFailsOnBrokenText() {
        // ToString writes compact JSON with no whitespace, and ThrowsAny also accepts subclasses
        // of JsonException.
        Assert.Equal("{\"a\":[1,2]}", Umeng.JSON.Parse("{ \"a\": [1, 2] }").ToString());
        Assert.ThrowsAny<JsonException>(() => Umeng.JSON.Parse("{\"a\":"));
    }
}
