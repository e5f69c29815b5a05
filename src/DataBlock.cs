/*
 * Maps values to colors: getIndexColor groups a value by its tens into indices 1–5, and getColor
 * turns an index into a Color32, with -1 transparent and 0 light gray.
 */
using UnityEngine;

public static class DataBlock {
	public static int getIndexColor(int i){
		// Example: 35/10 = 3 gives index 2; 120 gives 4.
		switch (i / 10) {
		case 1:
			return 1;
		case 2:
		case 3:
		case 4:
			return 2;
		case  5:
		case 6:
		case 7:
			return 3;
		case 8:
		case 9:
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
		case 15:
		case 16:
		case 17:
			return 4;
		}
		// Values below 10, including negatives above -10, and values of 180 or more get index 5.
		return 5;
	}
	public static Color getColor(int indexColor){
		switch (indexColor) {
		case -1:
			return new Color32 (0, 0, 0, 0);
		case 0:
			return new Color32 (230, 230, 230, 255);
		case 1:
			return new Color32 (64, 181, 240, 255);
		case 2:
			return new Color32 (244, 100, 100, 255);
		case 3:
			return new Color32 (255, 198, 62, 255);
		case 4:
			return new Color32 (104, 218, 82, 255);
		}
		return new Color32 (186, 131, 232, 255);
	}
}
