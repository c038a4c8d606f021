/*
 * Checks PatreonService against a local PatreonApiServer. StartServer writes a campaign, two tiers
 * and a chosen number of active members to a temporary JSON file, and the server serves that file
 * on a free loopback port. Service points an HttpClient at the server's base address. Two further
 * tests need no server: one deserializes a Pledge from literal JSON, the other parses a
 * UserEntity's stored tier list.
 */
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Nodes;
using ActivationLibrary.Entities;
using ActivationLibrary.Enums;
using ActivationLibrary.Integrations.Patreon;
using ActivationLibrary.Integrations.Patreon.Models;
using PatreonApi;

namespace ModsStudio2.Tests.Activation;

public class PatreonServiceTests
{
    private static PatreonApiServer StartServer(String campaign, Int32 memberCount)
    {
        var members = new JsonArray(Enumerable.Range(0, memberCount).Select(i => (JsonNode)new JsonObject
        {
            ["id"] = $"m{i}",
            ["attributes"] = new JsonObject { ["email"] = $"user{i}@example.com", ["patron_status"] = "active_patron" },
            ["tiers"] = new JsonArray("10"),
        }).ToArray());
        var data = new JsonObject
        {
            ["campaign"] = campaign,
            ["tiers"] = new JsonArray(
                new JsonObject { ["id"] = "10", ["attributes"] = new JsonObject { ["title"] = "Trucker", ["amount_cents"] = 500 } },
                new JsonObject { ["id"] = "50", ["attributes"] = new JsonObject { ["title"] = "Roadie", ["amount_cents"] = 1500 } }),
            ["members"] = members,
        };
        var file = Path.GetTempFileName();
        File.WriteAllText(file, data.ToJsonString());

        // Binding port 0 makes the system choose a free port. The listener is stopped at once so
        // PatreonApiServer can bind that same number.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return new PatreonApiServer(file, port);
    }

    private static PatreonService Service(PatreonApiServer server) =>
        new(new HttpClient { BaseAddress = new Uri(server.BaseAddress) });

    [Fact]
    public async Task GetCampaignMembers_FollowsEveryPage()
    {
        using var server = StartServer("256209", 1230);
        var service = Service(server);
        var counts = new List<Int32>();
        // Each raised count is recorded, so the assertions below see the whole sequence of
        // progress reports.
        service.MembersCountChanged += counts.Add;

        var members = await service.GetCampaignMembers();

        Assert.Equal(1230, members.Distinct().Count());
        // With 1230 members the test expects running totals after each page: 500, 1000, then 1230.
        // That is two full pages of 500 and a last page of 230.
        Assert.Equal(new[] { 500, 1000, 1230 }, counts);
        // The last member must be user1229, so the final partial page is read and members stay in
        // server order.
        Assert.Equal("user1229@example.com", members[^1].Attributes!.Email);
        Assert.Equal(new[] { "10" }, members[0].GetMemberTierIds());
    }

    [Fact]
    public async Task GetCampaignTiers_ReadsTitlesAndAmounts()
    {
        using var server = StartServer("256209", 0);

        var tiers = await Service(server).GetCampaignTiers();

        // Each tier is reduced to an (id, title, amount in cents) tuple, so the order of the tiers
        // is checked as well as their contents.
        Assert.Equal(new[] { ("10", "Trucker", 500), ("50", "Roadie", 1500) },
            tiers.Select(t => (t.Id, t.Attributes!.Title, t.Attributes.AmountCents!.Value)));
    }

    [Fact]
    public async Task ErrorStatus_Throws()
    {
        // The test expects every request for campaign "1" to end in an HTTP error status, whatever
        // the number of members.
        using var server = StartServer("1", 3);
        var service = Service(server);

        await Assert.ThrowsAsync<HttpRequestException>(service.GetCampaignTiers);
        await Assert.ThrowsAsync<HttpRequestException>(service.GetCampaignMembers);
    }

    [Fact]
    public void Pledge_Relationships_ReadTheLinkedRewardAndCreator()
    {
        // The relationship's data object is expected in Reward.Reward and Creator.User. The links
        // blocks are present but not asserted.
        var pledge = JsonSerializer.Deserialize<Pledge>(
            """{"id":"p1","type":"pledge","relationships":{"reward":{"data":{"id":"10","type":"reward"},"links":{"related":"https://example.com/rewards/10"}},"creator":{"data":{"id":"7","type":"user"},"links":{"related":"https://example.com/user/7"}}}}""");

        Assert.Equal(("10", "reward"), (pledge!.Relationships!.Reward!.Reward!.Id, pledge.Relationships.Reward.Reward.Type));
        Assert.Equal(("7", "user"), (pledge.Relationships.Creator!.User!.Id, pledge.Relationships.Creator.User.Type));
    }

    [Fact]
    public void UserEntity_LicenseTiers_KeepsOnlyDefinedNumbers()
    {
        // From "1, 10,abc,999," only 1 and 10 are expected to survive. The space before 10 must be
        // tolerated. The non-number, the undefined 999 and the trailing empty entry must be
        // dropped.
        var user = new UserEntity { LicenseTierValues = "1, 10,abc,999," };

        Assert.Equal(new[] { LicenseTier.Free, LicenseTier.Trucker }, user.LicenseTiers);
    }
}
