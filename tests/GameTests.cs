/*
 * Checks timed hazards and end-of-chapter rules in scene 1, reaching states quickly by moving
 * units with Put. (100, -60) lies in a danger zone and (-150, -60) in the finish. After victory
 * the input rules change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

/// <summary>Danger zones, the finish, pause and leaving to the menu.</summary>
public class GameTests
{
    [Fact]
    public void ADangerZoneTakesATenthOfMaxHealthASecond()
    {
        Start(1);
        // Three whole-second ticks of a tenth each leave 70 percent, so 42 means a max health of
        // 60. The bar reads 0.9 after the first tick.
        Put("Worker1", 100f, -60f);
        Seconds(3.2);
        Assert.Equal(42f, Health("Worker1"), 0.01f);
        Assert.Contains("fill Human/Worker1/UnitGUI/HealthBar: 0.9", Shown);
    }

    [Fact]
    public void DangerZonesExpandAfter20Seconds()
    {
        Start(1);
        // 19.5 s plus the two start frames is still short of 20 s. After 1.5 s more the zone grows
        // by about a tenth, equally on x and z.
        Seconds(19.5);
        Assert.DoesNotContain("DANGER", Shown);
        Seconds(1.5);
        Assert.Contains("text Human/PlayerUI/NOTIFIER: DANGER ZONES EXPANDING!", Shown);
        Assert.Contains("sound Human: Sing5", Shown);
        Vector3 scale = Find("DangerZone").transform.localScale;
        Assert.InRange(scale.x, 1.08f, 1.12f);
        Assert.Equal(scale.x, scale.z);
    }

    [Fact]
    public void AWorkerInTheFinishWinsThenOnlyJumpWorks()
    {
        Start(1);
        // A fighter in the finish wins nothing; only a worker does.
        Put("Fighter1", -150f, -60f);
        Run("frames 2");
        Assert.DoesNotContain("VICTORY", Shown);
        Put("Worker1", -150f, -60f);
        Run("frames 2");
        Assert.Contains("bool Human/PlayerUI: VICTORY = True", Shown);
        Assert.Contains("sound Human: Sing5", Shown);
        // After victory, selection, pause and Select_Cityship are ignored, and Jump ends the game
        // in scene 0.
        Click("Worker2");
        Run("press Cancel", "press Select_Cityship");
        Assert.Empty(Human.Units.SelectedUnits);
        Assert.DoesNotContain("PAUSED", Shown);
        Run("press Jump");
        Assert.Contains("trigger Human/PlayerUI: EndGame", Shown);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void CancelPausesAndResumes()
    {
        Start(1);
        Click("Fighter1");
        Click("20 0 100", "mouse1");
        Run("press Cancel");
        Assert.Contains("bool Human/PlayerUI: PAUSED = True", Shown);
        Vector3 paused = Pos("Fighter1");
        Seconds(1);
        Assert.Equal(paused, Pos("Fighter1"));
        Run("press Cancel", "frames 10");
        Assert.Contains("bool Human/PlayerUI: PAUSED = False", Shown);
        Assert.True(Pos("Fighter1").z > paused.z + 3f);
    }

    [Fact]
    public void JumpWhilePausedLeavesToTheMenu()
    {
        Start(1);
        Run("press Jump", "press Jump");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Run("press Cancel", "press Jump");
        Assert.Contains("trigger Human/PlayerUI: EndGame", Shown);
        Assert.Contains("scene: 0", Shown);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }
}
