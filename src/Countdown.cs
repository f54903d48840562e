/*
 * Runs the mission timer and its colour warnings. In a real mission Start copies the total time
 * that HackerLoadScenes wrote into HackerMain. It then picks a random window during which a virus
 * effect runs through UseShader, and starts a coroutine that takes one second off totalTime per
 * tick. Update redraws minutes, seconds and a cosmetic hundredths counter every frame. It turns
 * the UI yellow at 20 seconds and red at 10, and ends the mission as failed through EndMission at
 * zero. In tutorial mode no countdown runs, and the UI is tinted cyan.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Countdown : MonoBehaviour
{
    public Text TimerTextMinutes;
    public Text TimerTextSeconds;
    public Text TimerTextMilli;
    public Button TimeOut;
    /// <summary>
    /// Whole seconds left. It is decremented only by the CountDown coroutine, and
    /// CompleteMissionSymbols reads it for the score bonus.
    /// </summary>
    public float totalTime;
    /// <summary>
    /// Purely visual hundredths counter. It is independent of totalTime.
    /// </summary>
    private float milisecondsNumber;

    /// <summary>
    /// The virus effect is active while totalTime is strictly between randomNumberForVirusEnd and
    /// this value.
    /// </summary>
    private int randomNumberForVirusAttack;
    private int randomNumberForVirusEnd;
    /// <summary>
    /// Length of the virus window in seconds. It is also decremented to show the seconds left in
    /// the attack.
    /// </summary>
    private int attackSecondsSum;

    private UseShader useShader;
    public GameObject background;
    public GameObject TopLine;
    private Color bgColorStart = Color.green;
    private Color bgColorMiddle = Color.yellow;
    private Color bgColorEnd = Color.red;
    private bool timeStoped;

    private bool TutotialGameOn;
    public GameObject CountdownScriptObject;

    void Start()
    {
        TimeOut.gameObject.SetActive(false);
        PlayerInfoControl player = FindObjectOfType<PlayerInfoControl>();
        TutotialGameOn = player.GetTutorialMode();
        if (!TutotialGameOn)
        {
            HackerMain HackerMainScript = FindObjectOfType<HackerMain>();
            totalTime = HackerMainScript.totalTime;
            // The attack starts at a random point in the middle of the mission. Random.Range(10,
            // 25) with ints yields 10 to 24. For example, a total of 120 with an attack at 50 and
            // a length of 15 makes the virus show while totalTime runs from 49 down to 36.
            randomNumberForVirusAttack = GetRandomInt(totalTime);
            attackSecondsSum = Random.Range(10, 25);
            randomNumberForVirusEnd = randomNumberForVirusAttack - attackSecondsSum;

            Debug.Log(totalTime + " " + randomNumberForVirusAttack + " " + randomNumberForVirusEnd);

            useShader = FindObjectOfType<UseShader>();
            // In tutorial mode this coroutine is never started, and useShader stays unset.
            StartCoroutine("CountDown");
            timeStoped = false;
        } else
        {
            background.GetComponent<Image>().color = Color.cyan;
            TopLine.GetComponent<Image>().color = Color.cyan * 0.8f;
            CountdownScriptObject.SetActive(false);
        }
        

    }

    /// <summary>
    /// Returns a value between total/4 and total/4 + total/3. For 120 seconds that is 30 to 70,
    /// truncated to an int.
    /// </summary>
    private int GetRandomInt(float total)
    {
        return (int)((total / 4) + Random.Range(0f, total/3));
    }

    void Update()
    {
        // The counter starts at 0, so the first frame jumps it to 100. After that it wraps back to
        // 100 whenever it falls to 9 or below.
        if (milisecondsNumber<=9)
        {
            milisecondsNumber = 100;
        }
        if (!timeStoped)
        {
            milisecondsNumber = milisecondsNumber - (Time.deltaTime * 100);
        }

        string milisecondsToDisplay = milisecondsNumber.ToString("00");
        // For example, 125 seconds shows "02" minutes and "05" seconds.
        string secondsToDisplay = (totalTime % 60).ToString("00");
        string minutesToDisplay = ((int)totalTime / 60).ToString("00");

        TimerTextMinutes.text = minutesToDisplay + ":";
        TimerTextSeconds.text = secondsToDisplay + ":";
        TimerTextMilli.text = milisecondsToDisplay;

        // The stages are checked in order every frame. Above 20 seconds the colours set in Start
        // or the scene are left alone.
        if (totalTime <= 20 && totalTime > 10)
        {
            background.GetComponent<Image>().color = bgColorMiddle;
            TopLine.GetComponent<Image>().color = bgColorMiddle * 0.8f;
        }
        if (totalTime <= 10)
        {
            background.GetComponent<Image>().color = bgColorEnd;
            TimeOut.gameObject.SetActive(true);
            TopLine.GetComponent<Image>().color = bgColorEnd;
            // At zero the mission fails the same way a wrong symbol does. The player sees the
            // out-of-time text on the failure panel.
            if (totalTime <= 0)
            {
                StopCoroutine("CountDown");
                CompleteMissionSymbols SymbolPanelScript = FindObjectOfType<CompleteMissionSymbols>();
                SymbolPanelScript.responseTextFailure.text = "You are out of time.";
                EndMission EndMissionScript = FindObjectOfType<EndMission>();
                EndMissionScript.OnWrongSymbolSelection();
            }
        }
        }

    /// <summary>
    /// Freezes both totalTime and the hundredths display. EndMission calls this when the player
    /// confirms the end of the mission, so the remaining time used for scoring stops changing.
    /// </summary>
    public void StopCountdown()
    {
        StopCoroutine("CountDown");
        timeStoped = true;
    }
    
    IEnumerator CountDown()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            totalTime -= 1;
            // Both bounds are exclusive. Once totalTime falls to the end value, every later tick
            // calls VirusEnd.
            if (totalTime < randomNumberForVirusAttack && totalTime > randomNumberForVirusEnd)
            {
                useShader.VirusStart();
                // The value is decremented before it is shown. A 15-second window therefore
                // displays 14, 13 and so on.
                useShader.DisplayTextWithCountdown(--attackSecondsSum);

            } else
            {
                useShader.VirusEnd();
            }
        }
    }
}
