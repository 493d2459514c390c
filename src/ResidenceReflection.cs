/*
 * Builds, once per process, the protobuf reflection descriptor for the residence messages: the
 * static constructor joins an embedded base64 text, decodes it into serialized descriptor bytes
 * and hands them to FileDescriptor.FromGeneratedCode together with two dependency descriptors and
 * a table of the generated message classes. The static Descriptor property exposes the result, and
 * each message class reaches its own MessageDescriptor through it by position, as
 * ResidencesParkingList does with MessageTypes[0]. Nothing here is mutable after initialization,
 * so every reader sees the same descriptor instance.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SOLRITRA.GrpcService {
  #region Messages

    /// <summary>Holder for reflection information generated from Protos/residence.proto</summary>
    public static class ResidenceReflection {

      #region Descriptor
      /// <summary>File descriptor for Protos/residence.proto</summary>
      public static pbr::FileDescriptor Descriptor {
        // The getter relies on the static constructor having already run, which the CLR guarantees
        // before any static member is accessed; if that constructor threw, every access here
        // raises TypeInitializationException instead of returning null.
        get { return descriptor; }
      }
      /// <summary>
      /// Assigned exactly once, in the static constructor, and never written afterwards, so it is
      /// effectively read-only shared state for all message classes that look up their descriptors
      /// through this class.
      /// </summary>
      private static pbr::FileDescriptor descriptor;

      /// <summary>
      /// Runs lazily on first use of any static member of this class, and the CLR serializes that
      /// run across threads, so concurrent first calls from several message classes still produce a
      /// single descriptor without explicit locking.
      /// </summary>
      static ResidenceReflection() {
        // The chunks are concatenated before decoding because base64 must be decoded as one
        // continuous text; a malformed or truncated chunk would make FromBase64String throw
        // FormatException during type initialization.
        byte[] descriptorData = global::System.Convert.FromBase64String(
            string.Concat(
              "ChZQcm90b3MvcmVzaWRlbmNlLnByb3RvEglyZXNpZGVuY2UaFFByb3Rvcy91",
              "dGlsaXR5LnByb3RvGh5nb29nbGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8i",
              "bwoVUmVzaWRlbmNlc1BhcmtpbmdMaXN0EjIKBUl0ZW1zGAEgAygLMiMucmVz",
              "aWRlbmNlLlJlc2lkZW5jZVBhcmtpbmdSZXNwb25zZRIiCgVFcnJvchgCIAEo",
              "CzITLnV0aWxpdHkuRXJyb3JNb2RlbCK0AQoYUmVzaWRlbmNlUGFya2luZ1Jl",
              "c3BvbnNlEhEKCVBhcmtpbmdJZBgBIAEoCRITCgtSZXNpZGVuY2VJZBgCIAEo",
              "CRIVCg1QYXJraW5nTnVtYmVyGAMgASgFEhMKC1BhcmtpbmdOYW1lGAQgASgJ",
              "EhEKCVZpc2l0b3JJZBgFIAEoCRIXCg9DaGVja0luRGF0ZVRpbWUYBiABKAkS",
              "GAoQQ2hlY2tPdXREYXRlVGltZRgHIAEoCSJXChFSZXNpZGVuY2VSZXNwb25z",
              "ZRIQCghSZXNwb25zZRgBIAEoCRIMCgRJc09rGAIgASgIEiIKBUVycm9yGAMg",
              "ASgLMhMudXRpbGl0eS5FcnJvck1vZGVsIisKFFJlc2lkZW5jZUxvb2t1cE1v",
              "ZGVsEhMKC1Jlc2lkZW5jZUlkGAEgASgJIjEKF1Jlc2lkZW5jZURvY0xvb2tV",
              "cE1vZGVsEhYKDlJlc2lkZW5jZURvY0lkGAEgASgJIs0HChBSZXNpZGVuY2VS",
              "ZXF1ZXN0EhMKC1Jlc2lkZW5jZUlkGAEgASgJEhUKDVJlc2lkZW5jZU5hbWUY",
              "AiABKAkSNgoLUGhvbmVOdW1iZXIYAyABKAsyHC5nb29nbGUucHJvdG9idWYu",
              "U3RyaW5nVmFsdWVIAIgBARI3CgxPZmZpY2VOdW1iZXIYBCABKAsyHC5nb29n",
              "bGUucHJvdG9idWYuU3RyaW5nVmFsdWVIAYgBARIUCgxFbWFpbEFkZHJlc3MY",
              "BSABKAkSEAoIQWRkcmVzczEYBiABKAkSMwoIQWRkcmVzczIYByABKAsyHC5n",
              "b29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWVIAogBARIMCgRDaXR5GAggASgJ",
              "Eg0KBVN0YXRlGAkgASgJEg8KB1ppcENvZGUYCiABKAUSDwoHQ291bnRyeRgL",
              "IAEoCRI2CgtEZXNjcmlwdGlvbhgMIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5T",
              "dHJpbmdWYWx1ZUgDiAEBEiQKBlN0YXR1cxgNIAEoDjIULnV0aWxpdHkuU3Rh",
              "dHVzTW9kZWwSEgoFUHJpY2UYDiABKAFIBIgBARITCgtEYXRlQ3JlYXRlZBgP",
              "IAEoCRIUCgxEYXRlTW9kaWZpZWQYECABKAkSMwoNUmVzaWRlbmNlRG9jcxgR",
              "IAMoCzIcLnJlc2lkZW5jZS5SZXNpZGVuY2VEb2NNb2RlbBIQCghGaWxlVHlw",
              "ZRgSIAEoCRIQCghGaWxlTmFtZRgTIAEoCRIyCg1SZXNpZGVuY2VUeXBlGBQg",
              "ASgOMhsudXRpbGl0eS5SZXNpZGVuY2VUeXBlTW9kZWwSIgoFRXJyb3IYFSAB",
              "KAsyEy51dGlsaXR5LkVycm9yTW9kZWwSFAoMTWFuYWdlbWVudElkGBYgASgJ",
              "EhYKDk1hbmFnZW1lbnROYW1lGBcgASgJEisKC1Jlc0ZhY2lsaXR5GBggAygL",
              "MhYucmVzaWRlbmNlLlJlc0ZhY2lsaXR5EisKC1Jlc0J1aWxkaW5nGBkgAygL",
              "MhYucmVzaWRlbmNlLlJlc0J1aWxkaW5nEhkKEVN1YnNjcmlwdGlvblN0YXJ0",
              "GBogASgJEhcKD1N1YnNjcmlwdGlvbkVuZBgbIAEoCRIWCg5WaXNpdG9yUGFy",
              "a2luZxgcIAEoBRIWCg5SZXNpZGVuY2Vjb3VudBgdIAEoBUIOCgxfUGhvbmVO",
              "dW1iZXJCDwoNX09mZmljZU51bWJlckILCglfQWRkcmVzczJCDgoMX0Rlc2Ny",
              "aXB0aW9uQggKBl9QcmljZSI3CgtSZXNGYWNpbGl0eRISCgpGYWNpbGl0eUlk",
              "GAEgASgJEhQKDEZhY2lsaXR5TmFtZRgCIAEoCSKpAgoLUmVzQnVpbGRpbmcS",
              "EgoKQnVpbGRpbmdJZBgBIAEoCRIUCgxCdWlsZGluZ05hbWUYAiABKAkSFgoO",
              "QnVpbGRpbmdQcmVmaXgYAyABKAkSEgoKVG90YWxGbG9vchgEIAEoBRIUCgxV",
              "bml0UGVyRmxvb3IYBSABKAUSNgoLRGVzY3JpcHRpb24YBiABKAsyHC5nb29n",
              "bGUucHJvdG9idWYuU3RyaW5nVmFsdWVIAIgBARIkCgZTdGF0dXMYByABKA4y",
              "FC51dGlsaXR5LlN0YXR1c01vZGVsEhMKC0RhdGVDcmVhdGVkGAggASgJEhQK",
              "DERhdGVNb2RpZmllZBgJIAEoCRIVCg1Jc1VuaXRDcmVhdGVkGAogASgIQg4K",
              "DF9EZXNjcmlwdGlvbiKxAQoRUmVzaWRlbmNlRG9jTW9kZWwSFgoOUmVzaWRl",
              "bmNlRG9jSWQYASABKAkSDAoERmlsZRgCIAEoDBIQCghGaWxlVHlwZRgDIAEo",
              "CRIQCghGaWxlTmFtZRgEIAEoCRIuCglSZXNpZGVuY2UYBSABKAsyGy5yZXNp",
              "ZGVuY2UuUmVzaWRlbmNlUmVxdWVzdBIiCgVFcnJvchgGIAEoCzITLnV0aWxp",
              "dHkuRXJyb3JNb2RlbCJgCg5SZXNpZGVuY2VzTGlzdBIqCgVJdGVtcxgBIAMo",
              "CzIbLnJlc2lkZW5jZS5SZXNpZGVuY2VSZXF1ZXN0EiIKBUVycm9yGAIgASgL",
              "MhMudXRpbGl0eS5FcnJvck1vZGVsMqgGCgxScGNSZXNpZGVuY2USTAoPSW5z",
              "ZXJ0UmVzaWRlbmNlEhsucmVzaWRlbmNlLlJlc2lkZW5jZVJlcXVlc3QaHC5y",
              "ZXNpZGVuY2UuUmVzaWRlbmNlUmVzcG9uc2USTAoPVXBkYXRlUmVzaWRlbmNl",
              "EhsucmVzaWRlbmNlLlJlc2lkZW5jZVJlcXVlc3QaHC5yZXNpZGVuY2UuUmVz",
              "aWRlbmNlUmVzcG9uc2USUAoPRGVsZXRlUmVzaWRlbmNlEh8ucmVzaWRlbmNl",
              "LlJlc2lkZW5jZUxvb2t1cE1vZGVsGhwucmVzaWRlbmNlLlJlc2lkZW5jZVJl",
              "c3BvbnNlElAKEEdldFJlc2lkZW5jZUJ5SWQSHy5yZXNpZGVuY2UuUmVzaWRl",
              "bmNlTG9va3VwTW9kZWwaGy5yZXNpZGVuY2UuUmVzaWRlbmNlUmVxdWVzdBI9",
              "ChBHZXRBbGxSZXNpZGVuY2VzEg4udXRpbGl0eS5FbXB0eRoZLnJlc2lkZW5j",
              "ZS5SZXNpZGVuY2VzTGlzdBJXChNHZXRSZXNpZGVuY2VEb2NCeUlkEiIucmVz",
              "aWRlbmNlLlJlc2lkZW5jZURvY0xvb2tVcE1vZGVsGhwucmVzaWRlbmNlLlJl",
              "c2lkZW5jZURvY01vZGVsEmkKJEdldFJlc2lkZW5jZUF2YWlsYWJsZVBhcmtp",
              "bmdMaXN0QnlJZBIfLnJlc2lkZW5jZS5SZXNpZGVuY2VMb29rdXBNb2RlbBog",
              "LnJlc2lkZW5jZS5SZXNpZGVuY2VzUGFya2luZ0xpc3QSYwoeR2V0UmVzaWRl",
              "bmNlQWxsUGFya2luZ0xpc3RCeUlkEh8ucmVzaWRlbmNlLlJlc2lkZW5jZUxv",
              "b2t1cE1vZGVsGiAucmVzaWRlbmNlLlJlc2lkZW5jZXNQYXJraW5nTGlzdBJw",
              "CitHZXRSZXNpZGVuY2VBdmFpbGFibGVQYXJraW5nTGlzdEZvcnVzZXJCeUlk",
              "Eh8ucmVzaWRlbmNlLlJlc2lkZW5jZUxvb2t1cE1vZGVsGiAucmVzaWRlbmNl",
              "LlJlc2lkZW5jZXNQYXJraW5nTGlzdEISqgIPUk1TLkdycGNTZXJ2aWNlYgZw",
              "cm90bzM="));
        // FromGeneratedCode parses the bytes and cross-links them with the listed dependencies;
        // touching UtilityReflection.Descriptor and WrappersReflection.Descriptor here forces
        // their own static constructors to run first, so referenced types such as ErrorModel and
        // the StringValue wrappers resolve. The outer GeneratedClrTypeInfo passes null for the
        // type and parser because it describes the file, not a message; its array must list
        // message classes in the same order as the messages in the serialized data, since classes
        // fetch their descriptor by index, for example ResidencesParkingList at index 0, and
        // swapping two entries would bind each class to the other's fields. In each entry the
        // first name array gives property names in field order, and the second, present only for
        // ResidenceRequest and ResBuilding, gives the oneof names the descriptor holds for that
        // message, five for ResidenceRequest and one for ResBuilding.
        descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
            new pbr::FileDescriptor[] { global::SOLRITRA.GrpcService.UtilityReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
            new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ResidencesParkingList), global::SOLRITRA.GrpcService.ResidencesParkingList.Parser, new[]{ "Items", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ResidenceParkingResponse), global::SOLRITRA.GrpcService.ResidenceParkingResponse.Parser, new[]{ "ParkingId", "ResidenceId", "ParkingNumber", "ParkingName", "VisitorId", "CheckInDateTime", "CheckOutDateTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ResidenceResponse), global::SOLRITRA.GrpcService.ResidenceResponse.Parser, new[]{ "Response", "IsOk", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ResidenceLookupModel), global::SOLRITRA.GrpcService.ResidenceLookupModel.Parser, new[]{ "ResidenceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ResidenceDocLookUpModel), global::SOLRITRA.GrpcService.ResidenceDocLookUpModel.Parser, new[]{ "ResidenceDocId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ResidenceRequest), global::SOLRITRA.GrpcService.ResidenceRequest.Parser, new[]{ "ResidenceId", "ResidenceName", "PhoneNumber", "OfficeNumber", "EmailAddress", "Address1", "Address2", "City", "State", "ZipCode", "Country", "Description", "Status", "Price", "DateCreated", "DateModified", "ResidenceDocs", "FileType", "FileName", "ResidenceType", "Error", "ManagementId", "ManagementName", "ResFacility", "ResBuilding", "SubscriptionStart", "SubscriptionEnd", "VisitorParking", "Residencecount" }, new[]{ "PhoneNumber", "OfficeNumber", "Address2", "Description", "Price" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ResFacility), global::SOLRITRA.GrpcService.ResFacility.Parser, new[]{ "FacilityId", "FacilityName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ResBuilding), global::SOLRITRA.GrpcService.ResBuilding.Parser, new[]{ "BuildingId", "BuildingName", "BuildingPrefix", "TotalFloor", "UnitPerFloor", "Description", "Status", "DateCreated", "DateModified", "IsUnitCreated" }, new[]{ "Description" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ResidenceDocModel), global::SOLRITRA.GrpcService.ResidenceDocModel.Parser, new[]{ "ResidenceDocId", "File", "FileType", "FileName", "Residence", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ResidencesList), global::SOLRITRA.GrpcService.ResidencesList.Parser, new[]{ "Items", "Error" }, null, null, null, null)
          }));
      }
      #endregion

    }
  #endregion
}

#endregion Designer generated code
