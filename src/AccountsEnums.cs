// Accounts enums: one C# type per column (Accounts.BillFor, PaymentStatus, PaymentBy, VerifiedAdminStatus)
// and the enums of Protos/accounts.proto (the generated ones are not committed, as for UnitEnums.cs/unit.proto).
// The first commit writes them under several names: the entity-side names are aliases below, and a
// member spelled otherwise but meaning the same thing is an alias by equal number.
global using Bill = SOLRITRA.GrpcService.BillModel;
global using BillForModel = SOLRITRA.GrpcService.BillModel;
global using PaymentStatus = SOLRITRA.GrpcService.PaymentStatusModel;
global using PaymentBy = SOLRITRA.GrpcService.PaymentByModel;
global using AdminpaymentStatus = SOLRITRA.GrpcService.AdminpaymentStatusModel;
using Google.Protobuf.Reflection;

namespace SOLRITRA.GrpcService
{
    /// <summary>
    /// Several members of this enum share a number, so they are one value under different names:
    /// PaymentStatusModel.Paid == PaymentStatusModel.Approved is true, and a row holding 1 compares
    /// equal to Approved, Paid and DEPOSITE alike. When protobuf formats the value it uses the name
    /// whose OriginalName lacks PreferredAlias = false, so 1 is written as Approved.
    /// </summary>
    public enum PaymentStatusModel
    {
        /// <summary>
        /// Zero is the proto3 default, so a field that is unset on the wire reads back as Nill.
        /// </summary>
        [OriginalName("Nill")] Nill = 0,
        [OriginalName("Approved")] Approved = 1,
        [OriginalName("Paid", PreferredAlias = false)] Paid = 1,
        [OriginalName("DEPOSITE", PreferredAlias = false)] DEPOSITE = 1,
        /// <summary>
        /// Pending, PENDING, Invoiced, PorPagar and Active all read as 2. A switch over this enum
        /// can list only one of them, because the others are the same constant and would be
        /// duplicate case labels.
        /// </summary>
        [OriginalName("Pending")] Pending = 2,
        [OriginalName("PENDING", PreferredAlias = false)] PENDING = 2,
        [OriginalName("Invoiced", PreferredAlias = false)] Invoiced = 2,
        [OriginalName("PorPagar", PreferredAlias = false)] PorPagar = 2,
        [OriginalName("Active", PreferredAlias = false)] Active = 2,
        [OriginalName("Processing")] Processing = 3,
        [OriginalName("Partial")] Partial = 4,
        /// <summary>
        /// REFUND_DEPOSIT below is also 5, so code that tests for Refund matches it too.
        /// </summary>
        [OriginalName("Refund")] Refund = 5,
        [OriginalName("REFUND_DEPOSIT", PreferredAlias = false)] REFUND_DEPOSIT = 5,
        [OriginalName("Rechazado")] Rechazado = 6,
        [OriginalName("Overdue")] Overdue = 7,
    }

    /// <summary>
    /// BillModel can also be written as Bill or BillForModel in every file of the project, through
    /// the global usings above. The misspelled and Spanish members are aliases of the preferred
    /// name at the same number; for example, Condominiun is 1 and formats as Mantenimiento.
    /// </summary>
    public enum BillModel
    {
        [OriginalName("BillNill")] BillNill = 0,
        [OriginalName("Mantenimiento")] Mantenimiento = 1,
        [OriginalName("Maintenance", PreferredAlias = false)] Maintenance = 1,
        [OriginalName("MAINTENANCE", PreferredAlias = false)] MAINTENANCE = 1,
        [OriginalName("Mantainence", PreferredAlias = false)] Mantainence = 1,
        [OriginalName("Condominiun", PreferredAlias = false)] Condominiun = 1,
        [OriginalName("Renovacion")] Renovacion = 2,
        [OriginalName("Renovation", PreferredAlias = false)] Renovation = 2,
        [OriginalName("RENOVATION", PreferredAlias = false)] RENOVATION = 2,
        [OriginalName("Reparacion")] Reparacion = 3,
        [OriginalName("UYI")] UYI = 4,
        [OriginalName("RIB")] RIB = 5,
        /// <summary>
        /// FIN, Fine, Penalty and PENNALTY are all 6, and FIN is the name protobuf writes.
        /// </summary>
        [OriginalName("FIN")] FIN = 6,
        [OriginalName("Fine", PreferredAlias = false)] Fine = 6,
        [OriginalName("Penalty", PreferredAlias = false)] Penalty = 6,
        [OriginalName("PENNALTY", PreferredAlias = false)] PENNALTY = 6,
        [OriginalName("PASSPORT")] PASSPORT = 7,
        [OriginalName("QBO")] QBO = 8,
        [OriginalName("ADM")] ADM = 9,
        [OriginalName("Credit")] Credit = 10,
        [OriginalName("Water")] Water = 11,
        [OriginalName("Other")] Other = 12,
        [OriginalName("Multiple")] Multiple = 13,
        [OriginalName("Extra_charges")] Extra_charges = 14,
        [OriginalName("Parking_Valets")] Parking_Valets = 15,
        [OriginalName("Pasive_quota")] Pasive_quota = 16,
        /// <summary>
        /// 17 and 18 each carry three names; FACILITY_BOOKING and USAGE are the preferred ones.
        /// </summary>
        [OriginalName("FACILITY_BOOKING")] FACILITY_BOOKING = 17,
        [OriginalName("Facilities", PreferredAlias = false)] Facilities = 17,
        [OriginalName("TarifaDepositoInstalaciones", PreferredAlias = false)] TarifaDepositoInstalaciones = 17,
        [OriginalName("USAGE")] USAGE = 18,
        [OriginalName("FacilitiesUsage", PreferredAlias = false)] FacilitiesUsage = 18,
        [OriginalName("TarifaUsoInstalaciones", PreferredAlias = false)] TarifaUsoInstalaciones = 18,
        [OriginalName("RENOVATION_FEES")] RENOVATION_FEES = 19,
        [OriginalName("SITE_VISIT_FEES")] SITE_VISIT_FEES = 20,
        [OriginalName("Penant")] Penant = 21,
        [OriginalName("Residence")] Residence = 22,
        [OriginalName("Salida")] Salida = 23,
        [OriginalName("Ingreso")] Ingreso = 24,
    }

    /// <summary>
    /// Only the zero value exists, under two names, so every PaymentBy reads as NillPaymentBy.
    /// </summary>
    public enum PaymentByModel
    {
        [OriginalName("NillPaymentBy")] NillPaymentBy = 0,
        [OriginalName("NoSelected", PreferredAlias = false)] NoSelected = 0,
    }

    public enum AdminpaymentStatusModel
    {
        /// <summary>
        /// The member names drop the ADMINPAYMENT_STATUS_MODEL_ prefix but the OriginalName keeps
        /// it, so protobuf writes ADMINPAYMENT_STATUS_MODEL_PENDING for Pending.
        /// </summary>
        [OriginalName("NillAdminpaymentStatusModel")] NillAdminpaymentStatusModel = 0,
        [OriginalName("ADMINPAYMENT_STATUS_MODEL_PENDING")] Pending = 1,
        [OriginalName("ADMINPAYMENT_STATUS_MODEL_VERIFIED")] Verified = 2,
        /// <summary>
        /// PaymentVerified is 2, the same value as Verified.
        /// </summary>
        [OriginalName("PaymentVerified", PreferredAlias = false)] PaymentVerified = 2,
    }
}
