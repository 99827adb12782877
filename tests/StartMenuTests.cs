/*
 * Checks the start menu's buttons: Start opens the main scene unpaused, About and Help open and
 * close their panels, and Quit sets the engine's quit flag. Help's pages are compared with the
 * helpText resource, one food element per page.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartMenuTests
{
    [Fact]
    public void StartLoadsTheMainSceneWithThePauseCleared()
    {
        // The pause flag is set first so the test can show that Start clears it.
        Global.isPaused = true;
        Game.play();
        Assert.True(Game.shown("HpBar"));
        Assert.False(Game.shown("StartMenu"));
        Assert.False(Global.isPaused);
    }

    [Fact]
    public void AboutShowsAndHidesItsPanelAndQuitEndsTheLoop()
    {
        Game.load("StartMenu");
        Game.run("click About");
        Assert.True(Game.shown("AboutPanel"));
        Game.run("click CloseAbout");
        Assert.False(Game.shown("AboutPanel"));
        Assert.False(Engine.quit);
        Game.run("click Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void HelpShowsItsPagesInOrderStopsAtTheLastAndReopensAtTheFirst()
    {
        XElement[] pages = Game.resource("helpText", "food");
        Game.load("StartMenu");
        Game.run("click Help");
        Text text = Game.find<Text>("Text1");
        RectTransform card = Game.find<RectTransform>("TextPakage");
        foreach (XElement page in pages)
        {
            XElement[] values = page.Elements().ToArray();
            Assert.Equal(values[0].Value, text.text);
            // The second and third values give the card's anchored x and y for that page.
            Assert.Equal((float)values[1], card.anchoredPosition.x);
            Assert.Equal((float)values[2], card.anchoredPosition.y);
            Game.run("click Next");
        }
        // Clicking Next on the last page leaves that page shown.
        Assert.Equal(pages[pages.Length - 1].Elements().First().Value, text.text);
        Game.run("click CloseHelp", "click Help");
        // Closing and reopening Help starts again at the first page.
        Assert.Equal(pages[0].Elements().First().Value, text.text);
    }
}
