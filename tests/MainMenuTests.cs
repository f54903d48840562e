using Xunit;

public class MainMenuTests
{
    [Fact]
    public void HackerButtonAsksForTheHackerMenu()
    {
        string output = Game.Play("click Hacker", "show");
        Assert.Contains("HackerMenu", output);
    }
}
