/*
 * Checks unit selection and orders in scene 1 through pointer and key commands. Selected models
 * print Blue and deselected ones White. Only compares names joined in selection order, so order
 * matters in each check. Order tests step time, then compare positions and UnitState.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Selection, quick select, moves, clearing commands and gathering.</summary>
public class UnitTests
{
    const string Blue = "RGBA(0.00, 0.00, 1.00, 1.00)", White = "RGBA(1.00, 1.00, 1.00, 1.00)";

    static List<Unit> Selected => Human.Units.SelectedUnits;

    static void Only(params string[] names) => Assert.Equal(string.Join(" ", names), string.Join(" ", Selected.ConvertAll(u => u.name)));

    [Fact]
    public void ClickSelectsAUnit()
    {
        Start(1);
        Click("Worker1");
        Only("Worker1");
        Assert.Contains("color Human/Worker1/Model: " + Blue, Shown);
        Assert.Contains("sound Human: click", Shown);
    }

    [Fact]
    public void MultipleClickAddsThenRemoves()
    {
        Start(1);
        Click("Worker1");
        // Multiple stays held, so the next clicks toggle Worker2 in and out instead of replacing
        // the selection.
        Run("down Multiple");
        Click("Worker2");
        Only("Worker1", "Worker2");
        Click("Worker2");
        Only("Worker1");
        Assert.Contains("color Human/Worker2/Model: " + White, Shown);
    }

    [Fact]
    public void ClickOnGroundClears()
    {
        Start(1);
        Click("Worker1");
        Click("0 0 60");
        Assert.Empty(Selected);
        Assert.Contains("color Human/Worker1/Model: " + White, Shown);
    }

    [Fact]
    public void DragBoxSelectsTheFighters()
    {
        Start(1);
        // The box from (15, 0, 20) to (50, 0, 40) holds exactly the two fighters.
        Run("point 15 0 20", "down mouse0", "frames 1", "point 50 0 40", "frames 1", "up mouse0", "frames 1");
        Only("Fighter1", "Fighter2");
    }

    [Fact]
    public void SecondClickSelectsVisibleUnitsOfTheType()
    {
        Start(1);
        Click("Fighter1");
        // A second click on a selected unit adds the other visible units of its type.
        Click("Fighter1");
        Only("Fighter1", "Fighter2");
    }

    [Fact]
    public void SelectCityshipMovesTheCameraBack()
    {
        Start(1);
        Run("axis Horizontal 1", "frames 2", "axis Horizontal 0", "frames 20");
        Assert.True(Pos("PlayerCamera").x > 50f);
        Run("press Select_Cityship", "frames 30");
        Only("Cityship");
        Near(new Vector3(0f, 240f, -240f), Pos("PlayerCamera"));
    }

    [Fact]
    public void SelectAllUnitsStepsAndWraps()
    {
        Start(1);
        // Each press steps to the next unit, and the final Cityship shows the cycle wraps after
        // Fighter2.
        foreach (string name in new[] { "Cityship", "Worker1", "Worker2", "Fighter1", "Fighter2", "Cityship" })
        {
            Run("press Select_All_Units");
            Only(name);
        }
    }

    [Fact]
    public void SelectIdleWorkersSkipsABusyOne()
    {
        Start(1);
        Click("Worker1");
        // The move order makes Worker1 busy, so the idle key picks Worker2 and centres on it. A
        // camera z of -210 plus the offset of 240 puts Worker2 near z = 30, at x = -10.
        Click("0 0 60", "mouse1");
        Run("press Select_Idle_Workers", "frames 30");
        Only("Worker2");
        Near(new Vector3(-10f, 240f, -210f), Pos("PlayerCamera"));
    }

    [Fact]
    public void RightClickOnGroundMoves()
    {
        Start(1);
        Click("Fighter1");
        Click("50 0 50", "mouse1");
        Assert.Contains("sound Human: Sing3", Shown);
        Seconds(1.5);
        Near(new Vector3(50f, 0f, 50f), Pos("Fighter1"));
        Assert.Equal(UnitState.IDLE, U("Fighter1").State);
    }

    [Fact]
    public void MultipleRightClickQueuesTheMove()
    {
        Start(1);
        Click("Fighter1");
        Click("20 0 60", "mouse1");
        Run("down Multiple");
        Click("50 0 60", "mouse1");
        Run("up Multiple");
        Seconds(0.8);
        // x still at 20 after 0.8 s shows the queued leg toward x = 50 has not begun.
        Assert.Equal(20f, Pos("Fighter1").x, 0.01f);
        Seconds(1.4);
        Near(new Vector3(50f, 0f, 60f), Pos("Fighter1"));
    }

    [Fact]
    public void ClearCommandsStopsMovingUnits()
    {
        Start(1);
        Click("Fighter1");
        Click("20 0 100", "mouse1");
        Seconds(0.5);
        Run("press Clear_Commands");
        Vector3 stopped = Pos("Fighter1");
        Seconds(1);
        // Clear_Commands stops the fighter in place and returns it to IDLE.
        Assert.Equal(stopped, Pos("Fighter1"));
        Assert.Equal(UnitState.IDLE, U("Fighter1").State);
    }

    [Theory]
    [InlineData("Metal", "METAL", 600)]
    [InlineData("Solar", "SOLAR_POWER", 350)]
    public void GatheringRaisesTheResourceEverySecond(string field, string element, int start)
    {
        Start(1);
        Vector3 at = Pos(field);
        Click("Worker1");
        // The worker is placed 10 units from the field on x, so it starts right beside it.
        Put("Worker1", at.x + 10f, at.z);
        Click(field, "mouse1");
        Seconds(3);
        Assert.Contains("sound Human: Sing2", Shown);
        // Within 3 s, two gains of 10 show but not a third.
        Assert.Contains($"text Human/PlayerUI/{element}: {start + 10}", Shown);
        Assert.Contains($"text Human/PlayerUI/{element}: {start + 20}", Shown);
        Assert.DoesNotContain($"text Human/PlayerUI/{element}: {start + 30}", Shown);
    }
}
