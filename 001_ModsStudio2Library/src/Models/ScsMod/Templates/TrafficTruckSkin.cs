namespace ModsStudio2Library.Models.ScsMod.Templates
{
    /// <summary>
    /// AI traffic truck skin of projects saved before <see cref="AiTrafficSkin"/>. Such projects
    /// still load, and the truck match editor lists their looks.
    /// </summary>
    public class TrafficTruckSkin : ScsTemplate
    {
    }
}
