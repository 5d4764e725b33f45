using System;
using System.Collections.Generic;

namespace IvueGX
{
    public class SubfolderEntry
    {
        public Int32 nodeId;
        public String nodePath;
        /// <summary>
        /// -1 means no PAL has been assigned. Reset restores this value.
        /// </summary>
        public Int32 pagesetPAL = -1;

        private Dictionary<String, FormIndexingControl.AttributeEntity> _dict = null;

        /// <summary>
        /// returns whether an attributes dictionary is held
        /// </summary>
        public Boolean ContainsAttributes
        {
            // A dictionary that is present but empty counts as holding no attributes.
            get { return (_dict != null && _dict.Count > 0); }
        }

        /// <summary>
        /// Clears the PAL and the attributes but keeps nodeId and nodePath.
        /// </summary>
        public void Reset()
        {
            pagesetPAL = -1;
            _dict = null;
        }
        // if the dict is null it will create an empty dictionary 
        public Dictionary<String, FormIndexingControl.AttributeEntity> AttributesDict
        {
            // Returns null until a dictionary is assigned and again after Reset, so check
            // ContainsAttributes before using it.
            get { return _dict; }

            set
            {
                if (_dict == null) _dict = new Dictionary<String, FormIndexingControl.AttributeEntity>();
                _dict = value;
            }
        }
    }

}
