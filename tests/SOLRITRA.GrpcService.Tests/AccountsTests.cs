/*
 * Integration tests for the accounts gRPC service, run against the shared AppFixture host. Each
 * test calls Arrange to seed a fresh residence with its own users and units, so rows from other
 * tests do not interfere. Bills are created either through the service or straight into the table
 * with Seed. Acc sends each call to accounts.RpcAccounts with a bearer token, or null for an
 * anonymous call. Results are checked in the reply and in the database through Bills. Outbound
 * Stripe, WhatsApp and FCM traffic is checked with app.Received, keyed by customer id, phone
 * number or device token.
 */
using Google.Protobuf;
using Grpc.Core;
using Microsoft.Extensions.DependencyInjection;
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

/// <summary>
/// xUnit runs all classes in the "app" collection one after another and gives them the same
/// AppFixture instance.
/// </summary>
[Collection("app")]
public class AccountsTests(AppFixture app)
{
    /// <summary>
    /// The type constraints match generated protobuf messages, so any request/response pair of the
    /// accounts service can be sent. The token may be null, giving an anonymous call.
    /// </summary>
    Task<TResp> Acc<TReq, TResp>(string method, TReq req, string token) where TReq : class, IMessage<TReq>, new()
        where TResp : class, IMessage<TResp>, new() => app.Call<TReq, TResp>("accounts.RpcAccounts", method, req, token);

    /// <summary>A residence (Stripe account set) with two units; unit 1 is owned by a resident, unit 2 by another with a tenant. Returns the admin token too.</summary>
    async Task<(string Admin, Residence Residence, Unit U1, Unit U2, (string Token, User User) Owner, User Owner2, User Tenant)> Arrange()
    {
        // StripeAccountId is set so that approved bills get charged through Stripe later; the
        // fresh Guid keeps each test's residence separate.
        var residence = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = "Torre Sur", StripeAccountId = "acct_test", DateCreated = DateTime.Now };
        app.Db(db => { db.Residences.Add(residence); return db.SaveChanges(); });
        // The super administrator is signed in without a residence; only its token is kept.
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        // The owner keeps both token and user, because several calls are made with the owner's own
        // token.
        var owner = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        var owner2 = (await app.SignIn(AccountRoleModel.User, residence.ResidenceId)).User;
        var tenant = (await app.SignIn(AccountRoleModel.User, residence.ResidenceId)).User;
        // Random.Next excludes its upper bound, so the suffix is always eight digits, from
        // 10000000 to 99999998. Each run thus gets different phone numbers to look up WhatsApp
        // messages by.
        string Phone() => "+569" + Random.Shared.Next(10000000, 99999999);
        var (p1, p2, p3) = (Phone(), Phone(), Phone());
        // Unit 1 has an owner but no tenant; unit 2 has owner2 and a tenant, with RentAvailable
        // set.
        var u1 = new Unit { UnitId = Guid.NewGuid(), ResidenceId = residence.ResidenceId, UserId = owner.User.UserId, UnitNumber = "101", UnitPrefix = "A", UnitFloorNumber = "1", DateCreated = DateTime.Now };
        var u2 = new Unit { UnitId = Guid.NewGuid(), ResidenceId = residence.ResidenceId, UserId = owner2.UserId, Tenant = tenant.UserId, RentAvailable = true, UnitNumber = "102", UnitPrefix = "B", UnitFloorNumber = "1", DateCreated = DateTime.Now };
        app.Db(db =>
        {
            // Phone numbers are written to the stored users, since the service reads recipients
            // from the database.
            db.Users.Find(owner.User.UserId).PhoneNumber = p1; db.Users.Find(owner2.UserId).PhoneNumber = p2; db.Users.Find(tenant.UserId).PhoneNumber = p3;
            db.Units.AddRange(u1, u2);
            // Each unit's payment customer is "cus_" plus its UnitId, which is the key later used
            // to find the Stripe request for that unit.
            db.UserPaymentMethod.AddRange(new UserPaymentMethod { UserPaymentMethodId = Guid.NewGuid(), UnitId = u1.UnitId, Customer = "cus_" + u1.UnitId, SelectedKey = "pm_1" },
                new UserPaymentMethod { UserPaymentMethodId = Guid.NewGuid(), UnitId = u2.UnitId, Customer = "cus_" + u2.UnitId, SelectedKey = "pm_2" });
            return db.SaveChanges();
        });
        // Mirrors the stored phones onto the in-memory users, so assertions compare against the
        // same values the service sends to.
        owner.User.PhoneNumber = p1; owner2.PhoneNumber = p2; tenant.PhoneNumber = p3;
        return (admin, residence, u1, u2, owner, owner2, tenant);
    }

    /// <summary>
    /// Builds a 2024 bill for the given month, due on the 28th at UTC midnight as Unix seconds;
    /// month 1 gives 2024-01-28, which is what the first assertion reads back. The 28th exists in
    /// every month, and a month outside 1 to 12 throws in the DateTimeOffset constructor. The admin
    /// status is always Pending.
    /// </summary>
    static AccountsRequest Bill(Residence r, Unit u, int month, double fees, BillModel bill = BillModel.Mantenimiento, PaymentStatusModel status = PaymentStatusModel.Pending) => new()
    {
        ResidenceId = r.ResidenceId.ToString(), UnitId = u.UnitId.ToString(), PaymentFor = bill, AccountYear = 2024, AccountMonth = month, Fees = fees,
        FeeTitle = "Cuota " + month, Description = "Gastos comunes", PaymentStatus = status, AdminpaymentStatus = AdminpaymentStatusModel.Pending,
        DueDate = new DateTimeOffset(2024, month, 28, 0, 0, 0, TimeSpan.Zero).ToUnixTimeSeconds()
    };

    /// <summary>The call is refused with PermissionDenied.</summary>
    async Task Denied<TReq, TResp>(string method, TReq req, string token) where TReq : class, IMessage<TReq>, new() where TResp : class, IMessage<TResp>, new() =>
        Assert.Equal(StatusCode.PermissionDenied, (await Assert.ThrowsAsync<RpcException>(() => Acc<TReq, TResp>(method, req, token))).StatusCode);

    /// <summary>A unit with no owner yet, so its bills have no user.</summary>
    Unit Ownerless(Residence r)
    {
        // No UserId is set, and prefix and floor are empty strings, so the unit has no one to
        // notify.
        var u = new Unit { UnitId = Guid.NewGuid(), ResidenceId = r.ResidenceId, UnitNumber = "103", UnitPrefix = "", UnitFloorNumber = "", DateCreated = DateTime.Now };
        app.Db(db => { db.Units.Add(u); return db.SaveChanges(); });
        return u;
    }

    /// <summary>
    /// Ordered by AccountMonth, so index 0 is the earliest month; several assertions index on that.
    /// </summary>
    List<Accounts> Bills(Unit u) => app.Db(db => db.Accounts.Where(a => a.UnitId == u.UnitId).OrderBy(a => a.AccountMonth).ToList());

    /// <summary>Seeds a bill straight into the table (for the read jobs).</summary>
    Accounts Seed(Residence r, Unit u, BillModel bill, PaymentStatusModel status, double fees, AdminpaymentStatusModel verified = AdminpaymentStatusModel.Verified, int month = 5)
    {
        // UserId is copied from the unit's owner and is null for an ownerless unit. Year 2024 and
        // default month 5 match the lookup used in the residence test. The proof bytes 1, 2, 3 are
        // what the image test expects back.
        var a = new Accounts { AccountsId = Guid.NewGuid(), ResidenceId = r.ResidenceId, UnitId = u.UnitId, UserId = u.UserId, BillFor = bill, PaymentStatus = status, Fees = fees,
            FeeTitle = bill.ToString(), Description = "d", VerifiedAdminStatus = verified, PaymentBy = PaymentByModel.NillPaymentBy, AccountYear = 2024, AccountMonth = month,
            DateCreated = DateTime.Now, DateModified = DateTime.Now, DueDate = DateTime.Now, PaymentProof = [1, 2, 3] };
        app.Db(db => { db.Accounts.Add(a); return db.SaveChanges(); });
        return a;
    }

    [Fact]
    public async Task BillsAUnitThenTheResidenceMonthOverwritesAndChargesStripe()
    {
        var (admin, r, u1, u2, owner, owner2, _) = await Arrange();
        // A unit's first bill is saved, charged to the unit's owner.
        Assert.True((await Acc<AccountsRequest, AccountsResponse>("InsertAccounts", Bill(r, u1, 1, 100), admin)).IsOk);
        // Single also proves that exactly one bill row was written for unit 1.
        var first = Assert.Single(Bills(u1));
        // DueDate is compared on its UTC date, so the stored local time does not shift the day.
        Assert.Equal((owner.User.UserId, 100d, BillModel.Mantenimiento, PaymentStatusModel.Pending, new DateTime(2024, 1, 28)), (first.UserId.Value, first.Fees, first.BillFor, first.PaymentStatus, first.DueDate.ToUniversalTime().Date));

        // Across all units for a month; again with overwrite changes the fees in place.
        Assert.True((await Acc<AccountsRequest, AccountsResponse>("InsertAccounts", new(Bill(r, u1, 2, 120)) { AccrossAllUnits = true }, admin)).IsOk);
        // The second call repeats month 2 with OverwriteExisting, changing the 120 written by the
        // first call to 150.
        Assert.True((await Acc<AccountsRequest, AccountsResponse>("InsertAccounts", new(Bill(r, u1, 2, 150)) { AccrossAllUnits = true, OverwriteExisting = true }, admin)).IsOk);
        // Month 1 keeps 100 and month 2 holds 150: the overwrite replaced the row instead of
        // adding a third.
        Assert.Equal([100d, 150d], Bills(u1).Select(a => a.Fees));
        // The across-all-units bill also reached unit 2, charged to its own owner rather than unit
        // 1's.
        Assert.Equal((150d, owner2.UserId), (Assert.Single(Bills(u2)).Fees, Bills(u2)[0].UserId.Value));

        // An approved bill goes to Stripe on the residence's account; the stand-in answers unpaid: it stays Processing.
        Assert.True((await Acc<AccountsRequest, AccountsResponse>("InsertAccounts", new(Bill(r, u1, 3, 80, status: PaymentStatusModel.Approved)) { AccrossAllUnits = true }, admin)).IsOk);
        // Unit 2's Stripe customer id was sent, so the charge went per unit even though the
        // request named unit 1.
        Assert.NotNull(await app.Received("stripe", "cus_" + u2.UnitId));
        Assert.Equal(PaymentStatusModel.Processing, Bills(u2).Single(a => a.AccountMonth == 3).PaymentStatus);

        // AddCharge: a charge to one unit, told to its owner by WhatsApp.
        Assert.True((await Acc<AccountsRequest, AccountsResponse>("AddCharge", new() { ResidenceId = r.ResidenceId.ToString(), UnitId = u2.UnitId.ToString(),
            CreatedByUserId = Guid.NewGuid().ToString(), FeeTitle = "Agua", Fees = 30, Description = "Consumo", PaymentFor = BillModel.Water }, admin)).IsOk);
        // The water charge is found by its category among unit 2's bills, which also hold the
        // month 2 and 3 bills.
        var water = Bills(u2).Single(a => a.BillFor == BillModel.Water);
        Assert.Equal((30d, PaymentStatusModel.Pending, owner2.UserId), (water.Fees, water.PaymentStatus, water.UserId.Value));
        // The WhatsApp body is the charge's Description, sent to the unit owner's phone.
        Assert.Equal("Consumo", (await app.Received("whatsapp", owner2.PhoneNumber))?.Body);
    }

    [Fact]
    public async Task AcrossAllUnitsFromAnUnbilledUnitBillsAndChargesEveryUnit()
    {
        var (admin, r, u1, u2, _, _, _) = await Arrange();
        // Unit 1 had no bills yet when this across-all-units approved bill was sent.
        Assert.True((await Acc<AccountsRequest, AccountsResponse>("InsertAccounts", new(Bill(r, u1, 4, 90, status: PaymentStatusModel.Approved)) { AccrossAllUnits = true }, admin)).IsOk);
        // Each unit ends with exactly one bill, both in Processing after the charge attempt.
        Assert.Equal([PaymentStatusModel.Processing, PaymentStatusModel.Processing], new[] { u1, u2 }.Select(u => Assert.Single(Bills(u)).PaymentStatus));
        Assert.NotNull(await app.Received("stripe", "cus_" + u2.UnitId));
    }

    [Fact]
    public async Task AResidentUploadsAProofAndAnAdminVerifiesItWithPushReceiptAndWhatsApp()
    {
        var (admin, r, u1, u2, owner, owner2, tenant) = await Arrange();
        // Registers a device token for the owner, so the push sent on verification can be found
        // under "tok-" plus the user id.
        await app.Call<DeviceTokenRequest, DeviceTokenResponse>("authentication.RpcAuthentication", "AppDeviceTokenUpdate", new() { UserId = owner.User.UserId.ToString(), DeviceToken = "tok-" + owner.User.UserId });
        await Acc<AccountsRequest, AccountsResponse>("InsertAccounts", Bill(r, u1, 1, 100), admin);
        var id = Bills(u1)[0].AccountsId.ToString();

        // Made with the owner's own token; the proof replaces the bill's stored PaymentProof
        // bytes.
        var up = await Acc<AccountsRequest, AccountsResponse>("UserStatusUpdateAccounts", new() { AccountsId = id, PaymentProof = ByteString.CopyFrom(7, 7, 7) }, owner.Token);
        Assert.True(up.IsOk, up.Error?.Message);
        Assert.Equal([7, 7, 7], Bills(u1)[0].PaymentProof);

        // Verifying is staff's: the resident's own call is refused.
        await Denied<AccountsRequest, AccountsResponse>("AdminStatusUpdateAccounts", new() { AccountsId = id }, owner.Token);
        await Denied<AccountsRequest, AccountsResponse>("StatusUpdateAccounts", new() { AccountsId = id, AdminpaymentStatus = AdminpaymentStatusModel.Verified }, owner.Token);
        // The Description given here becomes the push text below, upper-cased.
        var verify = await Acc<AccountsRequest, AccountsResponse>("AdminStatusUpdateAccounts", new() { AccountsId = id, Description = "Pago recibido" }, admin);
        Assert.True(verify.IsOk, verify.Error?.Message);
        var bill = Bills(u1)[0];
        Assert.Equal(AdminpaymentStatusModel.Verified, bill.VerifiedAdminStatus);
        // A receipt starting with 0x89 'P' 'N' 'G' is a PNG image.
        Assert.Equal([0x89, (byte)'P', (byte)'N', (byte)'G'], bill.Receipt.Take(4));
        // "Pago recibido" arrives as "PAGO RECIBIDO".
        Assert.Equal("PAGO RECIBIDO", (await app.Received("fcm", "tok-" + owner.User.UserId))?.Body);
        // The receipt shows the verification's date: drawn again (same receipt number) from the stored bill, it is the same image.
        File.WriteAllText(Path.Combine("contadores", $"{r.ResidenceId}.txt"), "0");
        // A fresh scope builds AccountsService and the DbContext from the host's services. The
        // bill is read from the database again, and GeneratePaymentPDF returns a file path whose
        // bytes are compared with the stored receipt.
        using (var scope = app.Factory.Services.CreateScope())
            Assert.Equal(bill.Receipt, File.ReadAllBytes(ActivatorUtilities.CreateInstance<SOLRITRA.GrpcService.Services.AccountsService>(scope.ServiceProvider)
                .GeneratePaymentPDF(scope.ServiceProvider.GetRequiredService<SOLRITRA.GrpcService.Context.AppDbContext>().Accounts.Find(bill.AccountsId))));

        // StatusUpdateAccounts (a unit with owner and tenant): verified → receipt by WhatsApp to both, payer method kept.
        await Acc<AccountsRequest, AccountsResponse>("InsertAccounts", Bill(r, u2, 1, 60), admin);
        var id2 = Bills(u2)[0].AccountsId.ToString();
        // Called with the admin token on unit 2, whose bill has both an owner and a tenant to
        // notify.
        var st = await Acc<AccountsRequest, AccountsResponse>("StatusUpdateAccounts", new() { AccountsId = id2, AdminpaymentStatus = AdminpaymentStatusModel.Verified, Description = "ok" }, admin);
        Assert.True(st.IsOk, st.Error?.Message);
        // Verification marks the bill closed as well as storing a receipt.
        Assert.True(Bills(u2)[0].IsClose);
        Assert.NotEmpty(Bills(u2)[0].Receipt);
        // Both the tenant and the owner receive a WhatsApp whose body names the receipt location.
        Assert.Contains("RecibosPagos", (await app.Received("whatsapp", tenant.PhoneNumber))?.Body);
        Assert.Contains("RecibosPagos", (await app.Received("whatsapp", owner2.PhoneNumber))?.Body);
        // A bill of a unit without owner (no one to tell) is verified with its receipt.
        var loose = Seed(r, Ownerless(r), BillModel.Mantenimiento, PaymentStatusModel.Pending, 10, AdminpaymentStatusModel.Pending);
        // The ownerless bill has a null UserId, yet the call still succeeds.
        Assert.True((await Acc<AccountsRequest, AccountsResponse>("AdminStatusUpdateAccounts", new() { AccountsId = loose.AccountsId.ToString() }, admin)).IsOk);
        Assert.NotEmpty(app.Db(db => db.Accounts.Find(loose.AccountsId).Receipt));

        // Update (anonymous in the first commit): payment verified → a maintenance bill is paid and closed.
        Assert.True((await Acc<AccountsRequest, AccountsResponse>("Update", new() { AccountsId = id2, AdminpaymentStatus = AdminpaymentStatusModel.PaymentVerified }, null)).IsOk);
        // PaymentVerified on a maintenance bill sets PaymentStatus to Approved and IsClose to
        // true; the call carries no token.
        Assert.Equal((PaymentStatusModel.Approved, true), (Bills(u2)[0].PaymentStatus, Bills(u2)[0].IsClose));
    }

    [Fact]
    public async Task EditsReadsAndDeletesABill()
    {
        var (admin, r, u1, _, owner, _, _) = await Arrange();
        // Seeded with category UYI, 40 in fees and the Verified admin status by default.
        var a = Seed(r, u1, BillModel.UYI, PaymentStatusModel.Pending, 40);
        var id = a.AccountsId.ToString();

        // The Bill helper supplies the new values: RIB, month 6, 45 in fees.
        var upd = await Acc<AccountsRequest, AccountsResponse>("UpdateAccounts", new(Bill(r, u1, 6, 45, BillModel.RIB)) { AccountsId = id }, admin);
        Assert.True(upd.IsOk, upd.Error?.Message);
        Assert.Equal((45d, BillModel.RIB, 6), (Bills(u1)[0].Fees, Bills(u1)[0].BillFor, Bills(u1)[0].AccountMonth));
        // Approved with a Stripe account: charged; the stand-in does not pay, so it stays Processing.
        Assert.True((await Acc<AccountsRequest, AccountsResponse>("UpdateAccounts", new(Bill(r, u1, 6, 45, BillModel.RIB, PaymentStatusModel.Approved)) { AccountsId = id }, admin)).IsOk);
        // Unit 1's Stripe customer received the charge for the approved update.
        Assert.NotNull(await app.Received("stripe", "cus_" + u1.UnitId));
        Assert.Equal(PaymentStatusModel.Processing, Bills(u1)[0].PaymentStatus);

        // CreateAccounts with an existing AccountsId edits that bill's title and fees and tells
        // the owner by WhatsApp.
        Assert.True((await Acc<AccountsRequest, AccountsResponse>("CreateAccounts", new() { AccountsId = id, FeeTitle = "Multa ruido", Fees = 50 }, admin)).IsOk);
        // The recipient recorded for the message is the owner's phone number.
        Assert.Equal(owner.User.PhoneNumber, (await app.Received("whatsapp", owner.User.PhoneNumber))?.Recipient);
        Assert.True((await Acc<AccountsRequest, AccountsResponse>("CreateAccounts", new() { AccountsId = id, Fees = 55 }, admin)).IsOk); // the title is kept
        var loose = Seed(r, Ownerless(r), BillModel.Mantenimiento, PaymentStatusModel.Pending, 10); // a bill with no user: edited, no one to tell
        Assert.True((await Acc<AccountsRequest, AccountsResponse>("CreateAccounts", new() { AccountsId = loose.AccountsId.ToString(), Fees = 12 }, admin)).IsOk);

        // The admin status now reads Pending, not the Verified that Seed gave it.
        var got = await Acc<AccountsLookupModel, AccountsRequest>("GetAccountsById", new() { AccountsId = id }, admin);
        Assert.Equal((true, BillModel.RIB, 6, AdminpaymentStatusModel.Pending), (got.IsOk, got.PaymentFor, got.AccountMonth, got.AdminpaymentStatus));
        // Read needs no token. It shows the title from the first CreateAccounts and the fees of 55
        // from the second.
        var read = await Acc<AccountsLookupModel, AccountsResponse>("Read", new() { AccountsId = id }, null);
        Assert.Equal(("Multa ruido", 55d), (read.Model.FeeTitle, read.Model.Fees));
        // With the owner's token, the fee view returns the payer's user id and the residence id.
        var fee = await Acc<AccountsLookupModel, AccountsRequest>("CreateAccountsFee", new() { AccountsId = id }, owner.Token);
        await Denied<AccountsLookupModel, AccountsRequest>("CreateAccountsFee", new() { AccountsId = id }, null); // the payer's personal data: not to anyone
        Assert.Equal((owner.User.UserId.ToString(), r.ResidenceId.ToString()), (fee.User.UserId, fee.ResidenceId));

        // Deleting removes the bill row; a second delete of the same id reports not ok.
        Assert.True((await Acc<AccountsLookupModel, AccountsResponse>("DeleteAccounts", new() { AccountsId = id }, admin)).IsOk);
        Assert.Empty(Bills(u1));
        Assert.False((await Acc<AccountsLookupModel, AccountsResponse>("DeleteAccounts", new() { AccountsId = id }, admin)).IsOk);
    }

    [Fact]
    public async Task AUnitsBalanceByCategory()
    {
        var (admin, r, u1, u2, owner, owner2, tenant) = await Arrange();
        // Unit 1 gets maintenance bills of 100 pending and 70 approved, UYI 10 pending and QBO 5
        // approved.
        Seed(r, u1, BillModel.Mantenimiento, PaymentStatusModel.Pending, 100);
        Seed(r, u1, BillModel.Mantenimiento, PaymentStatusModel.Approved, 70);
        Seed(r, u1, BillModel.UYI, PaymentStatusModel.Pending, 10);
        Seed(r, u1, BillModel.QBO, PaymentStatusModel.Approved, 5);
        var unit = new UnitAccountsRequest { UnitId = u1.UnitId.ToString() };

        var user = await Acc<UnitAccountsRequest, UnitAccountsResponse>("GetUserUnitAccountsById", unit, owner.Token);
        // UnpaidUYI and UnpaidCuotaReparacion both read 10, from the single pending UYI bill.
        // ApprovedQuejaRibested reads 5, from the approved QBO bill.
        Assert.Equal((10d, 10d, 5d), (user.UnpaidUYI, user.UnpaidCuotaReparacion, user.ApprovedQuejaRibested));
        // With ActivePayment set, UnpaidReparacion reads 100, the pending maintenance amount, and
        // the approved QBO total reads 0.
        var byId = await Acc<UnitAccountsRequest, UnitAccountsResponse>("GetUnitAccountsById", new(unit) { ActivePayment = true }, admin);
        Assert.Equal((100d, 0d), (byId.UnpaidReparacion, byId.ApprovedQuejaRibested));
        Seed(r, u1, BillModel.Reparacion, PaymentStatusModel.Pending, 7); // unpaid repair dues count UYI, renovation and repair, as the approved ones
        // The pending UYI 10 plus the new pending repair 7 gives 17.
        Assert.Equal(17d, (await Acc<UnitAccountsRequest, UnitAccountsResponse>("GetUnitAccountsById", unit, admin)).UnpaidCuotaReparacion);

        var info = await Acc<UnitAccountsRequest, UnitAccountsResponse>("GetUnitAccounts", unit, owner.Token);
        // MaintainPending is text: "100" from the one pending maintenance bill.
        Assert.Equal(("100", "101", owner.User.FirstName), (info.MaintainPending, info.UnitIfo.UnitNumber, info.OwnerTenantIfo.Owner.FirstName));
        // Both maintenance bills, pending and approved, are listed.
        Assert.Equal(2, info.MaintainItems.Count);
        Assert.Equal((1, 0, 0), (info.Item1.Count, info.Item3.Count, info.Item4.Count)); // the owner's open maintenance bill; no rent
        var water = Seed(r, u2, BillModel.Water, PaymentStatusModel.Overdue, 15);
        var rent = Seed(r, u2, BillModel.Mantenimiento, PaymentStatusModel.Pending, 50);
        // The pending maintenance bill on unit 2 is reassigned to the tenant, so it is billed to a
        // different user than the water bill.
        app.Db(db => { db.Accounts.Find(rent.AccountsId).UserId = tenant.UserId; return db.SaveChanges(); });
        // UnitsAccounts takes a user id in its UnitId field; the owner's id resolves to unit 1 and
        // its pending 100.
        Assert.Equal("100", (await Acc<UnitAccountsRequest, UnitAccountsResponse>("UnitsAccounts", new() { UnitId = owner.User.UserId.ToString() }, null)).MaintainPending);
        var rented = (await Acc<UnitAccountsRequest, UnitAccountsResponse>("UnitsAccounts", new() { UnitId = owner2.UserId.ToString() }, null)).OwnerTenantIfo;
        Assert.Equal((owner2.PhoneNumber, tenant.PhoneNumber), (rented.Owner.PhoneNumber, rented.Tenant.PhoneNumber));
        // The owner's token reads unit 2, which belongs to someone else, without an error.
        var tenantInfo = await Acc<UnitAccountsRequest, UnitAccountsResponse>("GetUnitAccounts", new() { UnitId = u2.UnitId.ToString() }, owner.Token);
        Assert.Null(tenantInfo.Error?.Message);
        Assert.Equal((owner2.PhoneNumber, tenant.PhoneNumber), (tenantInfo.OwnerTenantIfo.Owner.PhoneNumber, tenantInfo.OwnerTenantIfo.Tenant.PhoneNumber));
        // Item2 holds the overdue water bill and Item3 the tenant's maintenance bill; Item1 and
        // Item4 are empty.
        Assert.Equal((0, water.AccountsId.ToString(), rent.AccountsId.ToString(), 0), (tenantInfo.Item1.Count, tenantInfo.Item2.Single().AccountsId, tenantInfo.Item3.Single().AccountsId, tenantInfo.Item4.Count));
        // The water bill stays under owner2, the user Seed copied from the unit.
        Assert.Equal(owner2.UserId.ToString(), tenantInfo.Item2[0].User.UserId);
        // A unit that InsertUnit made and no owner has yet.
        var bare = new Unit { UnitId = Guid.NewGuid(), ResidenceId = r.ResidenceId, UnitNumber = "103", UnitPrefix = "", UnitFloorNumber = "", DateCreated = DateTime.Now };
        // The bare unit is saved directly, with no owner, tenant or payment method.
        app.Db(db => { db.Units.Add(bare); return db.SaveChanges(); });
        var bareInfo = await Acc<UnitAccountsRequest, UnitAccountsResponse>("GetUnitAccounts", new() { UnitId = bare.UnitId.ToString() }, owner.Token);
        // The unit details come back while the owner info has no Owner.
        Assert.Equal(("103", null), (bareInfo.UnitIfo?.UnitNumber, bareInfo.OwnerTenantIfo?.Owner));

        // No token is sent. Every monthly fee's Repeat is the unit label with hyphens: "A", "1",
        // "101" gives "A-1-101".
        var paid = await Acc<UnitAccountsRequest, UnitAccountsResponse>("GetUnitAccountsInformation", unit, null);
        Assert.Equal(("101", 2, "A-1-101"), (paid.Tittle, paid.PaymentAgreements.Count, paid.MonthlyFees.Select(f => f.Repeat).Distinct().Single()));
    }

    [Fact]
    public async Task AResidencesBillsVerifiedListsAndMonthlyReport()
    {
        var (admin, r, u1, u2, owner, _, _) = await Arrange();
        // Seeds three May 2024 bills: unit 1 maintenance 100 pending, unit 2 renovation 300
        // approved, and unit 1 fine 20 still pending admin verification.
        var m = Seed(r, u1, BillModel.Mantenimiento, PaymentStatusModel.Pending, 100);
        var ren = Seed(r, u2, BillModel.Renovacion, PaymentStatusModel.Approved, 300);
        var fine = Seed(r, u1, BillModel.Fine, PaymentStatusModel.Pending, 20, AdminpaymentStatusModel.Pending);
        var look = new ResidenceAccountsLookupModel { ResidenceId = r.ResidenceId.ToString(), ReportYear = 2024, AccountMonth = 5, User = owner.User.UserId.ToString() };
        // Merges the ids from Data and Items and sorts them, so comparisons ignore which list a
        // bill came in and in what order.
        IEnumerable<string> Ids(AccountsList l) => l.Data.Select(d => d.AccountsId).Concat(l.Items.Select(i => i.AccountsId)).Order();
        string[] Of(params Accounts[] a) => a.Select(x => x.AccountsId.ToString()).Order().ToArray();

        var all = await Acc<ResidenceAccountsLookupModel, AccountsList>("GetAllAccounts", look, admin);
        Assert.True(all.IsOk, all.Error?.Message);
        // The pending maintenance bill is not in this list, while the approved renovation and the
        // fine are.
        Assert.Equal(Of(ren, fine), Ids(all));
        // ActivePayment narrows the list to the fine alone.
        Assert.Equal(Of(fine), Ids(await Acc<ResidenceAccountsLookupModel, AccountsList>("GetAllAccounts", new(look) { ActivePayment = true }, admin)));
        Assert.Equal(Of(ren, fine), Ids(await Acc<ResidenceAccountsLookupModel, AccountsList>("GetUnitAllAccounts", look, admin)));
        // With today's creation and modification dates and no token, all three bills are listed.
        Assert.Equal(Of(m, ren, fine), Ids(await Acc<ResidenceAccountsLookupModel, AccountsList>("ReadAllAccounts",
            new(look) { DateCreated = DateTime.Today.ToString("yyyy-MM-dd"), DateModified = DateTime.Today.ToString("yyyy-MM-dd") }, null)));
        // Filtering on Approved and Renovacion leaves only the renovation bill.
        Assert.Equal(Of(ren), Ids(await Acc<ResidenceAccountsLookupModel, AccountsList>("ReadAllAccounts",
            new(look) { DateCreated = DateTime.Today.ToString("yyyy-MM-dd"), DateModified = DateTime.Today.ToString("yyyy-MM-dd"), PaymentStatus = PaymentStatusModel.Approved, PaymentFor = BillModel.Renovacion }, null)));
        // The owner's lookup returns the two bills on unit 1 and leaves out unit 2's renovation.
        Assert.Equal(Of(m, fine), Ids(await Acc<ResidenceAccountsLookupModel, AccountsList>("ResidenceAccountsLookup", look, owner.Token)));
        Assert.Equal(Of(m), Ids(await Acc<ResidenceAccountsLookupModel, AccountsList>("Get", look, owner.Token)));
        var (other, _) = await app.SignIn(AccountRoleModel.User, r.ResidenceId); // another resident may not read the owner's bills
        await Denied<ResidenceAccountsLookupModel, AccountsList>("ResidenceAccountsLookup", look, other);
        await Denied<ResidenceAccountsLookupModel, AccountsList>("Get", look, other);
        // Without a token, only the fine, still pending admin verification, is returned.
        Assert.Equal(Of(fine), Ids(await Acc<ResidenceAccountsLookupModel, AccountsList>("GetResidenceAccountsUnit", look, null)));

        var maint = await Acc<ResidenceAccountsLookupModel, AccountsList>("GetAllAccountsMaintanence", look, owner.Token);
        Assert.True(maint.IsOk, maint.Error?.Message);
        // Both the maintenance and the renovation bill appear, across the two units.
        Assert.Equal(Of(m, ren), Ids(maint));
        Assert.Equal(Of(m, ren), Ids(await Acc<ResidenceAccountsLookupModel, AccountsList>("GetAllAccountsRenovation", look, owner.Token)));
        // Maintenance is moved to 2 June and renovation to 15 May, so the report has a clear
        // newest change.
        app.Db(db => { db.Accounts.Find(m.AccountsId).DateModified = new DateTime(2024, 6, 2); db.Accounts.Find(ren.AccountsId).DateModified = new DateTime(2024, 5, 15); return db.SaveChanges(); });
        var report = await Acc<ResidenceAccountsLookupModel, AccountsList>("GetAllAccountsReport", look, owner.Token);
        Assert.Equal(Of(m, ren), Ids(report));
        Assert.Equal([m.AccountsId.ToString(), ren.AccountsId.ToString()], report.Data.Select(d => d.AccountsId)); // newest change first
        // Fees arrive as text, "100", alongside the payer's first name and the seeded title.
        Assert.Equal(("100", owner.User.FirstName, m.FeeTitle), report.Data.Where(d => d.AccountsId == m.AccountsId.ToString()).Select(d => (d.Fees, d.User.FirstName, d.FeeTitle)).Single());
    }

    [Fact]
    public async Task APaymentProofImage()
    {
        var (admin, r, u1, _, owner, _, _) = await Arrange();
        // Seed stores proof bytes 1, 2, 3 on this renovation bill.
        var a = Seed(r, u1, BillModel.Renovacion, PaymentStatusModel.Pending, 10);
        var img = await Acc<PaymentImageRequest, PaymentImageResponse>("GetPaymentImageByAccountId", new() { AccountsId = a.AccountsId.ToString() }, owner.Token);
        Assert.Equal([1, 2, 3], img.Data.ToByteArray());
        var proof = await Acc<PaymentImageRequest, PaymentImageResponse>("GetPaymentProof", new() { AccountsId = a.AccountsId.ToString(), PaymentFor = BillModel.Renovacion }, owner.Token);
        Assert.True(proof.IsOk);
        Assert.Equal([1, 2, 3], proof.PaymentProof.ToByteArray());
        // Asking with a category that differs from the bill's yields not ok.
        Assert.False((await Acc<PaymentImageRequest, PaymentImageResponse>("GetPaymentProof", new() { AccountsId = a.AccountsId.ToString(), PaymentFor = BillModel.Water }, owner.Token)).IsOk);
        // Another resident gets no one else's proof; staff do.
        var (other, _) = await app.SignIn(AccountRoleModel.User, r.ResidenceId);
        await Denied<PaymentImageRequest, PaymentImageResponse>("GetPaymentImageByAccountId", new() { AccountsId = a.AccountsId.ToString() }, other);
        await Denied<PaymentImageRequest, PaymentImageResponse>("GetPaymentProof", new() { AccountsId = a.AccountsId.ToString(), PaymentFor = BillModel.Renovacion }, other);
        // The admin token reads the same proof the other resident was refused.
        Assert.True((await Acc<PaymentImageRequest, PaymentImageResponse>("GetPaymentProof", new() { AccountsId = a.AccountsId.ToString(), PaymentFor = BillModel.Renovacion }, admin)).IsOk);
    }
}
