// Stand-in for the provider's settings storage: where the provider keeps a user's settings (settings/{user}.xml in the store), for the settings library (Garrador.SSP in stubs/Garrador.UI).
using System;
using System.IO;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Garrador.UI")]

namespace Garrador.Cloud.Client
{
    internal static class ProviderSettings
    {
        /// <summary>The settings file of the user logged in with sessionId.</summary>
        internal static string File(string sessionId)
        {
            StoreSession s = CloudClient.ApplicationService.Session;
            if (s == null || s.Id != sessionId) throw new InvalidOperationException("The session " + sessionId + " is not logged in.");
            return Path.Combine(s.Store.Root, "settings", s.User + ".xml");
        }
    }
}
