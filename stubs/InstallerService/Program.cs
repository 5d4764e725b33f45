// Stand-in for the installer web service (IVueInstallerService.asmx) that IVueInstaller's proxy calls.
// It answers the SOAP 1.1 document/literal calls getVersion, Test, Query, QueryEx, GetFile and GetFileEx
// from the folder it is given, on http://127.0.0.1:<port>/ (default port 8731):
//     mono InstallerService.exe <folder> [port]
// Query lists the top-level files of the folder with their real version, size and date; QueryEx lists a
// subfolder of it; GetFile and GetFileEx return a file's bytes. Dates are given to the microsecond, the
// finest a file date can be set to under Mono, so a downloaded copy can carry the listed date.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace InstallerService
{
    static class Program
    {
        private const string Ns = "http://tempuri.org/";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private static string _sFolder;

        static void Main(string[] args)
        {
            _sFolder = Path.GetFullPath(args[0]);
            string sPrefix = "http://127.0.0.1:" + (args.Length > 1 ? args[1] : "8731") + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(sPrefix);
            listener.Start();
            Console.WriteLine("Serving " + _sFolder + " at " + sPrefix + "IVueInstallerService.asmx");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Fault: " + ex.Message);
                    Write(context, 500, w =>
                    {
                        w.WriteStartElement("soap", "Fault", SoapNs);
                        w.WriteElementString("faultcode", "soap:Server");
                        w.WriteElementString("faultstring", ex.Message);
                        w.WriteEndElement();
                    });
                }
            }
        }

        /// <summary>
        /// The operation is the first element in the SOAP body; its child elements are the parameters.
        /// </summary>
        private static void Answer(HttpListenerContext context)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlElement body = (XmlElement)request.GetElementsByTagName("Body", SoapNs)[0];
            XmlElement call = (XmlElement)body.SelectSingleNode("*");
            string sOperation = call.LocalName;
            Console.WriteLine(sOperation + " " + call.InnerText);
            Func<string, string> parameter = name => call[name, Ns] == null ? null : call[name, Ns].InnerText;

            Write(context, 200, w =>
            {
                w.WriteStartElement(sOperation + "Response", Ns);
                w.WriteStartElement(sOperation + "Result");
                switch (sOperation)
                {
                    case "getVersion":
                        w.WriteString(typeof(Program).Assembly.GetName().Version.ToString());
                        break;
                    case "Test":
                        w.WriteString(XmlConvert.ToString(Directory.Exists(_sFolder)));
                        break;
                    case "Query":
                        WriteFileItems(w, _sFolder);
                        break;
                    case "QueryEx":
                        WriteFileItems(w, Folder(parameter("Folder")));
                        break;
                    case "GetFile":
                        WriteBytes(w, _sFolder, parameter("FileName"));
                        break;
                    case "GetFileEx":
                        WriteBytes(w, Folder(parameter("Folder")), parameter("FileName"));
                        break;
                    default:
                        throw new InvalidOperationException("Unknown operation " + sOperation);
                }
                w.WriteEndElement();
                w.WriteEndElement();
            });
        }

        private static string Folder(string sName)
        {
            return Path.Combine(_sFolder, Path.GetFileName(sName ?? ""));
        }

        private static void WriteFileItems(XmlWriter w, string sFolder)
        {
            foreach (string sFile in Directory.GetFiles(sFolder))
            {
                System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(sFile);
                FileInfo fi = new FileInfo(sFile);
                DateTime dtModified = fi.LastWriteTime.AddTicks(-(fi.LastWriteTime.Ticks % 10));
                w.WriteStartElement("FileItem");
                WriteOptional(w, "FileName", fi.Name);
                WriteOptional(w, "FileVersion", fvi.FileVersion);
                w.WriteElementString("FileModified", XmlConvert.ToString(dtModified, XmlDateTimeSerializationMode.RoundtripKind));
                w.WriteElementString("FileSize", XmlConvert.ToString(fi.Length));
                WriteOptional(w, "ProductName", fvi.ProductName);
                WriteOptional(w, "ProductVersion", fvi.ProductVersion);
                w.WriteEndElement();
            }
        }

        private static void WriteOptional(XmlWriter w, string sName, string sValue)
        {
            if (sValue != null)
            {
                w.WriteElementString(sName, sValue);
            }
        }

        private static void WriteBytes(XmlWriter w, string sFolder, string sFileName)
        {
            byte[] bytes = File.ReadAllBytes(Path.Combine(sFolder, Path.GetFileName(sFileName ?? "")));
            w.WriteBase64(bytes, 0, bytes.Length);
        }

        private static void Write(HttpListenerContext context, int iStatus, Action<XmlWriter> writeBody)
        {
            MemoryStream ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                writeBody(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            context.Response.StatusCode = iStatus;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = ms.Length;
            context.Response.OutputStream.Write(ms.GetBuffer(), 0, (int)ms.Length);
            context.Response.Close();
        }
    }
}
