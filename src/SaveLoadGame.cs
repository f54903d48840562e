using UnityEngine;
using System.IO;

/// <summary>
/// save player info at end of each scene
/// load player info
/// </summary>
public static class SaveLoadGame
{

    /// <summary>
    /// Save current player state to the given file
    /// </summary>
    /// <param> the arguments of the class <param>
    /// <param> ADDITIONAL ARG: bool light scheme, in order to check the important next feature <param>
    public static void SavePlayerInfo(string name, int score, bool antivirus, bool scheme, bool lightScheme)
    {
        // The file name is the player name itself, so the name must be a valid file name.
        string path = Application.persistentDataPath + "/" + name + ".txt";

        PlayerStruct data = new PlayerStruct(name, score, antivirus, scheme, lightScheme);

        // Overwrites the whole file on every save.
        File.WriteAllText(path, JsonUtility.ToJson(data));
    }

    /// <summary>
    /// Deserialize the file and return player struct from the file
    /// </summary>
    /// <param> string name of the file <param>
    /// <returns> struct of the player from the file <returns>
    public static PlayerStruct LoadPlayerInfo(string name)
    {
        string path = Application.persistentDataPath + "/" + name + ".txt";

        if (File.Exists(path))
        {
            try
            {
                return JsonUtility.FromJson<PlayerStruct>(File.ReadAllText(path));
            }
            catch (System.ArgumentException)
            {
                return new PlayerStruct(name);
            }
        }
        else
        {
            return new PlayerStruct(name);
        }

    }
}
