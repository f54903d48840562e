// The scene "WindowManager": the hacker's mission. The wing's rooms load beside each other under
// "Rooms"; the HUD holds the countdown, the virus status and the end-of-mission panels.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    [Scene("WindowManager")]
    private static void WindowManager()
    {
        Camera camera = MainCamera(new Vector3(0, 30, -150));
        // Three ShaderFunction components are added, each with its own effect material.
        // OnRenderImage scripts run in component order, so glitch comes first, then noise, then
        // wave.
        foreach (string effect in new[] { "Glitch Effect", "Noise Effect", "Wave Effect" })
            camera.gameObject.AddComponent<ShaderFunction>().shaderMat = Material(effect, Color.white);
        GameObject light = Obj("Overview Light", null, new Vector3(0, 50, 0));
        GameObject rooms = Obj("Rooms"), origin = Obj("Origin"), arrow = Obj("Room Arrow");

        GameObject canvas = Ui("Canvas");
        canvas.tag = "Canvas";
        Canvas mainCanvas = canvas.AddComponent<Canvas>();
        Text loading = Label("Loading Text", canvas, "Loading rooms...");
        Text roomInfo = Label("Room Info", canvas);
        GameObject controlInfo = Ui("Control Info", canvas);
        Label("Text", controlInfo, "Scroll to zoom, hold the right button and drag or use the arrows to turn, Escape to go back.");

        GameObject scripts = Obj("Mission");
        GameObject hud = Ui("HUD");
        hud.AddComponent<Canvas>();
        SchemeControl scheme = SchemeBackgrounds(scripts, hud, Color.green);
        GameObject timer = Ui("Timer", hud);
        Countdown countdown = timer.AddComponent<Countdown>();
        countdown.TimerTextMinutes = Label("Minutes", timer);
        countdown.TimerTextSeconds = Label("Seconds", timer);
        countdown.TimerTextMilli = Label("Milliseconds", timer);
        // The Time Out button gets no click handler here.
        countdown.TimeOut = Btn("Time Out", timer, null, "Time is running out!");
        // The scheme's backgrounds are shared: the countdown takes BackgroundsToSwitch[0] as its
        // background and [2] as its top line.
        countdown.background = scheme.BackgroundsToSwitch[0];
        countdown.TopLine = scheme.BackgroundsToSwitch[2];
        countdown.CountdownScriptObject = timer;

        GameObject antivirus = Ui("Antivirus", hud);
        UseShader shader = scripts.AddComponent<UseShader>();
        shader.AntivirusWarningText = Label("Antivirus Warning", antivirus);
        shader.AntivirusDetectedText = Label("Antivirus Status", antivirus, "NOT FOUND");
        shader.AntivirusDetectedText.color = Color.red;
        shader.SystemStatusTextOK = Label("System OK", antivirus, "System status: OK");
        shader.SystemStatusTextKO = Label("System KO", antivirus, "System status: INFECTED");
        // The infected status starts hidden, so at first only the OK status shows beside the
        // antivirus texts.
        shader.SystemStatusTextKO.gameObject.SetActive(false);

        HackerLoadScenes loader = scripts.AddComponent<HackerLoadScenes>();
        // The loader gets the direction Vector3.right, the origin and the Rooms parent. The view,
        // the tutorial and EndMission below share that same Rooms object.
        loader.direction = Vector3.right;
        loader.origin = origin;
        loader.sceneParent = rooms;
        loader.LoadingText = loading;

        HackerSceneView view = scripts.AddComponent<HackerSceneView>();
        view.parentOfScenes = rooms;
        view.mainCanvas = mainCanvas;
        // The Manual button is made without a handler; the view receives it as its manual field.
        view.manual = Btn("Open Manual", hud, null, "Manual");
        view.EscapeButton = Btn("Back", hud, view.GoBackToWholeView, "Back");
        view.roomSelectionInfo = arrow;
        view.TextInfoNumber = roomInfo;
        view.ControlInfoPanel = controlInfo;
        view.LightForWholeLevelView = light;
        scripts.AddComponent<HackerZoomRotation>().canvas = mainCanvas;

        ControlsHint(scripts, hud);
        GoToMenu menu = scripts.AddComponent<GoToMenu>();
        Btn("Menu", hud, menu.OnMenuButtonClick, "Menu");

        TutorialWindowManager tutorial = scripts.AddComponent<TutorialWindowManager>();
        tutorial.GoToThisSceneText = Label("Tutorial Text", hud);
        tutorial.roomsParent = rooms;

        EndMission end = scripts.AddComponent<EndMission>();
        end.rooms = rooms;
        end.countdown = countdown;
        end.HackerSceneViewScript = view;
        // End Mission is wired to OnEndMissionPanelShow. Yes and No, under the question panel,
        // call OnConfirmToEndMission and OnEndMissionPanelHide.
        Btn("End Mission", hud, end.OnEndMissionPanelShow, "End Mission");
        end.EndQuestionPanel = Panel("End Question", hud, "Do you want to end the mission?");
        Btn("Yes", end.EndQuestionPanel, end.OnConfirmToEndMission, "Yes");
        Btn("No", end.EndQuestionPanel, end.OnEndMissionPanelHide, "No");
        end.CompleteMissionSymbolPanel = Panel("Symbol Panel", hud, "Choose the control symbol.");
        end.SuccessPanel = Panel("Success", hud, null);
        end.MissionFailedPanel = Panel("Failed", hud, null);

        CompleteMissionSymbols symbols = scripts.AddComponent<CompleteMissionSymbols>();
        symbols.panel = end.CompleteMissionSymbolPanel;
        symbols.EndMissionScript = end;
        symbols.seedTable = scripts.AddComponent<SeedTable>();
        // Makes one button per SeedSymbols key, in the same order, with no handler, and stores
        // them in symbols.symbols.
        symbols.symbols = System.Array.ConvertAll(SeedSymbols, key => Btn(key, symbols.panel, null, null, key));
        symbols.responseTextSuccess = Label("Success Text", end.SuccessPanel);
        // The success OK and the failure Continue both call OnGoToInputSeedWindow, so either
        // ending runs the same handler.
        Btn("OK", end.SuccessPanel, end.OnGoToInputSeedWindow, "OK");
        symbols.responseTextFailure = Label("Failure Text", end.MissionFailedPanel, "Mission failed.");
        Btn("Continue", end.MissionFailedPanel, end.OnGoToInputSeedWindow, "Continue");
    }

    /// <summary>A UI panel with its background and an optional text.</summary>
    private static GameObject Panel(string name, GameObject parent, string text)
    {
        GameObject panel = Picture(name, parent, "BackgroundSquaresBig").gameObject;
        // The label is added only for a non-null text. Info Panel, Success and Failed pass null,
        // and their callers add labels themselves.
        if (text != null) Label("Text", panel, text);
        return panel;
    }
}
