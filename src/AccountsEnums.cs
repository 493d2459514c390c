// Accounts enums (hand-written C# enums, as Unit.2.cs). Only the members UnitService uses;
// the accounts area completes them.
global using BillForModel = SOLRITRA.GrpcService.BillModel;

namespace SOLRITRA.GrpcService
{
    public enum PaymentStatusModel
    {
        Nill = 0,
        Pending = 2,
    }

    public enum BillModel
    {
        BillNill = 0,
        Maintenance = 1,
        Penalty = 2,
        FacilitiesUsage = 3,
    }
}
