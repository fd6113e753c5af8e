/*
 * When a row is picked in lvwMailLst, this handler loads the matching MapiMessage and renders it
 * into the form: the header text boxes, the TO and CC recipient boxes, the attachment list in
 * SubList, and the webBody browser control. It writes every attachment and the message body into
 * the system temp folder. For contact, appointment and task items, it also writes a field summary
 * (vcard.html) and a wrapper page (Doc1.html) into tempdirectory, and webBody is pointed at the
 * wrapper. Every other item shows the body file directly. The same fixed file names are
 * overwritten on each selection, so only the latest selection's files are kept.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Net.Mail;
using System.Net.NetworkInformation;
using Aspose.Email.Mapi;
using System.Security.Principal;


namespace RenbeRel
{
    public partial class Form1 : Form
    {
       /// <summary>
       /// Handles a change of selection in the message list. The row's header object supplies the
       /// message number, which is used as the key into one of two message collections. Most
       /// failures after the header cast end in the outer catch, which shows the exception message
       /// instead of updating the preview.
       /// </summary>
       private void DefaultMessageList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedObject is null when nothing is selected, for example while the list is being
            // cleared. In that case the handler returns and leaves the previous preview as it was.
            object selected = lvwMailLst.SelectedObject;
            string selectedNo = "";
            if (selected == null) return;

            // This direct cast sits outside the try block, so a row object of any other type
            // throws here and is not caught by this handler's message box.
            clsMessageHeader selectedMessage = (clsMessageHeader)selected;
            if (selectedMessage == null) return;

            // The number is turned into a string and parsed back, so a header number of 7 becomes
            // "7" and then 7. Any failure in the parse goes to the outer catch.
            selectedNo = selectedMessage.no.ToString();
            try
            {
                int msgno = int.Parse(selectedNo);

                Aspose.Email.Mapi.MapiMessage mapiMsg = null;
                // When the selected folder has no message list of its own, the number is looked up
                // in InstanceHeader. Otherwise it is looked up in selfolder.MessageList. Whatever
                // an indexer throws for an unknown number is reported by the outer catch.
                if (selfolder.MessageList == null)
                {
                    mapiMsg = InstanceHeader[msgno];
                }
                else
                {
                    mapiMsg = selfolder.MessageList[msgno];
                }

                if (mapiMsg != null)
                {
                    // Each string collects every recipient of one kind, one entry per line. All
                    // three start empty, so a message without recipients of a kind leaves the
                    // matching box blank.
                    string to = "";
                    string cc = "";
                    string bcc = "";
                    try
                    {
                        // Recipients are sorted only by their RecipientType. A recipient of any
                        // other type is skipped. The empty catch means an error partway through
                        // keeps the entries collected so far, and the preview continues.
                        foreach (Aspose.Email.Mapi.MapiRecipient recipient in mapiMsg.Recipients)
                        {
                            if (recipient.RecipientType == MapiRecipientType.MAPI_TO)
                            {
                                // Each entry is the display name, the address in angle brackets,
                                // then a semicolon and a newline. A display name D with address E
                                // adds "D<E>;" followed by a line break.
                                to = to + recipient.DisplayName + "<" + recipient.EmailAddress + ">" + ";" + "\n";
                            }
                            if (recipient.RecipientType == MapiRecipientType.MAPI_CC)
                            {
                                cc = cc + recipient.DisplayName + "<" + recipient.EmailAddress + ">" + ";" + "\n";
                            }
                            if (recipient.RecipientType == MapiRecipientType.MAPI_BCC)
                            {
                                bcc = bcc + recipient.DisplayName + "<" + recipient.EmailAddress + ">" + ";" + "\n";
                            }
                        }
                    }
                    catch { }

                    // From, subject and date come from the list's header object, not from the
                    // loaded MapiMessage. Only the recipients are read from the message itself.
                    txtFrom.Text = selectedMessage.From;
                    txtSubject.Text = selectedMessage.Subject;
                    txtDate.Text = selectedMessage.Date;
                    txtTO.Text = to;
                    txtCC.Text = cc;

                    // The attachment list is emptied first so that items from the previously shown
                    // message do not stay in it.
                    SubList.Items.Clear();
                    if (mapiMsg.Attachments.Count > 0)
                    {
                        foreach (MapiAttachment att in mapiMsg.Attachments)
                        {
                            // Each attachment has its own try, so an attachment that cannot be
                            // written or listed is skipped and the rest are still shown.
                            try
                            {
                                // Path.GetFileName keeps only the last part of the attachment's
                                // stored name, so the copy always lands directly in the temp
                                // folder. Two attachments with the same name share one temp file,
                                // and the later one wins.
                                string filename = System.IO.Path.GetTempPath() + System.IO.Path.GetFileName(att.FileName);
                                // The temp copy is written before the list item is added, and
                                // AddFileIcon receives the path of that copy rather than the bare
                                // attachment name.
                                WriteToFile(filename, att.BinaryData);
                                SubList.Items.Add(att.FileName, _iconListManager.AddFileIcon(filename));
                            }
                            catch { }
                        }
                    }
                    // fileName (capital N) holds the body file path and is kept for the rendering
                    // steps below. The filename variables declared further down hold the summary
                    // file path instead; the two differ only in case.
                    string fileName;
                    fileName = System.IO.Path.GetTempPath();
                    // The body kind selects both the text source and the extension. HTML bodies
                    // become doc.htm, so the browser control renders the markup, and plain text
                    // becomes doc.txt. File.WriteAllText replaces any earlier file of the same
                    // name.
                    if (mapiMsg.BodyType == BodyContentType.Html)
                    {
                        fileName += "doc.htm";
                        System.IO.File.WriteAllText(fileName, mapiMsg.BodyHtml);
                    }
                    else if (mapiMsg.BodyType == BodyContentType.PlainText)
                    {
                        fileName += "doc.txt";
                        System.IO.File.WriteAllText(fileName, mapiMsg.Body);
                    }
                    else
                    {
                        // Any body type that is neither HTML nor plain text is read from BodyRtf
                        // and converted to text with ConvertRtfToText before it is saved as
                        // doc.txt. This write has no try of its own, so a failure skips the rest
                        // of the preview.
                        fileName += "doc.txt";
                        System.IO.File.WriteAllText(fileName, ConvertRtfToText(mapiMsg.BodyRtf));
                    }

                    // The message class is matched case-insensitively by substring, and the first
                    // match wins in the order contact, appointment, task. For example,
                    // "IPM.Contact" takes this branch and "IPM.Task" takes the task branch. A
                    // class that contains none of the three words falls through to the plain body
                    // view at the end.
                    if (mapiMsg.MessageClass.ToLower().Contains("contact"))
                    {
                        // htmlString collects one line per non-empty contact field, in a fixed
                        // order. If every field is empty it stays "" and an empty summary file is
                        // written.
                        string htmlString = "";
                        MapiContact mapiContact = new MapiContact();
                        // The converted item is cast directly to MapiContact, so an item of any
                        // other type throws InvalidCastException into the outer catch. The
                        // instance created on the line above is replaced by the cast result.
                        mapiContact = (MapiContact)mapiMsg.ToMapiMessageItem();

                        // Every field follows the same pattern: skip it when it is null or empty,
                        // otherwise append a bold label, the raw value and a line break. A display
                        // name X appends "<b>Display Name: </b>X<br/>".
                        string DisplayName = mapiContact.NameInfo.DisplayName;
                        if (!string.IsNullOrEmpty(DisplayName))
                        {
                            htmlString += "<b>" + "Display Name: " + "</b>" + DisplayName + "<br/>";
                        }

                        // The next seven fields come from ProfessionalInfo. Their labels use
                        // spaces, unlike the underscore labels used in the address, e-mail and
                        // phone sections.
                        string CompanyName = mapiContact.ProfessionalInfo.CompanyName;
                        if (!string.IsNullOrEmpty(CompanyName))
                        {
                            htmlString += "<b>" + "Company Name: " + "</b>" + CompanyName + "<br/>";
                        }

                        string DepartmentName = mapiContact.ProfessionalInfo.DepartmentName;
                        if (!string.IsNullOrEmpty(DepartmentName))
                        {
                            htmlString += "<b>" + "Department Name: " + "</b>" + DepartmentName + "<br/>";
                        }

                        string ManagerName = mapiContact.ProfessionalInfo.ManagerName;
                        if (!string.IsNullOrEmpty(ManagerName))
                        {
                            htmlString += "<b>" + "Manager Name: " + "</b>" + ManagerName + "<br/>";
                        }

                        string OfficeLocation = mapiContact.ProfessionalInfo.OfficeLocation;
                        if (!string.IsNullOrEmpty(OfficeLocation))
                        {
                            htmlString += "<b>" + "Office Location: " + "</b>" + OfficeLocation + "<br/>";
                        }

                        string Profession = mapiContact.ProfessionalInfo.Profession;
                        if (!string.IsNullOrEmpty(Profession))
                        {
                            htmlString += "<b>" + "Profession: " + "</b>" + Profession + "<br/>";
                        }

                        string Title = mapiContact.ProfessionalInfo.Title;
                        if (!string.IsNullOrEmpty(Title))
                        {
                            htmlString += "<b>" + "Title: " + "</b>" + Title + "<br/>";
                        }

                        string AssistantName = mapiContact.ProfessionalInfo.Assistant;
                        if (!string.IsNullOrEmpty(AssistantName))
                        {
                            htmlString += "<b>" + "Assistant Name: " + "</b>" + AssistantName + "<br/>";
                        }

                        // The home pages and spouse name are read from PersonalInfo. They are
                        // listed after the professional fields and before the addresses.
                        string PersonalHomePage = mapiContact.PersonalInfo.PersonalHomePage;
                        if (!string.IsNullOrEmpty(PersonalHomePage))
                        {
                            htmlString += "<b>" + "Personal HomePage: " + "</b>" + PersonalHomePage + "<br/>";
                        }

                        string BusinessHomePage = mapiContact.PersonalInfo.BusinessHomePage;
                        if (!string.IsNullOrEmpty(BusinessHomePage))
                        {
                            htmlString += "<b>" + "Business HomePage: " + "</b>" + BusinessHomePage + "<br/>";
                        }

                        string SpouseName = mapiContact.PersonalInfo.SpouseName;
                        if (!string.IsNullOrEmpty(SpouseName))
                        {
                            htmlString += "<b>" + "Spouse Name: " + "</b>" + SpouseName + "<br/>";
                        }

                        #region Home Address

                        // The eight home address parts are added one by one, so a partial address
                        // shows only the parts that are filled in. The work and other address
                        // sections below repeat the same eight parts in the same order.
                        string HomeAddress = mapiContact.PhysicalAddresses.HomeAddress.Address;
                        if (!string.IsNullOrEmpty(HomeAddress))
                        {
                            htmlString += "<b>" + "Home_Address: " + "</b>" + HomeAddress + "<br/>";
                        }

                        string HomeCity = mapiContact.PhysicalAddresses.HomeAddress.City;
                        if (!string.IsNullOrEmpty(HomeCity))
                        {
                            htmlString += "<b>" + "Home_Address_City: " + "</b>" + HomeCity + "<br/>";
                        }

                        string HomeCountry = mapiContact.PhysicalAddresses.HomeAddress.Country;
                        if (!string.IsNullOrEmpty(HomeCountry))
                        {
                            htmlString += "<b>" + "Home_Address_Country: " + "</b>" +HomeCountry + "<br/>";
                        }

                        string HomeCountryCode = mapiContact.PhysicalAddresses.HomeAddress.CountryCode;
                        if (!string.IsNullOrEmpty(HomeCountryCode))
                        {
                            htmlString += "<b>" + "Home_Address_Country_Code: " + "</b>" + HomeCountryCode + "<br/>";
                        }

                        string HomePostalCode = mapiContact.PhysicalAddresses.HomeAddress.PostalCode;
                        if (!string.IsNullOrEmpty(HomePostalCode))
                        {
                            htmlString += "<b>" + "Home_Address_Postal_Code: " + "</b>" + HomePostalCode + "<br/>";
                        }

                        string HomePostOfficeBox = mapiContact.PhysicalAddresses.HomeAddress.PostOfficeBox;
                        if (!string.IsNullOrEmpty(HomePostOfficeBox))
                        {
                            htmlString += "<b>" + "Home_Address_PostOffice_Box: " + "</b>" + HomePostOfficeBox + "<br/>";
                        }

                        string HomeStateOrProvince = mapiContact.PhysicalAddresses.HomeAddress.StateOrProvince;
                        if (!string.IsNullOrEmpty(HomeStateOrProvince))
                        {
                            htmlString += "<b>" + "Home_Address_State_Or_Province: " + "</b>" + HomeStateOrProvince + "<br/>";
                        }

                        string HomeStreet = mapiContact.PhysicalAddresses.HomeAddress.Street;
                        if (!string.IsNullOrEmpty(HomeStreet))
                        {
                            htmlString += "<b>" + "Home_Address_Street: " + "</b>" + HomeStreet + "<br/>";
                        }
                        #endregion

                        #region Work Address

                        // The work address uses the same eight properties as the home address,
                        // read from WorkAddress and labelled with the Work_Address prefix.
                        string WorkAddress = mapiContact.PhysicalAddresses.WorkAddress.Address;
                        if (!string.IsNullOrEmpty(WorkAddress))
                        {
                            htmlString += "<b>" + "Work_Address: " + "</b>" + WorkAddress + "<br/>";
                        }

                        string WorkCity = mapiContact.PhysicalAddresses.WorkAddress.City;
                        if (!string.IsNullOrEmpty(WorkCity))
                        {
                            htmlString += "<b>" + "Work_Address_City: " + "</b>" +WorkCity+ "<br/>";
                        }

                        string WorkCountry = mapiContact.PhysicalAddresses.WorkAddress.Country;
                        if (!string.IsNullOrEmpty(WorkCountry))
                        {
                            htmlString += "<b>" + "Work_Address_Country: " + "</b>" + WorkCountry + "<br/>";
                        }

                        string WorkCountryCode = mapiContact.PhysicalAddresses.WorkAddress.CountryCode;
                        if (!string.IsNullOrEmpty(WorkCountryCode))
                        {
                            htmlString += "<b>" + "Work_Address_Country_Code: " + "</b>" + WorkCountryCode + "<br/>";
                        }

                        string WorkPostalCode = mapiContact.PhysicalAddresses.WorkAddress.PostalCode;
                        if (!string.IsNullOrEmpty(WorkPostalCode))
                        {
                            htmlString += "<b>" + "Work_Address_Postal_Code: " + "</b>" +WorkPostalCode+ "<br/>";
                        }

                        string WorkPostOfficeBox = mapiContact.PhysicalAddresses.WorkAddress.PostOfficeBox;
                        if (!string.IsNullOrEmpty(WorkPostOfficeBox))
                        {
                            htmlString += "<b>" + "Work_Address_PostOffice_Box: " + "</b>" + WorkPostOfficeBox + "<br/>";
                        }

                        string WorkStateOrProvince = mapiContact.PhysicalAddresses.WorkAddress.StateOrProvince;
                        if (!string.IsNullOrEmpty(WorkStateOrProvince))
                        {
                            htmlString += "<b>" + "Work_Address_State_Or_Province: " + "</b>" +WorkStateOrProvince + "<br/>";
                        }

                        string WorkStreet = mapiContact.PhysicalAddresses.WorkAddress.Street;
                        if (!string.IsNullOrEmpty(WorkStreet))
                        {
                            htmlString += "<b>" + "Work_Address_Street: " + "</b>" + WorkStreet + "<br/>";
                        }

                        #endregion

                        #region Other Address

                        // The other address uses the same eight properties again, read from
                        // OtherAddress and labelled with the Other_Address prefix.
                        string OtherAddress = mapiContact.PhysicalAddresses.OtherAddress.Address;
                        if (!string.IsNullOrEmpty(OtherAddress))
                        {
                            htmlString += "<b>" + "Other_Address: " + "</b>" +OtherAddress + "<br/>";
                        }

                        string OtherCity = mapiContact.PhysicalAddresses.OtherAddress.City;
                        if (!string.IsNullOrEmpty(OtherCity))
                        {
                            htmlString += "<b>" + "Other_Address_City: " + "</b>" + OtherCity + "<br/>";
                        }

                        string OtherCountry = mapiContact.PhysicalAddresses.OtherAddress.Country;
                        if (!string.IsNullOrEmpty(OtherCountry))
                        {
                            htmlString += "<b>" + "Other_Address_Country: " + "</b>" + OtherCountry + "<br/>";
                        }

                        string OtherCountryCode = mapiContact.PhysicalAddresses.OtherAddress.CountryCode;
                        if (!string.IsNullOrEmpty(OtherCountryCode))
                        {
                            htmlString += "<b>" + "Other_Address_Country_Code: " + "</b>" + OtherCountryCode + "<br/>";
                        }

                        string OtherPostalCode = mapiContact.PhysicalAddresses.OtherAddress.PostalCode;
                        if (!string.IsNullOrEmpty(OtherPostalCode))
                        {
                            htmlString += "<b>" + "Other_Address_Postal_Code: " + "</b>" + OtherPostalCode + "<br/>";
                        }

                        string OtherPostOfficeBox = mapiContact.PhysicalAddresses.OtherAddress.PostOfficeBox;
                        if (!string.IsNullOrEmpty(OtherPostOfficeBox))
                        {
                            htmlString += "<b>" + "Other_Address_PostOffice_Box: " + "</b>" + OtherPostOfficeBox + "<br/>";
                        }

                        string OtherStateOrProvince = mapiContact.PhysicalAddresses.OtherAddress.StateOrProvince;
                        if (!string.IsNullOrEmpty(OtherStateOrProvince))
                        {
                            htmlString += "<b>" + "Other_Address_State_Or_Province: " + "</b>" +OtherStateOrProvince + "<br/>";
                        }

                        string OtherStreet = mapiContact.PhysicalAddresses.OtherAddress.Street;
                        if (!string.IsNullOrEmpty(OtherStreet))
                        {
                            htmlString += "<b>" + "Other_Address_Street: " + "</b>" +OtherStreet + "<br/>";
                        }

                        #endregion

                        #region Email Addresses

                        // Up to three e-mail entries are shown. The display name and the address
                        // of each entry are checked separately, so either one can appear without
                        // the other.
                        string Email1Name = mapiContact.ElectronicAddresses.Email1.DisplayName;
                        if (!string.IsNullOrEmpty(Email1Name))
                        {
                            htmlString += "<b>" + "Email1_Display_Name: " + "</b>" + Email1Name + "<br/>";
                        }

                        string Email1Address = mapiContact.ElectronicAddresses.Email1.EmailAddress;
                        if (!string.IsNullOrEmpty(Email1Address))
                        {
                            htmlString += "<b>" + "Email1_Address: " + "</b>" +Email1Address + "<br/>";
                        }

                        string Email2Name = mapiContact.ElectronicAddresses.Email2.DisplayName;
                        if (!string.IsNullOrEmpty(Email2Name))
                        {
                            htmlString += "<b>" + "Email2_Dispaly_Name: " + "</b>" +Email2Name + "<br/>";
                        }

                        string Email2Adress = mapiContact.ElectronicAddresses.Email2.EmailAddress;
                        if (!string.IsNullOrEmpty(Email2Adress))
                        {
                            htmlString += "<b>" + "Email2_Address: " + "</b>" + Email2Adress + "<br/>";
                        }

                        string Email3Name = mapiContact.ElectronicAddresses.Email3.DisplayName;
                        if (!string.IsNullOrEmpty(Email3Name))
                        {
                            htmlString += "<b>" + "Email3_Display_Name: " + "</b>" + Email3Name + "<br/>";
                        }

                        string Email3Address = mapiContact.ElectronicAddresses.Email3.EmailAddress;
                        if (!string.IsNullOrEmpty(Email3Address))
                        {
                            htmlString += "<b>" + "Email3_Address: " + "</b>" +Email3Address + "<br/>";
                        }
                        #endregion

                        #region Contact Phone Numbers

                        // Most numbers in this section come from Telephones. The two fax numbers
                        // further down are read from ElectronicAddresses instead.
                        string AssistantPhoneNum = mapiContact.Telephones.AssistantTelephoneNumber;
                        if (!string.IsNullOrEmpty(AssistantPhoneNum))
                        {
                            htmlString += "<b>" + "Assistant_Phone_No: " + "</b>" +AssistantPhoneNum + "<br/>";
                        }

                        string Business2PhoneNum = mapiContact.Telephones.Business2TelephoneNumber;
                        if (!string.IsNullOrEmpty(Business2PhoneNum))
                        {
                            htmlString += "<b>" + "Business_Number2: " + "</b>" + Business2PhoneNum + "<br/>";
                        }

                        string BusinessPhoneNum = mapiContact.Telephones.BusinessTelephoneNumber;
                        if (!string.IsNullOrEmpty(BusinessPhoneNum))
                        {
                            htmlString += "<b>" + "Business_Phone_No: " + "</b>" + BusinessPhoneNum + "<br/>";
                        }

                        string CallbackPhoneNum = mapiContact.Telephones.CallbackTelephoneNumber;
                        if (!string.IsNullOrEmpty(CallbackPhoneNum))
                        {
                            htmlString += "<b>" + "Callback_Phone_No: " + "</b>" + CallbackPhoneNum + "<br/>";
                        }

                        // Fax numbers sit under ElectronicAddresses on MapiContact, not under
                        // Telephones. They are still placed among the phone lines in the summary.
                        string HomeFaxNumber = mapiContact.ElectronicAddresses.HomeFax.FaxNumber;
                        if (!string.IsNullOrEmpty(HomeFaxNumber))
                        {
                            htmlString += "<b>" + "Home_Fax_No: " + "</b>" +HomeFaxNumber + "<br/>";
                        }

                        string BusinessFax = mapiContact.ElectronicAddresses.BusinessFax.FaxNumber;
                        if (!string.IsNullOrEmpty(BusinessFax))
                        {
                            htmlString += "<b>" + "Business_Fax: " + "</b>" + BusinessFax + "<br/>";
                        }

                        string CarPhone = mapiContact.Telephones.CarTelephoneNumber;
                        if (!string.IsNullOrEmpty(CarPhone))
                        {
                            htmlString += "<b>" + "Car_Phone_No: " + "</b>" + CarPhone + "<br/>";
                        }

                        string CompanyPhoneNum = mapiContact.Telephones.CompanyMainTelephoneNumber;
                        if (!string.IsNullOrEmpty(CompanyPhoneNum))
                        {
                            htmlString += "<b>" + "Company_Phone_No: " + "</b>" + CompanyPhoneNum + "<br/>";
                        }

                        string Home2Phone = mapiContact.Telephones.Home2TelephoneNumber;
                        if (!string.IsNullOrEmpty(Home2Phone))
                        {
                            htmlString += "<b>" + "Home_Number2: " + "</b>" + Home2Phone + "<br/>";
                        }

                        string HomePhone = mapiContact.Telephones.HomeTelephoneNumber;
                        if (!string.IsNullOrEmpty(HomePhone))
                        {
                            htmlString += "<b>" + "Home_Phone_No: " + "</b>" +HomePhone + "<br/>";
                        }

                        string ISDNPhoneNum = mapiContact.Telephones.IsdnNumber;
                        if (!string.IsNullOrEmpty(ISDNPhoneNum))
                        {
                            htmlString += "<b>" + "ISDN_Phone_No: " + "</b>" + ISDNPhoneNum + "<br/>";
                        }

                        string MobilePhoneNum = mapiContact.Telephones.MobileTelephoneNumber;
                        if (!string.IsNullOrEmpty(MobilePhoneNum))
                        {
                            htmlString += "<b>" + "Mobile_Phone_No: " + "</b>" +MobilePhoneNum + "<br/>";
                        }

                        string OtherPhone = mapiContact.Telephones.OtherTelephoneNumber;
                        if (!string.IsNullOrEmpty(OtherPhone))
                        {
                            htmlString += "<b>" + "Other_Phone_No: " + "</b>" +OtherPhone + "<br/>";
                        }

                        string PagerPhoneNum = mapiContact.Telephones.PagerTelephoneNumber;
                        if (!string.IsNullOrEmpty(PagerPhoneNum))
                        {
                            htmlString += "<b>" + "Pager_Phone_No: " + "</b>" +PagerPhoneNum + "<br/>";
                        }
                        string PrimaryPhone = mapiContact.Telephones.PrimaryTelephoneNumber;
                        if (!string.IsNullOrEmpty(PrimaryPhone))
                        {
                            htmlString += "<b>" + "Primary_Phone_No: " + "</b>" +PrimaryPhone + "<br/>";
                        }

                        string RadioPhone = mapiContact.Telephones.RadioTelephoneNumber;
                        if (!string.IsNullOrEmpty(RadioPhone))
                        {
                            htmlString += "<b>" + "Radio_Phone_No: " + "</b>" +RadioPhone + "<br/>";
                        }

                        string TelexNumbers = mapiContact.Telephones.TelexNumber;
                        if (!string.IsNullOrEmpty(TelexNumbers))
                        {
                            htmlString += "<b>" + "Telex_No: " + "</b>" + TelexNumbers + "<br/>";
                        }

                        string TTYTDDPhoneNo = mapiContact.Telephones.TtyTddPhoneNumber;
                        if (!string.IsNullOrEmpty(TTYTDDPhoneNo))
                        {
                            htmlString += "<b>" + "TTYT_TDD_Phone_No: " + "</b>" +TTYTDDPhoneNo + "<br/>";
                        }

                        #endregion


                        // Initials and nickname come from NameInfo like the display name, but they
                        // are appended last, so they show at the bottom of the summary.
                        string ContactsInitials = mapiContact.NameInfo.Initials;
                        if (!string.IsNullOrEmpty(ContactsInitials))
                        {
                            htmlString += "<b>" + "Contacts-Initials: " + "</b>" +ContactsInitials + "<br/>";
                        }

                        string ContactsNickName = mapiContact.NameInfo.Nickname;
                        if (!string.IsNullOrEmpty(ContactsNickName))
                        {
                            htmlString += "<b>" + "Contacts-Nick_Name: " + "</b>" +ContactsNickName + "<br/>";
                        }

                        // The summary always goes to the same vcard.html in tempdirectory. The
                        // appointment and task branches reuse this name, so each selection
                        // replaces the previous summary.
                        string filename = tempdirectory + "\\vcard.html";
                        if (System.IO.File.Exists(filename))
                        {
                            System.IO.File.Delete(filename);
                        }
                        // With append set to false and Encoding.UTF8, the writer writes a
                        // byte-order mark followed by the summary as UTF-8. Unlike the wrapper
                        // write below, this one is not wrapped in a local try, so a failure
                        // reaches the outer catch.
                        using (StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8))
                        {
                            sw.Write(htmlString);
                            sw.Close();
                        }


                        // Doc1 stays "" until the try assigns the wrapper path. The display check
                        // below uses that together with File.Exists to decide whether there is a
                        // page to show.
                        string Doc1 = "";
                        string docFile = "<html><body>";
                        // The wrapper embeds two local files at 700 by 400 pixels each: first the
                        // field summary (filename), then the body file written earlier (fileName).
                        // Both paths are placed into src exactly as built.
                        docFile += "<p><embed src =\"" + filename + "\" width=700px height=400px></embed></p>";
                        docFile += "<p><embed src =\"" + fileName + "\" width=700px height=400px></embed></p>";
                        docFile += "</body></html>";
                        // Errors while writing the wrapper are swallowed. The path is assigned
                        // first, so after a failure the existence check alone decides whether to
                        // navigate.
                        try
                        {
                            Doc1 = tempdirectory + "\\Doc1.html";
                            if (System.IO.File.Exists(Doc1))
                            {
                                System.IO.File.Delete(Doc1);
                            }
                            using (StreamWriter sw = new StreamWriter(Doc1, false, Encoding.UTF8))
                            {
                                sw.Write(docFile);
                                sw.Close();
                            }
                        }
                        catch { }

                        // Navigation happens only when a Doc1.html exists at that path. If the
                        // write failed after the old file was deleted, webBody keeps the page it
                        // already showed.
                        if (Doc1 != "" && System.IO.File.Exists(Doc1))
                        {
                            // new Uri needs an absolute path, so tempdirectory must be absolute.
                            // Otherwise a UriFormatException reaches the outer catch.
                            webBody.Url = new Uri(Doc1);
                        }
                    }
                    else if (mapiMsg.MessageClass.ToLower().Contains("appointment"))
                    {
                        // Appointments get a shorter summary of four fields, written to the same
                        // vcard.html and wrapped the same way as contacts. The cast below throws
                        // into the outer catch if the item is not a MapiCalendar.
                        string htmlString = "";
                        MapiCalendar mapiCalendar = new MapiCalendar();
                        mapiCalendar = (MapiCalendar)mapiMsg.ToMapiMessageItem();

                        // DateTime.ToString always returns a non-empty string in the current
                        // culture's format, so the start and end lines always appear. An unset
                        // date still prints its default value.
                        DateTime StartDate = mapiCalendar.StartDate;
                        string StartDateTime = StartDate.ToString();
                        if (!string.IsNullOrEmpty(StartDateTime))
                        {
                            htmlString += "<b>" + "Start Date: " + "</b>" + StartDateTime + "<br/>";
                        }

                        DateTime EndDate = mapiCalendar.EndDate;
                        string EndDateTime = EndDate.ToString();
                        if (!string.IsNullOrEmpty(EndDateTime))
                        {
                            htmlString += "<b>" + "End Date: " + "</b>" + EndDateTime + "<br/>";
                        }

                        // The location and subject lines are skipped when null or empty. Only
                        // these two fields can be missing from an appointment summary.
                        if (mapiCalendar.Location != null)
                        {
                            string location = mapiCalendar.Location;
                            if (!string.IsNullOrEmpty(location))
                            {
                                htmlString += "<b>" + "Calendar Location: " + "</b>" + location + "<br/>";
                            }
                        }

                        if (mapiCalendar.Subject != null)
                        {
                            string subject = mapiCalendar.Subject;
                            if (!string.IsNullOrEmpty(subject))
                            {
                                htmlString += "<b>" + "Calendar Subject: " + "</b>" + subject + "<br/>";
                            }
                        }

                        // The appointment summary overwrites the same vcard.html the contact
                        // branch uses. It is written the same way, with UTF-8 and no local try.
                        string filename = tempdirectory + "\\vcard.html";
                        if (System.IO.File.Exists(filename))
                        {
                            System.IO.File.Delete(filename);
                        }
                        using (StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8))
                        {
                            sw.Write(htmlString);
                            sw.Close();
                        }
                        // The wrapper page matches the contact one: the summary is embedded first,
                        // then the body file, and Doc1.html is rewritten inside a try that
                        // swallows errors.
                        string Doc1 = "";
                        string docFile = "<html><body>";
                        docFile += "<p><embed src =\"" + filename + "\" width=700px height=400px></embed></p>";
                        docFile += "<p><embed src =\"" + fileName + "\" width=700px height=400px></embed></p>";
                        docFile += "</body></html>";
                        try
                        {
                            Doc1 = tempdirectory + "\\Doc1.html";
                            if (System.IO.File.Exists(Doc1))
                            {
                                System.IO.File.Delete(Doc1);
                            }
                            using (StreamWriter sw = new StreamWriter(Doc1, false, Encoding.UTF8))
                            {
                                sw.Write(docFile);
                                sw.Close();
                            }
                        }
                        catch { }
                        // As in the contact branch, the browser moves only when Doc1.html exists.
                        // A failed write therefore leaves the earlier page in view.
                        if (Doc1 != "" && System.IO.File.Exists(Doc1))
                        {
                            webBody.Url = new Uri(Doc1);
                        }

                    }
                    else if (mapiMsg.MessageClass.ToLower().Contains("task"))
                    {
                        // Tasks show the start date, the due date and, when present, the subject.
                        // A cast failure, when the item is not a MapiTask, goes to the outer
                        // catch.
                        string htmlString = "";
                        MapiTask mapiTask = new MapiTask();
                        mapiTask = (MapiTask)mapiMsg.ToMapiMessageItem();

                        // As with appointments, both dates always print because DateTime.ToString
                        // never yields an empty string, even for an unset date.
                        DateTime StartDate = mapiTask.StartDate;
                        string StartDateTime = StartDate.ToString();
                        if (!string.IsNullOrEmpty(StartDateTime))
                        {
                            htmlString += "<b>" + "Start Date: " + "</b>" + StartDateTime + "<br/>";
                        }

                        DateTime DueDate = mapiTask.DueDate;
                        string DueDateTime = DueDate.ToString();
                        if (!string.IsNullOrEmpty(DueDateTime))
                        {
                            htmlString += "<b>" + "Due Date: " + "</b>" + DueDateTime + "<br/>";
                        }

                        // The subject is the only optional line in a task summary. It is left out
                        // when null or empty.
                        if (mapiTask.Subject != null)
                        {
                            string subject = mapiTask.Subject;
                            if (!string.IsNullOrEmpty(subject))
                            {
                                htmlString += "<b>" + "Task Subject: " + "</b>" + subject + "<br/>";
                            }
                        }

                        // The task summary reuses vcard.html in tempdirectory and replaces
                        // whatever the last contact or appointment wrote there.
                        string filename = tempdirectory + "\\vcard.html";
                        if (System.IO.File.Exists(filename))
                        {
                            System.IO.File.Delete(filename);
                        }
                        using (StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8))
                        {
                            sw.Write(htmlString);
                            sw.Close();
                        }
                        // The same two-part wrapper is rebuilt, summary first and body second, and
                        // written to Doc1.html in tempdirectory.
                        string Doc1 = "";
                        string docFile = "<html><body>";
                        docFile += "<p><embed src =\"" + filename + "\" width=700px height=400px></embed></p>";
                        docFile += "<p><embed src =\"" + fileName + "\" width=700px height=400px></embed></p>";
                        docFile += "</body></html>";
                        try
                        {
                            Doc1 = tempdirectory + "\\Doc1.html";
                            if (System.IO.File.Exists(Doc1))
                            {
                                System.IO.File.Delete(Doc1);
                            }
                            using (StreamWriter sw = new StreamWriter(Doc1, false, Encoding.UTF8))
                            {
                                sw.Write(docFile);
                                sw.Close();
                            }
                        }
                        catch { }
                        // Navigation again depends only on Doc1.html existing at the expected path
                        // after the write attempt.
                        if (Doc1 != "" && System.IO.File.Exists(Doc1))
                        {
                            webBody.Url = new Uri(Doc1);
                        }

                    }
                    else
                    {
                        // Ordinary messages and any class not matched above skip the summary. The
                        // browser opens doc.htm or doc.txt from the system temp folder directly.
                        if (fileName != "" && System.IO.File.Exists(fileName))
                        {
                            webBody.Url = new Uri(fileName);
                        }
                    }

                }
                
            }
            catch (Exception ex)
            {
                // Any exception that reaches this catch is shown in a message box, including
                // errors from the parse, the lookup, the body or summary writes, the item casts
                // and building the Uri. The controls keep whatever this handler had already filled
                // in before the failure.
                MessageBox.Show(ex.Message, pd.pd_title);
            }
        }

    }
}
