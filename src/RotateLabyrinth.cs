using UnityEngine;

/// <summary>
///  Rotuje bludiště ve scéně.
/// </summary>
public class RotateLabyrinth : MonoBehaviour {
	
	/// <summary>
	///  Vstupní metoda
	/// </summary>
	private void Start(){
		int randRotat;
		int targetRotat;
		int i = 0;
		// Applies 100 random quarter turns around Y; each step adds 0, 90, 180 or 270 degrees, so
		// the result is always a multiple of 90.
		while(i<100){			
			//Vypočtení, o kolik se má bludiště otočit
			randRotat = Random.Range(0,4);
			targetRotat= randRotat * 90;
			//Reálná rotace v daném směru
			gameObject.transform.Rotate(new Vector3(0,targetRotat,0));
			i++;
		}
	}
}
