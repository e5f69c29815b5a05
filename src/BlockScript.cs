/*
 * Implements one draggable, rotatable puzzle piece made of child cell images, tinted once in Start
 * from a colour index derived from idBlock. CreateMoveForMe places the piece at a spawn point and
 * sets up a slide toward its slot, which LateUpdate plays out frame by frame. A press lifts the
 * piece, a drag makes it follow the pointer, and the release decides between a tap and a drop. A
 * tap rotates the piece through TurnBlock and returns it to its slot. A drop asks the parent
 * GameControllerScript whether the board index under the piece accepts it, and on success the
 * piece destroys itself and updates static counters in GenerateTemplateBlocks; otherwise it snaps
 * back. checkAvailabe uses the same controller check, with false as the last argument, to count
 * the piece toward GenerateTemplateBlocks.countAvailablePosi when some orientation fits somewhere.
 */
using UnityEngine;
using UnityEngine.UI;
public class BlockScript : MonoBehaviour {
	/// <summary>
	/// Tens part selects the shape case in TurnBlock and units part the orientation, so 181 is
	/// shape 18 in orientation 1; TurnBlock rewrites it on every turn, and placement checks read
	/// the current value.
	/// </summary>
	public int idBlock;
	/// <summary>
	/// Set once in Start from the idBlock value at that moment, so later rotations keep the same
	/// colour; it tints every cell and is passed to every placement check.
	/// </summary>
	private int idColor;
	/// <summary>
	/// Slot position given to CreateMoveForMe as the slide target; a tap puts the piece back here,
	/// undoing the lift from OnMouseDown.
	/// </summary>
	private Vector3 startPosition;
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the lifted piece and the pointer at press time, added back on every
	/// drag frame so the grab point stays fixed under the pointer.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// World position of the piece taken after the 70-unit lift, so the lift becomes part of
	/// offset.
	/// </summary>
	private Vector3 scanPos;
	private Vector3 curScreenPoint;
	private Vector3 curPosition;
	private Vector3 lastPosition;
	/// <summary>
	/// Looked up in Start two levels up the hierarchy; every placement check and the drop sound go
	/// through it.
	/// </summary>
	private GameControllerScript gameController;
	/// <summary>
	/// Per-frame displacement of the slide, computed in CreateMoveForMe as total distance divided
	/// by the frame count.
	/// </summary>
	private Vector3 StepMove;
	/// <summary>
	/// Screen position of the pointer at press, compared with the release position to tell a tap
	/// from a drag.
	/// </summary>
	private Vector3 startTouch;
	/// <summary>
	/// Frames of slide still to play; zero means the piece is at rest and LateUpdate leaves it
	/// alone.
	/// </summary>
	private int stepsLeft;
	/// <summary>
	/// Slot index of the piece; it sets the snap-back x as -170 + 170*idInArray (slot 0 gives -170,
	/// slot 2 gives 170) and is reported through GenerateTemplateBlocks.indexHide when the piece is
	/// placed.
	/// </summary>
	public int idInArray;
	/// <summary>
	/// Scratch reference reused for each child in the Start loop.
	/// </summary>
	private Image tempImg;
	/// <summary>
	/// Requires the piece to be a grandchild of the object carrying GameControllerScript and every
	/// child to carry an Image, since each child is read without a null check.
	/// </summary>
	void Start () {
		gameController = transform.parent.parent.GetComponent<GameControllerScript>();
		// The colour index is taken before any rotation can change idBlock.
		idColor = DataBlock.getIndexColor(idBlock);
		// Each child is one cell of the shape, so all cells get the shared circle sprite and the
		// same colour.
		for(int i = 0; i < transform.childCount; i++) {
			tempImg = transform.GetChild(i).GetComponent<Image>();
			tempImg.sprite = GameControllerScript.spriteForCircle;
			tempImg.color = DataBlock.getColor(idColor);
		}
	}

	/// <summary>
	/// The slide is counted in frames, not time, so how long it takes depends on the frame rate.
	/// When stepsLeft reaches zero, the block stops exactly where the summed steps put it.
	/// </summary>
	void LateUpdate() {
		// A zero or negative count skips the step, so a piece that was never given a slide stays
		// where it was put.
		if(stepsLeft > 0) {
			transform.localPosition += StepMove;
			stepsLeft--;
		}
	}

	/// <summary>
	/// Records the press point, then raises the piece 70 local units before measuring the offset,
	/// so the piece stays 70 units above the pointer for the whole drag.
	/// </summary>
	void OnMouseDown() {
		startTouch = Input.mousePosition;
		transform.localPosition += new Vector3(0,70);
		scanPos = transform.position;
		// The pointer is converted with a screen z of 0, and OnMouseDrag converts it the same way,
		// so the two conversions match and the offset cancels out.
		offset = scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y));
	}
	
	/// <summary>
	/// Each drag frame moves the piece to the pointer's world point plus the press offset.
	/// </summary>
	void OnMouseDrag() {
		curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y);
		curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
	}
	/// <summary>
	/// A release within 30 screen pixels of the press counts as a tap; a press at (100,200) and a
	/// release at (110,215) are about 18 pixels apart, so that is a tap.
	/// </summary>
	void OnMouseUp() {
		if(Vector3.Distance(Input.mousePosition,startTouch) < 30) {
			// The piece turns first and then returns to its slot, which also removes the press
			// lift and any small drag movement.
			TurnBlock();
			transform.localPosition = startPosition;
		}
		else {
			// The board index comes from CoreMatrix.getIndexOfBlock using the piece position and
			// the first cell's offset, so it depends on the child layout TurnBlock last set; the
			// current idBlock is passed so the check matches the displayed orientation.
			if(gameController.isAvailablePickDown(idBlock,CoreMatrix.getIndexOfBlock(transform.localPosition, transform.GetChild(0).localPosition),idColor,true)) {
				// Audio slot 2 plays only when the menu sound flag is on.
				if(MenuController.isSound) gameController.audiosInGame[2].Play();
				// The piece is moved off to (350,-350) before Destroy, which takes effect at the
				// end of the frame, so it is not seen in its slot for the rest of that frame.
				transform.localPosition = new Vector3(350,-350,0);
				// The counter of pieces waiting in slots drops by one, and indexHide records which
				// slot became empty.
				GenerateTemplateBlocks.countTempBlocks--;
				GenerateTemplateBlocks.indexHide = idInArray;
				Destroy(this.gameObject);
			}
			else {
				// A failed drop snaps to the slot computed from idInArray at y -230, not to
				// startPosition, and it keeps the current orientation.
				transform.localPosition = new Vector3(-170 + 170*idInArray,-230); 
			}
		}
	}

	/// <summary>
	/// Rotates the piece by advancing idBlock through its orientation cycle and rewriting the local
	/// offsets of the cells; cells are 34 units apart, and offsets of 17 or 51 centre shapes with
	/// an even width between cells. Two-orientation shapes toggle units 0 and 1, four-orientation
	/// shapes step 0 to 3 and then subtract 3, and shapes 5 and 6 pass ids between each other. Any
	/// tens value without a case, such as 16, leaves the piece unchanged. Cells a branch does not
	/// touch keep their earlier offset, so the layouts assume every turn starts from the layout the
	/// previous turn left.
	/// </summary>
	void TurnBlock() {
		switch(idBlock/10) {
			// Two cells: 20 turns into 21 with the cells at (0,17) and (0,-17), a vertical pair,
			// and 21 turns back into 20 with a horizontal pair at (-17,0) and (17,0).
			case 2:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(0f, 17f);
					transform.GetChild(1).localPosition = new Vector3(0f, -17f);
				}
				else {
					idBlock--;
					transform.GetChild(0).localPosition = new Vector3(-17f, 0f);
					transform.GetChild(1).localPosition = new Vector3(17f, 0f);
				}
				break;
			// Two cells one cell apart, laid out as a vertical or horizontal pair at offset 34.
			case 3:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(0f, 34f);
					transform.GetChild(1).localPosition = new Vector3(0f, -34f);
				}
				else {
					idBlock--;
					transform.GetChild(0).localPosition = new Vector3(-34f, 0f);
					transform.GetChild(1).localPosition = new Vector3(34f, 0f);
				}
				break;

			// Two cells along one diagonal or the other.
			case 4:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(34f, 34f);
					transform.GetChild(1).localPosition = new Vector3(-34f, -34f);
				}
				else {
					idBlock--;
					transform.GetChild(0).localPosition = new Vector3(-34f, 34f);
					transform.GetChild(1).localPosition = new Vector3(34f, -34f);
				}
				break;

			// Shapes 5 and 6 form one four-step cycle of three-cell corners: 50 goes to 60, 60 to
			// 51, 51 to 61 and 61 back to 50; ids 50 and 51 are reached only through the case-6
			// branches.
			case 5:
				if(idBlock%10 == 0)
				{
					idBlock = 60;
					transform.GetChild(0).localPosition = new Vector3(-17f, 17f);
					transform.GetChild(1).localPosition = new Vector3(-17f, -17f);
					transform.GetChild(2).localPosition = new Vector3(17f, -17f);
				}
				else {
					idBlock = 61;
					transform.GetChild(0).localPosition = new Vector3(-17f, 17f);
					transform.GetChild(1).localPosition = new Vector3(17f, 17f);
					transform.GetChild(2).localPosition = new Vector3(17f, -17f);
				}
				break;

			// Second half of the shared cycle; each branch sets all three cells, so the layout
			// holds whatever the previous state was.
			case 6:
				if(idBlock%10 == 0)
				{
					idBlock = 51;
					transform.GetChild(0).localPosition = new Vector3(17f, 17f);
					transform.GetChild(1).localPosition = new Vector3(-17f, 17f);
					transform.GetChild(2).localPosition = new Vector3(-17f, -17f);
				}
				else {
					idBlock = 50;
					transform.GetChild(0).localPosition = new Vector3(17f, 17f);
					transform.GetChild(1).localPosition = new Vector3(17f, -17f);
					transform.GetChild(2).localPosition = new Vector3(-17f, -17f);
				}
				break;

			// Child 1 is never moved and stays as the middle cell, while children 0 and 2 swap
			// between vertical and horizontal around it.
			case 7:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(34f, 0f);
					transform.GetChild(2).localPosition = new Vector3(-34f, 0f);
				}
				else {
					idBlock--;
					transform.GetChild(0).localPosition = new Vector3(0f, 34f);
					transform.GetChild(2).localPosition = new Vector3(0f, -34f);
				}
				break;

			// Four-cell shape with two orientations; units 0 moves to 1 and any other units value
			// moves down by one.
			case 8:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(-17f, 34f);
					transform.GetChild(1).localPosition = new Vector3(-17f, 0f);
					transform.GetChild(2).localPosition = new Vector3(17f, 0f);
					transform.GetChild(3).localPosition = new Vector3(17f, -34f);
				}
				else {
					idBlock--;
					transform.GetChild(0).localPosition = new Vector3(34f, 17f);
					transform.GetChild(1).localPosition = new Vector3(0f, 17f);
					transform.GetChild(2).localPosition = new Vector3(0f, -17f);
					transform.GetChild(3).localPosition = new Vector3(-34f, -17f);

				}
				break;

			case 9:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(17f, 34f);
					transform.GetChild(1).localPosition = new Vector3(17f, 0f);
					transform.GetChild(2).localPosition = new Vector3(-17f, 0f);
					transform.GetChild(3).localPosition = new Vector3(-17f, -34f);
				}
				else {
					idBlock--;
					transform.GetChild(0).localPosition = new Vector3(-34f, 17f);
					transform.GetChild(1).localPosition = new Vector3(0f, 17f);
					transform.GetChild(2).localPosition = new Vector3(0f, -17f);
					transform.GetChild(3).localPosition = new Vector3(34f, -17f);
				}
				break;
			// Four cells in two pairs, each pair spanning two cells apart, arranged either as two
			// rows or as two columns.
			case 10:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(17f, 34f);
					transform.GetChild(1).localPosition = new Vector3(-17f, 34f);
					transform.GetChild(2).localPosition = new Vector3(17f, -34f);
					transform.GetChild(3).localPosition = new Vector3(-17f, -34f);
				}
				else {
					idBlock--;
					transform.GetChild(0).localPosition = new Vector3(-34f, 17f);
					transform.GetChild(1).localPosition = new Vector3(-34f, -17f);
					transform.GetChild(2).localPosition = new Vector3(34f, 17f);
					transform.GetChild(3).localPosition = new Vector3(34f, -17f);
				}
				break;
			// Four-cell shape along a diagonal; its cells mirror those in case 12.
			case 11:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(34f, 34f);
					transform.GetChild(1).localPosition = new Vector3(0f, 34f);
					transform.GetChild(2).localPosition = new Vector3(0f, -34f);
					transform.GetChild(3).localPosition = new Vector3(-34f, -34f);
				}
				else {
					idBlock--;
					transform.GetChild(0).localPosition = new Vector3(-34f, 34f);
					transform.GetChild(1).localPosition = new Vector3(-34f, 0f);
					transform.GetChild(2).localPosition = new Vector3(34f, 0f);
					transform.GetChild(3).localPosition = new Vector3(34f, -34f);
				}
				break;
			// Mirror of case 11; child 0's x is written as an integer literal, which converts to
			// the same float.
			case 12:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(-34, 34f);
					transform.GetChild(1).localPosition = new Vector3(0f, 34f);
					transform.GetChild(2).localPosition = new Vector3(0f, -34f);
					transform.GetChild(3).localPosition = new Vector3(34f, -34f);
				}
				else {
					idBlock--;
					transform.GetChild(0).localPosition = new Vector3(34f, 34f);
					transform.GetChild(1).localPosition = new Vector3(34f, 0f);
					transform.GetChild(2).localPosition = new Vector3(-34f, 0f);
					transform.GetChild(3).localPosition = new Vector3(-34f, -34f);
				}
				break;
			// Each turn moves only one cell, so the result is correct only when the other cells
			// sit where the previous step left them: 130 moves child 1, 131 moves child 3 and 132
			// moves child 2. Any other id, including 133, resets to 130 and rewrites children 1 to
			// 3; child 0 is never moved.
			case 13:
				if(idBlock == 130)
				{
					idBlock++;
					transform.GetChild(1).localPosition = new Vector3(0f, -34f);
				}
				else if(idBlock == 131) {
					idBlock++;
					transform.GetChild(3).localPosition = new Vector3(-34f, 0);
				}
				else if(idBlock == 132) {
					idBlock++;
					transform.GetChild(2).localPosition = new Vector3(0, 34);
				}
				else {
					idBlock = 130;
					transform.GetChild(1).localPosition = new Vector3(-34, 0f);
					transform.GetChild(2).localPosition = new Vector3(34, 0f);
					transform.GetChild(3).localPosition = new Vector3(0f, 34f);
				}
				break;
			// Four orientations that keep child 1 fixed and rewrite children 0, 2 and 3 on every
			// turn, so each state is complete on its own.
			case 14:
				if(idBlock == 140)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(0, 34f);
					transform.GetChild(2).localPosition = new Vector3(0, -34f);
					transform.GetChild(3).localPosition = new Vector3(34, -34f);
				}
				else if(idBlock == 141) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(34, 0);
					transform.GetChild(2).localPosition = new Vector3(-34, 0);
					transform.GetChild(3).localPosition = new Vector3(-34, -34);
				}
				else if(idBlock == 142) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(0, -34);
					transform.GetChild(2).localPosition = new Vector3(0, 34);
					transform.GetChild(3).localPosition = new Vector3(-34, 34);
				}
				else {
					idBlock = 140;
					transform.GetChild(0).localPosition = new Vector3(-34, 0f);
					transform.GetChild(2).localPosition = new Vector3(34, 0f);
					transform.GetChild(3).localPosition = new Vector3(34, 34f);
				}
				break;
			// Four orientations that keep child 0 fixed and rewrite children 1 to 3 each time.
			case 15:
				if(idBlock == 150)
				{
					idBlock++;
					transform.GetChild(1).localPosition = new Vector3(34f, 34f);
					transform.GetChild(2).localPosition = new Vector3(0, 34f);
					transform.GetChild(3).localPosition = new Vector3(0, -34f);
				}
				else if(idBlock == 151) {
					idBlock++;
					transform.GetChild(1).localPosition = new Vector3(34, -34);
					transform.GetChild(2).localPosition = new Vector3(34, 0);
					transform.GetChild(3).localPosition = new Vector3(-34, 0);
				}
				else if(idBlock == 152) {
					idBlock++;
					transform.GetChild(1).localPosition = new Vector3(-34, -34);
					transform.GetChild(2).localPosition = new Vector3(0, -34);
					transform.GetChild(3).localPosition = new Vector3(0, 34);
				}
				else {
					idBlock = 150;
					transform.GetChild(1).localPosition = new Vector3(-34, 34f);
					transform.GetChild(2).localPosition = new Vector3(-34, 0f);
					transform.GetChild(3).localPosition = new Vector3(34, 0f);
				}
				break;
			// Straight line of four cells at offsets ±17 and ±51: units 0 turns into horizontal
			// 171, and 171 turns back into vertical 170.
			case 17:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(51f, 0);
					transform.GetChild(1).localPosition = new Vector3(17, 0);
					transform.GetChild(2).localPosition = new Vector3(-17, 0);
					transform.GetChild(3).localPosition = new Vector3(-51, 0);
				}
				else {
					idBlock--;
					transform.GetChild(0).localPosition = new Vector3(0, 51f);
					transform.GetChild(1).localPosition = new Vector3(0, 17);
					transform.GetChild(2).localPosition = new Vector3(0, -17);
					transform.GetChild(3).localPosition = new Vector3(0, -51);
				}
				break;
			// Five-cell shape with four orientations; the last branch subtracts 3, so 183 returns
			// to 180, and any units value other than 0, 1 or 2 is treated as 3.
			case 18:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(17f, 51);
					transform.GetChild(1).localPosition = new Vector3(17, 17);
					transform.GetChild(2).localPosition = new Vector3(17, -17);
					transform.GetChild(3).localPosition = new Vector3(-17, -17);
					transform.GetChild(4).localPosition = new Vector3(-17, -51);
				}
				else if(idBlock%10 == 1) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(51, -17);
					transform.GetChild(1).localPosition = new Vector3(17, -17);
					transform.GetChild(2).localPosition = new Vector3(-17, -17);
					transform.GetChild(3).localPosition = new Vector3(-17, 17);
					transform.GetChild(4).localPosition = new Vector3(-51, 17);
				}
				else if(idBlock%10 == 2) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(-17, -51);
					transform.GetChild(1).localPosition = new Vector3(-17, -17);
					transform.GetChild(2).localPosition = new Vector3(-17, 17);
					transform.GetChild(3).localPosition = new Vector3(17, 17);
					transform.GetChild(4).localPosition = new Vector3(17, 51);
				}
				else {
					idBlock-=3;
					transform.GetChild(0).localPosition = new Vector3(-51, 17);
					transform.GetChild(1).localPosition = new Vector3(-17, 17);
					transform.GetChild(2).localPosition = new Vector3(17, 17);
					transform.GetChild(3).localPosition = new Vector3(17, -17);
					transform.GetChild(4).localPosition = new Vector3(51, -17);
				}
				break;
			// Mirror of case 18, with the same 0-1-2-3 cycle and the same subtract-3 wrap.
			case 19:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(-17f, 51);
					transform.GetChild(1).localPosition = new Vector3(-17, 17);
					transform.GetChild(2).localPosition = new Vector3(-17, -17);
					transform.GetChild(3).localPosition = new Vector3(17, -17);
					transform.GetChild(4).localPosition = new Vector3(17, -51);
				}
				else if(idBlock%10 == 1) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(51, 17);
					transform.GetChild(1).localPosition = new Vector3(17, 17);
					transform.GetChild(2).localPosition = new Vector3(-17, 17);
					transform.GetChild(3).localPosition = new Vector3(-17, -17);
					transform.GetChild(4).localPosition = new Vector3(-51, -17);
				}
				else if(idBlock%10 == 2) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(17, -51);
					transform.GetChild(1).localPosition = new Vector3(17, -17);
					transform.GetChild(2).localPosition = new Vector3(17, 17);
					transform.GetChild(3).localPosition = new Vector3(-17, 17);
					transform.GetChild(4).localPosition = new Vector3(-17, 51);
				}
				else {
					idBlock-=3;
					transform.GetChild(0).localPosition = new Vector3(-51, -17);
					transform.GetChild(1).localPosition = new Vector3(-17, -17);
					transform.GetChild(2).localPosition = new Vector3(17, -17);
					transform.GetChild(3).localPosition = new Vector3(17, 17);
					transform.GetChild(4).localPosition = new Vector3(51, 17);
				}
				break;
			// Child 2 is never moved and stays the centre of this five-cell shape, while the other
			// four cells rotate around it.
			case 20:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(34f, 34);
					transform.GetChild(1).localPosition = new Vector3(34, 0);
					transform.GetChild(3).localPosition = new Vector3(-34, 0);
					transform.GetChild(4).localPosition = new Vector3(-34, -34);
				}
				else {
					idBlock--;
					transform.GetChild(0).localPosition = new Vector3(-34, 34);
					transform.GetChild(1).localPosition = new Vector3(0, 34);
					transform.GetChild(3).localPosition = new Vector3(0, -34);
					transform.GetChild(4).localPosition = new Vector3(34, -34);
				}
				break;
			// Same fixed centre child 2 as case 20, with the outer cells placed the other way
			// round.
			case 21:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(34f, -34);
					transform.GetChild(1).localPosition = new Vector3(34, 0);
					transform.GetChild(3).localPosition = new Vector3(-34, 0);
					transform.GetChild(4).localPosition = new Vector3(-34, 34);
				}
				else {
					idBlock--;
					transform.GetChild(0).localPosition = new Vector3(34, 34);
					transform.GetChild(1).localPosition = new Vector3(0, 34);
					transform.GetChild(3).localPosition = new Vector3(0, -34);
					transform.GetChild(4).localPosition = new Vector3(-34, -34);
				}
				break;
			// Five cells in a three-wide block with one cell missing, cycling through four
			// orientations that rewrite all five cells each time.
			case 22:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(0, 17);
					transform.GetChild(1).localPosition = new Vector3(-34, 17);
					transform.GetChild(2).localPosition = new Vector3(34, 17);
					transform.GetChild(3).localPosition = new Vector3(-34, -17);
					transform.GetChild(4).localPosition = new Vector3(34, -17);
				}
				else if(idBlock%10 == 1) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(17, 0);
					transform.GetChild(1).localPosition = new Vector3(17, 34);
					transform.GetChild(2).localPosition = new Vector3(17, -34);
					transform.GetChild(3).localPosition = new Vector3(-17, 34);
					transform.GetChild(4).localPosition = new Vector3(-17, -34);
				}
				else if(idBlock%10 == 2) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(0, -17);
					transform.GetChild(1).localPosition = new Vector3(34, -17);
					transform.GetChild(2).localPosition = new Vector3(-34, -17);
					transform.GetChild(3).localPosition = new Vector3(34, 17);
					transform.GetChild(4).localPosition = new Vector3(-34, 17);
				}
				else {
					idBlock-=3;
					transform.GetChild(0).localPosition = new Vector3(-17, 0);
					transform.GetChild(1).localPosition = new Vector3(-17, 34);
					transform.GetChild(2).localPosition = new Vector3(-17, -34);
					transform.GetChild(3).localPosition = new Vector3(17, 34);
					transform.GetChild(4).localPosition = new Vector3(17, -34);
				}
				break;
			// All five cells are rewritten on every turn, so no state depends on the one before
			// it.
			case 23:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(-34, 17);
					transform.GetChild(1).localPosition = new Vector3(0, 17);
					transform.GetChild(2).localPosition = new Vector3(0, -17);
					transform.GetChild(3).localPosition = new Vector3(34, 17);
					transform.GetChild(4).localPosition = new Vector3(34, -17);
				}
				else if(idBlock%10 == 1) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(17, 34);
					transform.GetChild(1).localPosition = new Vector3(17, 0);
					transform.GetChild(2).localPosition = new Vector3(-17, 0);
					transform.GetChild(3).localPosition = new Vector3(17, -34);
					transform.GetChild(4).localPosition = new Vector3(-17, -34);
				}
				else if(idBlock%10 == 2) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(34, -17);
					transform.GetChild(1).localPosition = new Vector3(0, -17);
					transform.GetChild(2).localPosition = new Vector3(0, 17);
					transform.GetChild(3).localPosition = new Vector3(-34, -17);
					transform.GetChild(4).localPosition = new Vector3(-34, 17);
				}
				else {
					idBlock-=3;
					transform.GetChild(0).localPosition = new Vector3(-17, -34);
					transform.GetChild(1).localPosition = new Vector3(-17, 0);
					transform.GetChild(2).localPosition = new Vector3(17, 0);
					transform.GetChild(3).localPosition = new Vector3(-17, 34);
					transform.GetChild(4).localPosition = new Vector3(17, 34);
				}
				break;
			// Shares the layouts of case 23 except for children 0 and 1, so the two shapes differ
			// by one cell.
			case 24:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(-34, -17);
					transform.GetChild(1).localPosition = new Vector3(0, 17);
					transform.GetChild(2).localPosition = new Vector3(0, -17);
					transform.GetChild(3).localPosition = new Vector3(34, 17);
					transform.GetChild(4).localPosition = new Vector3(34, -17);
				}
				else if(idBlock%10 == 1) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(-17, 34);
					transform.GetChild(1).localPosition = new Vector3(17, 0);
					transform.GetChild(2).localPosition = new Vector3(-17, 0);
					transform.GetChild(3).localPosition = new Vector3(17, -34);
					transform.GetChild(4).localPosition = new Vector3(-17, -34);
				}
				else if(idBlock%10 == 2) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(34, 17);
					transform.GetChild(1).localPosition = new Vector3(0, -17);
					transform.GetChild(2).localPosition = new Vector3(0, 17);
					transform.GetChild(3).localPosition = new Vector3(-34, -17);
					transform.GetChild(4).localPosition = new Vector3(-34, 17);
				}
				else {
					idBlock-=3;
					transform.GetChild(0).localPosition = new Vector3(17, -34);
					transform.GetChild(1).localPosition = new Vector3(-17, 0);
					transform.GetChild(2).localPosition = new Vector3(17, 0);
					transform.GetChild(3).localPosition = new Vector3(-17, 34);
					transform.GetChild(4).localPosition = new Vector3(17, 34);
				}
				break;
			// Child 3 is never moved, so it is the fixed centre while the other four cells swing
			// around it.
			case 25:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(34f, 34);
					transform.GetChild(1).localPosition = new Vector3(34, 0);
					transform.GetChild(2).localPosition = new Vector3(34, -34);
					transform.GetChild(4).localPosition = new Vector3(-34, 0);
				}
				else if(idBlock%10 == 1) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(34, -34);
					transform.GetChild(1).localPosition = new Vector3(0, -34);
					transform.GetChild(2).localPosition = new Vector3(-34, -34);
					transform.GetChild(4).localPosition = new Vector3(0, 34);
				}
				else if(idBlock%10 == 2) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(-34, -34);
					transform.GetChild(1).localPosition = new Vector3(-34, 0);
					transform.GetChild(2).localPosition = new Vector3(-34, 34);
					transform.GetChild(4).localPosition = new Vector3(34, 0);
				}
				else {
					idBlock-=3;
					transform.GetChild(0).localPosition = new Vector3(-34, 34);
					transform.GetChild(1).localPosition = new Vector3(0, 34);
					transform.GetChild(2).localPosition = new Vector3(34, 34);
					transform.GetChild(4).localPosition = new Vector3(0, -34);
				}
				break;
			// All five cells are rewritten on every turn; child 2 moves next to the centre along
			// with the corners.
			case 26:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(34f, 34);
					transform.GetChild(1).localPosition = new Vector3(0, 34);
					transform.GetChild(2).localPosition = new Vector3(34, 0);
					transform.GetChild(3).localPosition = new Vector3(-34, 34);
					transform.GetChild(4).localPosition = new Vector3(34, -34);
				}
				else if(idBlock%10 == 1) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(34, -34);
					transform.GetChild(1).localPosition = new Vector3(34, 0);
					transform.GetChild(2).localPosition = new Vector3(0, -34);
					transform.GetChild(3).localPosition = new Vector3(34, 34);
					transform.GetChild(4).localPosition = new Vector3(-34, -34);
				}
				else if(idBlock%10 == 2) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(-34, -34);
					transform.GetChild(1).localPosition = new Vector3(0, -34);
					transform.GetChild(2).localPosition = new Vector3(-34, 0);
					transform.GetChild(3).localPosition = new Vector3(34, -34);
					transform.GetChild(4).localPosition = new Vector3(-34, 34);
				}
				else {
					idBlock-=3;
					transform.GetChild(0).localPosition = new Vector3(-34, 34);
					transform.GetChild(1).localPosition = new Vector3(0, 34);
					transform.GetChild(2).localPosition = new Vector3(-34, 0);
					transform.GetChild(3).localPosition = new Vector3(34, 34);
					transform.GetChild(4).localPosition = new Vector3(-34, -34);
				}
				break;
			// Straight line of five cells, two cells out on each side at offset 68; child 2 stays
			// in the middle.
			case 27:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(0, 68);
					transform.GetChild(1).localPosition = new Vector3(0, 34);
					transform.GetChild(3).localPosition = new Vector3(0, -34);
					transform.GetChild(4).localPosition = new Vector3(0, -68);
				}
				else {
					idBlock--;
					transform.GetChild(0).localPosition = new Vector3(-68, 0);
					transform.GetChild(1).localPosition = new Vector3(-34, 0);
					transform.GetChild(3).localPosition = new Vector3(34, 0);
					transform.GetChild(4).localPosition = new Vector3(68, 0);
				}
				break;
			// Five cells forming a line of four with a fifth at one end, cycling through four
			// orientations with the subtract-3 wrap.
			case 28:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(17, 51);
					transform.GetChild(1).localPosition = new Vector3(17, 17);
					transform.GetChild(2).localPosition = new Vector3(17, -17);
					transform.GetChild(3).localPosition = new Vector3(17, -51);
					transform.GetChild(4).localPosition = new Vector3(-17, -51);
				}
				else if(idBlock%10 == 1) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(51, -17);
					transform.GetChild(1).localPosition = new Vector3(17, -17);
					transform.GetChild(2).localPosition = new Vector3(-17, -17);
					transform.GetChild(3).localPosition = new Vector3(-51, -17);
					transform.GetChild(4).localPosition = new Vector3(-51, 17);
				}
				else if(idBlock%10 == 2) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(-17, -51);
					transform.GetChild(1).localPosition = new Vector3(-17, -17);
					transform.GetChild(2).localPosition = new Vector3(-17, 17);
					transform.GetChild(3).localPosition = new Vector3(-17, 51);
					transform.GetChild(4).localPosition = new Vector3(17, 51);
				}
				else {
					idBlock-=3;
					transform.GetChild(0).localPosition = new Vector3(-51, 17);
					transform.GetChild(1).localPosition = new Vector3(-17, 17);
					transform.GetChild(2).localPosition = new Vector3(17, 17);
					transform.GetChild(3).localPosition = new Vector3(51, 17);
					transform.GetChild(4).localPosition = new Vector3(51, -17);
				}
				break;
			// Mirror of case 28, with the fifth cell on the other side of the line.
			case 29:
				if(idBlock%10 == 0)
				{
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(-17, 51);
					transform.GetChild(1).localPosition = new Vector3(-17, 17);
					transform.GetChild(2).localPosition = new Vector3(-17, -17);
					transform.GetChild(3).localPosition = new Vector3(-17, -51);
					transform.GetChild(4).localPosition = new Vector3(17, -51);
				}
				else if(idBlock%10 == 1) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(51, 17);
					transform.GetChild(1).localPosition = new Vector3(17, 17);
					transform.GetChild(2).localPosition = new Vector3(-17, 17);
					transform.GetChild(3).localPosition = new Vector3(-51, 17);
					transform.GetChild(4).localPosition = new Vector3(-51, -17);
				}
				else if(idBlock%10 == 2) {
					idBlock++;
					transform.GetChild(0).localPosition = new Vector3(17, -51);
					transform.GetChild(1).localPosition = new Vector3(17, -17);
					transform.GetChild(2).localPosition = new Vector3(17, 17);
					transform.GetChild(3).localPosition = new Vector3(17, 51);
					transform.GetChild(4).localPosition = new Vector3(-17, 51);
				}
				else {
					idBlock-=3;
					transform.GetChild(0).localPosition = new Vector3(-51, -17);
					transform.GetChild(1).localPosition = new Vector3(-17, -17);
					transform.GetChild(2).localPosition = new Vector3(17, -17);
					transform.GetChild(3).localPosition = new Vector3(51, -17);
					transform.GetChild(4).localPosition = new Vector3(51, 17);
				}
				break;
		}
	}

	/// <summary>
	/// Places the piece at the spawn point (350,-230) and sets up a slide to target over the given
	/// number of frames; step must be positive. For example, target (-170,-230) with step 20 gives
	/// StepMove (-26,0), which reaches -170 after 20 LateUpdates.
	/// </summary>
	public void CreateMoveForMe(Vector3 target, int step, int idinarray) {
		transform.localPosition = new Vector3(350,-230);
		// Kept as the tap return point, so it must be the slot position and not the spawn point.
		startPosition = target;
		stepsLeft = step;
		// Computed after the spawn position is set, so the division measures from the spawn point
		// and not from wherever the piece was before.
		StepMove = (target - transform.localPosition)/step;
		idInArray = idinarray;
	}

	/// <summary>
	/// Counts this block at most once toward GenerateTemplateBlocks.countAvailablePosi. It tries
	/// the four orientation ids idBlockOrigin to idBlockOrigin+3 at each of the 100 board indices,
	/// and for shapes 5 and 6 also the other shape's two ids, stops at the first fit, and leaves
	/// the counter untouched if nothing fits anywhere.
	/// </summary>
	public void checkAvailabe() {
		// Integer division drops the orientation digit, so 183 and 181 both give origin 180.
		int idBlockOrigin = idBlock/10*10;
		// Board indices 0 to 99 are tried in order. For shapes 5 and 6, 110-origin and 111-origin
		// give the partner ids: origin 50 tries 60 and 61, and origin 60 tries 50 and 51.
		for(int i = 0; i < 100; i++) {
			// Passes false where OnMouseUp passes true, so this check uses the controller's other
			// mode for the same fit test.
			if(gameController.isAvailablePickDown(idBlockOrigin,i,idColor,false)) { GenerateTemplateBlocks.countAvailablePosi++; return; }
			if(gameController.isAvailablePickDown(idBlockOrigin+1,i,idColor,false)) { GenerateTemplateBlocks.countAvailablePosi++; return; }
			if(gameController.isAvailablePickDown(idBlockOrigin+2,i,idColor,false)) { GenerateTemplateBlocks.countAvailablePosi++; return; }
			if(gameController.isAvailablePickDown(idBlockOrigin+3,i,idColor,false)) { GenerateTemplateBlocks.countAvailablePosi++; return; }
			// Shapes 5 and 6 share one rotation cycle, so 50 and 51 also turn into 60 and 61.
			if((idBlockOrigin == 50 || idBlockOrigin == 60) && (gameController.isAvailablePickDown(110-idBlockOrigin,i,idColor,false)
				|| gameController.isAvailablePickDown(111-idBlockOrigin,i,idColor,false))) { GenerateTemplateBlocks.countAvailablePosi++; return; }
		}
	}
}
