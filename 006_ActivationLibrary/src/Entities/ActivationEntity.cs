/*
 * Row shape for the Azure Table Storage table named by TABLE_NAME. Each row records one
 * activation: the user's email, last IP, an ActivationStatus, the creation time and an optional
 * verification time, in a default single partition.
 */
using System;
using ActivationLibrary.Enums;
using Azure;
using Azure.Data.Tables;

namespace ActivationLibrary.Entities;

public class ActivationEntity : ITableEntity
{
    public const String TABLE_NAME = "Activations";

    public String PartitionKey { get; set; } = "Activation";
    public String RowKey { get; set; } = String.Empty;
    public String UserEmail { get; set; } = String.Empty;
    public String LastIp { get; set; } = String.Empty;
    public ActivationStatus Status { get; set; }
    public DateTime? VerifiedOn { get; set; }
    public DateTime CreatedOn { get; set; }
    public ETag ETag { get; set; }
    public DateTimeOffset? Timestamp { get; set; }
}
