using System.IO;
using System.Linq;
using Xunit;

public class HackerMenuTests
{
    private static readonly string[] ToSeedWindow = { "click Hacker", "click Load game", "click Select 1" };

    private static string InSeedWindow(string saves, params string[] commands)
    {
        return Game.PlayIn(saves, ToSeedWindow.Concat(commands).ToArray());
    }

    [Fact]
    public void MenuOpensAndCancelsTheLoadPanelReturnsAndQuits()
    {
        string[] screens = Game.Screens(Game.Play("click Hacker", "click Load game", "show Canvas", "click Cancel", "show Canvas", "click Main menu", "show"));
        Assert.Contains("Load Panel", screens[0]);
        Assert.DoesNotContain("Menu Panel", screens[0]);
        Assert.Contains("Menu Panel", screens[1]);
        Assert.DoesNotContain("Load Panel", screens[1]);
        Assert.StartsWith("--- MainMenu ---", screens[2]);
        string quit = Game.Play("click Hacker", "click Quit", "show");
        Assert.DoesNotContain("--- ", quit);
    }

    [Fact]
    public void SlotsShowPointsClearAndLoadPlayers()
    {
        string saves = Game.Player1(150);
        File.WriteAllText(Path.Combine(saves, "Player3.txt"), "{bad");
        string output = Game.PlayIn(saves, "click Hacker", "click Load game", "show Load Panel", "click Clear 1", "show Slot 1", "click Select 3", "show Player Panel");
        string[] screens = Game.Screens(output);
        Assert.Contains("Score 1 text=\"150 points\"", screens[0]);
        Assert.Contains("Slot state 1 text=\"Used slot\" color=RGBA(1.000, 0.000, 0.000, 1.000)", screens[0]);
        Assert.Contains("Slot state 3 text=\"Free slot\" color=RGBA(0.000, 1.000, 0.000, 1.000)", screens[0]);
        Assert.Contains("Clear 1 image=none button", screens[0]);
        Assert.Contains("Clear 1 image=none button(disabled)", screens[1]);
        Assert.Contains("\"PlayerScore\":0", File.ReadAllText(Path.Combine(saves, "Player1.txt")));
        Assert.StartsWith("--- InputSeedWindow ---", screens[2]);
        Assert.Contains("Player Name text=\"Player3\"", screens[2]);
        Assert.Contains("Player Score text=\"Score: 0\"", screens[2]);
    }

    [Fact]
    public void TutorialStartsInTutorialMode()
    {
        string screen = Game.LastScreen(Game.Play("click Hacker", "click Tutorial", "show"));
        Assert.Contains("Player Name text=\"Tutorial Mode\"", screen);
        Assert.Contains("Tutorial Symbols", screen);
        Assert.DoesNotContain("Normal Symbols", screen);
        Assert.DoesNotContain("Shop ", screen);
        Assert.DoesNotContain("Levels", screen);
    }

    [Fact]
    public void HackerMainOpensTheSeedWindowAndStaysForTheWing()
    {
        string output = Game.Play(ToSeedWindow.Concat(new[] { "show", "click yellow sun", "click Generate", "click OK", "show Hacker Main" }).ToArray());
        string[] screens = Game.Screens(output);
        Assert.StartsWith("--- InputSeedWindow ---", screens[0]);
        Assert.Contains("\nHacker Main at", screens[0]);
        Assert.Contains("WindowManager", output);
        Assert.Contains("Hacker Main at", screens[1]);
    }

    [Fact]
    public void SeedSymbolsFillTheBoardAndGenerateShowsTheControlSymbol()
    {
        string output = InSeedWindow(Game.NewSaves(), "click blue umbrella", "click white umbrella", "show Board", "click Clear", "show Board",
            "click blue umbrella", "click white umbrella", "click Generate", "show Seed Control Panel", "click Wrong", "show Canvas");
        string[] screens = Game.Screens(output);
        Assert.Contains("Board 1 image=blue umbrella", screens[0]);
        Assert.Contains("Board 2 image=white umbrella", screens[0]);
        Assert.DoesNotContain("Board 1", screens[1]);
        Assert.Contains("Control Symbol image=yellow teapot", screens[2]);
        Assert.DoesNotContain("Seed Control Panel", screens[3]);
        Assert.DoesNotContain("Board 1", screens[3]);
        Assert.DoesNotContain("Wrong Input", screens[3]);
    }

    [Theory]
    [InlineData("yellow teapot")]
    [InlineData("blue umbrella", "blue umbrella")]
    [InlineData("blue umbrella", "white umbrella", "blue teapot", "green sun")]
    public void WingsWithoutRoomsRepeatedOrOverThreeAreWrong(params string[] symbols)
    {
        string[] clicks = new string[symbols.Length];
        for (int i = 0; i < symbols.Length; i++) clicks[i] = "click " + symbols[i];
        string screen = Game.LastScreen(InSeedWindow(Game.NewSaves(), clicks.Concat(new[] { "click Generate", "show Canvas" }).ToArray()));
        Assert.Contains("Wrong Input text=", screen);
        Assert.DoesNotContain("Seed Control Panel", screen);
    }

    [Fact]
    public void TutorialSeedMustBeGreenUmbrellaThenRedTeapot()
    {
        string[] screens = Game.Screens(Game.Play("click Hacker", "click Tutorial", "click red teapot", "click green umbrella", "click Generate", "show Canvas",
            "click Clear", "click green umbrella", "click red teapot", "click Generate", "show Canvas"));
        Assert.Contains("Wrong Input text=", screens[0]);
        Assert.Contains("Seed Control Panel", screens[1]);
        Assert.DoesNotContain("Wrong Input", screens[1]);
    }

    [Fact]
    public void BoardTakesAtMostNineSymbols()
    {
        string[] clicks = new string[10];
        for (int i = 0; i < 10; i++) clicks[i] = "click green teapot";
        string output = InSeedWindow(Game.NewSaves(), clicks.Concat(new[] { "show Board" }).ToArray());
        Assert.Contains("Board 9 image=green teapot", Game.LastScreen(output));
        Assert.DoesNotContain("Exception", output);
    }

    [Fact]
    public void ShopSellsAntivirusAndLightSchemeAndSavesThem()
    {
        string saves = Game.Player1(400);
        string[] screens = Game.Screens(InSeedWindow(saves, "click Shop", "click Buy antivirus", "show Shop Panel", "click Buy scheme", "show Canvas"));
        Assert.Contains("Points text=\"Your points: 250.\"", screens[0]);
        Assert.Contains("Antivirus State text=\"Already bought\"", screens[0]);
        Assert.Contains("Buy antivirus image=none button(disabled)", screens[0]);
        Assert.Contains("Scheme State text=\"Available to buy\"", screens[0]);
        Assert.Contains("Points text=\"Your points: 50.\"", screens[1]);
        Assert.Contains("Scheme State text=\"Already bought\"", screens[1]);
        Assert.Contains("Player Score text=\"Score: 50\"", screens[1]);
        Assert.Contains("Background image=BackgroundSquaresSharpLight", screens[1]);
        string saved = File.ReadAllText(Path.Combine(saves, "Player1.txt"));
        Assert.Contains("\"PlayerScore\":50,\"AntivirusExists\":true,\"SchemeIsChangeable\":true,\"LightSchemeActive\":true", saved);
    }

    [Theory]
    [InlineData(100, "Too expensive", "Too expensive", false)]
    [InlineData(170, "Available to buy", "Too expensive", false)]
    [InlineData(300, "Already bought", "Available to buy", true)]
    public void ShopOffersWhatThePointsCoverAndNotWhatIsOwned(int score, string antivirus, string scheme, bool owned)
    {
        string screen = Game.LastScreen(InSeedWindow(Game.Player1(score, owned), "click Shop", "show Shop Panel"));
        Assert.Contains("Antivirus State text=\"" + antivirus + "\"", screen);
        Assert.Contains("Scheme State text=\"" + scheme + "\"", screen);
        Assert.Contains(antivirus == "Available to buy" ? "Buy antivirus image=none button\n" : "Buy antivirus image=none button(disabled)", screen);
    }

    [Fact]
    public void SchemeDropdownSwitchesOnceBoughtAndASavedLightChoiceIsApplied()
    {
        string saves = Game.Player1(0, scheme: true, light: true);
        string[] screens = Game.Screens(InSeedWindow(saves, "show Canvas", "choose Scheme Dropdown 0", "show Canvas", "choose Scheme Dropdown 1", "show Canvas"));
        Assert.Contains("Background image=BackgroundSquaresSharpLight", screens[0]);
        Assert.Contains("Side Background image=BackgroundSquaresBigLight", screens[0]);
        Assert.Contains("Scheme Dropdown dropdown=1\n", screens[0]);
        Assert.Contains("Background image=BackgroundSquaresSharp color=RGBA(0.000, 0.000, 1.000, 1.000)", screens[1]);
        Assert.Contains("Top Line image=TopLine2 color=RGBA(0.000, 1.000, 0.000, 1.000)", screens[1]);
        Assert.Contains("Background image=BackgroundSquaresSharpLight", screens[2]);
        Assert.Contains("\"LightSchemeActive\":true", File.ReadAllText(Path.Combine(saves, "Player1.txt")));
        string locked = Game.LastScreen(InSeedWindow(Game.Player1(0), "choose Scheme Dropdown 1", "show Canvas"));
        Assert.Contains("Scheme Dropdown dropdown=0(disabled)", locked);
        Assert.Contains("Background image=BackgroundSquaresSharp color", locked);
    }

    [Fact]
    public void PanelsToggleAndButtonsRespondToThePointer()
    {
        string[] screens = Game.Screens(InSeedWindow(Game.NewSaves(), "show Canvas", "click Close levels", "click Controls", "click Shop", "point Buy antivirus",
            "show Shop Panel", "point blue umbrella", "show Canvas", "point Seed Control", "click Levels", "show Canvas"));
        Assert.Contains("Levels Panel", screens[0]);
        Assert.Contains("Level List text=\"blue umbrella\\nwhite umbrella\\nblue teapot\\nyellow umbrella\\nyellow sun\\ngreen sun\"", screens[0]);
        Assert.Contains("Controls Panel", screens[0]);
        Assert.Contains("Antivirus Explanation", screens[1]);
        Assert.DoesNotContain("Scheme Explanation", screens[1]);
        Assert.DoesNotContain("Levels Panel", screens[2]);
        Assert.DoesNotContain("Controls Panel", screens[2]);
        Assert.Contains("Scheme Explanation", screens[2]);
        Assert.DoesNotContain("Antivirus Explanation", screens[2]);
        Assert.Contains("blue umbrella scale=(1.04, 1.04, 1.04) image=blue umbrella button", screens[2]);
        Assert.Contains("Levels Panel", screens[3]);
        Assert.Contains("blue umbrella image=blue umbrella button\n", screens[3]);
        string hint = Game.LastScreen(InSeedWindow(Game.Player1(150), "show Canvas"));
        Assert.DoesNotContain("Controls Panel", hint);
    }
}
