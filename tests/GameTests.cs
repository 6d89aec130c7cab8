/*
 * Tests drive the game through the scene builders that Scenes.Register puts into Engine, loading a
 * scene, running frames and clicking objects by name. Each test gets its own temporary save folder
 * through Application.persistentDataPath, and some write the save file before loading to set a
 * best score. Times passed to Engine.Run are counted in 0.02 s frames, so a check just before and
 * just after a step pins the frame on which it happens.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job, through the scenes that the start registers. The engine's state is static: the tests run one at a time.
public class GameTests
{
    readonly string saveFile;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test has a fresh temporary folder;
    /// Register only sets the same scene builders again.
    /// </summary>
    public GameTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        saveFile = Path.Combine(Application.persistentDataPath, "GameDataFile.json");
        Scenes.Register();
    }

    /// <summary>
    /// Throws when no active object has that name.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static int Circles() => Engine.Objects.Count(g => g.name.StartsWith("SampleObject_"));

    // Clicks the circles of that level in ascending order: the names follow the sorted numbers.
    static void ClickAll(int level)
    {
        // Level n has n + 2 circles, so level 1 clicks SampleObject_1 to SampleObject_3.
        for (var i = 1; i <= level + 2; i++) Assert.True(Engine.Click("SampleObject_" + i));
    }

    [Fact]
    public void PreloadOpensMainAfterThreeSecondsWithTheBestScore()
    {
        File.WriteAllText(saveFile, "{\"MaxScore\":7,\"LastScore\":2}");
        Engine.Load("preload");
        // 2.98 s is 149 frames and 0.02 s one more, so the switch to main comes at the end of
        // frame 150, three seconds in.
        Engine.Run(2.98);
        Assert.Equal("preload", Engine.Scene);
        Engine.Run(0.02);
        Assert.Equal("main", Engine.Scene);
        Assert.Equal("7", Text("score"));
    }

    [Fact]
    public void InformationOpensAndClosesTheMenuAndButtonStartOpensTheGame()
    {
        Engine.Load("main");
        Assert.True(Engine.Click("Information"));
        Assert.Equal("Menu", GameObject.Find("ButtonOK").transform.parent.name);
        Assert.True(Engine.Click("ButtonOK"));
        Assert.Null(GameObject.Find("Menu"));
        Assert.True(Engine.Click("ButtonStart"));
        Assert.Equal("sceneGame", Engine.Scene);
    }

    [Fact]
    public void ALevelClearedInAscendingOrderStartsTheNextWithOneMoreCircle()
    {
        Engine.Load("sceneGame");
        Engine.Run(4.1);
        var numbers = Enumerable.Range(1, 3).Select(i => GameObject.Find("SampleObject_" + i).GetComponentInChildren<Text>()).ToList();
        // Alpha 0 hides the numbers once the memorizing time is over, and the host prints "?" for
        // them; after the level is cleared they show again with alpha 1.
        Assert.All(numbers, n => Assert.Equal(0, n.color.a));
        ClickAll(1);
        Assert.All(numbers, n => Assert.Equal(1, n.color.a));
        Engine.Run(2);
        Assert.Equal(4, Circles());
        Assert.Equal("2", Text("Score"));
    }

    [Fact]
    public void AWrongClickLosesAndKeepsAHigherBestScore()
    {
        File.WriteAllText(saveFile, "{\"MaxScore\":9,\"LastScore\":9}");
        Engine.Load("sceneGame");
        Engine.Run(4.1);
        Engine.Click("SampleObject_2");
        Assert.Equal("CircleWrong", GameObject.Find("SampleObject_2").GetComponentInChildren<SpriteRenderer>().sprite.name);
        // 1.9 s is 95 frames and 0.1 s five more, so the lose scene comes within 100 frames of the
        // wrong click.
        Engine.Run(1.9);
        Assert.Equal("sceneGame", Engine.Scene);
        Engine.Run(0.1);
        Assert.Equal("loseScene", Engine.Scene);
        Assert.Equal("Your score", Text("Text"));
        // No level was cleared, so the last score is 0, while the best score stays 9 from the save
        // file.
        Assert.Equal("0", Text("losescore"));
        Engine.Click("ButtonHome");
        Assert.Equal("9", Text("score"));
    }

    [Fact]
    public void TheTimerBarRunningOutLoses()
    {
        Engine.Load("sceneGame");
        // 8.3 s is 415 frames, by which time the timer bar and the exit button are gone; the lose
        // scene follows within two more seconds.
        Engine.Run(8.3);
        Assert.Null(GameObject.Find("TimerBar"));
        Assert.Null(GameObject.Find("ExitButton"));
        Engine.Run(2);
        Assert.Equal("loseScene", Engine.Scene);
    }

    [Fact]
    public void AllThirtyLevelsClearedAmazeAndSaveThirtyAsTheBestScore()
    {
        Engine.Load("sceneGame");
        for (var level = 1; level <= ActionEngine.maxlevel; level++)
        {
            // level / 7 is integer division, so waits grow by one second every seven levels: 4.1 s
            // for levels 1 to 6, 5.1 s for 7 to 13, up to 8.1 s for 28 to 30.
            Engine.Run(4.1 + level / 7);
            ClickAll(level);
            Engine.Run(2);
        }
        Assert.Equal("Your mind is amazing :O", Text("Text"));
        Assert.Equal("30", Text("losescore"));
        Engine.Click("ButtonHome");
        Assert.Equal("30", Text("score"));
    }

    [Fact]
    public void ADamagedSaveFileIsDeletedAndTheBestScoreIsZero()
    {
        // This is not valid JSON: FromJson throws ArgumentException, and loading main must then
        // delete the file and show a best score of 0.
        File.WriteAllText(saveFile, "{ damaged");
        Engine.Load("main");
        Assert.Equal("0", Text("score"));
        Assert.False(File.Exists(saveFile));
    }
}
