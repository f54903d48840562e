using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  Generuje stěny na scénu místnosti 4 v závislosti na nastavení
/// </summary>
public class WallGeneration : MonoBehaviour {

    /// <summary>
    ///  Kolik bude generováno řádků
    /// </summary>
    public int numberOfRows;

    /// <summary>
    ///  Kolik sloupců bude generřováno
    ///  Pozn. Součet numberOfRows a numberOfColumns musí být sudé, dle zadání místnosti. Není nikde kontrolován.
    /// </summary>
    public int numberOfColumns;

    /// <summary>
    ///  Vzdálenost objektů přimo ve řádku, ve sloupci.
    /// </summary>
    public float distance;

    /// <summary>
    ///  Obtížnost určuje množství obejktů, které tam mohou bejt. Zdi se generují v pevně dané sadě a vše málo obtížné stačí na správné pozici mít jeden objekt. Dělá se
    ///  to tím, že se od maximálního množství vzniklých stěn, odečítá obtížnost v místnosti.
    /// </summary>
    public int difficulty;

    /// <summary>
    ///  Tvvary, které generuje jsou pevně dané a vstupují tímto seznamem.
    /// </summary>
    public GameObject[] shapes;

    /// <summary>
    ///  Počáteční pozice generování.
    /// </summary>
    private Vector3 startPosition;

    /// <summary>
    ///  Množina indexů, které zůstanou prázdné.
    /// </summary>
    private HashSet<Vector2> indexes;

    /// <summary>
    ///  Vstupní metoda
    /// </summary>
    private void Start(){
        // The set exists only after Start, so Generate must not be called before this object has
        // started.
        indexes = new HashSet<Vector2>();
    }

    /// <summary>
    ///  Generuje stěny z prefabrikátů.
    /// </summary>
    private void GenerateWall() {
        int j = 0;
        startPosition = gameObject.transform.position;
        for (float row = 0; row < numberOfRows; row++){
            for (float col = 0; col < numberOfColumns; col++){
                // Cells listed in indexes stay empty; every other cell gets a random shape from
                // shapes.
                if (!indexes.Contains(new Vector2(row,col))){
                    // generuje náhodně z dostupné sady tvarů
                    int i = Random.Range(0, shapes.Length);

                    // Rows stack along Y and columns along Z, each distance apart from the wall's
                    // own position.
                    GameObject shape = Instantiate(shapes[i],startPosition + new Vector3(0,row * distance, col * distance), Quaternion.identity);
                    // Children are named by running count 0, 1, 2 and so on, skipping the empty
                    // cells.
                    shape.name = j++.ToString();
                    shape.transform.SetParent(transform);
                }
            }
        }
    }

    /// <summary>
    ///  Vybere prázdné indexy: náhodné podle obtížnosti a čtverec 2x2, který na obtížnosti nezávisí.
    /// </summary>
    private void SelectEmptyIndexes() {
            //Vyselektování náhodných indexů, které dle zadání budou prázdné
            for (int i = 0; i < numberOfRows * numberOfColumns / 3 - difficulty; i++){	
                // Picks rows*columns/3 - difficulty random cells, for example 6*6/3 - 4 = 8 draws;
                // repeats land on the same cell, so fewer may be emptied, and a negative count
                // draws none.
                indexes.Add(new Vector2(Random.Range(0,numberOfRows),Random.Range(0,numberOfColumns)));
            }
            
            //Pevně dáme index na stěnu uprostřed, které nezávisí na obtížnosti místnosti.
            int randCol = Random.Range(1,numberOfColumns-1);
            // randRow is 0 to rows-2, keeping randRow+1 inside the grid; this 2x2 hole is always
            // empty whatever the difficulty.
            int randRow = Random.Range(0,numberOfRows-1);
            indexes.Add(new Vector2(randRow, randCol));
            indexes.Add(new Vector2(randRow, randCol+1));
            indexes.Add(new Vector2(randRow+1, randCol));
            indexes.Add(new Vector2(randRow+1, randCol+1));

    }

    /// <summary>
    ///  Generuje stěny v závialosti na nastavení zdů.
    /// </summary>
    public void Generate() {
        
        //Nastavení starého chaosu ve scéně - smažou se staré stěy.
        foreach (Transform child in transform){
            // Destroy takes effect at frame end, so old walls still exist while the new ones are
            // instantiated this frame.
            Destroy(child.gameObject);
        }
        // Clearing first prevents holes from a previous generation carrying over into the new
        // layout.
        indexes.Clear();
        SelectEmptyIndexes();
        GenerateWall();
    }
}
