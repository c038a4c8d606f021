using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using ActivationLibrary.Integrations.Patreon.Models;

namespace ActivationLibrary.Integrations.Patreon;

/// <summary>
/// JSON:API envelope for list endpoints: data holds the page, included the side-loaded resources,
/// links.next the following page.
/// </summary>
public class ApiResponse<T>
{
    [JsonPropertyName("data")]
    public List<T>? Data { get; set; }

    [JsonPropertyName("links")]
    public Links? Links { get; set; }
    
    [JsonPropertyName("included")]
    public List<Included>? Included { get; set; }
}

/// <summary>
/// Same envelope for single-resource endpoints, such as one campaign with its tiers included.
/// </summary>
public class ApiSingleResponse<T>
{
    [JsonPropertyName("data")]
    public T? Data { get; set; }
    
    [JsonPropertyName("links")]
    public Links? Links { get; set; }

    [JsonPropertyName("included")]
    public List<Included>? Included { get; set; }
}


/// <summary>
/// Represents the pagination links of an API response.
/// </summary>
public class Links
{
    /// <summary>
    /// Gets or sets the URL for accessing the next item in a sequence, if available.
    /// </summary>
    /// <remarks>This property provides a navigational link to the subsequent item, enabling users to
    /// retrieve additional data in paginated results or iterative processes. The URL should be valid and accessible
    /// within the application context.</remarks>
    [JsonPropertyName("next")]
    public string? Next { get; set; }
}

/// <summary>
/// Wraps a relationship's "data" array of linked resources.
/// </summary>
public class RelationshipData<T>
{
    [JsonPropertyName("data")]
    public List<T>? Data { get; set; }
}
