/****************************************************************
 **
 **  This enum is used for AppRegistry to perform write
 **  operations on either HKEY_LOCAL_MACHINE or HKEY_CURRENT_USER.
 **
 ***************************************************************/
namespace IVueInstaller
{
    /// <summary>
    /// Selects the hive: Machine maps to HKEY_LOCAL_MACHINE, and anything else to
    /// HKEY_CURRENT_USER.
    /// </summary>
    public enum Context
    {
        User,
        Machine
    }
}
