/*
 * Carries one user record as a protobuf message and handles its copying, comparison, hashing,
 * sizing, writing, merging and parsing through the Google.Protobuf runtime. Each field lives in a
 * private backing field behind a property. Writing goes from WriteTo into InternalWriteTo, which
 * must emit exactly the bytes that CalculateSize counts. Parsing goes from
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which switches on wire tags. Plain scalar
 * fields are left off the wire while they hold their default, while string-wrapper fields use null
 * for absent and are written whenever non-null, even when empty. Tags that are not recognized are
 * kept in _unknownFields and written back out, so a parse-then-write round trip keeps them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace SOLRITRA.GrpcService {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed partial class UserRequest : pb::IMessage<UserRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by all callers, and its factory calls the parameterless constructor, so
    /// every parsed instance also passes through the OnConstruction hook before any field is read
    /// into it.
    /// </summary>
    private static readonly pb::MessageParser<UserRequest> _parser = new pb::MessageParser<UserRequest>(() => new UserRequest());
    /// <summary>
    /// Holds the fields whose tags InternalMergeFrom does not recognize. It stays null until the
    /// first such field arrives, which is why GetHashCode, InternalWriteTo and CalculateSize test
    /// it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Exposes the shared parser, so callers can build a message from bytes or a stream with
    /// Parser.ParseFrom instead of constructing one and merging into it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<UserRequest> Parser { get { return _parser; } }

    /// <summary>
    /// The schema used by reflection and JSON formatting is looked up in UserReflection rather than
    /// stored on the class.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 selects the second message type in the file descriptor held by UserReflection. The
      // index has to follow the order of messages there, or reflection and JSON formatting would
      // describe this class with another message's schema.
      get { return global::SOLRITRA.GrpcService.UserReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Routes the interface member to the static descriptor, so code that holds only an IMessage
      // sees the same schema as code that uses the class directly.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UserRequest() {
      // Runs the partial OnConstruction hook; when no other part of this partial class implements
      // it, the call does nothing.
      OnConstruction();
    }

    /// <summary>
    /// Another part of this partial class may implement this hook to set up extra state. Being a
    /// partial void method, it has no access modifier and cannot return a value.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UserRequest(UserRequest other) : this() {
      // Strings, enums, ints, bools and the ByteString are assigned directly because they are
      // immutable values or references to immutable objects, so sharing them between the two
      // messages is harmless.
      userId_ = other.userId_;
      firstName_ = other.firstName_;
      lastName_ = other.lastName_;
      dOB_ = other.dOB_;
      email_ = other.email_;
      registeredHostName_ = other.registeredHostName_;
      gender_ = other.gender_;
      status_ = other.status_;
      // The repeated field is cloned so the copy gets its own list: adding a role to one message
      // leaves the other unchanged. Assigning the readonly field is allowed because this runs
      // inside a constructor, after the field initializer has already run.
      role_ = other.role_.Clone();
      occupation_ = other.occupation_;
      nRIC_ = other.nRIC_;
      passport_ = other.passport_;
      phoneNumber_ = other.phoneNumber_;
      profilePicture_ = other.profilePicture_;
      createdBy_ = other.createdBy_;
      bankName_ = other.bankName_;
      accountNumber_ = other.accountNumber_;
      accountHolderName_ = other.accountHolderName_;
      registeredIP_ = other.registeredIP_;
      lastLoginIP_ = other.lastLoginIP_;
      lastLogin_ = other.lastLogin_;
      isPasswordFormat_ = other.isPasswordFormat_;
      lastPasswordUpdated_ = other.lastPasswordUpdated_;
      terms_ = other.terms_;
      dateCreated_ = other.dateCreated_;
      dateModified_ = other.dateModified_;
      // The nested ErrorModel is deep-cloned when present and left null when absent, so the copy
      // keeps the difference between no error and an empty error.
      error_ = other.error_ != null ? other.error_.Clone() : null;
      nationality_ = other.nationality_;
      modifiedBy_ = other.modifiedBy_;
      modifiedIP_ = other.modifiedIP_;
      modifiedHostName_ = other.modifiedHostName_;
      modifiedCount_ = other.modifiedCount_;
      residenceId_ = other.residenceId_;
      residenceName_ = other.residenceName_;
      parkingLotNo_ = other.parkingLotNo_;
      // Unknown fields are copied as well, so the copy writes out the same unrecognized data as
      // the original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UserRequest Clone() {
      // Delegates to the copy constructor, so the result compares equal to this message under
      // Equals while sharing none of its mutable parts.
      return new UserRequest(this);
    }

    /// <summary>Field number for the "userId" field.</summary>
    public const int UserIdFieldNumber = 1;
    /// <summary>
    /// Plain string fields start as an empty string, never null. The empty string counts as unset
    /// and is left off the wire.
    /// </summary>
    private string userId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string UserId {
      get { return userId_; }
      set {
        // CheckNotNull throws ArgumentNullException on null. This keeps every plain string field
        // non-null, which lets GetHashCode, InternalWriteTo, CalculateSize and MergeFrom call
        // .Length on these fields without a null check.
        userId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "firstName" field.</summary>
    public const int FirstNameFieldNumber = 2;
    private string firstName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string FirstName {
      get { return firstName_; }
      set {
        firstName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "lastName" field.</summary>
    public const int LastNameFieldNumber = 3;
    private string lastName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string LastName {
      get { return lastName_; }
      set {
        lastName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DOB" field.</summary>
    public const int DOBFieldNumber = 4;
    private string dOB_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DOB {
      get { return dOB_; }
      set {
        dOB_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "email" field.</summary>
    public const int EmailFieldNumber = 5;
    private string email_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Email {
      get { return email_; }
      set {
        email_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "registeredHostName" field.</summary>
    public const int RegisteredHostNameFieldNumber = 6;
    private string registeredHostName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string RegisteredHostName {
      get { return registeredHostName_; }
      set {
        registeredHostName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "gender" field.</summary>
    public const int GenderFieldNumber = 7;
    /// <summary>
    /// Gender starts at Gnull. GetHashCode, InternalWriteTo, CalculateSize and MergeFrom treat that
    /// value as unset and skip it.
    /// </summary>
    private global::SOLRITRA.GrpcService.GenderModel gender_ = global::SOLRITRA.GrpcService.GenderModel.Gnull;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SOLRITRA.GrpcService.GenderModel Gender {
      get { return gender_; }
      set {
        // The setter does no range check, and a C# cast to an enum does not validate, so any
        // integer value is stored as it is and later written back unchanged.
        gender_ = value;
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 8;
    private global::SOLRITRA.GrpcService.StatusModel status_ = global::SOLRITRA.GrpcService.StatusModel.Snull;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SOLRITRA.GrpcService.StatusModel Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "role" field.</summary>
    public const int RoleFieldNumber = 9;
    /// <summary>
    /// Tag 74 is field 9 shifted left three bits with wire type 2 (9 &lt;&lt; 3 | 2 = 74), the
    /// length-delimited packed form of a repeated enum. The two lambdas convert between the enum
    /// and its integer wire value.
    /// </summary>
    private static readonly pb::FieldCodec<global::SOLRITRA.GrpcService.AccountRoleModel> _repeated_role_codec
        = pb::FieldCodec.ForEnum(74, x => (int) x, x => (global::SOLRITRA.GrpcService.AccountRoleModel) x);
    /// <summary>
    /// The list is created once and never replaced except in the copy constructor, so Role is never
    /// null and an empty list means no roles.
    /// </summary>
    private readonly pbc::RepeatedField<global::SOLRITRA.GrpcService.AccountRoleModel> role_ = new pbc::RepeatedField<global::SOLRITRA.GrpcService.AccountRoleModel>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::SOLRITRA.GrpcService.AccountRoleModel> Role {
      // There is no setter. Callers change roles through the returned RepeatedField, for example
      // with Clear and Add, rather than by assigning a new list.
      get { return role_; }
    }

    /// <summary>Field number for the "occupation" field.</summary>
    public const int OccupationFieldNumber = 10;
    /// <summary>
    /// ForClassWrapper sends the string inside a nested wrapper message under tag 82 (10 &lt;&lt; 3
    /// | 2). That lets null mean absent and keeps an empty string as a present value.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_occupation_codec = pb::FieldCodec.ForClassWrapper<string>(82);
    /// <summary>
    /// There is no initializer, so the field starts as null, meaning not set. The setter has no
    /// null check, so assigning null clears the field.
    /// </summary>
    private string occupation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Occupation {
      get { return occupation_; }
      set {
        occupation_ = value;
      }
    }

    /// <summary>Field number for the "NRIC" field.</summary>
    public const int NRICFieldNumber = 11;
    /// <summary>
    /// Same wrapper encoding for field 11: tag 90 is 11 &lt;&lt; 3 | 2. Null means absent.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_nRIC_codec = pb::FieldCodec.ForClassWrapper<string>(90);
    private string nRIC_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string NRIC {
      get { return nRIC_; }
      set {
        nRIC_ = value;
      }
    }

    /// <summary>Field number for the "passport" field.</summary>
    public const int PassportFieldNumber = 12;
    /// <summary>
    /// Same wrapper encoding for field 12: tag 98 is 12 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_passport_codec = pb::FieldCodec.ForClassWrapper<string>(98);
    private string passport_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Passport {
      get { return passport_; }
      set {
        passport_ = value;
      }
    }

    /// <summary>Field number for the "phoneNumber" field.</summary>
    public const int PhoneNumberFieldNumber = 13;
    private string phoneNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PhoneNumber {
      get { return phoneNumber_; }
      set {
        phoneNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "profilePicture" field.</summary>
    public const int ProfilePictureFieldNumber = 14;
    /// <summary>
    /// Starts as the empty ByteString, and a zero length is treated as unset in writing, sizing,
    /// hashing and merging.
    /// </summary>
    private pb::ByteString profilePicture_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pb::ByteString ProfilePicture {
      get { return profilePicture_; }
      set {
        // ByteString is immutable, so the stored reference cannot be changed behind this message's
        // back by the caller.
        profilePicture_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "createdBy" field.</summary>
    public const int CreatedByFieldNumber = 15;
    private string createdBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string CreatedBy {
      get { return createdBy_; }
      set {
        createdBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "bankName" field.</summary>
    public const int BankNameFieldNumber = 16;
    /// <summary>
    /// Tag 130 is 16 &lt;&lt; 3 | 2. Being above 127, it takes two bytes as a varint, which the
    /// codec writes and counts itself.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_bankName_codec = pb::FieldCodec.ForClassWrapper<string>(130);
    private string bankName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string BankName {
      get { return bankName_; }
      set {
        bankName_ = value;
      }
    }

    /// <summary>Field number for the "accountNumber" field.</summary>
    public const int AccountNumberFieldNumber = 17;
    /// <summary>
    /// Wrapper field 17, tag 138 (17 &lt;&lt; 3 | 2). Null means absent.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_accountNumber_codec = pb::FieldCodec.ForClassWrapper<string>(138);
    private string accountNumber_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string AccountNumber {
      get { return accountNumber_; }
      set {
        accountNumber_ = value;
      }
    }

    /// <summary>Field number for the "accountHolderName" field.</summary>
    public const int AccountHolderNameFieldNumber = 18;
    /// <summary>
    /// Wrapper field 18, tag 146 (18 &lt;&lt; 3 | 2).
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_accountHolderName_codec = pb::FieldCodec.ForClassWrapper<string>(146);
    private string accountHolderName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string AccountHolderName {
      get { return accountHolderName_; }
      set {
        accountHolderName_ = value;
      }
    }

    /// <summary>Field number for the "registeredIP" field.</summary>
    public const int RegisteredIPFieldNumber = 19;
    /// <summary>
    /// Wrapper field 19, tag 154 (19 &lt;&lt; 3 | 2).
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_registeredIP_codec = pb::FieldCodec.ForClassWrapper<string>(154);
    private string registeredIP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string RegisteredIP {
      get { return registeredIP_; }
      set {
        registeredIP_ = value;
      }
    }

    /// <summary>Field number for the "lastLoginIP" field.</summary>
    public const int LastLoginIPFieldNumber = 20;
    /// <summary>
    /// Wrapper field 20, tag 162 (20 &lt;&lt; 3 | 2).
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_lastLoginIP_codec = pb::FieldCodec.ForClassWrapper<string>(162);
    private string lastLoginIP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string LastLoginIP {
      get { return lastLoginIP_; }
      set {
        lastLoginIP_ = value;
      }
    }

    /// <summary>Field number for the "lastLogin" field.</summary>
    public const int LastLoginFieldNumber = 21;
    /// <summary>
    /// Wrapper field 21, tag 170 (21 &lt;&lt; 3 | 2). Unlike the plain string fields, it is typed
    /// as text but may be null.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_lastLogin_codec = pb::FieldCodec.ForClassWrapper<string>(170);
    private string lastLogin_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string LastLogin {
      get { return lastLogin_; }
      set {
        lastLogin_ = value;
      }
    }

    /// <summary>Field number for the "isPasswordFormat" field.</summary>
    public const int IsPasswordFormatFieldNumber = 22;
    /// <summary>
    /// Plain int32 that defaults to 0. Zero is never written, so a reader cannot tell an explicit 0
    /// from an absent field.
    /// </summary>
    private int isPasswordFormat_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int IsPasswordFormat {
      get { return isPasswordFormat_; }
      set {
        isPasswordFormat_ = value;
      }
    }

    /// <summary>Field number for the "lastPasswordUpdated" field.</summary>
    public const int LastPasswordUpdatedFieldNumber = 23;
    private string lastPasswordUpdated_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string LastPasswordUpdated {
      get { return lastPasswordUpdated_; }
      set {
        lastPasswordUpdated_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "terms" field.</summary>
    public const int TermsFieldNumber = 24;
    /// <summary>
    /// Defaults to false. Only true is written, taking a two-byte tag and one value byte.
    /// </summary>
    private bool terms_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Terms {
      get { return terms_; }
      set {
        terms_ = value;
      }
    }

    /// <summary>Field number for the "dateCreated" field.</summary>
    public const int DateCreatedFieldNumber = 25;
    private string dateCreated_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DateCreated {
      get { return dateCreated_; }
      set {
        dateCreated_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "dateModified" field.</summary>
    public const int DateModifiedFieldNumber = 26;
    private string dateModified_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DateModified {
      get { return dateModified_; }
      set {
        dateModified_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "error" field.</summary>
    public const int ErrorFieldNumber = 27;
    /// <summary>
    /// A nested message that is null when absent. The setter accepts null, which removes the error
    /// from the message.
    /// </summary>
    private global::SOLRITRA.GrpcService.ErrorModel error_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SOLRITRA.GrpcService.ErrorModel Error {
      get { return error_; }
      set {
        error_ = value;
      }
    }

    /// <summary>Field number for the "nationality" field.</summary>
    public const int NationalityFieldNumber = 28;
    /// <summary>
    /// Starts at Nnull, which every method here treats as unset and leaves off the wire.
    /// </summary>
    private global::SOLRITRA.GrpcService.NationalityModel nationality_ = global::SOLRITRA.GrpcService.NationalityModel.Nnull;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::SOLRITRA.GrpcService.NationalityModel Nationality {
      get { return nationality_; }
      set {
        nationality_ = value;
      }
    }

    /// <summary>Field number for the "modifiedBy" field.</summary>
    public const int ModifiedByFieldNumber = 29;
    private string modifiedBy_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ModifiedBy {
      get { return modifiedBy_; }
      set {
        modifiedBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "modifiedIP" field.</summary>
    public const int ModifiedIPFieldNumber = 30;
    private static readonly pb::FieldCodec<string> _single_modifiedIP_codec = pb::FieldCodec.ForClassWrapper<string>(242);
    private string modifiedIP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ModifiedIP {
      get { return modifiedIP_; }
      set {
        modifiedIP_ = value;
      }
    }

    /// <summary>Field number for the "modifiedHostName" field.</summary>
    public const int ModifiedHostNameFieldNumber = 31;
    private static readonly pb::FieldCodec<string> _single_modifiedHostName_codec = pb::FieldCodec.ForClassWrapper<string>(250);
    private string modifiedHostName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ModifiedHostName {
      get { return modifiedHostName_; }
      set {
        modifiedHostName_ = value;
      }
    }

    /// <summary>Field number for the "modifiedCount" field.</summary>
    public const int ModifiedCountFieldNumber = 32;
    /// <summary>
    /// Defaults to 0, and like the other int32 field a zero value is never written.
    /// </summary>
    private int modifiedCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ModifiedCount {
      get { return modifiedCount_; }
      set {
        modifiedCount_ = value;
      }
    }

    /// <summary>Field number for the "residenceId" field.</summary>
    public const int ResidenceIdFieldNumber = 33;
    private string residenceId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ResidenceId {
      get { return residenceId_; }
      set {
        residenceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "residenceName" field.</summary>
    public const int ResidenceNameFieldNumber = 34;
    private string residenceName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ResidenceName {
      get { return residenceName_; }
      set {
        residenceName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "parkingLotNo" field.</summary>
    public const int ParkingLotNoFieldNumber = 35;
    /// <summary>
    /// Last wrapper field, tag 282 (35 &lt;&lt; 3 | 2).
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_parkingLotNo_codec = pb::FieldCodec.ForClassWrapper<string>(282);
    private string parkingLotNo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ParkingLotNo {
      get { return parkingLotNo_; }
      set {
        parkingLotNo_ = value;
      }
    }

    /// <summary>
    /// The as cast yields null for objects of any other type, and the typed overload returns false
    /// for null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Reference-equal messages and field-equal messages both return true here, because the typed
      // overload does the work.
      return Equals(other as UserRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(UserRequest other) {
      // A null argument is never equal; this check comes first so the field comparisons below
      // never dereference null.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order and the method returns at the first difference.
      // For the wrapper strings, string != treats null and empty as different, so an unset
      // Occupation does not equal an empty one.
      if (UserId != other.UserId) return false;
      if (FirstName != other.FirstName) return false;
      if (LastName != other.LastName) return false;
      if (DOB != other.DOB) return false;
      if (Email != other.Email) return false;
      if (RegisteredHostName != other.RegisteredHostName) return false;
      if (Gender != other.Gender) return false;
      if (Status != other.Status) return false;
      // RepeatedField equality compares the count and then each element in order, so the same
      // roles in another order are not equal.
      if(!role_.Equals(other.role_)) return false;
      if (Occupation != other.Occupation) return false;
      if (NRIC != other.NRIC) return false;
      if (Passport != other.Passport) return false;
      if (PhoneNumber != other.PhoneNumber) return false;
      // ByteString overloads the operators to compare contents, so two pictures with the same
      // bytes compare equal even as separate objects.
      if (ProfilePicture != other.ProfilePicture) return false;
      if (CreatedBy != other.CreatedBy) return false;
      if (BankName != other.BankName) return false;
      if (AccountNumber != other.AccountNumber) return false;
      if (AccountHolderName != other.AccountHolderName) return false;
      if (RegisteredIP != other.RegisteredIP) return false;
      if (LastLoginIP != other.LastLoginIP) return false;
      if (LastLogin != other.LastLogin) return false;
      if (IsPasswordFormat != other.IsPasswordFormat) return false;
      if (LastPasswordUpdated != other.LastPasswordUpdated) return false;
      if (Terms != other.Terms) return false;
      if (DateCreated != other.DateCreated) return false;
      if (DateModified != other.DateModified) return false;
      // object.Equals treats two nulls as equal and one null as unequal, and otherwise calls
      // ErrorModel's own Equals for a field-by-field comparison.
      if (!object.Equals(Error, other.Error)) return false;
      if (Nationality != other.Nationality) return false;
      if (ModifiedBy != other.ModifiedBy) return false;
      if (ModifiedIP != other.ModifiedIP) return false;
      if (ModifiedHostName != other.ModifiedHostName) return false;
      if (ModifiedCount != other.ModifiedCount) return false;
      if (ResidenceId != other.ResidenceId) return false;
      if (ResidenceName != other.ResidenceName) return false;
      if (ParkingLotNo != other.ParkingLotNo) return false;
      // Unknown fields take part in equality, so two messages that differ only in unrecognized
      // data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in the hash of each field that holds a non-default value, so
      // default fields add nothing and the same values give the same hash regardless of how they
      // were set. String hashes in .NET differ from process to process, so the result should not
      // be stored.
      int hash = 1;
      if (UserId.Length != 0) hash ^= UserId.GetHashCode();
      if (FirstName.Length != 0) hash ^= FirstName.GetHashCode();
      if (LastName.Length != 0) hash ^= LastName.GetHashCode();
      if (DOB.Length != 0) hash ^= DOB.GetHashCode();
      if (Email.Length != 0) hash ^= Email.GetHashCode();
      if (RegisteredHostName.Length != 0) hash ^= RegisteredHostName.GetHashCode();
      if (Gender != global::SOLRITRA.GrpcService.GenderModel.Gnull) hash ^= Gender.GetHashCode();
      if (Status != global::SOLRITRA.GrpcService.StatusModel.Snull) hash ^= Status.GetHashCode();
      // The role list is mixed in whether or not it is empty.
      hash ^= role_.GetHashCode();
      // Wrapper fields are hashed whenever they are non-null, so an empty but present string still
      // changes the hash, matching Equals, which tells null from empty.
      if (occupation_ != null) hash ^= Occupation.GetHashCode();
      if (nRIC_ != null) hash ^= NRIC.GetHashCode();
      if (passport_ != null) hash ^= Passport.GetHashCode();
      if (PhoneNumber.Length != 0) hash ^= PhoneNumber.GetHashCode();
      if (ProfilePicture.Length != 0) hash ^= ProfilePicture.GetHashCode();
      if (CreatedBy.Length != 0) hash ^= CreatedBy.GetHashCode();
      if (bankName_ != null) hash ^= BankName.GetHashCode();
      if (accountNumber_ != null) hash ^= AccountNumber.GetHashCode();
      if (accountHolderName_ != null) hash ^= AccountHolderName.GetHashCode();
      if (registeredIP_ != null) hash ^= RegisteredIP.GetHashCode();
      if (lastLoginIP_ != null) hash ^= LastLoginIP.GetHashCode();
      if (lastLogin_ != null) hash ^= LastLogin.GetHashCode();
      if (IsPasswordFormat != 0) hash ^= IsPasswordFormat.GetHashCode();
      if (LastPasswordUpdated.Length != 0) hash ^= LastPasswordUpdated.GetHashCode();
      if (Terms != false) hash ^= Terms.GetHashCode();
      if (DateCreated.Length != 0) hash ^= DateCreated.GetHashCode();
      if (DateModified.Length != 0) hash ^= DateModified.GetHashCode();
      if (error_ != null) hash ^= Error.GetHashCode();
      if (Nationality != global::SOLRITRA.GrpcService.NationalityModel.Nnull) hash ^= Nationality.GetHashCode();
      if (ModifiedBy.Length != 0) hash ^= ModifiedBy.GetHashCode();
      if (modifiedIP_ != null) hash ^= ModifiedIP.GetHashCode();
      if (modifiedHostName_ != null) hash ^= ModifiedHostName.GetHashCode();
      if (ModifiedCount != 0) hash ^= ModifiedCount.GetHashCode();
      if (ResidenceId.Length != 0) hash ^= ResidenceId.GetHashCode();
      if (ResidenceName.Length != 0) hash ^= ResidenceName.GetHashCode();
      if (parkingLotNo_ != null) hash ^= ParkingLotNo.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// The text is the message formatted as JSON through JsonFormatter, meant for logs and
    /// debugging rather than as a stable wire format.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo through IBufferMessage, so that method
      // holds the real serialization logic.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each field is written as a tag followed by its value, in ascending field number. Tag 10 is
      // 1 << 3 | 2 (field 1, length-delimited), and the string follows as a varint byte length and
      // its UTF-8 bytes.
      if (UserId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(UserId);
      }
      if (FirstName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(FirstName);
      }
      if (LastName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(LastName);
      }
      if (DOB.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(DOB);
      }
      if (Email.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Email);
      }
      if (RegisteredHostName.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(RegisteredHostName);
      }
      if (Gender != global::SOLRITRA.GrpcService.GenderModel.Gnull) {
        // Tag 56 is 7 << 3 | 0, the varint wire type used for enums.
        output.WriteRawTag(56);
        output.WriteEnum((int) Gender);
      }
      if (Status != global::SOLRITRA.GrpcService.StatusModel.Snull) {
        // Tag 64 is 8 << 3 | 0. The enum's integer value follows as a varint.
        output.WriteRawTag(64);
        output.WriteEnum((int) Status);
      }
      // With the packed codec, an empty list writes nothing, and a non-empty list writes one tag
      // 74, a byte length, and all values one after another.
      role_.WriteTo(ref output, _repeated_role_codec);
      if (occupation_ != null) {
        // The only guard is null, so an empty string is still written as a present wrapper, unlike
        // the plain string fields, which skip empty values.
        _single_occupation_codec.WriteTagAndValue(ref output, Occupation);
      }
      if (nRIC_ != null) {
        _single_nRIC_codec.WriteTagAndValue(ref output, NRIC);
      }
      if (passport_ != null) {
        _single_passport_codec.WriteTagAndValue(ref output, Passport);
      }
      if (PhoneNumber.Length != 0) {
        // Tag 106 is 13 << 3 | 2.
        output.WriteRawTag(106);
        output.WriteString(PhoneNumber);
      }
      if (ProfilePicture.Length != 0) {
        // Tag 114 is 14 << 3 | 2. The bytes follow with their length prefix.
        output.WriteRawTag(114);
        output.WriteBytes(ProfilePicture);
      }
      if (CreatedBy.Length != 0) {
        // Tag 122 is 15 << 3 | 2, the last tag that fits in a single byte.
        output.WriteRawTag(122);
        output.WriteString(CreatedBy);
      }
      if (bankName_ != null) {
        _single_bankName_codec.WriteTagAndValue(ref output, BankName);
      }
      if (accountNumber_ != null) {
        _single_accountNumber_codec.WriteTagAndValue(ref output, AccountNumber);
      }
      if (accountHolderName_ != null) {
        _single_accountHolderName_codec.WriteTagAndValue(ref output, AccountHolderName);
      }
      if (registeredIP_ != null) {
        _single_registeredIP_codec.WriteTagAndValue(ref output, RegisteredIP);
      }
      if (lastLoginIP_ != null) {
        _single_lastLoginIP_codec.WriteTagAndValue(ref output, LastLoginIP);
      }
      if (lastLogin_ != null) {
        _single_lastLogin_codec.WriteTagAndValue(ref output, LastLogin);
      }
      if (IsPasswordFormat != 0) {
        // Field 22 as a varint gives tag 22 << 3 | 0 = 176, which is above 127, so it is written
        // as two bytes: 176 & 127 = 48 with the continuation bit gives 176, then 176 >> 7 = 1. A
        // negative value takes ten bytes.
        output.WriteRawTag(176, 1);
        output.WriteInt32(IsPasswordFormat);
      }
      if (LastPasswordUpdated.Length != 0) {
        // Tag 186 is 23 << 3 | 2, written as the bytes 186 and 1.
        output.WriteRawTag(186, 1);
        output.WriteString(LastPasswordUpdated);
      }
      if (Terms != false) {
        // Tag 192 is 24 << 3 | 0. The bool follows as one varint byte.
        output.WriteRawTag(192, 1);
        output.WriteBool(Terms);
      }
      if (DateCreated.Length != 0) {
        // Tag 202 is 25 << 3 | 2.
        output.WriteRawTag(202, 1);
        output.WriteString(DateCreated);
      }
      if (DateModified.Length != 0) {
        // Tag 210 is 26 << 3 | 2.
        output.WriteRawTag(210, 1);
        output.WriteString(DateModified);
      }
      if (error_ != null) {
        // Tag 218 is 27 << 3 | 2. WriteMessage writes the nested message's byte length, then its
        // own fields.
        output.WriteRawTag(218, 1);
        output.WriteMessage(Error);
      }
      if (Nationality != global::SOLRITRA.GrpcService.NationalityModel.Nnull) {
        // Tag 224 is 28 << 3 | 0, an enum varint.
        output.WriteRawTag(224, 1);
        output.WriteEnum((int) Nationality);
      }
      if (ModifiedBy.Length != 0) {
        // Tag 234 is 29 << 3 | 2.
        output.WriteRawTag(234, 1);
        output.WriteString(ModifiedBy);
      }
      if (modifiedIP_ != null) {
        _single_modifiedIP_codec.WriteTagAndValue(ref output, ModifiedIP);
      }
      if (modifiedHostName_ != null) {
        _single_modifiedHostName_codec.WriteTagAndValue(ref output, ModifiedHostName);
      }
      if (ModifiedCount != 0) {
        // Tag 256 is 32 << 3 | 0. As a varint, 256 & 127 = 0 with the continuation bit gives 128,
        // then 256 >> 7 = 2, hence the bytes 128 and 2.
        output.WriteRawTag(128, 2);
        output.WriteInt32(ModifiedCount);
      }
      if (ResidenceId.Length != 0) {
        // Tag 266 is 33 << 3 | 2. 266 & 127 = 10, plus 128 gives 138, then 266 >> 7 = 2.
        output.WriteRawTag(138, 2);
        output.WriteString(ResidenceId);
      }
      if (ResidenceName.Length != 0) {
        // Tag 274 is 34 << 3 | 2. 274 & 127 = 18, plus 128 gives 146, then 2.
        output.WriteRawTag(146, 2);
        output.WriteString(ResidenceName);
      }
      if (parkingLotNo_ != null) {
        _single_parkingLotNo_codec.WriteTagAndValue(ref output, ParkingLotNo);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after all known ones, so an unrecognized field that sat
        // between known fields in the input comes out at the end.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // This method uses the same conditions as InternalWriteTo and adds tag bytes plus payload
      // bytes for each written field. The two must change together, or length prefixes computed
      // from this size would not match the bytes written.
      int size = 0;
      if (UserId.Length != 0) {
        // The 1 is the single tag byte. ComputeStringSize counts the length prefix plus the UTF-8
        // bytes, so a UserId of "abc" adds 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserId);
      }
      if (FirstName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FirstName);
      }
      if (LastName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LastName);
      }
      if (DOB.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DOB);
      }
      if (Email.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Email);
      }
      if (RegisteredHostName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RegisteredHostName);
      }
      if (Gender != global::SOLRITRA.GrpcService.GenderModel.Gnull) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Gender);
      }
      if (Status != global::SOLRITRA.GrpcService.StatusModel.Snull) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      // The packed codec counts the tag, the length prefix and every element's varint, and adds 0
      // for an empty list.
      size += role_.CalculateSize(_repeated_role_codec);
      if (occupation_ != null) {
        // CalculateSizeWithTag counts the tag, the wrapper's length prefix and the wrapped string,
        // so a present empty string still adds bytes.
        size += _single_occupation_codec.CalculateSizeWithTag(Occupation);
      }
      if (nRIC_ != null) {
        size += _single_nRIC_codec.CalculateSizeWithTag(NRIC);
      }
      if (passport_ != null) {
        size += _single_passport_codec.CalculateSizeWithTag(Passport);
      }
      if (PhoneNumber.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PhoneNumber);
      }
      if (ProfilePicture.Length != 0) {
        // ComputeBytesSize counts the length prefix plus the raw bytes.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(ProfilePicture);
      }
      if (CreatedBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CreatedBy);
      }
      if (bankName_ != null) {
        size += _single_bankName_codec.CalculateSizeWithTag(BankName);
      }
      if (accountNumber_ != null) {
        size += _single_accountNumber_codec.CalculateSizeWithTag(AccountNumber);
      }
      if (accountHolderName_ != null) {
        size += _single_accountHolderName_codec.CalculateSizeWithTag(AccountHolderName);
      }
      if (registeredIP_ != null) {
        size += _single_registeredIP_codec.CalculateSizeWithTag(RegisteredIP);
      }
      if (lastLoginIP_ != null) {
        size += _single_lastLoginIP_codec.CalculateSizeWithTag(LastLoginIP);
      }
      if (lastLogin_ != null) {
        size += _single_lastLogin_codec.CalculateSizeWithTag(LastLogin);
      }
      if (IsPasswordFormat != 0) {
        // Field numbers from 16 up have two-byte tags, hence the 2. IsPasswordFormat = 1 adds 2 +
        // 1 = 3 bytes, while -1 adds 2 + 10 = 12, because negative int32 values are written as
        // ten-byte varints.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(IsPasswordFormat);
      }
      if (LastPasswordUpdated.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(LastPasswordUpdated);
      }
      if (Terms != false) {
        // Two tag bytes plus one byte for the true value.
        size += 2 + 1;
      }
      if (DateCreated.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(DateCreated);
      }
      if (DateModified.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(DateModified);
      }
      if (error_ != null) {
        // ComputeMessageSize counts the nested message's length prefix plus the size it reports
        // itself.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Error);
      }
      if (Nationality != global::SOLRITRA.GrpcService.NationalityModel.Nnull) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) Nationality);
      }
      if (ModifiedBy.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ModifiedBy);
      }
      if (modifiedIP_ != null) {
        size += _single_modifiedIP_codec.CalculateSizeWithTag(ModifiedIP);
      }
      if (modifiedHostName_ != null) {
        size += _single_modifiedHostName_codec.CalculateSizeWithTag(ModifiedHostName);
      }
      if (ModifiedCount != 0) {
        // ModifiedCount = 300 adds 2 + 2 = 4 bytes, since 300 needs two varint bytes.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ModifiedCount);
      }
      if (ResidenceId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ResidenceId);
      }
      if (ResidenceName.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ResidenceName);
      }
      if (parkingLotNo_ != null) {
        size += _single_parkingLotNo_codec.CalculateSizeWithTag(ParkingLotNo);
      }
      if (_unknownFields != null) {
        // Unknown fields add their own stored size, matching their write at the end of
        // InternalWriteTo.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(UserRequest other) {
      // Merging a null message leaves this one unchanged.
      if (other == null) {
        return;
      }
      // Scalar fields are overwritten only when the other message holds a non-default value, so a
      // default there never clears a value here. FirstName "x" merged with FirstName "" stays "x".
      if (other.UserId.Length != 0) {
        UserId = other.UserId;
      }
      if (other.FirstName.Length != 0) {
        FirstName = other.FirstName;
      }
      if (other.LastName.Length != 0) {
        LastName = other.LastName;
      }
      if (other.DOB.Length != 0) {
        DOB = other.DOB;
      }
      if (other.Email.Length != 0) {
        Email = other.Email;
      }
      if (other.RegisteredHostName.Length != 0) {
        RegisteredHostName = other.RegisteredHostName;
      }
      if (other.Gender != global::SOLRITRA.GrpcService.GenderModel.Gnull) {
        Gender = other.Gender;
      }
      if (other.Status != global::SOLRITRA.GrpcService.StatusModel.Snull) {
        Status = other.Status;
      }
      // Roles are appended rather than replaced. Lists of two and three entries give five, and
      // duplicates are kept.
      role_.Add(other.role_);
      if (other.occupation_ != null) {
        // A wrapper value from the other message is taken when it is non-null and either this
        // field is unset or the incoming text is non-empty. So this "x" with incoming "" stays
        // "x", while this null with incoming "" becomes "".
        if (occupation_ == null || other.Occupation != "") {
          Occupation = other.Occupation;
        }
      }
      if (other.nRIC_ != null) {
        if (nRIC_ == null || other.NRIC != "") {
          NRIC = other.NRIC;
        }
      }
      if (other.passport_ != null) {
        if (passport_ == null || other.Passport != "") {
          Passport = other.Passport;
        }
      }
      if (other.PhoneNumber.Length != 0) {
        PhoneNumber = other.PhoneNumber;
      }
      if (other.ProfilePicture.Length != 0) {
        ProfilePicture = other.ProfilePicture;
      }
      if (other.CreatedBy.Length != 0) {
        CreatedBy = other.CreatedBy;
      }
      if (other.bankName_ != null) {
        if (bankName_ == null || other.BankName != "") {
          BankName = other.BankName;
        }
      }
      if (other.accountNumber_ != null) {
        if (accountNumber_ == null || other.AccountNumber != "") {
          AccountNumber = other.AccountNumber;
        }
      }
      if (other.accountHolderName_ != null) {
        if (accountHolderName_ == null || other.AccountHolderName != "") {
          AccountHolderName = other.AccountHolderName;
        }
      }
      if (other.registeredIP_ != null) {
        if (registeredIP_ == null || other.RegisteredIP != "") {
          RegisteredIP = other.RegisteredIP;
        }
      }
      if (other.lastLoginIP_ != null) {
        if (lastLoginIP_ == null || other.LastLoginIP != "") {
          LastLoginIP = other.LastLoginIP;
        }
      }
      if (other.lastLogin_ != null) {
        if (lastLogin_ == null || other.LastLogin != "") {
          LastLogin = other.LastLogin;
        }
      }
      if (other.IsPasswordFormat != 0) {
        IsPasswordFormat = other.IsPasswordFormat;
      }
      if (other.LastPasswordUpdated.Length != 0) {
        LastPasswordUpdated = other.LastPasswordUpdated;
      }
      // Only true is copied, so merging can set Terms but never reset it to false.
      if (other.Terms != false) {
        Terms = other.Terms;
      }
      if (other.DateCreated.Length != 0) {
        DateCreated = other.DateCreated;
      }
      if (other.DateModified.Length != 0) {
        DateModified = other.DateModified;
      }
      if (other.error_ != null) {
        if (error_ == null) {
          // The error is merged field by field rather than replaced, so an ErrorModel is created
          // first when this message has none to merge into.
          Error = new global::SOLRITRA.GrpcService.ErrorModel();
        }
        Error.MergeFrom(other.Error);
      }
      if (other.Nationality != global::SOLRITRA.GrpcService.NationalityModel.Nnull) {
        Nationality = other.Nationality;
      }
      if (other.ModifiedBy.Length != 0) {
        ModifiedBy = other.ModifiedBy;
      }
      if (other.modifiedIP_ != null) {
        if (modifiedIP_ == null || other.ModifiedIP != "") {
          ModifiedIP = other.ModifiedIP;
        }
      }
      if (other.modifiedHostName_ != null) {
        if (modifiedHostName_ == null || other.ModifiedHostName != "") {
          ModifiedHostName = other.ModifiedHostName;
        }
      }
      if (other.ModifiedCount != 0) {
        ModifiedCount = other.ModifiedCount;
      }
      if (other.ResidenceId.Length != 0) {
        ResidenceId = other.ResidenceId;
      }
      if (other.ResidenceName.Length != 0) {
        ResidenceName = other.ResidenceName;
      }
      if (other.parkingLotNo_ != null) {
        if (parkingLotNo_ == null || other.ParkingLotNo != "") {
          ParkingLotNo = other.ParkingLotNo;
        }
      }
      // Unknown fields from both messages are combined, so this message writes out both sets of
      // unrecognized data.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage leads into InternalMergeFrom, so values read from the stream overwrite or
      // append to existing ones. Parsing into a non-empty message merges into it rather than
      // starting fresh.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current nested message, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // The switch matches whole tags, field number and wire type together. A known field
            // sent with an unexpected wire type, such as field 1 as a varint (tag 8), is therefore
            // kept as an unknown field rather than read into UserId.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a tag appears more than once, the last value read wins for plain fields.
            UserId = input.ReadString();
            break;
          }
          case 18: {
            FirstName = input.ReadString();
            break;
          }
          case 26: {
            LastName = input.ReadString();
            break;
          }
          case 34: {
            DOB = input.ReadString();
            break;
          }
          case 42: {
            Email = input.ReadString();
            break;
          }
          case 50: {
            RegisteredHostName = input.ReadString();
            break;
          }
          case 56: {
            // The raw integer is cast without validation, so enum numbers this type does not name
            // are still kept and written back.
            Gender = (global::SOLRITRA.GrpcService.GenderModel) input.ReadEnum();
            break;
          }
          case 64: {
            Status = (global::SOLRITRA.GrpcService.StatusModel) input.ReadEnum();
            break;
          }
          case 74:
          // Both encodings of field 9 are accepted: packed (74) and one value per tag (72 = 9 << 3
          // | 0). Either way, the entries are appended to the existing list.
          case 72: {
            role_.AddEntriesFrom(ref input, _repeated_role_codec);
            break;
          }
          case 82: {
            // The codec reads the wrapper message and returns its string. Under the same rule as
            // MergeFrom, a later empty value does not replace an earlier non-empty one.
            string value = _single_occupation_codec.Read(ref input);
            if (occupation_ == null || value != "") {
              Occupation = value;
            }
            break;
          }
          case 90: {
            string value = _single_nRIC_codec.Read(ref input);
            if (nRIC_ == null || value != "") {
              NRIC = value;
            }
            break;
          }
          case 98: {
            string value = _single_passport_codec.Read(ref input);
            if (passport_ == null || value != "") {
              Passport = value;
            }
            break;
          }
          case 106: {
            PhoneNumber = input.ReadString();
            break;
          }
          case 114: {
            // The bytes are read into a new ByteString that replaces the current picture.
            ProfilePicture = input.ReadBytes();
            break;
          }
          case 122: {
            CreatedBy = input.ReadString();
            break;
          }
          case 130: {
            string value = _single_bankName_codec.Read(ref input);
            if (bankName_ == null || value != "") {
              BankName = value;
            }
            break;
          }
          case 138: {
            string value = _single_accountNumber_codec.Read(ref input);
            if (accountNumber_ == null || value != "") {
              AccountNumber = value;
            }
            break;
          }
          case 146: {
            string value = _single_accountHolderName_codec.Read(ref input);
            if (accountHolderName_ == null || value != "") {
              AccountHolderName = value;
            }
            break;
          }
          case 154: {
            string value = _single_registeredIP_codec.Read(ref input);
            if (registeredIP_ == null || value != "") {
              RegisteredIP = value;
            }
            break;
          }
          case 162: {
            string value = _single_lastLoginIP_codec.Read(ref input);
            if (lastLoginIP_ == null || value != "") {
              LastLoginIP = value;
            }
            break;
          }
          case 170: {
            string value = _single_lastLogin_codec.Read(ref input);
            if (lastLogin_ == null || value != "") {
              LastLogin = value;
            }
            break;
          }
          case 176: {
            // Here 176 is the decoded tag value returned by ReadTag, not the two raw bytes 176 and
            // 1 that InternalWriteTo writes.
            IsPasswordFormat = input.ReadInt32();
            break;
          }
          case 186: {
            LastPasswordUpdated = input.ReadString();
            break;
          }
          case 192: {
            Terms = input.ReadBool();
            break;
          }
          case 202: {
            DateCreated = input.ReadString();
            break;
          }
          case 210: {
            DateModified = input.ReadString();
            break;
          }
          case 218: {
            // The existing ErrorModel is reused, so repeated occurrences of tag 218 merge into one
            // error instead of replacing it.
            if (error_ == null) {
              Error = new global::SOLRITRA.GrpcService.ErrorModel();
            }
            input.ReadMessage(Error);
            break;
          }
          case 224: {
            // Like the other enum fields, this is a direct cast with no check for named values.
            Nationality = (global::SOLRITRA.GrpcService.NationalityModel) input.ReadEnum();
            break;
          }
          case 234: {
            ModifiedBy = input.ReadString();
            break;
          }
          case 242: {
            string value = _single_modifiedIP_codec.Read(ref input);
            if (modifiedIP_ == null || value != "") {
              ModifiedIP = value;
            }
            break;
          }
          case 250: {
            string value = _single_modifiedHostName_codec.Read(ref input);
            if (modifiedHostName_ == null || value != "") {
              ModifiedHostName = value;
            }
            break;
          }
          case 256: {
            // The decoded tag 256 matches the raw bytes 128 and 2 written in InternalWriteTo.
            ModifiedCount = input.ReadInt32();
            break;
          }
          case 266: {
            ResidenceId = input.ReadString();
            break;
          }
          case 274: {
            ResidenceName = input.ReadString();
            break;
          }
          case 282: {
            string value = _single_parkingLotNo_codec.Read(ref input);
            // This is the last recognized tag. Anything larger or otherwise unmatched goes to the
            // default branch and into the unknown fields.
            if (parkingLotNo_ == null || value != "") {
              ParkingLotNo = value;
            }
            break;
          }
        }
      }
    }
  }

  #endregion
}

#endregion Designer generated code
