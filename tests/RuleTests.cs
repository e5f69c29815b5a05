/*
 * Checks the rules in-process rather than through a game process: Play.Save writes the stored
 * game, SaveMap.ReadRegister reads it back, and the game scene is loaded into the stub engine so
 * the controller can be called directly. The first test compares isAvailablePickDown, for every
 * piece id and anchor cell, with a fit worked out here from the piece prefab's squares, then
 * places the piece and checks its colour on the board. The other two check the score for lines
 * cleared together and for a second line finished while a first is still clearing.
 */
using System.Linq;
using Assets.Scripts.GamePlay;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The fit checks and the scoring that placing and clearing rest on, through the game scene the start builds.</summary>
public class RuleTests
{
    /// <summary>
    /// Five closed cells (x) and five coloured ones (digits) scattered over the board; every other
    /// cell is open and empty.
    /// </summary>
    static readonly string[] obstacles = { "..x......1", "..........", "...1..x...", "..........", "x....1....", "..........", "......x...", "..1.......", ".........x", "....1....." };

    /// <summary>The game scene, freshly loaded from the stored game, and its controller.</summary>
    static GameControllerScript LoadGame()
    {
        // Called once per piece so each check starts from the stored board, not one already filled
        // by the previous placement.
        Engine.Reset();
        Engine.Load(2);
        Engine.Frame();
        return Engine.Objects.Select(o => o.GetComponent<GameControllerScript>()).First(g => g != null);
    }

    [Fact]
    public void EachPieceFitsExactlyWhereItsSquaresLieOverOpenEmptyCellsAndFillsThem()
    {
        Play.NewPrefs();
        Play.Save(new[] { 10, 10, 10 }, 0, obstacles);
        SaveMap.ReadRegister();
        Scenes.Register();
        // Each public field of BlocksControllerScript holds one int piece id, read by reflection.
        foreach (int id in typeof(BlocksControllerScript).GetFields().Select(f => (int)f.GetValue(null)))
        {
            GameControllerScript game = LoadGame();
            Transform block = Resources.Load<GameObject>("Prefabs/Blocks/Block" + id).transform;
            Transform[] squares = Enumerable.Range(0, block.childCount).Select(block.GetChild).ToArray();
            int[] first = null;
            int firstAnchor = 0;
            for (int anchor = 0; anchor < 100; anchor++)
            {
                // Places the piece so its first square lies on the anchor cell: column c sits at x
                // = -153 + 34c and row r at y = 185 - 34r, so anchor 23 gives (-51, 117), less the
                // first square's local offset.
                Vector3 piece = new Vector3(-153 + 34 * (anchor % 10), 185 - 34 * (anchor / 10)) - squares[0].localPosition;
                // Maps each square to a cell index; a negative index means the square is off the
                // board.
                int[] cells = squares.Select(s => CoreMatrix.getIndexOfBlock(piece, s.localPosition)).ToArray();
                bool fits = cells.All(c => c >= 0 && obstacles[c / 10][c % 10] == '.');
                // The game's answer with placing turned off must match this reckoning at every
                // anchor.
                Assert.True(fits == game.isAvailablePickDown(id, anchor, 3, false), "piece " + id + " at " + anchor);
                if (fits && first == null)
                {
                    first = cells;
                    firstAnchor = anchor;
                }
            }
            // Places at the first fitting anchor in colour 3, then checks that exactly those cells
            // show that colour.
            game.isAvailablePickDown(id, firstAnchor, 3, true);
            Image[] board = Enumerable.Range(0, 100).Select(i => Engine.Objects.First(o => o.name == "Cell_" + i).GetComponent<Image>()).ToArray();
            Assert.Equal(first.OrderBy(c => c), Enumerable.Range(0, 100).Where(i => board[i].color.Equals((Color)DataBlock.getColor(3))));
        }
        SaveMap.isSaveData = false;
    }

    [Fact]
    public void LinesClearedTogetherEarnTheBonusAndTheirCrossingScoresOnce()
    {
        string prefs = Play.NewPrefs();
        // Row 0 is empty only at cell 0 and column 0 is full below it, so piece 10 at cell 0
        // finishes a row and a column at once; the score goes from 100 to 328, with the shared
        // cell 0 counted once.
        Play.Save(new[] { 10, 20, 160 }, 100, new[] { ".111111111" }.Concat(Enumerable.Repeat("1.........", 9)).ToArray());
        string[] screens = Play.Run(prefs, null, "click Play", "click OK", "drag 0 0");
        Assert.Contains("Score: 328\n", screens[3]);
    }

    [Fact]
    public void ALineFilledWhileAnotherClearsIsClearedWholeWithoutTheOthersBonus()
    {
        Play.NewPrefs();
        Play.Save(new[] { 10, 10, 10 }, 0, "123451234.", "123451234.");
        SaveMap.ReadRegister();
        Scenes.Register();
        GameControllerScript game = LoadGame();
        // Filling cell 9 starts clearing row 0, and six frames put that clear under way before row
        // 1 is finished at cell 19.
        game.isAvailablePickDown(10, 9, 3, true);
        for (int i = 0; i < 6; i++)
            Engine.Frame();
        game.isAvailablePickDown(10, 19, 3, true);
        // Sixty frames let both clears end; afterwards every one of the twenty cells takes a piece
        // again.
        for (int i = 0; i < 60; i++)
            Engine.Frame();
        Assert.All(Enumerable.Range(0, 20), i => Assert.True(game.isAvailablePickDown(10, i, 3, false), "cell " + i));
        // Each row scores 126 on its own, with no bonus for being cleared alongside the other.
        Assert.Equal(2 * 126, GameControllerScript.Score);
        SaveMap.isSaveData = false;
    }
}
