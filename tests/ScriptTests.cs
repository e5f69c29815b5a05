/*
 * Checks three pieces of game logic outside a scene: storing a game in PlayerPrefs and reading it
 * back through the static SaveMap fields, mapping a board position to a cell index, and the
 * CellEffect bounce. Save tests call Play.NewPrefs first so stored data can't leak between them.
 * The bounce test advances time only through Engine.Frame.
 */
using Assets.Scripts.GamePlay;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the game rests on that need no scene: the stored game, the board's grid and the bounce.</summary>
public class ScriptTests
{
    [Fact]
    public void SavedGameReadsBackFromThePrefsFile()
    {
        Play.NewPrefs();
        CellInMap[] cells = new CellInMap[100];
        for (int i = 0; i < 100; i++)
            cells[i] = new CellInMap(i != 42, i % 6);
        SaveMap.SaveData(cells, 123.9f, new[] { 130, 21, 10 }, 45.7f, 7, 2.6f);
        SaveMap.SaveRegister();
        // Clearing the in-memory copies means the asserts can only pass if ReadRegister reloads
        // everything from the stored prefs.
        SaveMap.isSaveData = false;
        SaveMap.mapInGame = new int[100];
        SaveMap.blockIngame = new int[3];

        SaveMap.ReadRegister();

        Assert.True(SaveMap.isSaveData);
        // Cell 42 was built with a false flag and reads back as -1. Cell 41 was built with 41 % 6
        // = 5 and keeps that 5.
        Assert.Equal(-1, SaveMap.mapInGame[42]);
        Assert.Equal(5, SaveMap.mapInGame[41]);
        // The floats come back truncated: 123.9 becomes 123, 45.7 becomes 45 and 2.6 becomes 2.
        Assert.Equal(new[] { 123f, 45f, 2f }, new[] { SaveMap.curScore, SaveMap.timer, SaveMap.hesodiem });
        Assert.Equal(new[] { 130, 21, 10 }, SaveMap.blockIngame);
        Assert.Equal(7, SaveMap.Level);
    }

    [Fact]
    public void EmptyOrShortSaveReadsAsNone()
    {
        Play.NewPrefs();
        SaveMap.isSaveData = true;
        SaveMap.ReadRegister();
        Assert.False(SaveMap.isSaveData);

        SaveMap.isSaveData = true;
        // A map string with only three entries is too short to count as a save.
        PlayerPrefs.SetString("SaveData_map", "1;2;3;");
        SaveMap.ReadRegister();
        Assert.False(SaveMap.isSaveData);

        // Saving while isSaveData is false writes something that reads back as no save.
        SaveMap.isSaveData = false;
        SaveMap.SaveRegister();
        SaveMap.isSaveData = true;
        SaveMap.ReadRegister();
        Assert.False(SaveMap.isSaveData);
    }

    [Fact]
    public void BlockIndexOnTheBoardAtItsEdgesAndOffIt()
    {
        // Cells are 34 apart, running from (-153, 185) at index 0 to (153, -121) at index 99. The
        // second vector is added first: -68 + 17 = -51, which is column 3 of row 2, giving 23.
        Assert.Equal(0, CoreMatrix.getIndexOfBlock(new Vector3(-153, 185), new Vector3(0, 0)));
        Assert.Equal(23, CoreMatrix.getIndexOfBlock(new Vector3(-68, 117), new Vector3(17, 0)));
        // 16 units past a cell's centre still hits it, 18 falls off the board.
        Assert.Equal(99, CoreMatrix.getIndexOfBlock(new Vector3(153 + 16, 185 - 306 - 16), new Vector3(0, 0)));
        Assert.Equal(9, CoreMatrix.getIndexOfBlock(new Vector3(153, 185), new Vector3(0, 0)));
        Assert.Equal(90, CoreMatrix.getIndexOfBlock(new Vector3(-153, -121), new Vector3(0, 0)));
        Assert.Equal(-1, CoreMatrix.getIndexOfBlock(new Vector3(-153 - 18, 185), new Vector3(0, 0)));
        Assert.Equal(-1, CoreMatrix.getIndexOfBlock(new Vector3(153 + 18, 185), new Vector3(0, 0)));
        Assert.Equal(-1, CoreMatrix.getIndexOfBlock(new Vector3(0, 185 + 18), new Vector3(0, 0)));
        Assert.Equal(-1, CoreMatrix.getIndexOfBlock(new Vector3(0, -121 - 18), new Vector3(0, 0)));
        Assert.Equal(-1, CoreMatrix.getIndexOfBlock(new Vector3(153, 185), new Vector3(34, 0)));
    }

    [Fact]
    public void BounceReturnsTheCellToItsPlaceWithTheEmptyColour()
    {
        Engine.Reset();
        GameObject cell = new GameObject("Cell");
        cell.transform.localPosition = new Vector3(10, 20);
        CellEffect effect = cell.AddComponent<CellEffect>();
        effect.img = cell.AddComponent<Image>();
        effect.img.color = DataBlock.getColor(3);
        Engine.Frame();

        // After five frames, y goes from 20 to 5, 3 per frame.
        effect.setMove();
        for (int i = 0; i < 5; i++)
            Engine.Frame();
        Assert.Equal(5f, cell.transform.localPosition.y);
        // A second setMove snaps y back to 20 at once. The colour only switches to getColor(0),
        // and the position only resets, on the 20th frame after that.
        effect.setMove();
        Assert.Equal(20f, cell.transform.localPosition.y);
        for (int i = 0; i < 19; i++)
            Engine.Frame();
        Assert.Equal(DataBlock.getColor(3), effect.img.color);
        Engine.Frame();
        Assert.Equal(new Vector3(10, 20), cell.transform.localPosition);
        Assert.Equal(DataBlock.getColor(0), effect.img.color);
    }
}
