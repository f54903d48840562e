using UnityEngine;

/// <summary>
///  V této třídě se udržují data o výsledku úrovně, podle kterých se jednotlivé hvězdy nastaví nebo nenastaví jako aktivní.
/// </summary>
public class LevelData : MonoBehaviour {

	/// <summary>
	///  Getter a setter informující, zda je aktuální level dokončen.
	/// </summary>
	public bool LevelFinished { get; set; }
	
	/// <summary>
	///  Getter a setter informující, zda v aktuálním levelu nebyl udělán žádný chybný krok.
	/// </summary>
	public bool NoMistakeStar { get; set; }
	
	/// <summary>
	///  Getter a setter informující, zda v aktuálním levelu nebyl překročen časový limit.
	/// </summary>
	public bool TimeStar { get; set; }

}
