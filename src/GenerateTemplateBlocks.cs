/*
 * Keeps three placeable blocks in the bottom tray. Update refills the tray whenever
 * countTempBlocks drops, and each new block is taken from the saved game or drawn with
 * level-dependent weights. A delayed check in LateUpdate ends the game when countAvailablePosi
 * stays zero. The counters are static so other scripts can reset them; GameOverController zeroes
 * countTempBlocks to get a full new set.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.GamePlay;

public class GenerateTemplateBlocks : MonoBehaviour
{
    bool isTest = false;
    public static int countTempBlocks;
    public static int indexHide;
    public static int countAvailablePosi;
    public static bool isNeedCheck;

    GameObject blockPrefabs;
    GameObject blockTemp;
    BlockScript[] blocksInBottoms;
    int maxBlock = 29;
    int[] percentAppears0 = { 0, 3, 3, 5, 5, 2, 3, 5, 4, 4, 4, 4, 4, 4, 3, 3, 4, 4, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3 };
    int[] percentAppears1 = { 0, 6, 4, 5, 6, 3, 3, 6, 5, 5, 5, 5, 5, 4, 3, 3, 3, 3, 2, 2, 2, 2, 2, 3, 3, 2, 2, 2, 2, 2 };
    int[] percentAppears2 = { 0, 6, 4, 5, 6, 3, 3, 6, 5, 5, 4, 4, 4, 4, 3, 3, 3, 3, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3 };
    int[] percentAppears3 = { 0, 7, 4, 5, 6, 4, 4, 8, 5, 5, 4, 4, 4, 4, 3, 3, 3, 3, 1, 1, 2, 2, 2, 1, 1, 3, 2, 3, 3, 3 };
    int[] percentAppears4 = { 0, 8, 5, 6, 7, 4, 4, 8, 5, 5, 4, 4, 4, 4, 3, 3, 3, 3, 1, 1, 2, 2, 2, 1, 1, 2, 2, 2, 2, 2 };
    int[] percentAppears5 = { 0, 10, 6, 7, 7, 4, 4, 10, 4, 4, 4, 4, 3, 3, 3, 3, 3, 3, 1, 1, 1, 1, 2, 1, 1, 2, 2, 2, 2, 2 };
    int[] percentAppears6 = { 0, 10, 7, 8, 8, 4, 4, 10, 4, 4, 3, 3, 3, 3, 3, 3, 3, 3, 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2 };
    int[] temppercent;

	// Use this for initialization
	void Start () {
		countAvailablePosi = 0;
		isNeedCheck = false;
		blocksInBottoms = new BlockScript[3];
		countTempBlocks = 0;
		indexHide = -1;
	}
	
	// Update is called once per frame
	void Update () {
		// Zero means an empty tray, so all three slots are rebuilt; one or two means only slot
		// indexHide is refilled.
		if (countTempBlocks == 0) {
			GenerateBlocks ();
		} else if (countTempBlocks < 3) {
			GenerateOneBlock(indexHide);
		}
	}

	void LateUpdate(){
		if (isNeedCheck) {
			isNeedCheck = false;
			countAvailablePosi = 0;
			// The count is zeroed first so that it reflects only these three checks; if it is
			// still zero afterwards, the game ends.
			blocksInBottoms [0].checkAvailabe ();
			blocksInBottoms [1].checkAvailabe ();
			blocksInBottoms [2].checkAvailabe ();
			if(countAvailablePosi == 0)
				GameControllerScript.isEndGame = true;
		}
	}

	void GenerateBlocks(){
		// Destroy Old Blocks
		if (transform.childCount != 0) {
			// Destroy takes effect at the end of the frame, so childCount stays fixed while this
			// loop runs.
			for (int i = 0; i < transform.childCount; i++) {
                Object.Destroy(transform.GetChild(i).gameObject);
			}
		}
		for (int i = 0; i < 3; i++) {
			GenerateOneBlock(i);

		}
	}

	void GenerateOneBlock(int id){
		if (SaveMap.isSaveData) {
            // Saved entries already hold the full prefab number, while random draws append a 0, so
            // a drawn index 7 loads Block70.
            blockPrefabs = (GameObject)Resources.Load("Prefabs/Blocks/Block" + SaveMap.blockIngame[id]);
            // After the last restored block, CompleteReadData clears the flag and blanks the
            // stored save a second later, so later refills are random.
            if (id == 2)
            {
                StartCoroutine(CompleteReadData());
            }
        } else {
			// Block Random
			blockPrefabs = (GameObject)Resources.Load ("Prefabs/Blocks/Block" + getIndexBlock () + "0");
		}
		blockTemp = (GameObject)Instantiate (blockPrefabs);
		blockTemp.transform.SetParent (this.transform);
		blockTemp.transform.localScale = Vector3.one;
		blocksInBottoms [id] = blockTemp.GetComponent<BlockScript> ();
        // Slots 0, 1 and 2 sit at x = -170, 0 and 170, all at y = -230.
        blocksInBottoms[id].CreateMoveForMe(new Vector3(-170 + 170 * id, -230), 21, id);
		countTempBlocks++;
		// Each new block schedules an availability check three seconds later.
		StartCoroutine (CheckMe ());
    }

    public IEnumerator CompleteReadData()
    {
        yield return new WaitForSeconds(1f);
        SaveMap.isSaveData = false;
        SaveMap.SaveRegister();
    }
    public IEnumerator CheckMe(){
		yield return new WaitForSeconds (3);
		isNeedCheck = true;
	}

	int getIndexBlock(){
        // Gen Percent

        if (GameControllerScript.Level == 1)
        {
            temppercent = percentAppears0;
        }
        else if (GameControllerScript.Level == 20)
        {
            temppercent = percentAppears6;
        }
        else if (GameControllerScript.Level == 7 || GameControllerScript.Level == 18)
        {
            temppercent = percentAppears5;
        }
        else if (GameControllerScript.Level == 12)
        {
            temppercent = percentAppears1;
        }
        else if (GameControllerScript.Level == 10 || GameControllerScript.Level == 14 || GameControllerScript.Level == 15 || GameControllerScript.Level == 19)
        {
            temppercent = percentAppears4;
        }
        else if(GameControllerScript.Level == 3 || GameControllerScript.Level == 4 || GameControllerScript.Level == 5 || GameControllerScript.Level == 6 || GameControllerScript.Level == 9 || GameControllerScript.Level == 16)
        {
            temppercent = percentAppears2;
        }
        else
        {
            temppercent = percentAppears3;
        }
        if (isTest)
        {
            return maxBlock;
        }
        // Draws 0 to 99 and subtracts weights in order until the result goes negative. For level 1
        // with percents 4: 4-0 = 4, 4-3 = 1, 1-3 = -2, so index 2 is returned. Every table starts
        // with weight 0, so index 0 is never returned here.
        int percents = Random.Range(0, 1250) % 100;
        for (int i = 0; i < 30; i++)
        {
            percents = percents - temppercent[i];
            if (percents < 0)
            {
                return i;
            }
        }
		// Reached only if the draw outlasts all 30 weights, giving 1 to maxBlock; percentAppears0
		// totals exactly 100, so with it this line is not reached.
		return Random.Range (0, 1250) % maxBlock + 1;
	}
}
