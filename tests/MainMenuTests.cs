using Xunit;

public class MainMenuTests
{
    [Fact]
    public void HackerAndAgentButtonsOpenTheirMenus()
    {
        string hacker = Game.LastScreen(Game.Play("click Hacker", "show"));
        Assert.StartsWith("--- HackerMenu ---", hacker);
        Assert.Contains("Load game", hacker);
        string agent = Game.Play("click Agent", "show");
        Assert.StartsWith("--- MainMenuAgent ---", Game.LastScreen(agent));
        Assert.NotNull(Game.Line(agent, "Tutorial"));
    }
}
