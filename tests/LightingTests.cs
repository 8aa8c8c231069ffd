/*
 * Drives the lighting program through a Panel running LIGHTING_CONTROLLER_MASTER_V3_0 and checks
 * its "NAME = value" lines for normal and IR lights over six zones. xUnit makes a new class
 * instance for each test, so each test gets its own Panel.
 */
using Xunit;

public class LightingTests
{
    private readonly Panel _panel = new Panel("LIGHTING_CONTROLLER_MASTER_V3_0");

    [Fact]
    public void GroupToggleLightsEnabledZonesAndIrToggleTakesOver()
    {
        // Only zone 2 is enabled, so the group toggle lights zone 2 and zone 1 reports off.
        var lines = _panel.Send("push ZONE_ENABLED[2]", "push LIGHT_TOGGLE");
        Assert.Contains("LIGHT_ON_GEN = 1", lines);
        Assert.Contains("LIGHT_ON_FB[2] = 1", lines);
        Assert.Contains("LIGHT_OFF_FB[1] = 1", lines);
        Assert.DoesNotContain("LIGHT_ON_FB[1] = 1", lines);

        lines = _panel.Send("push IR_LIGHT_TOGGLE");
        // IR takes over the enabled zone: normal light off, IR on, in exactly these six lines and
        // this order.
        Assert.Equal(new[] { "LIGHT_ON_GEN = 0", "IR_LIGHT_ON_GEN = 1", "LIGHT_ON_FB[2] = 0", "LIGHT_OFF_FB[2] = 1", "IR_LIGHT_ON_FB[2] = 1", "IR_LIGHT_OFF_FB[2] = 0" }, lines);
    }

    [Fact]
    public void GlobalTogglesActOnAllZones()
    {
        // No zone is enabled, yet the global toggle lights all six.
        var lines = _panel.Send("push GLOBAL_TOGGLE");
        Assert.Contains("LIGHT_ON_GLOBAL = 1", lines);
        for (int i = 1; i <= 6; i++) Assert.Contains("LIGHT_ON_FB[" + i + "] = 1", lines);

        lines = _panel.Send("push IR_GLOBAL_TOGGLE");
        Assert.Contains("LIGHT_ON_GLOBAL = 0", lines);
        Assert.Contains("IR_LIGHT_ON_GLOBAL = 1", lines);
        for (int i = 1; i <= 6; i++) Assert.Contains("IR_LIGHT_ON_FB[" + i + "] = 1", lines);
        // Turning IR on globally turns normal light off in every zone.
        for (int i = 1; i <= 6; i++) Assert.Contains("LIGHT_ON_FB[" + i + "] = 0", lines);
    }

    [Fact]
    public void GlobalCommandsSetEveryZone()
    {
        var lines = _panel.Send("push GLOBAL_ON");
        Assert.Contains("LIGHT_ON_GEN = 1", lines);
        Assert.Contains("LIGHT_ON_FB[6] = 1", lines);

        lines = _panel.Send("push IR_GLOBAL_ON");
        Assert.Contains("IR_LIGHT_ON_GEN = 1", lines);
        // IR_GLOBAL_ON also switches zone 6's normal light off.
        Assert.Contains("LIGHT_ON_FB[6] = 0", lines);
        Assert.Contains("IR_LIGHT_ON_FB[6] = 1", lines);

        Assert.Contains("IR_LIGHT_ON_FB[3] = 0", _panel.Send("push IR_GLOBAL_OFF"));
        Assert.Contains("LIGHT_ON_FB[3] = 1", _panel.Send("push GLOBAL_ON"));
        Assert.Contains("LIGHT_ON_FB[3] = 0", _panel.Send("push GLOBAL_OFF"));
    }

    [Fact]
    public void ZoneSwitchFlipsOnlyItsZone()
    {
        var lines = _panel.Send("push LIGHT_SWITCH_TOGGLE[3]");
        // A single zone switch changes only zone 3 and leaves the group flag LIGHT_ON_GEN off.
        Assert.Contains("LIGHT_ON_FB[3] = 1", lines);
        Assert.DoesNotContain("LIGHT_ON_GEN = 1", lines);
        Assert.DoesNotContain("LIGHT_ON_FB[1] = 1", lines);
        Assert.Contains("LIGHT_ON_FB[3] = 0", _panel.Send("push LIGHT_SWITCH_TOGGLE[3]"));
    }

    [Fact]
    public void DisabledZonesAreLeftAloneAndSyncCopiesTheGroup()
    {
        // Zone 1 is enabled, zone 4 is lit by its own switch, and the group toggle turns the group
        // on.
        _panel.Send("push ZONE_ENABLED[1]", "push LIGHT_SWITCH_TOGGLE[4]", "push LIGHT_TOGGLE");
        var lines = _panel.Send("push ZONE_ENABLED[3]", "push LIGHT_SYNC");
        // Sync copies the group's on state onto newly enabled zone 3 only, answering just its two
        // feedback lines.
        Assert.Equal(new[] { "LIGHT_ON_FB[3] = 1", "LIGHT_OFF_FB[3] = 0" }, lines);

        lines = _panel.Send("push LIGHT_TOGGLE");
        Assert.Contains("LIGHT_ON_FB[1] = 0", lines);
        Assert.Contains("LIGHT_ON_FB[3] = 0", lines);
        // Toggling the group off affects enabled zones 1 and 3; zone 4, not enabled, stays lit.
        Assert.DoesNotContain("LIGHT_ON_FB[4] = 0", lines);
    }

    [Fact]
    public void SlidersSendLevelsOnlyUnderTheirGates()
    {
        // While the lights are off, the sliders send no levels, even for an enabled zone.
        Assert.Empty(_panel.Send("push ZONE_ENABLED[2]", "analog GLOBAL_SLIDER_LEVEL 100", "analog IR_GLOBAL_SLIDER_LEVEL 100"));

        var lines = _panel.Send("push LIGHT_TOGGLE", "analog LOCAL_SLIDER_LEVEL 32768");
        // The local slider reaches enabled zone 2 only.
        Assert.Contains("LIGHT_LEVEL_OUT[2] = 32768", lines);
        Assert.DoesNotContain("LIGHT_LEVEL_OUT[1] = 32768", lines);

        lines = _panel.Send("analog GLOBAL_SLIDER_LEVEL 200");
        // With the lights on, the global slider sets all six zones.
        for (int i = 1; i <= 6; i++) Assert.Contains("LIGHT_LEVEL_OUT[" + i + "] = 200", lines);

        lines = _panel.Send("push IR_LIGHT_TOGGLE", "analog IR_LOCAL_SLIDER_LEVEL 300");
        // Only IR level lines are picked out, and the IR local slider reaches enabled zone 2 only.
        Assert.Equal(new[] { "IR_LIGHT_LEVEL_OUT[2] = 300" }, lines.FindAll(l => l.StartsWith("IR_LIGHT_LEVEL")));
        Assert.Contains("IR_LIGHT_LEVEL_OUT[5] = 400", _panel.Send("analog IR_GLOBAL_SLIDER_LEVEL 400"));
    }

    [Fact]
    public void UnknownCommandsAndNamesAreReported()
    {
        Assert.Equal(new[] { "Unknown command: jump LIGHT_TOGGLE" }, _panel.Send("jump LIGHT_TOGGLE"));
        // LIGHT_TOGGLE takes no index, and ZONE_ENABLED has only six zones, so both names are
        // reported as unknown inputs.
        Assert.Equal(new[] { "Unknown input LIGHT_TOGGLE[2]" }, _panel.Send("push LIGHT_TOGGLE[2]"));
        Assert.Equal(new[] { "Unknown input ZONE_ENABLED[7]" }, _panel.Send("push ZONE_ENABLED[7]"));
    }
}
