using UnityEngine;

public class Empty : MonoBehaviour {
	// Column of this empty place
	public int cardX;

	void Update () {
		// The stock deal finds an empty column's marker by this name
		name = "EmptyMark|" + cardX;
	}
}
