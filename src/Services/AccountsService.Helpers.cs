using Grpc.Core;
using SOLRITRA.GrpcService.Extensions;
using SOLRITRA.Utility.Models;
using TypeConverter = SOLRITRA.Utility.TypeConverter;

namespace SOLRITRA.GrpcService.Services;

public partial class AccountsService
{
	/// <summary>Refuses (PermissionDenied) a caller who is neither the payer of the bill <paramref name="accountsId"/> nor staff.</summary>
	private async Task EnsurePayerOrStaff(ServerCallContext context, string accountsId) =>
		context.EnsureSelfOrStaff((await _db.Accounts.FindAsync(Guid.Parse(accountsId)))?.UserId?.ToString());

	/// <summary>A unit's bill for the month of <paramref name="request"/> in the residence of <paramref name="existingAccount"/>,
	/// charged to the unit's owner; fills <paramref name="account"/> (an existing bill being overwritten) when given.</summary>
	private static Accounts CreateUnitAccount(AccountsRequest request, Unit unit, Accounts existingAccount, Accounts account = null)
	{
		account ??= new Accounts { AccountsId = Guid.NewGuid(), DateCreated = DateTime.Now };
		account.Unit = unit;
		account.UnitId = unit.UnitId;
		account.Residence = existingAccount.Residence;
		account.ResidenceId = existingAccount.ResidenceId;
		account.UserId = unit.UserId;
		account.BillFor = request.PaymentFor;
		account.VerifiedAdminStatus = request.AdminpaymentStatus;
		account.AccountYear = request.AccountYear;
		account.AccountMonth = request.AccountMonth;
		account.Description = request.Description;
		account.Fees = request.Fees;
		account.FeeTitle = request.FeeTitle;
		account.DueDate = TypeConverter.UnixTimeStampToDateTime(request.DueDate);
		account.IsRead = request.IsRead;
		account.PaymentConfirmationSend = request.PaymentConfirmationSend;
		account.PaymentStatus = request.PaymentStatus;
		account.PaymentBy = request.PaymentBy;
		return account;
	}
}
