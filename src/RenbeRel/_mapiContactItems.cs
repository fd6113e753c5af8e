/*
 * Holds one contact's details as a flat record of string properties, grouped into identity, three
 * postal addresses, email and fax entries, personal details, telephone numbers and message-style
 * settings. Each public property is a plain get/set pair over its own private field, so the value
 * written is exactly the one read back, with no trimming, parsing or checks in between. The fields
 * have no initializers and the class declares no constructor, so every value starts as null until
 * a caller assigns it. No member reads another, so properties can be set in any order and none
 * needs another to be filled first.
 */
using RenbeRel;

namespace RenbeRel
{
    /// <summary>
    /// Carries data only and has no methods beyond the property accessors, so any conversion,
    /// validation or copying to or from another store happens in the code that fills or reads an
    /// instance. It is a mutable class, so every holder of the same instance sees the others'
    /// writes at once.
    /// </summary>
    public class _mapiContactItems
    {
        #region Properties

        #region Info

        /// <summary>
        /// SrNo is kept as text rather than a number, so a value like "007" keeps its leading
        /// zeros. Ordering by it compares characters, not magnitude: under ordinal comparison "10"
        /// sorts before "9" because '1' is less than '9'.
        /// </summary>
        public string SrNo { get { return this._srNo; } set { this._srNo = value; } }
        public string ShortName { get { return this._shortName; } set { this._shortName = value; } }
        /// <summary>
        /// DisplayName and FileUnder are stored apart from the name parts that follow. Setting
        /// GivenName or Surname does not rebuild either of them, so a caller that changes one must
        /// update the others itself if they are meant to agree.
        /// </summary>
        public string DisplayName { get { return this._displayName; } set { this._displayName = value; } }
        public string FileUnder { get { return this._fileUnder; } set { this._fileUnder = value; } }
        public string GivenName { get { return this._givenName; } set { this._givenName = value; } }
        /// <summary>
        /// Initials is its own field and is not derived from GivenName or MiddleName. Changing
        /// either name leaves Initials as it was.
        /// </summary>
        public string Initials { get { return this._initials; } set { this._initials = value; } }
        public string MiddleName { get { return this._middleName; } set { this._middleName = value; } }
        public string Nickname { get { return this._nickname; } set { this._nickname = value; } }
        public string Surname { get { return this._surname; } set { this._surname = value; } }
        /// <summary>
        /// CompanyName is free text with no link to the work address group. Filling one does not
        /// fill the other.
        /// </summary>
        public string CompanyName { get { return this._companyName; } set { this._companyName = value; } }
        /// <summary>
        /// Assistant holds only a name. The matching number is kept in AssistantTelephoneNumber,
        /// and nothing here ties the two together.
        /// </summary>
        public string Assistant { get { return this._assistant; } set { this._assistant = value; } }
        public string DepartmentName { get { return this._departmentName; } set { this._departmentName = value; } }
        public string ManagerName { get { return this._managerName; } set { this._managerName = value; } }
        public string OfficeLocation { get { return this._officeLocation; } set { this._officeLocation = value; } }
        public string Profession { get { return this._profession; } set { this._profession = value; } }
        public string Title { get { return this._title; } set { this._title = value; } }

        #endregion

        #region Addresses

        /// <summary>
        /// The home address is split into eight independent strings. HomeAddress_Address is not
        /// built from Street, City, PostalCode and the rest, and those parts are not parsed out of
        /// it. If only one side was set, a reader can find the whole and the parts disagreeing.
        /// </summary>
        public string HomeAddress_Address { get { return this._homeAddress_Address; } set { this._homeAddress_Address = value; } }
        public string HomeAddress_City { get { return this._homeAddress_City; } set { this._homeAddress_City = value; } }
        public string HomeAddress_Country { get { return this._homeAddress_Country; } set { this._homeAddress_Country = value; } }
        /// <summary>
        /// Country and CountryCode have no mapping between them. Setting one leaves the other
        /// unchanged, which is null unless it was assigned.
        /// </summary>
        public string HomeAddress_CountryCode { get { return this._homeAddress_CountryCode; } set { this._homeAddress_CountryCode = value; } }
        public string HomeAddress_PostalCode { get { return this._homeAddress_PostalCode; } set { this._homeAddress_PostalCode = value; } }
        public string HomeAddress_PostOfficeBox { get { return this._homeAddress_PostOfficeBox; } set { this._homeAddress_PostOfficeBox = value; } }
        public string HomeAddress_StateOrProvince { get { return this._homeAddress_StateOrProvince; } set { this._homeAddress_StateOrProvince = value; } }
        public string HomeAddress_Street { get { return this._homeAddress_Street; } set { this._homeAddress_Street = value; } }

        /// <summary>
        /// Uses the same eight-part layout as the home address, but the groups share no fields.
        /// Copying a home address here means assigning all eight properties one by one.
        /// </summary>
        public string OtherAddress_Address { get { return this._otherAddress_Address; } set { this._otherAddress_Address = value; } }
        public string OtherAddress_City { get { return this._otherAddress_City; } set { this._otherAddress_City = value; } }
        public string OtherAddress_Country { get { return this._otherAddress_Country; } set { this._otherAddress_Country = value; } }
        public string OtherAddress_CountryCode { get { return this._otherAddress_CountryCode; } set { this._otherAddress_CountryCode = value; } }
        public string OtherAddress_PostalCode { get { return this._otherAddress_PostalCode; } set { this._otherAddress_PostalCode = value; } }
        public string OtherAddress_PostOfficeBox { get { return this._otherAddress_PostOfficeBox; } set { this._otherAddress_PostOfficeBox = value; } }
        public string OtherAddress_StateOrProvince { get { return this._otherAddress_StateOrProvince; } set { this._otherAddress_StateOrProvince = value; } }
        public string OtherAddress_Street { get { return this._otherAddress_Street; } set { this._otherAddress_Street = value; } }

        /// <summary>
        /// The work address follows the same eight-part pattern, with the same rule: the combined
        /// Address and the separate parts are never kept in step automatically.
        /// </summary>
        public string WorkAddress_Address { get { return this._workAddress_Address; } set { this._workAddress_Address = value; } }
        public string WorkAddress_City { get { return this._workAddress_City; } set { this._workAddress_City = value; } }
        public string WorkAddress_Country { get { return this._workAddress_Country; } set { this._workAddress_Country = value; } }
        public string WorkAddress_CountryCode { get { return this._workAddress_CountryCode; } set { this._workAddress_CountryCode = value; } }
        public string WorkAddress_PostalCode { get { return this._workAddress_PostalCode; } set { this._workAddress_PostalCode = value; } }
        public string WorkAddress_PostOfficeBox { get { return this._workAddress_PostOfficeBox; } set { this._workAddress_PostOfficeBox = value; } }
        public string WorkAddress_StateOrProvince { get { return this._workAddress_StateOrProvince; } set { this._workAddress_StateOrProvince = value; } }
        public string WorkAddress_Street { get { return this._workAddress_Street; } set { this._workAddress_Street = value; } }

        #endregion

        #region EmailIDs

        /// <summary>
        /// DefaultEmailAddress is a separate field, not a reference to one of the numbered entries
        /// below. It does not change when Email1_EmailAddress or any other entry changes.
        /// </summary>
        public string DefaultEmailAddress { get { return this._defaultEmailAddress; } set { this._defaultEmailAddress = value; } }

        /// <summary>
        /// Each numbered entry is four strings with the same suffixes. No flag marks an entry as
        /// present, so an unused entry simply has null in all four fields.
        /// </summary>
        public string Email1_DisplayName { get { return this._email1_DisplayName; } set { this._email1_DisplayName = value; } }
        public string Email1_EmailAddress { get { return this._email1_EmailAddress; } set { this._email1_EmailAddress = value; } }
        /// <summary>
        /// Every entry in this region uses the same four-part layout. That is why the email entries
        /// have a FaxNumber and the fax entries below have an EmailAddress.
        /// </summary>
        public string Email1_FaxNumber { get { return this._email1_FaxNumber; } set { this._email1_FaxNumber = value; } }
        public string Email1_OriginalDisplayName { get { return this._email1_OriginalDisplayName; } set { this._email1_OriginalDisplayName = value; } }

        public string Email2_DisplayName { get { return this._email2_DisplayName; } set { this._email2_DisplayName = value; } }
        public string Email2_EmailAddress { get { return this._email2_EmailAddress; } set { this._email2_EmailAddress = value; } }
        public string Email2_FaxNumber { get { return this._email2_FaxNumber; } set { this._email2_FaxNumber = value; } }
        public string Email2_OriginalDisplayName { get { return this._email2_OriginalDisplayName; } set { this._email2_OriginalDisplayName = value; } }

        public string Email3_DisplayName { get { return this._email3_DisplayName; } set { this._email3_DisplayName = value; } }
        public string Email3_EmailAddress { get { return this._email3_EmailAddress; } set { this._email3_EmailAddress = value; } }
        public string Email3_FaxNumber { get { return this._email3_FaxNumber; } set { this._email3_FaxNumber = value; } }
        public string Email3_OriginalDisplayName { get { return this._email3_OriginalDisplayName; } set { this._email3_OriginalDisplayName = value; } }

        /// <summary>
        /// The home, business and primary fax entries reuse that four-part layout. Each one's
        /// FaxNumber is stored apart from the telephone numbers in the Contacts region.
        /// </summary>
        public string HomeFax_DisplayName { get { return this._homeFax_DisplayName; } set { this._homeFax_DisplayName = value; } }
        public string HomeFax_EmailAddress { get { return this._homeFax_EmailAddress; } set { this._homeFax_EmailAddress = value; } }
        public string HomeFax_FaxNumber { get { return this._homeFax_FaxNumber; } set { this._homeFax_FaxNumber = value; } }
        public string HomeFax_OriginalDisplayName { get { return this._homeFax_OriginalDisplayName; } set { this._homeFax_OriginalDisplayName = value; } }

        public string BusinessFax_DisplayName { get { return this._businessFax_DisplayName; } set { this._businessFax_DisplayName = value; } }
        public string BusinessFax_EmailAddress { get { return this._businessFax_EmailAddress; } set { this._businessFax_EmailAddress = value; } }
        public string BusinessFax_FaxNumber { get { return this._businessFax_FaxNumber; } set { this._businessFax_FaxNumber = value; } }
        public string BusinessFax_OriginalDisplayName { get { return this._businessFax_OriginalDisplayName; } set { this._businessFax_OriginalDisplayName = value; } }

        public string PrimaryFax_DisplayName { get { return this._primaryFax_DisplayName; } set { this._primaryFax_DisplayName = value; } }
        public string PrimaryFax_EmailAddress { get { return this._primaryFax_EmailAddress; } set { this._primaryFax_EmailAddress = value; } }
        public string PrimaryFax_FaxNumber { get { return this._primaryFax_FaxNumber; } set { this._primaryFax_FaxNumber = value; } }
        public string PrimaryFax_OriginalDisplayName { get { return this._primaryFax_OriginalDisplayName; } set { this._primaryFax_OriginalDisplayName = value; } }

        #endregion

        #region HomeDetails

        /// <summary>
        /// The properties in this region mix personal items with business ones such as Account,
        /// BusinessHomePage and CustomerId. All of them are free text with no format enforced.
        /// </summary>
        public string Account { get { return this._account; } set { this._account = value; } }
        public string BusinessHomePage { get { return this._businessHomePage; } set { this._businessHomePage = value; } }
        public string Children { get { return this._children; } set { this._children = value; } }
        public string ComputerNetworkName { get { return this._computerNetworkName; } set { this._computerNetworkName = value; } }
        public string CustomerId { get { return this._customerId; } set { this._customerId = value; } }
        public string FreeBusyLocation { get { return this._freeBusyLocation; } set { this._freeBusyLocation = value; } }
        public string FtpSite { get { return this._ftpSite; } set { this._ftpSite = value; } }
        /// <summary>
        /// Gender is a plain string, and no set of allowed values is enforced. Any text, including
        /// an empty string, is stored as given.
        /// </summary>
        public string Gender { get { return this._gender; } set { this._gender = value; } }
        public string GovernmentIdNumber { get { return this._governmentIdNumber; } set { this._governmentIdNumber = value; } }
        public string Hobbies { get { return this._hobbies; } set { this._hobbies = value; } }
        /// <summary>
        /// Html is a different field from HTMLBody in the Settings group. Neither is copied into
        /// the other, so both can hold different content at the same time.
        /// </summary>
        public string Html { get { return this._html; } set { this._html = value; } }
        public string InstantMessagingAddress { get { return this._instantMessagingAddress; } set { this._instantMessagingAddress = value; } }
        public string Language { get { return this._language; } set { this._language = value; } }
        public string Location { get { return this._location; } set { this._location = value; } }
        public string Notes { get { return this._notes; } set { this._notes = value; } }
        public string OrganizationalIdNumber { get { return this._organizationalIdNumber; } set { this._organizationalIdNumber = value; } }
        public string ReferredByName { get { return this._referredByName; } set { this._referredByName = value; } }
        public string PersonalHomePage { get { return this._personalHomePage; } set { this._personalHomePage = value; } }
        public string SpouseName { get { return this._spouseName; } set { this._spouseName = value; } }
        /// <summary>
        /// Birthday and WeddingAnniversary are text, not DateTime, so their format is whatever the
        /// writer used. Comparing or sorting them needs parsing first: ordinally "10/1" sorts
        /// before "2/1" because '1' is less than '2'.
        /// </summary>
        public string Birthday { get { return this._birthday; } set { this._birthday = value; } }
        public string WeddingAnniversary { get { return this._weddingAnniversary; } set { this._weddingAnniversary = value; } }

        #endregion

        #region Contacts

        /// <summary>
        /// Telephone numbers are strings, so spaces, plus signs and parentheses are kept exactly as
        /// written. Nothing normalizes them, so "+1 555 0100" and "15550100" do not compare equal.
        /// </summary>
        public string AssistantTelephoneNumber { get { return this._assistantTelephoneNumber; } set { this._assistantTelephoneNumber = value; } }
        public string Business2TelephoneNumber { get { return this._business2TelephoneNumber; } set { this._business2TelephoneNumber = value; } }
        public string BusinessTelephoneNumber { get { return this._businessTelephoneNumber; } set { this._businessTelephoneNumber = value; } }
        public string CallbackTelephoneNumber { get { return this._callbackTelephoneNumber; } set { this._callbackTelephoneNumber = value; } }
        public string CarTelephoneNumber { get { return this._carTelephoneNumber; } set { this._carTelephoneNumber = value; } }
        public string CompanyMainTelephoneNumber { get { return this._companyMainTelephoneNumber; } set { this._companyMainTelephoneNumber = value; } }
        /// <summary>
        /// DefaultTelephoneNumber and PrimaryTelephoneNumber are two independent fields. Neither is
        /// chosen from or synced with the other numbers in this region.
        /// </summary>
        public string DefaultTelephoneNumber { get { return this._defaultTelephoneNumber; } set { this._defaultTelephoneNumber = value; } }
        public string Home2TelephoneNumber { get { return this._home2TelephoneNumber; } set { this._home2TelephoneNumber = value; } }
        public string HomeTelephoneNumber { get { return this._homeTelephoneNumber; } set { this._homeTelephoneNumber = value; } }
        public string IsdnNumber { get { return this._isdnNumber; } set { this._isdnNumber = value; } }
        public string MobileTelephoneNumber { get { return this._mobileTelephoneNumber; } set { this._mobileTelephoneNumber = value; } }
        public string OtherTelephoneNumber { get { return this._otherTelephoneNumber; } set { this._otherTelephoneNumber = value; } }
        public string PagerTelephoneNumber { get { return this._pagerTelephoneNumber; } set { this._pagerTelephoneNumber = value; } }
        public string PrimaryTelephoneNumber { get { return this._primaryTelephoneNumber; } set { this._primaryTelephoneNumber = value; } }
        public string RadioTelephoneNumber { get { return this._radioTelephoneNumber; } set { this._radioTelephoneNumber = value; } }
        public string TelexNumber { get { return this._telexNumber; } set { this._telexNumber = value; } }
        public string TtyTddPhoneNumber { get { return this._ttyTddPhoneNumber; } set { this._ttyTddPhoneNumber = value; } }

        /// <summary>
        /// UseAutocomplete is a string rather than a bool, so a reader has to parse it.
        /// bool.TryParse gives true for "True" or "true" and returns false for null, "" or "yes",
        /// leaving the output as false.
        /// </summary>
        public string UseAutocomplete { get { return this._useAutocomplete; } set { this._useAutocomplete = value; } }

        #endregion

        #region Settings

        /// <summary>
        /// Subject, both bodies and the recipient fields sit on the contact record itself. To, Cc
        /// and Bcc are each one string, so several recipients must be packed into it with whatever
        /// separator the caller uses, and nothing here splits them.
        /// </summary>
        public string Subject { get { return this._subject; } set { this._subject = value; } }
        /// <summary>
        /// TXTBody and HTMLBody are stored separately. Setting one does not clear or regenerate the
        /// other, so a reader choosing between them has to check each for null itself.
        /// </summary>
        public string TXTBody { get { return this._txtBody; } set { this._txtBody = value; } }
        public string HTMLBody { get { return this._htmlBody; } set { this._htmlBody = value; } }
        public string To { get { return this._to; } set { this._to = value; } }
        public string Cc { get { return this._cc; } set { this._cc = value; } }
        public string Bcc { get { return this._bcc; } set { this._bcc = value; } }

        #endregion

        #endregion

        #region Global Declaration

        #region Info

        /// <summary>
        /// These are the backing fields for the Info properties, one per property and in the same
        /// order. Being private, they are reached from outside only through the matching accessor.
        /// </summary>
        private string _srNo;
        private string _shortName;
        private string _displayName;
        private string _fileUnder;
        private string _givenName;
        private string _initials;
        private string _middleName;
        private string _nickname;
        private string _surname;
        private string _companyName;
        private string _assistant;
        private string _departmentName;
        private string _managerName;
        private string _officeLocation;
        private string _profession;
        private string _title;

        #endregion

        #region Addresses

        /// <summary>
        /// Backing fields for the three address groups, eight per group. Each property reads and
        /// writes only its own field.
        /// </summary>
        private string _homeAddress_Address;
        private string _homeAddress_City;
        private string _homeAddress_Country;
        private string _homeAddress_CountryCode;
        private string _homeAddress_PostalCode;
        private string _homeAddress_PostOfficeBox;
        private string _homeAddress_StateOrProvince;
        private string _homeAddress_Street;

        private string _otherAddress_Address;
        private string _otherAddress_City;
        private string _otherAddress_Country;
        private string _otherAddress_CountryCode;
        private string _otherAddress_PostalCode;
        private string _otherAddress_PostOfficeBox;
        private string _otherAddress_StateOrProvince;
        private string _otherAddress_Street;

        private string _workAddress_Address;
        private string _workAddress_City;
        private string _workAddress_Country;
        private string _workAddress_CountryCode;
        private string _workAddress_PostalCode;
        private string _workAddress_PostOfficeBox;
        private string _workAddress_StateOrProvince;
        private string _workAddress_Street;

        #endregion

        #region EmailIDs

        /// <summary>
        /// Backing fields for the default email address and the six four-part email and fax
        /// entries. Every one of them starts as null.
        /// </summary>
        private string _defaultEmailAddress;

        private string _email1_DisplayName;
        private string _email1_EmailAddress;
        private string _email1_FaxNumber;
        private string _email1_OriginalDisplayName;

        private string _email2_DisplayName;
        private string _email2_EmailAddress;
        private string _email2_FaxNumber;
        private string _email2_OriginalDisplayName;

        private string _email3_DisplayName;
        private string _email3_EmailAddress;
        private string _email3_FaxNumber;
        private string _email3_OriginalDisplayName;

        private string _homeFax_DisplayName;
        private string _homeFax_EmailAddress;
        private string _homeFax_FaxNumber;
        private string _homeFax_OriginalDisplayName;

        private string _businessFax_DisplayName;
        private string _businessFax_EmailAddress;
        private string _businessFax_FaxNumber;
        private string _businessFax_OriginalDisplayName;

        private string _primaryFax_DisplayName;
        private string _primaryFax_EmailAddress;
        private string _primaryFax_FaxNumber;
        private string _primaryFax_OriginalDisplayName;

        #endregion

        #region HomeDetails

        /// <summary>
        /// Backing fields for the HomeDetails properties, including the string-typed dates. No
        /// conversion happens when they are stored.
        /// </summary>
        private string _account;
        private string _businessHomePage;
        private string _children;
        private string _computerNetworkName;
        private string _customerId;
        private string _freeBusyLocation;
        private string _ftpSite;
        private string _gender;
        private string _governmentIdNumber;
        private string _hobbies;
        private string _html;
        private string _instantMessagingAddress;
        private string _language;
        private string _location;
        private string _notes;
        private string _organizationalIdNumber;
        private string _referredByName;
        private string _personalHomePage;
        private string _spouseName;
        private string _birthday;
        private string _weddingAnniversary;

        #endregion

        #region Contacts

        /// <summary>
        /// Backing fields for the telephone numbers. Each holds the text exactly as assigned.
        /// </summary>
        private string _assistantTelephoneNumber;
        private string _business2TelephoneNumber;
        private string _businessTelephoneNumber;
        private string _callbackTelephoneNumber;
        private string _carTelephoneNumber;
        private string _companyMainTelephoneNumber;
        private string _defaultTelephoneNumber;
        private string _home2TelephoneNumber;
        private string _homeTelephoneNumber;
        private string _isdnNumber;
        private string _mobileTelephoneNumber;
        private string _otherTelephoneNumber;
        private string _pagerTelephoneNumber;
        private string _primaryTelephoneNumber;
        private string _radioTelephoneNumber;
        private string _telexNumber;
        private string _ttyTddPhoneNumber;

        /// <summary>
        /// Holds the UseAutocomplete text unparsed. Interpreting it as true or false is left to the
        /// reader.
        /// </summary>
        private string _useAutocomplete;

        #endregion

        #region Settings

        /// <summary>
        /// Backing fields for Subject, the two bodies and the recipient fields. Like the rest, they
        /// stay null until they are set.
        /// </summary>
        private string _subject;
        private string _txtBody;
        private string _htmlBody;
        private string _to;
        private string _cc;
        private string _bcc;

        #endregion

        #endregion
    }
}
