/*
 * Client-side SOAP proxy for a patient records web service, plus the data classes its messages
 * carry. Each remote operation has a blocking method that calls Invoke and casts the first element
 * of the reply array. It also has a Begin/End pair for the asynchronous pattern, where the
 * IAsyncResult returned by Begin must be passed to the matching End to get the reply. Patient,
 * Record and RecordsSummary derive from BaseVO and are mapped to and from XML by XmlSerializer
 * through their public fields. No state is kept between calls beyond the endpoint URL and the base
 * class settings.
 */
namespace CSharpClient.localhost {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System;

    /// <summary>
    /// The binding attribute ties every SoapDocumentMethod below to one binding name and XML
    /// namespace, and XmlInclude registers BaseVO with the serializer so values typed by that base
    /// can be written and read.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MedRecWebServicesSoapBinding", Namespace="http://www.quavovik.com/medrec")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseVO))]
    public class MedRecWebServices : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Sets a default endpoint on the local host; to target another server, assign Url after
        /// construction and before the first call.
        /// </summary>
        public MedRecWebServices() {
            this.Url = "http://localhost:7001/ws_medrec/MedRecWebServices";
        }

        /// <summary>
        /// Document/literal wrapped style sends the parameter as a child of a request element named
        /// after the operation, and reads the reply's "return" element as an array of Patient
        /// items.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quavovik.com/medrecfindPatientByLastNameWild", RequestNamespace="http://www.quavovik.com/medrec", ResponseNamespace="http://www.quavovik.com/medrec", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Patient[] findPatientByLastNameWild(string pLastname) {
            // Invoke looks up this method's SOAP attributes by the name string, so the string must
            // match the C# method name; a fault from the server is thrown here as a SoapException.
            object[] results = this.Invoke("findPatientByLastNameWild", new object[] {
                        pLastname});
            // results[0] holds the deserialized return value, built from the return type declared
            // on this method, which is why the cast matches.
            return ((Patient[])(results[0]));
        }

        public System.IAsyncResult BeginfindPatientByLastNameWild(string pLastname, System.AsyncCallback callback, object asyncState) {
            // Returns at once; the reply and any fault come back only through
            // EndfindPatientByLastNameWild with the returned IAsyncResult.
            return this.BeginInvoke("findPatientByLastNameWild", new object[] {
                        pLastname}, callback, asyncState);
        }

        public Patient[] EndfindPatientByLastNameWild(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the call if it has not finished and rethrows any error it
            // raised.
            object[] results = this.EndInvoke(asyncResult);
            return ((Patient[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quavovik.com/medrecgetRecord", RequestNamespace="http://www.quavovik.com/medrec", ResponseNamespace="http://www.quavovik.com/medrec", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Record getRecord(int pRecordId) {
            // The int is boxed into the argument array; Invoke serializes arguments by position,
            // so their order must follow the method's parameter list.
            object[] results = this.Invoke("getRecord", new object[] {
                        pRecordId});
            return ((Record)(results[0]));
        }

        public System.IAsyncResult BegingetRecord(int pRecordId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getRecord", new object[] {
                        pRecordId}, callback, asyncState);
        }

        public Record EndgetRecord(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Record)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quavovik.com/medrecfindPatientBySsn", RequestNamespace="http://www.quavovik.com/medrec", ResponseNamespace="http://www.quavovik.com/medrec", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Patient findPatientBySsn(string pPatientSSN) {
            // Same blocking pattern as the other operations, returning a single Patient from the
            // "return" element.
            object[] results = this.Invoke("findPatientBySsn", new object[] {
                        pPatientSSN});
            return ((Patient)(results[0]));
        }

        public System.IAsyncResult BeginfindPatientBySsn(string pPatientSSN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("findPatientBySsn", new object[] {
                        pPatientSSN}, callback, asyncState);
        }

        public Patient EndfindPatientBySsn(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Patient)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quavovik.com/medrecgetRecordsSummary", RequestNamespace="http://www.quavovik.com/medrec", ResponseNamespace="http://www.quavovik.com/medrec", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public RecordsSummary getRecordsSummary(int pPatientId) {
            // The summary comes back as one object whose records field carries the Record list.
            object[] results = this.Invoke("getRecordsSummary", new object[] {
                        pPatientId});
            return ((RecordsSummary)(results[0]));
        }

        public System.IAsyncResult BegingetRecordsSummary(int pPatientId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getRecordsSummary", new object[] {
                        pPatientId}, callback, asyncState);
        }

        public RecordsSummary EndgetRecordsSummary(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RecordsSummary)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.quavovik.com/medrecupdatePatient", RequestNamespace="http://www.quavovik.com/medrec", ResponseNamespace="http://www.quavovik.com/medrec", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Patient updatePatient(Patient pPatientVO) {
            // The whole Patient is serialized field by field, id included; the returned Patient is
            // a new object deserialized from the reply, not pPatientVO itself.
            object[] results = this.Invoke("updatePatient", new object[] {
                        pPatientVO});
            return ((Patient)(results[0]));
        }

        public System.IAsyncResult BeginupdatePatient(Patient pPatientVO, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updatePatient", new object[] {
                        pPatientVO}, callback, asyncState);
        }

        public Patient EndupdatePatient(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Patient)(results[0]));
        }
    }

    /// <summary>
    /// Empty base type, giving the value classes one shared type that the XmlInclude on the proxy
    /// names.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavovik.com/medrec")]
    public class BaseVO {
    }

    /// <summary>
    /// XmlSerializer writes each public field as an element in the service namespace and relies on
    /// the implicit parameterless constructor when reading.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavovik.com/medrec")]
    public class Patient : BaseVO {

        /// <summary>
        /// An int field keeps its default of 0 when a reply omits the element.
        /// </summary>
        public int id;

        public string lastName;

        public string ssn;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavovik.com/medrec")]
    public class Record : BaseVO {

        public int id;

        public int patientId;

        public string diagnosis;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavovik.com/medrec")]
    public class RecordsSummary : BaseVO {

        /// <summary>
        /// Serialized as a records element that wraps one child element per Record.
        /// </summary>
        public Record[] records;
    }
}
