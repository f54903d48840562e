/*
 * Simulates a virus attack by turning on one randomly chosen full-screen shader and swapping the
 * status texts. Start disables every ShaderFunction and reads the tutorial and antivirus settings.
 * VirusStart, VirusEnd and DisplayTextWithCountdown all do nothing once AntivirusON is true. In
 * tutorial mode AntivirusON stays false, so attacks are always shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UseShader : MonoBehaviour
{
    ShaderFunction[] shaders;
    ShaderFunction usedShader;
    public Text AntivirusWarningText;
    public Text AntivirusDetectedText;
    public Text SystemStatusTextOK;
    public Text SystemStatusTextKO;
    private bool AntivirusON;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        shaders = FindObjectsOfType<ShaderFunction>();
        // With int bounds, Random.Range excludes the upper bound, so any of the found shaders can
        // be picked.
        usedShader = shaders[Random.Range(0, shaders.Length)];
        foreach (ShaderFunction shad in shaders)
        {
            shad.enabled = false;
        }
        SystemStatusTextOK.gameObject.SetActive(true);
        PlayerInfoControl storage = FindObjectOfType<PlayerInfoControl>();
        if (!storage.GetTutorialMode())
        {
            // if tutorial is off, check whether antivirus was chosen
            if (storage.GetAntivirusValue())
            {
                AntivirusON = true;
                AntivirusDetectedText.text = "FOUND";
                AntivirusDetectedText.color = Color.green;
                AntivirusWarningText.text = "System is protected.";
            }
            else
            {
                AntivirusON = false;
            }
        }
        else
        {
            AntivirusWarningText.text = "If virus attacks, you will be informed here how long it will take to get rid of it.";
        }
    }

    public void VirusStart()
    {
        if (!AntivirusON)
        {
            usedShader.enabled = true;
            AntivirusWarningText.gameObject.SetActive(true);
            SystemStatusTextOK.gameObject.SetActive(false);
            SystemStatusTextKO.gameObject.SetActive(true);
        }
    }

    public void VirusEnd()
    {
        if (!AntivirusON)
        {
            // Disabling the component stops its OnRenderImage calls, so the screen renders without
            // the effect again.
            usedShader.enabled = false;
            AntivirusWarningText.gameObject.SetActive(false);
            SystemStatusTextOK.gameObject.SetActive(true);
            SystemStatusTextKO.gameObject.SetActive(false);
        }
    }

    public void DisplayTextWithCountdown(int seconds)
    {
        if (!AntivirusON)
        {
            // With 5 seconds, the text reads "VIRUS DETECTED!", then a line break, then "Working
            // on solution... back to normal in 5 seconds."
            AntivirusWarningText.text = "VIRUS DETECTED!" + '\n' + "Working on solution... back to normal in " + seconds + " seconds.";
        }
    }
}
