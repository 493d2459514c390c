/*
 * Defines the four enum types that UnitRequest carries as its role, furnish type, unit type and
 * status fields. In each enum, 0 is an empty-description member, and UnitRequest treats it as
 * unset and leaves it out of its binary encoding. The JsonStringEnumConverter attribute makes
 * System.Text.Json write the member name instead of the number. The Description attributes hold
 * separate uppercase labels that are not used by that converter.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel;
using Microsoft.EntityFrameworkCore;
using SOLRITRA.Utility.Models;

namespace SOLRITRA.GrpcService
{
    /// <summary>
    /// Members are encoded by their numbers inside UnitRequest, so renumbering a member changes how
    /// existing encoded messages decode. New members need new numbers.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum UnitRoleModel
    {
        [Description("")]
        Urnull = 0,
        [Description("PRIMARYLIFE")]
        Urprimarylife=1,
        [Description("SECONDARYLIFE")]
        Ursecondarylife = 2,
        [Description("PRIMARYCOMMERCIAL")]
        Urprimarycommercial = 3,
        [Description("SECONDARYCOMMERCIAL")]
        Ursecondarycommercial = 4,
        // UnitService: a unit's owner (UnitRole) and a tenant request (UnitTenantRole).
        Owner = 5,
        Tenant = 6
    }
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum UnitFurnishTypeModel
    {
        [Description("")]
        Uftnull = 0,
        [Description("NONE")]
        Uftnone = 1,
        [Description("SEMIFURNISH")]
        Uftsemi = 2,
        [Description("FULLFURNISH")]
        Uftfull = 3
    }
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum UnitTypeModel
    {
        [Description("")]
        Utnull = 0,
        [Description("OFFICE")]
        Utoffice = 1,
        [Description("SINGLEROOM")]
        Utroom = 2,
        [Description("CARPARK")]
        Utcarpark=3,
        [Description("APARTMENT")]
        Utapartment = 4,
        [Description("STUDIO")]
        Utstudio = 5,
        [Description("DUPLEX")]
        Utduplex = 6,
        [Description("SHOP")]
        Utshop = 7,
        [Description("WAREHOUSE")]
        Utwarehouse = 8,
        [Description("MINERALWATERPLANT")]
        Utmineralwater = 9
    }
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum UnitStatusModel
    {
        [Description("")]
        Usnull = 0,
        [Description("AVAILABLE")]
        Usavailable = 1,
        [Description("PARTIAL")]
        Uspartial = 2,
        [Description("RENTED")]
        Usrented = 3,
        [Description("SOLD")]
        Ussold = 4,
        [Description("OTHERS")]
        Usother = 5,
        [Description("USERDELETED")]
        UserDeleted = 6
    }
}
