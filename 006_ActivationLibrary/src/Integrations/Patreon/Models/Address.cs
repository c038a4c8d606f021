/*
 * Declares no members, so deserializing into it keeps no fields.
 */
namespace ActivationLibrary.Integrations.Patreon.Models;

public class Address
{   
}
