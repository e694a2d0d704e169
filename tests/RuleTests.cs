/*
 * Checks game rules in scenes 1 and 2: who may be selected, how armour scales damage, which losses
 * end a chapter, and that pause halts time-driven effects. A loss is forced by setting health to 1
 * and putting the unit in the danger zone at (100, -60).
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Rules: ownership, armour, losing a chapter, pause freezing the timers.</summary>
public class RuleTests
{
    [Fact]
    public void AnotherPlayersUnitIsNeverSelected()
    {
        Start(1);
        Click("Worker1");
        // Forget drops Worker1's click output, so the checks see only the enemy click, which also
        // empties the selection.
        Forget();
        Click("EnemyFighter1");
        Assert.Empty(Human.Units.SelectedUnits);
        Assert.DoesNotContain("sound Human: click", Shown);
        Assert.DoesNotContain("color Computer", Shown);
    }

    [Fact]
    public void ArmourSoftensOnlyDamageNotAboveIt()
    {
        Start(1);
        UnitStats cityship = Get<UnitStats>("Cityship");
        // The 30 hit lowers health to 970, but the 10 hit only to 965, so the smaller hit is
        // halved.
        cityship.Damage(30f);
        Assert.Equal(970f, cityship.Health);
        cityship.Damage(10f);
        Assert.Equal(965f, cityship.Health);
    }

    [Theory]
    [InlineData(1, "Worker1", true)]
    [InlineData(2, "Worker1", false)]
    [InlineData(2, "Cityship", true)]
    [InlineData(1, "Cityship", false)]
    public void LosingAUnitMayLoseTheChapter(int chapter, string unit, bool defeat)
    {
        Start(chapter);
        Get<UnitStats>(unit).Health = 1f;
        Put(unit, 100f, -60f);
        Seconds(1.2);
        Assert.True(Gone(unit));
        Assert.Equal(defeat, Shown.Contains("bool Human/PlayerUI: DEFEAT = True"));
        Assert.Equal(defeat, Game.game.State == Game.GameState.OVER);
    }

    [Fact]
    public void LosingTheComputersCityshipWinsTheChapter()
    {
        Start(2);
        // Reparenting the Cityship under Computer makes it count as the computer's unit, so its
        // loss wins the chapter.
        Find("Cityship").transform.parent = Find("Computer").transform;
        Get<UnitStats>("Cityship").Health = 1f;
        Put("Cityship", 100f, -60f);
        Seconds(1.2);
        Assert.True(Gone("Cityship"));
        Assert.Contains("bool Human/PlayerUI: VICTORY = True", Shown);
        Assert.DoesNotContain("DEFEAT", Shown);
    }

    [Fact]
    public void PauseFreezesGatheringAndTimers()
    {
        Start(1);
        Click("Worker1");
        Put("Worker1", -70f, 80f);
        Click("Metal", "mouse1");
        Seconds(1.6);
        Run("press Cancel");
        Vector3 enemy = Pos("EnemyFighter1");
        Forget();
        // 26 s paused carries the clock past 20 s, yet neither a METAL update nor the zone notice
        // appears until play resumes.
        Seconds(26);
        Assert.DoesNotContain("METAL", Shown);
        Assert.DoesNotContain("DANGER", Shown);
        Run("press Cancel");
        Seconds(1.2);
        Assert.Contains("METAL", Shown);
        Assert.Equal(enemy, Pos("EnemyFighter1"));
    }
}
