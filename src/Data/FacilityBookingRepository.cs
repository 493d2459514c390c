/*
 * Stores facility bookings through AppDbContext and returns them as FacilityBookingRequest
 * messages. String ids are turned into Guids on the way in and back into strings on the way out.
 * Every write saves at once; updates and deletes first load the row through Find, which throws a
 * NotFound RpcException when it is missing. Every read goes through List, which orders rows by
 * creation time and fills missing values with empty strings.
 */
using System.Globalization;
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.Utility.Models;

namespace SOLRITRA.GrpcService.Data;

/// <summary>The facility bookings that FacilityBookingService reads and writes.</summary>
public interface IFacilityBookingRepository
{
    Task CreateFacilityBookingAsync(FacilityBookingRequest request);
    Task UpdateFacilityBooking(FacilityBookingRequest request);
    Task DeleteFacilityBooking(string facilityBookingId);
    Task<List<FacilityBookingRequest>> GetFacilityBookingByFacilityId(string facilityId);
    Task<List<FacilityBookingRequest>> GetFacilityBookingByUserId(string userId);
    Task<List<FacilityBookingRequest>> GetFacilityBookingByResidenceId(string residenceId, StatusModel status);
    Task<List<FacilityBookingRequest>> GetFacilityBooking();
}

/// <summary>IFacilityBookingRepository over AppDbContext.FacilityBookings.</summary>
public class FacilityBookingRepository(AppDbContext db) : IFacilityBookingRepository
{
    /// <summary>
    /// Returns null for any string that is not a valid Guid, so a bad id becomes null instead of
    /// causing a failure.
    /// </summary>
    static Guid? Id(string s) => Guid.TryParse(s, out var id) ? id : null;

    /// <summary>A new booking is active (it takes its time out of the slot's free ranges) unless the request names a status.</summary>
    public async Task CreateFacilityBookingAsync(FacilityBookingRequest request)
    {
        // A fresh Guid is generated here, so any FacilityBookingId in the request is ignored.
        // DateCreated uses local time from DateTime.Now.
        db.FacilityBookings.Add(new FacilityBooking
        {
            FacilityBookingId = Guid.NewGuid(),
            FacilityId = Id(request.FacilityId),
            SlotId = Id(request.SlotId),
            ResidenceId = Id(request.ResidenceId),
            UserId = Id(request.UserId),
            Date = request.Date,
            Remark = request.Remark,
            Status = request.Status == StatusModel.Snull ? StatusModel.Activo : request.Status,
            DateCreated = DateTime.Now
        });
        await db.SaveChangesAsync();
    }

    /// <summary>Changes the fields that the request sets.</summary>
    public async Task UpdateFacilityBooking(FacilityBookingRequest request)
    {
        // Throws before anything changes if the booking does not exist.
        var booking = await Find(request.FacilityBookingId);
        // A field is replaced only when the request holds a valid Guid; an empty or malformed id
        // leaves the stored one as it is, so this method cannot clear an id.
        if (Id(request.FacilityId) is Guid facilityId) booking.FacilityId = facilityId;
        if (Id(request.SlotId) is Guid slotId) booking.SlotId = slotId;
        if (Id(request.ResidenceId) is Guid residenceId) booking.ResidenceId = residenceId;
        if (Id(request.UserId) is Guid userId) booking.UserId = userId;
        // In the same way, an empty Date or Remark keeps the stored text, and Snull keeps the
        // current status.
        if (request.Date != "") booking.Date = request.Date;
        if (request.Remark != "") booking.Remark = request.Remark;
        if (request.Status != StatusModel.Snull) booking.Status = request.Status;
        // DateModified is set on every update, even when no field changed.
        booking.DateModified = DateTime.Now;
        await db.SaveChangesAsync();
    }

    public async Task DeleteFacilityBooking(string facilityBookingId)
    {
        // Find runs first, so deleting a missing booking throws NotFound rather than silently
        // saving nothing.
        db.FacilityBookings.Remove(await Find(facilityBookingId));
        await db.SaveChangesAsync();
    }

    public Task<List<FacilityBookingRequest>> GetFacilityBookingByFacilityId(string facilityId) =>
        List(db.FacilityBookings.Where(b => b.FacilityId == Id(facilityId)));

    public Task<List<FacilityBookingRequest>> GetFacilityBookingByUserId(string userId) =>
        List(db.FacilityBookings.Where(b => b.UserId == Id(userId)));

    /// <summary>The residence's bookings with the status; with no status (Snull), all of them.</summary>
    public Task<List<FacilityBookingRequest>> GetFacilityBookingByResidenceId(string residenceId, StatusModel status) =>
        List(db.FacilityBookings.Where(b => b.ResidenceId == Id(residenceId) && (status == StatusModel.Snull || b.Status == status)));

    public Task<List<FacilityBookingRequest>> GetFacilityBooking() => List(db.FacilityBookings);

    /// <summary>
    /// An unparsable id falls back to Guid.Empty, so FindAsync always receives a key value instead
    /// of null.
    /// </summary>
    async Task<FacilityBooking> Find(string facilityBookingId) =>
        await db.FacilityBookings.FindAsync(Id(facilityBookingId) ?? Guid.Empty)
        ?? throw new RpcException(new Status(StatusCode.NotFound, "Reserva no encontrada."));

    /// <summary>
    /// Rows are sorted oldest first and fully loaded before mapping, so the string conversions run
    /// in memory. Dates use the invariant culture, and a DateModified still at its default means
    /// the booking was never updated, so it becomes an empty string.
    /// </summary>
    static async Task<List<FacilityBookingRequest>> List(IQueryable<FacilityBooking> bookings) =>
        (await bookings.OrderBy(b => b.DateCreated).ToListAsync()).Select(b => new FacilityBookingRequest
        {
            FacilityBookingId = b.FacilityBookingId.ToString(),
            FacilityId = b.FacilityId?.ToString() ?? "",
            SlotId = b.SlotId?.ToString() ?? "",
            ResidenceId = b.ResidenceId?.ToString() ?? "",
            UserId = b.UserId?.ToString() ?? "",
            Date = b.Date ?? "",
            Remark = b.Remark ?? "",
            Status = b.Status,
            DateCreated = b.DateCreated.ToString(CultureInfo.InvariantCulture),
            DateModified = b.DateModified == default ? "" : b.DateModified.ToString(CultureInfo.InvariantCulture)
        }).ToList();
}
