/*
 * Exposes residence records over gRPC: creating, partially updating, reading, deleting, and
 * listing the parking spots generated for a residence. Every method works through one injected
 * AppDbContext. Each step commits with its own SaveChangesAsync, so related rows (buildings,
 * management, facility links, documents, parkings) are attached in stages after the residence row
 * is stored. Failures are not raised as gRPC errors. Each method catches them and returns a normal
 * reply carrying an ErrorModel with an HTTP-style status code, so callers must check IsOk or Error
 * rather than the call status. InsertResidence writes the parking rows that the three parking
 * queries at the end later read back.
 */
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.Utility.Models;
using System.Net;

namespace SOLRITRA.GrpcService.Services
{
    /// <summary>
    /// Each override implements one RPC of the generated RpcResidence base. Authorization is set
    /// per method through role attributes. Methods without an attribute fall back to whatever the
    /// host configures.
    /// </summary>
    public class ResidenceService : RpcResidence.RpcResidenceBase
    {
        /// <summary>
        /// Every read and write goes through this context. Methods call SaveChangesAsync themselves
        /// after each change instead of batching to one commit at the end.
        /// </summary>
        private readonly AppDbContext _db;
        private readonly AuthConfig _authConfig;
        /// <summary>
        /// Both dependencies come from the host's dependency injection and are only stored here.
        /// </summary>
        public ResidenceService(AppDbContext db, AuthConfig authConfig)
        {
            _db = db;
            _authConfig = authConfig;
        }

        /// <summary>
        /// Creates a residence and then links the requested buildings, management, facilities,
        /// documents and parking rows to it. The name must be unused. A taken name returns IsOk =
        /// false with code 409 and writes nothing. Any exception after the residence row is saved
        /// leaves the rows already committed in place, even though the reply reports code 500.
        /// </summary>
        [Authorize(Roles = $"{nameof(Roles.SuperAdministrator)},{nameof(Roles.Administrator)},{nameof(Roles.ManagementAdmin)},{nameof(Roles.User)}")]
        public override async Task<ResidenceResponse> InsertResidence(ResidenceRequest request, ServerCallContext context)
        {
            try
            {
                // Name uniqueness is checked by exact equality against stored names, before
                // anything is written.
                var isResidenceExist = await _db.Residences.Where(x => x.ResidenceName == request.ResidenceName).FirstOrDefaultAsync();

                if (isResidenceExist == null)
                {
                    // Inserting new residence...
                    var residence = new Residence();
                    // The key is generated here, not taken from the request, so any ResidenceId
                    // the caller sends is ignored on insert.
                    residence.ResidenceId = Guid.NewGuid();
                    residence.ResidenceName = request.ResidenceName;
                    residence.ResidenceType = request.ResidenceType;
                    residence.PhoneNumber = request.PhoneNumber;
                    residence.OfficeNumber = request.OfficeNumber;
                    residence.EmailAddress = request.EmailAddress;
                    residence.Address1 = request.Address1;
                    residence.Address2 = request.Address2;
                    residence.City = request.City;
                    // State arrives as text and is stored as an int. For example, "12" becomes 12,
                    // while "", "x" or "12a" all become 0 instead of failing the call.
                    residence.State = int.TryParse(request.State, out var state) ? state : 0;
                    residence.ZipCode = request.ZipCode;
                    residence.Country = request.Country;
                    residence.Description = request.Description;
                    residence.Status = request.Status;
                    residence.Price = request.Price;
                    // The server's local time is used, not UTC.
                    residence.DateCreated = DateTime.Now;
                    residence.SubscriptionStart = request.SubscriptionStart;
                    residence.SubscriptionEnd = request.SubscriptionEnd;
                    _db.Residences.Add(residence);
                    // The residence is saved first so the building, management, facility and
                    // document rows below can reference a stored residence.
                    await _db.SaveChangesAsync();

                    // Update residenceId for Buildings...
                    foreach (var item in request.ResBuilding)
                    {
                        // Guid.Parse throws on a malformed BuildingId. That exception lands in the
                        // catch below after the residence is already stored. Ids that parse but
                        // match no building are skipped silently.
                        var building = await _db.Buildings!.FindAsync(Guid.Parse(item.BuildingId));

                        if (building != null)
                        {
                            // Setting the navigation, not a key property, is what attaches the
                            // building. A building previously linked to another residence is moved
                            // here.
                            building.Residence = residence;
                            _db.Buildings.Update(building);
                            await _db.SaveChangesAsync();
                        }
                    }

                    // Update residenceId for Management...
                    if (!string.IsNullOrEmpty(request.ManagementId) && request.ManagementId != Guid.Empty.ToString())
                    {
                        // This runs only when ManagementId is neither empty nor the text of
                        // Guid.Empty. An unknown id is skipped without error.
                        var management = await _db.Managements!.FindAsync(Guid.Parse(request.ManagementId));

                        if (management != null)
                        {
                            management.Residence = residence;
                            _db.Managements.Update(management);
                            await _db.SaveChangesAsync();
                        }
                    }

                    // Update residenceId for Facility...
                    if (request.ResFacility != null)
                    {
                        // The null check above guards the collection itself. Each FacilityId must
                        // still parse as a Guid, or the whole call ends in the catch.
                        foreach (var item in request.ResFacility)
                        {
                            // Only facilities that exist get a ResidenceFacility join row. Unknown
                            // ids are dropped without error.
                            var facility = await _db.Facilitys.Where(x => x.FacilityId == Guid.Parse(item.FacilityId!)).FirstOrDefaultAsync();

                            if (facility != null)
                            {
                                // Each link gets its own new key and creation time. Sending the
                                // same facility twice creates two join rows.
                                ResidenceFacility residenceFacility = new();
                                residenceFacility.ResidenceFacilityId = Guid.NewGuid();
                                residenceFacility.Residence = residence;
                                residenceFacility.Facility = facility;
                                residenceFacility.DateCreated = DateTime.Now;
                                _db.ResidenceFacilities.Add(residenceFacility);
                                await _db.SaveChangesAsync();
                            }
                        }
                    }

                    if (request.ResidenceDocs != null)
                    {
                        foreach (var item in request.ResidenceDocs)
                        {
                            var residenceDoc = new ResidenceDoc();
                            residenceDoc.ResidenceDocId = Guid.NewGuid();
                            // The protobuf bytes are copied into a plain array for storage. Each
                            // document gets a fresh id, whatever id the request carries.
                            residenceDoc.File = item.File.ToArray();
                            residenceDoc.FileName = item.FileName;
                            residenceDoc.FileType = item.FileType;
                            residenceDoc.Residence = residence;
                            _db.ResidenceDocs.Add(residenceDoc);
                            await _db.SaveChangesAsync();
                        }
                    }

                    // VisitorParking is a count of spots to create. Zero or a negative value
                    // creates none.
                    int visitorParking = request.VisitorParking;
                    if (visitorParking > 0)
                    {
                        // Spots are numbered from 1. For example, VisitorParking = 3 yields
                        // ParkingNumber 1, 2, 3 named "Parqueadero de Visita 1" to "Parqueadero de
                        // Visita 3". Each spot sets ResidenceId directly rather than through a
                        // navigation.
                        for (int i = 1; i <= visitorParking; i++)
                        {
                            var parking = new Parking();
                            parking.ParkingId = Guid.NewGuid();
                            parking.ParkingNumber = i;
                            parking.ParkingName = "Parqueadero de Visita " + i;
                            parking.ResidenceId = residence.ResidenceId;
                            _db.Parkings.Add(parking);
                            await _db.SaveChangesAsync();
                        }
                    }

                    // Residencecount sets how many UnitParking rows to create. These are the rows
                    // the two UnitParkings queries at the end of this class read back.
                    int residenceParking = request.Residencecount;
                    if (residenceParking > 0)
                    {
                        for (int i = 1; i <= residenceParking; i++)
                        {
                            var unitParking = new UnitParking();
                            unitParking.UnitParkingId = Guid.NewGuid();
                            unitParking.ParkingNumber = i;
                            // Numbering restarts at 1 here, so a visitor spot and a residence spot
                            // can share a ParkingNumber. They are told apart only by which table
                            // they are in.
                            unitParking.ParkingName = "Parqueadero de Residencia " + i;
                            unitParking.ResidenceId = residence.ResidenceId;
                            _db.UnitParkings.Add(unitParking);
                            await _db.SaveChangesAsync();
                        }
                    }

                    return await Task.FromResult(new ResidenceResponse { Response = $"Tu residencia {request.ResidenceName} se creó con éxito.", IsOk = true });
                }
                else
                {
                    // Duplicate names return 409 with no rows written.
                    return await Task.FromResult(new ResidenceResponse { IsOk = false, Error = new ErrorModel { Message = "Ese nombre ya existe.", Code = Convert.ToInt32(HttpStatusCode.Conflict), IsOk = false } });
                }
            }
            catch (Exception ex)
            {
                // The message joins the exception and inner exception text. When there is no inner
                // exception, a trailing space remains.
                return await Task.FromResult(new ResidenceResponse { IsOk = false, Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        /// <summary>
        /// Applies a partial update to an existing residence, then optionally replaces its building
        /// links, management, documents and facility links. An empty or zero request field means
        /// "keep the stored value". An empty collection means "leave those links alone".
        /// </summary>
        [Authorize(Roles = $"{nameof(Roles.SuperAdministrator)},{nameof(Roles.Administrator)},{nameof(Roles.ManagementAdmin)},{nameof(Roles.User)}")]
        public override async Task<ResidenceResponse> UpdateResidence(ResidenceRequest request, ServerCallContext context)
        {
            try
            {
                // Guid.Parse on a malformed ResidenceId throws and is reported as 500, not 404.
                var ifExists = await _db.Residences.Where(x => x.ResidenceId == Guid.Parse(request.ResidenceId)).FirstOrDefaultAsync();

                if (ifExists != null)
                {
                    // Under the merge rule, an empty string cannot clear a stored value. Sending
                    // "" for ResidenceName keeps the old name.
                    ifExists.ResidenceName = !string.IsNullOrEmpty(request.ResidenceName) ? request.ResidenceName : ifExists.ResidenceName;
                    // Zero counts as "not supplied", so a ResidenceType, ZipCode, Status or Price
                    // can never be set to 0 through this method.
                    ifExists.ResidenceType = request.ResidenceType != 0 ? request.ResidenceType : ifExists.ResidenceType;
                    ifExists.PhoneNumber = request.PhoneNumber != null ? request.PhoneNumber : ifExists.PhoneNumber;
                    ifExists.OfficeNumber = request.OfficeNumber != null ? request.OfficeNumber : ifExists.OfficeNumber;
                    ifExists.EmailAddress = !string.IsNullOrEmpty(request.EmailAddress) ? request.EmailAddress : ifExists.EmailAddress;
                    ifExists.Address1 = !string.IsNullOrEmpty(request.Address1) ? request.Address1 : ifExists.Address1;
                    ifExists.Address2 = request.Address2 != null ? request.Address2 : ifExists.Address2;
                    ifExists.City = !string.IsNullOrEmpty(request.City) ? request.City : ifExists.City;
                    // An empty State keeps the stored value. A non-empty but non-numeric State
                    // such as "x" overwrites it with 0, the same parse rule as on insert.
                    ifExists.State = !string.IsNullOrEmpty(request.State) ? (int.TryParse(request.State, out var state) ? state : 0) : ifExists.State;
                    ifExists.ZipCode = request.ZipCode != 0 ? request.ZipCode : ifExists.ZipCode;
                    ifExists.Country = !string.IsNullOrEmpty(request.Country) ? request.Country : ifExists.Country;
                    ifExists.Description = request.Description != null ? request.Description : ifExists.Description;
                    ifExists.Status = request.Status != 0 ? request.Status : ifExists.Status;
                    ifExists.Price = request.Price != 0 ? request.Price : ifExists.Price;
                    ifExists.SubscriptionStart = !string.IsNullOrEmpty(request.SubscriptionStart) ? request.SubscriptionStart : ifExists.SubscriptionStart;
                    ifExists.SubscriptionEnd = !string.IsNullOrEmpty(request.SubscriptionEnd) ? request.SubscriptionEnd : ifExists.SubscriptionEnd;
                    // DateCreated is left untouched. Only the modification time is stamped, in
                    // server local time.
                    ifExists.DateModified = DateTime.Now;
                    _db.Residences.Update(ifExists);
                    // Name uniqueness is not rechecked here, unlike InsertResidence. A rename may
                    // match another residence's name.
                    await _db.SaveChangesAsync();

                    // A non-empty ResBuilding list replaces the whole set of linked buildings. An
                    // empty list keeps the current links.
                    if (request.ResBuilding.Count > 0)
                    {
                        var linkedBuildings = await _db.Buildings!.Where(x => x.Residence == ifExists).ToListAsync();

                        foreach (var linkedBuilding in linkedBuildings)
                        {
                            // Currently linked buildings are detached first, so buildings missing
                            // from the new list end up with no residence rather than being
                            // deleted.
                            linkedBuilding.Residence = null;
                            _db.Buildings.Update(linkedBuilding);
                            await _db.SaveChangesAsync();
                        }

                        // Update residenceId for Buildings...
                        foreach (var item in request.ResBuilding)
                        {
                            // Re-linking uses the same rules as insert: malformed ids throw,
                            // unknown ids are skipped.
                            var building = await _db.Buildings!.FindAsync(Guid.Parse(item.BuildingId));

                            if (building != null)
                            {
                                building.Residence = ifExists;
                                _db.Buildings.Update(building);
                                await _db.SaveChangesAsync();
                            }
                        }
                    }

                    // Update residenceId for Management...
                    if (!string.IsNullOrEmpty(request.ManagementId))
                    {
                        // Only the first management linked to this residence is detached before
                        // the requested one is attached.
                        var isManagementExist = await _db.Managements!.Where(x => x.Residence == ifExists).FirstOrDefaultAsync();

                        if (isManagementExist != null)
                        {
                            isManagementExist.Residence = null;
                            _db.Managements.Update(isManagementExist!);
                            await _db.SaveChangesAsync();
                        }

                        // If the new id matches no management, the residence is left with none,
                        // because the old link was already cleared above.
                        var management = await _db.Managements!.FindAsync(Guid.Parse(request.ManagementId));

                        if (management != null)
                        {
                            management.Residence = ifExists;
                            _db.Managements.Update(management);
                            await _db.SaveChangesAsync();
                        }
                    }

                    // Documents are replaced wholesale. Every stored document for the residence is
                    // deleted before the request's documents are added with new ids, so document
                    // ids change on every update that sends documents.
                    if (request.ResidenceDocs.Count() > 0)
                    {
                        var resDocList = await _db.ResidenceDocs!.Where(x => x.Residence == ifExists).ToListAsync();

                        if (resDocList != null)
                        {
                            // The delete is committed before the new documents are added. If
                            // adding fails, the residence keeps none of its old documents.
                            _db.ResidenceDocs.RemoveRange(resDocList);
                            await _db.SaveChangesAsync();
                        }

                        // Each incoming document is stored as a new row, exactly as in
                        // InsertResidence.
                        foreach (var item in request.ResidenceDocs)
                        {
                            var residenceDoc = new ResidenceDoc();
                            residenceDoc.ResidenceDocId = Guid.NewGuid();
                            residenceDoc.File = item.File.ToArray();
                            residenceDoc.FileName = item.FileName;
                            residenceDoc.FileType = item.FileType;

                            residenceDoc.Residence = ifExists;
                            _db.ResidenceDocs.Add(residenceDoc);
                            await _db.SaveChangesAsync();
                        }
                    }

                    // Facility links are also replaced wholesale. Existing join rows are removed
                    // and rebuilt from the request.
                    if (request.ResFacility.Count > 0)
                    {
                        var residenceFacilities = await _db.ResidenceFacilities!.Where(x => x.Residence == ifExists).ToListAsync();

                        if (residenceFacilities != null)
                        {
                            // Removal is committed first, so if a later FacilityId fails to parse,
                            // the residence keeps only the links added before that point.
                            _db.ResidenceFacilities.RemoveRange(residenceFacilities);
                            await _db.SaveChangesAsync();
                        }

                        // Update residenceId for Facility...
                        foreach (var item in request.ResFacility)
                        {
                            var facility = await _db.Facilitys.Where(x => x.FacilityId == Guid.Parse(item.FacilityId!)).FirstOrDefaultAsync();

                            if (facility != null)
                            {
                                ResidenceFacility residenceFacility = new();
                                residenceFacility.ResidenceFacilityId = Guid.NewGuid();
                                residenceFacility.Residence = ifExists;
                                residenceFacility.Facility = facility;
                                // Rebuilt links get DateModified rather than DateCreated, unlike
                                // links made on insert.
                                residenceFacility.DateModified = DateTime.Now;
                                _db.ResidenceFacilities.Add(residenceFacility);
                                await _db.SaveChangesAsync();
                            }
                        }
                    }

                    // The message uses the request's name. When no name was sent, it shows an
                    // empty name even though the stored name was kept.
                    return await Task.FromResult(new ResidenceResponse { IsOk = true, Response = $"Tu residencia {request.ResidenceName} se actualizó con éxito." });
                }
                else
                {
                    // Covers only a well-formed id that matches no residence.
                    return await Task.FromResult(new ResidenceResponse { IsOk = false, Error = new ErrorModel { Message = "Error actualizando residencia.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });
                }
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new ResidenceResponse { IsOk = false, Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        /// <summary>
        /// Open to unauthenticated callers. It returns the residence in the same ResidenceRequest
        /// shape used for writes, so one message type carries data both ways. Failures come back as
        /// a ResidenceRequest whose Error is set and whose other fields are defaults.
        /// </summary>
        [AllowAnonymous]
        public override async Task<ResidenceRequest> GetResidenceById(ResidenceLookupModel request, ServerCallContext context)
        {
            try
            {
                var residenceRequest = new ResidenceRequest();
                // The four collections are eagerly loaded in the same query so the mapping below
                // can walk them without further round trips.
                var ifExists = await _db.Residences!.Where(i => i.ResidenceId == Guid.Parse(request.ResidenceId)).Include(r => r.ResidenceDocs).Include(m => m.Managements).Include(b => b.Buildings).Include(f => f.ResidenceFacilities).FirstOrDefaultAsync();

                if (ifExists != null)
                {
                    residenceRequest.ResidenceId = ifExists.ResidenceId.ToString();
                    // The `?? ""` fallbacks appear only on some fields, because protobuf string
                    // setters reject null.
                    residenceRequest.ResidenceName = ifExists.ResidenceName ?? "";
                    residenceRequest.ResidenceType = ifExists.ResidenceType;
                    residenceRequest.PhoneNumber = ifExists.PhoneNumber;
                    residenceRequest.OfficeNumber = ifExists.OfficeNumber;
                    residenceRequest.EmailAddress = ifExists.EmailAddress ?? "";
                    residenceRequest.Address1 = ifExists.Address1 ?? "";
                    residenceRequest.Address2 = ifExists.Address2;
                    residenceRequest.City = ifExists.City ?? "";
                    // State goes back out as text, the reverse of the TryParse used on write. A
                    // stored 0 is returned as "0".
                    residenceRequest.State = ifExists.State.ToString();
                    residenceRequest.ZipCode = ifExists.ZipCode;
                    residenceRequest.Country = ifExists.Country ?? "";
                    residenceRequest.Description = ifExists.Description;
                    residenceRequest.Status = ifExists.Status;
                    residenceRequest.Price = ifExists.Price;
                    residenceRequest.SubscriptionStart = ifExists.SubscriptionStart ?? "";
                    residenceRequest.SubscriptionEnd = ifExists.SubscriptionEnd ?? "";

                    // Every linked building is copied with its dates formatted by ToString in the
                    // server's current culture.
                    if (ifExists.Buildings != null)
                    {
                        var resBuilding = new List<ResBuilding>();
                        foreach (var building in ifExists.Buildings)
                        {
                            var resBuildingRequest = new ResBuilding();
                            resBuildingRequest.BuildingId = building.BuildingId.ToString();
                            resBuildingRequest.BuildingName = building.BuildingName ?? "";
                            resBuildingRequest.BuildingPrefix = building.BuildingPrefix ?? "";
                            resBuildingRequest.TotalFloor = building.TotalFloor;
                            resBuildingRequest.UnitPerFloor = building.UnitPerFloor;
                            resBuildingRequest.Description = building.Description;
                            resBuildingRequest.Status = building.Status;
                            resBuildingRequest.IsUnitCreated = building.IsUnitCreated;
                            resBuildingRequest.DateCreated = building.DateCreated.ToString();
                            resBuildingRequest.DateModified = building.DateModified.ToString();
                            resBuilding.Add(resBuildingRequest);
                        }

                        residenceRequest.ResBuilding.AddRange(resBuilding);
                    }

                    if (ifExists.Managements != null)
                    {
                        // The reply holds a single ManagementId. If several managements reference
                        // the residence, the last one enumerated is returned.
                        foreach (var management in ifExists.Managements)
                        {
                            residenceRequest.ManagementId = management.ManagementId.ToString();
                            residenceRequest.ManagementName = management.Name ?? "";
                        }
                    }

                    if (ifExists.ResidenceFacilities != null)
                    {
                        var resFacility = new List<ResFacility>();

                        foreach (var facility in ifExists.ResidenceFacilities)
                        {
                            // Join rows whose Facility is not populated are left out of the reply
                            // rather than returned with empty fields.
                            if (facility.Facility != null)
                            {
                                var fa = new ResFacility
                                {
                                    FacilityId = facility.Facility?.FacilityId.ToString(),
                                    FacilityName = facility.Facility?.Name ?? "",
                                };
                                resFacility.Add(fa);
                            }
                        }

                        residenceRequest.ResFacility.AddRange(resFacility);
                    }

                    if (ifExists.ResidenceDocs != null)
                    {
                        var residenceDocList = new List<ResidenceDocModel>();

                        foreach (var doc in ifExists.ResidenceDocs)
                        {
                            // Document bytes are copied into a protobuf ByteString, so the whole
                            // file content travels in this reply.
                            var residenceDoc = new ResidenceDocModel
                            {
                                ResidenceDocId = doc.ResidenceDocId.ToString(),
                                File = Google.Protobuf.ByteString.CopyFrom(doc?.File),
                                FileName = doc?.FileName,
                                FileType = doc?.FileType,
                            };

                            residenceDocList.Add(residenceDoc);
                        }

                        residenceRequest.ResidenceDocs.AddRange(residenceDocList);
                    }

                    return await Task.FromResult(residenceRequest);
                }
                else
                {
                    // Not-found returns 404 inside an otherwise empty ResidenceRequest.
                    residenceRequest.Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false };
                    return await Task.FromResult(residenceRequest);
                }
            }
            catch (Exception ex)
            {
                // A new empty message is built here because the one created inside the try is out
                // of scope.
                var residenceRequest = new ResidenceRequest { Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } };
                return await Task.FromResult(residenceRequest);
            }
        }

        /// <summary>
        /// Lists every residence with its buildings, management, facilities and full document
        /// bytes, using the same mapping as GetResidenceById. An empty table is reported as an
        /// error with code 204, not as an empty list.
        /// </summary>
        public override async Task<ResidencesList> GetAllResidences(Empty request, ServerCallContext context)
        {
            // Created before the try so the catch can attach an Error to the same reply object.
            var obj = new ResidencesList();
            try
            {
                var residenceList = new List<ResidenceRequest>();
                // All residences and their four collections load in one query with no paging, so
                // reply size grows with the total document bytes stored.
                var residences = await _db.Residences!.Include(r => r.ResidenceDocs).Include(f => f.ResidenceFacilities).Include(m => m.Managements).Include(b => b.Buildings).ToListAsync();

                // An empty table goes to the else branch and returns code 204 with no items.
                if (residences.Count != 0)
                {
                    foreach (var item in residences)
                    {
                        // Field mapping matches GetResidenceById, including State as text and
                        // empty-string fallbacks for nullable strings.
                        var residenceRequest = new ResidenceRequest
                        {
                            ResidenceId = item.ResidenceId.ToString(),
                            ResidenceName = item.ResidenceName ?? "",
                            ResidenceType = item.ResidenceType,
                            PhoneNumber = item.PhoneNumber,
                            OfficeNumber = item.OfficeNumber,
                            EmailAddress = item.EmailAddress ?? "",
                            Address1 = item.Address1 ?? "",
                            Address2 = item.Address2,
                            City = item.City ?? "",
                            State = item.State.ToString(),
                            ZipCode = item.ZipCode,
                            Country = item.Country ?? "",
                            Description = item.Description,
                            Status = item.Status,
                            Price = item.Price,
                            SubscriptionStart = item.SubscriptionStart ?? "",
                            SubscriptionEnd = item.SubscriptionEnd ?? "",
                        };

                        if (item.Buildings != null)
                        {
                            var resBuilding = new List<ResBuilding>();
                            foreach (var building in item.Buildings)
                            {
                                var resBuildingRequest = new ResBuilding
                                {
                                    BuildingId = building.BuildingId.ToString(),
                                    BuildingName = building.BuildingName ?? "",
                                    BuildingPrefix = building.BuildingPrefix ?? "",
                                    TotalFloor = building.TotalFloor,
                                    UnitPerFloor = building.UnitPerFloor,
                                    Description = building.Description,
                                    Status = building.Status,
                                    IsUnitCreated = building.IsUnitCreated,
                                    DateCreated = building.DateCreated.ToString(),
                                    DateModified = building.DateModified.ToString()
                                };

                                resBuilding.Add(resBuildingRequest);
                            }

                            residenceRequest.ResBuilding.AddRange(resBuilding);
                        }

                        if (item.Managements != null)
                        {
                            // As in the single lookup, the last linked management enumerated
                            // overwrites earlier ones.
                            foreach (var management in item.Managements)
                            {
                                residenceRequest.ManagementId = management.ManagementId.ToString();
                                residenceRequest.ManagementName = management.Name ?? "";
                            }
                        }

                        if (item.ResidenceFacilities != null)
                        {
                            var resFacility = new List<ResFacility>();

                            foreach (var facility in item.ResidenceFacilities)
                            {
                                if (facility.Facility != null)
                                {
                                    var fa = new ResFacility
                                    {
                                        FacilityId = facility.Facility?.FacilityId.ToString(),
                                        FacilityName = facility.Facility?.Name ?? "",
                                    };

                                    resFacility.Add(fa);
                                }
                            }

                            residenceRequest.ResFacility.AddRange(resFacility);
                        }

                        if (item.ResidenceDocs != null)
                        {
                            var residenceDocList = new List<ResidenceDocModel>();

                            foreach (var doc in item.ResidenceDocs)
                            {
                                var residenceDoc = new ResidenceDocModel
                                {
                                    ResidenceDocId = doc.ResidenceDocId.ToString(),
                                    File = Google.Protobuf.ByteString.CopyFrom(doc?.File),
                                    FileName = doc?.FileName,
                                    FileType = doc?.FileType,
                                };

                                residenceDocList.Add(residenceDoc);
                            }

                            residenceRequest.ResidenceDocs.AddRange(residenceDocList);
                        }

                        // Residences are added in the order the query returned them. No ordering
                        // is applied.
                        residenceList.Add(residenceRequest);
                        
                    }

                    obj.Items.AddRange(residenceList);
                    return await Task.FromResult(obj);
                }
                else
                {
                    // No rows is reported through Error with IsOk = false, even though the code is
                    // 204.
                    obj.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                    return await Task.FromResult(obj);
                }
            }
            catch (Exception ex)
            {
                // Items added before the failure are not in the reply, because AddRange only runs
                // after the loop completes.
                obj.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(obj);
            }
        }

        /// <summary>
        /// Fetches one stored document by id, including its file bytes.
        /// </summary>
        public override async Task<ResidenceDocModel> GetResidenceDocById(ResidenceDocLookUpModel request, ServerCallContext context)
        {
            try
            {
                // A malformed ResidenceDocId throws and comes back as a 500 reply, not 404.
                var ifExists = await _db.ResidenceDocs!.Where(i => i.ResidenceDocId == Guid.Parse(request.ResidenceDocId)).FirstOrDefaultAsync();

                if (ifExists != null)
                {
                    // The document is returned alone, without its residence.
                    ResidenceDocModel residenceDoc = new ResidenceDocModel
                    {
                        ResidenceDocId = ifExists.ResidenceDocId.ToString(),
                        File = Google.Protobuf.ByteString.CopyFrom(ifExists?.File),
                        FileName = ifExists?.FileName,
                        FileType = ifExists?.FileType,
                    };

                    return await Task.FromResult(residenceDoc);
                }
                else
                {
                    // 404 is returned with an otherwise empty document model.
                    return await Task.FromResult(new ResidenceDocModel { Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });
                }
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new ResidenceDocModel { Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        /// <summary>
        /// Deletes a residence and the rows that point at it. This method alone excludes the User
        /// role. Dependents are removed first, each with its own commit, so every row referencing
        /// the residence is gone before the residence itself is removed.
        /// </summary>
        [Authorize(Roles = $"{nameof(Roles.SuperAdministrator)},{nameof(Roles.Administrator)},{nameof(Roles.ManagementAdmin)}")]
        public override async Task<ResidenceResponse> DeleteResidence(ResidenceLookupModel request, ServerCallContext context)
        {
            // This lookup runs before the try block. A malformed ResidenceId or a database error
            // here is not wrapped in an ErrorModel and leaves the method as an exception.
            var ifExists = await _db.Residences.Where(x => x.ResidenceId == Guid.Parse(request.ResidenceId)).FirstOrDefaultAsync();

            if (ifExists == null)
                return await Task.FromResult(new ResidenceResponse { IsOk = false, Error = new ErrorModel { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false } });

            try
            {
                // Residence documents are deleted outright.
                var resDocList = await _db.ResidenceDocs!.Where(x => x.Residence == ifExists).ToListAsync();

                if (resDocList != null)
                {
                    _db.ResidenceDocs.RemoveRange(resDocList);
                    await _db.SaveChangesAsync();
                }

                // Buildings are deleted, not merely detached as UpdateResidence does.
                var resBuilding = await _db.Buildings!.Where(x => x.Residence == ifExists).ToListAsync();

                if (resBuilding != null)
                {
                    _db.Buildings.RemoveRange(resBuilding);
                    await _db.SaveChangesAsync();
                }

                // Only the first management found is handled. Its own documents must be removed
                // before the management row.
                var resManagement = await _db.Managements!.Where(x => x.Residence == ifExists).FirstOrDefaultAsync();

                if (resManagement != null)
                {
                    // Management documents are deleted before their management so none is left
                    // pointing at a removed row.
                    var managementDocList = await _db.ManagementDocs!.Where(x => x.Management == resManagement).ToListAsync();

                    if (managementDocList != null)
                    {
                        _db.ManagementDocs.RemoveRange(managementDocList);
                        await _db.SaveChangesAsync();
                    }

                    // The management row is deleted, not just unlinked.
                    _db.Managements.Remove(resManagement);
                    await _db.SaveChangesAsync();
                }

                // Facility join rows go, while the Facility records they pointed to stay.
                var residenceFacilities = await _db.ResidenceFacilities!.Where(x => x.Residence == ifExists).ToListAsync();

                if (residenceFacilities != null)
                {
                    _db.ResidenceFacilities.RemoveRange(residenceFacilities);
                    await _db.SaveChangesAsync();
                }

                // The residence is removed last, after all the dependents above are committed.
                _db.Residences.Remove(ifExists);
                await _db.SaveChangesAsync();

                // If a later step throws, the dependents deleted before it stay deleted while the
                // reply reports 500.
                return await Task.FromResult(new ResidenceResponse { IsOk = true, Response = "Residencia eliminada con éxito." });
            }
            catch (Exception ex)
            {
                return await Task.FromResult(new ResidenceResponse { IsOk = false, Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false } });
            }
        }

        /// <summary>
        /// Returns free visitor spots for a residence, ordered by ParkingNumber. A spot counts as
        /// free when its VisitorId equals Guid.Empty.
        /// </summary>
        [Authorize(Roles = $"{nameof(Roles.SuperAdministrator)},{nameof(Roles.Administrator)},{nameof(Roles.ManagementAdmin)},{nameof(Roles.SecurityGuard)},{nameof(Roles.User)}")]
        public override async Task<ResidencesParkingList> GetResidenceAvailableParkingListById(ResidenceLookupModel request, ServerCallContext context)
        {
            var obj = new ResidencesParkingList();
            try
            {
                var parkingList = new List<ResidenceParkingResponse>();
                // The residence id is only used as a filter, so an unknown but well-formed id
                // returns the 204 error below, not 404.
                var parkings = await _db.Parkings!.Where(i => i.ResidenceId == Guid.Parse(request.ResidenceId)).OrderBy(i => i.ParkingNumber).ToListAsync();

                if (parkings.Count != 0)
                {
                    foreach (var item in parkings)
                    {
                        // Occupied spots are skipped. For example, with spots 1 to 3 and spot 2
                        // holding a visitor, the reply lists spots 1 and 3.
                        if (item.VisitorId == Guid.Empty)
                        {
                            var parking = new ResidenceParkingResponse
                            {
                                ParkingId = item.ParkingId.ToString(),
                                ResidenceId = item.ResidenceId.ToString(),
                                ParkingNumber = item.ParkingNumber,
                                ParkingName = item.ParkingName,
                                VisitorId = item.VisitorId.ToString(),
                                CheckInDateTime = item.CheckInDateTime.ToString(),
                                CheckOutDateTime = item.CheckOutDateTime.ToString()
                            };

                            parkingList.Add(parking);
                        }
                    }

                    // When every spot is taken, the list is empty and no Error is set. Error is
                    // set only when the residence has no visitor spots at all.
                    obj.Items.AddRange(parkingList);
                    return await Task.FromResult(obj);
                }
                else
                {
                    // Reached only when the residence has no Parking rows, not when all of them
                    // are occupied.
                    obj.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                    return await Task.FromResult(obj);
                }
            }
            catch (Exception ex)
            {
                obj.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(obj);
            }
        }

        /// <summary>
        /// Same pattern as the visitor query, but over the UnitParking rows created from
        /// Residencecount. A spot counts as free when its UnitId equals Guid.Empty.
        /// </summary>
        [Authorize(Roles = $"{nameof(Roles.SuperAdministrator)},{nameof(Roles.Administrator)},{nameof(Roles.ManagementAdmin)},{nameof(Roles.SecurityGuard)},{nameof(Roles.User)}")]
        public override async Task<ResidencesParkingList> GetResidenceAvailableParkingListForuserById(ResidenceLookupModel request, ServerCallContext context)
        {
            var obj = new ResidencesParkingList();
            try
            {
                var parkingList = new List<ResidenceParkingResponse>();
                // Ordered by ParkingNumber, numbered from 1 as created in InsertResidence.
                var parkings = await _db.UnitParkings!.Where(i => i.ResidenceId == Guid.Parse(request.ResidenceId)).OrderBy(i => i.ParkingNumber).ToListAsync();

                if (parkings.Count != 0)
                {
                    foreach (var item in parkings)
                    {
                        // Spots assigned to a unit are left out of the list.
                        if (item.UnitId == Guid.Empty)
                        {
                            // Only identity, residence, number and name are filled. Visitor and
                            // time fields stay at their defaults.
                            var parking = new ResidenceParkingResponse
                            {
                                ParkingId = item.UnitParkingId.ToString(),
                                ResidenceId = item.ResidenceId.ToString(),
                                ParkingNumber = item.ParkingNumber,
                                ParkingName = item.ParkingName
                            };

                            parkingList.Add(parking);
                        }
                    }

                    obj.Items.AddRange(parkingList);
                    return await Task.FromResult(obj);
                }
                else
                {
                    obj.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                    return await Task.FromResult(obj);
                }
            }
            catch (Exception ex)
            {
                obj.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(obj);
            }
        }

        /// <summary>
        /// Returns every unit parking spot, free or assigned. For assigned spots, the unit's label
        /// is placed in the VisitorId field.
        /// </summary>
        [Authorize(Roles = $"{nameof(Roles.SuperAdministrator)},{nameof(Roles.Administrator)},{nameof(Roles.ManagementAdmin)},{nameof(Roles.SecurityGuard)},{nameof(Roles.User)}")]
        public override async Task<ResidencesParkingList> GetResidenceAllParkingListById(ResidenceLookupModel request, ServerCallContext context)
        {
            var obj = new ResidencesParkingList();
            try
            {
                var parkingList = new List<ResidenceParkingResponse>();
                // Assigned and free spots are both included, in ParkingNumber order.
                var parkings = await _db.UnitParkings!.Where(i => i.ResidenceId == Guid.Parse(request.ResidenceId)).OrderBy(i => i.ParkingNumber).ToListAsync();

                if (parkings.Count != 0)
                {
                    foreach (var item in parkings)
                    {
                        // One Units query runs per spot, so a residence with N spots costs N extra
                        // round trips. Free spots look up Guid.Empty, which normally matches no
                        // unit.
                        var unit = await _db.Units!.Where(i => i.UnitId == item.UnitId).FirstOrDefaultAsync();

                        var parking = new ResidenceParkingResponse
                        {
                            ParkingId = item.UnitParkingId.ToString(),
                            ResidenceId = item.ResidenceId.ToString(),
                            ParkingNumber = item.ParkingNumber,
                            ParkingName = item.ParkingName
                        };

                        // The label is prefix, floor and number joined by single spaces. For
                        // example, prefix "A", floor 3 and number 2 give "A 3 2". Free spots keep
                        // VisitorId at its default value.
                        if (unit != null)
                            parking.VisitorId = unit.UnitPrefix.ToString() + ' ' + unit.UnitFloorNumber.ToString() + ' ' + unit.UnitNumber.ToString();

                        parkingList.Add(parking);
                    }

                    obj.Items.AddRange(parkingList);
                    return await Task.FromResult(obj);
                }
                else
                {
                    // Reached only when the residence has no UnitParking rows at all.
                    obj.Error = new ErrorModel { Message = "Registro no encontrado", Code = Convert.ToInt32(HttpStatusCode.NoContent), IsOk = false };
                    return await Task.FromResult(obj);
                }
            }
            catch (Exception ex)
            {
                obj.Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false };
                return await Task.FromResult(obj);
            }
        }
    }
}
