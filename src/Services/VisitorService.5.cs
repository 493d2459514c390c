using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using SOLRITRA.Utility;
using SOLRITRA.Utility.Models;
using SOLRITRA.Utility.Repository;

namespace SOLRITRA.GrpcService.Services;

public partial class VisitorService : RpcVisitor.RpcVisitorBase
{
    public override async Task<VisitorsList> getUserVisitors(ResidenceVisitorLookupModel request, ServerCallContext context)
    {
        try
        {
            var lstStoreRequest = new List<VisitorRequest>();
            List<Visitor> visitors = new List<Visitor>();
            Residence residence = new Residence();

            residence = await ExtractParts(request.Residence);
            // The residence is included so the filter can compare against its ResId.
            visitors = await _context.visitors.Include(v => v.residence).Where(v => v.residence.ResId == residence.ResId).ToListAsync();

            // The three label lookups run in a fixed order. Each one that resolves clears the
            // other two source ids, so a found building takes precedence over a unit, and a unit
            // over a parking. A lookup that finds nothing leaves its id in place and lets the next
            // check run.
            foreach (var vis in visitors)
            {
                if (vis.SourceBuildingId != null)
                {
                    Building building = await _context.buildings.FindAsync(vis.SourceBuildingId);

                    if (building != null)
                    {
                        vis.SourceUnitId = null;
                        vis.SourceParkingId = null;
                        // The id field now holds a display label, which the later checks must not
                        // treat as a key. Clearing the unit and parking ids above keeps them from
                        // running.
                        vis.SourceBuildingId = building.Name;
                    }
                }
                if (vis.SourceUnitId != null)
                {
                    Unit unit = await _context.units.FindAsync(vis.SourceUnitId);

                    if (unit != null)
                    {
                        vis.SourceParkingId = null;
                        vis.SourceBuildingId = null;
                        // A unit with ResId "R1" and UnitCode "101" is shown as "R1-101".
                        vis.SourceUnitId = unit.ResId + "-" + unit.UnitCode;
                    }
                }
                if (vis.SourceParkingId != null)
                {
                    Parking parking = await _context.parkings.FindAsync(vis.SourceParkingId);

                    if (parking != null)
                    {
                        vis.SourceUnitId = null;
                        vis.SourceBuildingId = null;
                        // A parking at LevelName "B1", Number 12 is shown as "B1-12".
                        vis.SourceParkingId = parking.LevelName+"-"+parking.Number;
                    }
                }

                // A visitor with no OwnerTenantInfoId is still listed, with "NULL" placeholders. A
                // visitor whose OwnerTenantInfo row or its unit cannot be found is left out of the
                // result entirely.
                if (vis.OwnerTenantInfoId != null)
                {
                    OwnerTenantIfo ownerTenantInfo = await _context.OwnerTenantIfos.FindAsync(vis.OwnerTenantInfoId);

                    if (ownerTenantInfo != null)
                    {
                        // The unit is only checked for existence to decide whether the visitor is
                        // included; none of its fields are copied.
                        Unit unit = await _context.units.FindAsync(ownerTenantInfo.UnitId);

                        if (unit != null)
                        {
                            VisitorRequest visitorRequest = new VisitorRequest();

                            visitorRequest.Id = vis.Id;
                            visitorRequest.Name = vis.Name;
                            visitorRequest.IdentifyNum = vis.identifyNum;
                            visitorRequest.Email = vis.Email;
                            visitorRequest.Contact = vis.Contact;
                            visitorRequest.PhotoUrl = vis.PhotoUrl;
                            visitorRequest.ParkingRequired = vis.ParkingRequired;
                            visitorRequest.VisitPurpose = vis.visitPurpose;
                            visitorRequest.CheckIn = vis.checkInDateTime;
                            // A visitor who has not checked out gets default(DateTime), since the
                            // message field cannot hold null.
                            visitorRequest.CheckOut = vis.checkOutDateTime ?? new DateTime();
                            // Empty strings stand in for null ids, because protobuf string fields
                            // reject null.
                            visitorRequest.SourceBuildingId = vis.SourceBuildingId ?? "";
                            visitorRequest.AllocatedSourceParkingId = vis.SourceParkingId ?? "";
                            visitorRequest.SourceUnitId = vis.SourceUnitId ?? "";
                            visitorRequest.ResId = residence.ResId;
                            visitorRequest.Active = vis.Active;
                            Tenant tenant = new Tenant();
                            Owner owner = new Owner();
                            // TO stays empty when neither a tenant nor an owner is found, but ToID
                            // is then left unset rather than "NULL".
                            visitorRequest.TO = "";

                            Console.WriteLine("got into try block"+ ownerTenantInfo.OwnerId+"  "+ ownerTenantInfo.TenantId);

                            // A tenant id stored as the literal text "NULL" counts as no tenant,
                            // so the owner branch is used instead.
                            if ((ownerTenantInfo.TenantId != null) && (ownerTenantInfo.TenantId != "NULL"))
                            {
                                tenant = await _context.tenants.FindAsync(ownerTenantInfo.TenantId);

                                if (tenant != null)
                                {
                                    Console.WriteLine("got into try block tenant" );

                                    visitorRequest.TO = tenant.ContactNumber;
                                    visitorRequest.ToID = tenant.Id;

                                    // The first user linked to this tenant supplies the approval
                                    // status. If there is none, IsVisitorApproved, Status and User
                                    // stay unset.
                                    User user = await _context.users.FirstOrDefaultAsync(u => u.Tenant.Id == tenant.Id);

                                    if (user != null)
                                    {
                                        visitorRequest.IsVisitorApproved = user.RequestApprove;
                                        visitorRequest.Status = user.Status;
                                        visitorRequest.User = new UserRequest
                                        {
                                            Id = user?.Id ?? "",
                                            CreateOn = user?.CreateOn.ToString() ?? "",
                                            RequestApprove = user.RequestApprove ?? "",
                                            Role = user?.Role ?? "",
                                            Status = user.Status ?? ""

                                        };
                                    }
                                }

                            }
                            else
                            {
                                owner = await _context.owners.FindAsync(ownerTenantInfo.OwnerId);

                                if (owner != null)
                                {
                                    Console.WriteLine("got into try block owner");

                                    visitorRequest.TO = owner.ContactNumber;
                                    visitorRequest.ToID = owner.Id;
                                    User user = await _context.users.FirstOrDefaultAsync(u => u.Owner.Id == owner.Id);

                                    if (user != null)
                                    {
                                        visitorRequest.IsVisitorApproved = user.RequestApprove;
                                        visitorRequest.Status = user.Status;
                                        visitorRequest.User = new UserRequest
                                        {
                                            Id = user?.Id ?? "",
                                            CreateOn = user?.CreateOn.ToString() ?? "",
                                            RequestApprove = user.RequestApprove ?? "",
                                            Role = user?.Role ?? "",
                                            Status = user.Status ?? ""

                                        };
                                    }
                                }

                            }
                            lstStoreRequest.Add(visitorRequest);
                        }
                    }
                }
                else
                {
                    VisitorRequest visitorRequest = new VisitorRequest();

                    visitorRequest.Id = vis.Id;
                    visitorRequest.Name = vis.Name;
                    visitorRequest.IdentifyNum = vis.identifyNum;
                    visitorRequest.Email = vis.Email;
                    visitorRequest.Contact = vis.Contact;
                    visitorRequest.PhotoUrl = vis.PhotoUrl;
                    visitorRequest.ParkingRequired = vis.ParkingRequired;
                    visitorRequest.VisitPurpose = vis.visitPurpose;
                    visitorRequest.CheckIn = vis.checkInDateTime;
                    visitorRequest.CheckOut = vis.checkOutDateTime ?? new DateTime();
                    visitorRequest.SourceBuildingId = vis.SourceBuildingId ?? "";
                    visitorRequest.AllocatedSourceParkingId = vis.SourceParkingId ?? "";
                    visitorRequest.SourceUnitId = vis.SourceUnitId ?? "";
                    visitorRequest.ResId = residence.ResId;
                    visitorRequest.Active = vis.Active;

                    Tenant tenant = new Tenant();
                    Owner owner = new Owner();
                    visitorRequest.TO = "";
                    // These "NULL" strings mark a visitor without an owner/tenant link, and
                    // callers compare against that text.
                    visitorRequest.ToID = "NULL";
                    visitorRequest.IsVisitorApproved = "NULL";

                    lstStoreRequest.Add(visitorRequest);
                }
            }

            return new VisitorsList
            {
                Visitors = { lstStoreRequest }
            };
        }
        catch (Exception ex)
        {
            // Every failure, including database errors, reaches the caller as InvalidArgument
            // carrying only the exception message.
            throw new RpcException(new Status(StatusCode.InvalidArgument, ex.Message));
        }
    }
}
