/*
 * Plays the main scene through the Game helper and checks what a player would see. The tests cover
 * food timing, the weight bar and how a round ends, jumping, pausing and the exit dialog, the
 * end-panel leaderboard and the nutrition bars. Each test starts its own round from the start
 * menu, and Game.load gives it a new temporary save folder, so a board saved in one test is not
 * seen by another. Elapsed time is read as frame count multiplied by the frame's delta time, and
 * the time assertions use ranges around that value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainSceneTests
{
    // Runs frames until count new foods have appeared; gives each one's sprite and the second it came.
    static List<(string sprite, double time)> spawns(int count)
    {
        List<(string, double)> found = new List<(string, double)>();
        // Foods already on screen are put in the set first, so only foods that appear after the
        // call are counted.
        HashSet<GameObject> seen = new HashSet<GameObject>(Engine.active(Engine.roots));
        while (found.Count < count)
        {
            Engine.Frame();
            foreach (Food food in Engine.active(Engine.roots).Select(go => go.GetComponent<Food>()).Where(f => f != null))
            {
                // HashSet.Add returns false for an object already seen, so a food that stays on
                // screen over many frames is recorded once, on the frame it first shows.
                if (seen.Add(food.gameObject))
                    found.Add((food.GetComponent<SpriteRenderer>().sprite.name, Engine.frameCount * Time.deltaTime));
            }
        }
        return found;
    }

    static string[] rankNames()
    {
        List<string> names = new List<string>();
        // Each child of the panel's content is one board row, in the order shown, and its name
        // sits in NickName/Textw.
        foreach (Transform row in Game.find<EndPanel>("EndPanel").content.transform)
            names.Add(row.Find("NickName").Find("Textw").GetComponent<Text>().text);
        return names.ToArray();
    }

    [Fact]
    public void AGameEndsTakesANicknameLongestFirstAndPlaysAgainUnpaused()
    {
        Game.load("StartMenu");
        Game.run("click Start", "wait 90");
        int hp = Game.find<HpBar>("HpBar").getHp();
        // After 90 s the round has ended, either at the clamped top weight of 100 or at 50 or
        // below.
        Assert.True(hp == 100 || hp <= 50);
        Game.run("type InputNickName 小明", "click Submit");
        // The two seeded entries come after the new name, so the new run is ranked above them.
        Assert.Equal(new[] { "小明", "玩家甲", "玩家乙" }, rankNames());
        Assert.False(Game.shown("Submit"));
        Game.run("click Again", "wait 3");
        Assert.False(Global.isPaused);
        Assert.False(Game.shown("EndPanel"));
        // More than 2.9 s on the timer after waiting 3 s shows the new round started from zero and
        // runs unpaused.
        Assert.True(Game.find<Timer>("Timer").getTime() > 2.9f);
        Assert.True(Game.find<Food>("Food(Clone)").transform.position.x < 600);
    }

    [Fact]
    public void FoodComesOneIntervalApartEachFoodOncePerPassMovingLeftAndFreezesWhilePaused()
    {
        Game.play();
        Game.starve();
        double start = Engine.frameCount * Time.deltaTime;
        List<(string sprite, double time)> foods = spawns(2 * Global.foodCount);
        // The first food comes about 2 s after the round starts.
        Assert.InRange(foods[0].time - start, 1.95, 2.05);
        for (int i = 1; i < foods.Count; i++)
            Assert.InRange(foods[i].time - foods[i - 1].time, 0.47, 2.03);
        // The first foodCount spawns use foodCount different sprites, so no food repeats within
        // one pass.
        Assert.Equal(Global.foodCount, foods.Take(Global.foodCount).Select(f => f.sprite).Distinct().Count());
        Assert.Equal(Global.foodCount, foods.Skip(Global.foodCount).Select(f => f.sprite).Distinct().Count());
        Transform food = Game.find<Food>("Food(Clone)").transform;
        float x = food.position.x;
        Game.run("wait 0.1");
        // A short wait moves the food to a smaller x, so food travels left.
        Assert.True(food.position.x < x);
        Game.run("click Pause");
        x = food.position.x;
        int count = Engine.active(Engine.roots).Count;
        Game.run("wait 3");
        Assert.Equal(x, food.position.x);
        // While paused, the food keeps its position and no objects are added or removed.
        Assert.Equal(count, Engine.active(Engine.roots).Count);
        // A resume waits a whole interval again, so no food comes at once.
        Game.run("click Resume", "click Pause", "click Resume", "click Pause");
        Assert.Equal(count, Engine.active(Engine.roots).Count);
    }

    [Fact]
    public void TheTimerShowsMinutesAndSecondsAndEachMinuteShrinksTheIntervalToNoLessThanItsFloor()
    {
        Game.play();
        Game.starve();
        // One step takes the interval bound below its floor.
        Game.find<FoodGenerator>("FoodGenerator").step = 10;
        Game.run("wait 61");
        // After 61 s the timer text reads minutes, a colon, then seconds with a fraction, as in
        // "1: 1.4".
        Assert.Matches(@"^1: 1\.\d+$", Game.find<Timer>("Timer").txTimer.text);
        List<(string sprite, double time)> foods = spawns(6);
        for (int i = 1; i < foods.Count; i++)
            Assert.InRange(foods[i].time - foods[i - 1].time, 0.33, 0.53);
    }

    [Fact]
    public void EatingChangesTheWeightBarBodyPopupAndCalories()
    {
        Game.play();
        // Every interval is 2 s, so one food is eaten in the first 6 s.
        Game.find<FoodGenerator>("FoodGenerator").minInterval = 2;
        string said = Game.said(() => Game.run("wait 6"));
        // The weight starts at 65, so kg is the change the eaten food caused.
        int kg = Game.find<HpBar>("HpBar").getHp() - 65;
        Assert.NotEqual(0, kg);
        Assert.Contains("Mouth: Eat", said);
        // Bar width is (kg + 15) * 4; for example, kg = 5 gives 80.
        Assert.Equal((kg + 15) * 4, Game.find<Image>("Bar").rectTransform.sizeDelta.x, 3);
        // Body scale is 0.6 + (kg + 15) / 50; for example, kg = 5 gives 1.0.
        Assert.Equal(0.6f + (kg + 15) / 50f, Game.find<Body>("Body").transform.localScale.x, 3);
        Text popup = Game.find<CalText>("CalText(Clone)").transform.Find("Text").GetComponent<Text>();
        Assert.Equal((kg > 0 ? "+" : "") + kg + "KG", popup.text);
        // A gain is shown in red and a loss in green.
        Assert.Equal(kg > 0 ? new Color(1, 0, 0) : new Color(0, 1, 0), popup.color);
        Assert.Equal(kg + "千卡", Game.find<caloryTag>("CaloryTag").text.text);
        // Key M also sends the eat message, without any food being eaten.
        Assert.Contains("Mouth: Eat", Game.said(() => Game.run("key M")));
    }

    [Fact]
    public void TheBloodFrameWarnsNearTheBoundsAndTheGameEndsAtOneHundredClampedOrAtFifty()
    {
        Game.play();
        GameObject frame = Game.find<HpBar>("HpBar").bloodFrame;
        // Starting from 65, these changes give weights of 89, 90, 56, 55 and 75, so the frame is
        // on at 90 and at 55 and off between them.
        foreach ((int kg, bool warns) in new[] { (24, false), (1, true), (-34, false), (-1, true), (20, false) })
        {
            Game.change(kg);
            Assert.Equal(warns, frame.activeSelf);
        }
        // Adding 30 to 75 makes 105, which is clamped to 100 and ends the round, and the music
        // stops.
        Assert.Contains("Bgm: stop", Game.said(() => Game.change(30)));
        Assert.Equal(100, Game.find<HpBar>("HpBar").getHp());
        Assert.True(Game.shown("EndPanel"));
        Assert.False(frame.activeSelf);
        Game.play();
        // In a new round, 65 - 15 = 50 also ends the game.
        Game.change(-15);
        Assert.True(Game.shown("EndPanel"));
    }

    [Fact]
    public void SpaceJumpsAndNotAgainUntilTheJumpHasLanded()
    {
        Game.play();
        Assert.Contains("Player: Jump", Game.said(() => Game.run("key Space")));
        // OnJump marks the player as in the air, so Space is ignored until OffJump marks the
        // landing.
        Game.run("send Player OnJump");
        Assert.DoesNotContain("Player: Jump", Game.said(() => Game.run("key Space")));
        Game.run("send Player OffJump");
        Assert.Contains("Player: Jump", Game.said(() => Game.run("key Space")));
    }

    [Fact]
    public void PauseFreezesTheGameResumeGoesOnAndTheExitDialogCancelsOrConfirms()
    {
        Game.play();
        Timer timer = Game.find<Timer>("Timer");
        Game.run("click Pause");
        float time = timer.getTime();
        Game.run("wait 3");
        Assert.Equal(time, timer.getTime());
        Assert.False(Game.shown("Pause"));
        // The pause comes before the first food is due at 2 s, so no food appears until after the
        // resume.
        Assert.False(Game.shown("Food(Clone)"));
        Assert.Equal(0, Game.find<GlobalInstance>("GlobalInstance").aniBG.speed);
        Game.run("click Resume", "wait 3");
        Assert.True(timer.getTime() > time + 2.9f);
        Assert.True(Game.shown("Pause"));
        Assert.True(Game.shown("Food(Clone)"));
        Game.run("click Exit");
        // Exit pauses the game while the dialog is open, and Cancel clears the pause again.
        Assert.True(Global.isPaused);
        Assert.True(Game.shown("ExitDialog"));
        Game.run("click Cancel");
        Assert.False(Global.isPaused);
        Assert.False(Game.shown("ExitDialog"));
        Game.run("click Exit", "click Confirm");
        Assert.True(Game.shown("StartMenu"));
    }

    [Fact]
    public void TheEndPanelShowsTheTimeSeedsTheBoardSavesAnEmptyNameAsAnonymousAndReadsItBack()
    {
        Game.play();
        // 65 + 35 reaches 100, so the round ends almost at once.
        Game.change(35);
        Game.run("wait 0.1");
        Assert.Matches(@"^您坚持了0: 0\.\d+秒$", Game.find<EndPanel>("EndPanel").textB.text);
        // The board starts with two seeded names before anything has been saved.
        Assert.Equal(new[] { "玩家甲", "玩家乙" }, rankNames());
        Game.run("click Submit");
        // An empty nickname is saved as 匿名 and goes last, behind the seeded entries.
        Assert.Equal(new[] { "玩家甲", "玩家乙", "匿名" }, rankNames());
        // The record goes into the temporary folder that Game.load set as persistentDataPath.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Record.xml")));
        Game.run("click Again");
        Game.change(35);
        Game.run("wait 0.1");
        // The second end panel reads the saved file back, so the same three names appear without
        // another submit.
        Assert.Equal(new[] { "玩家甲", "玩家乙", "匿名" }, rankNames());
    }

    [Fact]
    public void TheHintShowsTheSecondHintThenGoes()
    {
        Game.play();
        Game.run("click Hint");
        // The first click already shows the second hint's text.
        Assert.Equal("大部分食物会增重，蔬菜水果可以减肥，体重太高或太低都会挂的", Game.find<Hint>("Hint").t1.text);
        Game.run("click Hint");
        Assert.False(Game.shown("Hint"));
    }

    [Fact]
    public void NutritionBarsTakeTheirFactsDropEachSecondAndShowDangerAtTheirBounds()
    {
        XElement[] facts = Game.resource("nutritionData", "fact");
        Game.play();
        Game.starve();
        NutritionPanel panel = Game.find<NutritionPanel>("NutritionPanel");
        PGBar[] bars = panel.pgBars;
        for (int i = 0; i < facts.Length; i++)
        {
            // Each fact's children are, in order, the label, the high danger bound and the low
            // danger bound.
            XElement[] values = facts[i].Elements().ToArray();
            Assert.Equal(values[0].Value, bars[i].transform.Find("Label").GetComponent<Text>().text);
            Assert.Equal((float)values[1], bars[i].highDanger);
            Assert.Equal((float)values[2], bars[i].lowDanger);
        }
        Image front = bars[2].transform.Find("PGbarBg").Find("PGBarMask").Find("PGBarFront").GetComponent<Image>();
        // Keys A and S change the third bar, and its front width follows within the 0.32 s wait:
        // first to 40, then back to 50.
        Game.run("key A", "wait 0.32");
        Assert.Equal(40, front.rectTransform.sizeDelta.x, 3);
        Game.run("key S", "wait 0.32");
        Assert.Equal(50, front.rectTransform.sizeDelta.x, 3);
        Game.run("wait 1");
        for (int i = 0; i < bars.Length; i++)
            Assert.Equal(50 - panel.consumeSpeed[i], panel.nutritionValues[i]);
        Assert.Equal(50 - panel.consumeSpeed[2], front.rectTransform.sizeDelta.x, 3);
        Assert.False(panel.isDangerous());
        // The third bar drops 2 a second from 50 to its low bound of 20.
        Game.run("wait 13");
        // By now 14 s have passed since the value was 50, so 50 - 2 * 14 = 22, which is still
        // above the bound.
        Assert.Equal(22, panel.nutritionValues[2]);
        Assert.Equal(bars[2].normalColor, front.color);
        Assert.False(bars[2].isDangerous(22));
        Game.run("wait 1");
        Assert.Equal(20, panel.nutritionValues[2]);
        Assert.Equal(bars[2].dangerColor, front.color);
        Assert.True(bars[2].isDangerous(20));
        Assert.True(panel.isDangerous());
        panel.pause();
        panel.resume();
        // A pause followed by a resume leaves the values unchanged.
        Assert.Equal(20, panel.nutritionValues[2]);
    }
}
