/// <summary>
///  Třída, která je uložena ve složce Application.persistentDataPath na zařízení.
/// </summary>
[System.Serializable]
public class Save {
    /// <summary>
    /// Field names are the JSON keys written by SaveScript, so renaming them leaves old saves
    /// loading as false.
    /// </summary>
    public bool SavedLevelFinished;
    public bool SavedNoMistakeStar;
    public bool SavedTimeStar;
}
