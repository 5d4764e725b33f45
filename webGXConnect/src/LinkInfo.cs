/*
 * Parses an IvueGX link into a command, an application id and index pairs. The constructor builds
 * everything in locals and copies them into the public fields only at the end, so any rejected
 * link leaves the defaults: empty command, AppId 0 and an empty Indexes list.
 */
using System;
using System.Collections.Generic;


namespace webGXConnect
{
    /// <summary>
    /// One IvueGX link as the OS hands it over for "%1":
    /// IvueGX:command=FS&amp;appid=12&amp;ACCOUNT=1001&amp;NAME=Smith%20John
    /// "command" and "appid" are required; every other name=value pair is an index. Names and
    /// values are percent-decoded. Any other text gives an empty command, AppId 0 and no indexes.
    /// </summary>
    public class LinkInfo
    {
        public String command = String.Empty;
        public int AppId;
        public List<KeyValuePair<string, string>> Indexes = new List<KeyValuePair<string, string>>();

        public LinkInfo(String link)
        {
            String sCommand = null;
            int iAppId = 0;
            Boolean bAppId = false;
            List<KeyValuePair<string, string>> indexes = new List<KeyValuePair<string, string>>();

            if (link == null || !link.StartsWith("IvueGX:", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            foreach (String part in link.Substring(7).Trim('/', '?').Split('&'))
            {
                int iEquals = part.IndexOf('=');
                // A part with no '=' or with an empty name, such as "flag" or "=x", rejects the
                // whole link.
                if (iEquals < 1)
                {
                    return;
                }

                String name = Uri.UnescapeDataString(part.Substring(0, iEquals));
                String value = Uri.UnescapeDataString(part.Substring(iEquals + 1));

                if (name.Equals("command", StringComparison.OrdinalIgnoreCase))
                {
                    // The command is uppercased, so "fs" becomes "FS"; if command or appid
                    // repeats, the last value wins.
                    sCommand = value.ToUpperInvariant();
                }
                else if (name.Equals("appid", StringComparison.OrdinalIgnoreCase))
                {
                    bAppId = int.TryParse(value, out iAppId);
                    if (!bAppId)
                    {
                        return;
                    }
                }
                else
                {
                    // Indexes keep link order, and duplicate names are kept.
                    indexes.Add(new KeyValuePair<string, string>(name, value));
                }
            }

            if (String.IsNullOrEmpty(sCommand) || !bAppId)
            {
                return;
            }

            command = sCommand;
            AppId = iAppId;
            Indexes = indexes;
        }
    }
}
