using System.IO;
using System.Linq;
using AudioTheme;
using Xunit;

[Collection("Processor")]
public class AudioControllerTests
{
    private const string Images = "http://127.0.0.1:9001/images/audiothemes/";
    private readonly Panel _panel;
    private readonly string[] _themes;

    public AudioControllerTests()
    {
        Processor.Fresh();
        _panel = new Panel("LC_PELVIREL_AUDIOCONTROLLER_ILLUM");
        _themes = Processor.Listed("Castle_Theme", "SubTheme");
    }

    private string Value(System.Collections.Generic.List<string> lines, string name)
    {
        return lines.Last(l => l.StartsWith(name + " = ")).Substring(name.Length + 3);
    }

    [Fact]
    public void StartUpPublishesThemesAndAppliesTheFirst()
    {
        var lines = _panel.Started;
        Assert.Equal(new[] { "THEMESXSIG", "CURRENTPROCESSORIP", "CURRENTTHEME", "CURRENTTHEMEIMAGE", "POLXSIG", "SFXXSIG", "SFXTAGSIG", "SFXBUTTONSSIG", "SFXTRIGGERBUTTONSSIG", "SFXFILEITEMCOUNT" },
            lines.Select(l => l.Split(' ')[0]));
        Assert.Equal(Processor.Serials(_themes), Value(lines, "THEMESXSIG"));
        Assert.Equal("127.0.0.1", Value(lines, "CURRENTPROCESSORIP"));
        Assert.Equal(_themes[0], Value(lines, "CURRENTTHEME"));
        Assert.Equal(Images + _themes[0] + ".png", Value(lines, "CURRENTTHEMEIMAGE"));
        Assert.True(File.Exists(Path.Combine(Processor.Root, "html", "images", "audiothemes", _themes[0] + ".png")));
        Assert.Equal(Processor.Serials(Processor.Listed("Castle_Theme/" + _themes[0] + "_SubTheme/" + _themes[0] + "_POL")), Value(lines, "POLXSIG"));
        Assert.Equal(Processor.Serials(Enumerable.Repeat("Empty", 12)), Value(lines, "SFXBUTTONSSIG"));
        Assert.Equal(Processor.Serials(Enumerable.Repeat("Empty", 7)), Value(lines, "SFXTRIGGERBUTTONSSIG"));
        Processor.AssertCoreReceived("\"method\":\"NoOp\"");
        Processor.AssertCoreReceived("\"method\":\"Component.GetComponents\"");
    }

    [Fact]
    public void UpdateThemesReadsTheFoldersAgain()
    {
        Directory.CreateDirectory(Path.Combine(Processor.Root, "user", "AudioThemes", "Castle_Theme", "Cellar_SubTheme"));
        var lines = _panel.Send("push UPDATETHEMES");
        Assert.Equal(new[] { "THEMESXSIG", "CURRENTPROCESSORIP" }, lines.Select(l => l.Split(' ')[0]));
        Assert.Equal(Processor.Serials(Processor.Listed("Castle_Theme", "SubTheme")), Value(lines, "THEMESXSIG"));
        Assert.Contains("Cellar", Value(lines, "THEMESXSIG"));
    }

    [Fact]
    public void PreviewShowsAThemeOrTheFallbackImage()
    {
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
        var sounds = Processor.Listed("Common_SFX").Concat(Processor.Listed("Castle_Theme/Castle_SFX")).Concat(Processor.Listed("Castle_Theme/" + _themes[1] + "_SubTheme/" + _themes[1] + "_SFX"));
        Assert.Equal(Processor.Serials(sounds), Value(lines, "SFXXSIG"));
        Assert.StartsWith("\\xC8\\x00Siren\\xFF\\x80d\\x80n\\xC8\\x01Metal\\xFF\\x80e\\x80o", Value(lines, "SFXTAGSIG"));
    }

    [Fact]
    public void SetFileUploadsTheEndOfSessionKlaxonToTheCore()
    {
        File.WriteAllText(Path.Combine(Processor.Root, "user", "AudioThemes", "Klaxon_Endofsession_EOS.wav"), "RIFF klaxon");
        QSYSClient.setFile();
        Assert.Equal("RIFF klaxon", File.ReadAllText(Path.Combine(Processor.Media, "Audio", "Klaxon_Endofsession_EOS.wav")));
    }
}
