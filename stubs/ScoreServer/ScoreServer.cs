// Stand-in for the game's score server: it keeps each device's name and best score per mode in memory,
// listens on 127.0.0.1, and answers topscore, updatename and userscore as HTTPControllerScript asks them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public class ScoreServer
{
    class Player
    {
        public string name = string.Empty;
        public Dictionary<int, (int score, long order)> best = new Dictionary<int, (int, long)>();
    }

    readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
    long submissions;
    WebApplication app;

    /// <summary>Port 0 takes a free one.</summary>
    public int Port { get; private set; }

    public static ScoreServer Start(int port)
    {
        ScoreServer server = new ScoreServer();
        WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls("http://127.0.0.1:" + port);
        server.app = builder.Build();
        server.app.Run(server.Answer);
        server.app.StartAsync().Wait();
        server.Port = new Uri(server.app.Urls.First()).Port;
        return server;
    }

    public void Stop()
    {
        app.StopAsync().Wait();
    }

    Task Answer(HttpContext context)
    {
        IQueryCollection query = context.Request.Query;
        string service = context.Request.Path.Value.Split('/').Last();
        string device = query["deviceid"];
        lock (players)
        {
            Player player;
            if (!players.TryGetValue(device ?? string.Empty, out player))
                players[device ?? string.Empty] = player = new Player();
            if (query.ContainsKey("name"))
                player.name = query["name"];
            if (service == "topscore")
                return context.Response.WriteAsync("[" + JsonSerializer.Serialize(new { data = TopScore(device, int.Parse(query["modeid"])) }) + "]\n");
            if (service == "userscore")
            {
                int mode = int.Parse(query["modeid"]), score = int.Parse(query["score"]);
                if (!player.best.ContainsKey(mode) || player.best[mode].score < score)
                    player.best[mode] = (score, submissions++);
            }
            else if (service != "updatename")
            {
                context.Response.StatusCode = 404;
                return Task.CompletedTask;
            }
            return context.Response.WriteAsync("{\"status\":\"ok\"}");
        }
    }

    /// <summary>The mode's ten best, then the caller's own row where it is not among them.</summary>
    List<object> TopScore(string device, int mode)
    {
        var board = players.Where(p => p.Value.best.ContainsKey(mode))
            .OrderByDescending(p => p.Value.best[mode].score).ThenBy(p => p.Value.best[mode].order)
            .Select((p, i) => new { stt = i + 1, name = p.Value.name, score = p.Value.best[mode].score, me = p.Key == device })
            .ToList();
        return board.Where(row => row.stt <= 10 || row.me).Cast<object>().ToList();
    }
}
