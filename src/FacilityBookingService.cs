/*
 * Serves booking create, update, delete and query calls over gRPC by passing each request straight
 * to the injected booking repository. Write calls await the repository and reply with an empty
 * message, so a repository exception reaches the caller as a failed call. Query calls copy the
 * repository's bookings one at a time into a FacilityBookingsList, because its Items collection
 * has no setter and can only be filled by adding.
 */
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using SOLRITRA.GrpcService.Data;
using SOLRITRA.GrpcService.Services.CustomService;

namespace SOLRITRA.GrpcService;

public class FacilityBookingService : Facilitybooking.FacilitybookingBase
{
    private readonly ILogger<FacilityBookingService> _logger;
    private readonly IFacilityBookingRepository _bookings;
    private readonly IMailService _mailService;
    /// <summary>
    /// All three dependencies come in through the constructor and are stored unchanged for the
    /// handlers.
    /// </summary>
    public FacilityBookingService(ILogger<FacilityBookingService> logger, IFacilityBookingRepository bookings, IMailService mailService)
    {
        _logger = logger;
        _bookings = bookings;
        _mailService = mailService;
    }

    /// <summary>
    /// Success returns nothing; the caller learns of a failure only through the exception raised by
    /// the awaited repository call.
    /// </summary>
    public override async Task<Empty> CreateFacilityBooking(FacilityBookingRequest request, ServerCallContext context)
    {
        await _bookings.CreateFacilityBookingAsync(request);

        return new Empty();
    }

    public override async Task<Empty> UpdateFacilityBooking(FacilityBookingRequest request, ServerCallContext context)
    {
        await _bookings.UpdateFacilityBooking(request);
        return new Empty();
    }

    public override async Task<Empty> DeleteFacilityBooking(FacilityBookingLookupModel request, ServerCallContext context)
    {
        await _bookings.DeleteFacilityBooking(request.FacilityBookingId);
        return new Empty();
    }

    public override async Task<FacilityBookingsList> GetFacilityBookingByFacilityId(FacilityBookingLookupModel request, ServerCallContext context)
    {
        var response = new FacilityBookingsList();
        var result = await _bookings.GetFacilityBookingByFacilityId(request.FacilityBookingId);
        // A null or empty result gives an empty list rather than an error. No handler here sets
        // the Error field, so an empty Items is the only sign that nothing matched.
        if (result == null || result.Count == 0)
            return response;
        foreach (var booking in result)
        {
            response.Items.Add(booking);
        }
        return response;
    }

    public override async Task<FacilityBookingsList> GetFacilityBookingByUserId(UserFacilityBookingLookupModel request, ServerCallContext context)
    {
        var response = new FacilityBookingsList();
        var result = await _bookings.GetFacilityBookingByUserId(request.UserId);
        if (result == null || result.Count == 0)
            return response;
        foreach (var booking in result)
        {
            response.Items.Add(booking);
        }
        return response;
    }

    public override async Task<FacilityBookingsList> GetFacilityBookingByResidenceId(ResidenceFacilityBookingLookupModel request, ServerCallContext context)
    {
        var response = new FacilityBookingsList();
        // The residence id and the status both go to the repository, and a status left at Snull is
        // passed on unchanged.
        var result = await _bookings.GetFacilityBookingByResidenceId(request.ResidenceId, request.Status);
        if (result == null || result.Count == 0)
            return response;

        foreach (var booking in result)
        {
            response.Items.Add(booking);
        }
        return response;
    }
    /// <summary>
    /// There is no filter, so the reply holds every booking the repository returns, in the order
    /// the repository gives them.
    /// </summary>
    public override async Task<FacilityBookingsList> GetFacilityBooking(Empty request, ServerCallContext context)
    {
        var response = new FacilityBookingsList();
        var result = await _bookings.GetFacilityBooking();
        if (result == null || result.Count == 0)
            return response;

        foreach (var booking in result)
        {
            response.Items.Add(booking);
        }
        return response;
    }
}
