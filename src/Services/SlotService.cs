/*
 * Implements the gRPC slot service: creating, updating, listing, reading and deleting bookable
 * slots, and working out which of a slot's working-hour ranges are still free on a given date.
 * Every handler uses the injected AppDbContext. Each handler resolves incoming string ids with
 * Guid.Parse and maps entities to and from the generated request types by hand. The create and
 * update handlers also maintain a slot's child FacilitySchedule rows. The availability check reads
 * three sources in turn: the slot, its enabled schedules for the requested weekday, and its active
 * bookings. It then removes any working-hour range that already contains a booking. Failures come
 * back inside the response's Error object with an HTTP-style numeric code, not as a failed gRPC
 * call.
 */
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.Utility.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace SOLRITRA.GrpcService.Services;

/// <summary>
/// Overrides the generated RpcSlot base handlers. No handler rethrows: each one catches exceptions
/// and turns them into a response value.
/// </summary>
public class SlotService : RpcSlot.RpcSlotBase
{
    /// <summary>
    /// Database context shared by every handler on this instance; entity changes are only written
    /// when a handler calls SaveChangesAsync.
    /// </summary>
    private readonly AppDbContext _db;
    private readonly AuthConfig _authConfig;
    public SlotService(AppDbContext db, AuthConfig authConfig)
    {
        _db = db;
        _authConfig = authConfig;
    }
    /// <summary>
    /// A comma-separated Roles list admits a caller who holds any one of the listed roles.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<SlotResponse> InsertSlot(SlotRequest request, ServerCallContext context)
    {
        // Any exception in the body, including a FormatException from Guid.Parse on a malformed
        // id, ends in the catch block below with a 500 code.
        try
        {
            // Validate Existence of the Slot
            var ifExists = await _db.Slots.FirstOrDefaultAsync(x => x.SlotName == request.SlotName);
            // Slot names must be unique, so creation only proceeds when no stored slot has exactly
            // this SlotName.
            if (ifExists == null)
            {
                Residence residence = null;
                Facility facility = null;
                // An empty id skips the lookup and leaves the link null. A non-empty id must parse
                // as a Guid. An id with no matching row makes FindAsync return null, and the slot
                // is then saved without that link.
                if (!string.IsNullOrEmpty(request.ResidenceId))
                {
                    residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
                }
                if (!string.IsNullOrEmpty(request.FacilityId))
                {
                    facility = await _db.Facilitys.FindAsync(Guid.Parse(request.FacilityId));
                }

                // Map request to Slot model (With Residence and Facility included)
                Slot model = new Slot()
                {
                    SlotId = Guid.NewGuid(),
                    SlotName = request.SlotName,
                    From = request.From,
                    To = request.To,
                    People = request.People,
                    Status = request.Status,
                    Residence = residence,
                    Facility = facility,
                    DateCreated = DateTime.Now
                };

                // Add FacilitySchedules
                foreach (var fs in request.FacilitySchedules)
                {
                    // The schedule's FacilityId falls back in order: the schedule's own id, then
                    // the slot's facility, then Guid.Empty. For example, an empty schedule
                    // FacilityId with no facility on the request gives Guid.Empty. Day is cast
                    // from its integer, so 0 becomes Sunday and 6 becomes Saturday.
                    var facilitySchedule = new FacilitySchedule
                    {
                        FacilityScheduleId = Guid.NewGuid(),
                        FacilityId = !string.IsNullOrEmpty(fs.FacilityId) ? Guid.Parse(fs.FacilityId) : facility?.FacilityId ?? Guid.Empty,
                        Day = (System.DayOfWeek)fs.Day,
                        Status = fs.Status,
                        WorkingHoursJson = fs.WorkingHoursJson
                    };
                    // Schedules are attached to the new slot's collection before the slot is
                    // added. Adding the slot then tracks the whole graph, and one SaveChangesAsync
                    // inserts the slot together with its schedules.
                    model.FacilitySchedules.Add(facilitySchedule);
                }

                // Save Changes to the Database
                _db.Slots.Add(model);
                // The single save either writes the slot and all its schedules, or throws into the
                // catch block.
                await _db.SaveChangesAsync();

                return await Task.FromResult(new SlotResponse() { IsOk = true, Response = "Espacio creado con éxito." });
            }
            else
            {
                // A duplicate name is reported with the 409 Conflict code and nothing is written.
                return await Task.FromResult(new SlotResponse()
                {
                    IsOk = false,
                    Error = new ErrorModel() { Message = "Nombre de espacio ya existe.", Code = Convert.ToInt32(HttpStatusCode.Conflict), IsOk = false }
                });
            }
        }
        catch (Exception ex)
        {
            // The message joins the outer and inner exception texts. When there is no inner
            // exception, the null-conditional yields null and only a trailing space is appended.
            return await Task.FromResult(new SlotResponse()
            {
                IsOk = false,
                Error = new ErrorModel() { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false }
            });
        }
    }

    /// <summary>
    /// Replaces the slot's scalar fields and reconciles its schedules with the list sent in the
    /// request.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<SlotResponse> UpdateSlot(SlotRequest request, ServerCallContext context)
    {
        try
        {
            // The Include is required: the reconciliation below compares the request against the
            // schedules currently stored, and without it the collection would not hold them.
            // SlotId must parse as a Guid, or the catch block answers with 500.
            var model = await _db.Slots.Include(x => x.FacilitySchedules).FirstOrDefaultAsync(x => x.SlotId == Guid.Parse(request.SlotId));
            if (model == null)
            {
                return await Task.FromResult(new SlotResponse()
                {
                    IsOk = false,
                    Error = new ErrorModel() { Message = "Registro no encontrado. Id de solicitud inválido.", Code = (int)HttpStatusCode.NotFound, IsOk = false }
                });
            }

            // Update Slot properties
            model.SlotName = request.SlotName;
            // Only name, From, To, People and Status are overwritten. The slot's residence and
            // facility links keep their stored values.
            model.From = request.From;
            model.To = request.To;
            model.People = request.People;
            model.Status = request.Status;

            // Update FacilitySchedules
            var existingScheduleIds = model.FacilitySchedules.Select(fs => fs.FacilityScheduleId).ToList();
            // Request entries that carry an id refer to schedules that already exist. Entries with
            // an empty id are treated as new ones.
            var requestScheduleIds = request.FacilitySchedules.Where(fs => !string.IsNullOrEmpty(fs.FacilityScheduleId)).Select(fs => Guid.Parse(fs.FacilityScheduleId)).ToList();

            // Remove schedules not in the request
            var schedulesToRemove = model.FacilitySchedules.Where(fs => !requestScheduleIds.Contains(fs.FacilityScheduleId)).ToList();
            // Removal runs before the add loop so that newly created schedules are never removed,
            // because their fresh ids are not in requestScheduleIds. Example: with stored A and B,
            // and a request holding A plus one entry without an id, B is removed, A is updated and
            // a new schedule is added. Removing from the tracked collection lets SaveChangesAsync
            // persist the change to the relationship.
            foreach (var schedule in schedulesToRemove)
            {
                model.FacilitySchedules.Remove(schedule);
            }

            // Update existing schedules and add new ones
            foreach (var fs in request.FacilitySchedules)
            {
                // An empty FacilityScheduleId marks a schedule to create. New schedules take the
                // slot's FacilityId, or Guid.Empty when the slot has none.
                if (string.IsNullOrEmpty(fs.FacilityScheduleId))
                {
                    // New schedule, add it
                    var newSchedule = new FacilitySchedule
                    {
                        FacilityScheduleId = Guid.NewGuid(),
                        FacilityId = model.FacilityId ?? Guid.Empty,
                        Day = (System.DayOfWeek)fs.Day,
                        Status = fs.Status,
                        WorkingHoursJson = fs.WorkingHoursJson
                    };
                    // The new schedule joins the tracked collection and is inserted by the save
                    // below.
                    model.FacilitySchedules.Add(newSchedule);
                }
                else
                {
                    // Existing schedule, update it
                    var existingSchedule = model.FacilitySchedules.FirstOrDefault(fs2 => Guid.Parse(fs.FacilityScheduleId) == fs2.FacilityScheduleId);
                    // An id that matches none of the loaded schedules is skipped silently.
                    // Existing schedules keep their FacilityId; only Day, Status and the
                    // working-hours JSON are replaced.
                    if (existingSchedule != null)
                    {
                        existingSchedule.Day = (System.DayOfWeek)fs.Day;
                        existingSchedule.Status = fs.Status;
                        existingSchedule.WorkingHoursJson = fs.WorkingHoursJson;
                    }
                }
            }

            // Save Changes to the Database
            await _db.SaveChangesAsync();

            // Reaching this point means the scalar updates, removals and additions were all saved
            // in the one call above.
            return await Task.FromResult(new SlotResponse() { IsOk = true, Response = "Espacio actualizado con éxito." });
        }
        catch (Exception ex)
        {
            return await Task.FromResult(new SlotResponse()
            {
                IsOk = false,
                Error = new ErrorModel() { Message = ex.Message + " " + ex.InnerException?.Message, Code = (int)HttpStatusCode.InternalServerError, IsOk = false }
            });
        }
    }

    /// <summary>
    /// Lists the slots that belong to both the given facility and the given residence.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
    public override async Task<SlotsList> GetAllSlotByFacilitieById(SlotFacilityLookupModel request, ServerCallContext context)
    {
        var response = new SlotsList();
        try
        {
            // Load the Slot records of the requested facility and residence
            var list = new List<SlotRequest>();
            // Both ids are parsed inside the query expression, so each must be a valid Guid
            // string. An empty or malformed value throws and is reported with the 500 code.
            var itemList = await _db.Slots
                .Include(x => x.Residence)
                .Include(x => x.Facility)
                .Where(x =>
                    x.Facility.FacilityId == Guid.Parse(request.FacilityId)
                    &&
                    x.Residence.ResidenceId == Guid.Parse(request.ResidenceId))
                .ToListAsync();
            // An empty result is answered with an Error rather than an empty list with no error.
            if (itemList.Count > 0)
            {
                // Map each slot
                foreach (var item in itemList)
                {
                    var model = new SlotRequest()
                    {
                        SlotId = item.SlotId.ToString(),
                        SlotName = item.SlotName,
                        From = item.From,
                        To = item.To,
                        People = item.People,
                        Status = item.Status

                    };
                    // Residence is reduced to its id and name for the response.
                    if (item.Residence != null)
                    {
                        model.Residence = new ResidenceRequest()
                        {
                            ResidenceId = item.Residence.ResidenceId.ToString(),
                            ResidenceName = item.Residence.ResidenceName,
                        };
                    }
                    else
                    {
                        model.Residence = null;
                    }

                    // Facility is reduced to its id and name. Schedules are not included in this
                    // listing.
                    if (item.Facility != null)
                    {
                        model.Facility = new FacilityRequest()
                        {
                            FacilityId = item.Facility.FacilityId.ToString(),
                            Name = item.Facility.Name,
                        };
                    }
                    else
                    {
                        model.Residence = null;
                    }
                    list.Add(model);
                }
                // process completion and return response
                response.Items.AddRange(list);
                // Items holds one entry per matching slot, in the order the query returned them.
                return await Task.FromResult(response);
            }
            else
            {
                // No matching slots gives the 204 code with Items left empty.
                response.Error = new ErrorModel()
                {
                    Message = "Registro no encontrado",
                    Code = Convert.ToInt32(HttpStatusCode.NoContent),
                    IsOk = false
                };
                return await Task.FromResult(response);
            }

        }
        catch (Exception ex)
        {
            response.Error = new ErrorModel()
            {
                Message = ex.Message + " " + ex.InnerException?.Message,
                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                IsOk = false
            };
            return await Task.FromResult(response);
        }
    }
    private static void LogToFile(string message)
    {
        var logDirectory = Path.Combine(Directory.GetCurrentDirectory(), "logs");
        var logFilePath = Path.Combine(logDirectory, "slot-log.txt");

        if (!Directory.Exists(logDirectory))
        {
            Directory.CreateDirectory(logDirectory);
        }
        using (var writer = new StreamWriter(logFilePath, append: true))
        {
            writer.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {message}");
        }
    }

    /// <summary>
    /// Returns the working-hour ranges of an enabled slot that have no active booking on the
    /// requested date. Each check that fails returns early with IsSlotActive false and an Error.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
    public override async Task<SlotCheckAvailabilityResponse> GetAllSlotCheckAvailability(SlotCheckAvailabilityRequest request, ServerCallContext context)
    {
        var response = new SlotCheckAvailabilityResponse();

        // Dashes in Date are turned into slashes, and the result must then match d/M/yyyy exactly.
        // One- or two-digit day and month values are accepted. A two-digit year or a trailing time
        // part fails and gets the 400 code.
        try
        {
            // Validar y parsear la fecha correctamente
            if (!DateTime.TryParseExact(request.Date.Replace('-', '/'), "d/M/yyyy",
                                        CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime requestedDate))
            {
                response.Error = new ErrorModel
                {
                    Message = "Formato de fecha inválido. Use el formato d/M/yyyy.",
                    Code = Convert.ToInt32(HttpStatusCode.BadRequest),
                    IsOk = false
                };
                return response;
            }

            // No se permiten consultas para fechas pasadas
            if (requestedDate.Date < DateTime.Now.Date)
            {
                // Only the date parts are compared, using the server's local clock, so today is
                // still accepted and only earlier days are rejected.
                response.Error = new ErrorModel
                {
                    Message = "No puedes consultar horarios para una fecha pasada.",
                    Code = Convert.ToInt32(HttpStatusCode.BadRequest),
                    IsOk = false
                };
                return response;
            }

            // Buscar el espacio en la base de datos
            var slot = await _db.Slots
                                .Include(s => s.Facility)
                                .FirstOrDefaultAsync(s => s.SlotId == Guid.Parse(request.SlotId));

            // A slot that is missing and a slot whose Status is not Enable get the same 404
            // answer.
            if (slot == null || slot.Status != StatusModel.Enable)
            {
                response.IsSlotActive = false;
                response.Error = new ErrorModel
                {
                    Message = "El área social no está disponible.",
                    Code = Convert.ToInt32(HttpStatusCode.NotFound),
                    IsOk = false
                };
                return response;
            }

            // Verificar si hay horarios habilitados para el día solicitado
            var dayOfWeek = (System.DayOfWeek)Enum.Parse(typeof(System.DayOfWeek), request.DayOfWeek.ToString());
            // Only enabled schedules of this slot for that weekday count. The SlotId is parsed
            // again inside the query.
            var facilitySchedules = await _db.FacilitySchedules
                .Where(fs => fs.Day == dayOfWeek && fs.SlotId == Guid.Parse(request.SlotId) && fs.Status == StatusModel.Enable)
                .ToListAsync();

            // A weekday with no enabled schedule means the slot is closed that day.
            if (!facilitySchedules.Any())
            {
                response.IsSlotActive = false;
                response.Error = new ErrorModel
                {
                    Message = "No hay horarios disponibles para este día.",
                    Code = Convert.ToInt32(HttpStatusCode.NoContent), // No active slots found for selected day
                    IsOk = false
                };
                return response;
            }

            // Combinar todos los rangos de horarios de las facilidades activas
            var allWorkingHours = new List<WorkingHour>();
            // Every enabled schedule for the day contributes its ranges. Overlapping or repeated
            // ranges are kept as they are, so one range can appear more than once in the result.
            foreach (var schedule in facilitySchedules)
            {
                if (!string.IsNullOrEmpty(schedule.WorkingHoursJson))
                {
                    // WorkingHoursJson must hold a JSON array of WorkingHour objects. Malformed
                    // JSON throws and gets the 500 code, while a JSON null or an empty array
                    // contributes nothing.
                    var workingHours = Newtonsoft.Json.JsonConvert.DeserializeObject<List<WorkingHour>>(schedule.WorkingHoursJson);
                    // Asegurarse de que se añaden incluso si solo hay un horario
                    if (workingHours != null && workingHours.Any())
                    {
                        allWorkingHours.AddRange(workingHours);
                    }
                }
            }

            // Enabled schedules can still yield no ranges when their JSON is empty, so this gives
            // the same 204 answer.
            if (!allWorkingHours.Any())
            {
                response.IsSlotActive = false;
                response.Error = new ErrorModel
                {
                    Message = "No hay horarios disponibles para este día.",
                    Code = Convert.ToInt32(HttpStatusCode.NoContent), // No active slots found for the date
                    IsOk = false
                };
                return response;
            }

            string dateString = request.Date.ToString().Replace("-", "/");
            // Obtener reservas existentes para la fecha solicitada, filtrando solo reservas activas
            var bookings = await _db.FacilityBookings
                               .Where(fb => fb.Status == StatusModel.Enable && fb.SlotId == slot.SlotId)
                               .ToListAsync();

            // Filtrar los rangos de tiempo disponibles
            var availableTimes = allWorkingHours
                .Where(wh =>
                {
                    // A range whose StartTime or EndTime does not parse as a TimeSpan, for example
                    // "09:00" parsing as nine hours, is dropped from the result rather than
                    // reported.
                    if (!TimeSpan.TryParse(wh.StartTime, out TimeSpan startTime) ||
                        !TimeSpan.TryParse(wh.EndTime, out TimeSpan endTime))
                        return false;

                    // Bookings were loaded for every date of this slot, because their Date is
                    // stored as text that the database query cannot compare. Each booking is
                    // parsed here, and a range is kept only when no booking on the requested date
                    // falls inside it.
                    return !bookings.Any(b =>
                    {
                        // A booking Date that does not match d/M/yyyy HH:mm:ss, or that falls on a
                        // different day, never blocks a range.
                        if (!DateTime.TryParseExact(b.Date, "d/M/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime bookingDate) || bookingDate.Date != requestedDate.Date)
                            return false;

                        // The start is inclusive and the end exclusive. For range 09:00 to 10:00,
                        // a booking at 09:30 removes it, while a booking at 10:00 leaves it
                        // available. Only a booking's start time is checked, not how long it
                        // lasts.
                        TimeSpan bookingTime = bookingDate.TimeOfDay;

                        // Verifica si la hora de la reserva cae dentro del rango
                        return bookingTime >= startTime && bookingTime < endTime;
                    });
                })
                .Select(wh => new TimeSlot
                {
                    StartTime = wh.StartTime,
                    EndTime = wh.EndTime
                })
                .ToList();

            // All ranges being booked or unparseable gives the same 204 answer as a closed day.
            if (!availableTimes.Any())
            {
                // Set error field for these responses
                response.IsSlotActive = false;
                response.Error = new ErrorModel
                {
                    Message = "No hay horarios disponibles para este día.",
                    Code = Convert.ToInt32(HttpStatusCode.NoContent), // No available slots
                    IsOk = false
                };
                return response;
            }

            // Agregar los horarios disponibles a la respuesta
            response.IsSlotActive = true;
            // Ranges keep their original StartTime and EndTime strings, in schedule order and then
            // JSON order.
            response.AvailableTimes.AddRange(availableTimes);

            return response;
        }
        catch (Exception ex)
        {
            // Agregar mensaje de error en el objeto de respuesta
            response.Error = new ErrorModel
            {
                Message = ex.Message + " " + ex.InnerException?.Message,
                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                IsOk = false
            };

            return response;
        }
    }

    /// <summary>
    /// Returns one slot with its residence, facility and schedules. A failure comes back inside the
    /// returned SlotRequest's Error field.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<SlotRequest> GetSlotById(SlotLookupModel request, ServerCallContext context)
    {
        // The projection loads the slot, both navigations and the schedules in one query, ordered
        // by Day so the numeric order runs from Sunday to Saturday. SlotId must parse as a Guid,
        // or the catch block answers with 500.
        try
        {
            // Query the database
            var record = await _db.Slots
                .Where(x => x.SlotId == Guid.Parse(request.SlotId))
                .Select(x => new
                {
                    Slot = x,
                    Residence = x.Residence,
                    Facility = x.Facility,
                    FacilitySchedules = x.FacilitySchedules.OrderBy(fs => fs.Day).ToList()
                })
                .FirstOrDefaultAsync();

            if (record != null)
            {
                // Mapeamos el registro obtenido de la db al request
                var model = new SlotRequest()
                {
                    SlotId = record.Slot.SlotId.ToString(),
                    SlotName = record.Slot.SlotName,
                    From = record.Slot.From,
                    To = record.Slot.To,
                    People = record.Slot.People,
                    Status = record.Slot.Status,

                };
                // A missing residence leaves the Residence field unset instead of sending an empty
                // object.
                if (record.Residence != null)
                {
                    model.Residence = new ResidenceRequest()
                    {
                        ResidenceId = record.Residence.ResidenceId.ToString(),
                        ResidenceName = record.Residence.ResidenceName
                    };
                }
                else
                {
                    model.Residence = null;
                }

                // When a facility exists, its id is sent both inside Facility and in the top-level
                // FacilityId field.
                if (record.Facility != null)
                {
                    model.Facility = new FacilityRequest()
                    {
                        FacilityId = record.Facility.FacilityId.ToString(),
                        Name = record.Facility.Name
                    };
                    model.FacilityId = record.Facility.FacilityId.ToString();
                }
                else
                {
                    model.Facility = null;
                }
                // Each schedule keeps its own FacilityId, which may be Guid.Empty when one was
                // stored that way at creation.
                var facilitySchedules = record.FacilitySchedules.Select(fs => new FacilityScheduleRequest
                {
                    FacilityScheduleId = fs.FacilityScheduleId.ToString(),
                    FacilityId = fs.FacilityId.ToString(),
                    Day = (DayOfWeek)fs.Day,
                    Status = fs.Status,
                    WorkingHoursJson = fs.WorkingHoursJson
                });
                // The schedules keep the Day order produced by the query.
                model.FacilitySchedules.AddRange(facilitySchedules);
                return await Task.FromResult(model);
            }
            else
            {
                // Error message
                var model = new SlotRequest()
                {
                    Error = new ErrorModel()
                    {
                        Message = "Registro no encontrado. Id de solicitud inválido.",
                        Code = (int)HttpStatusCode.NotFound,
                        IsOk = false
                    }
                };
                // An unknown id gives a SlotRequest that holds only the 404 Error; all other
                // fields keep their defaults.
                return await Task.FromResult(model);
            }

        }
        catch (Exception ex)
        {
            var model = new SlotRequest()
            {
                Error = new ErrorModel()
                {
                    Message = ex.Message + " " + ex.InnerException?.Message,
                    Code = (int)HttpStatusCode.InternalServerError,
                    IsOk = false
                }
            };
            return await Task.FromResult(model);
        }

    }

    /// <summary>
    /// Lists every slot of one residence. Unlike the other handlers, this one also admits the
    /// Technician role.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User,Technician")]
    public override async Task<SlotsList> GetAllSlots(ResSlotLookupModel request, ServerCallContext context)
    {
        var response = new SlotsList();
        try
        {
            // Load all Slot records of the requested residence
            var list = new List<SlotRequest>();
            Residence residence = new Residence();
            // ResidenceId must be a parseable Guid, or Guid.Parse throws into the catch block. If
            // the id matches no row, FindAsync returns null and the filter below compares each
            // slot's Residence against null.
            if (request.ResidenceId != null)
            {
                residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId));
            }

            // The entity comparison in this filter is translated by Entity Framework into a
            // comparison of residence keys.
            var itemList = await _db.Slots
                .Include(x => x.Residence)
                .Include(x => x.Facility)
                .Where(r => r.Residence == residence)
                .ToListAsync();
            // As in the facility listing, an empty result is reported with an Error instead of an
            // empty success.
            if (itemList.Count > 0)
            {
                // Map each slot
                foreach (var item in itemList)
                {
                    var model = new SlotRequest()
                    {
                        SlotId = item.SlotId.ToString(),
                        SlotName = item.SlotName,
                        From = item.From,
                        To = item.To,
                        People = item.People,
                        Status = item.Status

                    };
                    if (item.Residence != null)
                    {
                        model.Residence = new ResidenceRequest()
                        {
                            ResidenceId = item.Residence.ResidenceId.ToString(),
                            ResidenceName = item.Residence.ResidenceName,
                        };
                    }
                    else
                    {
                        model.Residence = null;
                    }

                    if (item.Facility != null)
                    {
                        model.Facility = new FacilityRequest()
                        {
                            FacilityId = item.Facility.FacilityId.ToString(),
                            Name = item.Facility.Name,
                        };
                    }
                    else
                    {
                        model.Facility = null;
                    }
                    list.Add(model);
                }
                // process completion and return response
                response.Items.AddRange(list);
                return await Task.FromResult(response);
            }
            else
            {
                // The 204 code with no items means the residence has no slots.
                response.Error = new ErrorModel()
                {
                    Message = "Registro no encontrado",
                    Code = Convert.ToInt32(HttpStatusCode.NoContent),
                    IsOk = false
                };
                return await Task.FromResult(response);
            }

        }
        catch (Exception ex)
        {
            response.Error = new ErrorModel()
            {
                Message = ex.Message + " " + ex.InnerException?.Message,
                Code = Convert.ToInt32(HttpStatusCode.InternalServerError),
                IsOk = false
            };
            return await Task.FromResult(response);
        }
    }

    /// <summary>
    /// Deletes a slot by id after confirming that it exists.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
    public override async Task<SlotResponse> DeleteSlot(SlotLookupModel request, ServerCallContext context)
    {
        try
        {
            // Validate if exist request on the database
            var ifExists = await _db.Slots.Where(x => x.SlotId == Guid.Parse(request.SlotId)).FirstOrDefaultAsync();
            // An unknown id gives the 404 code without touching the database. A malformed id
            // throws and gets the 500 code instead.
            if (ifExists == null) return await Task.FromResult(new SlotResponse()
            {
                IsOk = false,
                Error = new ErrorModel() { Message = "Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
            });

            // Remove the Slot and save changes to the Database
            _db.Slots.Remove(ifExists);
            // What happens to the slot's schedules and bookings follows the database's configured
            // relationship rules. An exception raised here, such as a constraint failure, is
            // reported with the 500 code.
            await _db.SaveChangesAsync();

            return await Task.FromResult(new SlotResponse() { IsOk = true, Response = "Espacio eliminado con éxito." });
        }
        catch (Exception ex)
        {
            return await Task.FromResult(new SlotResponse()
            {
                IsOk = false,
                Error = new ErrorModel() { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false }
            });
        }
    }
}
