/*
 * Animates one grid cell: setMove starts a 20-frame countdown that moves the cell down 15, up 30,
 * then down 15 units, so it ends where it began and its color resets to index 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellEffect : MonoBehaviour {
	public Image img;
	public int indexMove = 0;

	Vector3 startPo;
	// Use this for initialization
	void Start () {
		startPo = transform.localPosition;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if (indexMove > 0) {
			// Values 20–16 and 5–1 move down 3 per frame and 15–6 move up, so the steps sum to
			// zero.
			if (indexMove <= 15 && indexMove > 5)
				transform.localPosition += new Vector3 (0, 1) * 3;
			else
				transform.localPosition -= new Vector3 (0, 1) * 3;
			indexMove--;
			if (indexMove == 0)
				img.color = DataBlock.getColor(0);
		}
	}
	public void setMove(){
		// Restarting mid-animation would leave a leftover offset, so the position snaps back
		// first.
		if (indexMove > 0)
			transform.localPosition = startPo;
		indexMove = 20;
	}
}
