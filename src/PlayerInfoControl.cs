using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerInfoControl : MonoBehaviour
{

    private PlayerStruct Player;
    private int currentGameScore;
    private bool TutorialMode;
    public bool scoreChanged;


    private void Awake()
    {
        // Kept alive across scene loads so every scene reads the same player; each scene finds it
        // with FindObjectOfType.
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// this function is in an open class so that everyone can use it at all times and easily get there all necessary information
    /// </summary>
    private void Start()
    {
        // Start runs only once because the object persists, so these values are not reset per
        // scene.
        currentGameScore = 0;
        scoreChanged = false;
        TutorialMode = false;
    }

    /// <summary>
    /// Load player given by fileName after serializing the given file
    /// Write player's info to log at neary screen
    /// Move to next screen
    /// </summary>
    /// <param> string name of the player <param>
    public void LoadPlayerInfo(string name)
    {
        // Player is replaced with the file contents, or with a fresh player of this name if the
        // file is missing or unreadable.
        Player = SaveLoadGame.LoadPlayerInfo(name);
        Debug.Log("Loaded player: " + Player.PlayerName + " with score: " + Player.PlayerScore + " and antivir is " + Player.AntivirusExists + " and scheme is " + Player.SchemeIsChangeable);
        
         SceneManager.LoadScene("HackerMain");
    }

    /// <summary>
    /// save player to the given file 
    /// constructor of this object is send to the other function
    /// </summary>
    public void SavePlayerInfo()
    {
        // In tutorial mode nothing is written, so the tutorial leaves no save file.
        if (!TutorialMode) //this function is not in use during tutorial
        {
            SaveLoadGame.SavePlayerInfo(Player.PlayerName, Player.PlayerScore, Player.AntivirusExists, Player.SchemeIsChangeable, Player.LightSchemeActive);
            Debug.Log("Saved player: " + Player.PlayerName + " with score: " + Player.PlayerScore + " and antivir is " + Player.AntivirusExists + " and scheme is " + Player.SchemeIsChangeable);

            // The unsaved counter is reset only once the score is on disk.
            currentGameScore = 0;
            scoreChanged = false;

        }

    }

    /// <summary>
    /// Add saved score and unsaved score to correctly save to the file
    /// </summary>
    /// <param> int score of the current level <param>
    public void AddCurrentScore(int score)
    {
        // Both the session total and the player's total grow, so the player's score already
        // includes unsaved points.
        if (!TutorialMode)
        {
            currentGameScore += score;
            Player.PlayerScore += score;
        }
    }

    //Next functions are getters
    public string GetPlayersName() { return Player.PlayerName; }
    public int GetPlayersScore() { return Player.PlayerScore; }
    public int GetPlayersUnsavedScore() { return currentGameScore; }
    public bool GetAntivirusValue() { return Player.AntivirusExists; }
    public bool GetSchemeChangeValue() { return Player.SchemeIsChangeable; }
    public bool GetTutorialMode() { return TutorialMode; }

    /// <summary>
    /// Set score after purchase, ammount of gold will decressed
    /// </summary>
    /// <param> int of the cost for an item <param>
    public void SetNewScoreAfterShopping(int cost) 
    { 
        // There is no lower bound here, so the score can go negative if the caller does not check
        // the cost.
        Player.PlayerScore -= cost;
        // Throws if no ViewPlayerInfoInputSeed exists in the current scene.
        FindObjectOfType<ViewPlayerInfoInputSeed>().UpdateScoreView();
        return;
    }

    /// <summary>
    /// After making a purchase, change the state of antivirus
    /// </summary>
    /// <param> bool antivirus <param>
    public void SetAntivirusValue(bool value) { Player.AntivirusExists = value; }

    /// <summary>
    /// After making a purchase, change the state of scheme
    /// </summary>
    /// <param> bool scheme <param>
    public void SetSchemeChangeValue(bool value) { Player.SchemeIsChangeable = value; }

    /// <summary>
    /// To setup the LightSchemeValue 
    /// calls the SaveLoad script and updates the value in the file as well
    /// </summary>
    /// <param> bool light scheme <param>
    public void SetLightSchemeValue(bool value) { Player.LightSchemeActive = value;
        // Unlike the other setters, this one saves at once and does so even in tutorial mode.
        SaveLoadGame.SavePlayerInfo(Player.PlayerName, Player.PlayerScore, Player.AntivirusExists, Player.SchemeIsChangeable, Player.LightSchemeActive); 
    }

    public bool GetLightSchemeValue() { return Player.LightSchemeActive; }

    public void SetTutorialMode(bool value) { TutorialMode = value; }
}
