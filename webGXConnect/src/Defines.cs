/*
 * Declares the context and level enums and the delegate used for text-message events.
 */
using System.Xml.Serialization;


namespace webGXConnect
{
    public enum Context
    {
        User,
        Machine
    }

    public enum Level
    {
        Application,
        Company
    }

    public delegate void MessageEventHandler(object sender, string Message);
}
