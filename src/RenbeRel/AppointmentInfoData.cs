/*
 * Holds one calendar item's values as a plain record: each property reads and writes its own
 * private field, with no checks, conversions or links between members. Every value is a string
 * except the attendee list. Times, time zones, yes/no-looking members and the recurrence all stay
 * as text, so any parsing is left to the code that fills or reads the object. A new instance has
 * every member null until it is set.
 */
using System.Collections.Generic;

namespace RenbeRel
{
    /// <summary>
    /// No constructor is declared, so the default one leaves all fields null, and callers set
    /// members one by one in any order.
    /// </summary>
    public class AppointmentInfoData
    {

        /// <summary>
        /// Stored as text rather than bool, so whatever string the caller assigns, including null
        /// or empty, comes back unchanged.
        /// </summary>
        private string _invitationsHaveBeenSent; public string InvitationsHaveBeenSent { get { return _invitationsHaveBeenSent; } set { _invitationsHaveBeenSent = value; } }
        private string _allowNewTimeProposal; public string OPFCalendarEventAllowNewTimeProposal { get { return _allowNewTimeProposal; } set { _allowNewTimeProposal = value; } }
        private string _dismissTime; public string OPFCalendarEventCopyDismissTime { get { return _dismissTime; } set { _dismissTime = value; } }
        /// <summary>
        /// Start time, end time and their two time zones sit in four separate fields, and nothing
        /// here checks that the end follows the start or that a zone matches its time.
        /// </summary>
        private string _endTime; public string OPFCalendarEventCopyEndTime { get { return _endTime; } set { _endTime = value; } }
        private string _endTimeZone; public string OPFCalendarEventCopyEndTimeZone { get { return _endTimeZone; } set { _endTimeZone = value; } }
        private string _freeBusyStatus; public string OPFCalendarEventCopyFreeBusyStatus { get { return _freeBusyStatus; } set { _freeBusyStatus = value; } }

        private string _modDate; public string OPFCalendarEventCopyModDate { get { return _modDate; } set { _modDate = value; } }
        private string _reminderDelta; public string OPFCalendarEventCopyReminderDelta { get { return _reminderDelta; } set { _reminderDelta = value; } }
        private string _startTime; public string OPFCalendarEventCopyStartTime { get { return _startTime; } set { _startTime = value; } }
        /// <summary>
        /// Reminder time and original reminder time are independent fields, so changing one leaves
        /// the other as it was.
        /// </summary>
        private string _reminderTime; public string OPFCalendarEventCopyReminderTime { get { return _reminderTime; } set { _reminderTime = value; } }
        private string _summary; public string OPFCalendarEventCopySummary { get { return _summary; } set { _summary = value; } }
        private string _travelTime; public string OPFCalendarEventCopyTravelTime { get { return _travelTime; } set { _travelTime = value; } }
        private string _uuid; public string OPFCalendarEventCopyUUID { get { return _uuid; } set { _uuid = value; } }
        private string _acceptStatus; public string OPFCalendarEventGetAcceptStatus { get { return _acceptStatus; } set { _acceptStatus = value; } }
        private string _endTimeZoneSetToDefault; public string OPFCalendarEventGetEndTimeZoneSetToDefault { get { return _endTimeZoneSetToDefault; } set { _endTimeZoneSetToDefault = value; } }
        private string _hasReminder; public string OPFCalendarEventGetHasReminder { get { return _hasReminder; } set { _hasReminder = value; } }
        /// <summary>
        /// Null until a list is assigned; the property hands out this same list object, so adding
        /// to what the getter returns changes the record's attendees.
        /// </summary>
        private List<OLMEmailAddress> _attendeeList;
        public List<OLMEmailAddress> OPFCalendarEventCopyAttendeeList { get { return _attendeeList; } set { _attendeeList = value; } }
        private string _organizer; public string OPFCalendarEventCopyOrganizer { get { return _organizer; } set { _organizer = value; } }
        private string _startTimeZoneICSData; public string OPFCalendarEventGetStartTimeZoneICSData { get { return _startTimeZoneICSData; } set { _startTimeZoneICSData = value; } }
        private string _isAllDayEvent; public string OPFCalendarEventGetIsAllDayEvent { get { return _isAllDayEvent; } set { _isAllDayEvent = value; } }
        private string _isPrivate; public string OPFCalendarEventGetIsPrivate { get { return _isPrivate; } set { _isPrivate = value; } }
        private string _startTimeZoneSetToDefault; public string OPFCalendarEventGetStartTimeZoneSetToDefault { get { return _startTimeZoneSetToDefault; } set { _startTimeZoneSetToDefault = value; } }
        /// <summary>
        /// This text and the recurrence string below are separate fields, and nothing here keeps
        /// the two in agreement.
        /// </summary>
        private string _isRecurring; public string OPFCalendarEventIsRecurring { get { return _isRecurring; } set { _isRecurring = value; } }
        private string _isOwner; public string OPFCalendarEventSetIsOwner { get { return _isOwner; } set { _isOwner = value; } }
        private string _location; public string OPFCalendarEventCopyLocation { get { return _location; } set { _location = value; } }
        private string _startTimeZone; public string OPFCalendarEventCopyStartTimeZone { get { return _startTimeZone; } set { _startTimeZone = value; } }
        private string _originalReminderTime; public string OPFCalendarEventCopyOriginalReminderTime { get { return _originalReminderTime; } set { _originalReminderTime = value; } }
        private string _recurrence; public string OPFCalendarEventCopyRecurrence { get { return _recurrence; } set { _recurrence = value; } }
        private string _description; public string OPFCalendarEventCopyDescription { get { return _description; } set { _description = value; } }
        /// <summary>
        /// The plain description is stored apart from the description above, so setting one does
        /// not update the other.
        /// </summary>
        private string _descriptionPlain; public string OPFCalendarEventCopyDescriptionPlain { get { return _descriptionPlain; } set { _descriptionPlain = value; } }
    }
}
