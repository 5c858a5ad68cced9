/*
 * Drives the game through Program.playLine just as typed input would, one frame per line, and
 * checks the objects left in Host.scene. Every in-process test begins by reopening MainMenu, which
 * clears the shared static scene, and most then click PlayBtn to build the Game scene. A word that
 * names an object clicks the active object of that name. An empty string plays a 1/60 s frame with
 * nothing held.
 */
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static void play(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.playLine(line);
        }
    }

    static void startGame(params string[] lines)
    {
        Program.openFirstScene();
        play("PlayBtn");
        play(lines);
    }

    /// <summary>
    /// Searches Host.scene itself rather than calling GameObject.Find, so hidden panels are found
    /// too, and null means the object has left the scene.
    /// </summary>
    static GameObject find(string name) => Host.scene.Find(o => o.name == name);

    /// <summary>
    /// Compares each coordinate to 3 decimal places, which absorbs the float rounding that the
    /// quaternion turns build up.
    /// </summary>
    static void near(float x, float y, float z, Vector3 actual)
    {
        Assert.Equal(x, actual.x, 3);
        Assert.Equal(y, actual.y, 3);
        Assert.Equal(z, actual.z, 3);
    }

    [Fact]
    public void cameraFliesAlongItsFacingAndTurns()
    {
        // Three frames of 1, 1.5 and 0.5 s are expected to end at (0, 3, 4). After the 90 D frames
        // at 1/60 s, W and S are expected to move the camera along x, and the 180 A frames to
        // leave it facing -x.
        startGame("1 W", "1.5 Space", "0.5 LeftShift");
        var camera = find("Camera").transform;
        near(0, 3, 4, camera.position);
        play(Enumerable.Repeat("D", 90).ToArray());
        play("1 W", "0.5 S");
        near(2, 3, 4, camera.position);
        play(Enumerable.Repeat("A", 180).ToArray());
        near(-1, 0, 0, camera.forward);
    }

    [Fact]
    public void f9CrashesTheProcessAfterItsLogLine()
    {
        // The crash runs in a child process because Environment.FailFast would otherwise end the
        // test host. Output is read to the end before WaitForExit, so a full pipe cannot stall the
        // child, and it must hold only the log line.
        var start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        using var process = Process.Start(start);
        // Closing input after the two lines ends the program's ReadLine loop, so the child exits
        // even if the crash never happens.
        process.StandardInput.Write("PlayBtn\nF9\n");
        process.StandardInput.Close();
        Assert.Equal("Manually Triggered Function 9 Crash\n", process.StandardOutput.ReadToEnd());
        process.WaitForExit();
        Assert.NotEqual(0, process.ExitCode);
    }

    [Fact]
    public void roadIsBoughtMovedTurnedAndLocked()
    {
        startGame("RoadBtn");
        var road = find("Road(Clone)").transform;
        near(0, 0, 10, road.position);
        Assert.False(find("RoadBtn").activeSelf);
        Assert.False(find("StructureBtn").activeSelf);
        Assert.True(find("ControlsPanel").activeSelf);
        Assert.Equal(75, find("Manager").GetComponent<GoldSystem>().goldBalance);

        // The empty lines are frames with no key held, so a key pressed on the next line counts as
        // newly down for GetKeyDown. The road is expected to end 3 units further along z.
        play("1 RightArrow", "R", "", "1 RightArrow", "1 UpArrow");
        near(0, 0, 13, road.position);
        // After Return the buttons come back and the panel hides, and a further one-second
        // RightArrow frame must leave the road at z 13.
        play("Return", "", "1 RightArrow");
        Assert.True(find("RoadBtn").activeSelf);
        Assert.True(find("StructureBtn").activeSelf);
        Assert.False(find("ControlsPanel").activeSelf);
        near(0, 0, 13, road.position);
    }

    [Fact]
    public void structureShopSpawnsAHouseThatAClickDemolishes()
    {
        startGame("StructureBtn");
        Assert.True(find("StructureShop").activeSelf);
        Assert.True(find("Blocker").activeSelf);
        play("HouseBtn");
        Assert.False(find("StructureShop").activeSelf);
        Assert.False(find("Blocker").activeSelf);
        near(0, 0, 10, find("House(Clone)").transform.position);
        play("House(Clone)");
        Assert.Null(find("House(Clone)"));
    }

    [Fact]
    public void busStopGetsASignWithOneOfTheMaterials()
    {
        startGame("StructureBtn", "BusStopBtn");
        var sign = find("Sign(Clone)");
        near(0, 2, 10, sign.transform.position);
        Assert.Contains(sign.GetComponent<Renderer>().material.name, new[] { "Red", "Green", "Blue" });
    }

    [Fact]
    public void goldGrowsEveryMinuteAndBlocksPurchasesAtZero()
    {
        // One 59.5 s frame stays under a minute, so the balance is still 100. The following 1 s
        // frame crosses the minute, and the display reads 175.
        startGame("59.5");
        var gold = find("Manager").GetComponent<GoldSystem>();
        var display = find("GoldDisplay").GetComponent<Text>();
        var left = gold.timeBetweenGains;
        Assert.Equal(100, gold.goldBalance);
        play("1", "");
        Assert.Equal("175", display.text);
        // The expected counter is the earlier value plus 60, less the 1 s and 1/60 s frames played
        // since.
        Assert.Equal(left + 59 - 1f / 60, gold.timeBetweenGains, 3);

        gold.takeGold(175);
        // The blank frame is needed because clicks are handled before Update within a frame. It
        // gives the scripts an Update to react to the empty balance, so the later RoadBtn click
        // must buy no road.
        play("", "RoadBtn");
        Assert.Equal(new Color(1, 0, 0, 1), display.color);
        Assert.Null(find("Road(Clone)"));

        // One gold and one frame are expected to bring back the white colour and a working
        // RoadBtn.
        gold.addGold(1);
        play("");
        Assert.Equal(new Color(1, 1, 1, 1), display.color);
        play("RoadBtn");
        Assert.NotNull(find("Road(Clone)"));
    }

    [Fact]
    public void mainMenuShowsHowToAndLoadsOnlyKnownScenes()
    {
        Program.openFirstScene();
        play("HowToBtn");
        Assert.True(find("HowTo").activeSelf);
        play("CloseBtn");
        Assert.False(find("HowTo").activeSelf);

        // An unknown scene name is only logged, so the menu stays loaded.
        find("Menu").GetComponent<LoadSceneFromBtn>().sceneLoad("Nowhere");
        Assert.NotNull(find("Menu"));
        play("PlayBtn");
        Assert.Equal("Game", Host.sceneName);
        Assert.Null(find("Menu"));
    }

    [Fact]
    public void escapeOpensThePauseMenuWhoseButtonsResumeAndQuit()
    {
        startGame("Escape");
        Assert.True(find("PauseMenu").activeSelf);
        play("ResumeBtn");
        Assert.False(find("PauseMenu").activeSelf);
        // Escape reopens the pause menu, so that QuitBtn can be found and clicked in the next
        // frame.
        play("Escape", "QuitBtn");
        Assert.Equal("MainMenu", Host.sceneName);
    }
}
