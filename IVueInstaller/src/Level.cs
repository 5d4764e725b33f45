/****************************************************************
 **
 **  This enum is used for App Registry to either update the
 **  keys on the RegistryKey for the application or for the
 **  company level keys.
 ***************************************************************/
namespace IVueInstaller
{
    /// <summary>
    /// Exists checks the company path for Company and the application path for any other value.
    /// </summary>
    public enum Level
    {
        Application,
        Company
    }
}
