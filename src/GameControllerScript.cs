/*
 * Runs one round of a puzzle on a 10-by-10 board. It loads the board from a saved game or an XML
 * map, tests and places shapes, queues each row or column that fills up, and clears those lines
 * over 30 frames while adding score. Cells live in datainBlocks in row-major order (index = row *
 * 10 + column). Shapes are placed through isAvailablePickDown, which calls setCell to write the
 * cell, repaint it through tempCore and queue finished lines in completeLines. LateUpdate empties
 * that queue, runs the countdown in timed mode and raises the end panel. Update and the pause
 * buttons move between playing, paused and ended through the static flags isPauseGame and
 * isEndGame, and btn_Home_Pause saves the round before going back to scene 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using UnityEngine.UI;
using Assets.Scripts.GamePlay;

/// <summary>
/// As a MonoBehaviour, Unity calls its Start once and its Update and LateUpdate every frame.
/// Several fields below are static, so their values survive a scene load and can be read without a
/// reference to this component.
/// </summary>
public class GameControllerScript : MonoBehaviour {
	/// <summary>
	/// When true, ReadDataMap ignores both the saved game and the map files and fills the board
	/// with default CellInMap objects.
	/// </summary>
	private bool isTest = false;
	/// <summary>
	/// The board holds 100 cells in row-major order, so index 47 is row 4, column 7. Each cell has
	/// isOpen, which says whether it is part of the playable area, and value, where 0 means empty
	/// and any other value is the colour written by setCell. Closed cells count as filled in every
	/// line check.
	/// </summary>
	private CellInMap[] datainBlocks = new CellInMap[100];
	/// <summary>
	/// Static, so a level chosen before this scene loads is still set here. ReadDataMap turns 0
	/// into 3 and uses the level to pick the resource XMLFiles/Maps/Map{Level}.
	/// </summary>
	public static int Level;
	/// <summary>
	/// Set when the timer drops below zero or when F1 is pressed. While it is true, LateUpdate only
	/// shows panelOver and skips clearing, timing and the score label. CreateGame sets it back to
	/// false.
	/// </summary>
	public static bool isEndGame;
	/// <summary>
	/// Set by PauseGame and cleared by btn_Resume_Pause and btn_Home_Pause. In this class it stops
	/// the countdown and changes what Escape does. The clearing animation in LateUpdate does not
	/// test it.
	/// </summary>
	public static bool isPauseGame;
	/// <summary>
	/// A float because the clearing bonuses are fractional. The label truncates it with (int), so
	/// 12.5 shows as 12. CreateGame resets it and a saved game restores it.
	/// </summary>
	public static float Score;

	/// <summary>
	/// Frame counter for the clearing animation, where 30 means no sequence is running. LateUpdate
	/// counts it down to 0, runs one clearing step at each multiple of 3, and then resets it to 30.
	/// btn_Home_Pause reads it to find the current step.
	/// </summary>
	private int clearFrames = 30;
	/// <summary>
	/// Lines waiting to be cleared. Values 0..9 are columns and values 10..19 are rows (row + 10).
	/// The first countInClear of them are the lines of the running clearing sequence, and they
	/// leave the list once it ends. Lines queued meanwhile wait for the next sequence.
	/// </summary>
	private List<int> completeLines = new List<int>();
	/// <summary>
	/// The number of entries at the front of completeLines that belong to the running sequence,
	/// fixed when clearFrames is 30. It also picks the combo bonus, so three lines cleared together
	/// use bonusComplete[3] for every cell.
	/// </summary>
	private int countInClear;
	/// <summary>
	/// Points for each cleared cell, indexed by that cell's value. An emptied cell (value 0) scores
	/// nothing and value 3 scores 14. With six entries, the values that reach it must be 0 to 5.
	/// </summary>
	private int[] scoreInCells = {0,8,12,14,14,16};

	/// <summary>
	/// Combo bonus indexed by countInClear. Each cell scores scoreInCells[value] * (1 + bonus).
	/// Zero or one line gives no bonus and two give 0.5. From there each extra line adds a larger
	/// step: 3 lines give 1, 4 give 2, 5 give 3.5, 6 give 5.5, and so on up to 18.5 for 10. The
	/// array has 11 entries, covering counts 0 to 10.
	/// </summary>
	private float[] bonusComplete = {0, 
		0, 
		0.5f, 
		1f, 
		1f+1f,
		1f+1f+1.5f,
		1f+1f+1.5f+2f,
		1f+1f+1.5f+2f+2.5f,
		1f+1f+1.5f+2f+2.5f+3f,
		1f+1f+1.5f+2f+2.5f+3f+3.5f,
		1f+1f+1.5f+2f+2.5f+3f+3.5f+4f};
	/// <summary>
	/// Seconds left in timed mode. LateUpdate subtracts Time.deltaTime while the game is not paused
	/// and ends the round once the value goes below 0. CreateGame sets it to 90 and a saved game
	/// overwrites it.
	/// </summary>
	public float timeGame = 90;
	/// <summary>
	/// The board view. setColor paints a cell for a value, and setComplete is called on each cell
	/// as the animation clears it.
	/// </summary>
	public CoreMatrix tempCore;
	/// <summary>
	/// Score label, refreshed every frame that the round is still running.
	/// </summary>
	public Text txt_Score;
	/// <summary>
	/// Countdown label, hidden by CreateGame when the round is not timed.
	/// </summary>
	public Text txt_Timer;
	/// <summary>
	/// Empty at the start of a round; it shows "High Score" once Score passes the stored best.
	/// </summary>
	public Text txt_HighScore;
	/// <summary>
	/// Game-over panel. LateUpdate activates it once and uses activeSelf so the end sound is not
	/// restarted every frame.
	/// </summary>
	public GameObject panelOver;

	/// <summary>
	/// Pause panel, shown by PauseGame and hidden by btn_Resume_Pause.
	/// </summary>
	public GameObject panelPause;
	/// <summary>
	/// Scratch board index used by the clearing step in LateUpdate and in btn_Home_Pause. It
	/// carries nothing from one frame to the next.
	/// </summary>
	private int tempIndex;
	/// <summary>
	/// Loaded in Start from the Resources path Images/gamePlay/Ellipse. It is static, so it can be
	/// read without a reference to this component.
	/// </summary>
	public static Sprite spriteForCircle;
	/// <summary>
	/// Clips by slot: 0 is the in-game music, 1 the button sound for Escape and the pause buttons,
	/// and 3 the end-of-game sound. The array therefore needs at least four entries.
	/// </summary>
	public AudioSource[] audiosInGame;
	/// <summary>
	/// Shape ids of the three tray slots, indexed by each BlockScript's idInArray. Only PauseGame
	/// writes it, and btn_Home_Pause passes it to SaveMap.SaveData.
	/// </summary>
	private int[] idBlocks = new int[3];
	/// <summary>
	/// Best score for the current mode, read from PlayerPrefs in CreateGame. This class only
	/// compares against it and never writes it.
	/// </summary>
	private int tempMaxScore;

	/// <summary>
	/// Promo image on the pause panel. idAd picks which of imgAds it shows and which link
	/// btn_Ad_Pause opens.
	/// </summary>
	public Image imgAd;
	public Sprite[] imgAds;
	private int idAd;
	/// <summary>
	/// Starts the music if it is enabled and destroys any object tagged MenuSound that is still
	/// alive, after a null check, because FindGameObjectWithTag returns null when no object has the
	/// tag. It then loads the shared circle sprite and builds the round.
	/// </summary>
	void Start () {
		if (MenuController.isMusic) {
			audiosInGame[0].Play();
		}
		if (GameObject.FindGameObjectWithTag("MenuSound") != null) {
			Destroy (GameObject.FindGameObjectWithTag("MenuSound"));
		}
		spriteForCircle = Resources.Load<Sprite>("Images/gamePlay/Ellipse");
		CreateGame ();
	}
	/// <summary>
	/// Resets the round and loads the board. The high-score key depends on the mode:
	/// "HighestScore_time" when timed, "HighestScore_custom" otherwise, and 0 when nothing is
	/// stored. In untimed mode the timer label is hidden; timeGame is still reset but never counted
	/// down. ReadDataMap runs after the resets so that a saved game can overwrite Score and
	/// timeGame.
	/// </summary>
	public void CreateGame(){
		txt_HighScore.text = string.Empty;
		tempMaxScore = PlayerPrefs.GetInt("HighestScore_" +(MenuController.isUsingTime? "time":"custom"),0);
		isEndGame = false;
		Score = 0;
		timeGame = 90;
		if (!MenuController.isUsingTime) {
			txt_Timer.gameObject.SetActive(false);
		}
		ReadDataMap ();
		// Logged after ReadDataMap because that call can replace Level, with 3 when it was 0 or
		// with the saved level.
		GoogleAnalytics.instance.LogScreen ("Level " + Level);
	}
	/// <summary>
	/// Reads keys every frame. Escape plays the click sound, then returns to scene 0 if the round
	/// is over, resumes if the game is paused, and pauses otherwise. The Android back button also
	/// arrives as KeyCode.Escape.
	/// </summary>
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (MenuController.isSound){
				audiosInGame[1].Play();
			}
			if (isEndGame){
				// Nothing is saved on this path; in this class only btn_Home_Pause stores a round.
				Application.LoadLevel(0);
			}
			else if (isPauseGame){
				btn_Resume_Pause();
			}
			else{
				PauseGame();
			}
		}
		// F1 ends the round at once. Because LateUpdate runs after Update, the game-over panel
		// appears on the same frame.
		if (Input.GetKeyDown (KeyCode.F1)) {
			isEndGame = true;
		}
	}
	/// <summary>
	/// Runs after every Update. When the round is over it only raises the end panel. Otherwise it
	/// advances the line clearing, the countdown and the labels.
	/// </summary>
	void LateUpdate(){
		if (isEndGame) {
			// activeSelf changes from false to true only once, so the music stops and the end
			// sound starts only on the first ended frame.
			if (!panelOver.activeSelf) {
				if (MenuController.isMusic) {
					audiosInGame[0].Stop();
					audiosInGame[3].Play();
				}
				panelOver.SetActive (true);
			}
		} else {
			// Clears queued lines as an animation. clearFrames starts at 30 and drops by one each
			// frame. Every third frame, one cell of each queued line is cleared, which gives 10
			// steps.
			if (completeLines.Count>0)
			{
				// The size of the sequence is fixed on its first frame. Lines queued while it runs
				// sit after the first countInClear entries and wait for the next sequence, and the
				// bonus stays the same for all ten steps.
				if (clearFrames == 30)
					countInClear = completeLines.Count;
				clearFrames --;
				if (clearFrames % 3 ==0)
				{
					// Each step touches one cell of every line in the sequence, so three lines
					// cleared together lose three cells every third frame.
					for(int i=0;i<countInClear;i++){
						if (completeLines[i]<10)
						{
							// Column entry: walks down the rows. When clearFrames is 27, 27/3 = 9,
							// so the row is 9 - 9 = 0. When clearFrames is 0, the row is 9. Example:
							// column 4 at step row 2 gives index 24.
							tempIndex =(9-  clearFrames /3)*10+completeLines[i];
						}
						else
						{
							// Row entry: walks across the columns in the same order. Example:
							// entry 13 (row 3) with clearFrames 24 gives 30 + (9 - 8) = 31.
							tempIndex =(completeLines[i]-10)*10+(9 -clearFrames /3);
						}
						// Closed cells are skipped, so they are neither scored nor repainted.
						if (datainBlocks[tempIndex].isOpen){
							
							// Worked score: with two lines in the sequence, bonusComplete[2] is
							// 0.5, so a cell of value 1 adds 8 * 1.5 = 12 and a cell of value 5
							// adds 16 * 1.5 = 24. A cell where a row and a column of the same
							// sequence cross is reached twice, but the second visit finds value 0
							// and adds scoreInCells[0] = 0.
							Score += scoreInCells [datainBlocks[tempIndex].value]*(1+bonusComplete [countInClear]);
							// Setting the value to 0 makes the cell placeable at once, before the
							// rest of its line has been cleared.
							datainBlocks[tempIndex].value = 0;
							tempCore.setComplete(tempIndex);
						}
					}
					// The sequence has finished. Resetting the counter and dropping its lines ready
					// the next clear.
					if (clearFrames == 0)
					{
						clearFrames = 30;
						completeLines.RemoveRange(0,countInClear);
						countInClear = 0;
					}
				}
			}
			// The countdown stops while paused, but the label is still refreshed. The round ends
			// only once the time goes below 0, and a value such as -0.2 still truncates to 0 on
			// the label for that last frame.
			if (MenuController.isUsingTime) {
				if (!isPauseGame) {
					timeGame -= Time.deltaTime;
				}
				txt_Timer.text = ((int)timeGame).ToString ();
				if (timeGame < 0) {
					isEndGame = true;
				}
			}
			// The high-score notice is set as soon as Score passes tempMaxScore, and only
			// CreateGame clears it again.
			txt_Score.text = ((int)Score).ToString ();
			if (Score > tempMaxScore) {
				txt_HighScore.text = "High Score";
			}
		}
	}
	/// <summary>
	/// Returns true when column index (0 to 9) has no open empty cell, checking rows 0 to 9 at
	/// index, index + 10 and so on up to index + 90. It returns at the first open cell holding 0.
	/// Closed cells count as filled, so a column made only of closed cells is reported complete.
	/// The index must be 0 to 9 so that index + 90 stays below 100.
	/// </summary>
	public bool checkCompleteColum(int index){
		if (datainBlocks[index].isOpen && datainBlocks[index].value == 0)
			return false;
		if (datainBlocks[index+10].isOpen && datainBlocks[index+10].value == 0)
			return false;
		if (datainBlocks[index+20].isOpen && datainBlocks[index+20].value == 0)
			return false;
		if (datainBlocks[index+30].isOpen && datainBlocks[index+30].value == 0)
			return false;
		if (datainBlocks[index+40].isOpen && datainBlocks[index+40].value == 0)
			return false;
		if (datainBlocks[index+50].isOpen && datainBlocks[index+50].value == 0)
			return false;
		if (datainBlocks[index+60].isOpen && datainBlocks[index+60].value == 0)
			return false;
		if (datainBlocks[index+70].isOpen && datainBlocks[index+70].value == 0)
			return false;
		if (datainBlocks[index+80].isOpen && datainBlocks[index+80].value == 0)
			return false;
		if (datainBlocks[index+90].isOpen && datainBlocks[index+90].value == 0)
			return false;
		return true;
	}
	/// <summary>
	/// Empties each open cell of column index through setCell with value 0 and both line checks
	/// off, so the clear cannot queue further lines. It then adds a flat 5 points. Unlike the
	/// animated clear in LateUpdate, it works in one call, scores no cell on its own and never
	/// calls setComplete.
	/// </summary>
	public void CompleteColum(int index){
		if (datainBlocks[index].isOpen)
			setCell(index,0,false,false);
		if (datainBlocks[index+10].isOpen)
			setCell(index+10,0,false,false);
		if (datainBlocks[index+20].isOpen)
			setCell(index+20,0,false,false);
		if (datainBlocks[index+30].isOpen)
			setCell(index+30,0,false,false);
		if (datainBlocks[index+40].isOpen)
			setCell(index+40,0,false,false);
		if (datainBlocks[index+50].isOpen)
			setCell(index+50,0,false,false);
		if (datainBlocks[index+60].isOpen)
			setCell(index+60,0,false,false);
		if (datainBlocks[index+70].isOpen)
			setCell(index+70,0,false,false);
		if (datainBlocks[index+80].isOpen)
			setCell(index+80,0,false,false);
		if (datainBlocks[index+90].isOpen)
			setCell(index+90,0,false,false);
		Score +=5;
	}

	/// <summary>
	/// The same test as checkCompleteColum for row index (0 to 9), reading the ten cells from index
	/// * 10 to index * 10 + 9. For example, row 4 checks cells 40 to 49.
	/// </summary>
	public bool checkCompleteRow(int index){
		if (datainBlocks [index * 10].isOpen && datainBlocks [index * 10].value == 0)
			return false;
		if (datainBlocks [index * 10 + 1].isOpen && datainBlocks [index * 10 + 1].value == 0)
			return false;
		if (datainBlocks [index * 10 + 2].isOpen && datainBlocks [index * 10 + 2].value == 0)
			return false;
		if (datainBlocks [index * 10 + 3].isOpen && datainBlocks [index * 10 + 3].value == 0)
			return false;
		if (datainBlocks [index * 10 + 4].isOpen && datainBlocks [index * 10 + 4].value == 0)
			return false;
		if (datainBlocks [index * 10 + 5].isOpen && datainBlocks [index * 10 + 5].value == 0)
			return false;
		if (datainBlocks [index * 10 + 6].isOpen && datainBlocks [index * 10 + 6].value == 0)
			return false;
		if (datainBlocks [index * 10 + 7].isOpen && datainBlocks [index * 10 + 7].value == 0)
			return false;
		if (datainBlocks [index * 10 + 8].isOpen && datainBlocks [index * 10 + 8].value == 0)
			return false;
		if (datainBlocks [index * 10 + 9].isOpen && datainBlocks [index * 10 + 9].value == 0)
			return false;
		return true;

	}
	/// <summary>
	/// Row version of CompleteColum. Row 4 empties the open cells among 40 to 49 without line
	/// checks and adds 5 points.
	/// </summary>
	public void CompleteRow(int index){
		if (datainBlocks[index*10].isOpen)
			setCell(index*10,0,false,false);
		if (datainBlocks[index*10+1].isOpen)
			setCell(index*10+1,0,false,false);
		if (datainBlocks[index*10+2].isOpen)
			setCell(index*10+2,0,false,false);
		if (datainBlocks[index*10+3].isOpen)
			setCell(index*10+3,0,false,false);
		if (datainBlocks[index*10+4].isOpen)
			setCell(index*10+4,0,false,false);
		if (datainBlocks[index*10+5].isOpen)
			setCell(index*10+5,0,false,false);
		if (datainBlocks[index*10+6].isOpen)
			setCell(index*10+6,0,false,false);
		if (datainBlocks[index*10+7].isOpen)
			setCell(index*10+7,0,false,false);
		if (datainBlocks[index*10+8].isOpen)
			setCell(index*10+8,0,false,false);
		if (datainBlocks[index*10+9].isOpen)
			setCell(index*10+9,0,false,false);
		Score +=5;
	}

	/// <summary>
	/// Tests whether shape typeBlock fits with its anchor cell at index, and when isAction is true
	/// it also places the shape in colour indexColor through setCell. Each case lists the anchor
	/// plus fixed offsets: +1 is the next column, +10 the next row, +9 the next row one column
	/// left, and -11 the previous row one column left. Every cell of the shape must be open and
	/// hold 0. index / 10 is the anchor's row and index % 10 its column, and each case's tests on
	/// them keep its offsets from wrapping into another row.
	/// </summary>
	public bool isAvailablePickDown(int typeBlock,int index,int indexColor,bool isAction = true) {
		// Only the anchor is range-checked here. The other cells rely on each case's own row and
		// column tests.
		if (index < 0 || index > 99) {
			return false;
		}
		switch (typeBlock) {
			// Single cell: only the anchor has to be open and empty.
			case BlocksControllerScript.TYPE_10:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0){
					if (isAction){
						setCell(index,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Horizontal pair. Column 9 is excluded because index + 1 would be column 0 of the
			// next row. The first cell is set with the row check off; the row cannot be full yet
			// because index + 1 is still empty, and the second cell checks it.
			case BlocksControllerScript.TYPE_20:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10!=9)
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0 ){
					if (isAction){
						setCell(index,indexColor,true,false);
						setCell(index + 1,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// Vertical pair. Row 9 is excluded because index + 10 would be past the board. For
			// example, anchor 83 uses 83 and 93.
			case BlocksControllerScript.TYPE_21:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=9) 
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Two cells with a one-column gap between them. Column below 8 keeps index + 2 on the
			// same row, so anchor 47 uses 47 and 49. The cell in the gap is neither checked nor
			// filled.
			case BlocksControllerScript.TYPE_30:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10<8)
					&& datainBlocks[index+2].isOpen&& datainBlocks[index+2].value==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 2,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// Vertical version of the gapped pair. Row below 8 keeps index + 20 on the board, so
			// anchor 72 uses 72 and 92.
			case BlocksControllerScript.TYPE_31:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10<8)
					&& datainBlocks[index+20].isOpen&& datainBlocks[index+20].value==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 20,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Two cells on a diagonal: +22 is two rows down and two columns right. Anchor 35 (row
			// 3, column 5) therefore pairs with 57, and both row and column must be below 8.
			case BlocksControllerScript.TYPE_40:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10<8 && index/10 <8)
					&& datainBlocks[index+22].isOpen && datainBlocks[index+22].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 22,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The opposite diagonal: +18 is two rows down and two columns left, so the column must
			// be at least 2. Anchor 37 pairs with 55.
			case BlocksControllerScript.TYPE_41:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10>1 && index/10 <8)
					&& datainBlocks[index+18].isOpen&& datainBlocks[index+18].value==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 18,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Three cells: the anchor, the cell below (+10) and the cell below-left (+9). Column 0
			// is excluded because +9 from it would land on column 9 of the anchor's own row; for
			// example, 30 + 9 = 39.
			case BlocksControllerScript.TYPE_50:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10>0 && index/10 !=9)
					&& datainBlocks[index+9].isOpen && datainBlocks[index + 9].value ==0
					&& datainBlocks[index+10].isOpen && datainBlocks[index + 10].value ==0){
					if (isAction){
						setCell(index + 10,indexColor);
						setCell(index,indexColor);
						setCell(index + 9,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, the cell to its left (-1) and the cell below that (+9). The column test
			// keeps -1 on the anchor's row, and the row test keeps +9 on the board.
			case BlocksControllerScript.TYPE_51:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10>0 && index/10 !=9)
					&& datainBlocks[index+9].isOpen&& datainBlocks[index + 9].value ==0
					&& datainBlocks[index-1].isOpen&& datainBlocks[index - 1].value ==0){
					if (isAction){
						setCell(index - 1,indexColor);
						setCell(index,indexColor);
						setCell(index + 9,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor, the cell below (+10) and the cell below-right (+11), so the anchor can
			// be in neither the last row nor the last column.
			case BlocksControllerScript.TYPE_60:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10 != 9 && index/10 !=9)
					&& datainBlocks[index+11].isOpen && datainBlocks[index + 11].value ==0
					&& datainBlocks[index+10].isOpen && datainBlocks[index + 10].value ==0){
					if (isAction){
						setCell(index + 10,indexColor);
						setCell(index,indexColor);
						setCell(index + 11,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, the cell to its right (+1) and the cell below that (+11).
			case BlocksControllerScript.TYPE_61:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10 != 9 && index/10 !=9)
					&& datainBlocks[index+11].isOpen && datainBlocks[index + 11].value ==0
					&& datainBlocks[index+1].isOpen && datainBlocks[index +1].value ==0){
					if (isAction){
						setCell(index +1 ,indexColor);
						setCell(index,indexColor);
						setCell(index + 11,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Three cells in a column at index, +10 and +20. The anchor row must be 7 or less.
			case BlocksControllerScript.TYPE_70:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10<8)
					&& datainBlocks[index+10].isOpen&& datainBlocks[index + 10].value ==0
					&& datainBlocks[index+20].isOpen&& datainBlocks[index + 20].value ==0){
					if (isAction){
						setCell(index, indexColor);
						setCell(index + 10, indexColor);
						setCell(index + 20, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// Three cells in a row ending at the anchor (-2, -1, 0), so the column must be at
			// least 2.
			case BlocksControllerScript.TYPE_71:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10>1 )
					&& datainBlocks[index-2].isOpen&& datainBlocks[index - 2].value ==0
					&& datainBlocks[index-1].isOpen&& datainBlocks[index - 1].value ==0){
					if (isAction){
						setCell(index, indexColor);
						setCell(index - 2,indexColor);
						setCell(index -1,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor, its left neighbour (-1), and the two cells under that and one further
			// left (+9, +8). The column must be at least 2 and the row not the last one.
			case BlocksControllerScript.TYPE_80:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 !=9 && index%10>1)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index+9].isOpen && datainBlocks[index+9].value ==0
					&& datainBlocks[index+8].isOpen && datainBlocks[index+8].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index + 9, indexColor);
						setCell(index + 8,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, the cell below (+10), the cell below-right (+11) and the cell two rows
			// down and one right (+21). The shape spans three rows, so the row must be below 8.
			case BlocksControllerScript.TYPE_81:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 < 8 && index%10 !=9)
					&&datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+11].isOpen && datainBlocks[index+11].value ==0
					&& datainBlocks[index+21].isOpen && datainBlocks[index+21].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 11, indexColor);
						setCell(index + 21, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor and its right neighbour, then the next row one and two columns right
			// (+11, +12).
			case BlocksControllerScript.TYPE_90:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 != 9 && index%10<8)
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+11].isOpen && datainBlocks[index+11].value ==0
					&& datainBlocks[index+12].isOpen && datainBlocks[index+12].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 11, indexColor);
						setCell(index + 12,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, the cell below (+10), the cell below-left (+9) and the cell two rows
			// down and one left (+19).
			case BlocksControllerScript.TYPE_91:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 < 8 && index%10 !=0)
					&&datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+9].isOpen && datainBlocks[index+9].value ==0
					&& datainBlocks[index+19].isOpen && datainBlocks[index+19].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 9, indexColor);
						setCell(index + 19, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The corners of a box three wide and two high: the anchor, +2, +10 and +12. The
			// middle cells are not part of the shape.
			case BlocksControllerScript.TYPE_100:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 != 9 && index%10<8)
					&& datainBlocks[index+2].isOpen && datainBlocks[index+2].value ==0
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+12].isOpen && datainBlocks[index+12].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 2,indexColor);
						setCell(index + 10, indexColor);
						setCell(index + 12,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The corners of a box two wide and three high, with the anchor at the top right: -1,
			// +19 and +20.
			case BlocksControllerScript.TYPE_101:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 < 8 && index%10 != 0)
					&&datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index+20].isOpen && datainBlocks[index+20].value ==0
					&& datainBlocks[index+19].isOpen && datainBlocks[index+19].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index + 20, indexColor);
						setCell(index + 19, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor, +10, +12 and +22 inside a 3-by-3 area that starts at the anchor, so both
			// the row and the column must be below 8.
			case BlocksControllerScript.TYPE_110:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 < 8 && index%10<8)
					&&datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+12].isOpen && datainBlocks[index+12].value ==0
					&& datainBlocks[index+22].isOpen && datainBlocks[index+22].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 12,indexColor);
						setCell(index + 22, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, -1, +19 and +18 inside a 3-by-3 area whose right column holds the
			// anchor, so the column must be at least 2.
			case BlocksControllerScript.TYPE_111:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 < 8 && index%10>1)
					&&datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index+19].isOpen && datainBlocks[index+19].value ==0
					&& datainBlocks[index+18].isOpen && datainBlocks[index+18].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index + 19,indexColor);
						setCell(index +18, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor, +10, +8 and +18, with the anchor in the right column of a three-wide
			// area.
			case BlocksControllerScript.TYPE_120:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10<8 && index%10>1)
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+8].isOpen && datainBlocks[index+8].value ==0
					&& datainBlocks[index+18].isOpen && datainBlocks[index+18].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 8,indexColor);
						setCell(index + 18,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, +1, +21 and +22 inside a 3-by-3 area that starts at the anchor.
			case BlocksControllerScript.TYPE_121:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10<8 && index%10<8)
					&&datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+21].isOpen && datainBlocks[index+21].value ==0
					&& datainBlocks[index+22].isOpen && datainBlocks[index+22].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 21,indexColor);
						setCell(index + 22,indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// T of four centred on the anchor: left, right and the cell above (-10). Row 0 and
			// both edge columns are excluded.
			case BlocksControllerScript.TYPE_130:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=0 && index%10!=0 && index%10 !=9)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index - 10,indexColor);
						setCell(index + 1, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// T of four centred on the anchor: above, below and right.
			case BlocksControllerScript.TYPE_131:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=0 && index/10!=9 && index%10 !=9 )
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index - 10, indexColor);
						setCell(index + 1, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// T of four centred on the anchor: left, right and below.
			case BlocksControllerScript.TYPE_132:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=9 && index%10!=0 && index%10 !=9)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index -1 ,indexColor);
						setCell(index + 10, indexColor);
						setCell(index + 1, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// T of four centred on the anchor: above, below and left.
			case BlocksControllerScript.TYPE_133:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=0 && index/10!=9 && index%10 !=0 )
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index - 10, indexColor);
						setCell(index - 1, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor, +1, +2 and -8, where -8 is the previous row two columns right. Together
			// they form an L of four.
			case BlocksControllerScript.TYPE_140:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=0 && index%10<8)
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+2].isOpen && datainBlocks[index+2].value ==0
					&& datainBlocks[index-8].isOpen && datainBlocks[index-8].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 2,indexColor);
						setCell(index - 8, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, +10, +20 and +21: a column of three with a foot to the right at the
			// bottom.
			case BlocksControllerScript.TYPE_141:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10<8 && index%10 != 9 )
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+20].isOpen && datainBlocks[index+20].value ==0
					&& datainBlocks[index+21].isOpen && datainBlocks[index+21].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 20, indexColor);
						setCell(index + 21, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor, -1, -2 and +8, where +8 is the next row two columns left.
			case BlocksControllerScript.TYPE_142:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 !=9 && index%10>1)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-2].isOpen && datainBlocks[index-2].value ==0
					&& datainBlocks[index+8].isOpen && datainBlocks[index+8].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index - 2,indexColor);
						setCell(index + 8, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, -10, -20 and -21, where -21 is two rows up and one column left. The
			// anchor row must be at least 2.
			case BlocksControllerScript.TYPE_143:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10>1 && index%10 !=0 )
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-20].isOpen && datainBlocks[index-20].value ==0
					&& datainBlocks[index-21].isOpen && datainBlocks[index-21].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 10,indexColor);
						setCell(index - 20, indexColor);
						setCell(index - 21, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}

			// The anchor with its left and right neighbours and the cell above-left (-11).
			case BlocksControllerScript.TYPE_150:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=0 && index%10!=0 && index%10 !=9)
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-11].isOpen && datainBlocks[index-11].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index - 1,indexColor);
						setCell(index - 11, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor with the cells above and below and the cell above-right (-9).
			case BlocksControllerScript.TYPE_151:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=0 && index/10!=9 && index%10 !=9 )
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-9].isOpen && datainBlocks[index-9].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index +10,indexColor);
						setCell(index - 10, indexColor);
						setCell(index - 9, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor with its left and right neighbours and the cell below-right (+11).
			case BlocksControllerScript.TYPE_152:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=9 && index%10!=0 && index%10 !=9)
					&&  datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index -1].isOpen && datainBlocks[index -1].value ==0
					&& datainBlocks[index+11].isOpen && datainBlocks[index+11].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index +1 ,indexColor);
						setCell(index - 1, indexColor);
						setCell(index + 11, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor with the cells above and below and the cell below-left (+9).
			case BlocksControllerScript.TYPE_153:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=0 && index/10!=9 && index%10 !=0 )
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index+9].isOpen && datainBlocks[index+9].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index - 10, indexColor);
						setCell(index + 9, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// A 2-by-2 square with the anchor at the top left.
			case BlocksControllerScript.TYPE_160:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=9 && index%10!=9 )
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+11].isOpen && datainBlocks[index+11].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 11, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}	
			// A column of four. Row below 7 keeps +30 on the board, so anchor 65 uses 65, 75, 85
			// and 95.
			case BlocksControllerScript.TYPE_170:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10<7)
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+20].isOpen && datainBlocks[index+20].value ==0
					&& datainBlocks[index+30].isOpen && datainBlocks[index+30].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 20,indexColor);
						setCell(index + 30, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}	
			// A row of four ending at the anchor, so the column must be at least 3.
			case BlocksControllerScript.TYPE_171:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& ( index%10>2)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-2].isOpen && datainBlocks[index-2].value ==0
					&& datainBlocks[index-3].isOpen && datainBlocks[index-3].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index - 2,indexColor);
						setCell(index - 3, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}	
			// Five cells: three across from the anchor, then +12 and +13 on the next row. Column
			// below 7 keeps +13 inside the row below; for example, anchor 36 reaches 49.
			case BlocksControllerScript.TYPE_180:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10<7 && index/10<9 )
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+2].isOpen && datainBlocks[index+2].value ==0
					&& datainBlocks[index+12].isOpen && datainBlocks[index+12].value ==0
					&& datainBlocks[index+13].isOpen && datainBlocks[index+13].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 2,indexColor);
						setCell(index + 12,indexColor);
						setCell(index + 13, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, +10 and +20, then +19 and +29 one column left. The shape covers four
			// rows, so the row must be below 7.
			case BlocksControllerScript.TYPE_181:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10<7 && index%10 !=0 )
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+20].isOpen && datainBlocks[index+20].value ==0
					&& datainBlocks[index+19].isOpen && datainBlocks[index+19].value ==0
					&& datainBlocks[index+29].isOpen && datainBlocks[index+29].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 20, indexColor);
						setCell(index + 19, indexColor);
						setCell(index + 29, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Mirror of TYPE_180 reaching left and up: -1, -2, then -12 and -13 on the row above.
			case BlocksControllerScript.TYPE_182:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10 >2 && index/10 !=0)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-2].isOpen && datainBlocks[index-2].value ==0
					&& datainBlocks[index-12].isOpen && datainBlocks[index-12].value ==0
					&& datainBlocks[index-13].isOpen && datainBlocks[index-13].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index - 2,indexColor);
						setCell(index - 12,indexColor);
						setCell(index - 13, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, -10 and -20, then -19 and -29 one column right. The row must be at least
			// 3 and the column not the last one.
			case BlocksControllerScript.TYPE_183:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 > 2 && index%10 !=9 )
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-20].isOpen && datainBlocks[index-20].value ==0
					&& datainBlocks[index-19].isOpen && datainBlocks[index-19].value ==0
					&& datainBlocks[index-29].isOpen && datainBlocks[index-29].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index -10,indexColor);
						setCell(index - 20, indexColor);
						setCell(index - 19, indexColor);
						setCell(index - 29, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor, +1 and +2, then -8 and -7 on the row above.
			case BlocksControllerScript.TYPE_190:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10<7 && index/10 !=0)
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+2].isOpen && datainBlocks[index+2].value ==0
					&& datainBlocks[index-8].isOpen && datainBlocks[index-8].value ==0
					&& datainBlocks[index-7].isOpen && datainBlocks[index-7].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 2,indexColor);
						setCell(index - 8,indexColor);
						setCell(index - 7, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, +10 and +20, then +21 and +31 one column right.
			case BlocksControllerScript.TYPE_191:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10<7 && index%10 !=9 )
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+20].isOpen && datainBlocks[index+20].value ==0
					&& datainBlocks[index+21].isOpen && datainBlocks[index+21].value ==0
					&& datainBlocks[index+31].isOpen && datainBlocks[index+31].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 20, indexColor);
						setCell(index + 21, indexColor);
						setCell(index + 31, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor, -1 and -2, then +8 and +7 on the row below.
			case BlocksControllerScript.TYPE_192:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10 >2 && index/10 !=9)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-2].isOpen && datainBlocks[index-2].value ==0
					&& datainBlocks[index+8].isOpen && datainBlocks[index+8].value ==0
					&& datainBlocks[index+7].isOpen && datainBlocks[index+7].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index - 2,indexColor);
						setCell(index + 8,indexColor);
						setCell(index + 7, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, -10 and -20, then -21 and -31 one column left.
			case BlocksControllerScript.TYPE_193:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 > 2 && index%10 !=0 )
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-20].isOpen && datainBlocks[index-20].value ==0
					&& datainBlocks[index-21].isOpen && datainBlocks[index-21].value ==0
					&& datainBlocks[index-31].isOpen && datainBlocks[index-31].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index -10,indexColor);
						setCell(index - 20, indexColor);
						setCell(index - 21, indexColor);
						setCell(index - 31, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Five cells stepping down and right: +1, +11, +21 and +22, inside a 3-by-3 area that
			// starts at the anchor.
			case BlocksControllerScript.TYPE_200:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 <8 && index%10<8)
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+11].isOpen && datainBlocks[index+11].value ==0
					&& datainBlocks[index+21].isOpen && datainBlocks[index+21].value ==0
					&& datainBlocks[index+22].isOpen && datainBlocks[index+22].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 11,indexColor);
						setCell(index + 21,indexColor);
						setCell(index + 22, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, +10, +9, +8 and +18, inside a 3-by-3 area whose top right is the anchor.
			case BlocksControllerScript.TYPE_201:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10<8 && index%10 >1 )
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+9].isOpen && datainBlocks[index+9].value ==0
					&& datainBlocks[index+8].isOpen && datainBlocks[index+8].value ==0
					&& datainBlocks[index+18].isOpen && datainBlocks[index+18].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 9,indexColor);
						setCell(index + 8,indexColor);
						setCell(index + 18, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor, -1, +9, +19 and +18: left one, down two rows in that column, then one
			// further left.
			case BlocksControllerScript.TYPE_210:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 <8 && index%10 >1)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index+9].isOpen && datainBlocks[index+9].value ==0
					&& datainBlocks[index+19].isOpen && datainBlocks[index+19].value ==0
					&& datainBlocks[index+18].isOpen && datainBlocks[index+18].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index + 9,indexColor);
						setCell(index + 19,indexColor);
						setCell(index + 18, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor, -10, -11, -12 and -22: up one, left two along that row, then up again,
			// so both row and column must be at least 2.
			case BlocksControllerScript.TYPE_211:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 >1 && index%10 >1 )
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-11].isOpen && datainBlocks[index-11].value ==0
					&& datainBlocks[index-12].isOpen && datainBlocks[index-12].value ==0
					&& datainBlocks[index-22].isOpen && datainBlocks[index-22].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 10,indexColor);
						setCell(index - 11,indexColor);
						setCell(index - 12,indexColor);
						setCell(index - 22, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor with the cells above and below and the cells to the right of each (-9,
			// +11).
			case BlocksControllerScript.TYPE_220:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=0 && index/10 !=9 && index%10 != 9)
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-9].isOpen && datainBlocks[index-9].value ==0
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+11].isOpen && datainBlocks[index+11].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 10,indexColor);
						setCell(index + 10,indexColor);
						setCell(index - 9,indexColor);
						setCell(index + 11, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// The anchor with its left and right neighbours and the cells below each (+9, +11).
			case BlocksControllerScript.TYPE_221:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10!=0 && index/10 != 9 && index%10 !=9)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index+9].isOpen && datainBlocks[index+9].value ==0
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+11].isOpen && datainBlocks[index+11].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 9,indexColor);
						setCell(index + 11, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor with the cells above and below and the cells to the left of each (-11,
			// +9).
			case BlocksControllerScript.TYPE_222:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=0 && index/10 != 9 && index%10 !=0 )
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-11].isOpen && datainBlocks[index-11].value ==0
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+9].isOpen && datainBlocks[index+9].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 10,indexColor);
						setCell(index + 10,indexColor);
						setCell(index - 11,indexColor);
						setCell(index + 9, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// The anchor with its left and right neighbours and the cells above each (-11, -9).
			case BlocksControllerScript.TYPE_223:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10!=0 && index/10 != 0 && index%10 !=9)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-11].isOpen && datainBlocks[index-11].value ==0
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index-9].isOpen && datainBlocks[index-9].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index + 1,indexColor);
						setCell(index - 9,indexColor);
						setCell(index - 11, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Five cells: the anchor's column over three rows upward (-10, -20) plus the column to
			// its right in the two rows above (-9, -19). Rows 0 and 1 are excluded so that -20
			// stays on the board.
			case BlocksControllerScript.TYPE_230:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10!=0 && index/10 !=1 && index%10!=9)
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-19].isOpen && datainBlocks[index-19].value ==0
					&& datainBlocks[index-20].isOpen && datainBlocks[index-20].value ==0
					&& datainBlocks[index-9].isOpen && datainBlocks[index-9].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 10,indexColor);
						setCell(index - 20,indexColor);
						setCell(index - 19,indexColor);
						setCell(index - 9, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// Three across from the anchor, plus +11 and +12 under the right two.
			case BlocksControllerScript.TYPE_231:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10<8 && index/10 !=9 )
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+2].isOpen && datainBlocks[index+2].value ==0
					&& datainBlocks[index+12].isOpen && datainBlocks[index+12].value ==0
					&& datainBlocks[index+11].isOpen && datainBlocks[index+11].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 2,indexColor);
						setCell(index + 12,indexColor);
						setCell(index + 11, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// A column of three down from the anchor, plus +9 and +19 to the left of the lower
			// two.
			case BlocksControllerScript.TYPE_232:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10<8 && index%10!=0 )
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+20].isOpen && datainBlocks[index+20].value ==0
					&& datainBlocks[index+19].isOpen && datainBlocks[index+19].value ==0
					&& datainBlocks[index+9].isOpen && datainBlocks[index+9].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 20,indexColor);
						setCell(index + 19,indexColor);
						setCell(index + 9, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}	
			// Three leftward from the anchor, plus -12 and -11 above the left two.
			case BlocksControllerScript.TYPE_233:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10 >1 && index/10 != 0)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-2].isOpen && datainBlocks[index-2].value ==0
					&& datainBlocks[index-12].isOpen && datainBlocks[index-12].value ==0
					&& datainBlocks[index-11].isOpen && datainBlocks[index-11].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index - 2,indexColor);
						setCell(index - 12,indexColor);
						setCell(index - 11, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// A column of three up from the anchor, plus -11 and -21 to the left of the upper two.
			case BlocksControllerScript.TYPE_240:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 >1 && index%10!=0 )
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-20].isOpen && datainBlocks[index-20].value ==0
					&& datainBlocks[index-21].isOpen && datainBlocks[index-21].value ==0
					&& datainBlocks[index-11].isOpen && datainBlocks[index-11].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 10,indexColor);
						setCell(index - 20,indexColor);
						setCell(index - 21,indexColor);
						setCell(index - 11, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Three across from the anchor, plus -9 and -8 above the right two.
			case BlocksControllerScript.TYPE_241:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10<8 && index/10 != 0 )
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+2].isOpen && datainBlocks[index+2].value ==0
					&& datainBlocks[index-8].isOpen && datainBlocks[index-8].value ==0
					&& datainBlocks[index-9].isOpen && datainBlocks[index-9].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 2,indexColor);
						setCell(index - 8,indexColor);
						setCell(index - 9, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// A column of three down from the anchor, plus +11 and +21 to the right of the lower
			// two.
			case BlocksControllerScript.TYPE_242:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10<8 && index%10 !=9 )
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+20].isOpen && datainBlocks[index+20].value ==0
					&& datainBlocks[index+21].isOpen && datainBlocks[index+21].value ==0
					&& datainBlocks[index+11].isOpen && datainBlocks[index+11].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 20,indexColor);
						setCell(index + 21,indexColor);
						setCell(index + 11, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}	
			// Three leftward from the anchor, plus +8 and +9 below the left two.
			case BlocksControllerScript.TYPE_243:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10 >1 && index/10 != 9)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-2].isOpen && datainBlocks[index-2].value ==0
					&& datainBlocks[index+8].isOpen && datainBlocks[index+8].value ==0
					&& datainBlocks[index+9].isOpen && datainBlocks[index+9].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index - 2,indexColor);
						setCell(index + 8,indexColor);
						setCell(index + 9, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// T of five: three across from the anchor, then +11 and +21 down the middle column.
			case BlocksControllerScript.TYPE_250:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 <8 && index%10<8)
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+2].isOpen && datainBlocks[index+2].value ==0
					&& datainBlocks[index+11].isOpen && datainBlocks[index+11].value ==0
					&& datainBlocks[index+21].isOpen && datainBlocks[index+21].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 2,indexColor);
						setCell(index + 11,indexColor);
						setCell(index + 21, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// T of five: a column of three down from the anchor, then +9 and +8 leftward from its
			// middle.
			case BlocksControllerScript.TYPE_251:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 <8 && index%10 >1 )
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+20].isOpen && datainBlocks[index+20].value ==0
					&& datainBlocks[index+9].isOpen && datainBlocks[index+9].value ==0
					&& datainBlocks[index+8].isOpen && datainBlocks[index+8].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 20,indexColor);
						setCell(index + 9,indexColor);
						setCell(index + 8, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// T of five: three leftward from the anchor, then -11 and -21 up from the middle.
			case BlocksControllerScript.TYPE_252:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 >1 && index%10 >1)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-2].isOpen && datainBlocks[index-2].value ==0
					&& datainBlocks[index-11].isOpen && datainBlocks[index-11].value ==0
					&& datainBlocks[index-21].isOpen && datainBlocks[index-21].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index - 2,indexColor);
						setCell(index - 11,indexColor);
						setCell(index - 21, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// T of five: a column of three up from the anchor, then -9 and -8 rightward from its
			// middle.
			case BlocksControllerScript.TYPE_253:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 >1 && index%10 <8 )
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-20].isOpen && datainBlocks[index-20].value ==0
					&& datainBlocks[index-9].isOpen && datainBlocks[index-9].value ==0
					&& datainBlocks[index-8].isOpen && datainBlocks[index-8].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 10,indexColor);
						setCell(index - 20,indexColor);
						setCell(index - 9,indexColor);
						setCell(index - 8, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Corner of five: three across and three down, sharing the anchor.
			case BlocksControllerScript.TYPE_260:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 <8 && index%10<8)
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+2].isOpen && datainBlocks[index+2].value ==0
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+20].isOpen && datainBlocks[index+20].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 2,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 20, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// Corner of five: three leftward and three down, sharing the anchor.
			case BlocksControllerScript.TYPE_261:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 <8 && index%10 >1 )
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-2].isOpen && datainBlocks[index-2].value ==0
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+20].isOpen && datainBlocks[index+20].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index - 2,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 20, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Corner of five: three leftward and three up, sharing the anchor.
			case BlocksControllerScript.TYPE_262:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 >1 && index%10>1)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-2].isOpen && datainBlocks[index-2].value ==0
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-20].isOpen && datainBlocks[index-20].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index - 2,indexColor);
						setCell(index - 10,indexColor);
						setCell(index - 20, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Corner of five: three across and three up, sharing the anchor.
			case BlocksControllerScript.TYPE_263:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 >1 && index%10 <8 )
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+2].isOpen && datainBlocks[index+2].value ==0
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-20].isOpen && datainBlocks[index-20].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 2,indexColor);
						setCell(index - 10,indexColor);
						setCell(index - 20, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// A row of five. Column below 6 keeps +4 on the row, so anchor 25 uses 25 to 29.
			case BlocksControllerScript.TYPE_270:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index%10 <6)
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+2].isOpen && datainBlocks[index+2].value ==0
					&& datainBlocks[index+3].isOpen && datainBlocks[index+3].value ==0
					&& datainBlocks[index+4].isOpen && datainBlocks[index+4].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 2,indexColor);
						setCell(index + 3,indexColor);
						setCell(index + 4, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// A column of five. Row below 6 keeps +40 on the board, so anchor 52 uses 52 to 92.
			case BlocksControllerScript.TYPE_271:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 <6)
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+20].isOpen && datainBlocks[index+20].value ==0
					&& datainBlocks[index+30].isOpen && datainBlocks[index+30].value ==0
					&& datainBlocks[index+40].isOpen && datainBlocks[index+40].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 20,indexColor);
						setCell(index + 30,indexColor);
						setCell(index + 40, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Four across from the anchor, plus +13 below the rightmost cell.
			case BlocksControllerScript.TYPE_280:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 !=9 && index%10 <7 )
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+2].isOpen && datainBlocks[index+2].value ==0
					&& datainBlocks[index+3].isOpen && datainBlocks[index+3].value ==0
					&& datainBlocks[index+13].isOpen && datainBlocks[index+13].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 2,indexColor);
						setCell(index + 3,indexColor);
						setCell(index + 13, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// A column of four down from the anchor, plus +29 to the left of its bottom cell.
			case BlocksControllerScript.TYPE_281:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 <7 && index%10!=0 )
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+20].isOpen && datainBlocks[index+20].value ==0
					&& datainBlocks[index+30].isOpen && datainBlocks[index+30].value ==0
					&& datainBlocks[index+29].isOpen && datainBlocks[index+29].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 20,indexColor);
						setCell(index + 30,indexColor);
						setCell(index + 29, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Four leftward from the anchor, plus -13 above the leftmost cell.
			case BlocksControllerScript.TYPE_282:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 !=0 && index%10>2)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-2].isOpen && datainBlocks[index-2].value ==0
					&& datainBlocks[index-3].isOpen && datainBlocks[index-3].value ==0
					&& datainBlocks[index-13].isOpen && datainBlocks[index-13].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index - 2,indexColor);
						setCell(index - 3,indexColor);
						setCell(index - 13, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// A column of four up from the anchor, plus -29 to the right of its top cell.
			case BlocksControllerScript.TYPE_283:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 >2 && index%10!=9 )
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-20].isOpen && datainBlocks[index-20].value ==0
					&& datainBlocks[index-30].isOpen && datainBlocks[index-30].value ==0
					&& datainBlocks[index-29].isOpen && datainBlocks[index-29].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 10,indexColor);
						setCell(index - 20,indexColor);
						setCell(index - 30,indexColor);
						setCell(index - 29, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Four across from the anchor, plus -7 above the rightmost cell.
			case BlocksControllerScript.TYPE_290:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 !=0 && index%10 <7)
					&& datainBlocks[index+1].isOpen && datainBlocks[index+1].value ==0
					&& datainBlocks[index+2].isOpen && datainBlocks[index+2].value ==0
					&& datainBlocks[index+3].isOpen && datainBlocks[index+3].value ==0
					&& datainBlocks[index-7].isOpen && datainBlocks[index-7].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 1,indexColor);
						setCell(index + 2,indexColor);
						setCell(index + 3,indexColor);
						setCell(index - 7, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// A column of four down from the anchor, plus +31 to the right of its bottom cell.
			case BlocksControllerScript.TYPE_291:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 <7 && index%10 !=9)
					&& datainBlocks[index+10].isOpen && datainBlocks[index+10].value ==0
					&& datainBlocks[index+20].isOpen && datainBlocks[index+20].value ==0
					&& datainBlocks[index+30].isOpen && datainBlocks[index+30].value ==0
					&& datainBlocks[index+31].isOpen && datainBlocks[index+31].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index + 10,indexColor);
						setCell(index + 20,indexColor);
						setCell(index + 30,indexColor);
						setCell(index + 31, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// Four leftward from the anchor, plus +7 below the leftmost cell.
			case BlocksControllerScript.TYPE_292:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 !=9 && index%10 >2)
					&& datainBlocks[index-1].isOpen && datainBlocks[index-1].value ==0
					&& datainBlocks[index-2].isOpen && datainBlocks[index-2].value ==0
					&& datainBlocks[index-3].isOpen && datainBlocks[index-3].value ==0
					&& datainBlocks[index+7].isOpen && datainBlocks[index+7].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 1,indexColor);
						setCell(index - 2,indexColor);
						setCell(index - 3,indexColor);
						setCell(index + 7, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}		
			// A column of four up from the anchor, plus -31 to the left of its top cell.
			case BlocksControllerScript.TYPE_293:{
				if (datainBlocks[index].isOpen && datainBlocks[index].value == 0
					&& (index/10 >2 && index%10 !=0)
					&& datainBlocks[index-10].isOpen && datainBlocks[index-10].value ==0
					&& datainBlocks[index-20].isOpen && datainBlocks[index-20].value ==0
					&& datainBlocks[index-30].isOpen && datainBlocks[index-30].value ==0
					&& datainBlocks[index-31].isOpen && datainBlocks[index-31].value ==0){
					if (isAction){
						setCell(index,indexColor);
						setCell(index - 10,indexColor);
						setCell(index - 20,indexColor);
						setCell(index - 30,indexColor);
						setCell(index - 31, indexColor);
					}
					return true;
				}
				else{
					return false;
				}
			}
			// A type not listed above is never placeable.
			default:{
				return false;
			}
		}
	}
	/// <summary>
	/// Writes indexColor into cell index and repaints it, then, if asked, queues the cell's column
	/// and row when this write filled them. Columns are queued as index % 10 and rows as index / 10
	/// + 10, so index 47 can queue 7 and 14. With both checks off, as in clearing or restoring a
	/// board, nothing is queued.
	/// </summary>
	private void setCell(int index,int indexColor,bool checkC = true,bool checkR = true){
		datainBlocks[index].value = indexColor;
		tempCore.setColor(index,indexColor);

		// A line becomes complete only when its last gap is filled, so it is queued by that one
		// cell. Earlier cells of the same shape in that line still see an empty cell and queue
		// nothing.
		if (checkC&&checkCompleteColum (index % 10))
			completeLines.Add (index % 10);
		if (checkR&&checkCompleteRow (index / 10))
			completeLines.Add (index / 10 + 10);
	}
		
		

	/// <summary>
	/// Plays the click sound and, if the game is not already paused, pauses it. It picks a promo
	/// image, shows the panel, records the three tray shapes into idBlocks, and may request an
	/// interstitial. A second call while paused only plays the sound.
	/// </summary>
	public void PauseGame(){
		if (MenuController.isSound){
			audiosInGame[1].Play();
		}
		if (!isPauseGame){
			isPauseGame = true;
			// Random.Range with int bounds excludes 1250, so the result is 0 to 1249 and % 4 gives
			// 0 to 3. imgAds therefore needs at least four sprites.
			idAd = Random.Range(0,1250)%4;
			imgAd.sprite = imgAds[idAd];
			panelPause.SetActive(true);
			// Reads the tray from the child named Template_Blocks. At least three BlockScript
			// components must be under it, and each idInArray must be 0 to 2 to index idBlocks.
			BlockScript[] blocks = transform.FindChild("Template_Blocks").GetComponentsInChildren<BlockScript>();
			idBlocks[blocks[0].idInArray] = blocks[0].idBlock;
			idBlocks[blocks[1].idInArray] = blocks[1].idBlock;
			idBlocks[blocks[2].idInArray] = blocks[2].idBlock;
			// An interstitial is requested when the random number is even, which is half of the
			// 1250 values.
			if (Random.Range(0,1250)%2==0){
				AdModController.instance.ShowInterstitial();
			}
			// HideBot is paired with the ShowBot calls in btn_Resume_Pause and btn_Home_Pause.
			AdModController.instance.HideBot();
		}
	}
	/// <summary>
	/// Static value set to 1 for a map loaded from file and taken from SaveMap.hesodiem for a saved
	/// game. It is passed back to SaveMap.SaveData, and nothing else in this class reads it.
	/// </summary>
	public static float hesoMap;
	/// <summary>
	/// Fills datainBlocks from one of three sources: default cells when isTest is set, the saved
	/// game when SaveMap.isSaveData is true, or the XML map for Level otherwise. Each branch
	/// creates all 100 CellInMap objects, so this must run before anything reads the board.
	/// </summary>
	public void ReadDataMap(){
		// Level 0 becomes Level 3, so a round started without a chosen level still loads a map.
		if (Level == 0){
			Level = 3;
		}
		if (isTest){
			for (int i=0;i<100;i++) {
				datainBlocks[i] = new CellInMap();
				tempCore.setColor(i,datainBlocks[i].value);
			}
		}
		else{
			// A saved cell of -1 becomes closed. Every stored value, -1 included, is written
			// through setCell with both checks off, so lines already full in the saved board are
			// not queued again. The readers in this class test isOpen before value, so a closed
			// cell's -1 is never used as an index.
			if (SaveMap.isSaveData){
				for (int x = 0;x<100;x++){
					datainBlocks[x] = new CellInMap(SaveMap.mapInGame[x] != -1,0);
					setCell(x,SaveMap.mapInGame[x],false,false);

				}
				// Restores score, timer, level and hesoMap after the board, overwriting the values
				// CreateGame set.
				Score = SaveMap.curScore;
				timeGame = SaveMap.timer;
				Level = SaveMap.Level;
				hesoMap = SaveMap.hesodiem;
			}
			else { 
				// The map is loaded as a TextAsset from Resources at XMLFiles/Maps/Map{Level}.
				// Resources.Load returns null when no such asset exists, so a map must exist for
				// each level used.
				TextAsset data = Resources.Load("XMLFiles/Maps/Map"+Level) as TextAsset;
				// Create a new XmlDocument
				XmlDocument doc = new XmlDocument();
				// Load data
				doc.Load(new System.IO.StringReader(data.text));
				
				// The first ten child nodes of the root element are the rows, in order. Each needs
				// a "data" attribute of at least ten comma-separated integers, such as
				// "1,1,0,...". A 1 makes the cell open and any other number makes it closed, and
				// every cell starts empty. Convert.ToInt16 throws on an entry that is not a
				// number.
				XmlNodeList rows = doc.DocumentElement.ChildNodes;
				string[] cellValues;
				for (int i=0; i<10;i++)
				{
					cellValues = rows [i].Attributes ["data"].Value.Split (new char[] { ',' });
					for (int j =0; j<10;j++){
						datainBlocks [i * 10 + j] = new CellInMap (System.Convert.ToInt16 (cellValues [j])==1,0);
						tempCore.setColor(i * 10 + j,datainBlocks [i * 10 + j].value);
					}

				}
				// A map loaded from file always sets hesoMap to 1.
				hesoMap = 1;
			}
		}

	}
	/// <summary>
	/// Before saving, runs one clearing step at the current clearFrames for the lines being cleared,
	/// then stores the board, score, tray, timer and level and returns to scene 0. isPauseGame is
	/// static, so it is reset here so the next round does not start paused.
	/// </summary>
	public void btn_Home_Pause(){
		if (MenuController.isSound){
			audiosInGame[1].Play();
		}
		// Example: leaving with clearFrames at 25 gives 25 / 3 = 8, so position 9 - 8 = 1 of each
		// line in the sequence is cleared and scored with the sequence's bonus. With no sequence
		// running, countInClear is 0 and the loop does nothing.
		for (int i=0;i<countInClear;i++){
			if (completeLines[i]<10)
			{
				tempIndex =(9-  clearFrames /3)*10+completeLines[i];
			}
			else
			{
				tempIndex =(completeLines[i]-10)*10+(9 -clearFrames /3);
			}
			if (datainBlocks[tempIndex].isOpen){
				
				Score += scoreInCells [datainBlocks[tempIndex].value]*(1+bonusComplete [countInClear]);
				datainBlocks[tempIndex].value = 0;
				tempCore.setComplete(tempIndex);
			}
		}
		// Saves the board together with the tray ids recorded by the last PauseGame, then calls
		// SaveMap.SaveRegister.
		SaveMap.SaveData(datainBlocks,Score,idBlocks,timeGame,Level,hesoMap);
		SaveMap.SaveRegister();
		isPauseGame = false;
		AdModController.instance.ShowBot();
		Application.LoadLevel(0);
	}
	/// <summary>
	/// Plays the click sound, calls ShowBot, clears isPauseGame so LateUpdate resumes the
	/// countdown, and hides the panel. The board and tray are left as they are.
	/// </summary>
	public void btn_Resume_Pause(){
		if (MenuController.isSound){
			audiosInGame[1].Play();
		}
		AdModController.instance.ShowBot();
		isPauseGame = false;
		panelPause.SetActive(false);
	}
	/// <summary>
	/// Opens the store page that matches the image PauseGame chose. idAd 0, 1 and 2 each have their
	/// own link, and any other value, which from PauseGame can only be 3, opens the fourth.
	/// </summary>
	public void btn_Ad_Pause(){
		if (idAd == 0){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.milevan.archer");
		}
		else if (idAd == 1){
			Application.OpenURL("https://play.google.com/store/apps/developer?id=MileVan");
		}
		else if (idAd == 2){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.milevan.runningman");
		}
		else{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.milevan.jewelry");
		}
	}
}
