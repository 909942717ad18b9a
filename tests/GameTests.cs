/*
 * Each test starts from the menu with no stored keys and drives the game through Program.Command
 * strings, Program.Start and Load. It then checks GUI.drawn, the scene list, the scripts' static
 * fields and PlayerPrefs. Each command used here except frames runs one frame after it acts, so
 * the frame counts behind the assertions include those frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Plays the game as the example host joins it: its scene builders and its commands. One class, so that the tests,
// which share the scripts' statics, run one at a time; PlayerPrefs go to a temporary file.
public class GameTests
{
    public GameTests()
    {
        // xUnit makes a new instance for each test, so each test gets its own file; that path does
        // not exist yet, so every key starts unset.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        FreshProgram();
    }

    // What a new process has: the menu's flags at their defaults and nothing held.
    static void FreshProgram()
    {
        // The scripts' statics and the host's input outlive a test, so they are reset here;
        // keysUp, clicked and typed need no reset because each frame clears them.
        mainMenu.gameOver = mainMenu.win = false;
        Input.keys.Clear();
        Input.axes.Clear();
        Program.Start();
    }

    /// <summary>
    /// Replies are dropped, so a hit whose tag matches nothing returns before its frame and changes
    /// nothing.
    /// </summary>
    static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Program.Command(command);
    }

    static GameObject Find(string name) => Engine.scene.FindLast(obj => obj.name == name);

    /// <summary>
    /// The click's frame lets the menu ask for the load, which Frame carries out at that frame's
    /// end; the second frame runs the level's Start and OnGUI, so GUI.drawn shows its labels.
    /// </summary>
    static void StartLevel() => Run("click Start Game", "frames 1");

    static void Fire() => Run("press space", "release space");

    static void Load(int level)
    {
        Application.LoadLevel(level);
        Engine.Frame();
        Engine.Frame();
    }

    // The ball fired last spends the last bounce left on a wall.
    static void Lose()
    {
        // allBounces is static, so one wall hit then spends the last bounce; one frame follows the
        // hit's own.
        sphereController.allBounces = 1;
        Run("hit sphere wall", "frames 1");
    }

    static void ClearLevel()
    {
        Fire();
        // The hit's frame and three more let each hit target leave the scene before the next hit,
        // which then takes the next target in scene order.
        for (var i = 0; i < 3; i++)
            Run("hit sphere target", "frames 3");
    }

    [Fact]
    public void MenuStartsLevelOneShowsHighScoresAndQuits()
    {
        Assert.Equal(new[] { "Start Game", "View Highscores", "Quit Game", "Please enter Nickname", "Save Nickname" }, GUI.drawn);
        StartLevel();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(new[] { "Level: 1, ", "Balls Left: 10, ", "Points: 0" }, GUI.drawn);
        Assert.Equal(3, Engine.scene.Count(obj => obj.tag == "target"));
        Program.Start();
        Run("click View Highscores");
        Assert.Equal(4, Application.loadedLevel);
        var output = new StringWriter();
        Console.SetOut(output);
        // The click's frame is expected to call Application.Quit, so Main stops before reading
        // show and prints nothing.
        Console.SetIn(new StringReader("click Quit Game\nshow\n"));
        Program.Main();
        Assert.True(Application.quitting);
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void NicknameIsSavedKeptAfterAGameAndGoneOnAFreshStart()
    {
        Run("type Ann, the 2nd", "click Save Nickname");
        Assert.Equal("Ann, the 2nd", PlayerPrefs.GetString("currentNickname"));
        Assert.Contains("Nickname Saved", GUI.drawn);
        StartLevel();
        Fire();
        Lose();
        Assert.Contains("Ann, the 2nd", GUI.drawn);
        FreshProgram();
        Assert.False(PlayerPrefs.HasKey("currentNickname"));
        Assert.Contains("Please enter Nickname", GUI.drawn);
    }

    [Fact]
    public void VerticalMovesTheCannonWithinItsLimits()
    {
        StartLevel();
        var cannon = Find("Cannon").transform;
        Run("axis Vertical 1");
        // One frame at axis 1 moves 0.4 world units, and 20 more would pass the top. So y stops at
        // 260 / 60, which is screen y 560 at 60 pixels a unit; on the way down it stops at -256 /
        // 60, screen y 44.
        Assert.Equal(0.4f, cannon.position.y, 3);
        Run("frames 20");
        Assert.Equal(260 / 60f, cannon.position.y, 3);
        Run("axis Vertical -1", "frames 40");
        Assert.Equal(-256 / 60f, cannon.position.y, 3);
    }

    [Fact]
    public void HorizontalTurnsTheBarrelBetweenItsLimitsAndBackFromEither()
    {
        StartLevel();
        var barrel = Find("Cannon").transform;
        Run("axis Horizontal 1");
        // One frame turns 0.6 degrees down from 270, and 100 more at that rate would reach 209.4.
        // The angle instead stops just above 240, and the other way just below 300; turning back
        // from a limit must still move the barrel.
        Assert.Equal(269.4f, barrel.eulerAngles.z, 3);
        Run("frames 100", "axis Horizontal 0");
        Assert.Equal(240.01f, barrel.eulerAngles.z, 3);
        Run("axis Horizontal -1", "frames 200", "axis Horizontal 0");
        Assert.Equal(299.99f, barrel.eulerAngles.z, 3);
        Run("axis Horizontal 1", "frames 10");
        Assert.True(barrel.eulerAngles.z < 295);
    }

    [Fact]
    public void SpaceChargesAndFiresOneBallWhileBallsAreLeft()
    {
        StartLevel();
        Run("press space", "frames 4");
        // The press frame and four more make five frames held, which give 0.85; the charge then
        // stops at 1.1.
        Assert.Equal(0.85f, cannonShootingController.amountOfForce, 3);
        Run("frames 20");
        Assert.Equal(1.1f, cannonShootingController.amountOfForce);
        Run("release space");
        var ball = Engine.scene.Single(obj => obj.tag == "sphere");
        Assert.Equal(-550f, ball.rigidbody.force.y, 3);
        Assert.Equal(Find("Cannon").transform.position, ball.transform.position);
        Assert.Contains("Balls Left: 9, ", GUI.drawn);
        var muzzle = Find("Muzzle").renderer;
        Assert.True(muzzle.enabled);
        Run("frames 4");
        Assert.True(muzzle.enabled);
        Run("frames 1");
        Assert.False(muzzle.enabled);
        sphereController.balls = 0;
        Fire();
        Assert.Single(Engine.scene, obj => obj.tag == "sphere");
    }

    [Fact]
    public void WallsAndCoversCostTheBallItsBounces()
    {
        StartLevel();
        Fire();
        for (var i = 0; i < 9; i++)
            Run("hit sphere wall");
        var ball = Find("Ball");
        Assert.Equal("BallLastBounce", ball.renderer.material.name);
        // Nine wall hits leave the ball on its last-bounce material; a cover hit then removes it
        // within the hit's own frame.
        Assert.Equal(91, sphereController.allBounces);
        Run("hit sphere cover");
        Assert.DoesNotContain(ball, Engine.scene);
        Fire();
        // Screen y is -11 * 60 + 300 = -360, far below the bottom edge.
        Find("Ball").transform.position = new Vector3(0, -11, 4);
        Run("frames 1");
        Assert.Null(Find("Ball"));
    }

    [Fact]
    public void AHitTargetGivesTheBallBackAndExplodes()
    {
        StartLevel();
        Fire();
        var aim = Find("Target1");
        Run("hit sphere target");
        Assert.Equal(10, sphereController.balls);
        Assert.Equal(110, sphereController.allBounces);
        Assert.Equal(2, target.currentTargets);
        Assert.Equal("Explosion", aim.renderer.material.name);
        // The hit's frame and two more leave the target in place; the fourth frame removes it.
        Run("frames 2");
        Assert.Contains(aim, Engine.scene);
        Run("frames 1");
        Assert.DoesNotContain(aim, Engine.scene);
    }

    [Fact]
    public void ThePowerUpIsPushedByABallAndTakesATargetWithIt()
    {
        Load(3);
        var power = Find("PowerUp");
        Assert.Equal("PowerUpHigh", power.renderer.material.name);
        power.transform.position = new Vector3(0, -1, 4);
        Run("frames 1");
        Assert.Equal("PowerUpLow", power.renderer.material.name);
        Fire();
        Run("hit sphere powerUp");
        Assert.Equal(500f, power.rigidbody.force.x);
        Assert.Equal(300f, Find("Ball").rigidbody.force.x);
        Assert.Equal("PowerUpHit", power.renderer.material.name);
        var aim = Find("Target1");
        Run("hit powerUp target");
        Assert.Equal(2, target.currentTargets);
        Assert.DoesNotContain(power, Engine.scene);
        Assert.DoesNotContain(aim, Engine.scene);
    }

    [Fact]
    public void ClearingTheThreeLevelsWinsAndKeepsTheScoreWhenItIsBetter()
    {
        Run("type Ann", "click Save Nickname");
        StartLevel();
        Fire();
        Lose();
        // The lost game had no hit, so it kept no score. Ann's best is therefore set here: 500
        // beats this run's 360 and is kept, then 100 loses to it and 360 is kept.
        playerPrefsx.SetIntArray("Ann", new[] { 500 });
        foreach (var kept in new[] { 500, 360 })
        {
            StartLevel();
            for (var number = 1; number <= 3; number++)
            {
                Assert.Equal(number, Application.loadedLevel);
                // Each cleared level adds 120, so sessionPoints is 0, 120 and 240 as levels 1 to 3
                // start.
                Assert.Equal(120 * (number - 1), level.sessionPoints);
                ClearLevel();
            }
            Assert.Equal(0, Application.loadedLevel);
            Assert.Contains("Congratulations you WIN!", GUI.drawn);
            Assert.Equal(new[] { kept }, playerPrefsx.GetIntArray("Ann"));
            Assert.Equal(new[] { "Ann" }, playerPrefsx.GetStringArray("allNicknames"));
            playerPrefsx.SetIntArray("Ann", new[] { 100 });
        }
    }

    [Fact]
    public void RunningOutOfBouncesLosesAndKeepsTheScoreOnlyWithANicknameAndAHit()
    {
        StartLevel();
        Fire();
        Lose();
        Assert.Contains("YOU LOSE!", GUI.drawn);
        // Without a nickname nothing is stored; with one, a score is kept only after a hit, and
        // one hit is worth 10 points.
        Assert.Empty(playerPrefsx.GetStringArray("allNicknames"));
        Run("type Ann", "click Save Nickname");
        StartLevel();
        Fire();
        Lose();
        Assert.Empty(playerPrefsx.GetStringArray("allNicknames"));
        StartLevel();
        Fire();
        Run("hit sphere target");
        Lose();
        Assert.Equal(new[] { 10 }, playerPrefsx.GetIntArray("Ann"));
        Assert.Equal(new[] { "Ann" }, playerPrefsx.GetStringArray("allNicknames"));
    }

    [Fact]
    public void HighScoresListPlayersBestFirstAfterARestart()
    {
        Run("click View Highscores", "frames 1");
        Assert.Equal(new[] { "---None---", "Back" }, GUI.drawn);
        // A nickname with a comma and a space comes back intact because playerPrefsx keeps strings
        // in Base64.
        playerPrefsx.SetStringArray("allNicknames", new[] { "Ann", "Bob, Jr." });
        playerPrefsx.SetIntArray("Ann", new[] { 30 });
        playerPrefsx.SetIntArray("Bob, Jr.", new[] { 50 });
        FreshProgram();
        Run("click View Highscores", "frames 1");
        Assert.Equal(new[] { "Bob, Jr. - 50 points", "Ann - 30 points", "Back" }, GUI.drawn);
        Run("click Back");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void WallsStandAtTheScreenEdgesAndCoversAtTheirPlaces()
    {
        // Places are screen pixels: WorldToScreenPoint gives x * 60 + 400 and y * 60 + 300, so the
        // level 2 TopCover stands at 600 / 1.35, about 444.44.
        var places = new (int level, string name, float x, float y)[]
        {
            (1, "TopMargin", 400, 595), (1, "BottomMargin", 400, 8), (1, "LeftMargin", 4, 300), (1, "RightMargin", 796, 300),
            (1, "MiddleCover", 600, 300), (2, "TopCover", 250, 600 / 1.35f), (2, "BottomCover", 250, 150),
            (3, "TopCover", 200, 480), (3, "MiddleCover", 400, 300), (3, "BottomCover", 200, 120),
        };
        foreach (var place in places)
        {
            if (Application.loadedLevel != place.level)
                Load(place.level);
            var screen = Camera.main.WorldToScreenPoint(Find(place.name).transform.position);
            Assert.Equal((place.x, place.y), (screen.x, screen.y));
        }
        Load(1);
        Assert.Equal(800 / 60f, Find("TopMargin").transform.localScale.x);
        Assert.Equal(10f, Find("LeftMargin").transform.localScale.y);
    }
}
