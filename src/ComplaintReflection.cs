/*
 * Builds one protobuf FileDescriptor for the complaint messages and exposes it through Descriptor.
 * The static constructor decodes an embedded base64 payload and links it to the utility and user
 * descriptors it depends on. It then maps each of the nine message classes to its parser and
 * property names. Reading the dependency descriptors during construction runs their own static
 * initializers first, so the whole chain is built in dependency order on first access.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SOLRITRA.GrpcService {

  /// <summary>Holder for reflection information generated from Protos/complaint.proto</summary>
  public static class ComplaintReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/complaint.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the instance built by the static constructor; if that constructor threw, every
      // access raises TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, only inside the static constructor, and read-only from outside through
    /// Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, thread-safely, before the first use of any static member.
    /// Concurrent first callers all see the same fully built descriptor.
    /// </summary>
    static ComplaintReflection() {
      // The string pieces are joined and decoded back into the serialized descriptor bytes; a
      // malformed chunk would throw FormatException and leave the type unusable.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChZQcm90b3MvY29tcGxhaW50LnByb3RvEgljb21wbGFpbnQaFFByb3Rvcy91",
            "dGlsaXR5LnByb3RvGhFQcm90b3MvdXNlci5wcm90byJXChFDb21wbGFpbnRS",
            "ZXNwb25zZRIQCghSZXNwb25zZRgBIAEoCRIMCgRJc09rGAIgASgIEiIKBUVy",
            "cm9yGAMgASgLMhMudXRpbGl0eS5FcnJvck1vZGVsIvUCChBDb21wbGFpbnRS",
            "ZXF1ZXN0EhMKC0NvbXBsYWludElkGAEgASgJEh8KBFVzZXIYAiABKAsyES51",
            "c2VyLlVzZXJSZXF1ZXN0EjQKDUNvbXBsYWludERvY3MYAyADKAsyHS5jb21w",
            "bGFpbnQuQ29tcGxhaW50RG9jc01vZGVsEg8KB1N1YmplY3QYBCABKAkSFAoH",
            "TWVzc2FnZRgFIAEoCUgAiAEBEiQKBlN0YXR1cxgGIAEoDjIULnV0aWxpdHku",
            "U3RhdHVzTW9kZWwSEwoLRGF0ZUNyZWF0ZWQYByABKAkSFAoMRGF0ZU1vZGlm",
            "aWVkGAggASgJEiIKBUVycm9yGAkgASgLMhMudXRpbGl0eS5FcnJvck1vZGVs",
            "Eg4KBlVzZXJJZBgKIAEoCRITCgtSZXNpZGVuY2VJZBgLIAEoCRIUCgxCdWls",
            "ZGluZ05hbWUYDCABKAkSEgoKVW5pdE51bWJlchgNIAEoCUIKCghfTWVzc2Fn",
            "ZSIrChRDb21wbGFpbnRMb29rdXBNb2RlbBITCgtDb21wbGFpbnRJZBgBIAEo",
            "CSIxChdDb21wbGFpbnREb2NMb29rdXBNb2RlbBIWCg5Db21wbGFpbnREb2NJ",
            "ZBgBIAEoCSIuChdSZXNDb21wbGFpbnRMb29rdXBNb2RlbBITCgtSZXNpZGVu",
            "Y2VJZBgBIAEoCSJgCg5Db21wbGFpbnRzTGlzdBIqCgVJdGVtcxgBIAMoCzIb",
            "LmNvbXBsYWludC5Db21wbGFpbnRSZXF1ZXN0EiIKBUVycm9yGAIgASgLMhMu",
            "dXRpbGl0eS5FcnJvck1vZGVsIrIBChJDb21wbGFpbnREb2NzTW9kZWwSFgoO",
            "Q29tcGxhaW50RG9jSWQYASABKAkSDAoERmlsZRgCIAEoDBIQCghGaWxlVHlw",
            "ZRgDIAEoCRIQCghGaWxlTmFtZRgEIAEoCRIuCglDb21wbGFpbnQYBSABKAsy",
            "Gy5jb21wbGFpbnQuQ29tcGxhaW50UmVxdWVzdBIiCgVFcnJvchgGIAEoCzIT",
            "LnV0aWxpdHkuRXJyb3JNb2RlbCIsChVDb21wbGFpbnRJbWFnZVJlcXVlc3QS",
            "EwoLQ29tcGxhaW50SWQYASABKAkiaQoWQ29tcGxhaW50SW1hZ2VSZXNwb25z",
            "ZRIMCgRGaWxlGAEgASgMEgwKBElzT2sYAiABKAgSDwoHTWVzc2FnZRgDIAEo",
            "CRIiCgVFcnJvchgEIAEoCzITLnV0aWxpdHkuRXJyb3JNb2RlbDKzBQoMUnBj",
            "Q29tcGxhaW50EkwKD0luc2VydENvbXBsYWludBIbLmNvbXBsYWludC5Db21w",
            "bGFpbnRSZXF1ZXN0GhwuY29tcGxhaW50LkNvbXBsYWludFJlc3BvbnNlEkwK",
            "D1VwZGF0ZUNvbXBsYWludBIbLmNvbXBsYWludC5Db21wbGFpbnRSZXF1ZXN0",
            "GhwuY29tcGxhaW50LkNvbXBsYWludFJlc3BvbnNlElAKD0RlbGV0ZUNvbXBs",
            "YWludBIfLmNvbXBsYWludC5Db21wbGFpbnRMb29rdXBNb2RlbBocLmNvbXBs",
            "YWludC5Db21wbGFpbnRSZXNwb25zZRJQChBHZXRDb21wbGFpbnRCeUlkEh8u",
            "Y29tcGxhaW50LkNvbXBsYWludExvb2t1cE1vZGVsGhsuY29tcGxhaW50LkNv",
            "bXBsYWludFJlcXVlc3QSUQoQR2V0QWxsQ29tcGxhaW50cxIiLmNvbXBsYWlu",
            "dC5SZXNDb21wbGFpbnRMb29rdXBNb2RlbBoZLmNvbXBsYWludC5Db21wbGFp",
            "bnRzTGlzdBJYChNHZXRDb21wbGFpbnREb2NCeUlkEiIuY29tcGxhaW50LkNv",
            "bXBsYWludERvY0xvb2t1cE1vZGVsGh0uY29tcGxhaW50LkNvbXBsYWludERv",
            "Y3NNb2RlbBJRChdHZXRGaWx0dGVyQWxsQ29tcGxhaW50cxIbLmNvbXBsYWlu",
            "dC5Db21wbGFpbnRSZXF1ZXN0GhkuY29tcGxhaW50LkNvbXBsYWludHNMaXN0",
            "EmMKHEdldENvbXBsYWludEltYWdlQnlBY2NvdW50SWQSIC5jb21wbGFpbnQu",
            "Q29tcGxhaW50SW1hZ2VSZXF1ZXN0GiEuY29tcGxhaW50LkNvbXBsYWludElt",
            "YWdlUmVzcG9uc2VCEqoCD1JNUy5HcnBjU2VydmljZWIGcHJvdG8z"));
      // The dependency array must cover the files the serialized descriptor imports, or building
      // fails. The outer GeneratedClrTypeInfo passes null for enums and extensions because the
      // file declares none at top level. The message entries must follow the order the messages
      // appear in the descriptor, and each name array must follow that message's field order, or
      // properties bind to the wrong fields. ComplaintRequest alone lists a oneof named Message,
      // which tracks whether its Message field was set. The trailing nulls on every entry mean no
      // nested enums, extensions or nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::SOLRITRA.GrpcService.UtilityReflection.Descriptor, global::SOLRITRA.GrpcService.UserReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ComplaintResponse), global::SOLRITRA.GrpcService.ComplaintResponse.Parser, new[]{ "Response", "IsOk", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ComplaintRequest), global::SOLRITRA.GrpcService.ComplaintRequest.Parser, new[]{ "ComplaintId", "User", "ComplaintDocs", "Subject", "Message", "Status", "DateCreated", "DateModified", "Error", "UserId", "ResidenceId", "BuildingName", "UnitNumber" }, new[]{ "Message" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ComplaintLookupModel), global::SOLRITRA.GrpcService.ComplaintLookupModel.Parser, new[]{ "ComplaintId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ComplaintDocLookupModel), global::SOLRITRA.GrpcService.ComplaintDocLookupModel.Parser, new[]{ "ComplaintDocId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ResComplaintLookupModel), global::SOLRITRA.GrpcService.ResComplaintLookupModel.Parser, new[]{ "ResidenceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ComplaintsList), global::SOLRITRA.GrpcService.ComplaintsList.Parser, new[]{ "Items", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ComplaintDocsModel), global::SOLRITRA.GrpcService.ComplaintDocsModel.Parser, new[]{ "ComplaintDocId", "File", "FileType", "FileName", "Complaint", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ComplaintImageRequest), global::SOLRITRA.GrpcService.ComplaintImageRequest.Parser, new[]{ "ComplaintId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SOLRITRA.GrpcService.ComplaintImageResponse), global::SOLRITRA.GrpcService.ComplaintImageResponse.Parser, new[]{ "File", "IsOk", "Message", "Error" }, null, null, null, null)
          }));
    }
    #endregion

  }

}
#endregion Designer generated code
