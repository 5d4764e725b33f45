/*
 * Declares small data types nested in and beside the indexing control: AttributeEntity pairs an
 * entered text with an integer recode, a private type pairs an OCR word with its bounding
 * rectangle, and RecogZone ties a field name to a rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Garrador.Cloud.WsIndex;
using Garrador.Cloud.Client;


namespace IvueGX
{
    public partial class FormIndexingControl : UserControl
    {
		#region public static classes

		#region AttributeEntity

		/// <summary>
		/// A class to store a value 
		/// </summary>
		public class AttributeEntity
		{
			public string inputValue;
			/// <summary>
			/// Every constructor sets this to -1 unless a recode is passed, so -1 marks an entity
			/// with no recode.
			/// </summary>
			public int recodeValue;

			public AttributeEntity()
			{
				this.inputValue = null;
				this.recodeValue = -1;
			}

			public AttributeEntity(String text)
			{
				this.inputValue = text;
				this.recodeValue = -1;

			}

			public AttributeEntity(String text, Int32 recode)
			{
				this.inputValue = text;
				this.recodeValue = recode;
			}
		}
		#endregion

		#endregion

		#region fields and private types

		internal delegate void FireInternalActivate();
		private class OCRWordInfo
		{
			public String Word;
			public RectangleF Bounds;
		}

		#endregion
	}

	/// <summary>
	/// Plain holder with no checks; the name stays null and the rectangle empty until set.
	/// </summary>
	public class RecogZone
    {
        private String fieldName;
        private RectangleF zoneRect;

        public String FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }
        public RectangleF ZoneRect
        {
            get { return zoneRect; }
            set { zoneRect = value; }
        }
    }

}
