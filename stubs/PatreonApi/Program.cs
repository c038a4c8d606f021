// Stand-in for the Patreon v2 API: starts PatreonApiServer on loopback.
// Usage: PatreonApi <data.json> [port]
using PatreonApi;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: PatreonApi <data.json> [port]");
    return 2;
}

var port = args.Length > 1 ? Int32.Parse(args[1]) : 5123;
using var server = new PatreonApiServer(args[0], port);
Console.WriteLine($"Patreon API stand-in listening on {server.BaseAddress} (Ctrl+C to stop)");
var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
stop.Wait();
return 0;
