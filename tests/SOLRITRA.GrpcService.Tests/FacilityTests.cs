/*
 * Integration tests that drive the facility, slot and facility-booking gRPC services through the
 * shared AppFixture and then check both the replies and the rows left in the database. The helpers
 * seed a residence straight into the database, create a facility and a slot through the RPCs, and
 * read the generated ids back by name. Every name a test uses must therefore be unique in the
 * shared database. The service reports failures in two ways: a reply whose Error carries a code,
 * or a thrown RpcException when a role is denied. The tests assert each form where it applies.
 */
using Google.Protobuf;
using Grpc.Core;
using SOLRITRA.Utility.Models;
using Xunit;

namespace SOLRITRA.GrpcService.Tests;

/// <summary>
/// Tests in the same xUnit collection share one AppFixture instance and do not run in parallel with
/// each other. Rows written by earlier tests therefore stay visible, which is why list checks use
/// Contains or filter by this test's own ids.
/// </summary>
[Collection("app")]
public class FacilityTests(AppFixture app)
{
    /// <summary>
    /// Binds app.Call to a service and method name. The token defaults to null for calls made
    /// without signing in, such as the booking RPCs further down.
    /// </summary>
    Task<TResp> Rpc<TReq, TResp>(string service, string method, TReq req, string token = null) where TReq : class, IMessage<TReq>, new()
        where TResp : class, IMessage<TResp>, new() => app.Call<TReq, TResp>(service, method, req, token);

    Residence NewResidence(string name)
    {
        var residence = new Residence { ResidenceId = Guid.NewGuid(), ResidenceName = name, DateCreated = DateTime.Now };
        // Writes through app.Db and bypasses any RPC. The lambda returns the SaveChanges result so
        // that app.Db has a value to hand back.
        app.Db(db => { db.Residences.Add(residence); return db.SaveChanges(); });
        return residence;
    }

    async Task<Guid> NewFacility(string token, string name)
    {
        // Inserts as the token's user and fails the test right away if the insert is rejected. The
        // description is always the same fixed text.
        Assert.True((await Rpc<FacilityRequest, FacilityResponse>("facility.RpcFacility", "InsertFacility", new() { Name = name, Description = "Techada" }, token)).IsOk);
        // Single throws when no row or several rows carry this name, so callers must pass a name
        // that no other test uses.
        return app.Db(db => db.Facilitys.Single(f => f.Name == name).FacilityId);
    }

    /// <summary>A slot of the facility open 09:00-12:00 and 14:00-16:00 on Mondays.</summary>
    async Task<Guid> NewSlot(string token, Residence residence, Guid facilityId, string name)
    {
        // The slot spans 09:00 to 16:00 with capacity "10". Its single Monday schedule holds two
        // ranges, 09:00-12:00 and 14:00-16:00, so nothing is offered between 12:00 and 14:00.
        var req = new SlotRequest { SlotName = name, From = "09:00", To = "16:00", People = "10", Status = StatusModel.Activo,
            ResidenceId = residence.ResidenceId.ToString(), FacilityId = facilityId.ToString() };
        req.FacilitySchedules.Add(new FacilityScheduleRequest { FacilityId = facilityId.ToString(), Day = DayOfWeek.Monday, Status = StatusModel.Activo,
            WorkingHoursJson = """[{"StartTime":"09:00","EndTime":"12:00"},{"StartTime":"14:00","EndTime":"16:00"}]""" });
        var insert = await Rpc<SlotRequest, SlotResponse>("slot.RpcSlot", "InsertSlot", req, token);
        // Passes the service's error message as the assertion message, so a failure shows why the
        // insert was refused.
        Assert.True(insert.IsOk, insert.Error?.Message);
        return app.Db(db => db.Slots.Single(s => s.SlotName == name).SlotId);
    }

    [Fact]
    public async Task FacilitiesAreCreatedEditedViewedListedPerResidenceAndDeleted()
    {
        var residence = NewResidence("Parque Sur");
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        var (userToken, _) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        var id = await NewFacility(admin, "Piscina techada");
        // A second insert with the same name is refused with code 409 inside the reply's Error,
        // not with an exception.
        Assert.Equal(HttpStatus.Conflict, (await Rpc<FacilityRequest, FacilityResponse>("facility.RpcFacility", "InsertFacility", new() { Name = "Piscina techada" }, admin)).Error.Code);
        // Links the facility to the residence directly in the database. This link is what makes
        // the per-residence listing further down return it.
        app.Db(db => { db.ResidenceFacilities.Add(new ResidenceFacility { ResidenceFacilityId = Guid.NewGuid(), FacilityId = id, ResidenceId = residence.ResidenceId, DateCreated = DateTime.Now }); return db.SaveChanges(); });

        // An update that sets only the description keeps the name; a resident may not edit a facility.
        var edit = new FacilityRequest { FacilityId = id.ToString(), Description = "Climatizada" };
        // A resident's update is refused with a PermissionDenied RpcException rather than an error
        // reply.
        Assert.Equal(StatusCode.PermissionDenied, (await Assert.ThrowsAsync<RpcException>(() =>
            Rpc<FacilityRequest, FacilityResponse>("facility.RpcFacility", "UpdateFacility", edit, userToken))).StatusCode);
        Assert.True((await Rpc<FacilityRequest, FacilityResponse>("facility.RpcFacility", "UpdateFacility", edit, admin)).IsOk);
        var lookup = new FacilityLookupModel { FacilityId = id.ToString() };
        var got = await Rpc<FacilityLookupModel, FacilityRequest>("facility.RpcFacility", "GetFacilityById", lookup, admin);
        // The edit carried only a description, yet the stored name is unchanged: an empty name in
        // an update leaves the old one in place.
        Assert.Equal(("Piscina techada", "Climatizada"), (got.Name, got.Description));
        Assert.Contains((await Rpc<Empty, FacilitiesList>("facility.RpcFacility", "GetAllFacilities", new(), admin)).Items, f => f.FacilityId == lookup.FacilityId);
        // Called with the resident's token. The residence is new, so the only facility it can list
        // is the one linked above.
        Assert.Equal(["Piscina techada"], (await Rpc<ResidenceFacilityLookupModel, FacilitiesList>("facility.RpcFacility", "GetAllFacilitiesByResidenceById",
            new() { ResidenceId = residence.ResidenceId.ToString() }, userToken)).Items.Select(f => f.Name));

        Assert.Equal(StatusCode.PermissionDenied, (await Assert.ThrowsAsync<RpcException>(() =>
            Rpc<FacilityLookupModel, FacilityResponse>("facility.RpcFacility", "DeleteFacility", lookup, userToken))).StatusCode);
        // Removes the residence links in the database before the admin delete, so the delete runs
        // on a facility that no residence references.
        app.Db(db => { db.ResidenceFacilities.RemoveRange(db.ResidenceFacilities.Where(r => r.FacilityId == id)); return db.SaveChanges(); });
        Assert.True((await Rpc<FacilityLookupModel, FacilityResponse>("facility.RpcFacility", "DeleteFacility", lookup, admin)).IsOk);
        // After the delete, a lookup reports 404 in the reply's Error.
        Assert.Equal(HttpStatus.NotFound, (await Rpc<FacilityLookupModel, FacilityRequest>("facility.RpcFacility", "GetFacilityById", lookup, admin)).Error.Code);
    }

    [Fact]
    public async Task SlotsWithWeeklySchedulesAreCreatedEditedViewedListedAndDeleted()
    {
        var residence = NewResidence("Vista Mar");
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        var facilityId = await NewFacility(admin, "Quincho");
        var slotId = await NewSlot(admin, residence, facilityId, "Quincho tarde");
        var lookup = new SlotLookupModel { SlotId = slotId.ToString() };

        var got = await Rpc<SlotLookupModel, SlotRequest>("slot.RpcSlot", "GetSlotById", lookup, admin);
        // The slot reply joins in the residence name and the facility name, alongside the facility
        // id as a string.
        Assert.Equal(("Quincho tarde", "Vista Mar", "Quincho", facilityId.ToString()), (got.SlotName, got.Residence.ResidenceName, got.Facility.Name, got.FacilityId));
        Assert.Equal([DayOfWeek.Monday], got.FacilitySchedules.Select(s => s.Day));

        // Edit: the Monday schedule changes, a Saturday one is added (it takes the slot's facility).
        got.SlotName = "Quincho";
        // Edits the existing Monday schedule in place on the object that was read back, so the
        // update targets that schedule and does not add a second Monday.
        got.FacilitySchedules[0].WorkingHoursJson = """[{"StartTime":"10:00","EndTime":"11:00"}]""";
        // This schedule is sent without a FacilityId. The check at the re-read below expects it to
        // be stored with the slot's facility.
        got.FacilitySchedules.Add(new FacilityScheduleRequest { Day = DayOfWeek.Saturday, Status = StatusModel.Activo, WorkingHoursJson = "[]" });
        var (userToken, _) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        // The resident is refused before the admin's identical request succeeds, so the refused
        // call must not change anything the later checks depend on.
        Assert.Equal(StatusCode.PermissionDenied, (await Assert.ThrowsAsync<RpcException>(() => Rpc<SlotRequest, SlotResponse>("slot.RpcSlot", "UpdateSlot", got, userToken))).StatusCode);
        var update = await Rpc<SlotRequest, SlotResponse>("slot.RpcSlot", "UpdateSlot", got, admin);
        Assert.True(update.IsOk, update.Error?.Message);
        got = await Rpc<SlotLookupModel, SlotRequest>("slot.RpcSlot", "GetSlotById", lookup, admin);
        // The expected order is Monday and then Saturday. The first schedule keeps its new single
        // range, and both schedules report the slot's facility id.
        Assert.Equal([(DayOfWeek.Monday, """[{"StartTime":"10:00","EndTime":"11:00"}]""", facilityId.ToString()), (DayOfWeek.Saturday, "[]", facilityId.ToString())],
            got.FacilitySchedules.Select(s => (s.Day, s.WorkingHoursJson, s.FacilityId)));

        // Filtering by this test's new residence means only the renamed slot can appear.
        Assert.Equal(["Quincho"], (await Rpc<ResSlotLookupModel, SlotsList>("slot.RpcSlot", "GetAllSlots", new() { ResidenceId = residence.ResidenceId.ToString() }, admin)).Items.Select(s => s.SlotName));
        Assert.Equal(["Quincho"], (await Rpc<SlotFacilityLookupModel, SlotsList>("slot.RpcSlot", "GetAllSlotByFacilitieById",
            new() { FacilityId = facilityId.ToString(), ResidenceId = residence.ResidenceId.ToString() }, admin)).Items.Select(s => s.SlotName));

        Assert.True((await Rpc<SlotLookupModel, SlotResponse>("slot.RpcSlot", "DeleteSlot", lookup, admin)).IsOk);
        // Deleting the slot also removes its schedule rows.
        Assert.Empty(app.Db(db => db.FacilitySchedules.Where(s => s.SlotId == slotId).ToList()));
        // A second delete of the same id reports 404 in the reply.
        Assert.Equal(HttpStatus.NotFound, (await Rpc<SlotLookupModel, SlotResponse>("slot.RpcSlot", "DeleteSlot", lookup, admin)).Error.Code);
    }

    [Fact]
    public async Task ASlotWithoutResidenceOrFacilityIsCreatedWithItsScheduleAndEditedWithANewOne()
    {
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        // The Guid suffix keeps the name unique, because the slot is read back by name.
        var req = new SlotRequest { SlotName = "Sala libre " + Guid.NewGuid(), From = "09:00", To = "10:00", People = "4", Status = StatusModel.Activo };
        req.FacilitySchedules.Add(new FacilityScheduleRequest { Day = DayOfWeek.Monday, Status = StatusModel.Activo, WorkingHoursJson = "[]" });
        var insert = await Rpc<SlotRequest, SlotResponse>("slot.RpcSlot", "InsertSlot", req, admin);
        Assert.True(insert.IsOk, insert.Error?.Message);
        var slot = app.Db(db => db.Slots.Single(s => s.SlotName == req.SlotName));
        // A request that leaves residence and facility empty stores both as null rather than
        // failing.
        Assert.Equal((null, null), (slot.ResidenceId, slot.FacilityId));

        var got = await Rpc<SlotLookupModel, SlotRequest>("slot.RpcSlot", "GetSlotById", new() { SlotId = slot.SlotId.ToString() }, admin);
        got.FacilitySchedules.Add(new FacilityScheduleRequest { Day = DayOfWeek.Tuesday, Status = StatusModel.Activo, WorkingHoursJson = "[]" });
        var update = await Rpc<SlotRequest, SlotResponse>("slot.RpcSlot", "UpdateSlot", got, admin);
        Assert.True(update.IsOk, update.Error?.Message);
        // The stored column holds System.DayOfWeek, a different enum from the unqualified
        // DayOfWeek of the messages. The days are sorted, so the order in which schedules were
        // stored does not matter.
        Assert.Equal([System.DayOfWeek.Monday, System.DayOfWeek.Tuesday], app.Db(db => db.FacilitySchedules.Where(s => s.SlotId == slot.SlotId).Select(s => s.Day).OrderBy(d => d).ToList()));
    }

    [Fact]
    public async Task FreeRangesOfADateLeaveOutThatSlotsBookingsOfThatDateAlone()
    {
        var residence = NewResidence("Los Robles");
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        var (userToken, resident) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        var facilityId = await NewFacility(admin, "Gimnasio");
        var slotId = await NewSlot(admin, residence, facilityId, "Gimnasio lunes");
        var otherSlotId = await NewSlot(admin, residence, facilityId, "Gimnasio otro");
        // A Monday whose date string is contained in that of a day ten days later ("5/1/..." in "15/1/...").
        var monday = DateTime.Today.AddDays(1);
        while (monday.DayOfWeek != System.DayOfWeek.Monday || monday.Day > 9) monday = monday.AddDays(1);
        // Dates are sent as "d/M/yyyy HH:mm:ss" with no zero padding. For a Monday on the 5th, a
        // booking ten days later is written "15/1/..." at 14:00, and its text contains the
        // Monday's "5/1/...". Keeping Day at 9 or below also keeps day+10 (at most 19) in the same
        // month.
        async Task Book(Guid slot, DateTime at) => await Rpc<FacilityBookingRequest, Empty>("facilitybooking.Facilitybooking", "CreateFacilityBooking", new()
        {
            SlotId = slot.ToString(), FacilityId = facilityId.ToString(), ResidenceId = residence.ResidenceId.ToString(), UserId = resident.UserId.ToString(),
            Date = at.ToString("d/M/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)
        });
        // The availability query writes the date with dashes ("d-M-yyyy"), unlike the booking
        // format, and sends the day of week separately, cast to the message enum. It runs with the
        // resident's token.
        Task<SlotCheckAvailabilityResponse> Free(Guid slot, DateTime date) => Rpc<SlotCheckAvailabilityRequest, SlotCheckAvailabilityResponse>("slot.RpcSlot",
            "GetAllSlotCheckAvailability", new() { SlotId = slot.ToString(), Date = date.ToString("d-M-yyyy"), DayOfWeek = (DayOfWeek)date.DayOfWeek }, userToken);

        // A 10:00 booking in this slot lies inside 09:00-12:00, so that whole range drops out of
        // the free list.
        await Book(slotId, monday.AddHours(10));
        // This 14:00 booking belongs to the other slot and must not remove this slot's afternoon.
        await Book(otherSlotId, monday.AddHours(14));
        // This 14:00 booking is on the later date whose text contains the Monday's date. It must
        // not count against the Monday.
        await Book(slotId, monday.AddDays(10).AddHours(14));
        var free = await Free(slotId, monday);
        Assert.True(free.IsSlotActive, free.Error?.Message);
        // Traced: of the ranges 09:00-12:00 and 14:00-16:00, only the first has a booking on this
        // slot and date, so only 14:00-16:00 remains.
        Assert.Equal([("14:00", "16:00")], free.AvailableTimes.Select(t => (t.StartTime, t.EndTime)));

        Assert.Equal(204, (await Free(slotId, monday.AddDays(1))).Error.Code);   // no schedule on Tuesdays
        // A date in the past is refused with code 400.
        Assert.Equal(400, (await Free(slotId, DateTime.Today.AddDays(-1))).Error.Code);
    }

    [Fact]
    public async Task BookingsAreMadeChangedListedAndCancelled()
    {
        var residence = NewResidence("Altos del Valle");
        var (admin, _) = await app.SignIn(AccountRoleModel.SuperAdministrator);
        var (_, resident) = await app.SignIn(AccountRoleModel.User, residence.ResidenceId);
        var facilityId = await NewFacility(admin, "Sala de eventos");
        var slotId = await NewSlot(admin, residence, facilityId, "Sala noche");
        const string fb = "facilitybooking.Facilitybooking";
        // The booking is created without a token, for a date far in the future, and carries a
        // remark.
        await Rpc<FacilityBookingRequest, Empty>(fb, "CreateFacilityBooking", new() { SlotId = slotId.ToString(), FacilityId = facilityId.ToString(),
            ResidenceId = residence.ResidenceId.ToString(), UserId = resident.UserId.ToString(), Date = "1/1/2099 20:00:00", Remark = "Cumpleaños" });

        var byUser = await Rpc<UserFacilityBookingLookupModel, FacilityBookingsList>(fb, "GetFacilityBookingByUserId", new() { UserId = resident.UserId.ToString() });
        var booking = Assert.Single(byUser.Items);
        // A new booking starts as Activo, and its date comes back exactly as it was sent.
        Assert.Equal((slotId.ToString(), "1/1/2099 20:00:00", "Cumpleaños", StatusModel.Activo), (booking.SlotId, booking.Date, booking.Remark, booking.Status));

        // The update sends no remark. The remark is still present in the listing two lines below.
        await Rpc<FacilityBookingRequest, Empty>(fb, "UpdateFacilityBooking", new() { FacilityBookingId = booking.FacilityBookingId, Date = "2/1/2099 20:00:00", Status = StatusModel.Pendiente });
        var byResidence = (StatusModel s) => Rpc<ResidenceFacilityBookingLookupModel, FacilityBookingsList>(fb, "GetFacilityBookingByResidenceId", new() { ResidenceId = residence.ResidenceId.ToString(), Status = s });
        // After the status change, filtering the residence by Activo finds nothing.
        Assert.Empty((await byResidence(StatusModel.Activo)).Items);
        Assert.Equal([("2/1/2099 20:00:00", "Cumpleaños")], (await byResidence(StatusModel.Pendiente)).Items.Select(b => (b.Date, b.Remark)));
        // This lookup passes the facility id in the FacilityBookingId field of the lookup model.
        Assert.Single((await Rpc<FacilityBookingLookupModel, FacilityBookingsList>(fb, "GetFacilityBookingByFacilityId", new() { FacilityBookingId = facilityId.ToString() })).Items);
        Assert.Contains((await Rpc<Empty, FacilityBookingsList>(fb, "GetFacilityBooking", new())).Items, b => b.FacilityBookingId == booking.FacilityBookingId);

        await Rpc<FacilityBookingLookupModel, Empty>(fb, "DeleteFacilityBooking", new() { FacilityBookingId = booking.FacilityBookingId });
        // Even a query with StatusModel.Snull lists nothing for the residence once the booking is
        // deleted.
        Assert.Empty((await byResidence(StatusModel.Snull)).Items);
        // Unlike the other services here, updating a missing booking throws an RpcException with
        // NotFound instead of returning an error reply.
        Assert.Equal(StatusCode.NotFound, (await Assert.ThrowsAsync<RpcException>(() =>
            Rpc<FacilityBookingRequest, Empty>(fb, "UpdateFacilityBooking", new() { FacilityBookingId = booking.FacilityBookingId }))).StatusCode);
    }

    static class HttpStatus
    {
        /// <summary>
        /// Values the tests compare against Error.Code in replies.
        /// </summary>
        public const int Conflict = 409, NotFound = 404;
    }
}
