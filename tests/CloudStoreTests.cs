/*
 * Each test connects a CloudClient to the sample store that SampleStore finds, then checks what
 * the client reports: the login result codes, the application list and rights, and the folder,
 * attribute and subfolder metadata for application 1 or 2. That metadata comes from the static
 * CloudClient.ApplicationService rather than from a client instance, so every test connects before
 * asking for it. Claims bundles that connect-then-fetch step. The validation tests feed strings
 * through ValidateFolderField and ValidateAttributeField and compare the returned
 * ValidateFieldResult, aliased as R, with the expected value.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Garrador.Cloud.Client;
using Garrador.Cloud.WsAuthentication;
using Xunit;
using R = Garrador.Cloud.Client.IcmFieldMetadata.ValidateFieldResult;

namespace GX.Tests
{
    /// <summary>The login and the application metadata that CloudClient computes from the sample store.</summary>
    public class CloudStoreTests
    {
        /// <summary>
        /// Walks up from the test assembly's base directory, one parent at a time, until a folder
        /// holds stubs/SampleStore/store.xml, so the tests find the store wherever the build output
        /// sits below it.
        /// </summary>
        internal static string SampleStore
        {
            get
            {
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "stubs", "SampleStore", "store.xml")))
                    dir = dir.Parent;
                return Path.Combine(dir.FullName, "stubs", "SampleStore");
            }
        }

        static IcmApplicationMetadata Claims()
        {
            // The validation tests pass US-style dates such as 3/4/2026 and dollar amounts such as
            // $1,250.50, so the thread culture is fixed to en-US before connecting.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            // A result of 0 means the login succeeded; the failure codes 1 to 3 are traced in
            // ConnectReturnsTheFailureCodes.
            Assert.Equal(0, new CloudClient().Connect(SampleStore, "SAMPLE", "demo", "demo"));
            return CloudClient.ApplicationService.GetApplicationMetadata(1);
        }

        /// <summary>
        /// Single throws when no field, or more than one field, has the column name, so a missing
        /// or duplicated column fails the calling test at once.
        /// </summary>
        static IcmFieldMetadata Field(IcmFieldMetadata[] fields, string column)
        {
            return fields.Single(f => f.ColumnName == column);
        }

        [Fact]
        public void CloudClientComputesApplicationMetadataFromTheStore()
        {
            CloudClient client = new CloudClient();
            // Here the store is given as a file URI and the domain as an empty string, while the
            // other tests pass a plain path and SAMPLE; the next asserts expect the connection to
            // succeed and the domain to read back as SAMPLE all the same.
            Assert.Equal(0, client.Connect(new Uri(SampleStore).AbsoluteUri, "", "demo", "demo"));
            Assert.True(client.IsConnected);
            Assert.Equal("SAMPLE", client.ApplicationDomain);
            Assert.False(string.IsNullOrEmpty(client.SessionID));
            UserApplication[] apps = client.GetUserApplications();
            Assert.Equal(new[] { "Claims", "Personnel" }, apps.Select(a => a.Name));
            // apps[1] is Personnel, since the list above is expected in the order Claims,
            // Personnel.
            Assert.Equal(ApplicationUserRights.Read, apps[1].Rights);

            IcmApplicationMetadata md = CloudClient.ApplicationService.GetApplicationMetadata(1);
            Assert.Equal("Claims", md.Name);
            // The folder fields are expected in exactly this order, so reordering them in the
            // store breaks the test.
            Assert.Equal(new[] { "CLAIMNO", "CLAIMANT", "STATE", "LOSSDATE", "RECEIVED", "AMOUNT", "STATUS", "REGION" },
                md.FolderFields.Select(f => f.ColumnName));
            IcmFieldMetadata claimNo = Field(md.FolderFields, "CLAIMNO");
            Assert.True(claimNo.IsRequired);
            Assert.Equal(10, claimNo.MaxLength);
            Assert.Equal("Claim Number", claimNo.DisplayName);
            // Folder fields report owner 0, and attribute fields, such as SCANREF below, report
            // owner 1.
            Assert.Equal(0, claimNo.Owner);
            Assert.Equal(IcmFieldType.ICDATETIME, Field(md.FolderFields, "RECEIVED").FieldType);
            Assert.Equal(TypeCode.Decimal, Field(md.FolderFields, "AMOUNT").ProgramTypeCode);
            Assert.Equal("/TODAY", Field(md.FolderFields, "LOSSDATE").DefaultValue);
            Assert.Equal(new[] { "CA", "NY", "TX" }, Field(md.FolderFields, "STATE").LookupValues);
            Assert.Equal("Pending", Field(md.FolderFields, "STATUS").LookupLiteral(2));

            Assert.True(md.HasAttributes);
            IcmFieldMetadata scanRef = Field(md.AttributeFields, "SCANREF");
            Assert.True(scanRef.IsAttributeIndex && scanRef.IsAttributeIndexReadonly);
            Assert.Equal(1, scanRef.Owner);
            Assert.True(Field(md.AttributeFields, "DOCTYPE").IsRequired);

            Assert.True(md.HasSubfolders);
            Assert.True(md.HasAssocAttributes);
            // Subfolder ids run from 1 to 6, so id 9 is absent, and a name that matches no
            // subfolder, such as Nowhere, gives -1.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, md.SubfolderNodes.Select(s => s.Id));
            Assert.False(md.LookupSubfolder(1).CanContain);
            Assert.Equal(new[] { "Document Type", "Origin", "Document Date" }, md.LookupSubfolder(2).AssocAttributes);
            // Node 5's path joins the names of its nested subfolders with a backslash.
            Assert.Equal("Evidence\\Photos", md.GetSubfolderNodePath(5));
            Assert.Equal(2, md.LookupSubfolderId("Incoming"));
            Assert.Equal(-1, md.LookupSubfolderId("Nowhere"));
            Assert.False(md.ContainsSubfolder(9));

            Assert.True(md.HasRight(ApplicationUserRights.Read | ApplicationUserRights.PAGE_EXTENTION_BOOKMARKING));
            // The value 1024 is cast straight to the rights enum; Claims is expected to hold that
            // right, and Personnel, below, is not.
            Assert.True(md.HasRight((ApplicationUserRights)1024L));
            Assert.Equal(new[] { "Signature", "Review", "Important" }, md.Design.Bookmarks);
            Assert.Equal("YesNo", md.Design.PagesetAttributes.Single(a => a.Name == "REVIEWED").Formatting);
            Assert.Equal(6, md.Design.DocumentTypeNodes.Length);

            IcmApplicationMetadata personnel = CloudClient.ApplicationService.GetApplicationMetadata(2);
            Assert.False(personnel.HasAssocAttributes);
            Assert.False(personnel.HasRight((ApplicationUserRights)1024L));
        }

        [Fact]
        public void ConnectReturnsTheFailureCodes()
        {
            CloudClient client = new CloudClient();
            // Code 1 is expected both for a folder that doesn't exist and for the apps subfolder
            // of the store.
            Assert.Equal(1, client.Connect(Path.Combine(SampleStore, "missing"), "SAMPLE", "demo", "demo"));
            Assert.Equal(1, client.Connect(Path.Combine(SampleStore, "apps"), "SAMPLE", "demo", "demo"));
            // Code 2 covers both a wrong password and an unknown user; code 3 covers a domain
            // other than the store's.
            Assert.Equal(2, client.Connect(SampleStore, "SAMPLE", "demo", "wrong"));
            Assert.Equal(2, client.Connect(SampleStore, "SAMPLE", "nobody", "demo"));
            Assert.Equal(3, client.Connect(SampleStore, "OTHER", "demo", "demo"));
            // After the failed attempts the client is still disconnected and has no session id.
            Assert.False(client.IsConnected);
            Assert.Null(client.SessionID);

            // The domain is accepted in lower case, and the clerk login sees only Personnel.
            Assert.Equal(0, client.Connect(SampleStore, "sample", "clerk", "clerk"));
            Assert.Equal(new[] { "Personnel" }, client.GetUserApplications().Select(a => a.Name));
        }

        [Fact]
        public void ValidationChecksRequiredAndLength()
        {
            IcmApplicationMetadata md = Claims();
            IcmFieldMetadata claimNo = Field(md.FolderFields, "CLAIMNO");
            // A string of spaces counts as empty for a required field, just as the empty string
            // does.
            Assert.Equal(R.EmptyRequired, claimNo.ValidateFolderField(""));
            Assert.Equal(R.EmptyRequired, claimNo.ValidateFolderField("   "));
            // CLAIMNO allows 10 characters: C-100200300 has 11 and is rejected, while C-1002 has 6
            // and passes with Ok.
            Assert.Equal(R.ExceedsMaxLength, claimNo.ValidateFolderField("C-100200300"));
            Assert.Equal(R.Ok, claimNo.ValidateFolderField("C-1002"));
            // AMOUNT is not required, so an empty value gives Success rather than EmptyRequired.
            Assert.Equal(R.Success, Field(md.FolderFields, "AMOUNT").ValidateFolderField(""));
            int recode = -1;
            // Attribute fields also take the recode by reference; a null value for the required
            // DOCTYPE is reported as empty.
            Assert.Equal(R.EmptyRequired, Field(md.AttributeFields, "DOCTYPE").ValidateAttributeField(null, ref recode));
        }

        [Fact]
        public void ValidationChecksLookupsAndRecodesListValues()
        {
            IcmApplicationMetadata md = Claims();
            // FL is not among CA, NY and TX, while ny passes, so the lookup match ignores case.
            Assert.Equal(R.InvalidLookupValue, Field(md.FolderFields, "STATE").ValidateFolderField("FL"));
            Assert.Equal(R.Success, Field(md.FolderFields, "STATE").ValidateFolderField("ny"));
            Assert.Equal(R.Success, Field(md.FolderFields, "STATUS").ValidateFolderField("Closed"));
            // REGION's rejection comes back as InvalidChoice, a different result from the
            // InvalidLookupValue that STATE gives.
            Assert.Equal(R.InvalidChoice, Field(md.FolderFields, "REGION").ValidateFolderField("East"));

            int recode = -1;
            // For ORIGIN, Fax is accepted but recoded: the call returns Recoded and writes 2 into
            // recode.
            Assert.Equal(R.Recoded, Field(md.AttributeFields, "ORIGIN").ValidateAttributeField("Fax", ref recode));
            Assert.Equal(2, recode);
            // recode is reset to -1 so that the next asserts can show a plain Success leaves it
            // untouched.
            recode = -1;
            Assert.Equal(R.Success, Field(md.AttributeFields, "DOCTYPE").ValidateAttributeField("Contract", ref recode));
            Assert.Equal(-1, recode);
        }

        [Fact]
        public void ValidationParsesValuesByFieldType()
        {
            IcmApplicationMetadata md = Claims();
            IcmFieldMetadata lossDate = Field(md.FolderFields, "LOSSDATE");
            Assert.Equal(R.Success, lossDate.ValidateFolderField("3/4/2026"));
            // Month 13 and day 45 make the date unreadable, while 1/1/1600 reads as a date but
            // falls outside the range the field accepts.
            Assert.Equal(R.InvalidDate, lossDate.ValidateFolderField("13/45/2026"));
            Assert.Equal(R.OutOfRange, lossDate.ValidateFolderField("1/1/1600"));
            IcmFieldMetadata received = Field(md.FolderFields, "RECEIVED");
            Assert.Equal(R.Success, received.ValidateFolderField("3/4/2026 10:15"));
            // The date part is valid here, so 25:99 is rejected as a bad time rather than as a bad
            // date.
            Assert.Equal(R.InvalidTime, received.ValidateFolderField("3/4/2026 25:99"));
            IcmFieldMetadata amount = Field(md.FolderFields, "AMOUNT");
            // The currency field takes a dollar sign and a thousands separator and rejects text;
            // 1.255 has three decimal places and comes back as ImproperlyFormatted.
            Assert.Equal(R.Success, amount.ValidateFolderField("$1,250.50"));
            Assert.Equal(R.InvalidCurrency, amount.ValidateFolderField("12 dollars"));
            Assert.Equal(R.ImproperlyFormatted, amount.ValidateFolderField("1.255"));

            int recode = -1;
            IcmFieldMetadata pages = Field(md.AttributeFields, "PAGES");
            // PAGES accepts neither a word nor a fraction: ten fails as a number, and 2.5 fails as
            // the wrong numeric type.
            Assert.Equal(R.InvalidNumber, pages.ValidateAttributeField("ten", ref recode));
            Assert.Equal(R.InvalidNumericType, pages.ValidateAttributeField("2.5", ref recode));
            // RATING belongs to application 2, whose metadata is fetched here from the same static
            // service.
            IcmFieldMetadata rating = Field(CloudClient.ApplicationService.GetApplicationMetadata(2).FolderFields, "RATING");
            Assert.Equal(R.InvalidDecimal, rating.ValidateFolderField("A+"));
        }
    }
}
