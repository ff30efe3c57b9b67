// Calls the medical-records web service at the client's default Url.
// Arguments: a last-name pattern ('%' for any run of characters), a record id, an SSN and,
// optionally, a new last name for the patient with that SSN.
namespace Example {
    using System;
    using CSharpClient.localhost;

    public class Program {

        public static void Main(string[] args) {
            MedRecWebServices service = new MedRecWebServices();
            Patient[] found = service.EndfindPatientByLastNameWild(service.BeginfindPatientByLastNameWild(args[0], null, null));
            foreach (Patient patient in found) {
                Console.WriteLine("Patient " + patient.id + ": " + patient.lastName + ", SSN " + patient.ssn);
                foreach (Record record in service.getRecordsSummary(patient.id).records) {
                    Console.WriteLine("  Record " + record.id + ": " + record.diagnosis);
                }
            }
            Record one = service.getRecord(int.Parse(args[1]));
            Console.WriteLine(one == null ? "No record " + args[1] : "Record " + one.id + " of patient " + one.patientId + ": " + one.diagnosis);
            Patient bySsn = service.findPatientBySsn(args[2]);
            Console.WriteLine(bySsn == null ? "No patient with SSN " + args[2] : "Patient with SSN " + args[2] + ": " + bySsn.id + ", " + bySsn.lastName);
            if (bySsn != null && args.Length > 3) {
                bySsn.lastName = args[3];
                Patient updated = service.updatePatient(bySsn);
                Console.WriteLine("Updated patient " + updated.id + ": " + updated.lastName + ", SSN " + updated.ssn);
            }
        }
    }
}
