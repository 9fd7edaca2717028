/*
 * Stand-in for the suite's web service and file host: the SOAP service behind the `elleren`
 * proxies (TelriVik.Program.elleren and TelriVik.Firmware.elleren) and the HTTP host the
 * wizards download programs, firmware and profiles from with WebClient and basic auth. It is not
 * that service: it answers only the operations the suite calls, from a catalogue folder that the
 * caller prepares, on 127.0.0.1.
 *
 * Command line:  mono EllerenServer.exe <port> <catalogue folder> [user [password]]
 *   Listens on http://127.0.0.1:<port>/, prints "listening on http://127.0.0.1:<port>/" once it
 *   is ready and runs until it is stopped by a signal (Ctrl+C, kill). user/password are what
 *   the file downloads must send (basic auth); left out, they are "user" and "password".
 *
 * SOAP (any POST): SOAP 1.1 document/literal as SoapHttpClientProtocol sends it; the operation is
 *   the SOAPAction header (<namespace><operation>, which must name the Body's element), and the
 *   answer is written in the namespace of the request. Every value both ways is a CodeCtrl
 *   network cipher text (CODE_FLG1_NW), as the clients send and read it.
 *   getSoftware         the <program>s for productNo newer than productVer, oldest first.
 *   getFirmwareVerInfo  the <firmware> of modelName/firmwareKind whose version is the printer's
 *                       firmwareVersion; none (no version returned) when the catalogue lacks it.
 *   getFirmware         the newest <firmware> of modelName/firmwareKind newer than firmwareVersion;
 *                       none when the printer has the newest.
 *   getDeviceProfile    the <profile>s for inMachineCD/inMachineSubCD/inMachineInnerCD/
 *                       inInkVariationCD.
 *   chkCancelKey        licence check: always refused (authFlag 0).
 *   Any other operation (the other licence ones included) gets a SOAP fault.
 *
 * Files (any GET /<file>): a file that the catalogue names, from the catalogue folder, when the
 *   request carries basic auth with the configured user and password (401 otherwise).
 *
 * Catalogue: <folder>/catalogue.xml, read anew for every request, e.g.
 *   <catalogue>
 *     <program productNo="P1" softwareVersion="1.0.0.2" requireVersion="1.0.0.0"
 *              versionTitle="Program 1.0.0.2" file="prog1002.zip" />
 *     <firmware modelName="M1" firmwareKind="MAIN" version="1.10" versionTitle="FW 1.10"
 *               rom="m1_110.fwr" prm="m1_110.prm" paramBackupTime="1" paramTransmitTime="1"
 *               firmwareTransmitTime="1" firmwareUpdateTime="1" CorreStep="2"
 *               DownReqVersion="1.10" latestVersion="1" infoUrl="about:blank" />
 *     <profile machineCD="M1" machineSubCD="S" machineInnerCD="I" inkVariationCD="K"
 *              colorSetCD="C" outputSettingCD="O" openDate="2020/01/01" profileVersion="1.0"
 *              mediaCD="D" reqVersionFarm="1.00" maxVeresionFarm="9.99" reqVersionRL="1.0"
 *              maxVersionRL="9.9" mediaName="N" mediaMaterialName="A" mediaMakerName="B"
 *              file="p1.rlarp" />
 *   </catalogue>
 *   Each answered field is the entry's attribute of the same name as the proxy's field; the
 *   converter fields (converter="file", converterReqMaxVersion) are optional. URLs and sizes come
 *   from the named files (file, rom, prm, converter), which lie in the catalogue folder:
 *   updataUrl/romUrl/prmUrl/converterUrl = http://127.0.0.1:<port>/<file name>, and infoUrl,
 *   when not given, is the entry's file URL (a profile's only URL, the one it is downloaded from);
 *   an attribute of the same name as a size field (updataSize, fileSize, romSize...) replaces the
 *   file's length. An entry without productNo/modelName/firmwareKind/machineCD... matches any
 *   request, and so does an empty request value. Versions compare part by part as numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using RenteLio.Code;
using RenteLio.ComConst;

namespace EllerenServer
{
    class Program
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        const string XsiNs = "http://www.w3.org/2001/XMLSchema-instance";

        static readonly string[] ProfileFields = { "machineSubCD", "machineInnerCD", "inkVariationCD",
            "colorSetCD", "outputSettingCD", "fileSize", "infoUrl", "openDate", "profileVersion", "mediaCD",
            "reqVersionFarm", "maxVeresionFarm", "reqVersionRL", "maxVersionRL", "mediaName",
            "mediaMaterialName", "mediaMakerName" };
        static readonly string[] FirmwareFields = { "versionTitle", "romUrl", "romSize", "prmUrl", "prmSize",
            "converterUrl", "converterSize", "converterReqMaxVersion", "paramBackupTime", "paramTransmitTime",
            "firmwareTransmitTime", "firmwareUpdateTime", "DownReqVersion", "infoUrl", "latestVersion" };
        /// <summary>URL and size fields, with the attribute that names their file.</summary>
        static readonly Dictionary<string, string> FileOf = new Dictionary<string, string> {
            { "updataUrl", "file" }, { "updataSize", "file" }, { "fileSize", "file" }, { "infoUrl", "file" },
            { "romUrl", "rom" }, { "romSize", "rom" }, { "prmUrl", "prm" }, { "prmSize", "prm" },
            { "converterUrl", "converter" }, { "converterSize", "converter" } };

        static string baseUrl;
        static string folder;
        static string user;
        static string password;

        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: EllerenServer.exe <port> <catalogue folder> [user [password]]");
                return 2;
            }
            baseUrl = "http://127.0.0.1:" + int.Parse(args[0]) + "/";
            folder = Path.GetFullPath(args[1]);
            user = args.Length > 2 ? args[2] : "user";
            password = args.Length > 3 ? args[3] : "password";

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            Console.WriteLine("listening on " + baseUrl);
            while (true)
            {
                ThreadPool.QueueUserWorkItem(Serve, listener.GetContext());
            }
        }

        static void Serve(object state)
        {
            HttpListenerContext context = (HttpListenerContext)state;
            try
            {
                if (context.Request.HttpMethod == "POST")
                {
                    Answer(context);
                }
                else
                {
                    SendFile(context);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                context.Response.StatusCode = 500;
            }
            finally
            {
                context.Response.Close();
            }
        }

        static void SendFile(HttpListenerContext context)
        {
            string header = context.Request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic ")
                || Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))) != user + ":" + password)
            {
                context.Response.StatusCode = 401;
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"elleren\"");
                return;
            }
            string name = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.Substring(1));
            foreach (XmlElement entry in LoadCatalogue().DocumentElement.ChildNodes)
            {
                foreach (string attribute in new[] { "file", "rom", "prm", "converter" })
                {
                    if (entry.GetAttribute(attribute) == name && name != "")
                    {
                        byte[] data = File.ReadAllBytes(Path.Combine(folder, name));
                        context.Response.ContentType = "application/octet-stream";
                        context.Response.ContentLength64 = data.Length;
                        context.Response.OutputStream.Write(data, 0, data.Length);
                        return;
                    }
                }
            }
            context.Response.StatusCode = 404;
        }

        static void Answer(HttpListenerContext context)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNamespaceManager names = new XmlNamespaceManager(request.NameTable);
            names.AddNamespace("soap", SoapNs);
            XmlElement call = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", names);
            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
            if (call == null || action != call.NamespaceURI + call.LocalName)
            {
                Fault(context, "SOAPAction does not name the body's operation");
                return;
            }
            Dictionary<string, string> input = new Dictionary<string, string>();
            foreach (XmlNode node in call.ChildNodes)
            {
                if (node is XmlElement && node.InnerText != "")
                {
                    input[node.LocalName] = Decode(node.InnerText);
                }
            }

            MemoryStream body = new MemoryStream();
            XmlWriter w = XmlWriter.Create(body, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
            w.WriteStartElement("soap", "Envelope", SoapNs);
            w.WriteAttributeString("xmlns", "xsi", null, XsiNs);
            w.WriteStartElement("Body", SoapNs);
            w.WriteStartElement(call.LocalName + "Response", call.NamespaceURI);
            XmlElement catalogue = LoadCatalogue().DocumentElement;
            switch (call.LocalName)
            {
                case "chkCancelKey":
                    // Licence check: always refused, in the form the caller reads as "not authorised".
                    Value(w, "authFlag", "0");
                    break;
                case "getSoftware":
                    List<XmlElement> programs = Select(catalogue, "program", input, "productNo", "productNo");
                    programs.RemoveAll(e => Compare(e.GetAttribute("softwareVersion"), Get(input, "productVer")) <= 0);
                    programs.Sort((a, b) => Compare(a.GetAttribute("softwareVersion"), b.GetAttribute("softwareVersion")));
                    foreach (string field in new[] { "softwareVersion", "requireVersion", "updataUrl", "versionTitle", "infoUrl", "updataSize" })
                    {
                        Values(w, field, programs);
                    }
                    break;
                case "getFirmwareVerInfo":
                case "getFirmware":
                    List<XmlElement> firmware = Select(catalogue, "firmware", input, "modelName", "modelName", "firmwareKind", "firmwareKind");
                    firmware.Sort((a, b) => Compare(a.GetAttribute("version"), b.GetAttribute("version")));
                    string printer = Get(input, "firmwareVersion");
                    if (call.LocalName == "getFirmwareVerInfo")
                    {
                        XmlElement now = firmware.Find(e => e.GetAttribute("version") == printer);
                        if (now != null)
                        {
                            Value(w, "NewFirmwareVersion", firmware[firmware.Count - 1].GetAttribute("version"));
                            foreach (string field in new[] { "romUrl", "romSize", "prmUrl", "prmSize" })
                            {
                                Value(w, field, Field(now, field));
                            }
                            Value(w, "prmBuckuptime", Field(now, "paramBackupTime"));
                            foreach (string field in new[] { "paramTransmitTime", "firmwareTransmitTime", "firmwareUpdateTime", "CorreStep" })
                            {
                                Value(w, field, Field(now, field));
                            }
                        }
                    }
                    else if (firmware.Count > 0 && Compare(firmware[firmware.Count - 1].GetAttribute("version"), printer) > 0)
                    {
                        XmlElement newest = firmware[firmware.Count - 1];
                        Value(w, "NewFirmwareVersion", newest.GetAttribute("version"));
                        Value(w, "GetModelName", newest.HasAttribute("modelName") ? newest.GetAttribute("modelName") : Get(input, "modelName"));
                        foreach (string field in FirmwareFields)
                        {
                            Value(w, field, Field(newest, field));
                        }
                    }
                    break;
                case "getDeviceProfile":
                    List<XmlElement> profiles = Select(catalogue, "profile", input, "machineCD", "inMachineCD",
                        "machineSubCD", "inMachineSubCD", "machineInnerCD", "inMachineInnerCD", "inkVariationCD", "inInkVariationCD");
                    Values(w, "machineCD", profiles);
                    foreach (string field in ProfileFields)
                    {
                        Values(w, field, profiles);
                    }
                    break;
                default:
                    Fault(context, call.LocalName + " is not offered by this stand-in");
                    return;
            }
            w.WriteEndDocument();
            w.Flush();
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            body.WriteTo(context.Response.OutputStream);
        }

        static void Fault(HttpListenerContext context, string reason)
        {
            byte[] data = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\""
                + SoapNs + "\"><soap:Body><soap:Fault><faultcode>soap:Client</faultcode><faultstring>"
                + System.Security.SecurityElement.Escape(reason) + "</faultstring><detail /></soap:Fault></soap:Body></soap:Envelope>");
            context.Response.StatusCode = 500;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }

        /// <summary>The entries of one kind whose match attributes (pairs of attribute and request field) fit the request.</summary>
        static List<XmlElement> Select(XmlElement catalogue, string kind, Dictionary<string, string> input, params string[] pairs)
        {
            List<XmlElement> found = new List<XmlElement>();
            foreach (XmlElement entry in catalogue.GetElementsByTagName(kind))
            {
                bool fits = true;
                for (int i = 0; i < pairs.Length; i += 2)
                {
                    string asked = Get(input, pairs[i + 1]);
                    fits &= !entry.HasAttribute(pairs[i]) || asked == "" || entry.GetAttribute(pairs[i]) == asked;
                }
                if (fits)
                {
                    found.Add(entry);
                }
            }
            return found;
        }

        /// <summary>A field of an entry: its attribute of that name, else the URL or size of the file it names.</summary>
        static string Field(XmlElement entry, string field)
        {
            string file;
            if (entry.HasAttribute(field) || !FileOf.TryGetValue(field, out file) || !entry.HasAttribute(file))
            {
                return entry.HasAttribute(field) ? entry.GetAttribute(field) : null;
            }
            if (field.EndsWith("Url"))
            {
                return baseUrl + Uri.EscapeDataString(entry.GetAttribute(file));
            }
            return new FileInfo(Path.Combine(folder, entry.GetAttribute(file))).Length.ToString();
        }

        static void Value(XmlWriter w, string name, string plain)
        {
            if (plain != null)
            {
                w.WriteElementString(name, Encode(plain));
            }
        }

        static void Values(XmlWriter w, string name, List<XmlElement> entries)
        {
            w.WriteStartElement(name);
            foreach (XmlElement entry in entries)
            {
                string plain = Field(entry, name);
                w.WriteStartElement("string");
                if (plain == null)
                {
                    w.WriteAttributeString("nil", XsiNs, "true");
                }
                else
                {
                    w.WriteString(Encode(plain));
                }
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        static XmlDocument LoadCatalogue()
        {
            XmlDocument catalogue = new XmlDocument();
            catalogue.Load(Path.Combine(folder, "catalogue.xml"));
            return catalogue;
        }

        static string Get(Dictionary<string, string> input, string name)
        {
            string value;
            return input.TryGetValue(name, out value) && value != null ? value : "";
        }

        /// <summary>Compares dotted versions part by part as numbers; a part that is no number counts as 0.</summary>
        static int Compare(string a, string b)
        {
            string[] x = a.Split('.');
            string[] y = b.Split('.');
            for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
            {
                int p = 0;
                int q = 0;
                if (i < x.Length) int.TryParse(x[i], out p);
                if (i < y.Length) int.TryParse(y[i], out q);
                if (p != q)
                {
                    return p.CompareTo(q);
                }
            }
            return 0;
        }

        static string Encode(string plain)
        {
            string coded = null;
            CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, plain, ref coded);
            return coded;
        }

        static string Decode(string coded)
        {
            string plain = null;
            CodeCtrl.CodeString(false, AbComConst.CODE_FLG1_NW, coded, ref plain);
            return plain;
        }
    }
}
