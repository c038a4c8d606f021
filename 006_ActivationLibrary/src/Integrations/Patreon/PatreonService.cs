/*
 * Fetches a Patreon campaign's tiers and members over the v2 API through one HttpClient, which
 * carries a bearer token set in the constructor. GetCampaignTiers makes one campaign request and
 * rebuilds Tier objects from the top-level included list. GetCampaignMembers follows next links
 * page by page, appends every page to one list and raises MembersCountChanged after each page that
 * has data. Both methods throw on a non-success HTTP status through EnsureSuccessStatusCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Text.Json;
using ActivationLibrary.Integrations.Patreon.Models;

namespace ActivationLibrary.Integrations.Patreon;

public class PatreonService : IPatreonService
{
    /// <summary>
    /// Raised with the running total, not the page size, e.g. 500 and then 730 for two pages.
    /// </summary>
    public event Action<int>? MembersCountChanged;

    const int CAMPAIGN = 256209;
    const int PAGE_SIZE = 500;

    const String CREATOR_ACCESS_TOKEN = "YOUR_CREATOR_ACCESS_TOKEN";
    const String ENDPOINT_V2 = "https://www.patreon.com/api/oauth2/v2/";

    static readonly String[] s_memberFieldsList = new[]
    {
        "full_name",
        "last_charge_date",
        "last_charge_status",
        "campaign_lifetime_support_cents",
        "currently_entitled_amount_cents",
        "patron_status",
        "email",
        "pledge_cadence",
        "is_free_trial",
        "is_gifted",
    };

    /// <summary>
    /// Joined into one query parameter, fields[member]=full_name,last_charge_date,..., which names
    /// the member attributes to return.
    /// </summary>
    static readonly String MEMBERS_FIELDS = "fields[member]=" + String.Join(",", s_memberFieldsList);
    const String TIER_FIELDS = "fields%5Btier%5D=title";

    private readonly HttpClient _httpClient;

    /// <summary>
    /// Without a client, a new one gets the v2 base address so the relative URLs below resolve
    /// against it; a client that is passed in needs a suitable BaseAddress already. In both cases
    /// the Authorization header is overwritten.
    /// </summary>
    public PatreonService(HttpClient httpClient = null!)
    {
        _httpClient = httpClient ?? new HttpClient { BaseAddress = new Uri(ENDPOINT_V2) };
        _httpClient.DefaultRequestHeaders.Authorization = 
            new AuthenticationHeaderValue("Bearer", CREATOR_ACCESS_TOKEN);
    }

    public async Task<List<Tier>> GetCampaignTiers()
    {
        // Tiers requested through include come back in the top-level included array, not in data.
        var url = $"campaigns/{CAMPAIGN}?include=tiers&fields[tier]=title,amount_cents";
        
        // Snake-case naming with case-insensitive matching maps JSON keys such as amount_cents
        // onto Pascal-case properties.
        var jsonOptions = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower,
            PropertyNameCaseInsensitive = true
        };

        var response = await _httpClient.GetAsync(url);
        response.EnsureSuccessStatusCode();

        using ( var responseStream = await response.Content.ReadAsStreamAsync() )
        {
            var apiResponse = await JsonSerializer.DeserializeAsync<ApiSingleResponse<Campaign>>(responseStream, jsonOptions);
            
            var tiers = new List<Tier>();
            
            // Keeps included items of type tier that have an Id and deserializes each raw
            // Attributes element into TierAttributes. It drops items whose attributes are absent
            // or null, and with nothing included the result stays an empty list.
            if (apiResponse?.Included is { Count: > 0 })
            {
                tiers = apiResponse.Included
                    .Where(x => x.Type == "tier" && x.Id != null)
                    .Select(x => new Tier
                    {
                        Id = x.Id!,
                        Type = x.Type,
                        Attributes = x.Attributes != null 
                            ? JsonSerializer.Deserialize<TierAttributes>(x.Attributes.Value, jsonOptions)
                            : null
                    })
                    .Where(t => t.Attributes != null)
                    .ToList();
            }
            
            return tiers;
        } // using responseStream
    }

    public async Task<List<Member>> GetCampaignMembers()
    {
        var members = new List<Member>();
        // URL of the first page only; the loop takes each later URL from links.next as given.
        var url = $"campaigns/{CAMPAIGN}/members?{MEMBERS_FIELDS}&{TIER_FIELDS}&include=currently_entitled_tiers&page[size]={PAGE_SIZE}";
        var hasMorePages = true;
        
        var jsonOptions = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower,
            PropertyNameCaseInsensitive = true
        };

        while (hasMorePages)
        {
            var response = await _httpClient.GetAsync(url);
            response.EnsureSuccessStatusCode();
            
            using ( var responseStream = await response.Content.ReadAsStreamAsync() )
            {    
                var apiResponse = await JsonSerializer.DeserializeAsync<ApiResponse<Member>>(responseStream, jsonOptions);
                
                if (apiResponse?.Data != null)
                {
                    members.AddRange(apiResponse.Data);
                    MembersCountChanged?.Invoke(members.Count);
                }
                
                // Check if there are more pages
                if (string.IsNullOrWhiteSpace(apiResponse?.Links?.Next))
                {
                    // A null response or a missing or blank next link ends the loop.
                    hasMorePages = false;
                }
                else
                {
                    // Next is an absolute URL, and HttpClient uses an absolute URI as is, ignoring
                    // BaseAddress.
                    url = apiResponse.Links.Next;
                }
            } // using responseStream
        }

        // Members stay in page order, and the list keeps any duplicates.
        return members;
    }
}
