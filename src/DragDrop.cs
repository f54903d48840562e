using UnityEngine;

/// <summary>
///  Kostka v místnosti 4, kterou agent přetahuje myší.
/// </summary>
public class DragDrop : MonoBehaviour {

	/// <summary>
	///  Vzdálenost kostky od kamery při uchopení.
	/// </summary>
	private float distance;

	/// <summary>
	///  Obarví kostku a pojmenuje ji podle barvy, jak ji porovnává ValidationObjectPlacing.
	/// </summary>
	/// <param name="c">Barva kostky.</param>
	public void UpdateColor(Color c) {
		GetComponent<Renderer>().material.color = c;
		gameObject.name = "Cube - " + c;
	}

	/// <summary>
	///  Při uchopení si zapamatuje vzdálenost kostky od kamery.
	/// </summary>
	private void OnMouseDown() {
		distance = Camera.main.WorldToScreenPoint(transform.position).z;
	}

	/// <summary>
	///  Kostka sleduje ukazatel ve stejné vzdálenosti od kamery.
	/// </summary>
	private void OnMouseDrag() {
		Vector3 pointer = Input.mousePosition;
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(pointer.x, pointer.y, distance));
	}
}
