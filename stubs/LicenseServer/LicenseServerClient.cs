// Stand-in for the licence server that the registration window (AppObjectsAndFunctions.EnterLicense)
// asks about a key. The real server cannot be had here, so this replacement refuses every key and
// the program always runs as the trial.
namespace LicenseServer
{
    /// <summary>
    /// Stand-in for the licence server: it refuses every key.
    /// </summary>
    public class LicenseServerClient
    {
        /// <summary>
        /// Asks the licence server whether the key is valid. The stand-in always answers false.
        /// </summary>
        public bool ValidateKey(string licenseKey)
        {
            return false;
        }
    }
}
