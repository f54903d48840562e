/*
 * Drives the Agent's side of the game with scripted commands (clicks, shows, triggers, waits,
 * pointer moves) through Game.Play or Game.PlayIn and asserts on the printed screens. Several
 * tests run a short prefix first to read a screen. They work out the clicks, cube names or tile
 * names from it with the helpers below, then play again with the prefix plus those steps, so the
 * checks follow whatever the level happens to show. Tests that depend on saved progress pass a
 * folder from Game.NewSaves or Unlocked to PlayIn. Stars reads a level's stars back from an HQ
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The Agent's side, played from the main menu: menu and slot, HQ, levels and their result, tutorial.</summary>
public class AgentTests
{
    /// <summary>
    /// Translation tables for Symbols 1 and Symbols 2: Turn reads entry n − 1 for a cube showing
    /// texture n. For example, texture 3 in Triangles gives 7, so a board starting at 1 needs 6
    /// clicks.
    /// </summary>
    private const string Triangles = "2 6 7 1 8 9 5 4 10 3", Waves = "6 4 7 10 1 5 2 9 8 3";
    private const string Green = "RGBA(0.000, 1.000, 0.000, 1.000)";
    /// <summary>
    /// These are prefixes without alpha, because Tiles captures each tile's colour only up to the
    /// blue channel and compares that capture with these strings.
    /// </summary>
    private static readonly string[] TileColours = { "RGBA(1.000, 0.000, 0.000", "RGBA(1.000, 0.920, 0.016", "RGBA(0.000, 0.000, 1.000", "RGBA(0.000, 1.000, 0.000" };
    /// <summary>
    /// Turn pairs the i-th texture number found on the screen with Boards[i], so this order must
    /// match the order in which the cubes are printed.
    /// </summary>
    private static readonly string[] Boards = { "Yellow", "Blue", "Green", "Red" };

    /// <summary>From the main menu into HQ with a slot, then the commands.</summary>
    private static string[] Hq(string slot, params string[] commands) => new[] { "click Agent", "click Play", "click " + slot }.Concat(commands).ToArray();

    /// <summary>A save folder whose slot has the four levels below the top one finished, so HQ unlocks "Tiles 1".</summary>
    private static string Unlocked()
    {
        // The tests below call Unlocked once per run, so every PlayIn starts from these four
        // files.
        string saves = Game.NewSaves();
        Directory.CreateDirectory(Path.Combine(saves, "Slot0"));
        // Each file is Mission1 plus the level name plus .save under Slot0, and holds only
        // SavedLevelFinished set to true.
        foreach (string level in new[] { "Labyrinth 1", "Symbols 1", "Symbols 2", "ObjectPlacing 1" })
            File.WriteAllText(Path.Combine(saves, "Slot0", "Mission1" + level + ".save"), "{\"SavedLevelFinished\":true}");
        return saves;
    }

    /// <summary>The stars shown in a screen of one HQ button.</summary>
    private static string Stars(string screen) => string.Join(",", new[] { "Finished", "No Mistake", "Time" }.Where(s => screen.Contains(s + " Star")));

    /// <summary>Clicks that turn each board from its symbol to the translation of its cube's visible symbol.</summary>
    private static List<string> Turn(string cubesScreen, string table, string from = null)
    {
        // Only the first four texture numbers are used, in screen order. When from is given it is
        // the table the boards were already turned to, so counting starts at its entry instead of
        // at 1.
        string[] shown = Regex.Matches(cubesScreen, @"texture=(\d+)").Select(m => m.Groups[1].Value).ToArray();
        List<string> clicks = new List<string>();
        for (int i = 0; i < 4; i++)
        {
            int start = from == null ? 1 : int.Parse(from.Split(' ')[int.Parse(shown[i]) - 1]);
            int target = int.Parse(table.Split(' ')[int.Parse(shown[i]) - 1]);
            // Adding 10 before the modulus keeps the count non-negative: going from 7 to 2 takes
            // (2 − 7 + 10) % 10 = 5 clicks, so a board is only ever clicked Right, at most nine
            // times.
            clicks.AddRange(Enumerable.Repeat("click " + Boards[i] + " Board/Right", (target - start + 10) % 10));
        }
        return clicks;
    }

    /// <summary>The cube names shown, and the right one of an even room: the least blue.</summary>
    private static (string[] all, string right) Cubes(string screen)
    {
        // Group 1 captures the blue channel; the whole match, such as Cube - RGBA(...), is the
        // name the tests put in quoted commands.
        Match[] cubes = Regex.Matches(screen, @"Cube - RGBA\([\d.]+, [\d.]+, ([\d.]+), [\d.]+\)").ToArray();
        // Ordering ascending by blue, parsed with the invariant culture, and taking the first
        // gives the least blue cube; on a tie OrderBy keeps screen order.
        return (cubes.Select(m => m.Value).ToArray(), cubes.OrderBy(m => double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).First().Value);
    }

    [Fact]
    public void AgentMenuEntersHqWithTheChosenSlotAndTheExitButtonReturns()
    {
        // screens[0] is the first show, in HQ right after choosing the slot, and screens[1] is the
        // show after Exit.
        string[] screens = Game.Screens(Game.Play(Hq("Slot2", "show", "click Exit", "show")));
        Assert.Contains("--- HQ ---", screens[0]);
        Assert.Contains("Tiles 1", screens[0]);
        Assert.Contains("--- MainMenuAgent ---", screens[1]);
    }

    [Fact]
    public void HqShowsEachLevelsStarsAndUnlocksTheTopButtonWhenAllButOneAreDone()
    {
        string saves = Game.NewSaves();
        // This first run only reads the cube screens of the three levels. The clicks and the right
        // cube worked out from it are then played in a second run in the same save folder.
        string[] seen = Game.Screens(Game.PlayIn(saves, Hq("Slot0", "click Symbols 1", "show Cubes", "click Teleport", "click Symbols 2", "show Cubes", "click Teleport",
            "click ObjectPlacing 1", "show Cubes")));
        List<string> play = Hq("Slot0", "click Symbols 1").Concat(Turn(seen[0], Triangles)).Append("click Teleport").Append("click Symbols 2").Concat(Turn(seen[1], Waves)).ToList();
        // Three levels are done by the first show, so Tiles 1 is still grey (0.500) and clicking
        // it stays in HQ. Finishing Labyrinth 1 as the fourth level turns it green.
        play.AddRange(new[] { "click Teleport", "click ObjectPlacing 1", $"trigger \"{Cubes(seen[2]).right}\" Validator", "click Teleport", "show", "click Tiles 1", "show",
            "click Labyrinth 1", "wait 200", "click Labyrinth Button", "click Teleport", "show" });
        string[] hq = Game.Screens(Game.PlayIn(saves, play.ToArray()));
        Assert.Contains("Tiles 1 at (0.00, 3.00, 5.00) material=Tiles 1 color=RGBA(0.500", hq[0]);
        Assert.Contains("--- HQ ---", hq[1]);
        Assert.Contains("Tiles 1 at (0.00, 3.00, 5.00) material=Tiles 1 color=" + Green, hq[2]);
        // The wait 200 before the Labyrinth Button leaves the Time star off.
        Assert.Equal("Finished,No Mistake", Stars(Game.PlayIn(saves, Hq("Slot0", "show Labyrinth 1"))));
    }

    [Fact]
    public void FinishingALevelSavesItsStarsIntoTheChosenSlot()
    {
        // Slot1 finishes Labyrinth 1; Slot2 then shows no stars, and Slot1, chosen again, still
        // shows all three.
        string[] screens = Game.Screens(Game.Play(Hq("Slot1", "click Labyrinth 1", "click Labyrinth Button", "click Teleport", "show Labyrinth 1",
            "click Exit", "click Play", "click Slot2", "show Labyrinth 1", "click Exit", "click Play", "click Slot1", "show Labyrinth 1")));
        Assert.Equal(new[] { "Finished,No Mistake,Time", "", "Finished,No Mistake,Time" }, screens.Select(Stars));
    }

    [Fact]
    public void LabyrinthIsTurnedAndItsButtonHidesTheWalls()
    {
        string output = Game.Play(Hq("Slot0", "click Symbols 1", "click Teleport", "click Labyrinth 1", "show", "click Labyrinth Button", "show"));
        // The wall's position depends on how the labyrinth was turned, so any of three positions
        // is accepted.
        Assert.Matches(@"North Wall at \((3\.00, 0\.00, 5\.00|-?0\.00, 0\.00, 2\.00|-3\.00, 0\.00, 5\.00)\)", Game.Screens(output)[0]);
        Assert.DoesNotContain("Wall", Game.LastScreen(output));
        Assert.Contains("color=" + Green, Game.Line(output, "Labyrinth Button"));
    }

    [Fact]
    public void SymbolsBoardsFinishWhenAllFourShowTheTranslations()
    {
        string[] prefix = Hq("Slot0", "click Symbols 1", "show Cubes");
        List<string> clicks = Turn(Game.LastScreen(Game.Play(prefix)), Triangles);
        // last is a click on the final board that needs any clicks, and IndexOf finds that board's
        // first click. The middle show therefore comes before the boards are all right, so
        // screens[1] still has them.
        string last = clicks.Last();
        int firstOfLast = clicks.IndexOf(last);
        string output = Game.Play(prefix.Concat(clicks.Take(firstOfLast)).Concat(new[] { "show" }).Concat(clicks.Skip(firstOfLast)).Concat(new[] { "show" }).ToArray());
        Assert.Contains("Red Board", Game.Screens(output)[1]);
        Assert.DoesNotContain("Board", Game.LastScreen(output));
        Assert.DoesNotContain("Cubes", Game.LastScreen(output));
    }

    [Fact]
    public void SymbolsTwoReadsTheWavesTableNotTheTriangles()
    {
        string[] prefix = Hq("Slot0", "click Symbols 2", "show Cubes");
        string cubes = Game.LastScreen(Game.Play(prefix));
        // The boards are first turned to the Triangles translations, which must not finish level
        // 2, and then turned on from there to the Waves ones.
        string output = Game.Play(prefix.Concat(Turn(cubes, Triangles)).Append("show Boards").Concat(Turn(cubes, Waves, Triangles)).Append("show").ToArray());
        Assert.Contains("Red Board", Game.Screens(output)[1]);
        Assert.DoesNotContain("Board", Game.LastScreen(output));
    }

    [Fact]
    public void DangerousTileRestartsWithANewPathAndTheFinishTileFinishes()
    {
        string[] prefix = Hq("Slot0", "click Tiles 1", "show");
        // Each run gets its own Unlocked folder; this first run only picks the first unsafe tile
        // by name.
        string danger = Tiles(Game.LastScreen(Game.PlayIn(Unlocked(), prefix))).First(t => !t.safe).name;
        string[] screens = Game.Screens(Game.PlayIn(Unlocked(), prefix.Concat(new[] { "trigger Player " + danger, "show", "trigger Player Restart Console", "show",
            "trigger Player Goal Console", "show", "click Teleport", "show Tiles 1" }).ToArray()));
        // After the unsafe step the tiles are gone and the Restart Console shows. The restart
        // brings tiles back, including the last row, and hides the console.
        Assert.Contains("Restart Console", screens[1]);
        Assert.DoesNotContain("radek", screens[1]);
        Assert.Contains("radek 4sloupec 4", screens[2]);
        Assert.DoesNotContain("Restart Console", screens[2]);
        Assert.DoesNotContain("radek", screens[3]);
        Assert.DoesNotContain("Goal Console", screens[3]);
        // The unsafe step costs the No Mistake star.
        Assert.Equal("Finished,Time", Stars(screens[4]));
    }

    /// <summary>The tiles shown, each safe when coloured with the pair of room index 0 picked by the wall symbol's name length.</summary>
    private static (string name, bool safe)[] Tiles(string screen)
    {
        // This is the length of the first name on the indented line after Wall Symbols. Length 6
        // picks TileColours[2] and [3]; length 7 picks [3] and [0].
        int length = Regex.Match(screen, @"Wall Symbols[^\n]*\n  (\S+) at").Groups[1].Value.Length;
        string[] safe = { TileColours[length % 4], TileColours[(length + 1) % 4] };
        // Each tile name is paired, in screen order, with whether its colour is one of the two
        // safe ones.
        return Regex.Matches(screen, @"(radek \d+sloupec \d+) at [^\n]*color=(RGBA\([\d.]+, [\d.]+, [\d.]+)").Select(m => (m.Groups[1].Value, safe.Contains(m.Groups[2].Value))).ToArray();
    }

    [Fact]
    public void WrongCubeLocksTheValidatorTheRightOneFinishesAndTheSmokeSendsCubesBack()
    {
        string[] prefix = Hq("Slot0", "click ObjectPlacing 1", "show Cubes");
        (string[] all, string right) = Cubes(Game.LastScreen(Game.Play(prefix)));
        // Any cube other than the least blue one counts as wrong.
        string wrong = all.First(c => c != right);
        // The steps drag the wrong cube onto the Validator, trigger the wrong and then the right
        // cube at once, let 3 pass, send the wrong cube through the Smoke, and finish with the
        // right cube.
        string[] screens = Game.Screens(Game.Play(prefix.Concat(new[] { $"point \"{wrong}\"", "press", "point Validator", "release", $"show \"{wrong}\"", $"trigger \"{wrong}\" Validator",
            $"trigger \"{right}\" Validator", "show Validator", "wait 3", "show Validator", $"trigger \"{wrong}\" Smoke", $"show \"{wrong}\"",
            $"trigger \"{right}\" Validator", "show Validator", "click Teleport", "show ObjectPlacing 1" }).ToArray()));
        Assert.Contains("at (0.00, 0.50, 2.00)", screens[1]);
        // While locked, the Validator's collider is off and the right cube triggered just after
        // does not make it valid.
        Assert.Contains("material=Locked", screens[2]);
        Assert.Contains("collider(off)", screens[2]);
        Assert.Contains("material=Normal", screens[3]);
        Assert.Contains("at (0.00, 0.00, 1.00)", screens[4]);
        Assert.Contains("material=Valid", screens[5]);
        // The wrong cube cost No Mistake, so only Finished and Time remain.
        Assert.Equal("Finished,Time", Stars(screens[6]));
    }

    [Fact]
    public void TutorialButtonsOpenDoorsTheValidatorTakesTrueCubeAndTheTeleportLeadsToHq()
    {
        // FalseCube turns the Validator Invalid, and TrueCube right after changes nothing (Door 3
        // stays). Only after wait 2 does TrueCube open Door 3 and show Part 5.
        string[] screens = Game.Screens(Game.Play("click Agent", "click Tutorial", "click Big Red Button 1", "show", "click Big Red Button 2", "trigger FalseCube Validator",
            "trigger TrueCube Validator", "show", "wait 2", "trigger TrueCube Validator", "show", "click Teleport", "show"));
        Assert.Contains("Sign", screens[0]);
        Assert.DoesNotContain("Door 1", screens[0]);
        Assert.Contains("Door 2", screens[0]);
        Assert.Contains("Validator at (2.00, 0.00, 5.00) material=Invalid", screens[1]);
        Assert.DoesNotContain("Door 2", screens[1]);
        Assert.Contains("Door 3", screens[1]);
        Assert.DoesNotContain("Door 3", screens[2]);
        Assert.Contains("Part 5", screens[2]);
        Assert.Contains("--- HQ ---", screens[3]);
    }

    [Fact]
    public void ALateFinishLeavesTheTimeStarOffAndAReplayNeverTakesAStarAway()
    {
        string[] run = { "click Labyrinth 1", "wait 200", "click Labyrinth Button", "click Teleport", "show Labyrinth 1" };
        string[] fast = { "click Labyrinth 1", "click Labyrinth Button", "click Teleport", "show Labyrinth 1" };
        string[] screens = Game.Screens(Game.Play(Hq("Slot0", run.Concat(fast).Concat(run).ToArray())));
        // The slow first run misses Time and the fast run gets it; the second slow run leaves the
        // saved stars at all three.
        Assert.Equal(new[] { "Finished,No Mistake", "Finished,No Mistake,Time", "Finished,No Mistake,Time" }, screens.Select(Stars));
    }

    [Fact]
    public void TilesOfTheSafeColoursOfTheSymbolAndIndexAreSafeAndThePathReachesTheLastRow()
    {
        string[] safe = Tiles(Game.LastScreen(Game.PlayIn(Unlocked(), Hq("Slot0", "click Tiles 1", "show")))).Where(t => t.safe).Select(t => t.name).ToArray();
        // Safe tiles exist in both the first and the last row.
        Assert.Contains(safe, t => t.StartsWith("radek 0"));
        Assert.Contains(safe, t => t.StartsWith("radek 4"));
        // Stepping on the first safe tile in screen order, in a fresh folder, brings no Restart
        // Console.
        string walked = Game.LastScreen(Game.PlayIn(Unlocked(), Hq("Slot0", "click Tiles 1", "trigger Player " + safe[0], "show")));
        Assert.DoesNotContain("Restart Console", walked);
        Assert.Contains("Goal Console", walked);
    }
}
