// Stand-in for the maker's authentication service types (Garrador.Cloud.WsAuthentication), served by the local store.
using System;

namespace Garrador.Cloud.WsAuthentication
{
    /// <summary>Rights of a user on an application; a store names them, or gives numbers (1024 = edit the folder access level).</summary>
    [Flags]
    public enum ApplicationUserRights : long
    {
        Read = 1,
        PermissionEvents = 256,
        PAGE_EXTENTION_BOOKMARKING = 512
    }

    /// <summary>One application the logged-in user may use, with the user's rights on it.</summary>
    public class UserApplication
    {
        public int Id;
        public string Name;
        public ApplicationUserRights Rights;
    }
}
