/*
 * Builds the protobuf file descriptor for Protos/technician.proto once per process and exposes it
 * through Descriptor. The static constructor decodes an embedded base64 serialized descriptor and
 * resolves it against two dependency descriptors, the one from UtilityReflection and the
 * well-known wrappers one. It then registers, for each of seven message classes, its CLR type, its
 * parser and its property names. The descriptor is assigned only inside the static constructor, so
 * every reader sees the same fully built instance.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace  SOLRITRA.GrpcService {

  /// <summary>Holder for reflection information generated from Protos/technician.proto</summary>
  public static class TechnicianReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/technician.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The runtime runs the static constructor before the first access to any static member, so
      // this getter never returns the field unassigned unless that constructor threw.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, by the static constructor, and never written anywhere else in this
    /// class.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static TechnicianReflection() {
      // The string chunks are concatenated into one base64 text before decoding. If a chunk is
      // altered into invalid base64, FromBase64String throws FormatException inside the type
      // initializer, and every later access to this class then throws TypeInitializationException.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChdQcm90b3MvdGVjaG5pY2lhbi5wcm90bxIKdGVjaG5pY2lhbhoUUHJvdG9z",
            "L3V0aWxpdHkucHJvdG8aHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVycy5wcm90",
            "byJYChJUZWNobmljaWFuUmVzcG9uc2USEAoIUmVzcG9uc2UYASABKAkSDAoE",
            "SXNPaxgCIAEoCBIiCgVFcnJvchgDIAEoCzITLnV0aWxpdHkuRXJyb3JNb2Rl",
            "bCLYAwoRVGVjaG5pY2lhblJlcXVlc3QSFAoMVGVjaG5pY2lhbklkGAEgASgJ",
            "EhgKEFRlY2huaWNpYW5Vc2VySWQYAiABKAkSFAoMTWFuYWdlbWVudElkGAMg",
            "ASgJEhAKCEpvYlRpdGxlGAQgASgJEjYKC0Rlc2NyaXB0aW9uGAUgASgLMhwu",
            "Z29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlSACIAQESJAoGU3RhdHVzGAYg",
            "ASgOMhQudXRpbGl0eS5TdGF0dXNNb2RlbBITCgtEYXRlQ3JlYXRlZBgHIAEo",
            "CRIUCgxEYXRlTW9kaWZpZWQYCCABKAkSIgoFRXJyb3IYCSABKAsyEy51dGls",
            "aXR5LkVycm9yTW9kZWwSFgoOVGVjaG5pY2lhbk5hbWUYCiABKAkSLAoKUHJp",
            "b3JpdGllcxgLIAEoDjIYLnV0aWxpdHkuUHJpb3JpdGllc01vZGVsEg0KBVBy",
            "b29mGAwgASgMEjcKDlRlY2huaWNpYW5Eb2NzGA0gAygLMh8udGVjaG5pY2lh",
            "bi5UZWNobmljaWFuRG9jc01vZGVsEg4KBlJlbWFyaxgOIAEoCRIQCghpc1Zp",
            "ZXdlZBgPIAEoCEIOCgxfRGVzY3JpcHRpb24iLQoVVGVjaG5pY2lhbkxvb2t1",
            "cE1vZGVsEhQKDFRlY2huaWNpYW5JZBgBIAEoCSJjCg9UZWNobmljaWFuc0xp",
            "c3QSLAoFSXRlbXMYASADKAsyHS50ZWNobmljaWFuLlRlY2huaWNpYW5SZXF1",
            "ZXN0EiIKBUVycm9yGAIgASgLMhMudXRpbGl0eS5FcnJvck1vZGVsIrcBChNU",
            "ZWNobmljaWFuRG9jc01vZGVsEhcKD1RlY2huaWNpYW5Eb2NJZBgBIAEoCRIM",
            "CgRGaWxlGAIgASgMEhAKCEZpbGVUeXBlGAMgASgJEhAKCEZpbGVOYW1lGAQg",
            "ASgJEjEKClRlY2huaWNpYW4YBSABKAsyHS50ZWNobmljaWFuLlRlY2huaWNp",
            "YW5SZXF1ZXN0EiIKBUVycm9yGAYgASgLMhMudXRpbGl0eS5FcnJvck1vZGVs",
            "Ii4KFlRlY2huaWNpYW5JbWFnZVJlcXVlc3QSFAoMVGVjaG5pY2lhbklkGAEg",
            "ASgJImoKF1RlY2huaWNpYW5JbWFnZVJlc3BvbnNlEgwKBEZpbGUYASABKAwS",
            "DAoESXNPaxgCIAEoCBIPCgdNZXNzYWdlGAMgASgJEiIKBUVycm9yGAQgASgL",
            "MhMudXRpbGl0eS5FcnJvck1vZGVsMvQJCg1ScGNUZWNobmljaWFuElEKEElu",
            "c2VydFRlY2huaWNpYW4SHS50ZWNobmljaWFuLlRlY2huaWNpYW5SZXF1ZXN0",
            "Gh4udGVjaG5pY2lhbi5UZWNobmljaWFuUmVzcG9uc2USUQoQVXBkYXRlVGVj",
            "aG5pY2lhbhIdLnRlY2huaWNpYW4uVGVjaG5pY2lhblJlcXVlc3QaHi50ZWNo",
            "bmljaWFuLlRlY2huaWNpYW5SZXNwb25zZRJVChBEZWxldGVUZWNobmljaWFu",
            "EiEudGVjaG5pY2lhbi5UZWNobmljaWFuTG9va3VwTW9kZWwaHi50ZWNobmlj",
            "aWFuLlRlY2huaWNpYW5SZXNwb25zZRJVChFHZXRUZWNobmljaWFuQnlJZBIh",
            "LnRlY2huaWNpYW4uVGVjaG5pY2lhbkxvb2t1cE1vZGVsGh0udGVjaG5pY2lh",
            "bi5UZWNobmljaWFuUmVxdWVzdBJAChFHZXRBbGxUZWNobmljaWFucxIOLnV0",
            "aWxpdHkuRW1wdHkaGy50ZWNobmljaWFuLlRlY2huaWNpYW5zTGlzdBJXChZT",
            "dGF0dXNVcGRhdGVUZWNobmljaWFuEh0udGVjaG5pY2lhbi5UZWNobmljaWFu",
            "UmVxdWVzdBoeLnRlY2huaWNpYW4uVGVjaG5pY2lhblJlc3BvbnNlEloKGEdl",
            "dFBlbmRpbmdUZWNobmljaWFuQnlJZBIhLnRlY2huaWNpYW4uVGVjaG5pY2lh",
            "bkxvb2t1cE1vZGVsGhsudGVjaG5pY2lhbi5UZWNobmljaWFuc0xpc3QSWQoX",
            "R2V0QWN0aXZlVGVjaG5pY2lhbkJ5SWQSIS50ZWNobmljaWFuLlRlY2huaWNp",
            "YW5Mb29rdXBNb2RlbBobLnRlY2huaWNpYW4uVGVjaG5pY2lhbnNMaXN0ElsK",
            "GUdldENvbXBsZXRlVGVjaG5pY2lhbkJ5SWQSIS50ZWNobmljaWFuLlRlY2hu",
            "aWNpYW5Mb29rdXBNb2RlbBobLnRlY2huaWNpYW4uVGVjaG5pY2lhbnNMaXN0",
            "ElgKElZpZXdUZWNobmljaWFuQnlJZBIhLnRlY2huaWNpYW4uVGVjaG5pY2lh",
            "bkxvb2t1cE1vZGVsGh8udGVjaG5pY2lhbi5UZWNobmljaWFuRG9jc01vZGVs",
            "El0KGERlbGV0ZVRlY2huaWNpYW5Eb2N1bWVudBIhLnRlY2huaWNpYW4uVGVj",
            "aG5pY2lhbkxvb2t1cE1vZGVsGh4udGVjaG5pY2lhbi5UZWNobmljaWFuUmVz",
            "cG9uc2USVQoXR2V0QWxsVGVjaG5pY2lhbnNGaWx0ZXISHS50ZWNobmljaWFu",
            "LlRlY2huaWNpYW5SZXF1ZXN0GhsudGVjaG5pY2lhbi5UZWNobmljaWFuc0xp",
            "c3QSaAodR2V0VGVjaG5pY2lhbkltYWdlQnlBY2NvdW50SWQSIi50ZWNobmlj",
            "aWFuLlRlY2huaWNpYW5JbWFnZVJlcXVlc3QaIy50ZWNobmljaWFuLlRlY2hu",
            "aWNpYW5JbWFnZVJlc3BvbnNlEmYKG0dldFRlY2huaWNpYW5Eb2NCeUFjY291",
            "bnRJZBIiLnRlY2huaWNpYW4uVGVjaG5pY2lhbkltYWdlUmVxdWVzdBojLnRl",
            "Y2huaWNpYW4uVGVjaG5pY2lhbkltYWdlUmVzcG9uc2VCEqoCD1JNUy5HcnBj",
            "U2VydmljZWIGcHJvdG8z"));
      // The dependency array names the descriptors this file refers to, and reading each
      // Descriptor property builds those first. The seven type infos map by position to the
      // messages in the serialized descriptor, and each gives the class, its parser and its
      // property names in field order. Reordering entries or names would attach properties to the
      // wrong fields. TechnicianRequest also lists Description as a oneof name, so that property
      // sits in a oneof of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::SOLRITRA.GrpcService.UtilityReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.TechnicianResponse), global::SOLRITRA.GrpcService.TechnicianResponse.Parser, new[]{ "Response", "IsOk", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.TechnicianRequest), global::SOLRITRA.GrpcService.TechnicianRequest.Parser, new[]{ "TechnicianId", "TechnicianUserId", "ManagementId", "JobTitle", "Description", "Status", "DateCreated", "DateModified", "Error", "TechnicianName", "Priorities", "Proof", "TechnicianDocs", "Remark", "IsViewed" }, new[]{ "Description" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.TechnicianLookupModel), global::SOLRITRA.GrpcService.TechnicianLookupModel.Parser, new[]{ "TechnicianId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.TechniciansList), global::SOLRITRA.GrpcService.TechniciansList.Parser, new[]{ "Items", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.TechnicianDocsModel), global::SOLRITRA.GrpcService.TechnicianDocsModel.Parser, new[]{ "TechnicianDocId", "File", "FileType", "FileName", "Technician", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.TechnicianImageRequest), global::SOLRITRA.GrpcService.TechnicianImageRequest.Parser, new[]{ "TechnicianId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.TechnicianImageResponse), global::SOLRITRA.GrpcService.TechnicianImageResponse.Parser, new[]{ "File", "IsOk", "Message", "Error" }, null, null, null, null)
          }));
    }
    #endregion
  }
}
#endregion Designer generated code
