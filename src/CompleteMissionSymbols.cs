/*
 * Runs the end-of-mission symbol check. Start gives each symbol button a click handler that passes
 * the button's GameObject name to OnCheckSymbolClick. That method compares the name with the
 * symbol the SeedTable maps from HackerMain's seed check. A match in a real mission adds and saves
 * a score built from the rooms loaded and the time left, then shows the success panel through
 * EndMission. A mismatch shows the failure panel. In tutorial mode no score is saved, and the
 * messages explain the rules instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CompleteMissionSymbols : MonoBehaviour
{
    public GameObject panel;
    public Text responseTextSuccess;
    public Text responseTextFailure;
    public Button[] symbols;

    [Header("Scripts")]
    private HackerMain MainHackerScene;
    public EndMission EndMissionScript;
    public SeedTable seedTable;

    void Start()
    {
        MainHackerScene = FindObjectOfType<HackerMain>();

        foreach (Button symbol in symbols)
        {
            // The lambda captures the loop variable, so each button reports its own name.
            symbol.onClick.AddListener(() =>
            {
                OnCheckSymbolClick(symbol.name);
            });
        }
    }

    public void OnCheckSymbolClick(string name)
    {
        //get Random check:
        float seed = MainHackerScene.GetSeedCheck();
        // The expected symbol depends only on the seed, so any number of clicks on one mission
        // compare against the same symbol.
        string symbolToCheck = seedTable.FloatToCheckName(seed);

        //get time:
        // The score bonus uses the countdown's remaining time, not HackerMain's starting total.
        float time = EndMissionScript.countdown.totalTime;

        PlayerInfoControl player = FindObjectOfType<PlayerInfoControl>();

        if (name == symbolToCheck)
        {
            // The bonus is half the remaining seconds, truncated. For example, 47 seconds left
            // gives (int)23.5 = 23.
            int earnedScore = CountScore(true, (int)(time/2));
            // Tutorial runs never change the stored score. Both branches still switch to the
            // success panel.
            if (!player.GetTutorialMode())
            {
                player.AddCurrentScore(earnedScore);
                player.SavePlayerInfo();

                responseTextSuccess.text = "Correct symbol." + '\n' + "Time left: " + time + " seconds." + '\n' + "You earned " + earnedScore + " points.";
                EndMissionScript.OnCorrectSymbolSelection();
            }
            else
            {
                responseTextSuccess.text = "Symbol was correct. You are ready now." + '\n' + "In real mission you will be rewarded" + '\n' + "with points if you complete the mission in time." + '\n' + "Now click 'OK'.";
                
                EndMissionScript.OnCorrectSymbolSelection();

            }
        }
        else
        {
            // The panel switch happens before the failure text is set. Both finish in the same
            // call, so the text is in place before the panel is drawn.
            EndMissionScript.OnWrongSymbolSelection();
            if (player.GetTutorialMode())
            {
                responseTextFailure.text = "You chose incorrect symbol, sorry." + '\n' + "If you choose incorrect symbol in a real mission, you won't get any points.";
            }
            else
            {
                responseTextFailure.text = "Symbol was not correct.";
            }
        }
    }

    /// <summary>
    /// The base score is two points per loaded room. For example, 3 rooms with a bonus of 23 gives
    /// 6 + 23 = 29. The only caller passes true, so the bonus is always added.
    /// </summary>
    private int CountScore(bool isDoneEarly, int bonus)
    {
        HackerLoadScenes HackerLoadScenesScript = FindObjectOfType<HackerLoadScenes>();
        // roomsLoaded is set by HackerLoadScenes from the wing length before any room finishes
        // loading.
        int roomsNumber = HackerLoadScenesScript.roomsLoaded;
        int score = roomsNumber * 2;
        if (isDoneEarly)
        {
            score = score + bonus;
        }

        return score;
    }
}
