/*
 * Checks the score board against a ScoreServer started in this process, which the game reaches
 * through its http_proxy variable and the test reaches directly through Ask. Board reads a mode's
 * top scores for SystemInfo.deviceUniqueIdentifier, which the stub derives from the machine name,
 * so the test and the game process share one device id. The tests read mode 10 as the Custom board
 * and 11 as the timer board.
 */
using System;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using Xunit;

/// <summary>The score board, with the score server stand-in started here on 127.0.0.1 and the game pointed at it by http_proxy.</summary>
public class RankTests : IDisposable
{
    readonly ScoreServer server = ScoreServer.Start(0);
    readonly HttpClient client = new HttpClient();

    /// <summary>
    /// The game uses this address as its proxy; Ask uses it as a plain base URL for the same
    /// server.
    /// </summary>
    string Proxy { get { return "http://127.0.0.1:" + server.Port; } }

    string Ask(string service)
    {
        return client.GetStringAsync(Proxy + "/manager/index.php/services/" + service).Result;
    }

    string Board(int mode)
    {
        return Ask("topscore?deviceid=" + SystemInfo.deviceUniqueIdentifier + "&modeid=" + mode);
    }

    /// <summary>
    /// xUnit builds one instance per test, so each test has its own server, stopped here.
    /// </summary>
    public void Dispose()
    {
        server.Stop();
    }

    [Fact]
    public void AnEnteredNameIsStoredAndSentWithAZeroScoreForBothBoards()
    {
        string prefs = Play.NewPrefs(null);
        // The first OKName, with no name typed, keeps the prompt open; the typed name, double
        // space included, is stored and sent unchanged.
        string[] screens = Play.Run(prefs, Proxy, "click OKName", "type YourName Anna  Lee", "click OKName");
        Assert.Contains("panels: EnterName", screens[1]);
        Assert.Contains("panels: \n", screens[3]);
        Assert.Equal("Anna  Lee", PlayerPrefs.GetString("NameOfMe", null));
        Assert.Contains("\"name\":\"Anna  Lee\",\"score\":0,\"me\":true", Board(10));
        Assert.Contains("\"name\":\"Anna  Lee\",\"score\":0,\"me\":true", Board(11));
    }

    [Fact]
    public void TheRankingShowsTheTenBestAndTheOwnRankOnBothBoards()
    {
        // Ten other devices score i*10+mode, so on board 10 Player 10 leads with 110 and Player 1
        // is tenth with 20, and on board 11 the leader has 111.
        for (int i = 1; i <= 10; i++)
            foreach (int mode in new[] { 10, 11 })
                Ask("userscore?deviceid=other" + i + "&gameid=10&score=" + (i * 10 + mode) + "&name=Player%20" + i + "&modeid=" + mode);
        // This device scores 5 and 6, below all ten, so it ranks 11th on each board.
        Ask("userscore?deviceid=" + SystemInfo.deviceUniqueIdentifier + "&gameid=10&score=5&name=Me&modeid=10");
        Ask("userscore?deviceid=" + SystemInfo.deviceUniqueIdentifier + "&gameid=10&score=6&name=Me&modeid=11");
        // Apply renames this device's entry, which the server then lists at place 11 as New Me.
        string[] screens = Play.Run(Play.NewPrefs(), Proxy, "click Ranking", "click TimerBoard", "type NewName New Me", "click Apply", "click Exit");
        Assert.Contains("Rank1Name: Player 10\nRank1Score: 110\n", screens[1]);
        Assert.Contains("Rank10Name: Player 1\nRank10Score: 20\nMyRank: 11\nMyScore: 5\n", screens[1]);
        Assert.Contains("Rank1Name: Player 10\nRank1Score: 111\n", screens[2]);
        Assert.Contains("MyRank: 11\nMyScore: 6\n", screens[2]);
        Assert.Contains("\"stt\":11,\"name\":\"New Me\"", Board(10));
        Assert.Contains("panels: \n", screens[5]);
    }

    [Fact]
    public void OnlyANewBestReachesTheServer()
    {
        string prefs = Play.NewPrefs();
        // A stored best of 500 keeps the doubled game-over score of 200 from being sent; after
        // lowering the best to 150, the same game reaches the server.
        PlayerPrefs.SetInt("HighestScore_custom", 500);
        PlayThroughTests.SaveWhereNothingFits(100);
        Play.Run(prefs, Proxy, "click Play", "click OK", "wait 3");
        Assert.DoesNotContain("\"me\":true", Board(10));
        PlayerPrefs.SetInt("HighestScore_custom", 150);
        PlayThroughTests.SaveWhereNothingFits(100);
        Play.Run(prefs, Proxy, "click Play", "click OK", "wait 3");
        Assert.Contains("\"name\":\"Tester\",\"score\":200,\"me\":true", Board(10));
    }

    [Fact]
    public void WithTheServerDownTheRankingStaysEmptyAndTheErrorIsLogged()
    {
        string proxy = Proxy;
        // With the server stopped before the run, the ranking request fails: an error line is
        // logged and no rows are filled, yet the panel still opens.
        server.Stop();
        string[] screens = Play.Run(Play.NewPrefs(), proxy, "click Ranking");
        Assert.Contains("Error: ", screens[1]);
        Assert.DoesNotContain("Rank1Name", screens[1]);
        Assert.Contains("panels: RankingPanel", screens[1]);
    }
}
