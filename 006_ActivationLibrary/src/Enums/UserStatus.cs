/*
 * Account states numbered from 1, so the default zero matches none.
 */
namespace ActivationLibrary.Enums;

public enum UserStatus
{
    Active = 1,
    Expired = 2,
    Banned = 3,
    Deleted = 4,
}
