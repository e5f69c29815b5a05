/*
 * Holds a snapshot of an unfinished game in static fields and moves it to and from PlayerPrefs as
 * two semicolon-separated strings. SaveData copies the 100 cells, score, three bottom blocks,
 * timer, level and multiplier into memory. SaveRegister writes them out, or blanks both keys when
 * isSaveData is false, and ReadRegister parses them back. Other classes read isSaveData to decide
 * whether to resume.
 */
using UnityEngine;
using System.Text;

namespace Assets.Scripts.GamePlay
{
    class SaveMap
    {
        public static bool isSaveData;
        public static float curScore;
        public static float timer;
        public static float hesodiem;
        public static int Level;
        public static int[] mapInGame = new int[100];
        public static int[] blockIngame = new int[3];


        public static void SaveData(CellInMap[] cell, float curscore, int[] blocks, float time, int level, float heso)
        {
            isSaveData = true;
            for (int i = 0; i < 100; i++)
            {
                // Closed cells are stored as -1, the same value a closed CellInMap is given.
                if (!cell[i].isOpen)
                {
                    mapInGame[i] = -1;
                }
                else
                {
                    mapInGame[i] = cell[i].value;
                }
            }
            curScore = curscore;
            // Keeps a reference to the caller's array rather than copying its values.
            blockIngame = blocks;
            timer = time;
            Level = level;
            hesodiem = heso;
        }

        public static void SaveRegister()
        {
            if (isSaveData)
            {
                StringBuilder temp = new StringBuilder();
                for (int i = 0; i < 100; i++)
                {
                    // Each value gets a trailing semicolon, so Split later yields 101 pieces, the
                    // last one empty.
                    temp.Append(mapInGame[i] + ";");
                }
                PlayerPrefs.SetString("SaveData_map", temp.ToString());
                temp = new StringBuilder();
                temp.Append(isSaveData.ToString() + ";");
                // Floats are truncated when written, so a score of 123.7 is saved as 123.
                temp.Append(((int)curScore).ToString() + ";");
                temp.Append(((int)timer).ToString() + ";");
                temp.Append(((int)hesodiem).ToString() + ";");
                temp.Append(blockIngame[0].ToString() + ";");
                temp.Append(blockIngame[1].ToString() + ";");
                temp.Append(blockIngame[2].ToString() + ";");
                temp.Append(Level.ToString() + ";");
                PlayerPrefs.SetString("SaveData_tempData", temp.ToString());
            }
            else
            {
                PlayerPrefs.SetString("SaveData_map", string.Empty);
                PlayerPrefs.SetString("SaveData_tempData", string.Empty);
            }
        }

        public static void ReadRegister()
        {
            string[] tempData = PlayerPrefs.GetString("SaveData_map", string.Empty).Split(';');
            // An empty or blanked key splits into one piece, which fails this check and marks no
            // saved game.
            if(tempData.Length < 100)
            {
                isSaveData = false;
                return;
            }
            for (int i = 0; i < 100; i++)
            {
				mapInGame[i] = System.Convert.ToInt16(tempData[i]);
            }
            string[] tempData2 = PlayerPrefs.GetString("SaveData_tempData", string.Empty).Split(';');
            // With fewer than eight fields the map stays read but the flag, score and blocks are
            // left as they were; the string written by SaveRegister splits into nine.
            if(tempData2.Length < 8){
                return;
            }
			isSaveData = System.Convert.ToBoolean(tempData2[0]);
			curScore = System.Convert.ToInt32(tempData2[1]);
			timer = System.Convert.ToInt32(tempData2[2]);
			hesodiem = System.Convert.ToInt32(tempData2[3]);
			blockIngame[0] = System.Convert.ToInt32(tempData2[4]);
			blockIngame[1] = System.Convert.ToInt32(tempData2[5]);
			blockIngame[2] = System.Convert.ToInt32(tempData2[6]);
			Level = System.Convert.ToInt32(tempData2[7]);
        }
    }
}
