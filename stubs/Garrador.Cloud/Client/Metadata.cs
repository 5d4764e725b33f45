// Stand-in for the maker's client-side application metadata (Garrador.Cloud.Client): fields, subfolders, rights and field validation, computed from a store's design.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garrador.Cloud.WsAuthentication;
using Garrador.Cloud.WsCore;

namespace Garrador.Cloud.Client
{
    public enum IcmFieldType
    {
        Char,
        String,
        Smartchar,
        Smartstring,
        DateTime,
        ICDATETIME,
        ListInteger,
        ListString,
        Currency
    }

    public class IcmSubfolderMetadata
    {
        public int Id { get; internal set; }
        public bool CanContain { get; internal set; }
        /// <summary>DisplayNames of the attributes shown for this subfolder.</summary>
        public List<string> AssocAttributes { get; internal set; }
        internal string Name;
        internal int ParentId;
    }

    public class IcmApplicationMetadata
    {
        public int ID { get; internal set; }
        public string Name { get; internal set; }
        public ApplicationDesign Design { get; internal set; }
        public ApplicationUserRights UserRights { get; set; }
        public IcmFieldMetadata[] FolderFields { get; internal set; }
        public IcmFieldMetadata[] AttributeFields { get; internal set; }
        public IcmSubfolderMetadata[] SubfolderNodes { get; internal set; }

        public bool HasSubfolders { get { return SubfolderNodes.Length > 0; } }
        public bool HasAttributes { get { return AttributeFields.Length > 0; } }
        public bool HasAssocAttributes { get { return SubfolderNodes.Any(s => s.AssocAttributes.Count > 0); } }

        public bool HasRight(ApplicationUserRights right)
        {
            return (UserRights & right) == right;
        }

        public bool ContainsSubfolder(int id)
        {
            return LookupSubfolder(id) != null;
        }

        public IcmSubfolderMetadata LookupSubfolder(int id)
        {
            return SubfolderNodes.FirstOrDefault(s => s.Id == id);
        }

        /// <summary>The id of the subfolder with this name or path; -1 when there is none.</summary>
        public int LookupSubfolderId(string name)
        {
            foreach (IcmSubfolderMetadata s in SubfolderNodes)
                if (string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(GetSubfolderNodePath(s.Id), name, StringComparison.OrdinalIgnoreCase))
                    return s.Id;
            return -1;
        }

        /// <summary>The names from the top subfolder down to this one, joined by '\'.</summary>
        public string GetSubfolderNodePath(int id)
        {
            IcmSubfolderMetadata s = LookupSubfolder(id);
            if (s == null) return string.Empty;
            string parent = GetSubfolderNodePath(s.ParentId);
            return parent.Length == 0 ? s.Name : parent + "\\" + s.Name;
        }
    }

    public class IcmFieldMetadata
    {
        public enum ValidateFieldResult
        {
            Success = 0,
            Ok = Success,
            Recoded,
            EmptyRequired,
            ExceedsMaxLength,
            InvalidLookupValue,
            ConversionError,
            ImproperlyFormatted,
            InvalidChoice,
            InvalidCurrency,
            InvalidDate,
            InvalidDecimal,
            InvalidNumber,
            InvalidNumericType,
            InvalidNumericValue,
            InvalidTime,
            OutOfRange,
            ViolateRule
        }

        public string ColumnName { get; internal set; }
        public string DisplayName { get; internal set; }
        public string FieldName { get; internal set; }
        public IcmFieldType FieldType { get; internal set; }
        public TypeCode ProgramTypeCode { get; internal set; }
        /// <summary>0 = a folder field, 1 = a pageset attribute.</summary>
        public int Owner { get; internal set; }
        public bool IsRequired { get; internal set; }
        public bool IsAttributeIndex { get; internal set; }
        public bool IsAttributeIndexReadonly { get; internal set; }
        public string DefaultValue { get; internal set; }
        public int MaxLength { get; internal set; }
        public string[] LookupValues { get { return _lookups.Select(l => l.Value).ToArray(); } }
        internal bool IsKey;
        internal List<KeyValuePair<int, string>> _lookups = new List<KeyValuePair<int, string>>();

        public string LookupLiteral(int key)
        {
            foreach (KeyValuePair<int, string> l in _lookups)
                if (l.Key == key) return l.Value;
            return key.ToString();
        }

        public ValidateFieldResult ValidateFolderField(string value)
        {
            int recode = -1;
            ValidateFieldResult r = Validate(value, ref recode);
            return r == ValidateFieldResult.Recoded ? ValidateFieldResult.Success : r;
        }

        /// <summary>A list field's literal is recoded to its key (result Recoded).</summary>
        public ValidateFieldResult ValidateAttributeField(string value, ref int recode)
        {
            return Validate(value, ref recode);
        }

        private ValidateFieldResult Validate(string value, ref int recode)
        {
            if (string.IsNullOrEmpty(value) || value.Trim().Length == 0)
                return IsRequired ? ValidateFieldResult.EmptyRequired : ValidateFieldResult.Success;
            if (MaxLength > 0 && value.Length > MaxLength)
                return ValidateFieldResult.ExceedsMaxLength;
            CultureInfo ci = CultureInfo.CurrentCulture;
            DateTime dt;
            switch (FieldType)
            {
                case IcmFieldType.DateTime:
                    if (!DateTime.TryParse(value, ci, DateTimeStyles.None, out dt)) return ValidateFieldResult.InvalidDate;
                    return dt.Year < 1753 ? ValidateFieldResult.OutOfRange : ValidateFieldResult.Success;
                case IcmFieldType.ICDATETIME:
                    if (DateTime.TryParse(value, ci, DateTimeStyles.None, out dt))
                        return dt.Year < 1753 ? ValidateFieldResult.OutOfRange : ValidateFieldResult.Success;
                    int sp = value.Trim().IndexOf(' ');
                    return sp > 0 && DateTime.TryParse(value.Trim().Substring(0, sp), ci, DateTimeStyles.None, out dt)
                        ? ValidateFieldResult.InvalidTime : ValidateFieldResult.InvalidDate;
                case IcmFieldType.Currency:
                    decimal amount;
                    if (!decimal.TryParse(value, NumberStyles.Currency, ci, out amount)) return ValidateFieldResult.InvalidCurrency;
                    return decimal.Round(amount, ci.NumberFormat.CurrencyDecimalDigits) != amount
                        ? ValidateFieldResult.ImproperlyFormatted : ValidateFieldResult.Success;
                case IcmFieldType.ListInteger:
                case IcmFieldType.ListString:
                    foreach (KeyValuePair<int, string> l in _lookups)
                        if (string.Equals(l.Value, value, StringComparison.OrdinalIgnoreCase) || l.Key.ToString() == value)
                        {
                            recode = l.Key;
                            return ValidateFieldResult.Recoded;
                        }
                    return ValidateFieldResult.InvalidChoice;
                case IcmFieldType.Char:
                case IcmFieldType.String:
                    if (_lookups.Count > 0 && !_lookups.Any(l => string.Equals(l.Value, value, StringComparison.OrdinalIgnoreCase)))
                        return ValidateFieldResult.InvalidLookupValue;
                    break;
            }
            // Text fields that hold numbers are checked by their program type.
            switch (ProgramTypeCode)
            {
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                    long n;
                    decimal d;
                    if (!long.TryParse(value, NumberStyles.Integer, ci, out n))
                        return decimal.TryParse(value, NumberStyles.Number, ci, out d) ? ValidateFieldResult.InvalidNumericType : ValidateFieldResult.InvalidNumber;
                    long max = ProgramTypeCode == TypeCode.Int16 ? short.MaxValue : ProgramTypeCode == TypeCode.Int32 ? int.MaxValue : long.MaxValue;
                    return n > max || n < -max - 1 ? ValidateFieldResult.OutOfRange : ValidateFieldResult.Success;
                case TypeCode.Decimal:
                case TypeCode.Double:
                    decimal dec;
                    return decimal.TryParse(value, NumberStyles.Number, ci, out dec) ? ValidateFieldResult.Success : ValidateFieldResult.InvalidDecimal;
            }
            return ValidateFieldResult.Success;
        }

        /// <summary>A valid value as the store keeps it: a list field's key, a date in "s" form, an amount in invariant form, or the text.</summary>
        internal string StoredValue(string value)
        {
            int recode = -1;
            if (Validate(value, ref recode) == ValidateFieldResult.Recoded) return recode.ToString();
            if (string.IsNullOrEmpty(value) || value.Trim().Length == 0) return "";
            if (FieldType == IcmFieldType.DateTime || FieldType == IcmFieldType.ICDATETIME)
                return DateTime.Parse(value, CultureInfo.CurrentCulture).ToString("s");
            if (FieldType == IcmFieldType.Currency)
                return decimal.Parse(value, NumberStyles.Currency, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
            return value;
        }
    }

    public static class LanguageLocalizer
    {
        public static string LiteralizeValidateFieldResult(IcmFieldMetadata.ValidateFieldResult result)
        {
            switch (result)
            {
                case IcmFieldMetadata.ValidateFieldResult.Success: return "The value is valid.";
                case IcmFieldMetadata.ValidateFieldResult.Recoded: return "The value was replaced by its list key.";
                case IcmFieldMetadata.ValidateFieldResult.EmptyRequired: return "A value is required.";
                case IcmFieldMetadata.ValidateFieldResult.ExceedsMaxLength: return "The value is too long.";
                case IcmFieldMetadata.ValidateFieldResult.InvalidLookupValue: return "The value is not in the lookup list.";
                case IcmFieldMetadata.ValidateFieldResult.InvalidChoice: return "The value is not one of the choices.";
                case IcmFieldMetadata.ValidateFieldResult.InvalidCurrency: return "The value is not a valid amount.";
                case IcmFieldMetadata.ValidateFieldResult.InvalidDate: return "The value is not a valid date.";
                case IcmFieldMetadata.ValidateFieldResult.InvalidTime: return "The value is not a valid time.";
                case IcmFieldMetadata.ValidateFieldResult.InvalidDecimal: return "The value is not a valid decimal number.";
                case IcmFieldMetadata.ValidateFieldResult.InvalidNumber: return "The value is not a valid number.";
                case IcmFieldMetadata.ValidateFieldResult.InvalidNumericType: return "The value must be a whole number.";
                case IcmFieldMetadata.ValidateFieldResult.ImproperlyFormatted: return "The value is improperly formatted.";
                case IcmFieldMetadata.ValidateFieldResult.OutOfRange: return "The value is out of range.";
                default: return "The value is not valid (" + result + ").";
            }
        }
    }
}
