using CalneDex.Api.ModsStudio2;

using static ModsStudio2Library.Utils.Managers.ActivationManager;

namespace ModsStudio2Library.Utils.CalneDex.Api.ModsStudio2
{
    /// <summary>
    /// Pro status of an activation already stored on this machine.
    /// </summary>
    public static class Ms2ProUsers
    {
        /// <summary>
        /// Asks the activation API about the stored token. The answer goes to
        /// ActivationManager.UpdateActivationToken, which writes only a verified one.
        /// </summary>
        public static Ms2ActivationResponse VerifyProStatus(ActivationData activationData)
        {
            return Ms2Activation.Check(activationData.Token);
        }
    }
}
