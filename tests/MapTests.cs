/*
 * Checks the player camera's movement, zoom, minimap toggle and centring in scene 1, plus the
 * hover help text. The camera rests at (0, 240, -240) looking down at 45 degrees. Expected
 * positions keep that offset from the point it looks at.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The camera and the hover help.</summary>
public class MapTests
{
    static Transform Camera => Find("PlayerCamera").transform;

    [Fact]
    public void AxesMoveTheCamera()
    {
        Start(1);
        // Two frames of input move the view 100 on x and on z. The 20 frames after the axes return
        // to 0 let it settle at (100, 240, -140).
        Run("axis Horizontal 1", "axis Vertical 1", "frames 2", "axis Horizontal 0", "axis Vertical 0", "frames 20");
        Near(new Vector3(100f, 240f, -140f), Camera.position);
    }

    [Fact]
    public void ScrollWheelZoomsWithinBounds()
    {
        Start(1);
        // Zoom is clamped at both ends: far in stops at (0, 15, -15) and far out at (0, 965,
        // -965), with y matching -z at both.
        Run("axis ScrollWheel 0.01", "frames 60", "axis ScrollWheel 0", "frames 20");
        Near(new Vector3(0f, 15f, -15f), Camera.position, 0.1f);
        Run("axis ScrollWheel -0.1", "frames 30", "axis ScrollWheel 0", "frames 20");
        Near(new Vector3(0f, 965f, -965f), Camera.position, 0.1f);
    }

    [Fact]
    public void JumpTogglesTheMinimapView()
    {
        Start(1);
        Run("press Jump", "frames 30");
        Near(new Vector3(0f, 8000f, 0f), Camera.position);
        Assert.Equal(90f, Camera.eulerAngles.x, 0.1f);
        // In the minimap view the camera renders only layer 9.
        Assert.Equal(1 << 9, Get<Camera>("PlayerCamera").cullingMask);
        Run("press Jump", "frames 30");
        Near(new Vector3(0f, 240f, -240f), Camera.position);
        Assert.Equal(45f, Camera.eulerAngles.x, 0.1f);
    }

    [Fact]
    public void MiddleClickCentresTheCamera()
    {
        Start(1);
        // The point (60, 0, 60) plus the resting offset (0, 240, -240) gives (60, 240, -180).
        Click("60 0 60", "mouse2");
        Seconds(0.6);
        Near(new Vector3(60f, 240f, -180f), Camera.position);
    }

    [Theory]
    [InlineData("Metal", "METAL: right click with a WORKER selected to gather it.")]
    [InlineData("Finish", "FINISH: move your WORKER here to win.")]
    [InlineData("DangerZone", "DANGER ZONE: It EXPANDS over time. AVOID it with your UNITS or they shall be DESTROYED.")]
    public void HoveringShowsHelp(string name, string help)
    {
        Start(1);
        Run("point " + name, "frames 1");
        Assert.Contains("text Human/PlayerUI/HELPER: " + help, Shown);
    }

    [Fact]
    public void TheCursorShowsGatherOnAResourceOnlyWithAWorker()
    {
        Start(1);
        Run("point Solar", "frames 1");
        Assert.Contains("text Human/PlayerUI/HELPER: SOLAR POWER: right click with a WORKER selected to gather it.", Shown);
        Assert.DoesNotContain("gather_solar", Shown);
        Click("Worker1");
        Run("point Solar", "frames 1");
        Assert.Contains("sprite Human/PlayerUI/PlayerCursor/Indicator: gather_solar", Shown);
        Forget();
        Run("point 60 0 -20", "frames 1");
        Assert.Contains("sprite Human/PlayerUI/PlayerCursor/Indicator: move", Shown);
    }
}
