/*
 * Three plain records for mail, task and calendar entries, each made of private string fields
 * behind get/set properties that store and return the value unchanged. No setter validates, trims
 * or converts anything, so dates, mileage, recipient lists and bodies keep whatever text the
 * caller assigns, and every property is null until it is set. The classes share no state and do
 * not reference or inherit from one another; the task and calendar records repeat the mail
 * record's common fields and add their own.
 */
using System.Linq;

namespace RenbeRel
{
    /// <summary>
    /// A flat record of one mail entry's text fields. A newly constructed instance has every
    /// property null, so code reading it must handle null as well as empty strings.
    /// </summary>
    public class _mapiMailItems
    {
        /// <summary>
        /// Kept as text rather than a number, so sorting by it compares characters: "10" comes
        /// before "9".
        /// </summary>
        private string srNo;
        public string SrNo
        {
            get { return srNo; }
            set { srNo = value; }
        }

        private string from;
        public string From
        {
            get { return from; }
            set { from = value; }
        }

        /// <summary>
        /// Stored apart from From, so a display name and an address can differ or be missing
        /// independently; nothing checks that they agree.
        /// </summary>
        private string fromAddres;
        public string FromAddres
        {
            get { return fromAddres; }
            set { fromAddres = value; }
        }

        /// <summary>
        /// Held apart from Subject, and nothing here joins the two, so a caller wanting the full
        /// subject line has to combine them itself.
        /// </summary>
        private string subjectPrefix;
        public string SubjectPrefix
        {
            get { return subjectPrefix; }
            set { subjectPrefix = value; }
        }

        private string subject;
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        /// <summary>
        /// Each recipient field is a single string, so several recipients must be packed into it
        /// with whatever separator the writer chooses; nothing here splits or checks them.
        /// </summary>
        private string to;
        public string To
        {
            get { return to; }
            set { to = value; }
        }

        private string cc;
        public string Cc
        {
            get { return cc; }
            set { cc = value; }
        }

        private string bcc;
        public string Bcc
        {
            get { return bcc; }
            set { bcc = value; }
        }

        /// <summary>
        /// The date is not parsed, so its format depends on whoever fills it, and comparing two
        /// values compares text rather than points in time.
        /// </summary>
        private string date;
        public string Date
        {
            get { return date; }
            set { date = value; }
        }

        /// <summary>
        /// The plain and HTML bodies are independent: setting one leaves the other as it was, so
        /// either may be null while the other holds content.
        /// </summary>
        private string txtBody;
        public string TXTBody
        {
            get { return txtBody; }
            set { txtBody = value; }
        }

        private string htmlBody;
        public string HTMLBody
        {
            get { return htmlBody; }
            set
            {
                htmlBody = value;
            }
        }

    }
    /// <summary>
    /// Repeats the mail record's common fields and adds start and due dates, billing and mileage.
    /// Because it does not inherit from the mail class, any change to a shared field has to be made
    /// in all three classes.
    /// </summary>
    public class _mapiTaskItems
    {
        private string srNo;
        public string SrNo
        {
            get { return srNo; }
            set { srNo = value; }
        }

        private string from;
        public string From
        {
            get { return from; }
            set { from = value; }
        }

        private string fromAddres;
        public string FromAddres
        {
            get { return fromAddres; }
            set { fromAddres = value; }
        }

        private string subjectPrefix;
        public string SubjectPrefix
        {
            get { return subjectPrefix; }
            set { subjectPrefix = value; }
        }

        private string subject;
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        /// <summary>
        /// Start and due dates are text like Date, so no ordering between them is checked; a due
        /// date earlier than the start date is stored as given.
        /// </summary>
        private string startDate;
        public string StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        private string dueDate;
        public string DueDate
        {
            get { return dueDate; }
            set { dueDate = value; }
        }

        private string billing;
        public string Billing
        {
            get { return billing; }
            set { billing = value; }
        }

        /// <summary>
        /// Mileage is kept as a string, so a value such as "12.5" or "" is stored as it is and any
        /// arithmetic needs an explicit parse.
        /// </summary>
        private string mileage;
        public string Mileage
        {
            get { return mileage; }
            set { mileage = value; }
        }

        private string to;
        public string To
        {
            get { return to; }
            set { to = value; }
        }

        private string cc;
        public string Cc
        {
            get { return cc; }
            set { cc = value; }
        }

        private string bcc;
        public string Bcc
        {
            get { return bcc; }
            set { bcc = value; }
        }

        private string date;
        public string Date
        {
            get { return date; }
            set { date = value; }
        }

        private string txtBody;
        public string TXTBody
        {
            get { return txtBody; }
            set { txtBody = value; }
        }

        private string htmlBody;
        public string HTMLBody
        {
            get { return htmlBody; }
            set
            {
                htmlBody = value;
            }
        }
    }
    /// <summary>
    /// The largest of the three records, adding end date, attendees, categories, recurrence clip
    /// bounds, location, keywords, companies and per-date time zones to the shared fields.
    /// </summary>
    public class _mapiCalendarItems
    {
        private string srNo;
        public string SrNo
        {
            get { return srNo; }
            set { srNo = value; }
        }

        private string from;
        public string From
        {
            get { return from; }
            set { from = value; }
        }

        private string fromAddres;
        public string FromAddres
        {
            get { return fromAddres; }
            set { fromAddres = value; }
        }

        private string subjectPrefix;
        public string SubjectPrefix
        {
            get { return subjectPrefix; }
            set { subjectPrefix = value; }
        }

        private string subject;
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        private string startDate;
        public string StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        private string endDate;
        public string EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        /// <summary>
        /// All attendees share one string, in the same way as To, Cc and Bcc.
        /// </summary>
        private string attendees;
        public string Attendees
        {
            get { return attendees; }
            set { attendees = value; }
        }

        private string billing;
        public string Billing
        {
            get { return billing; }
            set { billing = value; }
        }

        private string categories;
        public string Categories
        {
            get { return categories; }
            set { categories = value; }
        }

        /// <summary>
        /// The recurrence clip bounds are plain text with no link to StartDate or EndDate; keeping
        /// them consistent is left to the code that sets them.
        /// </summary>
        private string recurrenceClipStart;
        public string Recurrence_ClipStart
        {
            get { return recurrenceClipStart; }
            set { recurrenceClipStart = value; }
        }

        private string recurrenceClipEnd;
        public string Recurrence_ClipEnd
        {
            get { return recurrenceClipEnd; }
            set { recurrenceClipEnd = value; }
        }

        private string mileage;
        public string Mileage
        {
            get { return mileage; }
            set { mileage = value; }
        }

        private string location;
        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        private string keyWords;
        public string KeyWords
        {
            get { return keyWords; }
            set { keyWords = value; }
        }

        private string companies;
        public string Companies
        {
            get { return companies; }
            set { companies = value; }
        }

        /// <summary>
        /// The time zone is held apart from StartDate, so a reader must pair the two to know the
        /// actual instant.
        /// </summary>
        private string startDateTimeZone;
        public string StartDateTimeZone
        {
            get { return startDateTimeZone; }
            set { startDateTimeZone = value; }
        }

        private string endDateTimeZone;
        public string EndDateTimeZone
        {
            get { return endDateTimeZone; }
            set { endDateTimeZone = value; }
        }

        private string to;
        public string To
        {
            get { return to; }
            set { to = value; }
        }

        private string cc;
        public string Cc
        {
            get { return cc; }
            set { cc = value; }
        }

        private string bcc;
        public string Bcc
        {
            get { return bcc; }
            set { bcc = value; }
        }

        private string date;
        public string Date
        {
            get { return date; }
            set { date = value; }
        }

        private string txtBody;
        public string TXTBody
        {
            get { return txtBody; }
            // The block-bodied setter still only stores the value, the same as the one-line
            // setters.
            set
            {
                txtBody = value;
            }
        }

        private string htmlBody;
        public string HTMLBody
        {
            get { return htmlBody; }
            set { htmlBody = value; }
        }

    }
}
