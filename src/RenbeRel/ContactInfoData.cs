/*
 * Holds one contact's data as a mutable property bag made of six lists of OLMEmailAddress objects
 * and a long run of string values. Each value has a public property whose getter returns one
 * private field and whose setter overwrites it. No member validates, converts, copies or derives
 * anything, so whatever a caller stores is read back unchanged, null and empty strings included.
 * No field is initialised and no constructor is declared, so every property reads null until it is
 * set. Values that look numeric, boolean or date-like are all kept as strings, so parsing is left
 * to the code that fills and reads the object.
 */
using System.Collections.Generic;

namespace RenbeRel
{
    /// <summary>
    /// The class is not partial and does not override Equals or GetHashCode, so reference equality
    /// applies. Two instances holding identical values still compare unequal, and deduplicating
    /// contacts needs an explicit field-by-field comparison.
    /// </summary>
    public class ContactInfoData
    {
        /// <summary>
        /// The setter stores the list reference itself, not a copy. Later Add or Remove calls made
        /// through the caller's variable change what this property returns, and the getter likewise
        /// hands out the live list for in-place edits.
        /// </summary>
        public List<OLMEmailAddress> OPFContactCopyDefaultEmailAddress
        {
            get
            {
                return defaultEmailAddress;
            }
            set
            {
                defaultEmailAddress = value;
            }
        }

        /// <summary>
        /// The element type is OLMEmailAddress, the same as the e-mail lists. The getter returns
        /// null until a list is assigned, so callers that iterate it need a null check or must
        /// assign a list first.
        /// </summary>
        public List<OLMEmailAddress> OPFContactCopyDefaultIMAddress
        {
            get
            {
                return defaultIMAddress;
            }
            set
            {
                defaultIMAddress = value;
            }
        }

        /// <summary>
        /// This is one of three separate e-mail lists, alongside the ...List1 and ...List2
        /// properties. Each has its own backing field, so assigning one never touches the others,
        /// and nothing here merges them or keeps them in sync.
        /// </summary>
        public List<OLMEmailAddress> OPFContactCopyEmailAddressList
        {
            get
            {
                return emailAddressList;
            }
            set
            {
                emailAddressList = value;
            }
        }

        /// <summary>
        /// This has its own field, emailAddressList1. Setting it to null clears only this list, and
        /// the other e-mail lists keep their contents.
        /// </summary>
        public List<OLMEmailAddress> OPFContactCopyEmailAddressList1
        {
            get
            {
                return emailAddressList1;
            }
            set
            {
                emailAddressList1 = value;
            }
        }

        /// <summary>
        /// This is backed by emailAddressList2. It is independent of the default e-mail list too,
        /// so an address that appears in both must be added to each list separately.
        /// </summary>
        public List<OLMEmailAddress> OPFContactCopyEmailAddressList2
        {
            get
            {
                return emailAddressList2;
            }
            set
            {
                emailAddressList2 = value;
            }
        }

        /// <summary>
        /// If the same List instance is assigned here and to the default IM property, both
        /// properties share it, and a change made through either one shows in both.
        /// </summary>
        public List<OLMEmailAddress> OPFContactCopyIMAddressList
        {
            get
            {
                return imAddressList;
            }
            set
            {
                imAddressList = value;
            }
        }
        

        /// <summary>
        /// The value is stored as raw text with no parsing, so a malformed date or an empty string
        /// is accepted and returned as is. Any conversion to a date type, and its failure handling,
        /// belongs to calling code.
        /// </summary>
        public string OPFContactCopyDueDateTime
        {
            get
            {
                return dueDateTime;
            }
            set
            {
                dueDateTime = value;
            }
        }
        /// <summary>
        /// This is independent of the due date property. Nothing checks that the start comes before
        /// the due date or that either one is set.
        /// </summary>
        public string OPFContactCopyStartDateTime
        {
            get
            {
                return startDateTime;
            }
            set
            {
                startDateTime = value;
            }
        }
        /// <summary>
        /// The anniversary is plain text like the other dates, and it is not related to the
        /// birthday or any custom date field.
        /// </summary>
        public string OPFContactCopyAnniversary
        {
            get
            {
                return anniversary;
            }
            set
            {
                anniversary = value;
            }
        }
        /// <summary>
        /// The assistant's phone is its own field, and setting it does not change the main,
        /// business or other phone values.
        /// </summary>
        public string OPFContactCopyAssistantPhone
        {
            get
            {
                return assistantPhone;
            }
            set
            {
                assistantPhone = value;
            }
        }
        public string OPFContactCopyAstrologySign
        {
            get
            {
                return astrologySign;
            }
            set
            {
                astrologySign = value;
            }
        }
        public string OPFContactCopyBloodType
        {
            get
            {
                return bloodType;
            }
            set
            {
                bloodType = value;
            }
        }
        /// <summary>
        /// The business fax is stored apart from the home and other fax properties, and it is never
        /// copied into them.
        /// </summary>
        public string OPFContactCopyBusinessFax
        {
            get
            {
                return businessFax;
            }
            set
            {
                businessFax = value;
            }
        }
        public string OPFContactCopyBusinessHomePage
        {
            get
            {
                return businessHomePage;
            }
            set
            {
                businessHomePage = value;
            }
        }
        /// <summary>
        /// This is a second business phone, kept apart from OPFContactCopyBusinessPhone. Neither
        /// one falls back to the other when it is empty.
        /// </summary>
        public string OPFContactCopyBusinessPhone2
        {
            get
            {
                return businessPhone2;
            }
            set
            {
                businessPhone2 = value;
            }
        }
        /// <summary>
        /// This flag is a string, not a bool. For example, "true", "True" and "1" are stored
        /// literally and compare as different strings, so writers and readers must agree on one
        /// spelling.
        /// </summary>
        public string OPFContactCanDelete
        {
            get
            {
                return canDelete;
            }
            set
            {
                canDelete = value;
            }
        }
        /// <summary>
        /// This works like the delete flag. It is only stored, and nothing in this class enforces
        /// it, so setters stay callable whatever value it holds.
        /// </summary>
        public string OPFContactCanEdit
        {
            get
            {
                return canEdit;
            }
            set
            {
                canEdit = value;
            }
        }
        /// <summary>
        /// The age is not computed from the birthday. Changing the birthday leaves this value as it
        /// was, so the two can disagree unless the caller updates both.
        /// </summary>
        public string OPFContactCopyAge
        {
            get
            {
                return age;
            }
            set
            {
                age = value;
            }
        }
        public string OPFContactCopyBirthday
        {
            get
            {
                return birthday;
            }
            set
            {
                birthday = value;
            }
        }
        /// <summary>
        /// The business address is split into city, country, office, state, street and zip
        /// properties. Nothing here joins them into one address string, so each part is read and
        /// written on its own.
        /// </summary>
        public string OPFContactCopyBusinessCity
        {
            get
            {
                return businessCity;
            }
            set
            {
                businessCity = value;
            }
        }
        public string OPFContactCopyBusinessCompany
        {
            get
            {
                return businessCompany;
            }
            set
            {
                businessCompany = value;
            }
        }
        public string OPFContactCopyBusinessPhone
        {
            get
            {
                return businessPhone;
            }
            set
            {
                businessPhone = value;
            }
        }
        /// <summary>
        /// The mobile number sits among the business properties but has its own field, and it is
        /// independent of every other phone property.
        /// </summary>
        public string OPFContactCopyCellPhone
        {
            get
            {
                return cellPhone;
            }
            set
            {
                cellPhone = value;
            }
        }
        public string OPFContactCopyBusinessCountry
        {
            get
            {
                return businessCountry;
            }
            set
            {
                businessCountry = value;
            }
        }
        public string OPFContactCopyBusinessDepartment
        {
            get
            {
                return businessDepartment;
            }
            set
            {
                businessDepartment = value;
            }
        }
        public string OPFContactCopyBusinessOffice
        {
            get
            {
                return businessOffice;
            }
            set
            {
                businessOffice = value;
            }
        }
        public string OPFContactCopyBusinessState
        {
            get
            {
                return businessState;
            }
            set
            {
                businessState = value;
            }
        }
        public string OPFContactCopyBusinessStreetAddress
        {
            get
            {
                return businessStreetAddress;
            }
            set
            {
                businessStreetAddress = value;
            }
        }
        public string OPFContactCopyBusinessTitle
        {
            get
            {
                return businessTitle;
            }
            set
            {
                businessTitle = value;
            }
        }
        public string OPFContactCopyBusinessZip
        {
            get
            {
                return businessZip;
            }
            set
            {
                businessZip = value;
            }
        }
        /// <summary>
        /// The image is kept as a string like every other scalar value. The class gives no hint
        /// about its encoding and never changes it.
        /// </summary>
        public string OPFContactCopyContactImage
        {
            get
            {
                return contactImage;
            }
            set
            {
                contactImage = value;
            }
        }
        /// <summary>
        /// The display name is not derived from the first, middle or last name. Setting those
        /// leaves this value untouched, so a caller that changes the name parts must also set it.
        /// </summary>
        public string OPFContactCopyDisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }
        public string OPFContactCopyFirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;
            }
        }
        public string OPFContactCopyLastName
        {
            get
            {
                return lastName;
            }
            set
            {
                lastName = value;
            }
        }
        /// <summary>
        /// The modification value is not updated when any setter runs. It changes only when a
        /// caller assigns it.
        /// </summary>
        public string OPFContactCopyModDate
        {
            get
            {
                return modDate;
            }
            set
            {
                modDate = value;
            }
        }
        /// <summary>
        /// The notes and plain-text notes use two independent fields. Setting one does not
        /// regenerate or clear the other, so they can drift apart unless both are written.
        /// </summary>
        public string OPFContactCopyNotes
        {
            get
            {
                return notes;
            }
            set
            {
                notes = value;
            }
        }
        public string OPFContactCopyNotesPlain
        {
            get
            {
                return notesPlain;
            }
            set
            {
                notesPlain = value;
            }
        }
        /// <summary>
        /// Despite the Get in its name, this is an ordinary read-write property backed by
        /// flagStatus, just like every other member.
        /// </summary>
        public string OPFContactGetFlagStatus
        {
            get
            {
                return flagStatus;
            }
            set
            {
                flagStatus = value;
            }
        }
        /// <summary>
        /// This is another flag stored as text. Code that reads it must compare strings or parse
        /// them, and a null value means it was never set.
        /// </summary>
        public string OPFContactIsJapaneseContact
        {
            get
            {
                return isJapaneseContact;
            }
            set
            {
                isJapaneseContact = value;
            }
        }
        public string OPFContactType
        {
            get
            {
                return contactType;
            }
            set
            {
                contactType = value;
            }
        }
        /// <summary>
        /// The home address parts are stored separately, like the business and other address
        /// groups, and no group is copied from another.
        /// </summary>
        public string OPFContactCopyHomeCity
        {
            get
            {
                return homeCity;
            }
            set
            {
                homeCity = value;
            }
        }
        public string OPFContactCopyHomeCountry
        {
            get
            {
                return homeCountry;
            }
            set
            {
                homeCountry = value;
            }
        }
        public string OPFContactCopyHomeState
        {
            get
            {
                return homeState;
            }
            set
            {
                homeState = value;
            }
        }
        public string OPFContactCopyHomeStreetAddress
        {
            get
            {
                return homeStreetAddress;
            }
            set
            {
                homeStreetAddress = value;
            }
        }
        public string OPFContactCopyHomeZip
        {
            get
            {
                return homeZip;
            }
            set
            {
                homeZip = value;
            }
        }
        public string OPFContactCopyChildren
        {
            get
            {
                return children;
            }
            set
            {
                children = value;
            }
        }
        /// <summary>
        /// This property and the four after it store values in custom1Data through custom5Data.
        /// They are separate from the OPFContactCustomData5 to OPFContactCustomData8 properties
        /// further down.
        /// </summary>
        public string OPFContactCopyCustom1Data
        {
            get
            {
                return custom1Data;
            }
            set
            {
                custom1Data = value;
            }
        }
        public string OPFContactCopyCustom2Data
        {
            get
            {
                return custom2Data;
            }
            set
            {
                custom2Data = value;
            }
        }
        public string OPFContactCopyCustom3Data
        {
            get
            {
                return custom3Data;
            }
            set
            {
                custom3Data = value;
            }
        }
        public string OPFContactCopyCustom4Data
        {
            get
            {
                return custom4Data;
            }
            set
            {
                custom4Data = value;
            }
        }
        /// <summary>
        /// This is backed by custom5Data, not customData5. For example, setting this to "x" leaves
        /// OPFContactCustomData5 null.
        /// </summary>
        public string OPFContactCopyCustom5Data
        {
            get
            {
                return custom5Data;
            }
            set
            {
                custom5Data = value;
            }
        }
        /// <summary>
        /// The three custom dates are plain strings, stored without format checks, just like the
        /// due and start dates.
        /// </summary>
        public string OPFContactCopyCustomDate1
        {
            get
            {
                return customDate1;
            }
            set
            {
                customDate1 = value;
            }
        }
        public string OPFContactCopyCustomDate2
        {
            get
            {
                return customDate2;
            }
            set
            {
                customDate2 = value;
            }
        }
        public string OPFContactCopyCustomDate3
        {
            get
            {
                return customDate3;
            }
            set
            {
                customDate3 = value;
            }
        }
        /// <summary>
        /// The four custom phone slots each have their own field, and nothing keeps them ordered or
        /// reuses an empty slot.
        /// </summary>
        public string OPFContactCopyCustomPhone1
        {
            get
            {
                return customPhone1;
            }
            set
            {
                customPhone1 = value;
            }
        }
        public string OPFContactCopyCustomPhone2
        {
            get
            {
                return customPhone2;
            }
            set
            {
                customPhone2 = value;
            }
        }
        public string OPFContactCopyCustomPhone3
        {
            get
            {
                return customPhone3;
            }
            set
            {
                customPhone3 = value;
            }
        }
        public string OPFContactCopyCustomPhone4
        {
            get
            {
                return customPhone4;
            }
            set
            {
                customPhone4 = value;
            }
        }
        /// <summary>
        /// This is stored apart from OPFContactCopyChildren, and setting one does not fill the
        /// other.
        /// </summary>
        public string OPFContactCopyFuriganaChildrensNames
        {
            get
            {
                return furiganaChildrensNames;
            }
            set
            {
                furiganaChildrensNames = value;
            }
        }
        public string OPFContactCopyHomeFax
        {
            get
            {
                return homeFax;
            }
            set
            {
                homeFax = value;
            }
        }
        public string OPFContactCopyHomePhone
        {
            get
            {
                return homePhone;
            }
            set
            {
                homePhone = value;
            }
        }
        /// <summary>
        /// This second home phone has its own field and does not fall back to
        /// OPFContactCopyHomePhone.
        /// </summary>
        public string OPFContactCopyHomePhone2
        {
            get
            {
                return homePhone2;
            }
            set
            {
                homePhone2 = value;
            }
        }
        public string OPFContactCopyHomeWebPage
        {
            get
            {
                return homeWebPage;
            }
            set
            {
                homeWebPage = value;
            }
        }
        public string OPFContactCopyInterests
        {
            get
            {
                return interests;
            }
            set
            {
                interests = value;
            }
        }
        /// <summary>
        /// The middle name is kept alongside the first and last names and is never combined with
        /// them here.
        /// </summary>
        public string OPFContactCopyMiddleName
        {
            get
            {
                return middleName;
            }
            set
            {
                middleName = value;
            }
        }
        public string OPFContactCopyNickName
        {
            get
            {
                return nickName;
            }
            set
            {
                nickName = value;
            }
        }
        /// <summary>
        /// The "other" address group mirrors the home and business groups with its own city,
        /// country, state, street and zip fields.
        /// </summary>
        public string OPFContactCopyOtherCity
        {
            get
            {
                return otherCity;
            }
            set
            {
                otherCity = value;
            }
        }
        public string OPFContactCopyOtherCountry
        {
            get
            {
                return otherCountry;
            }
            set
            {
                otherCountry = value;
            }
        }
        public string OPFContactCopyOtherFax
        {
            get
            {
                return otherFax;
            }
            set
            {
                otherFax = value;
            }
        }
        public string OPFContactCopyOtherPhone
        {
            get
            {
                return otherPhone;
            }
            set
            {
                otherPhone = value;
            }
        }
        public string OPFContactCopyOtherState
        {
            get
            {
                return otherState;
            }
            set
            {
                otherState = value;
            }
        }
        public string OPFContactCopyOtherStreetAddress
        {
            get
            {
                return otherStreetAddress;
            }
            set
            {
                otherStreetAddress = value;
            }
        }
        public string OPFContactCopyOtherZip
        {
            get
            {
                return otherZip;
            }
            set
            {
                otherZip = value;
            }
        }
        public string OPFContactCopyPager
        {
            get
            {
                return pager;
            }
            set
            {
                pager = value;
            }
        }
        public string OPFContactCopyRadioPhone
        {
            get
            {
                return radioPhone;
            }
            set
            {
                radioPhone = value;
            }
        }
        /// <summary>
        /// Despite Set in its name, this is an ordinary read-write property. Reading it returns
        /// whatever nameSuffix holds.
        /// </summary>
        public string OPFContactCopySetNameSuffix
        {
            get
            {
                return nameSuffix;
            }
            set
            {
                nameSuffix = value;
            }
        }
        public string OPFContactCopySpousesName
        {
            get
            {
                return spousesName;
            }
            set
            {
                spousesName = value;
            }
        }
        /// <summary>
        /// This title is separate from OPFContactCopyBusinessTitle, and assigning one never changes
        /// the other.
        /// </summary>
        public string OPFContactCopyTitle
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }
        /// <summary>
        /// This property and the next three use fields customData5 through customData8. None of
        /// them shares storage with the custom1Data to custom5Data group.
        /// </summary>
        public string OPFContactCustomData5
        {
            get
            {
                return customData5;
            }
            set
            {
                customData5 = value;
            }
        }
        public string OPFContactCustomData6
        {
            get
            {
                return customData6;
            }
            set
            {
                customData6 = value;
            }
        }
        public string OPFContactCustomData7
        {
            get
            {
                return customData7;
            }
            set
            {
                customData7 = value;
            }
        }
        public string OPFContactCustomData8
        {
            get
            {
                return customData8;
            }
            set
            {
                customData8 = value;
            }
        }
        /// <summary>
        /// The main phone is its own value and is not chosen from the business, home or cell
        /// numbers.
        /// </summary>
        public string OPFContactMainPhone
        {
            get
            {
                return mainPhone;
            }
            set
            {
                mainPhone = value;
            }
        }

        /// <summary>
        /// Every field below is private and reached only through its matching property above.
        /// Adding validation or a default for a value means changing just that property's
        /// accessors.
        /// </summary>
        private List<OLMEmailAddress> defaultEmailAddress;
        private List<OLMEmailAddress> defaultIMAddress;
        private List<OLMEmailAddress> emailAddressList;
        private List<OLMEmailAddress> emailAddressList1;
        private List<OLMEmailAddress> emailAddressList2;
        /// <summary>
        /// Like the other five list fields, this one starts as null, not as an empty list, until a
        /// setter assigns it.
        /// </summary>
        private List<OLMEmailAddress> imAddressList;
        /// <summary>
        /// The string fields start as null, not as empty strings. A value explicitly set to ""
        /// stays distinguishable from one that was never set.
        /// </summary>
        private string dueDateTime;
        private string startDateTime;
        private string anniversary;
        private string assistantPhone;
        private string astrologySign;
        private string bloodType;
        private string businessFax;
        private string businessHomePage;
        private string businessPhone2;
        /// <summary>
        /// The two permission flags are plain strings with no default. When unset, they read as
        /// null, not as a false value.
        /// </summary>
        private string canDelete;
        private string canEdit;
        private string age;
        private string birthday;
        private string businessCity;
        private string businessCompany;
        private string businessPhone;
        private string cellPhone;
        private string businessCountry;
        private string businessDepartment;
        private string businessOffice;
        private string businessState;
        private string businessStreetAddress;
        private string businessTitle;
        private string businessZip;
        private string contactImage;
        private string displayName;
        private string firstName;
        private string lastName;
        private string modDate;
        private string notes;
        private string notesPlain;
        /// <summary>
        /// This field backs OPFContactGetFlagStatus.
        /// </summary>
        private string flagStatus;
        private string isJapaneseContact;
        private string contactType;
        private string homeCity;
        private string homeCountry;
        private string homeState;
        private string homeStreetAddress;
        private string homeZip;
        private string children;
        /// <summary>
        /// The custom1Data to custom5Data fields back the OPFContactCopyCustomNData properties.
        /// </summary>
        private string custom1Data;
        private string custom2Data;
        private string custom3Data;
        private string custom4Data;
        private string custom5Data;
        private string customDate1;
        private string customDate2;
        private string customDate3;
        private string customPhone1;
        private string customPhone2;
        private string customPhone3;
        private string customPhone4;
        private string furiganaChildrensNames;
        private string homeFax;
        private string homePhone;
        private string homePhone2;
        private string homeWebPage;
        private string interests;
        private string middleName;
        private string nickName;
        private string otherCity;
        private string otherCountry;
        private string otherFax;
        private string otherPhone;
        private string otherState;
        private string otherStreetAddress;
        private string otherZip;
        private string pager;
        private string radioPhone;
        /// <summary>
        /// This field backs OPFContactCopySetNameSuffix.
        /// </summary>
        private string nameSuffix;
        private string spousesName;
        private string title;
        /// <summary>
        /// customData5 is a different field from custom5Data above, so the two similarly named
        /// properties never share a value.
        /// </summary>
        private string customData5;
        private string customData6;
        private string customData7;
        private string customData8;
        /// <summary>
        /// mainPhone backs OPFContactMainPhone and is not related to any other phone field.
        /// </summary>
        private string mainPhone;
    }
}
