// Stand-in for the activation API (the ms2/* routes of the licence server): starts
// LicenceApiServer on loopback. Point the library at it with CALNEDEX_API_BASE=<the address printed>.
// Usage: LicenceServer [port]
using LicenceServer;

var port = args.Length > 0 ? Int32.Parse(args[0]) : 5180;
using var server = new LicenceApiServer(port);
Console.WriteLine($"Licence API stand-in listening on {server.BaseAddress} (Ctrl+C to stop)");
var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
stop.Wait();
return 0;
