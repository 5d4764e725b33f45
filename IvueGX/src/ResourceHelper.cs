/*
 * Extension turning literal backslash-n sequences in a string into newlines.
 */
using System;

namespace IvueGX
{
    internal static class ResourceHelper
    {
        public static string FixString(this string res)
        {
            return res.Replace("\\n", Environment.NewLine);
        }
    }
}
