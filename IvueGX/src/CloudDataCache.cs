using System.Collections.Generic;
using Garrador.Cloud.Client;
using Garrador.Cloud.WsAuthentication;

namespace IvueGX
{
    /// <summary>
    /// Cache of cloud application objects keyed by application id. An entry has to be created by
    /// SetApplicationMetadataSlot before metadata can be loaded for that id.
    /// </summary>
    static class CloudDataCache
    {
        static Dictionary<int, CloudApplicationObject> _caoDict
            = new Dictionary<int, CloudApplicationObject>();

        internal static Dictionary<int, CloudApplicationObject> CAODict
        {
            get { return _caoDict; }
        }

        /// <summary>
        /// Sets up an application metadata slot for the given id to
        /// ensure it is filled when needed. Generally efficient
        /// bulk retrieval method used.
        /// </summary>
        internal static void SetApplicationMetadataSlot(int id, string name,
            ApplicationUserRights userRights)
        {
            CloudApplicationObject cao = new CloudApplicationObject();
            cao.DisplayName = name;
            cao.UserRights = userRights;
            // Dictionary.Add throws if a slot already exists for this id.
            _caoDict.Add(id, cao);
        }

        /// <summary>
        /// Returns applicable application metadata for the given id,
        /// first from cache then by a service call. Metadata is cached after
        /// retrieval. Additional one-off call method.
        /// </summary>
        internal static IcmApplicationMetadata GetApplicationMetadata(int id)
        {
            // Returns the cached metadata when a slot exists and is already filled.
            if (_caoDict.ContainsKey(id))
                if (_caoDict[id].Metadata != null)
                    return _caoDict[id].Metadata;
            // If no slot exists for the id, this call throws KeyNotFoundException instead of
            // creating one.
            LoadApplicationMetadata(id);
            return _caoDict[id].Metadata;
        }

        /// <summary>
        /// Load a single application metadata object based on given id and
        /// assign it to the given key in the dictionary.
        /// </summary>
        internal static void LoadApplicationMetadata(int id)
        {
            // Makes one service call per id. The user rights stored in the slot are copied onto
            // the fetched metadata, so rights come from the slot rather than the service.
            IcmApplicationMetadata amd =
                CloudClient.ApplicationService.GetApplicationMetadata(id);
            amd.UserRights = _caoDict[id].UserRights;
            _caoDict[id].Metadata = amd;
        }
    }

    /// <summary>
    /// One cache entry. Metadata stays null until it is loaded.
    /// </summary>
    public class CloudApplicationObject
    {
        private string _displayName;

        private ApplicationUserRights _userRights;

        private IcmApplicationMetadata _amd;

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public ApplicationUserRights UserRights
        {
            get { return _userRights; }
            set { _userRights = value; }
        }

        public IcmApplicationMetadata Metadata
        {
            get { return _amd; }
            set { _amd = value; }
        }
    }
}
