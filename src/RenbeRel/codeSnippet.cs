/*
 * Holds parsed mail items with their contacts, appointments, tasks, notes, addresses and
 * attachments, plus small records for product details, per-folder save progress and export
 * choices, and a static splash-screen manager. The data classes only store what callers assign. No
 * field has an initialiser, so every list and string starts null, numbers start at zero and bools
 * at false. Flags and dates are kept as unparsed text. Splasher runs a splash form with its own
 * message loop on a separate STA background thread, buffers status text set before that form
 * exists, and shares one event so Show and Close wait for the first paint.
 */
namespace RenbeRel
{
    // Data classes

    public class EmailInfoData
    {
        // Fields
        private System.Collections.Generic.List<Attachments> emailAttachments;
        /// <summary>
        /// Each recipient role has its own list, and each entry keeps name, type and address
        /// exactly as given. A list stays null, not empty, until a caller assigns one, so readers
        /// must check for null before iterating.
        /// </summary>
        private System.Collections.Generic.List<OLMEmailAddress> fromEmailAddress;
        private System.Collections.Generic.List<OLMEmailAddress> toEmailAddress;
        private System.Collections.Generic.List<OLMEmailAddress> ccEmailAddress;
        private System.Collections.Generic.List<OLMEmailAddress> bccEmailAddress;
        private System.Collections.Generic.List<OLMEmailAddress> replyToAddresses;
        private System.Collections.Generic.List<OLMEmailAddress> senderAddress;
        /// <summary>
        /// ReplyTo is a single string kept beside the ReplyToAddresses list, and nothing here keeps
        /// the two in step.
        /// </summary>
        private string replyTo;
        private string textBody;
        /// <summary>
        /// Flags, dates and yes/no values from here on are plain strings. This class does no
        /// parsing, validation or time-zone handling, so any conversion is up to the code that
        /// reads them.
        /// </summary>
        private string flagStatus;
        private string htmlBody;
        private string modDate;
        private string receivedTime;
        private string sentTime;
        private string completedDateTime;
        private string dueDateTime;
        private string startDateTime;
        private string reminderDateTime;
        private string receivedRepresentingName;
        private string subject;
        private string topic;
        /// <summary>
        /// HasHTML and HTMLBody are independent fields: setting a body does not set the flag, and
        /// the flag does not check for a body.
        /// </summary>
        private string hasHTML;
        private string calendarAcceptStatus;
        private string hasRichText;
        private string isRead;
        private string encoding;
        private string priority;
        private string wasSent;
        private string isCalendarMessage;
        private string isMeeting;
        private string isOutgoing;
        private string isOutgoingMeetingResponse;

        // Properties
        public System.Collections.Generic.List<Attachments> EmailAttachments
        {
            // The getter returns the stored list itself, not a copy, so adding to or removing from
            // it changes this object.
            get { return emailAttachments; }
            set { emailAttachments = value; }
        }
        public System.Collections.Generic.List<OLMEmailAddress> FromEmailAddress
        {
            get { return fromEmailAddress; }
            set { fromEmailAddress = value; }
        }
        public System.Collections.Generic.List<OLMEmailAddress> ToEmailAddress
        {
            get { return toEmailAddress; }
            set { toEmailAddress = value; }
        }
        public System.Collections.Generic.List<OLMEmailAddress> CcEmailAddress
        {
            get { return ccEmailAddress; }
            set { ccEmailAddress = value; }
        }
        public System.Collections.Generic.List<OLMEmailAddress> BCCEmailAddress
        {
            get { return bccEmailAddress; }
            set { bccEmailAddress = value; }
        }
        public System.Collections.Generic.List<OLMEmailAddress> ReplyToAddresses
        {
            get { return replyToAddresses; }
            set { replyToAddresses = value; }
        }
        public System.Collections.Generic.List<OLMEmailAddress> SenderAddress
        {
            get { return senderAddress; }
            set { senderAddress = value; }
        }
        public string ReplyTo
        {
            get { return replyTo; }
            set { replyTo = value; }
        }
        public string TextBody
        {
            get { return textBody; }
            set { textBody = value; }
        }
        public string FlagStatus
        {
            get { return flagStatus; }
            set { flagStatus = value; }
        }
        public string HTMLBody
        {
            get { return htmlBody; }
            set { htmlBody = value; }
        }
        public string ModDate
        {
            get { return modDate; }
            set { modDate = value; }
        }
        public string ReceivedTime
        {
            get { return receivedTime; }
            set { receivedTime = value; }
        }
        public string SentTime
        {
            get { return sentTime; }
            set { sentTime = value; }
        }
        public string CompletedDateTime
        {
            get { return completedDateTime; }
            set { completedDateTime = value; }
        }
        public string DueDateTime
        {
            get { return dueDateTime; }
            set { dueDateTime = value; }
        }
        public string StartDateTime
        {
            get { return startDateTime; }
            set { startDateTime = value; }
        }
        public string ReminderDateTime
        {
            get { return reminderDateTime; }
            set { reminderDateTime = value; }
        }
        public string ReceivedRepresentingName
        {
            get { return receivedRepresentingName; }
            set { receivedRepresentingName = value; }
        }
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        public string Topic
        {
            get { return topic; }
            set { topic = value; }
        }
        public string HasHTML
        {
            get { return hasHTML; }
            set { hasHTML = value; }
        }
        public string CalendarAcceptStatus
        {
            get { return calendarAcceptStatus; }
            set { calendarAcceptStatus = value; }
        }
        public string HasRichText
        {
            get { return hasRichText; }
            set { hasRichText = value; }
        }
        public string IsRead
        {
            get { return isRead; }
            set { isRead = value; }
        }
        public string Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }
        public string Priority
        {
            get { return priority; }
            set { priority = value; }
        }
        public string WasSent
        {
            get { return wasSent; }
            set { wasSent = value; }
        }
        public string IsCalendarMessage
        {
            get { return isCalendarMessage; }
            set { isCalendarMessage = value; }
        }
        public string IsMeeting
        {
            get { return isMeeting; }
            set { isMeeting = value; }
        }
        public string IsOutgoing
        {
            get { return isOutgoing; }
            set { isOutgoing = value; }
        }
        public string IsOutgoingMeetingResponse
        {
            get { return isOutgoingMeetingResponse; }
            set { isOutgoingMeetingResponse = value; }
        }
    }

    /// <summary>
    /// Bundles one item: a type string, one EmailInfoData, and lists of contacts, appointments,
    /// tasks and notes. Nothing in this class ties the value of messagetype to which of these
    /// members is filled.
    /// </summary>
    public class OLMMessageInfo
    {
        // Fields
        private string messageType;
        private EmailInfoData messageInfo;
        private System.Collections.Generic.List<ContactInfoData> contactInfo;
        private System.Collections.Generic.List<AppointmentInfoData> appointments;
        private System.Collections.Generic.List<TaskInfoData> tasks;
        private System.Collections.Generic.List<NoteInfoData> notes;

        // Properties
        public string messagetype
        {
            get { return messageType; }
            set { messageType = value; }
        }
        public EmailInfoData MessageInfo
        {
            get { return messageInfo; }
            set { messageInfo = value; }
        }
        public System.Collections.Generic.List<ContactInfoData> ContactInfo
        {
            get { return contactInfo; }
            set { contactInfo = value; }
        }
        public System.Collections.Generic.List<AppointmentInfoData> appointmentList
        {
            get { return appointments; }
            set { appointments = value; }
        }
        public System.Collections.Generic.List<TaskInfoData> taskList
        {
            get { return tasks; }
            set { tasks = value; }
        }
        public System.Collections.Generic.List<NoteInfoData> noteList
        {
            get { return notes; }
            set { notes = value; }
        }
    }

    /// <summary>
    /// A name/value pair, used as one attribute entry in Attachments.Attachment.
    /// </summary>
    public class NodeAttibute
    {
        // Fields
        private string name;
        private string value;

        // Properties
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Value
        {
            get { return this.value; }
            // The field is called value, so the setter must write this.value. A bare "value =
            // value" would assign the setter's implicit parameter to itself and leave the field
            // unchanged.
            set { this.value = value; }
        }
    }

    /// <summary>
    /// One address entry. The type property reads and writes the addressType field and holds the
    /// kind of address as free text.
    /// </summary>
    public class OLMEmailAddress
    {
        // Fields
        private string name;
        private string addressType;
        private string address;

        // Properties
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string type
        {
            get { return addressType; }
            set { addressType = value; }
        }
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
    }

    /// <summary>
    /// Describes one attachment as a list of name/value attribute pairs plus a path and a name. The
    /// name is exposed as attachmentName, not Name.
    /// </summary>
    public class Attachments
    {
        // Fields
        private System.Collections.Generic.List<NodeAttibute> attachment;
        private string fullPath;
        private string name;

        // Properties
        public System.Collections.Generic.List<NodeAttibute> Attachment
        {
            get { return attachment; }
            set { attachment = value; }
        }
        public string FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }
        public string attachmentName
        {
            get { return name; }
            set { name = value; }
        }
    }

    /// <summary>
    /// Product details stored as text. Each pd_ property reads and writes a field with a different
    /// name, so a search by field name will not find the property.
    /// </summary>
    public class Product
    {
        // Fields
        private string title;
        private string version;
        private string buyUrl;
        private string sales;
        private string support;
        private string helpUrl;
        private string supportUrl;
        private string aboutUrl;
        private string contactUrl;
        private string demoUrl;

        // Properties
        public string pd_title
        {
            get { return title; }
            set { title = value; }
        }
        public string pd_version
        {
            get { return version; }
            set { version = value; }
        }
        public string pd_buyurl
        {
            get { return buyUrl; }
            set { buyUrl = value; }
        }
        public string pd_sales
        {
            get { return sales; }
            set { sales = value; }
        }
        public string pd_support
        {
            get { return support; }
            set { support = value; }
        }
        public string pd_helpurl
        {
            get { return helpUrl; }
            set { helpUrl = value; }
        }
        public string pd_support_url
        {
            get { return supportUrl; }
            set { supportUrl = value; }
        }
        public string pd_about_url
        {
            get { return aboutUrl; }
            set { aboutUrl = value; }
        }
        public string pd_contact_url
        {
            get { return contactUrl; }
            set { contactUrl = value; }
        }
        public string pd_demo_url
        {
            get { return demoUrl; }
            set { demoUrl = value; }
        }
    }

    /// <summary>
    /// Records progress per folder. The count is a long, so totals beyond the int range still fit.
    /// </summary>
    public class savingLogProgress
    {
        // Fields
        private string folderPath;
        private long savedMessageCount;

        // Properties
        public string folder_path
        {
            get { return folderPath; }
            set { folderPath = value; }
        }
        public long saved_message_count
        {
            get { return savedMessageCount; }
            set { savedMessageCount = value; }
        }
    }

    /// <summary>
    /// One selectable export choice with its description. The exportcheck flag starts false until a
    /// caller ticks it.
    /// </summary>
    public class ExportDataOption
    {
        // Fields
        private string exportOption;
        private string exportDesc;
        private bool exportCheck;

        // Properties
        public string ExportOption
        {
            get { return exportOption; }
            set { exportOption = value; }
        }
        public string ExportDesc
        {
            get { return exportDesc; }
            set { exportDesc = value; }
        }
        public bool exportcheck
        {
            get { return exportCheck; }
            set { exportCheck = value; }
        }
    }

    /// <summary>
    /// Manages at most one splash form at a time through static state. Show starts it, Status
    /// updates its text from any thread, and Close ends it and clears the state so Show can run
    /// again.
    /// </summary>
    public class Splasher
    {
        /// <summary>
        /// Gives Invoke a concrete delegate type, so the status string crosses to the splash thread
        /// as its single argument.
        /// </summary>
        private delegate void SplashStatusChangedHandler(string NewStatusInfo);

        private static System.Windows.Forms.Form splashForm;
        private static ISplashForm splashInterface;
        private static System.Threading.Thread splashThread;
        /// <summary>
        /// Status text set while no form exists. CreateInstance applies it once the form is built,
        /// and an empty value means nothing is applied.
        /// </summary>
        private static string tempStatus = string.Empty;
        // Mono's libgdiplus can't measure text on two threads at once: the UI thread waits until the splash is drawn
        // (Close too, so the splash has its window when it is told to close).
        private static System.Threading.ManualResetEvent splashShown = new System.Threading.ManualResetEvent(false);

        public static void Show(System.Type splashFormType)
        {
            // A second Show while a splash thread exists does nothing. It does not replace the
            // form or restart the thread.
            if (splashThread != null) return;
            // A null type is rejected here, before the event is reset or any thread is started.
            if (splashFormType == null)
            {
                throw new System.Exception("SplashScreenManager Error.");
            }
            // Reset clears a signal left over from an earlier Show, so the wait below blocks until
            // this new form is shown.
            splashShown.Reset();
            splashThread = new System.Threading.Thread((System.Threading.ThreadStart)delegate
            {
                CreateInstance(splashFormType);
                // Shown fires on the splash thread after the form first appears. Refresh forces a
                // paint before signalling, so waiters resume only after the splash is drawn.
                splashForm.Shown += delegate { splashForm.Refresh(); splashShown.Set(); };
                // Runs the message loop on this thread until the form closes. The loop ends when
                // Close invokes splashForm.Close, and that lets Join in Close return.
                System.Windows.Forms.Application.Run(splashForm);
            });
            // As a background thread it will not keep the process alive if the application exits
            // without calling Close.
            splashThread.IsBackground = true;
            // Windows Forms needs a single-threaded apartment on the thread that owns the form.
            // This must be set before Start.
            splashThread.SetApartmentState(System.Threading.ApartmentState.STA);
            splashThread.Start();
            // Waits at most 10000 ms (ten seconds). If the form has not been shown by then, Show
            // returns anyway and the caller carries on without the guarantee.
            splashShown.WaitOne(10000);
        }

        public static string Status
        {
            set
            {
                // Until CreateInstance has assigned both fields, or after Close has cleared
                // splashForm, the text is only buffered. It then appears on the next form that is
                // created.
                if (splashInterface == null || splashForm == null)
                {
                    tempStatus = value;
                    return;
                }
                // Invoke blocks the caller until the splash thread has run the delegate. Any
                // exception, such as one from a form that is closing or has no window yet, is
                // swallowed, so a status update never fails the caller.
                try
                {
                    splashForm.Invoke((SplashStatusChangedHandler)(str => {
                        splashInterface.SetStatusInfo(str);
                    }), new object[] { value });
                }
                catch (System.Exception) { }
            }
        }

        public static void Close()
        {
            // Returns early when nothing was started or the form has not been created yet.
            if (splashThread == null || splashForm == null) return;
            // Unlike the wait in Show, this one has no timeout.
            splashShown.WaitOne();
            try
            {
                // Close must run on the thread that owns the form, so it is marshalled there with
                // Invoke. Closing the form ends Application.Run, which lets the thread finish.
                splashForm.Invoke(new System.Windows.Forms.MethodInvoker(splashForm.Close));
            }
            catch (System.Exception) { }
            // Join waits for the splash thread to end before the fields are cleared, so a later
            // Show cannot overlap the old thread.
            splashThread.Join();
            // Clearing these two fields is what lets the next Show start again. splashInterface
            // keeps its old reference, but Status also checks splashForm, so it still buffers.
            splashThread = null;
            splashForm = null;
        }

        private static void CreateInstance(System.Type formType)
        {
            // InvokeMember with CreateInstance and null arguments calls the parameterless
            // constructor. NonPublic lets that constructor be private or protected. The form is
            // built here on the splash thread, so it belongs to that thread.
            object o = formType.InvokeMember(null,
                System.Reflection.BindingFlags.DeclaredOnly |
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.CreateInstance, null,
                null, null);
            // The same object is cast twice: once to drive the message loop as a Form, and once to
            // receive status text through ISplashForm.
            splashForm = o as System.Windows.Forms.Form;
            splashInterface = o as ISplashForm;
            // A type that is not a Form ends up throwing on the splash thread, not on the thread
            // that called Show.
            if (splashForm == null)
            {
                throw new System.Exception("SplashScreenManager Error.");
            }
            if (splashInterface == null)
            {
                throw new System.Exception(
                    "SplashScreenManager Error: the Splash Form doesn't implement the ISplashForm interface.");
            }
            // Buffered status is applied directly, with no Invoke, because this already runs on
            // the thread that owns the form and before its message loop starts.
            if (!string.IsNullOrEmpty(tempStatus))
                splashInterface.SetStatusInfo(tempStatus);
        }
    }
}
