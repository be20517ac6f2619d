/*
 * Sets the static win flag when row y is the first occupied row in column x; an empty column
 * counts as row 0.
 */
using UnityEngine;

public class Win : MonoBehaviour {
	public static bool win = false;
	void Awake () {
		win = false;
	}
	public void checkWin(int x, int y){
		if (y == min(x)) {
			win = true;
		}
	}
	int min(int x){
		int min = 0;
		for (int i = 0; i < 9; i++) {
			if(CellScript.map[x,i] > 0){
				min = i;
				break;
			}
		}		
		return min;
	}
}
