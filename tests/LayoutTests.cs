/*
 * Drives the layout program through a Panel running LC_PELVIREL_LAYOUTS and checks its answers
 * against the folders under html/layouts. Layout positions from the panel are 1-based into
 * _layouts, and every expected image URL is built from Root, so the tests assume the program
 * orders layouts as Directory.GetDirectories does.
 */
using System.IO;
using System.Linq;
using Xunit;

[Collection("Processor")]
public class LayoutTests
{
    private readonly Panel _panel;
    private readonly string[] _layouts;

    public LayoutTests()
    {
        Processor.Fresh();
        _panel = new Panel("LC_PELVIREL_LAYOUTS");
        _layouts = Layouts();
    }

    private static string[] Layouts()
    {
        // Only folder names directly under html/layouts count as layouts; this is called again
        // after a folder is added.
        return Directory.GetDirectories(Path.Combine(Processor.Root, "html", "layouts")).Select(Path.GetFileName).ToArray();
    }

    private string Root(int layout)
    {
        return "http://" + Processor.Address + ":9001/layouts/" + _layouts[layout - 1];
    }

    private string[] Thumbnails(int layout, int active = 0)
    {
        // Six zone thumbnails; only the active one lacks "-inactive", so Thumbnails(1, 3)[2] ends
        // in "/Small/3.png" and the rest in "-inactive.png".
        return Enumerable.Range(1, 6).Select(i => "IPAD_IMAGEOUT[" + i + "] = " + Root(layout) + "/Small/" + i + (i == active ? "" : "-inactive") + ".png").ToArray();
    }

    [Fact]
    public void StartUpAppliesTheFirstLayout()
    {
        Assert.Equal(new[]
        {
            "LAYOUTNAME = " + _layouts[0],
            "BRIEFINGIMAGE = " + Root(1) + "/breifing_layout.png",
            "FULLSCREENIMAGE = " + Root(1) + "/full_layout.png",
            "LAYOUTSXSIG = " + Processor.Serials(_layouts),
        }, _panel.Started);
    }

    [Fact]
    public void UpdateLayoutsReadsTheFoldersAgain()
    {
        Directory.CreateDirectory(Path.Combine(Processor.Root, "html", "layouts", "Control_Room"));
        var lines = _panel.Send("push UPDATELAYOUTS");
        Assert.Equal(new[] { "LAYOUTSXSIG = " + Processor.Serials(Layouts()) }, lines);
        Assert.Contains("Control_Room", lines[0]);
    }

    [Fact]
    public void PreviewShowsTheChosenLayoutAndTheAppliedThumbnails()
    {
        var lines = _panel.Send("analog NEWTHEMESELECTED 2");
        // Preview shows layout 2, but the thumbnails stay those of the applied layout 1.
        Assert.Equal(new[] { "PREVIEWIMAGE = " + Root(2) + "/full_layout.png", "PREVIEWNAME = " + _layouts[1] }.Concat(Thumbnails(1)), lines);
    }

    [Fact]
    public void SelectAppliesThePreviewedLayout()
    {
        _panel.Send("analog NEWTHEMESELECTED 2");
        Assert.Equal(new[]
        {
            "LAYOUTNAME = " + _layouts[1],
            "BRIEFINGIMAGE = " + Root(2) + "/breifing_layout.png",
            "FULLSCREENIMAGE = " + Root(2) + "/full_layout.png",
        }.Concat(Thumbnails(2)), _panel.Send("push SELECTNEWLAYOUT"));
    }

    [Fact]
    public void ZoneThumbnailFollowsItsInput()
    {
        // Zone 3's thumbnail goes active on push and back to inactive on release, one line each.
        Assert.Equal(new[] { Thumbnails(1, 3)[2] }, _panel.Send("push ZONEACTIVE[3]"));
        Assert.Equal(new[] { Thumbnails(1)[2] }, _panel.Send("release ZONEACTIVE[3]"));
    }

    [Fact]
    public void LayoutOutOfRangeHasNoPreviewAndKeepsTheCurrentLayout()
    {
        // Position 3 has no layout, so preview image and name are empty; SELECTNEWLAYOUT then
        // keeps layout 1, and position 0 also gives no preview.
        var lines = _panel.Send("analog NEWTHEMESELECTED 3");
        Assert.Equal(new[] { "PREVIEWIMAGE = ", "PREVIEWNAME = " }, lines.Take(2));
        Assert.Equal("LAYOUTNAME = " + _layouts[0], _panel.Send("push SELECTNEWLAYOUT")[0]);
        Assert.Equal("PREVIEWNAME = ", _panel.Send("analog NEWTHEMESELECTED 0")[1]);
    }
}
