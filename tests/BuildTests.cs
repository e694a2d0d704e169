/*
 * Drives the Cityship's build flow in scene 1 and checks the printed screen lines and the
 * resources afterwards. Seconds converts time at 50 frames per second, so 5.1 s is 255 frames.
 * BuildDock is shared setup for tests that need a finished dock. The dock costs 500 metal and 250
 * solar power, which leaves 100 of each from the starting 600 and 350.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Cityship parts, the dock's units and what stops them.</summary>
public class BuildTests
{
    /// <summary>
    /// Leaves a finished dock and 100 metal and 100 solar power. The 5.1 s wait is past the build
    /// time, which the first test places between 4.8 and 5.1 s.
    /// </summary>
    static void BuildDock()
    {
        Run("press Select_Cityship");
        Click("DockSlot", "mouse1");
        Seconds(5.1);
    }

    [Fact]
    public void TheCityshipBuildsADockInItsSlot()
    {
        Start(1);
        // Hovering the slot for one frame shows the build cursor and the cost preview before
        // anything is charged.
        Run("press Select_Cityship", "point DockSlot", "frames 1");
        Assert.Contains("sprite Human/PlayerUI/PlayerCursor/Indicator: build", Shown);
        Assert.Contains("text Human/PlayerUI/SOLAR_POWER_DECREASE: -250", Shown);
        Assert.Contains("text Human/PlayerUI/METAL_DECREASE: -500", Shown);
        Run("press mouse1");
        Assert.Contains("sound Human: Sing1", Shown);
        Assert.Contains("text Human/PlayerUI/SOLAR_POWER: 100", Shown);
        Assert.Contains("text Human/PlayerUI/METAL: 100", Shown);
        // The two reads bracket the build time: there is no dock after 4.8 s and one after 0.3 s
        // more, parented to the slot it was built in.
        Seconds(4.8);
        Assert.True(Gone("DOCK(Clone)"));
        Seconds(0.3);
        Assert.Equal("DockSlot", Find("DOCK(Clone)").transform.parent.name);
    }

    [Fact]
    public void TheDockCreatesAWorker()
    {
        Start(1);
        BuildDock();
        Click("DOCK");
        Run("point WORKERButton", "frames 1");
        Assert.Contains("color Human/Cityship/DockSlot/DOCK(Clone)/WORKERButton: RGBA(1.00, 1.00, 0.00, 1.00)", Shown);
        Assert.Contains("text Human/PlayerUI/SOLAR_POWER_DECREASE: -50", Shown);
        Assert.Contains("text Human/PlayerUI/METAL_DECREASE: -50", Shown);
        Run("press mouse0");
        // The worker appears between 2.8 and 3.1 s, and its 50 metal leaves 100 − 50 = 50.
        Seconds(2.8);
        Assert.True(Gone("WORKER(Clone)"));
        Seconds(0.3);
        Near(Pos("DOCK(Clone)"), Pos("WORKER(Clone)"));
        Assert.Contains("text Human/PlayerUI/POPULATION: 1/25", Shown);
        Assert.Equal(50, Human.AllResources.Metal);
    }

    [Fact]
    public void NotEnoughResourcesBuildsNothing()
    {
        Start(1);
        Run("press Select_Cityship");
        Click("TowerSlot", "mouse1");
        Assert.Contains("text Human/PlayerUI/NOTIFIER: NOT ENOUGH OF RESOURCES TO CREATE ANOTHER UNIT.", Shown);
        // The starting stock is unchanged, so a failed build charges nothing and plays no build
        // sound.
        Assert.Equal((600, 350), (Human.AllResources.Metal, Human.AllResources.SolarPower));
        Assert.DoesNotContain("Sing1", Shown);
    }

    [Fact]
    public void AFullPopulationCreatesNoUnit()
    {
        Start(1);
        BuildDock();
        // Population is set straight to the cap of 25 shown in the UI, so the worker order fails
        // after its build time and both resources stay at 100, uncharged.
        Human.Population.CurrentPopulation = 25;
        Click("DOCK");
        Click("WORKERButton");
        Seconds(3.2);
        Assert.Contains("text Human/PlayerUI/NOTIFIER: NOT ENOUGH OF POPULATION FOR ANTOHER UNIT.", Shown);
        Assert.Equal((100, 100), (Human.AllResources.Metal, Human.AllResources.SolarPower));
        Assert.True(Gone("WORKER(Clone)"));
    }

    [Fact]
    public void AnOccupiedSlotIsNotBuiltTwice()
    {
        Start(1);
        // With 1000 of each, one dock leaves 500 metal and 750 solar power. A second charge would
        // leave 0 and 500, so the second click on the occupied slot must charge nothing.
        Human.AllResources.Metal = Human.AllResources.SolarPower = 1000;
        Run("press Select_Cityship");
        Click("DockSlot", "mouse1");
        Run("down Multiple");
        Click("DockSlot", "mouse1");
        Run("up Multiple");
        Seconds(10.5);
        Assert.Equal((500, 750), (Human.AllResources.Metal, Human.AllResources.SolarPower));
        Assert.Single(EngineHost.SceneObjects, o => o.name == "DOCK(Clone)");
        Assert.DoesNotContain("NOT ENOUGH", Shown);
    }

    [Fact]
    public void ALostPartFreesItsSlot()
    {
        Start(1);
        BuildDock();
        Assert.True(Get<BuildablePart>("DockSlot").HasBuilding);
        // Damage far above the dock's health destroys it within one frame. The slot then reports
        // no building, and population reads 0.
        Get<UnitStats>("DOCK(Clone)").Damage(1000f);
        Run("frames 1");
        Assert.True(Gone("DOCK(Clone)"));
        Assert.False(Get<BuildablePart>("DockSlot").HasBuilding);
        Assert.Equal(0, Human.Population.CurrentPopulation);
    }

    [Fact]
    public void AWeaponPartArmsTheCityship()
    {
        Start(1);
        Human.AllResources.Metal = 1000;
        Run("press Select_Cityship", "point EnemyFighter1", "frames 1");
        // Before a weapon part is built, hovering an enemy shows no attack indicator; after it is
        // built, the same hover does.
        Assert.DoesNotContain("Indicator: attack", Shown);
        Click("WeaponSlot", "mouse1");
        Seconds(5.1);
        Run("point EnemyFighter1", "frames 1");
        Assert.Contains("sprite Human/PlayerUI/PlayerCursor/Indicator: attack", Shown);
    }
}
