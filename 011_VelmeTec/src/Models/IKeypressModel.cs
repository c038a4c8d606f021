/*
 * Base settings contract, holding the single Keystroke string that key handlers parse.
 */
namespace VelmeTec.Models
{
    public interface IKeypressModel
    {
        public string Keystroke { get; set; }
    }
}
