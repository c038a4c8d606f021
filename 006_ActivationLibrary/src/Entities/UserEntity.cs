using System;
using System.Runtime.Serialization;
using System.Linq;
using ActivationLibrary.Enums;
using ActivationLibrary.Integrations.Patreon.Models;
using Azure;
using Azure.Data.Tables;

namespace ActivationLibrary.Entities;

/// <summary>
/// The email is the RowKey, so changing a user's email means writing a new row; all users share one
/// partition.
/// </summary>
public class UserEntity : ITableEntity
{
    public const String TABLE_NAME = "ProUsers";

    /// <summary>
    /// Gets or sets the partition key of the entity.
    /// Azure Table Storage uses this for sharding and scalability.
    /// </summary>
    public String PartitionKey { get; set; } = "ProUser";

    /// <summary>
    /// Gets or sets the row key of the entity.
    /// In this model, it is used as the email address.
    /// </summary>
    public String RowKey { get; set; } = String.Empty;

    /// <summary>
    /// Gets the email address of the user.
    /// A computed property that returns the RowKey.
    /// </summary>
    [IgnoreDataMember]
    public String Email => this.RowKey;

    /// <summary>
    /// Gets or sets the expiry date of the user's Pro access.
    /// </summary>
    public DateTime Expiry { get; set; }

    /// <summary>
    /// Gets or sets the full name of the user.
    /// </summary>
    public String FullName { get; set; } = String.Empty;

    /// <summary>
    /// Gets or sets administrative notes associated with the user.
    /// </summary>
    public String Notes { get; set; } = String.Empty;

    /// <summary>
    /// Gets or sets the current status of the user (e.g., Active, Expired).
    /// </summary>
    public UserStatus Status { get; set; }

    /// <summary>
    /// Gets or sets the license tier values of the user, determining their permission level.
    /// </summary>
    public String LicenseTierValues { get; set; } = String.Empty;

    /// <summary>
    /// Gets LicenseTierValues as an array of LicenseTier values.
    /// Parses the comma-separated string and returns valid LicenseTier enum values.
    /// Invalid values are filtered out to prevent exceptions.
    /// </summary>
    [IgnoreDataMember]
    public LicenseTier[] LicenseTiers
    {
        // No setter: change LicenseTierValues instead. Example: "1, 10,abc,999," gives [Free,
        // Trucker]; "abc" fails to parse, 999 is undefined, empty entries are dropped.
        get => this.LicenseTierValues
            .Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Select(static v => int.TryParse(v, out var value) ? (LicenseTier?)value : null)
            .Where(static t => t.HasValue && Enum.IsDefined(typeof(LicenseTier), t))
            .Cast<LicenseTier>()
            .ToArray();
    }
    
    /// <summary>
    /// Gets or sets the type of user (e.g., Patron, Developer).
    /// </summary>
    public UserType UserType { get; set; }

    /// <summary>
    /// Gets or sets the last activation token issued for this user.
    /// </summary>
    public String LastActivationToken { get; set; } = String.Empty;

    /// <summary>
    /// Gets or sets the number of times this user has activated the app.
    /// </summary>
    public Int32 ActivationsCount { get; set; }

    /// <summary>
    /// Gets or sets the JSON string containing data from other services like Patreon.
    /// </summary>
    public String? UserMetadata { get; set; }

    /// <summary>
    /// Kept apart from Timestamp, which the table service overwrites on every write.
    /// </summary>
    public DateTime CreatedOn { get; set; }
    public DateTime UpdatedOn { get; set; }

    public ETag ETag { get; set; }
    public DateTimeOffset? Timestamp { get; set; }
}

/// <summary>
/// LifetimeSupportCents is not nullable, so an absent value reads as 0.
/// </summary>
public class PatreonUserMetadata
{
    public Int32? PledgeCadence { get; set; }
    public Int32? CurrentlyEntitledAmountCents { get; set; }
    public DateTime? LastChargeDate { get; set; }
    public String? LastChargeStatus { get; set; }
    public String? PatronStatus { get; set; }
    public String[]? TierIds { get; set; }
    public Int32 LifetimeSupportCents { get; set; }
}
