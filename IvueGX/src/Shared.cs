/*
 * Process-wide static state: one shared CloudClient and a dictionary of application metadata keyed
 * by int id.
 */
using System.Collections.Generic;
using Garrador.Cloud.Client;

namespace IvueGX
{
    static class Shared
    {
        // IvueGX (the application).
        internal static CloudClient InternalClient = new CloudClient();
        internal static Dictionary<int, IcmApplicationMetadata>
            ApplicationDict = new Dictionary<int, IcmApplicationMetadata>();
    }
}
