/*
 * Table Storage row for a subscription tier in the table named by TABLE_NAME. It holds a title and
 * a price in cents.
 */
using System;
using System.Runtime.Serialization;
using Azure;
using Azure.Data.Tables;

namespace ActivationLibrary.Entities;

public class TierEntity : ITableEntity
{
    public const String TABLE_NAME = "LicenseTiers";

    /// <summary>
    /// Id only reads RowKey, and the attribute makes the table client skip it.
    /// </summary>
    [IgnoreDataMember]
    public String Id => this.RowKey;
    
    public String RowKey { get; set; } = String.Empty;
    
    /// <summary>
    /// Represents the partition key, which remains constant at `PatreonTier`.
    /// </summary>
    public String PartitionKey { get; set; } = "PatreonTier";

    
    public String Title { get; set; } = String.Empty;
    /// <summary>
    /// Price in whole cents, e.g. 500 for 5.00.
    /// </summary>
    public Int32 AmountCents { get; set; }
    
    public ETag ETag { get; set; }
    public DateTimeOffset? Timestamp { get; set; }
}
