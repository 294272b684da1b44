// One short test for each job of the game, fed through the example's scenes and commands as the
// README starts it, with fresh PlayerPrefs and a freshly loaded scene each.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so this constructor resets the shared static engine
/// and game state before every test.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Console output is redirected here; Run returns only the slice its own commands wrote, and
    /// Job1 reads the whole of it.
    /// </summary>
    readonly StringWriter screen = new StringWriter();

    public JobTests()
    {
        // A new empty temporary file for each test keeps coins, bought colours and the ad flag
        // from carrying over between tests.
        PlayerPrefs.FileName = Path.GetTempFileName();
        // Job12 leaves the time scale at 0, Job2 switches to "fps 100" and Job12 ends with a quit,
        // so these three values are put back before each test.
        Time.timeScale = 1;
        Engine.FrameTime = Engine.Step;
        Engine.Quitting = false;
        Console.SetOut(screen);
        Scenes.Register();
    }

    /// <summary>
    /// The builder is cleared first, so the returned text covers only these commands; they go
    /// through the same Program.Execute that Main feeds from standard input.
    /// </summary>
    string Run(params string[] commands)
    {
        screen.GetStringBuilder().Clear();
        foreach (string command in commands) Program.Execute(command);
        return screen.ToString();
    }

    /// <summary>
    /// A loaded scene is built only after the current frame, so one 0.02 s step runs that frame
    /// before the test looks up the scene's objects.
    /// </summary>
    void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Run("wait 0.02");
    }

    void Until(Func<bool> done)
    {
        // This tries at most 500 steps of 0.02 s, about 10 s of game time, and returns without
        // error on timeout, leaving the caller's next assertion to fail.
        for (int i = 0; i < 500 && !done(); i++) Run("wait 0.02");
    }

    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// GameObject.Find skips inactive objects, so this scans Engine.Objects to reach things such as
    /// an arrow that was switched off after a hit.
    /// </summary>
    static GameObject Hidden(string name) => Engine.Objects.First(o => o.name == name);
    static string Text(string name) => Find(name).GetComponent<TextMesh>().text;

    /// <summary>The round's first circle; the next one is kept 100 s away.</summary>
    GameObject FirstCircle()
    {
        GM.min = GM.max = 100;
        Until(() => Find("Circle(Clone)") != null);
        return Find("Circle(Clone)");
    }

    /// <summary>Pulls back from under x and lets go: the arrow flies straight up.</summary>
    string ShootUp(float x) => Run($"press {x} -3", $"move {x} -4", "wait 0.2", "release", "wait 0.6");

    [Fact]
    public void Job1_StartRound()
    {
        // These values are set before Main to check that the round resets them: score 7 and a 0.01
        // s spawn interval are replaced by 0 and the 0.6 to 1.5 range.
        PlayerPrefs.SetInt("Color2", 1);
        PlayerPrefs.SetInt("Color9", 1);
        GM.Score = 7;
        GM.min = GM.max = 0.01f;
        Console.SetIn(new StringReader("wait 0.02\nshow\n"));
        Program.Main();
        Assert.StartsWith("scene SampleScene", screen.ToString());
        Assert.Contains("Score 0.00,4.50 \"0\"", screen.ToString());
        Assert.Equal((0, 0.6f, 1.5f, 2), (GM.Score, GM.min, GM.max, GM.Length));
        // With the two colour flags set the palette has two entries, and the yellow one sits at
        // index 1.
        Assert.Equal(new Color32(255, 255, 0, 255), GM.Colors[1]);
        Until(() => Find("Circle(Clone)") != null);
        Transform circle = Find("Circle(Clone)").transform;
        Assert.Equal(5.5f, circle.position.y);
        Assert.InRange(circle.position.x, -2.4f, 2.4f);
        Run("wait 1");
        // Falling from 5.5 to 3.5 in one second gives a fall speed of 2 units a second.
        Assert.Equal(3.5f, circle.position.y, 3);
    }

    [Fact]
    public void Job2_AimAndShoot()
    {
        Load("SampleScene");
        // The press puts the bow at (1, -3), and the move pulls up and to the right by one unit on
        // each axis.
        Run("press 1 -3", "move 2 -2");
        Transform bow = Find("Bow").transform;
        GameObject arrow = Find("Arrow(Clone)");
        Assert.Equal((1f, -3f), (bow.position.x, bow.position.y));
        Assert.Equal(1f, arrow.transform.position.x, 2);
        Assert.Equal(-3f, arrow.transform.position.y, 2);
        // Pulled to the upper right, both point down to the left.
        Assert.Equal(Quaternion.Euler(new Vector3(0, 0, 135)).z, bow.rotation.z, 4);
        Assert.Equal(bow.rotation.z, arrow.transform.rotation.z, 4);
        Run("wait 0.5", "release");
        // Speed 10, and 0.2 more for each of the 27 steps it was held.
        Vector2 velocity = arrow.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(velocity.x, velocity.y);
        // The 15.4 speed is split equally between the two axes: -15.4 / √2 is about -10.889 for
        // each, so the arrow heads down and to the left.
        Assert.Equal(-15.4 / Math.Sqrt(2), velocity.x, 3);
        Run("wait 0.5", "press 0 -3", "release", "wait 0.6");
        // Only one arrow exists after the second shot, but a third shot makes a second one.
        Assert.Equal(1, Engine.Objects.Count(o => o.name == "Arrow(Clone)"));
        Run("press 0 -3", "release", "wait 1.7");
        Assert.Equal(2, Engine.Objects.Count(o => o.name == "Arrow(Clone)"));
        // The first arrow is still active 2.8 s after its release and inactive by 3.0 s.
        Assert.True(arrow.activeSelf);
        Run("wait 0.2");
        Assert.False(arrow.activeSelf);
        // At 100 frames a second the press and the release fall in frames with no physics step.
        Run("fps 100", "press -1 -3", "wait 0.02", "move -1 -4", "wait 0.2", "release", "wait 0.02");
        Assert.Equal((-1f, -3f), (bow.position.x, bow.position.y));
        // An upward velocity shows the shot still fired even though no physics step fell on the
        // press or the release frame.
        Assert.True(Engine.Objects.Last(o => o.name == "Arrow(Clone)").GetComponent<Rigidbody2D>().velocity.y > 0);
    }

    [Fact]
    public void Job3_HitCircle_AndEveryTenPointsSpawnsFaster()
    {
        PlayerPrefs.SetInt("Color9", 1);
        Load("SampleScene");
        GameObject circle = FirstCircle();
        // Starting at 9 makes this hit the tenth point, which cuts the spawn interval: min falls
        // by 0.015 and max by 0.02 from 100.
        GM.Score = 9;
        string said = ShootUp(circle.transform.position.x);
        GameObject arrow = Hidden("Arrow(Clone)");
        Assert.Equal((10, "10"), (GM.Score, Text("Score")));
        Assert.Contains("sound sound2", said);
        Assert.False(arrow.activeSelf);
        // The arrow's child is red while the struck circle turns yellow and is tagged Player, so
        // it is not scored again.
        Assert.Equal(Color.red, arrow.transform.Find("Arrow").GetComponent<Renderer>().material.color);
        Assert.Equal(new Color32(255, 255, 0, 255), circle.GetComponent<Renderer>().material.color);
        Assert.Equal("Player", circle.tag);
        Assert.Equal((100 - 0.015f, 100 - 0.02f), (GM.min, GM.max));
        Run("wait 3");
        Assert.False(circle.activeSelf);
    }

    [Fact]
    public void Job4_ChainHitScoresOnce()
    {
        PlayerPrefs.SetInt("Color9", 1);
        Load("SampleScene");
        GameObject struck = FirstCircle();
        // The copy sits 1.5 units above in the same column, so the upward arrow passes through
        // both circles; a score of 2 means each circle counts once.
        GameObject other = Object.Instantiate(struck, struck.transform.position + new Vector3(0, 1.5f, 0), Quaternion.identity);
        ShootUp(struck.transform.position.x);
        Assert.Equal(2, GM.Score);
        Assert.Equal(("Player", "Player"), (struck.tag, other.tag));
        Assert.Equal(new Color32(255, 255, 0, 255), other.GetComponent<Renderer>().material.color);
        Run("wait 3");
        Assert.Equal((false, false), (struck.activeSelf, other.activeSelf));
    }

    [Fact]
    public void Job5_RoundEndsOnlyForAnUnscoredCircle()
    {
        Load("SampleScene");
        GameObject scored = FirstCircle();
        // The untagged copy is 2 units higher and falls behind the scored circle.
        Object.Instantiate(scored, scored.transform.position + new Vector3(0, 2, 0), Quaternion.identity);
        scored.tag = "Player";
        Until(() => !scored.activeSelf);
        // The tagged circle is switched off below y = -4 without changing the scene; the untagged
        // copy then ends the round within the next 1.1 s.
        Assert.True(scored.transform.position.y < -4);
        Assert.Equal("SampleScene", Engine.SceneName);
        Run("wait 1.1");
        Assert.Equal("EndGame", Engine.SceneName);
    }

    [Fact]
    public void Job6_EndScreenAddsScoreToCoinsOnceAndKeepsBest()
    {
        PlayerPrefs.SetInt("Coin", 100);
        PlayerPrefs.SetInt("BestScore", 3);
        GM.Score = 5;
        Load("EndGame");
        Run("wait 0.1");
        // 100 + 5 gives 105 coins, and the best score rises from 3 to 5.
        Assert.Equal(("105( +5 )", "5", "5"), (Text("Coins"), Text("BestScore"), Text("Score")));
        Assert.Contains("Coin int 105", File.ReadAllText(PlayerPrefs.FileName));
        GM.Score = 2;
        Load("EndGame");
        // A second load adds the new score again, 105 + 2 = 107, while the best stays at 5.
        Assert.Equal(("107( +2 )", "5", "2"), (Text("Coins"), Text("BestScore"), Text("Score")));
    }

    [Fact]
    public void Job7_RetryAndStoreButtons()
    {
        Load("EndGame");
        Assert.Contains("scene SampleScene", Run("tap Retry"));
        Load("EndGame");
        Assert.Contains("scene Store", Run("tap Store"));
        Assert.Contains("scene SampleScene", Run("tap Play"));
    }

    [Fact]
    public void Job8And10_BuyColourOnSecondTapWhenAffordable()
    {
        PlayerPrefs.SetInt("Coin", 1200);
        Load("Store");
        Assert.Equal(("1200", "-", "1000"), (Text("Coin"), Text("Color2"), Text("Color1")));
        // Two taps on Color4 leave it at BUY? with 1200 coins and nothing bought, while two taps
        // on Color1, priced 1000, buy it: 1200 - 1000 = 200.
        Run("tap Color4", "tap Color4", "wait 0.02");
        Assert.Equal(("BUY?", "1200", 0), (Text("Color4"), Text("Coin"), PlayerPrefs.GetInt("Color4")));
        Run("tap Color1");
        Assert.Equal(("BUY?", 0), (Text("Color1"), PlayerPrefs.GetInt("Color1")));
        Run("tap Color1", "wait 0.02");
        Assert.Equal(("-", "200", 1), (Text("Color1"), Text("Coin"), PlayerPrefs.GetInt("Color1")));
        Load("SampleScene");
        Assert.Equal(2, GM.Length);
        // After buying Color1 the palette again holds two colours, in this order.
        Assert.Equal((new Color32(243, 72, 235, 255), new Color32(255, 0, 0, 255)), (GM.Colors[0], GM.Colors[1]));
    }

    [Fact]
    public void Job9_ScrollWithinBothEnds()
    {
        Load("Store");
        Transform row = Find("CircleStore").transform;
        Run("tap Right");
        // One tap on Right moves the row to x = -0.77.
        Assert.Equal(-0.77f, row.position.x, 3);
        // Holding on either side for 30 s drives the row to one end, and it stays inside these
        // bounds.
        Run("press 2.1 -1", "wait 30", "release");
        Assert.InRange(row.position.x, -17.27f, -17.2f);
        Run("press -2.1 -1", "wait 30", "release");
        Assert.InRange(row.position.x, -0.7f, -0.62f);
    }

    [Fact]
    public void Job11_RewardedAdThenCooldownUntilTheMinuteChanges()
    {
        // The cooldown is read off the clock: keep clear of a minute's turn.
        if (DateTime.Now.Second >= 58) Thread.Sleep(2500);
        Load("Store");
        Assert.Contains("ad shown", Run("tap Ad", "wait 0.02"));
        Assert.Equal(("200", 1), (Text("Coin"), PlayerPrefs.GetInt("AD")));
        // During the cooldown the ad and reward texts are hidden and the time text is shown.
        Assert.Equal((true, true, false), (Find("text_AD") == null, Find("text_200") == null, Find("text_time") == null));
        Assert.DoesNotContain("ad shown", Run("tap Ad", "wait 0.02"));
        Assert.Equal("200", Text("Coin"));
        // Moving the stored minute back by one makes the next frame see a new minute, which clears
        // the AD flag and restores the ad texts.
        PlayerPrefs.SetFloat("old_minute", DateTime.Now.Minute - 1);
        Run("wait 0.02");
        Assert.Equal((0, false, true), (PlayerPrefs.GetInt("AD"), Find("text_AD") == null, Find("text_time") == null));
        Assert.Contains("ad shown", Run("tap Ad"));
    }

    [Fact]
    public void Job12_BackPausesTapResumesSecondBackQuits()
    {
        Load("SampleScene");
        Transform circle = FirstCircle().transform;
        // Holding the key pauses once and does not quit.
        Assert.DoesNotContain("quit", Run("back 0.1"));
        float y = circle.position.y;
        Run("wait 1");
        // With the time scale at 0 the circle keeps its height through a whole second, and the
        // pause button is shown.
        Assert.Equal((0f, y), (Time.timeScale, circle.position.y));
        Assert.NotNull(Find("Button"));
        Run("press 0 0", "release", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("Button"));
        Assert.True(circle.position.y < y);
        // Two back presses in a row, with no tap between them, quit.
        Assert.Contains("quit", Run("back", "back"));
    }
}
