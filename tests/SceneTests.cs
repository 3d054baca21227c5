/*
 * Drives whole scenes: it plays the tutorial from a script, checks where the teach blocks are put
 * for a given screen width, and checks that the app starts the ads only once.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TFrame;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests {

    [Fact]
    public void TutorialSampleTeachesEachHintInTurnAndEndsInMainScene() {
        // The play-first flag must be cleared by the end of the tutorial.
        ConfigHost.SetPlayFirst(true);
        TestScene.Load();
        string log = TestScene.Log(() => {
            Player.Run("wait 0.1");
            // Each line of tutorial.txt is one Player command.
            foreach (string line in File.ReadLines("tutorial.txt")) {
                Player.Run(line);
            }
        });

        int at = 0;
        foreach (string key in new[] { "middle", "side", "leftMiddle", "leftSide", "rightMiddle", "rightSide", "gameOver" }) {
            // Each search starts where the last hint was found, so the hints must appear in this
            // order.
            at = log.IndexOf(L10nManager.Instance.GetString("text_teach_" + key).Substring(2), at);
            Assert.True(at > 0, key);
        }
        // Takes the first run of digits after each line-starting "Score: ".
        int[] scores = Regex.Matches(log, @"^Score: \D*(\d+)", RegexOptions.Multiline).Select(m => int.Parse(m.Groups[1].Value)).ToArray();
        Assert.True(scores.Length >= 2);
        // Sorted and distinct equals the original only when the scores strictly rise; 1, 2, 2
        // fails because Distinct drops the second 2.
        Assert.Equal(scores.OrderBy(s => s).Distinct(), scores);
        Assert.Contains("SceneManager.LoadScene: MainScene", log.Substring(at));
        Assert.False(ConfigHost.GetPlayFirst());
    }

    [Fact]
    public void TeachBlocksArePutInTheFourLanesFromTheScreenWidth() {
        // Loading a scene first unloads the objects of earlier tests, except those kept by
        // DontDestroyOnLoad.
        SceneManager.LoadScene("Layout");
        // World width 8 on a 1080 x 1920 screen, block width 1.
        new GameObject("Main Camera").AddComponent<Camera>().orthographicSize = 64 / 9f;
        GameObject factory = new GameObject("RoadblockFactory");
        for (int i = 0; i < 8; i++) {
            GameObject block = new GameObject("Roadblock" + i);
            block.transform.parent = factory.transform;
            block.transform.localScale = new Vector3(2, 1, 1);
            block.AddComponent<Roadblock>();
            // Collider width 0.5 times localScale.x 2 gives a block width of 1.
            block.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 1);
        }
        TeachBlockFactory layout = factory.AddComponent<TeachBlockFactory>();
        FrameLoop.Frame(1 / 30f);

        // The outer lanes sit half a block inside the edge at ±4, giving ±3.5, and the inner lanes
        // sit at ±1.5; the order is the one in which the factory places the blocks.
        float[] expected = { -1.5f, 1.5f, -3.5f, 3.5f, -1.5f, -3.5f, 1.5f, 3.5f };
        // Rounding to three places absorbs float error.
        Assert.Equal(expected, layout.blockGroup.Select(block => (float)System.Math.Round(block.transform.position.x, 3)));
    }

    [Fact]
    public void AppStartsTheAdsOnce() {
        ConfigHost.SetAdmob(true);
        TestScene.Load();
        // A second InitIfNeeded logs no initialize, and the ads it started the first time are
        // still ready.
        Assert.DoesNotContain("initialize", TestScene.Log(App.Instance.InitIfNeeded));
        Assert.True(AdsController.Instance().AdsIsReadyNewGameAD());
    }
}
