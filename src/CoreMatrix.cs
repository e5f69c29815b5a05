/*
 * Builds a 10x10 grid of cell images from the Cell prefab and converts local positions back into
 * cell indices. Cells are numbered row by row from the top-left, so index = row*10 + column.
 * setColor and setComplete index into the array that CreateMatrix fills in Awake, so they need
 * Awake to have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoreMatrix : MonoBehaviour {
	GameObject cellPrefabs;
	GameObject tempObject;
	UnityEngine.UI.Image[] listImgCells = new UnityEngine.UI.Image[100];
	static int startX = -153, startY = 185, stepUp = 34;
	static int indexX = 0, indexY = 0;
	void Awake () {
		CreateMatrix ();
	}
	public void CreateMatrix(){
		cellPrefabs = (GameObject)Resources.Load ("Prefabs/Cell");
		for (int i=0; i<100; i++) {
			tempObject = (GameObject)Object.Instantiate (cellPrefabs);
			tempObject.name = "Cell_"+i.ToString();
			tempObject.transform.SetParent (transform);
			tempObject.transform.localScale = Vector3.one;
			// Example: i=23 is column 3, row 2, at (-153+102, 185-68) = (-51, 117).
			tempObject.transform.localPosition = new Vector3 (startX + stepUp * (i%10), startY - stepUp * (i/10));
			listImgCells [i] = tempObject.GetComponent<Image> ();
		}
	}
	public void setColor(int index, int indexColor){
		listImgCells [index].color = DataBlock.getColor(indexColor ) ;
	}
	public void setComplete(int index){
		// The cell prefab must carry a CellEffect component.
		listImgCells [index].GetComponent<CellEffect> ().setMove ();
	}
	/// <summary>
	/// first cell is TOP-LEFT
	/// </summary>
	/// <returns>The index of block.</returns>
	/// <param name="curPosition">Current position.</param>
	/// <param name="firstCell">First cell.</param>
	public static int getIndexOfBlock(Vector3 curPosition, Vector3 firstCell){
		// Adding the block's first-cell offset finds the grid cell under the block's top-left
		// cell.
		curPosition += firstCell;

		indexX = (int)System.Math.Round((curPosition.x - startX) / stepUp);
		// Any position outside the ten columns gives -1.
		if (indexX < 0 || indexX > 9)
			return -1;
		// Rows grow downward, so the step is negated; y=117 gives (117-185)/-34 = 2.
		indexY = (int)System.Math.Round((curPosition.y - startY) / -stepUp);
		if (indexY < 0 || indexY > 9)
			return -1;
		return indexY * 10 + indexX;
	}
}
