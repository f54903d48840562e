using UnityEngine;

/// <summary>
/// JsonUtility serializes only the public fields, so adding a field here changes the file format.
/// </summary>
[System.Serializable]
public class PlayerStruct
{
    //the stuff we want to save to the player's file
    public string PlayerName;
    public int PlayerScore;
    public bool AntivirusExists;
    public bool SchemeIsChangeable;
    public bool LightSchemeActive;
    
    // this is the constructor to setup all the variabels saved in the file
    public PlayerStruct(string name, int score, bool antivirus, bool scheme, bool lightScheme)
    {
        PlayerName = name;
        PlayerScore = score;
        AntivirusExists = antivirus;
        SchemeIsChangeable = scheme;
        LightSchemeActive = lightScheme;
    }

    /// <summary>
    /// New player, not a guest
    /// Note: antivirus, scheme, settings are initialized to false
    /// </summary>
    /// <param> string of the name, 0 score </param>
    public PlayerStruct(string name)
    {
        // A fresh player has score 0, which LoadTableView treats as a free slot.
        PlayerName = name;
        PlayerScore = 0;
        AntivirusExists = false;
        SchemeIsChangeable = false;
        LightSchemeActive = false;
    }

}
