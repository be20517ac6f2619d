/*
 * Holds the board as one static 9-by-9 array of ints.
 */
using UnityEngine;

public class CellScript : MonoBehaviour {
	public static int[,] map = new int[9, 9];
}
