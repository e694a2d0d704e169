/*
 * Runs battle scenarios through the Play helpers. Each test starts a scene with Start, then places
 * or clicks units, advances game time with Seconds, and checks unit states, health, positions and
 * the lines gathered in Shown. The first two tests order a player fighter onto an enemy fighter
 * with a "mouse1" click. The other tests make no clicks and check what the computer player does at
 * set times: it patrols near 25 seconds, attacks the first worker near 50 seconds, has a cooldown
 * of 35 after a full cycle, and keeps attacking when its object is moved near the cityship.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Combat and the computer player.</summary>
public class BattleTests
{
    [Fact]
    public void FightersDestroyAnEnemyThatFightsBack()
    {
        Start(1);
        Put("EnemyFighter1", 30f, 60f);
        Click("Fighter1");
        Click("Fighter1");
        Click("EnemyFighter1", "mouse1");
        Assert.Contains("sound Human: Sing4", Shown);
        // After 1.3 seconds the enemy's health reads 80, and its health bar fill shows 0.8,
        // printed with at most two decimals by Image.fillAmount.
        Seconds(1.3);
        Assert.Equal(80f, Health("EnemyFighter1"));
        Assert.Contains("fill Computer/EnemyFighter1/UnitGUI/HealthBar: 0.8", Shown);
        Assert.Equal(UnitState.ATTACKING, U("EnemyFighter1").State);
        Seconds(4);
        Assert.Contains("text Human/PlayerUI/NOTIFIER: YOU ARE UNDER ATTACK!", Shown);
        Assert.True(Gone("EnemyFighter1"));
    }

    [Fact]
    public void ALostUnitLowersThePopulation()
    {
        Start(1);
        Put("EnemyFighter1", 30f, 60f);
        Get<UnitStats>("Fighter1").Health = 10f;
        Click("Fighter1");
        Click("EnemyFighter1", "mouse1");
        Seconds(3);
        Assert.True(Gone("Fighter1"));
        Assert.Equal(-1, Human.Population.CurrentPopulation);
        Assert.Contains("text Human/PlayerUI/POPULATION: -1/25", Shown);
    }

    [Fact]
    public void TheComputerPatrolsAfter25Seconds()
    {
        Start(1);
        Vector3 start = Pos("EnemyFighter1");
        // The steps of 24.5 seconds and then 1 more second bracket the 25-second mark, so the
        // enemy is still at its start at 24.5 and has moved by 25.5.
        Seconds(24.5);
        Assert.Equal(start, Pos("EnemyFighter1"));
        Seconds(1);
        Assert.NotEqual(start, Pos("EnemyFighter1"));
        Assert.Equal(UnitState.MOVING, U("EnemyFighter1").State);
    }

    [Fact]
    public void TheComputerAttacksTheFirstWorkerAfter50Seconds()
    {
        Start(1);
        // The steps of 49.5 seconds and then 1 more second bracket the 50-second mark at which the
        // warning is expected.
        Seconds(49.5);
        Assert.DoesNotContain("ENEMIES", Shown);
        Forget();
        Seconds(1);
        Assert.Contains("text Human/PlayerUI/NOTIFIER: ENEMIES ARE COMING!", Shown);
        Assert.Contains("sound Human: Sing5", Shown);
        float far = Vector3.Distance(Pos("EnemyFighter1"), Pos("Worker1"));
        Seconds(5);
        Assert.Equal(UnitState.ATTACKING, U("EnemyFighter1").State);
        Assert.True(Vector3.Distance(Pos("EnemyFighter1"), Pos("Worker1")) < far);
    }

    [Fact]
    public void AFullCycleLengthensTheComputersCooldown()
    {
        const string coming = "text Human/PlayerUI/NOTIFIER: ENEMIES ARE COMING!";
        Start(2);
        // At 144 seconds exactly one "coming" line has been shown and the cooldown reads 35. Two
        // seconds later, at 146, a second line has appeared.
        Seconds(144);
        Assert.Equal(1, Count(coming));
        Assert.Equal(35f, Get<AIPlayerController>("Computer").Cooldown);
        Seconds(2);
        Assert.Equal(2, Count(coming));
    }

    [Fact]
    public void NearTheCityshipTheComputerKeepsAttacking()
    {
        Start(2);
        // Placing the Computer object at (50, 0, 50) sets up the near-the-cityship case. Over the
        // following 51.5 seconds, no warning line appears, yet both workers are gone.
        Find("Computer").transform.position = new Vector3(50f, 0f, 50f);
        Seconds(25.5);
        Assert.Equal(UnitState.ATTACKING, U("EnemyFighter1").State);
        Seconds(26);
        Assert.DoesNotContain("ENEMIES ARE COMING!", Shown);
        Assert.True(Gone("Worker1") && Gone("Worker2"));
    }
}
