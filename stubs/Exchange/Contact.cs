// Stands in for the EWS Managed API (Microsoft.Exchange.WebServices.Data) contacts: Contact with its name,
// company, physical addresses, e-mail addresses and phone numbers, saved as one readable XML file in the
// contacts folder of the local mailbox store.
using System.Collections.Generic;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    #region Keys
    public enum FileAsMapping
    {
        None,
        LastCommaFirst,
        FirstSpaceLast
    }

    public enum PhysicalAddressKey
    {
        Business,
        Home,
        Other
    }

    public enum EmailAddressKey
    {
        EmailAddress1,
        EmailAddress2,
        EmailAddress3
    }

    public enum PhoneNumberKey
    {
        AssistantPhone,
        BusinessFax,
        BusinessPhone,
        BusinessPhone2,
        Callback,
        CarPhone,
        CompanyMainPhone,
        HomeFax,
        HomePhone,
        HomePhone2,
        Isdn,
        MobilePhone,
        OtherTelephone,
        Pager,
        PrimaryPhone,
        RadioPhone,
        Telex,
        TtyTddPhone
    }
    #endregion

    #region Entries
    public class EmailAddress
    {
        private string _name;
        private string _address;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(_name) ? (_address ?? "") : _name + " <" + _address + ">";
        }
    }

    public sealed class PhysicalAddressEntry
    {
        private string _street;
        private string _city;
        private string _state;
        private string _countryOrRegion;
        private string _postalCode;

        public string Street
        {
            get { return _street; }
            set { _street = value; }
        }

        public string City
        {
            get { return _city; }
            set { _city = value; }
        }

        public string State
        {
            get { return _state; }
            set { _state = value; }
        }

        public string CountryOrRegion
        {
            get { return _countryOrRegion; }
            set { _countryOrRegion = value; }
        }

        public string PostalCode
        {
            get { return _postalCode; }
            set { _postalCode = value; }
        }
    }

    /// <summary>The keyed entries of a contact (addresses, e-mail addresses, phone numbers).</summary>
    public sealed class ContactDictionary<TKey, TEntry>
    {
        private SortedDictionary<TKey, TEntry> _entries = new SortedDictionary<TKey, TEntry>();

        public TEntry this[TKey key]
        {
            get
            {
                TEntry entry;
                if (!_entries.TryGetValue(key, out entry))
                {
                    throw new KeyNotFoundException("The given key was not present in the dictionary.");
                }
                return entry;
            }
            set { _entries[key] = value; }
        }

        public bool TryGetValue(TKey key, out TEntry entry)
        {
            return _entries.TryGetValue(key, out entry);
        }

        internal IEnumerable<KeyValuePair<TKey, TEntry>> Entries
        {
            get { return _entries; }
        }
    }
    #endregion

    #region Contact
    public class Contact : Item
    {
        private string _displayName;
        private string _givenName;
        private string _middleName;
        private string _surname;
        private string _initials;
        private string _nickName;
        private FileAsMapping _fileAsMapping;
        private string _companyName;
        private string _department;
        private string _manager;
        private string _officeLocation;
        private string _profession;
        private string _jobTitle;
        private string _assistantName;
        private string _businessHomePage;
        private string _spouseName;
        private ContactDictionary<PhysicalAddressKey, PhysicalAddressEntry> _physicalAddresses = new ContactDictionary<PhysicalAddressKey, PhysicalAddressEntry>();
        private ContactDictionary<EmailAddressKey, EmailAddress> _emailAddresses = new ContactDictionary<EmailAddressKey, EmailAddress>();
        private ContactDictionary<PhoneNumberKey, string> _phoneNumbers = new ContactDictionary<PhoneNumberKey, string>();

        public Contact(ExchangeService service)
            : base(service, "IPM.Contact")
        {
        }

        #region Properties
        public string DisplayName { get { return _displayName; } set { _displayName = value; } }
        public string GivenName { get { return _givenName; } set { _givenName = value; } }
        public string MiddleName { get { return _middleName; } set { _middleName = value; } }
        public string Surname { get { return _surname; } set { _surname = value; } }
        public string Initials { get { return _initials; } set { _initials = value; } }
        public string NickName { get { return _nickName; } set { _nickName = value; } }
        public FileAsMapping FileAsMapping { get { return _fileAsMapping; } set { _fileAsMapping = value; } }
        public string CompanyName { get { return _companyName; } set { _companyName = value; } }
        public string Department { get { return _department; } set { _department = value; } }
        public string Manager { get { return _manager; } set { _manager = value; } }
        public string OfficeLocation { get { return _officeLocation; } set { _officeLocation = value; } }
        public string Profession { get { return _profession; } set { _profession = value; } }
        public string JobTitle { get { return _jobTitle; } set { _jobTitle = value; } }
        public string AssistantName { get { return _assistantName; } set { _assistantName = value; } }
        public string BusinessHomePage { get { return _businessHomePage; } set { _businessHomePage = value; } }
        public string SpouseName { get { return _spouseName; } set { _spouseName = value; } }
        public ContactDictionary<PhysicalAddressKey, PhysicalAddressEntry> PhysicalAddresses { get { return _physicalAddresses; } }
        public ContactDictionary<EmailAddressKey, EmailAddress> EmailAddresses { get { return _emailAddresses; } }
        public ContactDictionary<PhoneNumberKey, string> PhoneNumbers { get { return _phoneNumbers; } }
        #endregion

        /// <summary>The "file as" name the server works out from the mapping.</summary>
        public string FileAs
        {
            get
            {
                if (_fileAsMapping == FileAsMapping.LastCommaFirst && !string.IsNullOrEmpty(_surname) && !string.IsNullOrEmpty(_givenName))
                {
                    return _surname + ", " + _givenName;
                }
                if (_fileAsMapping == FileAsMapping.FirstSpaceLast && !string.IsNullOrEmpty(_surname) && !string.IsNullOrEmpty(_givenName))
                {
                    return _givenName + " " + _surname;
                }
                return !string.IsNullOrEmpty(_surname) ? _surname : (_givenName ?? _displayName);
            }
        }

        protected override void WriteProperties(XElement item)
        {
            base.WriteProperties(item);
            Add(item, "DisplayName", _displayName);
            Add(item, "FileAs", FileAs);
            Add(item, "GivenName", _givenName);
            Add(item, "MiddleName", _middleName);
            Add(item, "Surname", _surname);
            Add(item, "Initials", _initials);
            Add(item, "NickName", _nickName);
            Add(item, "CompanyName", _companyName);
            Add(item, "Department", _department);
            Add(item, "Manager", _manager);
            Add(item, "OfficeLocation", _officeLocation);
            Add(item, "Profession", _profession);
            Add(item, "JobTitle", _jobTitle);
            Add(item, "AssistantName", _assistantName);
            Add(item, "BusinessHomePage", _businessHomePage);
            Add(item, "SpouseName", _spouseName);
            foreach (KeyValuePair<PhysicalAddressKey, PhysicalAddressEntry> pair in _physicalAddresses.Entries)
            {
                PhysicalAddressEntry entry = pair.Value;
                if (entry == null)
                {
                    continue;
                }
                XElement address = new XElement("PhysicalAddress", new XAttribute("Key", pair.Key));
                Add(address, "Street", entry.Street);
                Add(address, "City", entry.City);
                Add(address, "State", entry.State);
                Add(address, "CountryOrRegion", entry.CountryOrRegion);
                Add(address, "PostalCode", entry.PostalCode);
                if (address.HasElements)
                {
                    item.Add(address);
                }
            }
            foreach (KeyValuePair<EmailAddressKey, EmailAddress> pair in _emailAddresses.Entries)
            {
                if (pair.Value != null)
                {
                    item.Add(new XElement("EmailAddress", new XAttribute("Key", pair.Key), new XAttribute("Name", pair.Value.Name ?? ""), pair.Value.Address ?? ""));
                }
            }
            foreach (KeyValuePair<PhoneNumberKey, string> pair in _phoneNumbers.Entries)
            {
                if (!string.IsNullOrEmpty(pair.Value))
                {
                    item.Add(new XElement("PhoneNumber", new XAttribute("Key", pair.Key), pair.Value));
                }
            }
        }
    }
    #endregion
}
