/*
 * Writes Outlook items, read through Aspose MAPI types, to one CSV file with CsvHelper. The calls
 * run in order: CSVOpen, then optionally WriteCSVHeader, then any number of Write...Record calls,
 * then CSVClose. Each record method copies an item into a flat record object and passes it to
 * WriteRecord, which puts a header row before the first record and before each change of record
 * class. The two writers and _headerType are the state these calls share. Every public method
 * returns false instead of letting an exception out.
 */
using Aspose.Email.Mapi;
using CsvHelper;
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace RenbeRel
{
    #region Declaration
    /// <summary>
    /// One instance holds at most one open CSV file, through the writer fields, between CSVOpen and
    /// CSVClose.
    /// </summary>
    public class ExportCSVLib
    {

        #region Global Variable
        /// <summary>
        /// Used to maintains Destination Path
        /// </summary>
        string _destonationPath;
        /// <summary>
        /// Used to maintains the folder the CSV file is written in
        /// </summary>
        string _folderPath;
        /// <summary>
        /// Used to maintains the open CSV file
        /// </summary>
        StreamWriter _streamWriter;
        /// <summary>
        /// CsvHelper writer over the open CSV file
        /// </summary>
        CsvWriter _csvWriter;
        /// <summary>
        /// Record class whose header row heads the records now written (null until the first record)
        /// </summary>
        Type _headerType;
        #endregion

        #region Properties
        /// <summary>
        ///  Used to get/set Destination Path
        /// </summary>
        public string destonationPath
        {
            //property set and get of _destonationPath
            get { return _destonationPath; }
            set { _destonationPath = value; }
        }
        /// <summary>
        ///  Used to get/set the folder the CSV file is written in
        /// </summary>
        public string folderPath
        {
            //property set and get of _folderPath
            get { return _folderPath; }
            // A non-empty folderPath takes precedence over destonationPath when CSVOpen picks the
            // folder.
            set { _folderPath = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Used to join recipients of one type as "Name&lt;address&gt;;"
        /// </summary>
        private string GetRecipients(IEnumerable recipients, MapiRecipientType recipientType)
        {
            // Each matching recipient adds "Name<address>;", so two To recipients give
            // "A<a@x>;B<b@x>;" and none gives "". An exception partway through returns what was
            // joined so far.
            string szRecipients = "";
            try
            {
                foreach (MapiRecipient recip in recipients)
                {
                    if (recip.RecipientType == recipientType)
                    {
                        szRecipients = szRecipients + recip.DisplayName + "<" + recip.EmailAddress + ">" + ";";
                    }
                }
            }
            catch { }
            return szRecipients;
        }

        /// <summary>
        /// Used to write one record; a header row of its columns goes first when the record kind changes
        /// </summary>
        private bool WriteRecord<T>(T record)
        {
            try
            {
                // No open file means CSVOpen was never called, failed, or was followed by
                // CSVClose. In each of these cases the record is dropped and false returned.
                if (_csvWriter == null)
                {
                    return false;
                }
                // A header is written on the first record and whenever the record class changes.
                // For example, mail, mail, contact gives: mail header, row, row, an empty row,
                // contact header, row.
                if (_headerType != typeof(T))
                {
                    if (_headerType != null)
                    {
                        // Ending the already finished row again leaves an empty row between the
                        // two blocks.
                        _csvWriter.NextRecord();
                    }
                    // CsvHelper takes the column names from the public members of T, so the header
                    // matches the values WriteRecord writes for the same class.
                    _csvWriter.WriteHeader<T>();
                    _csvWriter.NextRecord();
                    _headerType = typeof(T);
                }
                // Any failure here returns false without resetting _headerType; part of the row
                // may already be in the file.
                _csvWriter.WriteRecord(record);
                _csvWriter.NextRecord();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static string DateText(DateTime date)
        {
            // DateTime.MinValue, the default for an unset date, becomes an empty cell. Any other
            // date is formatted with the current culture.
            return date == DateTime.MinValue ? "" : date.ToString();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Used to create the CSV file name.csv in the folder path
        /// </summary>
        /// <param name="name">file name without extension</param>
        /// <returns>Returns true/false</returns>
        public bool CSVOpen(string name)
        {
            try
            {
                // If both folderPath and destonationPath are empty, CreateDirectory throws and the
                // catch returns false.
                string szFolder = string.IsNullOrEmpty(folderPath) ? destonationPath : folderPath;
                if (!Directory.Exists(szFolder))
                {
                    Directory.CreateDirectory(szFolder);
                }
                // false overwrites any existing file of that name. UTF8Encoding(true) writes a
                // byte-order mark so that readers can recognise the file as UTF-8.
                _streamWriter = new StreamWriter(Path.Combine(szFolder, name + ".csv"), false, new UTF8Encoding(true));
                _csvWriter = new CsvWriter(_streamWriter);
                // Clearing _headerType makes the first record of the new file write its header.
                _headerType = null;
                return true;
            }
            catch
            {
                // CSVClose disposes whatever was created and clears both fields, so later Write
                // calls return false.
                CSVClose();
                return false;
            }
        }

        /// <summary>
        /// Used to start the records: the header row holds the columns of the kind of item the folder holds
        /// (mail, contact, appointment or task), known with its first record, which writes it
        /// </summary>
        /// <returns>Returns true/false</returns>
        public bool WriteCSVHeader()
        {
            // Nothing is written here. Clearing _headerType only makes the next record start with
            // a header, without an empty row, even if it is of the same class as the last one. The
            // result tells whether a file is open.
            _headerType = null;
            return _csvWriter != null;
        }

        /// <summary>
        /// Used to write a mail as a CSV record
        /// </summary>
        /// <param name="message">Aspose.Email.Mapi.MapiMessage object</param>
        /// <param name="cnt">index of the item in its folder</param>
        /// <returns>Returns true/false</returns>
        public bool WriteMailRecord(MapiMessage message, int cnt)
        {
            try
            {
                _mapiMailItems mailItem = new _mapiMailItems();
                // SrNo is 1-based: cnt 0 gives "1".
                mailItem.SrNo = (cnt + 1).ToString();
                mailItem.From = message.SenderName;
                mailItem.FromAddres = message.SenderEmailAddress;
                mailItem.Subject = message.Subject;
                mailItem.To = GetRecipients(message.Recipients, MapiRecipientType.MAPI_TO);
                mailItem.Cc = GetRecipients(message.Recipients, MapiRecipientType.MAPI_CC);
                mailItem.Bcc = GetRecipients(message.Recipients, MapiRecipientType.MAPI_BCC);
                mailItem.Date = DateText(message.DeliveryTime);
                // Multi-line bodies stay in one cell because CsvHelper quotes fields that contain
                // separators, quotes or line breaks.
                mailItem.TXTBody = message.Body;
                mailItem.HTMLBody = message.BodyHtml;
                return WriteRecord(mailItem);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Used to write a contact as a CSV record
        /// </summary>
        /// <param name="mContact">Aspose.Email.Mapi.MapiContact object</param>
        /// <param name="cnt">index of the item in its folder</param>
        /// <returns>Returns true/false</returns>
        public bool WriteContactRecord(MapiContact mContact, int cnt)
        {
            try
            {
                // If any nested part of the contact is null, the resulting NullReferenceException
                // is caught below and the contact is not written.
                _mapiContactItems contactItem = new _mapiContactItems();
                contactItem.SrNo = (cnt + 1).ToString();
                contactItem.DisplayName = mContact.NameInfo.DisplayName;
                contactItem.GivenName = mContact.NameInfo.GivenName;
                contactItem.Initials = mContact.NameInfo.Initials;
                contactItem.MiddleName = mContact.NameInfo.MiddleName;
                contactItem.Nickname = mContact.NameInfo.Nickname;
                contactItem.Surname = mContact.NameInfo.Surname;
                contactItem.CompanyName = mContact.ProfessionalInfo.CompanyName;
                contactItem.Assistant = mContact.ProfessionalInfo.Assistant;
                contactItem.DepartmentName = mContact.ProfessionalInfo.DepartmentName;
                contactItem.ManagerName = mContact.ProfessionalInfo.ManagerName;
                contactItem.OfficeLocation = mContact.ProfessionalInfo.OfficeLocation;
                contactItem.Profession = mContact.ProfessionalInfo.Profession;
                contactItem.Title = mContact.ProfessionalInfo.Title;
                // The home, other and work addresses each fill the same eight columns.
                contactItem.HomeAddress_Address = mContact.PhysicalAddresses.HomeAddress.Address;
                contactItem.HomeAddress_City = mContact.PhysicalAddresses.HomeAddress.City;
                contactItem.HomeAddress_Country = mContact.PhysicalAddresses.HomeAddress.Country;
                contactItem.HomeAddress_CountryCode = mContact.PhysicalAddresses.HomeAddress.CountryCode;
                contactItem.HomeAddress_PostalCode = mContact.PhysicalAddresses.HomeAddress.PostalCode;
                contactItem.HomeAddress_PostOfficeBox = mContact.PhysicalAddresses.HomeAddress.PostOfficeBox;
                contactItem.HomeAddress_StateOrProvince = mContact.PhysicalAddresses.HomeAddress.StateOrProvince;
                contactItem.HomeAddress_Street = mContact.PhysicalAddresses.HomeAddress.Street;
                contactItem.OtherAddress_Address = mContact.PhysicalAddresses.OtherAddress.Address;
                contactItem.OtherAddress_City = mContact.PhysicalAddresses.OtherAddress.City;
                contactItem.OtherAddress_Country = mContact.PhysicalAddresses.OtherAddress.Country;
                contactItem.OtherAddress_CountryCode = mContact.PhysicalAddresses.OtherAddress.CountryCode;
                contactItem.OtherAddress_PostalCode = mContact.PhysicalAddresses.OtherAddress.PostalCode;
                contactItem.OtherAddress_PostOfficeBox = mContact.PhysicalAddresses.OtherAddress.PostOfficeBox;
                contactItem.OtherAddress_StateOrProvince = mContact.PhysicalAddresses.OtherAddress.StateOrProvince;
                contactItem.OtherAddress_Street = mContact.PhysicalAddresses.OtherAddress.Street;
                contactItem.WorkAddress_Address = mContact.PhysicalAddresses.WorkAddress.Address;
                contactItem.WorkAddress_City = mContact.PhysicalAddresses.WorkAddress.City;
                contactItem.WorkAddress_Country = mContact.PhysicalAddresses.WorkAddress.Country;
                contactItem.WorkAddress_CountryCode = mContact.PhysicalAddresses.WorkAddress.CountryCode;
                contactItem.WorkAddress_PostalCode = mContact.PhysicalAddresses.WorkAddress.PostalCode;
                contactItem.WorkAddress_PostOfficeBox = mContact.PhysicalAddresses.WorkAddress.PostOfficeBox;
                contactItem.WorkAddress_StateOrProvince = mContact.PhysicalAddresses.WorkAddress.StateOrProvince;
                contactItem.WorkAddress_Street = mContact.PhysicalAddresses.WorkAddress.Street;
                contactItem.Email1_DisplayName = mContact.ElectronicAddresses.Email1.DisplayName;
                contactItem.Email1_EmailAddress = mContact.ElectronicAddresses.Email1.EmailAddress;
                contactItem.Email2_DisplayName = mContact.ElectronicAddresses.Email2.DisplayName;
                contactItem.Email2_EmailAddress = mContact.ElectronicAddresses.Email2.EmailAddress;
                contactItem.Email3_DisplayName = mContact.ElectronicAddresses.Email3.DisplayName;
                contactItem.Email3_EmailAddress = mContact.ElectronicAddresses.Email3.EmailAddress;
                // DefaultEmailAddress is the first non-empty of Email1 to Email3. For example, an
                // empty Email1 and an Email2 of "x" give "x"; when all three are empty, Email3's
                // value is used as it is.
                if (!string.IsNullOrEmpty(contactItem.Email1_EmailAddress))
                {
                    contactItem.DefaultEmailAddress = contactItem.Email1_EmailAddress;
                }
                else if (!string.IsNullOrEmpty(contactItem.Email2_EmailAddress))
                {
                    contactItem.DefaultEmailAddress = contactItem.Email2_EmailAddress;
                }
                else
                {
                    contactItem.DefaultEmailAddress = contactItem.Email3_EmailAddress;
                }
                contactItem.HomeFax_FaxNumber = mContact.ElectronicAddresses.HomeFax.FaxNumber;
                contactItem.BusinessFax_FaxNumber = mContact.ElectronicAddresses.BusinessFax.FaxNumber;
                contactItem.BusinessHomePage = mContact.PersonalInfo.BusinessHomePage;
                // The children's names share one cell, separated by "; ". A null array gives an
                // empty string.
                contactItem.Children = string.Join("; ", mContact.PersonalInfo.Children ?? new string[0]);
                contactItem.PersonalHomePage = mContact.PersonalInfo.PersonalHomePage;
                contactItem.SpouseName = mContact.PersonalInfo.SpouseName;
                contactItem.AssistantTelephoneNumber = mContact.Telephones.AssistantTelephoneNumber;
                contactItem.Business2TelephoneNumber = mContact.Telephones.Business2TelephoneNumber;
                contactItem.BusinessTelephoneNumber = mContact.Telephones.BusinessTelephoneNumber;
                contactItem.CallbackTelephoneNumber = mContact.Telephones.CallbackTelephoneNumber;
                contactItem.CarTelephoneNumber = mContact.Telephones.CarTelephoneNumber;
                contactItem.CompanyMainTelephoneNumber = mContact.Telephones.CompanyMainTelephoneNumber;
                contactItem.DefaultTelephoneNumber = mContact.Telephones.DefaultTelephoneNumber;
                contactItem.Home2TelephoneNumber = mContact.Telephones.Home2TelephoneNumber;
                contactItem.HomeTelephoneNumber = mContact.Telephones.HomeTelephoneNumber;
                contactItem.IsdnNumber = mContact.Telephones.IsdnNumber;
                contactItem.MobileTelephoneNumber = mContact.Telephones.MobileTelephoneNumber;
                contactItem.OtherTelephoneNumber = mContact.Telephones.OtherTelephoneNumber;
                contactItem.PagerTelephoneNumber = mContact.Telephones.PagerTelephoneNumber;
                contactItem.PrimaryTelephoneNumber = mContact.Telephones.PrimaryTelephoneNumber;
                contactItem.RadioTelephoneNumber = mContact.Telephones.RadioTelephoneNumber;
                contactItem.TelexNumber = mContact.Telephones.TelexNumber;
                contactItem.TtyTddPhoneNumber = mContact.Telephones.TtyTddPhoneNumber;
                contactItem.Subject = mContact.Subject;
                contactItem.TXTBody = mContact.Body;
                contactItem.HTMLBody = mContact.BodyHtml;
                contactItem.To = GetRecipients(mContact.Recipients, MapiRecipientType.MAPI_TO);
                contactItem.Cc = GetRecipients(mContact.Recipients, MapiRecipientType.MAPI_CC);
                contactItem.Bcc = GetRecipients(mContact.Recipients, MapiRecipientType.MAPI_BCC);
                return WriteRecord(contactItem);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Used to write an appointment as a CSV record
        /// </summary>
        /// <param name="mapiCalendar">Aspose.Email.Mapi.MapiCalendar object</param>
        /// <param name="cnt">index of the item in its folder</param>
        /// <returns>Returns true/false</returns>
        public bool WriteCalendarRecord(MapiCalendar mapiCalendar, int cnt)
        {
            try
            {
                _mapiCalendarItems calendarItem = new _mapiCalendarItems();
                calendarItem.SrNo = (cnt + 1).ToString();
                calendarItem.Subject = mapiCalendar.Subject;
                calendarItem.StartDate = DateText(mapiCalendar.StartDate);
                calendarItem.EndDate = DateText(mapiCalendar.EndDate);
                calendarItem.Location = mapiCalendar.Location;
                calendarItem.To = GetRecipients(mapiCalendar.Recipients, MapiRecipientType.MAPI_TO);
                calendarItem.Cc = GetRecipients(mapiCalendar.Recipients, MapiRecipientType.MAPI_CC);
                calendarItem.Bcc = GetRecipients(mapiCalendar.Recipients, MapiRecipientType.MAPI_BCC);
                // Each list already ends with ';', so joining them gives one ';'-separated list of
                // all recipients.
                calendarItem.Attendees = calendarItem.To + calendarItem.Cc + calendarItem.Bcc;
                calendarItem.TXTBody = mapiCalendar.Body;
                calendarItem.HTMLBody = mapiCalendar.BodyHtml;
                return WriteRecord(calendarItem);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Used to write a task as a CSV record
        /// </summary>
        /// <param name="mapiTask">Aspose.Email.Mapi.MapiTask object</param>
        /// <param name="cnt">index of the item in its folder</param>
        /// <returns>Returns true/false</returns>
        public bool WriteTaskRecord(MapiTask mapiTask, int cnt)
        {
            try
            {
                _mapiTaskItems taskItem = new _mapiTaskItems();
                // Record classes differ per item kind, so a folder mixing tasks with other items
                // gets a new header at each switch.
                taskItem.SrNo = (cnt + 1).ToString();
                taskItem.Subject = mapiTask.Subject;
                taskItem.StartDate = DateText(mapiTask.StartDate);
                taskItem.DueDate = DateText(mapiTask.DueDate);
                taskItem.To = GetRecipients(mapiTask.Recipients, MapiRecipientType.MAPI_TO);
                taskItem.Cc = GetRecipients(mapiTask.Recipients, MapiRecipientType.MAPI_CC);
                taskItem.Bcc = GetRecipients(mapiTask.Recipients, MapiRecipientType.MAPI_BCC);
                taskItem.TXTBody = mapiTask.Body;
                taskItem.HTMLBody = mapiTask.BodyHtml;
                return WriteRecord(taskItem);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Used to close the CSV file
        /// </summary>
        /// <returns>Returns true/false</returns>
        public bool CSVClose()
        {
            try
            {
                if (_csvWriter != null)
                {
                    // Flush pushes buffered rows into the stream writer before disposal.
                    _csvWriter.Flush();
                    _csvWriter.Dispose();
                }
                if (_streamWriter != null)
                {
                    // A second Dispose on a StreamWriter does nothing, so disposing it after the
                    // CSV writer has no further effect.
                    _streamWriter.Dispose();
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                // The fields are cleared even when disposal fails. After this, Write methods
                // return false and CSVClose can be called again, returning true.
                _csvWriter = null;
                _streamWriter = null;
            }
        }
        #endregion
    }
    #endregion
}
