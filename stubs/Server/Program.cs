// Stand-in game server (not the real backend): the console program: dotnet run --project stubs/Server -- --port N [--data FILE] [--lobby]
using System;
using System.Globalization;
using StandInServer;

int port = 0;
string dataFile = null;
bool lobby = false;
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], NumberStyles.Integer, CultureInfo.InvariantCulture, out port))
    {
        i++;
    }
    else if (args[i] == "--data" && i + 1 < args.Length)
    {
        dataFile = args[++i];
    }
    else if (args[i] == "--lobby")
    {
        lobby = true;
    }
    else
    {
        Console.Error.WriteLine("usage: StandInServer --port N [--data FILE] [--lobby]   (port 0: a free one; --lobby: the remote config has the lobby on)");
        return 2;
    }
}

var server = new GameServer(dataFile);
if (lobby)
{
    server.State.Data.remoteConfig["isLoadHomeWithoutLobby"] = false;
}
int actualPort = server.Start(port);
Console.WriteLine($"Stand-in game server listening on {server.BaseUrl} (port {actualPort})");
server.WaitForShutdown();
server.Stop();
return 0;
