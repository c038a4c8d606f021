using System;
using System.IO;
using System.Xml.Serialization;

using CalneDex.Api.ModsStudio2;

namespace ModsStudio2Library.Utils.Managers
{
    /// <summary>
    /// Reads and writes the local activation token file. This is the one reader of that file:
    /// every program that needs the licence state reads it through ReadActivationToken.
    /// </summary>
    public static class ActivationManager
    {
        /// <summary>
        /// What ReadActivationToken gives back for a token that is present but no longer valid.
        /// </summary>
        public enum TokenReadingPolicy
        {
            /// <summary>Only a valid token is returned; an expired one reads as null.</summary>
            RequireValid,
            /// <summary>An expired token is returned too, with Valid false, so it can be verified again.</summary>
            AllowExpired,
            /// <summary>Whatever token the file holds is returned; the caller looks at Valid itself.</summary>
            IgnoreValidity
        }

        /// <summary>
        /// The token as the server verified it: the account's email, the expiry and the server's
        /// token string.
        /// </summary>
        public class ActivationData
        {
            public string Email { get; set; }
            public DateTime Expiry { get; set; }
            public string Token { get; set; }

            /// <summary>
            /// Worked out on each read and never stored: a token is valid until its expiry.
            /// </summary>
            public bool Valid => Expiry > DateTime.Now;
        }

        /// <summary>
        /// Reads the token file. A missing or unreadable file gives null, whatever the policy.
        /// </summary>
        /// <param name="file">Path of the token file.</param>
        /// <param name="policy">Whether a token that is no longer valid is returned.</param>
        public static ActivationData ReadActivationToken(string file, TokenReadingPolicy policy = TokenReadingPolicy.RequireValid)
        {
            ActivationData data;

            try
            {
                using var stream = File.OpenRead(file);
                data = (ActivationData)new XmlSerializer(typeof(ActivationData)).Deserialize(stream);
            }
            catch (Exception)
            {
                return null;
            }

            return data != null && (data.Valid || policy != TokenReadingPolicy.RequireValid) ? data : null;
        }

        /// <summary>
        /// Writes the token that a server answer confirms. Only a Verified answer writes; a refusal,
        /// an error or no answer at all leaves the file as it was.
        /// </summary>
        /// <param name="file">Path of the token file.</param>
        /// <param name="data">The activation the answer is for; its email is kept.</param>
        /// <param name="response">The server's answer.</param>
        public static void UpdateActivationToken(string file, ActivationData data, Ms2ActivationResponse response)
        {
            if (response?.Status != ActivationStatus.Verified)
            {
                return;
            }

            var verified = new ActivationData { Email = data.Email, Expiry = response.Expiry, Token = response.Token };

            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using var stream = File.Create(file);
            new XmlSerializer(typeof(ActivationData)).Serialize(stream, verified);
        }
    }
}
