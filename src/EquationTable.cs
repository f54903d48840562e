using UnityEngine;

/// <summary>
///  Rovnice 8 ekvivalenčních tabulek pro místnost 5, kde se nastaví pro jednotlivé páky, jaký symbol bude při kliknutí umístěn na vstupní desku.
/// </summary>
public class EquationTable : MonoBehaviour {
    
    /// <summary>
    ///  8 ekvivalenčních seznamů
    /// </summary>
    public int[][] equations;

    /// <summary>
    ///  Metoda awake, inicializuje pole ekvivalenčních tabulek.
    /// </summary>
    private void Awake(){
        equations = new int[8][];
        // Each row holds the numbers 0 to 7 exactly once, so every row is a one-to-one mapping.
        equations[0] = new[] { 4, 0, 6, 2, 1, 5, 3, 7 };
        equations[1] = new[] { 3, 7, 5, 1, 6, 2, 4, 0 };
        equations[2] = new[] { 0, 3, 2, 6, 5, 1, 7, 4 };
        equations[3] = new[] { 7, 4, 1, 5, 0, 6, 2, 3 };
        equations[4] = new[] { 6, 2, 0, 7, 3, 4, 5, 1 };
        equations[5] = new[] { 5, 1, 4, 3, 7, 0, 6, 2 };
        equations[6] = new[] { 1, 5, 7, 4, 2, 3, 0, 6 };
        equations[7] = new[] { 2, 6, 3, 0, 4, 7, 1, 5 };
    }
}
