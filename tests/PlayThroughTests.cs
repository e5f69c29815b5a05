/*
 * Drives the whole game through Play.Run, which starts a fresh game process per call and splits
 * its output at each prompt, so index 0 is the start-up screen and index n is what command n
 * printed. Each test gets its own prefs file from Play.NewPrefs and often seeds a stored game with
 * Play.Save first. Because this process points PlayerPrefs.path at that same file, a test can also
 * read or change prefs between runs. Assertions look at panel names, the board rows cut out by
 * Play.Board, the tray ids and the score, timer, ads and analytics lines.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The game played through the start as a person would type it.</summary>
public class PlayThroughTests
{
    /// <summary>
    /// Row 0 with nine coloured cells and an empty last one, so dropping piece 10 at cell 9
    /// completes it.
    /// </summary>
    static readonly string[] row0 = { "123451234." };
    static readonly string emptyBoard = string.Join("\n", Enumerable.Repeat("..........", 10));

    /// <summary>
    /// Returns the piece ids after "tray: " as one space-separated string, or an empty string when
    /// the screen has no tray line.
    /// </summary>
    static string Tray(string screen)
    {
        return Regex.Match(screen, "tray: (.*)").Groups[1].Value;
    }

    [Fact]
    public void MenuStartsWithMusicNamePromptAndBanner()
    {
        // Passing null stores no name, so the game has to ask for one.
        string prefs = Play.NewPrefs(null);
        string[] first = Play.Run(prefs, null);
        Assert.Contains("panels: EnterName\n", first[0]);
        Assert.Contains("music: playing", first[0]);
        Assert.Contains("Ads: banner loaded", first[0]);
        // Written by this process into the same prefs file, so the second run finds a name and
        // opens no panel at start.
        PlayerPrefs.SetString("NameOfMe", "Tester");
        Assert.Contains("panels: \n", Play.Run(prefs, null)[0]);
    }

    [Fact]
    public void SettingsFlipAreStoredAndOutliveARestart()
    {
        string prefs = Play.NewPrefs();
        // first[1] is the screen after opening Settings, [2] after Music, [3] after Sound and [4]
        // after Settings closes the panel again.
        string[] first = Play.Run(prefs, null, "click Settings", "click Music", "click Sound", "click Settings");
        Assert.Contains("panels: SettingsPanel", first[1]);
        Assert.Contains("Music shows Music On", first[1]);
        Assert.Contains("Music shows Music Off", first[2]);
        Assert.Contains("music: stopped", first[2]);
        Assert.Contains("Sound shows Sound Off", first[3]);
        Assert.Contains("panels: \n", first[4]);
        // A new process reads the stored flags: music starts stopped and Sound is still off, and
        // clicking Music turns music back on.
        string[] second = Play.Run(prefs, null, "click Settings", "click Music");
        Assert.Contains("music: stopped", second[0]);
        Assert.Contains("Sound shows Sound Off", second[1]);
        Assert.Contains("music: playing", second[2]);
    }

    [Fact]
    public void PlayOffersTheSaveFirstAndCancelShowsModeSelect()
    {
        string prefs = Play.NewPrefs();
        // With no stored game, Play leads to mode select and TimeAttack to the map picker, so
        // screens[2] is the picker.
        Assert.Contains("--- map select ---", Play.Run(prefs, null, "click Play", "click TimeAttack")[2]);
        Play.Save(new[] { 10, 20, 160 }, 100, row0);
        // Once a game is stored, Play first asks to resume; Cancel declines and shows mode select,
        // from where Custom reaches the picker.
        string[] screens = Play.Run(prefs, null, "click Play", "click Cancel", "click Custom");
        Assert.Contains("PopupText: Do you want to resume game ?", screens[1]);
        Assert.Contains("panels: ModeSelect\n", screens[2]);
        Assert.Contains("--- map select ---", screens[3]);
    }

    [Fact]
    public void BackClosesThePanelThenAsksAndQuits()
    {
        // Escape first closes Settings, then asks to exit; OK quits, so the final Play prints
        // nothing and the output has five parts, the start screen and four commands.
        string[] screens = Play.Run(Play.NewPrefs(), null, "click Settings", "key Escape", "key Escape", "click OK", "click Play");
        Assert.Contains("panels: \n", screens[2]);
        Assert.Contains("PopupText: Do you want to exit game ?", screens[3]);
        Assert.Contains("Application.Quit", screens[4]);
        Assert.Equal(5, screens.Length);
    }

    [Fact]
    public void MapPickerWrapsBothWaysAndComingInClearsTheSave()
    {
        string prefs = Play.NewPrefs();
        Play.Save(new[] { 10, 20, 160 }, 100, row0);
        // From the starting level Previous shows Level 20, and two Nexts show Level 1 then Level
        // 2, so the picker wraps both ways; Escape returns to the menu.
        string[] screens = Play.Run(prefs, null, "click Play", "click Cancel", "click Custom", "click Previous", "click Next", "click Next", "key Escape");
        Assert.Contains("Level: Level 20\nMap shows Map20", screens[4]);
        Assert.Contains("Level: Level 1\nMap shows Map1", screens[5]);
        Assert.Contains("Level: Level 2\nMap shows Map2", screens[6]);
        Assert.Contains("--- menu ---", screens[7]);
        // Declining the resume offer and going into a mode left the stored map empty, read here
        // from the same file.
        Assert.Equal(string.Empty, PlayerPrefs.GetString("SaveData_map", "none"));
    }

    [Fact]
    public void TheBoardComesFromTheMapAndThreePiecesSlideIn()
    {
        // screens[3] is the game just after Start on the Custom map picked by default.
        string game = Play.Run(Play.NewPrefs(), null, "click Play", "click Custom", "click Start")[3];
        Assert.Equal(emptyBoard, Play.Board(game));
        int[] tray = Tray(game).Split(' ').Select(int.Parse).ToArray();
        Assert.Equal(3, tray.Length);
        // Each tray id is a multiple of ten from 10 to 290.
        Assert.All(tray, id => Assert.True(id % 10 == 0 && id >= 10 && id <= 290));
        // A Custom game prints no timer line.
        Assert.DoesNotContain("Timer:", game);
    }

    [Fact]
    public void ADropPlacesWhereItFitsAndOtherwiseGoesBack()
    {
        string prefs = Play.NewPrefs();
        // Cell 24, row 2 column 4, is closed; row 0 is filled up to cell 9.
        Play.Save(new[] { 10, 20, 160 }, 100, row0[0], "..........", "....x.....");
        // Each drag names a tray slot and a target cell; slot 1 holds piece 20.
        string[] screens = Play.Run(prefs, null, "click Play", "click OK", "drag 1 0", "drag 1 100", "drag 1 23", "drag 1 25");
        string before = Play.Board(screens[2]);
        // Drops at cell 0 (already coloured), 100 (off the board) and 23 (reaching onto closed
        // cell 24) change nothing, and the tray stays as it was.
        for (int i = 3; i <= 5; i++)
        {
            Assert.Equal(before, Play.Board(screens[i]));
            Assert.Equal("10 20 160", Tray(screens[i]));
        }
        // At 25 the piece fills cells 25 and 26 beside the closed cell, and only slot 1 gets a new
        // id.
        Assert.Equal("....xRR...", Play.Board(screens[6]).Split('\n')[2]);
        Assert.Matches("10 [0-9]+ 160", Tray(screens[6]));
    }

    [Fact]
    public void ATapTurnsAPieceAndItsDropFillsTheTurnedCells()
    {
        string prefs = Play.NewPrefs();
        Play.Save(new[] { 10, 20, 160 }, 100, row0);
        // Tapping slot 1 turns piece 20 into 21; dropped at cell 30 it fills cells 30 and 40, one
        // above the other, where 20 lay across two columns.
        string[] screens = Play.Run(prefs, null, "click Play", "click OK", "tap 1", "drag 1 30");
        Assert.Equal("10 21 160", Tray(screens[3]));
        string[] board = Play.Board(screens[4]).Split('\n');
        Assert.Equal("R.........", board[3]);
        Assert.Equal("R.........", board[4]);
    }

    [Fact]
    public void AFullRowClearsAndScoresEachCellByItsColour()
    {
        string prefs = Play.NewPrefs();
        // A best of 150 lies between the score before the clear (100) and after it (220), so the
        // notice appears only after the drop.
        PlayerPrefs.SetInt("HighestScore_custom", 150);
        Play.Save(new[] { 10, 20, 160 }, 100, row0);
        // Slot 0 holds piece 10; dropping it at cell 9 completes row 0, which clears the board and
        // adds 120 points.
        string[] screens = Play.Run(prefs, null, "click Play", "click OK", "drag 0 9");
        Assert.Contains("Score: 100\n", screens[2]);
        Assert.DoesNotContain("High Score", screens[2]);
        Assert.Equal(emptyBoard, Play.Board(screens[3]));
        Assert.Contains("Score: 220\n", screens[3]);
        Assert.Contains("Notice: High Score", screens[3]);
    }

    [Fact]
    public void TimeAttackCountsDownAndEndsBelowZero()
    {
        // Right after Start the timer reads 89; ten seconds bring it to 79, 79 more to 0 with no
        // panel yet, and only the next second, below zero, opens GameOver.
        string[] screens = Play.Run(Play.NewPrefs(), null, "click Play", "click TimeAttack", "click Start", "wait 10", "wait 79", "wait 1");
        Assert.Contains("Timer: 89\n", screens[3]);
        Assert.Contains("Timer: 79\n", screens[4]);
        Assert.Contains("Timer: 0\n", screens[5]);
        Assert.Contains("panels: \n", screens[5]);
        Assert.Contains("panels: GameOver", screens[6]);
    }

    /// <summary>A checkerboard leaves no two open cells side by side, so none of 20, 170 and 270 fits.</summary>
    internal static void SaveWhereNothingFits(int score)
    {
        Play.Save(new[] { 20, 170, 270 }, score, Enumerable.Range(0, 10).Select(r => r % 2 == 0 ? "1.1.1.1.1." : ".1.1.1.1.1").ToArray());
    }

    [Fact]
    public void GameOverShowsTheMultipliedScoreAndTheBestAndItsButtonsWork()
    {
        string prefs = Play.NewPrefs();
        SaveWhereNothingFits(100);
        // Index n is the screen after command n: waits at 3 and 4, Retry at 5, F1 at 6, Home at 7,
        // the new game's Start at 10, F1 at 11 and HighScore at 12.
        string[] screens = Play.Run(prefs, null, "click Play", "click OK", "wait 2", "wait 1", "click Retry", "key F1", "click Home",
            "click Play", "click Custom", "click Start", "key F1", "click HighScore");
        // Two seconds into the resumed game no panel is open yet; one more second brings GameOver.
        Assert.Contains("panels: \n", screens[3]);
        Assert.Contains("panels: GameOver\n", screens[4]);
        // The stored score of 100 shows doubled as 200, which beats the absent best and is kept as
        // the new Custom best.
        Assert.Contains("YourScore: 200\nBestScore: 200\n", screens[4]);
        Assert.Equal(200, PlayerPrefs.GetInt("HighestScore_custom", 0));
        // Retry starts over with an empty board and three fresh pieces.
        Assert.Equal(emptyBoard, Play.Board(screens[5]));
        Assert.Contains("panels: \n", screens[5]);
        Assert.Matches("tray: [0-9]+ [0-9]+ [0-9]+", screens[5]);
        // F1 in the new game shows its score of 0 against the kept best of 200.
        Assert.Contains("YourScore: 0\nBestScore: 200\n", screens[6]);
        Assert.Contains("--- menu ---\npanels: \n", screens[7]);
        // HighScore, clicked after F1 in a later game, returns to the menu with the ranking panel
        // open.
        Assert.Contains("--- menu ---\npanels: RankingPanel", screens[12]);

        // The one hole takes piece 50 only once it is turned to 60, so the game goes on.
        Play.Save(new[] { 50, 160, 160 }, 100, new[] { ".1.1.1.1.1", "..1.1.1.1.", "11.1.1.1.1" }.Concat(Enumerable.Range(3, 7).Select(r => r % 2 == 0 ? ".1.1.1.1.1" : "1.1.1.1.1.")).ToArray());
        Assert.Contains("panels: \n", Play.Run(prefs, null, "click Play", "click OK", "wait 3")[3]);
    }

    [Fact]
    public void PauseShowsAnAdAndHomeSavesTheGameForTheMenu()
    {
        string prefs = Play.NewPrefs();
        Play.Save(new[] { 10, 20, 160 }, 100, row0);
        // The drop at command 3 clears row 0 for 220 points; then PauseButton, Ad, Resume, Escape
        // and Home run at 4 to 8, and Play and OK at 9 and 10.
        string[] screens = Play.Run(prefs, null, "click Play", "click OK", "drag 0 9", "click PauseButton", "click Ad", "click Resume",
            "key Escape", "click Home", "click Play", "click OK");
        // The pause panel shows one of four ads, and clicking it opens a store link.
        Assert.Matches("panels: Pause\n(.|\n)*Ad shows Ad[1-4]\n", screens[4]);
        Assert.Contains("OpenURL https://play.google.com/store/apps/", screens[5]);
        Assert.Contains("panels: \n", screens[6]);
        Assert.Contains("panels: Pause\n", screens[7]);
        Assert.Contains("--- menu ---", screens[8]);
        Assert.Contains("PopupText: Do you want to resume game ?", screens[9]);
        // Home stored the game, so after resuming, the board, tray and score of 220 match
        // screens[3], the state just after the clear.
        Assert.Equal(Play.Board(screens[3]), Play.Board(screens[10]));
        Assert.Equal(Tray(screens[3]), Tray(screens[10]));
        Assert.Contains("Score: 220\n", screens[10]);
    }

    [Fact]
    public void TheGameSavedAtHomeResumesAfterARestartAndIsThenWiped()
    {
        string prefs = Play.NewPrefs();
        // Custom then Next picks Level 2; after two drags Escape pauses and Home stores the game,
        // so first[6] is the last state before saving.
        string[] first = Play.Run(prefs, null, "click Play", "click Custom", "click Next", "click Start", "drag 0 44", "drag 1 0", "key Escape", "click Home");
        string[] second = Play.Run(prefs, null, "click Play", "click OK", "wait 1");
        // At least one of the two drags placed a piece, so the stored board is not empty.
        Assert.NotEqual(emptyBoard, Play.Board(first[6]));
        Assert.Equal(Play.Board(first[6]), Play.Board(second[2]));
        Assert.Equal(Tray(first[6]), Tray(second[2]));
        Assert.Equal(Regex.Match(first[6], "Score: .*").Value, Regex.Match(second[2], "Score: .*").Value);
        // The resumed game logs its screen under the stored level.
        Assert.Contains("Analytics: screen Level 2", second[2]);
        // Resuming wiped the stored map, so a third run's Play goes straight to mode select with
        // no offer.
        Assert.Equal(string.Empty, PlayerPrefs.GetString("SaveData_map", "none"));
        Assert.Contains("panels: ModeSelect", Play.Run(prefs, null, "click Play")[1]);
    }

    [Fact]
    public void TheBannerIsMadeShownAndHiddenAndEachShownInterstitialIsFollowedByANewOne()
    {
        // Ranking at 1, Exit at 2, Play at 3, Start at 5, F1 at 6, Retry at 7 and F1 again at 8.
        string[] screens = Play.Run(Play.NewPrefs(), null, "click Ranking", "click Exit", "click Play", "click Custom", "click Start", "key F1", "click Retry", "key F1");
        Assert.Contains("Ads: banner created, 320x50 at Bottom\nAds: banner loaded", screens[0]);
        Assert.Contains("Ads: banner hidden", screens[1]);
        Assert.Contains("Ads: banner shown", screens[2]);
        // Showing an interstitial is followed at once by creating and loading the next one, so the
        // second F1 can show one again.
        Assert.Contains("Ads: interstitial shown\nAds: interstitial created\nAds: interstitial loaded\n", screens[6]);
        Assert.Contains("Ads: interstitial shown\n", screens[8]);
    }

    [Fact]
    public void TheGameScreenIsLoggedByLevel()
    {
        // Two Nexts from the first level pick Level 3, which is logged when Start opens the game.
        string[] screens = Play.Run(Play.NewPrefs(), null, "click Play", "click Custom", "click Next", "click Next", "click Start");
        Assert.Contains("Analytics: screen Level 3", screens[5]);
    }
}
