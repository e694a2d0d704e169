/*
 * Checks the menu in scene 0 and the opening state of a chapter. The menu scene runs no start
 * frames, so each hover steps frames itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void HoveringAChapterShowsItsInfo()
    {
        Start(0);
        Run("point Chapter2", "frames 2");
        Assert.Contains("text Info: Chapter 2 - Bring a WORKER to the FINISH. Losing the CITYSHIP loses the chapter.", Shown);
    }

    [Fact]
    public void ClickingAChapterLoadsItsScene()
    {
        Start(0);
        // Hovering Chapter1 first means the click on Chapter2 moves the pointer. The load then
        // switches to build index 2, which holds a Cityship.
        Run("point Chapter1", "frames 1");
        Click("Chapter2");
        Assert.Contains("scene: 2", Shown);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Find("Cityship"));
    }

    [Fact]
    public void ExitQuits()
    {
        Start(0);
        Run("button Exit");
        Assert.Contains("quit", Shown);
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void AChapterStartsWithResourcesAndPopulation()
    {
        Start(1);
        Assert.Contains("text Human/PlayerUI/METAL: 600", Shown);
        Assert.Contains("text Human/PlayerUI/SOLAR_POWER: 350", Shown);
        Assert.Contains("text Human/PlayerUI/POPULATION: 0/25", Shown);
    }
}
