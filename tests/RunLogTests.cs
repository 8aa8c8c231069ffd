/*
 * Tests drive a Panel with text commands ("push", "release", "analog", "serial") and check the
 * "SIGNAL = value" lines each Send returns. A helper sets the event type, number, name and six
 * zones before pressing the trigger. Some tests time the blocking stop or run it on a second
 * thread.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class RunLogTests
{
    /// <summary>
    /// Matches the hh:mm:ss stamp, so assertions never depend on the clock.
    /// </summary>
    private const string Time = @"\d\d:\d\d:\d\d";
    /// <summary>
    /// xUnit builds a new instance per test, so every test starts with an empty panel.
    /// </summary>
    private readonly Panel _panel = new Panel("RUNLOG_V3_3");

    /// <summary>
    /// Returns the trigger's single line, or null when nothing was logged. Each zone is pushed or
    /// released explicitly, so no earlier state leaks in.
    /// </summary>
    private string LogEvent(int type, string name, params int[] zones)
    {
        _panel.Send("analog EVENT_TYPE " + type, "analog EVENT_NUMBER 7", "serial EVENT_NAME " + name);
        for (int i = 1; i <= 6; i++) _panel.Send((zones.Contains(i) ? "push" : "release") + " ZONE_ACTIVE[" + i + "]");
        return _panel.Send("push EVENT_TRIGGER").SingleOrDefault();
    }

    [Fact]
    public void StartOpensASessionInTheNextSlot()
    {
        var lines = _panel.Send("push START_RUN");
        Assert.Equal("RUNNING_FB = 1", lines[0]);
        Assert.Equal("RUNS_COUNT = 1", lines[1]);
        Assert.Matches("^RUN_NAME\\[1\\] = Session 1-      " + Time + "$", lines[2]);
        Assert.Matches("^RUN_TEXT = Session 1 Started: " + Time + "$", lines[3]);
        Assert.Contains("RUNS_COUNT = 2", _panel.Send("push START_RUN"));
    }

    [Fact]
    public void EleventhStartWrapsToSlotOneWithCountHeldAtTen()
    {
        // The eleventh start reuses slot 1 and emits no RUNS_COUNT line, while the session number
        // keeps climbing: 11, then 12 in slot 2.
        for (int i = 0; i < 10; i++) _panel.Send("push START_RUN");
        var lines = _panel.Send("push START_RUN");
        Assert.Matches("^RUN_NAME\\[1\\] = Session 11-", lines.Single(l => l.StartsWith("RUN_NAME")));
        Assert.DoesNotContain(lines, l => l.StartsWith("RUNS_COUNT"));
        Assert.Matches("^RUN_NAME\\[2\\] = Session 12-", _panel.Send("push START_RUN").Single(l => l.StartsWith("RUN_NAME")));
    }

    [Fact]
    public void StopShowsStoppedThenDropsRunningAfterFiveSeconds()
    {
        _panel.Send("push START_RUN");
        // The stop's Send blocks about five seconds; 4900 ms allows for timer slack.
        var watch = System.Diagnostics.Stopwatch.StartNew();
        Assert.Equal(new[] { "RUN_TEXT = Session 1 Stopped", "RUNNING_FB = 0" }, _panel.Send("push STOP_RUN"));
        Assert.True(watch.ElapsedMilliseconds >= 4900);
    }

    [Fact]
    public void TriggerAfterStopJoinsTheSessionAndAStartThenStaysOpen()
    {
        _panel.Send("push START_RUN");
        LogEvent(1, "Door", 1);
        // Stop runs on its own thread because it blocks. Gate, sent during the delay, still joins
        // session 1 as its third line.
        var stop = new System.Threading.Thread(() => _panel.Send("push STOP_RUN"));
        stop.Start();
        System.Threading.Thread.Sleep(500);
        LogEvent(1, "Gate", 1);
        Assert.Equal("EVENTS_COUNT = 3", _panel.Send("analog RUN_SELECTED 1")[0]);
        // A start during the delay opens session 2 and keeps it running after the stop ends, so
        // Late is logged there.
        _panel.Send("push START_RUN");
        stop.Join();
        Assert.NotNull(LogEvent(1, "Late", 1));
        Assert.Equal("EVENTS_COUNT = 2", _panel.Send("analog RUN_SELECTED 2")[0]);
    }

    [Fact]
    public void ResetStartsNumberingAgain()
    {
        _panel.Send("push START_RUN", "push START_RUN");
        // After a reset, the next start is numbered Session 1 in slot 1 again.
        Assert.Equal(new[] { "RUNNING_FB = 0", "RUNS_COUNT = 0" }, _panel.Send("push RESET_RUNS_COUNT"));
        Assert.Matches("^RUN_NAME\\[1\\] = Session 1-", _panel.Send("push START_RUN")[2]);
    }

    [Fact]
    public void TriggerLogsALineDuringASessionWithAZoneActive()
    {
        _panel.Send("push START_RUN");
        Assert.Equal("RUN_TEXT = EVENT: Door - A B ", LogEvent(1, "Door", 1, 2));

        var lines = _panel.Send("analog RUN_SELECTED 1");
        Assert.Equal("EVENTS_COUNT = 2", lines[0]);
        Assert.Matches("^EVENT_STRING\\[1\\] = Session Started: " + Time + "$", lines[1]);
        Assert.Matches("^EVENT_STRING\\[2\\] = " + Time + "    Audio Effect: 7 - Door - A B $", lines[2]);
    }

    [Fact]
    public void TriggerIsIgnoredWithoutZoneOrSession()
    {
        // Nothing is logged without a session, nor in a session with no zone active.
        Assert.Null(LogEvent(1, "Door", 1));
        _panel.Send("push START_RUN");
        Assert.Null(LogEvent(1, "Door"));
    }

    [Fact]
    public void EventLabelsAndZoneLettersFollowTheType()
    {
        _panel.Send("push START_RUN");
        LogEvent(2, "Gate", 1);
        LogEvent(3, "Blast", 2);
        LogEvent(6, "Guns", 1, 3, 6);
        LogEvent(9, "Other", 4);
        // Skip(2) drops the count and start lines. Types 3 and 6 omit the number, type 9 has a
        // blank label, and zone 6's letter has no trailing space.
        var lines = _panel.Send("analog RUN_SELECTED 1").Skip(2).Select(l => Regex.Replace(l, Time, "T")).ToArray();
        Assert.Equal(new[]
        {
            "EVENT_STRING[2] = T    Door Trigger: 7 - Gate - ",
            "EVENT_STRING[3] = T    IED Trigger:  - Blast - ",
            "EVENT_STRING[4] = T    Artillery:  - Guns - A C F",
            "EVENT_STRING[5] = T      - Other - D ",
        }, lines);
    }

    [Fact]
    public void SessionHoldsFortyFiveLines()
    {
        _panel.Send("push START_RUN");
        Assert.NotNull(LogEvent(1, "Door", 1));
        // Zone 1 stays pushed, so all 44 triggers try to log; 46 lines are attempted, but the
        // count stops at 45.
        for (int i = 0; i < 44; i++) _panel.Send("push EVENT_TRIGGER");
        Assert.Equal("EVENTS_COUNT = 45", _panel.Send("analog RUN_SELECTED 1")[0]);
    }

    [Fact]
    public void PlaybackSendsTheSessionOrTheLineStamp()
    {
        _panel.Send("push START_RUN");
        LogEvent(1, "Door", 1);
        _panel.Send("analog RUN_SELECTED 1");
        var lines = _panel.Send("push RUN_PLAYBACK");
        Assert.Equal("PLAYING_NOW = 1", lines[0]);
        Assert.Matches(@"^NVR_PLAY_STRING = \d{4}-\d\d-\d\d \d\d:\d\d$", lines[1]);

        System.Threading.Thread.Sleep(300);
        lines = _panel.Send("push EVENT_PLAYBACK_10[2]");
        Assert.Equal("PLAYING_NOW = 1", lines[0]);
        Assert.Matches(@"^NVR_PLAY_STRING = \d{4}-\d\d-\d\d \d\d:\d\d$", lines[1]);
        Assert.Equal("NVR_PLAY_STRING = ", _panel.Send("push EVENT_PLAYBACK_5[3]").Last());
    }

    [Fact]
    public void RecorderStopReturnsToLiveStream()
    {
        Assert.Equal(new[] { "CCTV_NOW_PLAYING = Live Stream" }, _panel.Send("push NVR_STOPPED"));
    }
}
