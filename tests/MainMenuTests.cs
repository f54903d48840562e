using Xunit;

public class MainMenuTests
{
    [Fact]
    public void HackerButtonOpensTheHackerMenu()
    {
        string output = Game.Play("click Hacker", "show");
        Assert.StartsWith("--- HackerMenu ---", Game.LastScreen(output));
        Assert.Contains("Load game", Game.LastScreen(output));
    }
}
