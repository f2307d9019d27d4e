/*
 * Checks the example room end to end: xUnit makes a new GameTests for each test, whose constructor
 * builds a fresh room, and each test feeds Program.Run commands through Play. Play points the
 * console at a new writer, so what it returns holds only the lines printed by its own commands,
 * log lines and one status line per command. Count, Status and Field read that text, and tests
 * that need a second fresh room within one test call Program.Build themselves.
 */
using Xunit;

// The engine is static: one class, so the tests run one at a time.
public class GameTests
{
    public GameTests() => Program.Build();

    // Plays the commands in the example's room and returns what it printed.
    static string Play(params string[] commands)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string command in commands) Program.Run(command);
        return output.ToString();
    }

    /// <summary>
    /// Splitting on the line gives one piece more than its occurrences: "a x b x" split on "x" has
    /// three pieces, so the count is 2.
    /// </summary>
    static int Count(string output, string line) => output.Split(line).Length - 1;

    // The last status line's words.
    static string[] Status(string output) => output.TrimEnd().Split('\n')[^1].Split(' ');

    // The number after a word in the last status line.
    static float Field(string output, string word)
    {
        string[] words = Status(output);
        // A missing word gives IndexOf -1, so words[0], the time, is parsed instead.
        return float.Parse(words[Array.IndexOf(words, word) + 1]);
    }

    [Fact]
    public void SpaceOpensTheEyes()
    {
        string output = Play("space", "wait 1", "space", "wait 3");
        foreach (string line in new[] { "titlescreen: plays title clip", "img4: destroyed", "introScreen: destroyed",
            "upLid: plays topIntro", "downLid: plays botIntro", "titlescreen: destroyed", "hold: shown", "hold: plays holdIntro" })
            Assert.Equal(1, Count(output, line));
    }

    [Fact]
    public void MouseTurnsTheViewWithinItsLimits()
    {
        Assert.Contains("cursor Locked hidden", Play("wait 0.1"));
        Assert.Contains("view 60 45 ", Play("mouse 10 10"));
        Assert.Contains("view 60 30 ", Play("mouse -1 0"));
        Assert.Contains("cursor None visible", Play("escape"));
    }

    [Fact]
    public void CabinetLoopWaitsForTheEvents()
    {
        // space, mouse and 245 wait frames bring the clock to 4.94 s with no close yet; 15 more
        // frames, to 5.24 s, expect one.
        Assert.Equal(0, Field(Play("space", "mouse -1 0", "wait 4.9"), "closes"));
        Assert.Equal(1, Field(Play("wait 0.3"), "closes"));
    }

    [Fact]
    public void CabinetClosesThreeTimesWhileLookedAt()
    {
        Assert.Equal(1, Field(Play("space", "wait 3", "mouse -1 0", "wait 4", "mouse 1 0", "wait 15"), "closes"));
        Program.Build();
        Assert.Equal(1, Field(Play("space", "wait 3", "mouse -1 0", "wait 4", "mouse 4 0", "wait 15"), "closes"));
        Program.Build();
        string output = Play("space", "mouse -1 0", "wait 30");
        Assert.Equal(3, Field(output, "closes"));
        Assert.Equal(3, Count(output, "cabinetDoor: plays closeCab"));
        Assert.Equal(1, Count(output, "cabFrame: sound plays"));
    }

    [Fact]
    public void LookingAtTheEndTriggerPlaysTheEndingAndQuits()
    {
        Assert.DoesNotContain("bedhead: plays", Play("space", "mouse 3 0", "mouse -4 0", "wait 18"));
        string look = Play("mouse 4 0"), output = look + Play("wait 70");
        foreach (string line in new[] { "bedhead: plays", "bedhead: sound plays", "breatheHead: shown", "breatheEnd: shown",
            "bedlam: shown", "downLid: plays endingBot", "upLid: plays endingTop", "cabFrame: sound stops", "endTitle: shown",
            "endMusic: shown", "credits1: shown", "credits4: hidden", "thanks: shown", "application quits" })
            Assert.Equal(1, Count(output, line));
        // The ending is expected to take between 64 and 64.2 s after the frame that turned the
        // view onto the trigger.
        Assert.InRange(float.Parse(Status(output)[0]) - float.Parse(Status(look)[0]), 64f, 64.2f);
    }

    [Fact]
    public void TvFlickersWithinItsRange()
    {
        // Five samples a second apart; at least two must differ, so a range that never changes
        // fails.
        float[] ranges = Enumerable.Range(0, 5).Select(_ => Field(Play("wait 1"), "tv")).ToArray();
        Assert.All(ranges, range => Assert.InRange(range, 1f, 2f));
        Assert.True(ranges.Distinct().Count() > 1);
    }

    [Fact]
    public void MusicPitchFallsToZero()
    {
        Assert.InRange(Field(Play("wait 2.5"), "music"), 0.49f, 0.51f);
        Assert.InRange(Field(Play("wait 10"), "music"), -0.01f, 0f);
    }

    [Fact]
    public void StarTurnsAboutZ() => Assert.Equal(150, Field(Play("wait 2"), "star"));
}
