/*
 * Exports Aspose.Email MAPI items (mail messages, calendar entries and contacts) into newly
 * created Lotus Notes databases through the Domino COM classes. A caller opens a session with
 * initSession, sets destonationPath, then calls BasicFirstTimeInit to create a mail database from
 * the first mail template that opens and, if it can, a separate address book database.
 * set_notes_folder then enables a folder in the mail database and records its name, and each _set_
 * method builds one Notes document, saves it and files it in that folder. The session, both
 * databases, the folder name and the current body type and content live in instance fields shared
 * by these calls, so each call overwrites the body fields of the one before. Most failures are
 * swallowed and come back as a false return or an error message box.
 */
using Microsoft.Win32;
using Aspose.Email.Mapi;
using System;
using System.Linq;
using System.Runtime;

using System.Windows.Forms;
using System.Runtime.InteropServices;
using Domino;
using System.IO;

namespace RenbeRel
{
    #region Declaration    
    /// <summary>
    /// All state lives in the fields below, and each public method reads fields filled by earlier
    /// calls. A _set_ method called before BasicFirstTimeInit finds db unset and returns false.
    /// </summary>
    public class ExportNSFLib
    {
      
        #region Global Variable
        /// <summary>
        /// Used to maintains Destination (object Module) Path 
        /// </summary>
        string _destonationPath;
        /// <summary>
        /// Session opened by initSession. Every database lookup, stream and user name read below
        /// goes through it, and disconnect only clears this reference.
        /// </summary>
        NotesSession _nSession;
        /// <summary> 
        /// Domino.NotesDbDirectory object
        /// </summary>
        NotesDbDirectory _dir;
        /// <summary>
        /// Domino.NotesDatabase object
        /// </summary>
        NotesDatabase _db;
        /// <summary>
        /// Domino.NotesDatabase object
        /// </summary>
        NotesDatabase _template;
        /// <summary>
        /// Address book template opened in BasicFirstTimeInit. addressdb is created from it and
        /// keeps its earlier value if that step fails.
        /// </summary>
        NotesDatabase _AddressBooktemplate;
        /// <summary>
        /// Domino.NotesDatabase object
        /// </summary>
        NotesDatabase _addressdb;
        /// <summary>
        /// Used to maintains body type
        /// </summary>
        string _bodytype;
        /// <summary>
        /// Used to maintains szBodyContent
        /// </summary>
        string _szBodyContent;
        /// <summary>
        /// Used to maintains Main store Path 
        /// </summary>
        
        string _mainStrorePath;
        /// <summary>
        /// Full file name of the address book database, built by MailFileName with its NSF flag
        /// set, so it carries the .nsf suffix twice.
        /// </summary>
        string _AddressBookStrorePath;
        /// <summary>
        /// Folder name recorded by set_notes_folder once the folder is enabled. It is exposed
        /// through the _folder_path property and passed to every PutInFolder call.
        /// </summary>
        string _notesFolderPath;
        #endregion

        #region Properties
        /// <summary>
        ///  Used to get/set Destination (object Module) Path 
        /// </summary> 
        public string destonationPath
        {
            //property set and get of _destonationPath
            get { return _destonationPath; }
            // Must be set before BasicFirstTimeInit, because MailFileName combines it with the
            // store name to place both new databases.
            set { _destonationPath = value; }
        }

        public NotesSession nSession
        {
            //property set and get of _nSession
            get { return _nSession; }
            // Normally assigned by initSession and cleared by disconnect. Setting it from outside
            // skips the Initialize call.
            set { _nSession = value; }
        }
        /// <summary>
        /// Used to get/set Domino.NotesDbDirectory object
        /// </summary> 
        public NotesDbDirectory dir
        {
            //property set and get of _dir
            get { return _dir; }
            set { _dir = value; }
        }
        /// <summary>
        /// Used to get/set Domino.NotesDatabase object
        /// </summary> 
        public NotesDatabase db
        {
            //property set and get of _db
            get { return _db; }
            set { _db = value; }
        }

        /// <summary>
        /// Used to get/set Domino.NotesDatabase object
        /// </summary> 
        public NotesDatabase template
        {
            //property set and get of _template
            get { return _template; }
            set { _template = value; }
        }
        public NotesDatabase AddressBooktemplate
        {
            //property set and get of _AddressBooktemplate
            get { return _AddressBooktemplate; }
            set { _AddressBooktemplate = value; }
        }

        /// <summary>
        /// Used to get/set Domino.NotesDatabase object
        /// </summary> 
        public NotesDatabase addressdb
        {
            //property set and get of _addressdb
            get { return _addressdb; }
            set { _addressdb = value; }
        }
        /// <summary>
        /// Used to get/set bodyType
        /// </summary> 
        public string bodytype
        {
            //property set and get of _bodytype
            get { return _bodytype; }
            // Holds RICHTEXT, PLAINTEXT or RTF. _set_mail and _set_contact write it before
            // building the MIME body and then branch on it.
            set { _bodytype = value; }
        }
        /// <summary>
        /// Used to get/set szBodyContent
        /// </summary> 
        public string szBodyContent
        {
            //property set and get of _szBodyContent
            get { return _szBodyContent; }
            set { _szBodyContent = value; }
        }
        /// <summary>
        /// Used to get/set Main store Path
        /// </summary> 
        public string mainStrorePath
        {
            //property set and get of _mainStrorePath
            get { return _mainStrorePath; }
            // BasicFirstTimeInit fills this with the mail database file name returned by
            // MailFileName.
            set { _mainStrorePath = value; }
        }
        /// <summary>
        /// Used to get/set Address book Store Path
        /// </summary> 
        public string AddressBookStrorePath
        {
            //property set and get of _AddressBookStrorePath
            get { return _AddressBookStrorePath; }
            set { _AddressBookStrorePath = value; }
        }
        /// <summary>
        /// Used to get/set Notes Folder Path
        /// </summary> 
        public string _folder_path
        {
            //property set and get of _notesFolderPath
            get { return _notesFolderPath; }
            // set_notes_folder writes here after enabling the folder, and the _set_ methods read
            // it for PutInFolder.
            set { _notesFolderPath = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Used to display error message
        /// </summary>
        /// <param name="error">error message</param>
        public void ShowErrorMessage(string error)
        {
            // Null or empty text shows nothing, so callers can pass an exception message without
            // checking it first.
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error, "Lotus Notes Export Component", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only drops the session reference; db and addressdb keep theirs. Later calls that reach
        /// nSession fail or skip that step until initSession runs again.
        /// </summary>
        public void disconnect()
        {
            try
            {
                if (nSession != null)
                {
                    nSession = null;
                }
            }
            catch (System.Exception ex) { ShowErrorMessage(ex.Message); }
           
        }

        /// <summary>
        /// Splits strDirName on backslashes and appends each non-empty piece to strBasePathName
        /// with Path.Combine, so doubled or trailing separators vanish: base Out with name
        /// sub\\Archive.nsf gives Out\sub\Archive.nsf. Any exception, such as a null name or an
        /// invalid path character, is swallowed and the path built so far is returned, which for a
        /// null name is the base unchanged.
        /// </summary>
        private string GetPathName(string strBasePathName, string strDirName)
        {
            string strPathName = strBasePathName;

            try
            {
                foreach (string pathEntry in strDirName.Split('\\'))
                {
                    if (!string.IsNullOrEmpty(pathEntry))
                        strPathName = Path.Combine(strPathName, pathEntry);
                }
            }
            catch (System.Exception)
            {               
            }

            return strPathName;
        }

        /// <summary>
        /// Use to create the new dbname with full path 
        /// </summary>
        /// <param name="dbName">Path of new database to create</param>
        /// <returns>Database Name with full Path</returns>
        private string MailFileName(string dbName, bool NSF)
        {
            // Builds the file name for a new database under destonationPath, and the name always
            // ends in .nsf. With NSF true a second .nsf goes before it, so Archive becomes
            // Archive.nsf.nsf; with NSF false it becomes Archive.nsf.
            string populatedString = "";
            if (NSF)
            {
                populatedString = @".nsf";
            }

            string popPath = GetPathName(destonationPath, dbName + populatedString + @".nsf");
            // If that file already exists, DateTime.Now.ToString() is inserted after the name with
            // colons and slashes removed. Its format follows the current culture, so spaces and
            // other separators stay in the name, and the new name is not checked again.
            if (System.IO.File.Exists(popPath))
            {
                string timeStamp = DateTime.Now.ToString();
                timeStamp = timeStamp.Replace(@":", "");
                timeStamp = timeStamp.Replace(@"/", "");
                popPath = GetPathName(destonationPath, dbName + timeStamp + populatedString + @".nsf");
            }
            return popPath;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Used to set Calendar to Lotus notes via COM using C#
        /// </summary>
        /// <param name="mapiCalendar">Aspose.Email.Mapi.MapiCalendar object</param>
        /// <returns>Returns true/false</returns>
        public bool _set_calendar(Aspose.Email.Mapi.MapiCalendar mapiCalendar,string SenderEmailAddress="")
        {
            // Writes one appointment into the mail database db. Each group of items is set in its
            // own try block, so a bad date or a null field drops only that group. The method
            // returns false only when creating, computing, saving or filing the document throws.
            try
            {
                NotesDocument _doc = db.CreateDocument();
                // From starts empty so the item exists even when the recipient block below fails
                // before it writes the sender.
                _doc.ReplaceItemValue("From", "");
                try
                {
                    _doc.ReplaceItemValue("Form", "Appointment");
                    _doc.ReplaceItemValue("Type", "Appointment");
                }
                catch { }
                try
                {
                    // Convert.ToDateTime turns the start into a DateTime, and that one value
                    // becomes the alarm time, the calendar time and the start time.
                    DateTime dt_start = Convert.ToDateTime(mapiCalendar.StartDate);
                    _doc.ReplaceItemValue("AlarmTime", dt_start);
                    _doc.ReplaceItemValue("CalendarDateTime", dt_start);
                    _doc.ReplaceItemValue("StartDateTime", dt_start);
                }
                catch { }
                try
                {
                    DateTime dt_end = Convert.ToDateTime(mapiCalendar.EndDate);
                    _doc.ReplaceItemValue("EndDateTime", dt_end);
                }
                catch { }
                try
                {
                    _doc.ReplaceItemValue("Subject", mapiCalendar.Subject);
                }
                catch { }
                try
                {
                    _doc.ReplaceItemValue("Location", mapiCalendar.Location);
                }
                catch { }
                try
                {
                    string szRecipientsTo = "";
                    string szRecipientsCc = "";
                    string szRecipientsBcc = "";



                    // Each recipient becomes DisplayName<EmailAddress> followed by a semicolon and
                    // is appended to the string for its type, so two To recipients give
                    // Name1<addr1>;Name2<addr2>;.
                    foreach (MapiRecipient recip in mapiCalendar.Recipients)
                    {
                        if (recip.RecipientType == MapiRecipientType.MAPI_TO)
                        {
                            szRecipientsTo += recip.DisplayName + "<" + recip.EmailAddress + ">" + ";";
                        }
                        if (recip.RecipientType == MapiRecipientType.MAPI_CC)
                        {
                            szRecipientsCc += recip.DisplayName + "<" + recip.EmailAddress + ">" + ";";
                        }
                        if (recip.RecipientType == MapiRecipientType.MAPI_BCC)
                        {
                            szRecipientsBcc += recip.DisplayName + "<" + recip.EmailAddress + ">" + ";";
                        }
                    }

                    _doc.ReplaceItemValue("Body", mapiCalendar.Body);
                    _doc.ReplaceItemValue("SendTo", szRecipientsTo);
                   _doc.ReplaceItemValue("From", SenderEmailAddress);
                    _doc.ReplaceItemValue("Location", mapiCalendar.Location);

                    // Reading the user name throws when nSession is null. Body, SendTo and From
                    // are already written by then, so only the delivery report items are lost.
                    string mailsendersname = nSession.UserName;
                    _doc.ReplaceItemValue("DeliveryReport", "DELIVERED");
                    // DeliveryReport is first replaced with DELIVERED and then gets the session
                    // user name appended, which leaves an item with two values.
                    _doc.AppendItemValue("DeliveryReport", mailsendersname);
                    _doc.ReplaceItemValue("Location", mapiCalendar.Location);
                }
                catch
                {
                }
                // ComputeWithForm runs the form's formulas on the document, and its false second
                // argument keeps validation errors from throwing. Save forces the write, and
                // PutInFolder with true creates the folder if it is missing.
                _doc.ComputeWithForm(true, false);
                _doc.Save(true, true, false);
                _doc.PutInFolder(_folder_path, true);
                _doc = null;



                return true;
            }
            catch
            {
                return false;
            }
        }




        /// <summary>
        /// Used to set mail to Lotus notes via COM using C#
        /// </summary>
        /// <param name="message">Aspose.Email.Mapi.MapiMessage object</param>
        /// <returns>Returns true/false</returns>
        public bool _set_mail(Aspose.Email.Mapi.MapiMessage message)
        {
            // Turns one MAPI message into a Memo document in db, with the body as a MIME part and
            // the attachments as embedded files. An exception before the save returns false and
            // leaves the document unsaved; a failing attachment is only skipped.
            try
            {
                // tmp file path for body content                
                String body_tmp = Path.GetTempPath();
                // The body type decides the shared bodytype and szBodyContent fields: HTML maps to
                // RICHTEXT with BodyHtml, plain text to PLAINTEXT with Body, and any other type to
                // RTF with BodyRtf.
                if (message.BodyType == BodyContentType.Html)
                {
                    body_tmp = body_tmp + @"\Body.htm";
                    bodytype = "RICHTEXT";
                    szBodyContent = message.BodyHtml;
                }
                else if (message.BodyType == BodyContentType.PlainText)
                {
                    bodytype = "PLAINTEXT";
                    body_tmp = body_tmp + @"\Body.txt";
                    szBodyContent = message.Body;
                }
                else
                {
                    bodytype = "RTF";
                    body_tmp = body_tmp + @"\Body.htm";
                    szBodyContent = message.BodyRtf;
                }
                string szSender = message.SenderName;

                // The sender becomes Name<address> only when the address is neither null nor
                // empty; otherwise the bare sender name is used.
                if ((message.SenderEmailAddress != "") && message.SenderEmailAddress != null)
                {
                    szSender = szSender + "<" + message.SenderEmailAddress + ">";
                }

                string szRecipientsTo = "";
                string szRecipientsCc = "";
                string szRecipientsBcc = "";
                // Recipients are joined the same way as in _set_calendar, one semicolon-terminated
                // DisplayName<EmailAddress> entry per recipient, sorted into To, Cc and Bcc by
                // type.
                foreach (MapiRecipient recip in message.Recipients)
                {

                    if (recip.RecipientType == MapiRecipientType.MAPI_TO)
                    {

                        szRecipientsTo = szRecipientsTo + recip.DisplayName + "<" + recip.EmailAddress + ">" + ";";
                    }
                    if (recip.RecipientType == MapiRecipientType.MAPI_CC)
                    {
                        szRecipientsCc = szRecipientsCc + recip.DisplayName + "<" + recip.EmailAddress + ">" + ";";
                    }
                    if (recip.RecipientType == MapiRecipientType.MAPI_BCC)
                    {
                        szRecipientsBcc = szRecipientsBcc + recip.DisplayName + "<" + recip.EmailAddress + ">" + ";";
                    }

                }
                // A Notes stream holds the body text. It is written once, handed to the MIME
                // entity and then closed.
                NotesStream tmpStream = nSession.CreateStream();
                NotesDocument mailDoc = db.CreateDocument();
                mailDoc.ReplaceItemValue("Form", "Memo");
                // Body is created as a MIME entity. The subject, the three recipient lists and the
                // sender are stored as headers on it, not as separate items.
                NotesMIMEEntity bodyPart = mailDoc.CreateMIMEEntity("Body");
                bodyPart.CreateHeader("Subject").SetHeaderVal(message.Subject);
                bodyPart.CreateHeader("To").SetHeaderVal(szRecipientsTo);
                bodyPart.CreateHeader("Cc").SetHeaderVal(szRecipientsCc);
                bodyPart.CreateHeader("Bcc").SetHeaderVal(szRecipientsBcc);
                bodyPart.CreateHeader("From").SetHeaderVal(szSender);
                mailDoc.ReplaceItemValue("PostedDate", message.DeliveryTime);

                tmpStream.WriteText(szBodyContent, EOL_TYPE.EOL_ANY);
                MIME_ENCODING encodingType = MIME_ENCODING.ENC_NONE;
                // Only RICHTEXT goes in as text/html; PLAINTEXT and RTF both go in as text/plain.
                // ConvertMime is a session setting, so turning it on here also applies to later
                // documents in this session.
                if (bodytype == "RICHTEXT")
                {
                    bodyPart.SetContentFromText(tmpStream, "text/html", encodingType);
                    nSession.ConvertMime = true;
                }
                else
                {
                    bodyPart.SetContentFromText(tmpStream, "text/plain", MIME_ENCODING.ENC_NONE);
                }
                tmpStream.Close();
                // Attachments go into a separate rich text item named Attachment, which is created
                // only when there is at least one attachment.
                if (message.Attachments.Count > 0)
                {
                    NotesRichTextItem rti = mailDoc.CreateRichTextItem("Attachment");
                    foreach (MapiAttachment attachment in message.Attachments)
                    {
                        // tmp file path for attachments
                       try
                        {
                            String tempDir = Path.GetTempPath();
                            // Path.GetFileName drops any directory part of the attachment name.
                            // The check below then skips any name whose full path would fall
                            // outside the temp directory.
                            String attach_tmp = Path.Combine(tempDir, Path.GetFileName(attachment.FileName));
                            if (!Path.GetFullPath(attach_tmp).StartsWith(Path.GetFullPath(tempDir), StringComparison.OrdinalIgnoreCase))
                                continue;
                            // Each attachment is written to a temp file, embedded from that file
                            // and then deleted. An exception at any step moves on to the next
                            // attachment.
                            SaveFile(attach_tmp, attachment.BinaryData);
                            rti.EmbedObject(EMBED_TYPE.EMBED_ATTACHMENT, "", attach_tmp, "Attachment");
                            File.Delete(attach_tmp);
                        }
                        catch { continue; }
                        
                    }
                }
                // The memo is saved with force on, then filed in the folder recorded by
                // set_notes_folder and created there if missing.
                mailDoc.Save(true, true, false);
                mailDoc.PutInFolder(_folder_path, true);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Writes the whole buffer to the path, creating or overwriting the file. An empty buffer
        /// gives an empty file and true. A null buffer returns false, and a write failure sends the
        /// exception text to the console and returns false.
        /// </summary>
        private bool SaveFile(string str_dest_file_path_with_file_name, byte[] buffer)
        {
            try
            {
                if (buffer != null)
                {
                    using (FileStream fsNew = new FileStream(str_dest_file_path_with_file_name,
                        FileMode.Create, FileAccess.Write))
                    {
                        fsNew.Write(buffer, 0, buffer.Length);
                    }
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("The following error occurred: {0}", ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Used to set Contact to Lotus notes via COM using C#
        /// </summary>
        /// <param name="mContact">Aspose.Email.Mapi.MapiContact object</param>
        /// <returns>Returns true/false</returns>
        public bool _set_contact(Aspose.Email.Mapi.MapiContact mContact)
        {
            // Builds a Person document in addressdb, so it returns false when BasicFirstTimeInit
            // could not create that database. The body is chosen and stored as in _set_mail. The
            // contact's name, work, personal, phone, fax and address properties are then copied
            // into Person items one by one, and a null nested info object makes the whole call
            // return false.
            try
            {
                if (mContact.BodyType == BodyContentType.Html)
                {
                    bodytype = "RICHTEXT";
                    szBodyContent = mContact.BodyHtml;
                }
                else if (mContact.BodyType == BodyContentType.PlainText)
                {
                    bodytype = "PLAINTEXT";
                    szBodyContent = mContact.Body;
                }
                else
                {
                    bodytype = "RTF";
                    szBodyContent = mContact.BodyRtf;
                }
                NotesStream tmpStream = nSession.CreateStream();
                NotesDocument mailDoc = addressdb.CreateDocument();
                mailDoc.ReplaceItemValue("Form", "Person");
                mailDoc.ReplaceItemValue("Type", "Person");
                NotesMIMEEntity bodyPart = mailDoc.CreateMIMEEntity("Body");


                tmpStream.WriteText(szBodyContent, EOL_TYPE.EOL_ANY);
                MIME_ENCODING encodingType = MIME_ENCODING.ENC_NONE;
                if (bodytype == "RICHTEXT")
                {
                    bodyPart.SetContentFromText(tmpStream, "text/html", encodingType);
                    nSession.ConvertMime = true;
                }
                else
                {
                    bodyPart.SetContentFromText(tmpStream, "text/plain", MIME_ENCODING.ENC_NONE);
                }

                tmpStream.Close();

                mailDoc.ReplaceItemValue("AltFullName", mContact.NameInfo.Nickname);
                mailDoc.ReplaceItemValue("CompanyName", mContact.ProfessionalInfo.CompanyName);
                mailDoc.ReplaceItemValue("JobTitle", mContact.ProfessionalInfo.Title);
                mailDoc.ReplaceItemValue("Department", mContact.ProfessionalInfo.DepartmentName);
                mailDoc.ReplaceItemValue("Location", mContact.ProfessionalInfo.OfficeLocation);
                // Comment always takes the plain Body, whichever body type went into the MIME
                // part.
                mailDoc.ReplaceItemValue("Comment", mContact.Body);
                mailDoc.ReplaceItemValue("AdministrativeDlgt", mContact.ProfessionalInfo.Assistant);
                mailDoc.ReplaceItemValue("Manager", mContact.ProfessionalInfo.ManagerName);
                mailDoc.ReplaceItemValue("SpouseFirstName", mContact.PersonalInfo.SpouseName);
                mailDoc.ReplaceItemValue("Children", mContact.PersonalInfo.Children);
                mailDoc.ReplaceItemValue("OtherPhone", mContact.Telephones.OtherTelephoneNumber);
                mailDoc.ReplaceItemValue("FaxNumber", mContact.ElectronicAddresses.BusinessFax.FaxNumber);
                mailDoc.ReplaceItemValue("CarPhone", mContact.Telephones.CarTelephoneNumber);
                mailDoc.ReplaceItemValue("OfficePhoneNumber", mContact.Telephones.CompanyMainTelephoneNumber);
                mailDoc.ReplaceItemValue("HomePhoneNumber", mContact.Telephones.DefaultTelephoneNumber);
                mailDoc.ReplaceItemValue("HomeFAXPhoneNumber", mContact.ElectronicAddresses.HomeFax.FaxNumber);
                mailDoc.ReplaceItemValue("WebPage", mContact.PersonalInfo.PersonalHomePage);
                mailDoc.ReplaceItemValue("WorkZip", mContact.PhysicalAddresses.WorkAddress.PostalCode);
                mailDoc.ReplaceItemValue("WorkCountry", mContact.PhysicalAddresses.WorkAddress.Country);
                mailDoc.ReplaceItemValue("HomeZIP", mContact.PhysicalAddresses.HomeAddress.PostalCode);
                mailDoc.ReplaceItemValue("HomeCountry", mContact.PhysicalAddresses.HomeAddress.Country);
                mailDoc.ReplaceItemValue("HomeAddress", mContact.PhysicalAddresses.HomeAddress.Address);
                mailDoc.ReplaceItemValue("FirstName", mContact.NameInfo.GivenName);
                mailDoc.ReplaceItemValue("HomeCountryCode", mContact.PhysicalAddresses.HomeAddress.CountryCode);
                mailDoc.ReplaceItemValue("FullName", mContact.NameInfo.DisplayName);
                mailDoc.ReplaceItemValue("MiddleInitial", mContact.NameInfo.Initials);
                mailDoc.ReplaceItemValue("LastName", mContact.NameInfo.Surname);
                mailDoc.ReplaceItemValue("OfficeStreetAddress", mContact.PhysicalAddresses.WorkAddress.Street);
                mailDoc.ReplaceItemValue("OfficeCity", mContact.PhysicalAddresses.WorkAddress.City);
                mailDoc.ReplaceItemValue("OfficeState", mContact.PhysicalAddresses.WorkAddress.StateOrProvince);
                mailDoc.ReplaceItemValue("HomeStreetAddress", mContact.PhysicalAddresses.HomeAddress.Street);
                mailDoc.ReplaceItemValue("HomeCity", mContact.PhysicalAddresses.HomeAddress.City);
                mailDoc.ReplaceItemValue("HomeState", mContact.PhysicalAddresses.HomeAddress.StateOrProvince);
                mailDoc.ReplaceItemValue("FirstName", mContact.NameInfo.GivenName);
                mailDoc.ReplaceItemValue("MiddleName", mContact.NameInfo.MiddleName);
                mailDoc.ReplaceItemValue("LastName", mContact.NameInfo.Surname);
                // InternetAddress takes the first of Email1 and Email2 that is not an empty
                // string, and otherwise Email3 even when that is empty too. Only the empty string
                // counts as missing here; null does not.
                if (mContact.ElectronicAddresses.Email1.EmailAddress != "")
                {
                    mailDoc.ReplaceItemValue("InternetAddress", mContact.ElectronicAddresses.Email1.EmailAddress);
                }
                else if (mContact.ElectronicAddresses.Email2.EmailAddress != "")
                {
                    mailDoc.ReplaceItemValue("InternetAddress", mContact.ElectronicAddresses.Email2.EmailAddress);
                }
                else
                {
                    mailDoc.ReplaceItemValue("InternetAddress", mContact.ElectronicAddresses.Email3.EmailAddress);
                }
                mailDoc.ReplaceItemValue("WebSite", mContact.PersonalInfo.PersonalHomePage);
                mailDoc.ReplaceItemValue("Office", mContact.ProfessionalInfo.OfficeLocation);

                mailDoc.Save(true, true, false);
                // The contact is filed under the folder name enabled in db. PutInFolder with true
                // creates that folder in the address book if it is missing.
                mailDoc.PutInFolder(_folder_path, true);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Enables the folder in the mail database, which creates it there if it is missing. The
        /// name is recorded only after that succeeds, so a failure keeps the earlier folder name.
        /// </summary>
        public bool set_notes_folder(string _path)
        {
            try
            {
                db.EnableFolder(_path);
                _folder_path = _path;
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Creates the export databases for one store name, and must run after initSession with
        /// destonationPath already set. It returns false when there is no session or the mail
        /// database cannot be created. A missing address book only leaves addressdb as it was.
        /// </summary>
        public bool BasicFirstTimeInit(string DestinationStoreName)
        {
            try
            {
                if (nSession != null)
                {
                    // An empty server name makes the directory look up databases on the local
                    // machine.
                    dir = nSession.GetDbDirectory("");
                    try
                    {
                        // Mail templates are tried in a fixed order by file name, each one only
                        // after the one before it threw. The first that opens becomes template.
                        template = dir.OpenDatabase(@"StdR5Mail.ntf", true);
                    }
                    catch
                    {
                        try
                        {
                            template = dir.OpenDatabase(@"stdr6mai.ntf", true);
                        }
                        catch
                        {
                            try
                            {
                                template = dir.OpenDatabase(@"StdR6Mail.ntf", true);
                            }
                            catch
                            {
                                try
                                {
                                    template = dir.OpenDatabase(@"StdR7Suite.ntf", true);
                                }
                                catch
                                {    
                                    try
                                    {
                                        template = dir.OpenDatabase(@"StdR7AppsPlusMail.ntf", true);
                                    }
                                    catch
                                    {       
                                        try
                                        {
                                            template = dir.OpenDatabase(@"StdR8Suite.ntf", true);
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                template = dir.OpenDatabase(@"StdR9Suite.ntf", true);                                                
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    template = dir.OpenDatabase(@"StdR10Suite.ntf", true);
                                                }
                                                catch
                                                {
                                                    try
                                                    {
                                                        template = dir.OpenDatabase(@"StdR11Suite.ntf", true);
                                                    }
                                                    catch
                                                    {
                                                        // When none opens, a message box is shown and
                                                        // template keeps its previous value, null on a first
                                                        // call. Creating the mail database below then throws
                                                        // and the method returns false.
                                                        MessageBox.Show("Mail template file not found, please make sure lotus notes proper installed.", "Lotus Notes Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }


                    try
                    {
              
                        // The address book goes through MailFileName with its NSF flag set, so
                        // store name Archive gives Archive.nsf.nsf under destonationPath, next to
                        // the Archive.nsf mail database created below. Any failure in this block
                        // is ignored.
                        AddressBookStrorePath = this.MailFileName(DestinationStoreName, true);
                        
                        AddressBooktemplate = dir.OpenDatabase(@"StdR11AddressBook.ntf", true);

                        // An empty server name creates a local database at the given path, and the
                        // true argument makes it inherit design changes from the template.
                        addressdb = AddressBooktemplate.CreateFromTemplate("", AddressBookStrorePath, (bool)true, (object)0);
                       
                        addressdb.Title = DestinationStoreName;
                        // The ACL entry named by that string is given reader access to the new
                        // database.
                        addressdb.GrantAccess(@"\", ACLLEVEL.ACLLEVEL_READER);
                    }
                    catch { }

                    // The mail database gets a single .nsf suffix and, like the address book, a
                    // timestamp when that file already exists.
                    mainStrorePath = this.MailFileName(DestinationStoreName, false);
                    db = template.CreateFromTemplate("", mainStrorePath, (bool)true, (object)0);
                    db.Title = DestinationStoreName;
                    db.GrantAccess(@"\", ACLLEVEL.ACLLEVEL_READER);
                    return true;
                }
                else { return false; }
            }
            catch { return false; }
        }
        /// <summary>
        /// Creates a new session and initializes it with the given password, replacing any earlier
        /// session reference. nSession is assigned before Initialize runs, so after a failed
        /// Initialize it still holds the new uninitialized session and BasicFirstTimeInit will not
        /// see null.
        /// </summary>
        public bool initSession(string password)
        {
            try
            {
                nSession = new NotesSession();
                nSession.Initialize(password);
                return true;
            }
            catch (Exception ex)
            {
                // A failure whose message carries this HRESULT gets a longer text asking the user
                // to end running notes.exe processes. Any other failure shows the exception's own
                // message, and both paths return false.
                if (ex.Message.Contains("HRESULT=8007052E"))
                {
                    string errorMessage = "Aspose.Email is using the Lotus notes API to complete the requested operation"
                                            + System.Environment.NewLine;
                    errorMessage = errorMessage + "There has been an error while trying to interact with Lotus notes"
                                                + System.Environment.NewLine;
                    errorMessage = errorMessage + "PLEASE KILL ALL THE EXISTING notes.exe PROCESS FROM THE TASK \"MANAGER\" AND TRY AGAIN"
                                                + System.Environment.NewLine;
                    errorMessage = errorMessage + "Additional information: "
                                                + System.Environment.NewLine;

                    ShowErrorMessage(errorMessage);
                }
                else
                {
                    ShowErrorMessage(ex.Message);
                }
                return false;
            }
        }

      
        #endregion
    }
    #endregion
}
