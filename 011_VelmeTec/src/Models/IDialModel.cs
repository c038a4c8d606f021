/*
 * Settings contract for dial actions: press, both rotations and touch tap, plus Keystroke.
 */
namespace VelmeTec.Models
{
    public interface IDialModel : IKeypressModel
    {
        public string DialPress { get; set; }
        public string DialRotateLeft { get; set; }
        public string DialRotateRight { get; set; }
        public string TouchTap { get; set; }
    }
}
