// A stand-in for the medical-records web-service server, which can't be had here. It answers the
// five SOAP operations of CSharpClient.localhost.MedRecWebServices from the patients and records
// in medrec.xml beside it, kept in memory.
namespace MedRecServer {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Xml;
    using System.Xml.Serialization;
    using CSharpClient.localhost;

    public class Server {
        const string Ns = "http://www.quavovik.com/medrec";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        readonly HttpListener listener = new HttpListener();
        readonly List<Patient> patients;
        readonly Record[] records;

        public static void Main(string[] args) {
            new Server(args.Length > 0 ? args[0] : "http://localhost:7001/ws_medrec/MedRecWebServices/").Start();
            Console.WriteLine("MedRec stand-in server listening");
            Thread.Sleep(Timeout.Infinite);
        }

        public Server(string prefix) {
            listener.Prefixes.Add(prefix);
            var data = new XmlDocument();
            data.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "medrec.xml"));
            patients = ((Patient[])Read(data.DocumentElement["patients", Ns], typeof(Patient[]))).ToList();
            records = (Record[])Read(data.DocumentElement["records", Ns], typeof(Record[]));
        }

        public void Start() {
            listener.Start();
            new Thread(() => {
                while (true) {
                    HttpListenerContext context;
                    try {
                        context = listener.GetContext();
                    } catch (Exception) {
                        return;
                    }
                    Handle(context);
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() {
            listener.Close();
        }

        static object Read(XmlElement element, Type type) {
            var root = new XmlRootAttribute(element.LocalName) { Namespace = element.NamespaceURI };
            return new XmlSerializer(type, root).Deserialize(new XmlNodeReader(element));
        }

        void Handle(HttpListenerContext context) {
            string operation = null, fault = null;
            object result = null;
            try {
                var request = new XmlDocument();
                request.Load(context.Request.InputStream);
                var body = (XmlElement)request.GetElementsByTagName("Body", SoapNs)[0];
                var call = body.ChildNodes.OfType<XmlElement>().First();
                operation = call.LocalName;
                result = Answer(operation, call.ChildNodes.OfType<XmlElement>().FirstOrDefault());
            } catch (Exception e) {
                fault = e.Message;
            }
            context.Response.StatusCode = fault == null ? 200 : 500;
            context.Response.ContentType = "text/xml; charset=utf-8";
            using (var writer = XmlWriter.Create(context.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) })) {
                writer.WriteStartElement("soap", "Envelope", SoapNs);
                writer.WriteStartElement("soap", "Body", SoapNs);
                if (fault != null) {
                    writer.WriteStartElement("soap", "Fault", SoapNs);
                    writer.WriteElementString("faultcode", "soap:Server");
                    writer.WriteElementString("faultstring", fault);
                    // A fault without detail is taken as one about the SOAP headers.
                    writer.WriteElementString("detail", "");
                } else {
                    writer.WriteStartElement(operation + "Response", Ns);
                    if (result != null) {
                        new XmlSerializer(result.GetType(), new XmlRootAttribute("return") { Namespace = Ns }).Serialize(writer, result);
                    }
                }
                writer.WriteEndDocument();
            }
            context.Response.Close();
        }

        object Answer(string operation, XmlElement parameter) {
            switch (operation) {
                case "findPatientByLastNameWild":
                    // '%' stands for any run of characters, as in SQL LIKE; the rest must match whole.
                    var like = new Regex("^" + string.Join(".*", parameter.InnerText.Split('%').Select(Regex.Escape)) + "$");
                    return patients.Where(p => like.IsMatch(p.lastName)).ToArray();
                case "findPatientBySsn":
                    return patients.FirstOrDefault(p => p.ssn == parameter.InnerText);
                case "getRecord":
                    return records.FirstOrDefault(r => r.id == int.Parse(parameter.InnerText));
                case "getRecordsSummary":
                    return new RecordsSummary { records = records.Where(r => r.patientId == int.Parse(parameter.InnerText)).ToArray() };
                case "updatePatient":
                    var patient = (Patient)Read(parameter, typeof(Patient));
                    int index = patients.FindIndex(p => p.id == patient.id);
                    if (index < 0) {
                        throw new ArgumentException("No patient with id " + patient.id);
                    }
                    return patients[index] = patient;
                default:
                    throw new ArgumentException("Unknown operation " + operation);
            }
        }
    }
}
