// The scene "MainMenu": the first screen, where a player picks the Agent's or the Hacker's side.
using UnityEngine;

public static partial class Scenes
{
    [Scene("MainMenu")]
    private static void MainMenu()
    {
        GameObject canvas = Ui("Canvas");
        MainMenuControl control = Obj("Main Menu Control").AddComponent<MainMenuControl>();
        Label("Title", canvas, "Choose your role");
        Btn("Agent", canvas, control.OnAgentClick, "Agent");
        Btn("Hacker", canvas, control.OnHackerClick, "Hacker");
    }
}
