/*
 * Tests how ActivationManager reads and writes the activation token file. Each test uses a path in
 * a new random folder under the temp folder; the folder exists only where a test creates it. One
 * test starts a LicenceApiServer on a free loopback port and points CALNEDEX_API_BASE at it, so
 * that VerifyProStatus talks to that server.
 */
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;
using CalneDex.Api.ModsStudio2;
using LicenceServer;
using ModsStudio2Library.Utils.CalneDex.Api.ModsStudio2;
using ModsStudio2Library.Utils.Managers;
using static ModsStudio2Library.Utils.Managers.ActivationManager;

namespace ModsStudio2.Tests.Library;

public class ActivationManagerTests
{
    private static string TempFile() => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "UserData.m2b");

    [Fact]
    public void AProCheckAgainstTheLicenceServerIsRefusedAndWritesNothing()
    {
        // Port 0 lets the system pick a free port; the listener is stopped at once so the server
        // can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        using var server = new LicenceApiServer(port);
        // This sets a variable for the whole process, and it stays set for any tests that run
        // later in it.
        Environment.SetEnvironmentVariable("CALNEDEX_API_BASE", server.BaseAddress);
        var file = TempFile();
        var activation = new ActivationData { Email = "someone@example.org", Token = "t0" };

        var answer = Ms2ProUsers.VerifyProStatus(activation);
        UpdateActivationToken(file, activation, answer);

        // A NotFound answer must leave no token file behind.
        Assert.Equal(ActivationStatus.NotFound, answer.Status);
        Assert.False(File.Exists(file));
    }

    [Fact]
    public void AMissingTokenFileReadsAsNull()
    {
        Assert.Null(ReadActivationToken(TempFile(), TokenReadingPolicy.IgnoreValidity));
    }

    [Fact]
    public void AnExpiredTokenReadsOnlyWhenExpiredIsAllowed()
    {
        var file = TempFile();
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        using (var stream = File.Create(file))
            new XmlSerializer(typeof(ActivationData)).Serialize(stream, new ActivationData { Email = "someone@example.org", Expiry = DateTime.Now.AddDays(-1), Token = "t1" });

        Assert.Null(ReadActivationToken(file, TokenReadingPolicy.RequireValid));
        Assert.False(ReadActivationToken(file, TokenReadingPolicy.AllowExpired).Valid);
    }

    [Theory]
    [InlineData(null)]
    [InlineData(ActivationStatus.NotFound)]
    public void AnUnverifiedAnswerLeavesTheFileAsItWas(ActivationStatus? status)
    {
        var file = TempFile();
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, "not a token");
        // A null answer and a NotFound answer must both leave the file as it was; because its
        // content is not a token, reading it even with IgnoreValidity gives null rather than
        // throwing.
        var answer = status == null ? null : new Ms2ActivationResponse { Status = status.Value, Expiry = DateTime.Now.AddYears(1), Token = "t1" };

        UpdateActivationToken(file, new ActivationData { Email = "someone@example.org" }, answer);

        Assert.Equal("not a token", File.ReadAllText(file));
        Assert.Null(ReadActivationToken(file, TokenReadingPolicy.IgnoreValidity));
    }
}
