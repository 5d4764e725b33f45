/*
 * Pairs display text with an attached object, and ToString returns the text so a list shows it;
 * ListItemEx reuses the same two slots as a string Value and an integer Id.
 */
using System;

namespace IvueGX
{
    public class ListBoxItemEx
    {
        private String name;
        private Object variant;

        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        public Object Variant
        {
            get { return variant; }
            set { variant = value; }
        }

        /// <summary>
        /// The list box shows Name, while Variant carries the value attached to the entry.
        /// </summary>
        public override String ToString()
        {
            return name;
        }
    }

    public class ListItemEx : ListBoxItemEx
    {
        public int Id
        {
            // Reads 0 whenever Variant holds anything but an int, such as null or a string.
            get { return Variant is int ? (int)Variant : 0; }
            set { Variant = value; }
        }
        public String Value
        {
            get { return Name; }
            set { Name = value; }
        }
    }
}
