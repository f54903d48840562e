using UnityEngine;

/// <summary>
///  V této třídě se udržují data dostupné konzoli, kteřá ovlivňují štíty. Kde se zda jenotlivé shieldy mají nebo nemají nastavit jako aktivní.
/// </summary>
public class LevelData : MonoBehaviour {

	/// <summary>
	///  Getter a setter informující, zaakutální levele, zda je dotončena.
	/// </summary>
	public bool LevelFinished { get; set; }
	
	/// <summary>
	///  Getter a setter informující, zaakutální levele, zda je nemělo byt uděláno žádnýc chybných kroků.
	/// </summary>
	public bool NoMistakeStar { get; set; }
	
	/// <summary>
	///  Getter a setter informující, zaakutální levele, zda je nemělo byt uděláno není překročen časový limit.
	/// </summary>
	public bool TimeStar { get; set; }

}
