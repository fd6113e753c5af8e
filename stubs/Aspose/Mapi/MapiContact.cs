// Stand-in for Aspose.Email.Mapi.MapiContact and its property sets (Aspose.Email, paid licence: not used).
// A contact item (IPM.Contact) read from its message's property bag; saved as .msg (MsgKit) or vCard (.vcf).
using System;

namespace Aspose.Email.Mapi
{
    public enum ContactSaveFormat
    {
        Msg,
        VCard
    }

    public class MapiContact : MapiMessageItemBase
    {
        #region Properties

        private MapiContactNameInfo _nameInfo;
        private MapiContactProfessionalInfo _professionalInfo;
        private MapiContactPersonalInfo _personalInfo;
        private MapiContactPhysicalAddresses _physicalAddresses;
        private MapiContactTelephones _telephones;
        private MapiContactElectronicAddresses _electronicAddresses;

        public MapiContactNameInfo NameInfo { get { return _nameInfo ?? (_nameInfo = new MapiContactNameInfo(Properties)); } }
        public MapiContactProfessionalInfo ProfessionalInfo { get { return _professionalInfo ?? (_professionalInfo = new MapiContactProfessionalInfo(Properties)); } }
        public MapiContactPersonalInfo PersonalInfo { get { return _personalInfo ?? (_personalInfo = new MapiContactPersonalInfo(Properties)); } }
        public MapiContactPhysicalAddresses PhysicalAddresses { get { return _physicalAddresses ?? (_physicalAddresses = new MapiContactPhysicalAddresses(Properties)); } }
        public MapiContactTelephones Telephones { get { return _telephones ?? (_telephones = new MapiContactTelephones(Properties)); } }
        public MapiContactElectronicAddresses ElectronicAddresses { get { return _electronicAddresses ?? (_electronicAddresses = new MapiContactElectronicAddresses(Properties)); } }

        #endregion

        public void Save(string fileName, ContactSaveFormat format)
        {
            if (format == ContactSaveFormat.VCard)
            {
                MapiFileWriter.WriteVCard(this, fileName);
            }
            else
            {
                MapiFileWriter.WriteContactMsg(this, fileName);
            }
        }
    }

    public class MapiContactNameInfo
    {
        private readonly MapiPropertyBag _bag;

        internal MapiContactNameInfo(MapiPropertyBag bag) { _bag = bag; }

        public string DisplayName { get { return _bag.Get("DisplayName") ?? string.Join(" ", new[] { GivenName, MiddleName, Surname }).Trim().Replace("  ", " "); } }
        public string GivenName { get { return _bag.Get("GivenName"); } }
        public string MiddleName { get { return _bag.Get("MiddleName"); } }
        public string Surname { get { return _bag.Get("Surname"); } }
        public string Initials { get { return _bag.Get("Initials"); } }
        public string Nickname { get { return _bag.Get("Nickname"); } }
    }

    public class MapiContactProfessionalInfo
    {
        private readonly MapiPropertyBag _bag;

        internal MapiContactProfessionalInfo(MapiPropertyBag bag) { _bag = bag; }

        public string CompanyName { get { return _bag.Get("CompanyName"); } }
        public string DepartmentName { get { return _bag.Get("DepartmentName"); } }
        public string ManagerName { get { return _bag.Get("ManagerName"); } }
        public string OfficeLocation { get { return _bag.Get("OfficeLocation"); } }
        public string Profession { get { return _bag.Get("Profession"); } }
        public string Title { get { return _bag.Get("Title"); } }
        public string Assistant { get { return _bag.Get("Assistant"); } }
    }

    public class MapiContactPersonalInfo
    {
        private readonly MapiPropertyBag _bag;

        internal MapiContactPersonalInfo(MapiPropertyBag bag) { _bag = bag; }

        public string PersonalHomePage { get { return _bag.Get("PersonalHomePage"); } }
        public string BusinessHomePage { get { return _bag.Get("BusinessHomePage"); } }
        public string SpouseName { get { return _bag.Get("SpouseName"); } }

        /// <summary>Children's names, written ';'-separated in the store file.</summary>
        public string[] Children
        {
            get
            {
                string children = _bag.Get("Children");
                return children == null ? new string[0] : children.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
    }

    public class MapiContactPhysicalAddresses
    {
        private readonly MapiContactPhysicalAddress _homeAddress;
        private readonly MapiContactPhysicalAddress _workAddress;
        private readonly MapiContactPhysicalAddress _otherAddress;

        internal MapiContactPhysicalAddresses(MapiPropertyBag bag)
        {
            _homeAddress = new MapiContactPhysicalAddress(bag, "HomeAddress.");
            _workAddress = new MapiContactPhysicalAddress(bag, "WorkAddress.");
            _otherAddress = new MapiContactPhysicalAddress(bag, "OtherAddress.");
        }

        public MapiContactPhysicalAddress HomeAddress { get { return _homeAddress; } }
        public MapiContactPhysicalAddress WorkAddress { get { return _workAddress; } }
        public MapiContactPhysicalAddress OtherAddress { get { return _otherAddress; } }
    }

    public class MapiContactPhysicalAddress
    {
        private readonly MapiPropertyBag _bag;
        private readonly string _prefix;

        internal MapiContactPhysicalAddress(MapiPropertyBag bag, string prefix)
        {
            _bag = bag;
            _prefix = prefix;
        }

        /// <summary>The whole address; when the store holds none, made of its parts (street, city state postcode, country).</summary>
        public string Address
        {
            get
            {
                string address = _bag.Get(_prefix + "Address");
                if (address != null)
                {
                    return address;
                }
                string cityLine = string.Join(" ", Array.FindAll(new[] { City, StateOrProvince, PostalCode }, part => !string.IsNullOrWhiteSpace(part)));
                string[] lines = new[] { Street, PostOfficeBox, cityLine, Country };
                address = string.Join(Environment.NewLine, Array.FindAll(lines, line => !string.IsNullOrWhiteSpace(line)));
                return address.Length == 0 ? null : address;
            }
        }
        public string Street { get { return _bag.Get(_prefix + "Street"); } }
        public string City { get { return _bag.Get(_prefix + "City"); } }
        public string StateOrProvince { get { return _bag.Get(_prefix + "StateOrProvince"); } }
        public string PostalCode { get { return _bag.Get(_prefix + "PostalCode"); } }
        public string PostOfficeBox { get { return _bag.Get(_prefix + "PostOfficeBox"); } }
        public string Country { get { return _bag.Get(_prefix + "Country"); } }
        public string CountryCode { get { return _bag.Get(_prefix + "CountryCode"); } }
    }

    public class MapiContactTelephones
    {
        private readonly MapiPropertyBag _bag;

        internal MapiContactTelephones(MapiPropertyBag bag) { _bag = bag; }

        public string AssistantTelephoneNumber { get { return _bag.Get("AssistantTelephoneNumber"); } }
        public string Business2TelephoneNumber { get { return _bag.Get("Business2TelephoneNumber"); } }
        public string BusinessTelephoneNumber { get { return _bag.Get("BusinessTelephoneNumber"); } }
        public string CallbackTelephoneNumber { get { return _bag.Get("CallbackTelephoneNumber"); } }
        public string CarTelephoneNumber { get { return _bag.Get("CarTelephoneNumber"); } }
        public string CompanyMainTelephoneNumber { get { return _bag.Get("CompanyMainTelephoneNumber"); } }
        public string Home2TelephoneNumber { get { return _bag.Get("Home2TelephoneNumber"); } }
        public string HomeTelephoneNumber { get { return _bag.Get("HomeTelephoneNumber"); } }
        public string IsdnNumber { get { return _bag.Get("IsdnNumber"); } }
        public string MobileTelephoneNumber { get { return _bag.Get("MobileTelephoneNumber"); } }
        public string OtherTelephoneNumber { get { return _bag.Get("OtherTelephoneNumber"); } }
        public string PagerTelephoneNumber { get { return _bag.Get("PagerTelephoneNumber"); } }
        public string PrimaryTelephoneNumber { get { return _bag.Get("PrimaryTelephoneNumber"); } }
        public string RadioTelephoneNumber { get { return _bag.Get("RadioTelephoneNumber"); } }
        public string TelexNumber { get { return _bag.Get("TelexNumber"); } }
        public string TtyTddPhoneNumber { get { return _bag.Get("TtyTddPhoneNumber"); } }

        /// <summary>The number to call first: primary, else business, mobile, home.</summary>
        public string DefaultTelephoneNumber
        {
            get { return _bag.Get("DefaultTelephoneNumber") ?? PrimaryTelephoneNumber ?? BusinessTelephoneNumber ?? MobileTelephoneNumber ?? HomeTelephoneNumber; }
        }
    }

    public class MapiContactElectronicAddresses
    {
        private readonly MapiContactElectronicAddress _email1;
        private readonly MapiContactElectronicAddress _email2;
        private readonly MapiContactElectronicAddress _email3;
        private readonly MapiContactElectronicAddress _homeFax;
        private readonly MapiContactElectronicAddress _businessFax;
        private readonly MapiContactElectronicAddress _primaryFax;

        internal MapiContactElectronicAddresses(MapiPropertyBag bag)
        {
            _email1 = new MapiContactElectronicAddress(bag, "Email1.");
            _email2 = new MapiContactElectronicAddress(bag, "Email2.");
            _email3 = new MapiContactElectronicAddress(bag, "Email3.");
            _homeFax = new MapiContactElectronicAddress(bag, "HomeFax.");
            _businessFax = new MapiContactElectronicAddress(bag, "BusinessFax.");
            _primaryFax = new MapiContactElectronicAddress(bag, "PrimaryFax.");
        }

        public MapiContactElectronicAddress Email1 { get { return _email1; } }
        public MapiContactElectronicAddress Email2 { get { return _email2; } }
        public MapiContactElectronicAddress Email3 { get { return _email3; } }
        public MapiContactElectronicAddress HomeFax { get { return _homeFax; } }
        public MapiContactElectronicAddress BusinessFax { get { return _businessFax; } }
        public MapiContactElectronicAddress PrimaryFax { get { return _primaryFax; } }
    }

    public class MapiContactElectronicAddress
    {
        private readonly MapiPropertyBag _bag;
        private readonly string _prefix;

        internal MapiContactElectronicAddress(MapiPropertyBag bag, string prefix)
        {
            _bag = bag;
            _prefix = prefix;
        }

        public string DisplayName { get { return _bag.Get(_prefix + "DisplayName"); } }
        public string EmailAddress { get { return _bag.Get(_prefix + "EmailAddress"); } }
        public string FaxNumber { get { return _bag.Get(_prefix + "FaxNumber"); } }
    }
}
