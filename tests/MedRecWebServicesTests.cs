/*
 * Checks the generated MedRecWebServices SOAP client end to end against an in-process
 * MedRecServer.Server. The constructor starts the server on a free port and points the client's
 * Url at it, and Dispose closes the listener. The expected names, ids and SSNs come from the
 * server's medrec.xml.
 */
namespace CSharpClient.Tests {
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Web.Services.Protocols;
    using CSharpClient.localhost;
    using Xunit;

    // Each test gets its own stand-in server, loaded afresh from medrec.xml, on a free port.
    public class MedRecWebServicesTests : IDisposable {
        readonly MedRecWebServices service = new MedRecWebServices();
        readonly MedRecServer.Server server;

        public MedRecWebServicesTests() {
            // Binding port 0 lets the OS choose an unused port, which is read back. The probe is
            // stopped so that the server's HttpListener can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            service.Url = "http://localhost:" + port + "/ws_medrec/MedRecWebServices";
            // HttpListener prefixes must end in '/', so the slash is added for the server only.
            server = new MedRecServer.Server(service.Url + "/");
            server.Start();
        }

        public void Dispose() {
            server.Stop();
        }

        [Fact]
        public void FindPatientByLastNameWildGivesExactlyTheMatches() {
            // Assert.Equal compares the sequences in order. Without '%' the pattern must match the
            // whole name, so "Fish" finds nothing.
            Assert.Equal(new[] { "Fisher", "Fishman" }, service.findPatientByLastNameWild("Fish%").Select(p => p.lastName));
            Assert.Empty(service.findPatientByLastNameWild("Fish"));
        }

        [Fact]
        public void FindPatientBySsnGivesThePatientOrNull() {
            Assert.Equal(2, service.findPatientBySsn("234-56-7890").id);
            Assert.Null(service.findPatientBySsn("000-00-0000"));
        }

        [Fact]
        public void GetRecordGivesTheRecordWithThatId() {
            var record = service.getRecord(3);
            Assert.Equal(3, record.id);
            Assert.Equal(1, record.patientId);
            Assert.Equal("Hypertension", record.diagnosis);
        }

        [Fact]
        public void GetRecordsSummaryGivesOnlyThatPatientsRecords() {
            Assert.Equal(new[] { 1, 3 }, service.getRecordsSummary(1).records.Select(r => r.id));
        }

        [Fact]
        public void UpdatePatientIsReturnedAndSeenLaterAndUnknownIdFaults() {
            Patient patient = service.findPatientBySsn("345-67-8901");
            patient.lastName = "Wang";
            Assert.Equal("Wang", service.updatePatient(patient).lastName);
            Assert.Equal(3, service.findPatientByLastNameWild("Wang").Single().id);
            // An unknown id makes the server answer with a SOAP fault, which the client raises as
            // SoapException.
            Assert.Throws<SoapException>(() => service.updatePatient(new Patient { id = 99 }));
        }

        [Fact]
        public void BeginEndPairGivesTheSyncResultAndRaisesFaults() {
            Patient[] found = service.EndfindPatientByLastNameWild(service.BeginfindPatientByLastNameWild("%man", null, null));
            Assert.Equal(2, found.Single().id);
            IAsyncResult failing = service.BeginupdatePatient(new Patient { id = 99 }, null, null);
            // The fault surfaces only at End, so Begin must return without throwing.
            Assert.Throws<SoapException>(() => service.EndupdatePatient(failing));
        }
    }
}
