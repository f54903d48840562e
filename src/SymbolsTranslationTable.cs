/*
 * Two tables, built in Awake so that Start methods elsewhere can use them. Each maps the strings
 * "1" to "10" onto the same ten strings, with each value used once.
 */
using System.Collections.Generic;
using UnityEngine;
public class SymbolsTranslationTable : MonoBehaviour {

	public Dictionary<string, string> SymbolsWaves;
	public Dictionary<string, string> SymbolsTriangles;

	void Awake () 
	{
		
		SymbolsWaves = new Dictionary <string, string> ();
		SymbolsTriangles = new Dictionary <string, string> ();
		
		// Keys are strings, so lookups must pass "1" and not 1.
		SymbolsWaves.Add ("1", "6");
		SymbolsWaves.Add ("2", "4");
		SymbolsWaves.Add ("3", "7");
		SymbolsWaves.Add ("4", "10");
		SymbolsWaves.Add ("5", "1");
		SymbolsWaves.Add ("6", "5");
		SymbolsWaves.Add ("7", "2");
		SymbolsWaves.Add ("8", "9");
		SymbolsWaves.Add ("9", "8");
		SymbolsWaves.Add ("10", "3");
        
        SymbolsTriangles.Add ("1", "2");
        SymbolsTriangles.Add ("2", "6");
        SymbolsTriangles.Add ("3", "7");
        SymbolsTriangles.Add ("4", "1");
        SymbolsTriangles.Add ("5", "8");
        SymbolsTriangles.Add ("6", "9");
        SymbolsTriangles.Add ("7", "5");
        SymbolsTriangles.Add ("8", "4");
        SymbolsTriangles.Add ("9", "10");
        SymbolsTriangles.Add ("10", "3");
	}

	
}
