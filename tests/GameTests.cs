/*
 * Tests play the example scenes through Game.Start and Game.Do with the same typed commands a user
 * would enter, then inspect objects in Player.objects, their components and static game state.
 * Play resets the static clock fields that carry over between tests before building a scene, and
 * the small helpers look up components, named objects, animator parameters and sorting layers.
 * Watered builds a farm state shared by the crop tests. The timings rely on the fixed step and the
 * walking speeds the movement tests pin down, such as 3 units per second when walking.
 */
using System.Collections.Generic;
using System.Linq;
using Cainos.PixelArtTopDown_Basic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//the engine's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//the game played through the example's scenes, by typed commands
public class GameTests
{
    static void Play(int scene, params string[] commands)
    {
        // clock.day and clock.difficulty are static and survive between tests. Day 1 and 0.2 are
        // the values the retry test expects to see restored.
        clock.day = 1;
        clock.difficulty = 0.2f;
        Game.Start(scene);
        Do(commands);
    }

    static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Game.Do(command);
        }
    }

    static T Find<T>() where T : Component
    {
        return Object.FindObjectOfType<T>();
    }

    static GameObject Named(string name)
    {
        // Returns the first object with that name, or null when there is none.
        return Player.objects.Find(o => o.name == name);
    }

    static object Param(string name, string parameter)
    {
        // A parameter never set comes back as null.
        return Named(name).GetComponent<Animator>().parameters.GetValueOrDefault(parameter);
    }

    static string Layer(string name)
    {
        return Named(name).GetComponent<SpriteRenderer>().sortingLayerName;
    }

    //a seed planted at (1, -1) and watered, the can put back; Jeppe beside the crop
    static Stats Watered()
    {
        Play(1);
        clock.difficulty = 0;
        // At 3 units per second, 0.34 s is about 1 unit. Jeppe walks from (0, 0) to the seed at
        // (1, 0) and takes it, goes down to the plot at (1, -1) and plants it, then walks back to
        // fetch the can at (-1, 0) and returns to the crop.
        Do("hold D 0.34", "press Space", "hold S 0.34", "press Space", "hold W 0.34", "hold A 0.68", "press Space", "hold D 0.68", "hold S 0.34");
        float alcohol = Find<Stats>().brændevinStats;
        // Space with the can beside the crop waters it: the drop clone is gone a step later and
        // alcohol is down by 1.
        Do("press Space", "wait 0.02");
        Assert.Null(Named("waterDrop(Clone)"));
        Assert.Equal(alcohol - 1, Find<Stats>().brændevinStats);
        // Jeppe returns the can to (-1, 0) and walks back beside the crop.
        Do("hold W 0.34", "hold A 0.68", "press Space", "hold D 0.68", "hold S 0.34");
        return Find<Stats>();
    }

    [Fact]
    public void PlayFadesOutThenLoadsTheFarm()
    {
        Play(0, "click play");
        Assert.Equal(true, Param("fade", "fadeOut"));
        Assert.False(Cursor.visible);
        Do("wait 1");
        Assert.Equal(1, Player.scene);
    }

    [Fact]
    public void JeppeWalksRunsAndStaysInView()
    {
        Play(1, "hold D 1", "wait 0.02");
        ParticleSystem particles = Find<ParticleSystem>();
        // One second of D moves Jeppe 3 units. Walking particles last 0.1 s at 2 per unit; running
        // gives 0.15 s at 5 per unit.
        Assert.Equal(3, Named("Jeppe").transform.position.x, 2);
        Assert.Equal(new[] { 0.1f, 2 }, new[] { particles.startLifetime, particles.emission.rateOverDistance });
        Do("hold UpArrow+LeftShift 0.5");
        Assert.Equal(new[] { 0.15f, 5 }, new[] { particles.startLifetime, particles.emission.rateOverDistance });
        Assert.Equal(1f, Param("Jeppe", "Vertical"));
        Do("wait 0.02");
        // Half a second of running moves him 2.5 units, so running is 5 units per second.
        Assert.Equal(2.5f, Named("Jeppe").transform.position.y, 2);
        Do("hold W 2");
        // Two seconds of W would take him to y 6.5, but he stops at 4.2.
        Assert.Equal(5 - 0.8f, Named("Jeppe").transform.position.y, 2);
    }

    [Fact]
    public void SpacePicksTheSeedUpAndPutsItBack()
    {
        Play(1, "hold D 0.34", "hold Space 0.04");
        Seed seed = Find<Seed>();
        // The seedHidden sorting layer marks a seed that is being carried; "seeds" marks one lying
        // on the ground.
        Assert.Equal("seedHidden", Layer("seed"));
        Assert.InRange(seed.seedType, 1, 4);
        Assert.Equal(seed.seedType, Param("seed", "seedType"));
        Do("press Space");
        Assert.Equal("seeds", Layer("seed"));
    }

    [Fact]
    public void SpacePicksTheCanUpAndTheSeedStaysWhileItIsCarried()
    {
        Play(1, "hold A 0.34", "press Space");
        Assert.Equal("seedHidden", Layer("vandkande"));
        Do("hold D 0.68", "press Space");
        // With the can in hand, Space beside the seed leaves it unselected.
        Assert.False(Find<Seed>().seedSelected);
        Do("hold A 0.68", "press Space");
        Assert.Equal("seeds", Layer("vandkande"));
    }

    [Fact]
    public void ASeedIsPlantedAsTheCropOfItsTypeOneAPlot()
    {
        Play(1, "hold D 0.34", "press Space", "hold S 0.34");
        clock.difficulty = 0;
        Stats stats = Find<Stats>();
        float alcohol = stats.brændevinStats, type = Find<Seed>().seedType;
        Do("press Space", "press Space");
        string[] crops = { "potato", "ubergine", "pumpkin", "strawberry" };
        // The planted crop is a clone of the template for its type, so it carries Unity's
        // "(Clone)" suffix.
        Assert.NotNull(Named(crops[(int)type - 1] + "(Clone)"));
        Assert.Equal(alcohol - 1, stats.brændevinStats);
        Do("wait 1.1");
        // After 1.1 seconds the seed is back on its "seeds" layer.
        Assert.Equal("seeds", Layer("seed"));
        Do("hold W 0.34", "press Space", "hold S 0.34", "press Space", "wait 0.02");
        // Planting again on the same plot leaves a single crop.
        Assert.Single(Player.objects.FindAll(o => o.GetComponent<Crops>() != null));
    }

    [Fact]
    public void AWateredCropGrowsAndIsHarvested()
    {
        Stats stats = Watered();
        Do("wait 8");
        Crops crop = Find<Crops>();
        Assert.Equal(true, Param(crop.gameObject.name, "grow"));
        float hp = stats.HPStats, alcohol = stats.brændevinStats;
        Do("press Space", "wait 0.02");
        // A destroyed Unity object compares equal to null, so this shows the harvested crop is
        // gone.
        Assert.True(crop == null);
        // Harvesting a grown crop gives 8 HP and costs 1 alcohol, and the plot is free again
        // afterwards.
        Assert.Equal(new[] { hp + 8, alcohol - 1 }, new[] { stats.HPStats, stats.brændevinStats });
        Assert.False(Find<Plant>().fruitPlanted);
    }

    [Fact]
    public void ARottenCropGivesNothing()
    {
        Stats stats = Watered();
        // Left for 14 seconds the crop rots, and harvesting it then removes it without adding HP.
        Do("wait 14");
        Assert.Equal(true, Param(Find<Crops>().gameObject.name, "rot"));
        float hp = stats.HPStats;
        Do("press Space", "wait 0.02");
        Assert.Null(Find<Crops>());
        Assert.Equal(hp, stats.HPStats);
    }

    [Fact]
    public void StatsStartRandomAndAStatAtZeroLoses()
    {
        Play(1, "wait 0.02");
        Stats stats = Find<Stats>();
        Assert.InRange(stats.HPStats, 40, 60);
        // Each label shows its stat rounded to a whole number.
        Assert.Equal(Mathf.Round(stats.nilleStats).ToString(), stats.Nille.text);
        stats.HPStats = 0;
        Do("wait 0.02");
        // The message names the stat's label, and the number of days survived is one less than
        // clock.day, so day 1 gives "0 dage".
        Assert.EndsWith("(Mad/Penge under 0)\n\nDu overlevede 0 dage", stats.fadeText.text);
        Assert.Equal(40, stats.fadeText.fontSize);
        Assert.Equal(true, Param("fade", "lost"));
    }

    [Fact]
    public void AStatAt100LosesOnceAndNotWhileANewDayFadesIn()
    {
        Play(1, "wait 0.02");
        Stats stats = Find<Stats>();
        // While the truck's transition is on, a stat at 0 does not lose the game.
        stats.vogn.transition = true;
        stats.HPStats = 0;
        Do("wait 0.02");
        Assert.False(stats.lost);
        clock.day = 2;
        stats.vogn.transition = false;
        stats.HPStats = 50;
        stats.pengeStats = 100;
        Do("wait 0.02");
        stats.HPStats = 0;
        Do("wait 0.02");
        // Only the first loss is reported: Kristendom over 100 comes first, and the later zero HP
        // does not change the message. On day 2 the days-survived count is 1 and the singular
        // "dag" is used.
        Assert.EndsWith("(Kristendom over 100)\n\nDu overlevede 1 dag", stats.fadeText.text);
    }

    [Fact]
    public void TheClockRunsAndTurnsToPM()
    {
        Play(1, "wait 0.02");
        clock time = Find<clock>();
        Assert.Equal("10:00 AM", time.GetComponent<Text>().text);
        float nille = time.stats.nilleStats;
        Do("wait 2");
        // Two seconds pass 3 game minutes, and 40 seconds make a full hour. Nille falls 0.2 over
        // those 2 seconds at difficulty 0.2.
        Assert.Equal("10:03 AM", time.GetComponent<Text>().text);
        Assert.Equal(nille - 0.2f, time.stats.nilleStats, 3);
        Do("wait 38");
        Assert.Equal("11:00 AM", time.GetComponent<Text>().text);
        Do("wait 39.5");
        // Noon is shown as "0:00 PM".
        Assert.Equal("0:00 PM", time.GetComponent<Text>().text);
    }

    [Fact]
    public void TheTruckComesEachHourAndLeavesAtMinute20()
    {
        // Forty seconds bring the clock to 11:00, when the truck and the ridefoged tween in
        // together.
        Play(1, "wait 40");
        Assert.Equal(new object[] { true, true }, new[] { Param("truck", "tweenIn"), Param("ridefoged", "tweenIn") });
        Assert.True(Find<TruckMovement>().sælgeTid);
        // Thirteen more seconds are 19.5 game minutes, which ends the selling time before minute
        // 20.
        Do("wait 13");
        Assert.False(Find<TruckMovement>().sælgeTid);
        Assert.Equal(new object[] { true, true }, new[] { Param("truck", "tweenOut"), Param("ridefoged", "tweenOut") });
    }

    [Fact]
    public void TheRidefogedTakesTaxOrBeatsJeppeToDeath()
    {
        //Space before it has come in pays nothing
        Play(1, "hold A 1.2", "hold S 0.8", "wait 38.5", "press Space", "wait 1.5");
        rideFogenController foged = Find<rideFogenController>();
        string[] ask = foged.rigefodText.text.Split(' ');
        Assert.Equal("Betal", ask[0]);
        Assert.InRange(int.Parse(ask[1]), 15, 21);
        float hp = foged.stats.HPStats;
        Do("press Space");
        // Paying takes exactly the amount asked from HP.
        Assert.Equal(hp - int.Parse(ask[1]), foged.stats.HPStats);
        Assert.StartsWith("Du slipper", foged.rigefodText.text);
        Do("wait 14");
        Assert.False(foged.rigefodText.gameObject.activeSelf);
        Assert.False(foged.stats.lost);
        // A fresh scene where the tax is never paid ends with Jeppe beaten to death.
        Play(1, "wait 54");
        Assert.Contains("pryglet ihjel af ridefogeden", Find<Stats>().fadeText.text);
    }

    [Theory]
    [InlineData("hold W 0.6", "nilleText", 5, -3, 0, 0)]
    [InlineData("hold A+W 1", "præstText", 0, 0, 2.5f, 0)]
    [InlineData("hold D+W 1", "skomagerText", 0, -3, 0, 5)]
    public void NillePræstAndSkomagerTalkWhileJeppeIsBeside(string walk, string text, float nille, float hp, float penge, float alcohol)
    {
        Play(1, walk);
        clock.difficulty = 0;
        Stats s = Find<Stats>();
        // Each data row gives the changes to nille, HP, penge and alcohol expected after one Space
        // beside that person.
        float[] expected = { s.nilleStats + nille, s.HPStats + hp, s.pengeStats + penge, s.brændevinStats + alcohol };
        Assert.NotNull(Named(text));
        Do("press Space");
        Assert.Equal(expected, new[] { s.nilleStats, s.HPStats, s.pengeStats, s.brændevinStats });
        Do("hold S 1");
        // Walking away hides the person's label again.
        Assert.False(Named(text).activeSelf);
    }

    [Fact]
    public void SleepEndsTheDayOnlyInThePM()
    {
        Play(1, "click sleep");
        // In the AM, sleep leaves the day unchanged.
        Assert.Equal(1, clock.day);
        Find<clock>().hourType = " PM";
        Do("click sleep");
        // Sleeping in the PM moves to day 2 and raises difficulty by 0.1.
        Assert.Equal(new[] { 2, 0.3f }, new[] { clock.day, Mathf.Round(clock.difficulty * 10) / 10 });
        Assert.Equal(new object[] { "Dag 2", 109, true }, new object[] { Find<Stats>().fadeText.text, Find<Stats>().fadeText.fontSize, Find<TruckMovement>().transition });
        Assert.Equal(true, Param("fade", "nyDag"));
        clock old = Find<clock>();
        Do("wait 2");
        // After the 2-second nyDag clip the scene is rebuilt, so the old clock is destroyed and a
        // new one exists. The static day count stays at 2.
        Assert.True(old == null && Find<clock>() != null);
        Assert.Equal(2, clock.day);
    }

    [Fact]
    public void RetryGoesBackToTheMenuAndDayOne()
    {
        Play(1);
        clock.day = 3;
        clock.difficulty = 0.4f;
        Cursor.visible = false;
        Do("click retry");
        // Retry goes back to scene 0, resets day and difficulty to 1 and 0.2, and shows the cursor
        // again.
        Assert.Equal(new[] { 0, 1, 0.2f }, new[] { Player.scene, clock.day, clock.difficulty });
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void TheCameraFollowsAtItsOffset()
    {
        Play(2, "hold D 1");
        Assert.InRange(Named("Main Camera").transform.position.x, 0.5f, 2.5f);
        Do("wait 5");
        // The camera lags behind while the character moves, then catches up at x 3. It stays at y
        // 0, keeping its 2-unit offset above the character at y -2.
        Assert.Equal(3, Named("Main Camera").transform.position.x, 2);
        Assert.Equal(0, Named("Main Camera").transform.position.y, 2);
    }

    [Fact]
    public void TheCharacterMovesAndFacesItsWay()
    {
        Play(2, "hold A+W 0.1");
        Rigidbody2D rb = Named("character").GetComponent<Rigidbody2D>();
        // Diagonal input keeps speed 3, so each axis gets 3 divided by the square root of 2, about
        // 2.121.
        Assert.Equal(new[] { -2.121f, 2.121f }, new[] { rb.velocity.x, rb.velocity.y }.Select(v => Mathf.Round(v * 1000) / 1000));
        Assert.Equal(new object[] { 1, true }, new[] { Param("character", "Direction"), Param("character", "IsMoving") });
        Do("hold S 0.1", "wait 0.02");
        // Moving down and then releasing sets Direction to 0 and IsMoving to false.
        Assert.Equal(new object[] { 0, false }, new[] { Param("character", "Direction"), Param("character", "IsMoving") });
    }

    [Fact]
    public void LeavingTheStairsChangesLayerAndSortingLayer()
    {
        Play(2, "hold A 2");
        // Two seconds left carry the character to x -6, through the stairs at x -3. Leaving them
        // sets his layer and the sorting layers of him and his shadow child.
        Assert.Equal(LayerMask.NameToLayer("Layer 2"), Named("character").layer);
        Assert.Equal(new[] { "Layer 2", "Layer 2" }, new[] { Layer("character"), Layer("shadow") });
    }

    [Fact]
    public void TheAltarsRunesLightWhileSomethingIsInside()
    {
        Play(2, "hold W 1.2", "wait 3");
        // Three seconds after the character enters the altar the rune is fully lit; three seconds
        // after he leaves it has faded out.
        Assert.Equal(1, Find<PropsAltar>().runes[0].color.a, 2);
        Do("hold S 1.2", "wait 3");
        Assert.Equal(0, Find<PropsAltar>().runes[1].color.a, 2);
    }

    [Fact]
    public void TheLampRunsThroughItsGradient()
    {
        Play(2);
        // One hundred steps of 0.02 s cover 2 seconds, one full cycle of the lamp's gradient.
        float[] greens = Enumerable.Range(0, 100).Select(i => { Do("wait 0.02"); return Named("lamp").GetComponent<SpriteRenderer>().color.g; }).ToArray();
        Assert.InRange(greens.Min(), 0.6f, 0.61f);
        Assert.InRange(greens.Max(), 0.99f, 1);
    }

    [Fact]
    public void BoundsKeepTheCharacterInView()
    {
        Play(2, "hold D+S 10");
        // The character stops half his width inside the right edge, taken as 16/9 times 5, and his
        // sprite half-height of 0.75 above the bottom edge at -5.
        Assert.Equal(16 / 9f * 5 - 0.5f, Named("character").transform.position.x, 2);
        Assert.Equal(-5 + 0.75f, Named("character").transform.position.y, 2);
    }
}
