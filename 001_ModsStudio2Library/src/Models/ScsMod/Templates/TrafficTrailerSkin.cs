namespace ModsStudio2Library.Models.ScsMod.Templates
{
    /// <summary>
    /// AI traffic trailer skin of projects saved before <see cref="AiTrafficSkin"/>. Such projects
    /// still load, and the trailer match editor lists them.
    /// </summary>
    public class TrafficTrailerSkin : ScsTemplate
    {
    }
}
