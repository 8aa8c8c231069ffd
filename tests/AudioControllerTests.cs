using System.IO;
using System.Linq;
using AudioTheme;
using Xunit;

/// <summary>
/// xUnit runs the tests of one collection one after another, so the classes marked "Processor"
/// never drive the shared processor folders and core connection at the same time.
/// </summary>
[Collection("Processor")]
public class AudioControllerTests
{
    /// <summary>
    /// The base URL that theme image values are expected to start with: port 9001 on
    /// Processor.Address, then images/audiothemes/, so a theme named Dungeon maps to
    /// ".../images/audiothemes/Dungeon.png".
    /// </summary>
    private static readonly string Images = "http://" + Processor.Address + ":9001/images/audiothemes/";
    private readonly Panel _panel;
    private readonly string[] _themes;

    public AudioControllerTests()
    {
        Processor.Fresh();
        _panel = new Panel("LC_PELVIREL_AUDIOCONTROLLER_ILLUM");
        // Theme names as used elsewhere here carry no "_SubTheme" ending: the tests rebuild folder
        // paths as "Castle_Theme/" + name + "_SubTheme/", and a Cellar_SubTheme folder shows up as
        // "Cellar".
        _themes = Processor.Listed("Castle_Theme", "SubTheme");
    }

    /// <summary>
    /// Takes the last line starting with "NAME = " and returns the text after it, so "CURRENTTHEME
    /// = Dungeon" gives "Dungeon" and a later value for the same name wins; Last throws
    /// InvalidOperationException when no line matches, which fails the test.
    /// </summary>
    private string Value(System.Collections.Generic.List<string> lines, string name)
    {
        return lines.Last(l => l.StartsWith(name + " = ")).Substring(name.Length + 3);
    }

    [Fact]
    public void StartUpPublishesThemesAndAppliesTheFirst()
    {
        var lines = _panel.Started;
        // Start-up must answer exactly these names in this order; Split(' ')[0] keeps the text
        // before the first space of each line.
        Assert.Equal(new[] { "THEMESXSIG", "CURRENTPROCESSORIP", "CURRENTTHEME", "CURRENTTHEMEIMAGE", "POLXSIG", "SFXXSIG", "SFXTAGSIG", "SFXBUTTONSSIG", "SFXTRIGGERBUTTONSSIG", "SFXFILEITEMCOUNT" },
            lines.Select(l => l.Split(' ')[0]));
        Assert.Equal(Processor.Serials(_themes), Value(lines, "THEMESXSIG"));
        Assert.Equal(Processor.Address, Value(lines, "CURRENTPROCESSORIP"));
        Assert.Equal(_themes[0], Value(lines, "CURRENTTHEME"));
        Assert.Equal(Images + _themes[0] + ".png", Value(lines, "CURRENTTHEMEIMAGE"));
        // Applying a theme also copies its image into html/images/audiothemes on the processor,
        // where the image URL points.
        Assert.True(File.Exists(Path.Combine(Processor.Root, "html", "images", "audiothemes", _themes[0] + ".png")));
        Assert.Equal(Processor.Serials(Processor.Listed("Castle_Theme/" + _themes[0] + "_SubTheme/" + _themes[0] + "_POL")), Value(lines, "POLXSIG"));
        // Start-up fills all 12 page buttons and all 7 trigger buttons with "Empty".
        Assert.Equal(Processor.Serials(Enumerable.Repeat("Empty", 12)), Value(lines, "SFXBUTTONSSIG"));
        Assert.Equal(Processor.Serials(Enumerable.Repeat("Empty", 7)), Value(lines, "SFXTRIGGERBUTTONSSIG"));
        // The program must have sent a NoOp and a component listing to the core during start-up.
        Processor.AssertCoreReceived("\"method\":\"NoOp\"");
        Processor.AssertCoreReceived("\"method\":\"Component.GetComponents\"");
    }

    [Fact]
    public void UpdateThemesReadsTheFoldersAgain()
    {
        // The new subtheme folder is made after start-up, so "Cellar" appears only if UPDATETHEMES
        // lists the folders again instead of reusing the start-up list.
        Directory.CreateDirectory(Path.Combine(Processor.Root, "user", "AudioThemes", "Castle_Theme", "Cellar_SubTheme"));
        var lines = _panel.Send("push UPDATETHEMES");
        Assert.Equal(new[] { "THEMESXSIG", "CURRENTPROCESSORIP" }, lines.Select(l => l.Split(' ')[0]));
        Assert.Equal(Processor.Serials(Processor.Listed("Castle_Theme", "SubTheme")), Value(lines, "THEMESXSIG"));
        Assert.Contains("Cellar", Value(lines, "THEMESXSIG"));
    }

    [Fact]
    public void PreviewShowsAThemeOrTheFallbackImage()
    {
        // PREVIEWTHEME is 1-based, so 2 previews _themes[1]; a position with no theme gives the
        // nothemeimage.png fallback and an empty name.
        Assert.Equal(new[] { "PREVIEWTHEMEIMAGE = " + Images + _themes[1] + ".png", "PREVIEWTHEMENAME = " + _themes[1] }, _panel.Send("analog PREVIEWTHEME 2"));
        Assert.Equal(new[] { "PREVIEWTHEMEIMAGE = " + Images + "nothemeimage.png", "PREVIEWTHEMENAME = " }, _panel.Send("analog PREVIEWTHEME 3"));
    }

    [Fact]
    public void ChangeThemeAppliesThePreviewedThemeAndItsLists()
    {
        var lines = _panel.Send("analog PREVIEWTHEME 2", "push CHANGETHEME");
        Assert.Equal(_themes[1], Value(lines, "CURRENTTHEME"));
        Assert.Equal(Images + _themes[1] + ".png", Value(lines, "CURRENTTHEMEIMAGE"));
        Assert.Equal(Processor.Serials(Processor.Listed("Castle_Theme/" + _themes[1] + "_SubTheme/" + _themes[1] + "_POL")), Value(lines, "POLXSIG"));
        // The sound list is expected in this order: Common_SFX, then the theme's Castle_SFX, then
        // the chosen subtheme's own SFX folder.
        var sounds = Processor.Listed("Common_SFX").Concat(Processor.Listed("Castle_Theme/Castle_SFX")).Concat(Processor.Listed("Castle_Theme/" + _themes[1] + "_SubTheme/" + _themes[1] + "_SFX"));
        Assert.Equal(Processor.Serials(sounds), Value(lines, "SFXXSIG"));
        Assert.StartsWith("\\xC8\\x00Siren\\xFF\\x80d\\x80n\\xC8\\x01Metal\\xFF\\x80e\\x80o", Value(lines, "SFXTAGSIG"));
    }

    [Fact]
    public void SetFileUploadsTheEndOfSessionKlaxonToTheCore()
    {
        // The klaxon is written into user/AudioThemes and setFile is called directly, with no
        // panel input; it must arrive on the core under Audio/ in Processor.Media with the same
        // content.
        File.WriteAllText(Path.Combine(Processor.Root, "user", "AudioThemes", "Klaxon_Endofsession_EOS.wav"), "RIFF klaxon");
        QSYSClient.setFile();
        Assert.Equal("RIFF klaxon", File.ReadAllText(Path.Combine(Processor.Media, "Audio", "Klaxon_Endofsession_EOS.wav")));
    }

    /// <summary>
    /// The subtheme path as the core is told it; Substring(6) drops the six characters of "Audio/"
    /// to give the folder under user on the processor.
    /// </summary>
    private const string Dungeon = "Audio/AudioThemes/Castle_Theme/Dungeon_SubTheme/";

    private void UseDungeon()
    {
        // PREVIEWTHEME takes a 1-based position, so Dungeon's index in _themes gets 1 added before
        // the theme is applied.
        _panel.Send("analog PREVIEWTHEME " + (System.Array.IndexOf(_themes, "Dungeon") + 1), "push CHANGETHEME");
    }

    [Fact]
    public void TagTogglesFilterTheSoundListAndClearFiltersShowsAll()
    {
        UseDungeon();
        // On Dungeon, the first tag toggle narrows the list to Gate plus the Dungeon_SFX sounds,
        // and the answer comes in the order tag signal, sound list, item count.
        var lines = _panel.Send("push TAGTOGGLEBUTTONS[1]");
        Assert.Equal("SFXTAGSIG = \\xA0n", lines[0]);
        Assert.Equal(Processor.Serials(new[] { "Gate" }.Concat(Processor.Listed("Castle_Theme/Dungeon_SubTheme/Dungeon_SFX"))), Value(lines, "SFXXSIG"));
        Assert.Equal("SFXFILEITEMCOUNT = 3", lines[2]);

        // With tags 2 to 5 also toggled, no sound is left, so the list is empty and the count is
        // 0.
        lines = _panel.Send("push TAGTOGGLEBUTTONS[2]", "push TAGTOGGLEBUTTONS[3]", "push TAGTOGGLEBUTTONS[4]", "push TAGTOGGLEBUTTONS[5]");
        Assert.Equal("SFXXSIG = ", lines[lines.Count - 2]);
        Assert.Equal("SFXFILEITEMCOUNT = 0", lines.Last());

        lines = _panel.Send("push CLEARFILTERS");
        Assert.StartsWith("SFXTAGSIG = \\xC8\\x00Siren\\xFF\\x80d\\x80n", lines[0]);
        Assert.Equal("SFXFILEITEMCOUNT = 4", lines.Last());
    }

    [Fact]
    public void UnknownTagButtonChangesNothing()
    {
        UseDungeon();
        // Button 20 has no tag, so the program answers nothing; toggle 1 then still gives the same
        // first-toggle answer, which shows the state was left as it was.
        Assert.Empty(_panel.Send("push TAGTOGGLEBUTTONS[20]"));
        Assert.Equal("SFXTAGSIG = \\xA0n", _panel.Send("push TAGTOGGLEBUTTONS[1]")[0]);
    }

    [Fact]
    public void SelectedFileGoesOnAPageButtonAndPlaysOnTheSfxPlayer()
    {
        // Position 0 selects no file, so pressing page button 3 leaves all twelve buttons "Empty".
        Assert.Equal(new[] { "SFXBUTTONSSIG = " + Processor.Serials(Enumerable.Repeat("Empty", 12)) }, _panel.Send("analog SFXSELECTED 0", "push SFXBUTTONS[3]"));
        Assert.Equal(new[] { "SFXBUTTONSSIG = \\xC8\\x02Gate\\xFF" }, _panel.Send("analog SFXSELECTED 2", "push SFXBUTTONS[3]"));
        _panel.Send("push SFXMAINPAGEBTNS[3]");
        Processor.AssertCoreReceived("SFX output 3 plays Audio/AudioThemes/Castle_Theme/Castle_SFX/Gate_Metal_Exterior.wav (once)");
    }

    [Fact]
    public void SelectedFileGoesOnATriggerAndClearTriggersEmptiesThem()
    {
        // Position 1 is Alarm because Common_SFX sounds come first in the list.
        Assert.Equal(new[] { "SFXTRIGGERBUTTONSSIG = \\xC8\\x01Alarm\\xFF" }, _panel.Send("analog SFXSELECTED 1", "push SFXTRIGGERBUTTONS[2]"));
        _panel.Send("push SFXTRIGGERS[2]");
        Processor.AssertCoreReceived("TRIGGERS output 2 plays Audio/AudioThemes/Common_SFX/Alarm_Siren.wav (once)");
        Assert.Equal(new[] { "SFXTRIGGERBUTTONSSIG = " + Processor.Serials(Enumerable.Repeat("Empty", 7)) }, _panel.Send("push SFXCLEARTRIGGERS"));
    }

    [Fact]
    public void PatternOfLifeIsChosenByPositionAndLoops()
    {
        UseDungeon();
        // The expected POL files are read straight from disk, so this test assumes the program
        // lists them in the order Directory.GetFiles gives.
        var files = Directory.GetFiles(Path.Combine(Processor.Root, "user", Dungeon.Substring(6), "Dungeon_POL")).Select(Path.GetFileName).ToArray();
        // POLSELECTED 2 picks files[1], and POLNAME is expected to be the file name up to its
        // first underscore.
        Assert.Equal(new[] { "POLNAME = " + files[1].Split('_')[0] }, _panel.Send("analog POLSELECTED 2"));
        _panel.Send("push PLAYPOL");
        Processor.AssertCoreReceived("POL_EOS output 1 plays " + Dungeon + "Dungeon_POL/" + files[1] + " (loop)");
    }

    [Fact]
    public void IlluminationButtonsPlayTheirOwnSounds()
    {
        _panel.Send("push ILLUM1");
        // Both illumination buttons play from Special_SFX on output 1 of TRIGGERS, whatever theme
        // is applied.
        Processor.AssertCoreReceived("TRIGGERS output 1 plays Audio/AudioThemes/Special_SFX/Illum1.wav (once)");
        _panel.Send("push ILLUM2");
        Processor.AssertCoreReceived("TRIGGERS output 1 plays Audio/AudioThemes/Special_SFX/Illum2.wav (once)");
    }

    [Fact]
    public void EndOfSessionStopsThePlayersAndPlaysTheThemeEnding()
    {
        _panel.Send("push ENDOFSESSION");
        Processor.AssertCoreReceived("SFX output 8 stopped");
        Processor.AssertCoreReceived("TRIGGERS output 7 stopped");
        // The ending file name is matched exactly, ".Wav" included, and plays once on POL_EOS
        // output 1.
        Processor.AssertCoreReceived("POL_EOS output 1 plays Audio/AudioThemes/Castle_Theme/EndOfSession.Wav (once)");
    }
    [Fact]
    public void ADroppedCoreConnectionLeavesTheProgramRunning()
    {
        // The poll timer writes to the dropped connection within five seconds.
        QSYSClient._tcp_stream.Socket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
        // 5500 ms leaves half a second beyond the five-second poll, so the write to the shut-down
        // socket has happened before the panel is used again.
        System.Threading.Thread.Sleep(5500);
        // The panel must still answer a preview after the failed write.
        Assert.Equal("PREVIEWTHEMENAME = " + _themes[1], _panel.Send("analog PREVIEWTHEME 2").Last());
    }

    [Fact]
    public async System.Threading.Tasks.Task HostProgramEndsWithItsInputWhileTheCoreStaysConnected()
    {
        var start = new System.Diagnostics.ProcessStartInfo("dotnet")
        {
            WorkingDirectory = Processor.Root,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        // Runs example.dll as its own process from Processor.Root, with the program name as its
        // argument.
        start.ArgumentList.Add(Path.Combine(System.AppContext.BaseDirectory, "example.dll"));
        start.ArgumentList.Add("LC_PELVIREL_AUDIOCONTROLLER_ILLUM");
        using (var host = System.Diagnostics.Process.Start(start))
        {
            try
            {
                var connected = System.Threading.Tasks.Task.Run(() =>
                {
                    string line;
                    // Reads standard output up to the first "TO CORE" line, which marks that the
                    // host has begun talking to the core; a null line means the host's output
                    // ended first.
                    while ((line = host.StandardOutput.ReadLine()) != null && !line.StartsWith("TO CORE")) { }
                    // The rest of the output is read in the background so the host never blocks on
                    // a full output pipe while the test waits.
                    host.StandardOutput.ReadToEndAsync();
                    return line != null;
                });
                // Up to 20 seconds for the core connection; a host that ended without it fails
                // here.
                Assert.True(await connected.WaitAsync(System.TimeSpan.FromSeconds(20)));
                // Closing standard input must end the host within 20 seconds even while its core
                // connection stays open.
                host.StandardInput.Close();
                Assert.True(host.WaitForExit(20000));
            }
            finally
            {
                // A host still running after a failed assertion is killed so it does not outlive
                // the test.
                if (!host.HasExited) host.Kill();
            }
        }
    }
}
