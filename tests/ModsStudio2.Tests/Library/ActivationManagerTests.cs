using System.Net;
using System.Net.Sockets;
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
    public void ActivationCallsAgainstTheLicenceServerAreRefusedAndWriteNothing()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        using var server = new LicenceApiServer(port);
        Environment.SetEnvironmentVariable("CALNEDEX_API_BASE", server.BaseAddress);
        var file = TempFile();
        var activation = new ActivationData { Email = "someone@example.org", Token = "t0" };

        var answers = new[]
        {
            Ms2Activation.Activate(activation.Email),
            Ms2Activation.Check(activation.Token),
            Ms2Activation.Verify(activation.Email),
            Ms2ProUsers.VerifyProStatus(activation)
        };

        foreach (var answer in answers)
        {
            Assert.Equal(ActivationStatus.NotFound, answer.Status);
            UpdateActivationToken(file, activation, answer);
        }

        Assert.False(File.Exists(file));
        Assert.Null(ReadActivationToken(file, TokenReadingPolicy.IgnoreValidity));
    }

    [Theory]
    [InlineData(TokenReadingPolicy.RequireValid)]
    [InlineData(TokenReadingPolicy.AllowExpired)]
    [InlineData(TokenReadingPolicy.IgnoreValidity)]
    public void AMissingTokenFileReadsAsNull(TokenReadingPolicy policy)
    {
        Assert.Null(ReadActivationToken(TempFile(), policy));
    }

    [Theory]
    [InlineData(null)]
    [InlineData(ActivationStatus.NotFound)]
    [InlineData(ActivationStatus.InProgress)]
    [InlineData(ActivationStatus.Error)]
    public void AnUnverifiedAnswerLeavesTheFileAsItWas(ActivationStatus? status)
    {
        var file = TempFile();
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, "not a token");
        var answer = status == null ? null : new Ms2ActivationResponse { Status = status.Value, Expiry = DateTime.Now.AddYears(1), Token = "t1" };

        UpdateActivationToken(file, new ActivationData { Email = "someone@example.org" }, answer);

        Assert.Equal("not a token", File.ReadAllText(file));
        Assert.Null(ReadActivationToken(file, TokenReadingPolicy.IgnoreValidity));
    }
}
