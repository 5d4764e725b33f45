/*
 * Pairs a recognition character array with a map from field name to zone rectangle; both stay null
 * until assigned.
 */
using System;
using System.Collections.Generic;
using Garrador.Cloud.WsIndex;
using System.Drawing;

namespace IvueGX
{
    public class PageRecogDef
    {
        /// <summary>
        /// Uses the default comparer, so field name keys are case-sensitive.
        /// </summary>
        private Dictionary<String, RectangleF> fieldZoneDict;
        private PageRecognitionCharInfo[] rci;

        public PageRecognitionCharInfo[] RCI
        {
            get { return rci; }
            set { rci = value; }
        }

        public Dictionary<String, RectangleF> FieldZoneDict
        {
            get { return fieldZoneDict; }
            set { fieldZoneDict = value; }
        }
    }
}
