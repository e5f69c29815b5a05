/*
 * Models one map cell as an open flag plus a value; building a closed cell with the two-argument
 * constructor forces its value to -1.
 */
using UnityEngine;

public class CellInMap
{
    public CellInMap()
    {
        value = 0;
        isOpen = true;
    }

    public CellInMap(bool isOep, int val = 0)
    {
        value = val;
        isOpen = isOep;
        if (!isOep)
            value = -1;
    }

    public bool isOpen { get; set; }
    public int value { get; set; }
}

public class MapController : MonoBehaviour
{
    void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
}
