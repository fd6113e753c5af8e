/*
 * Holds one task's reminder, completion, modification and due times, its name, note and priority,
 * all as strings in private fields that the properties read and write without checks or
 * conversion.
 */
namespace RenbeRel
{
    public class TaskInfoData
    {

        private string _reminderTime; public string OPFTaskCopyReminderTime { get { return _reminderTime; } set { _reminderTime = value; } }
        private string _completedDateTime; public string OPFTaskCopyCompletedDateTime { get { return _completedDateTime; } set { _completedDateTime = value; } }
        private string _modDate; public string OPFTaskCopyModDate { get { return _modDate; } set { _modDate = value; } }
        private string _name; public string OPFTaskCopyName { get { return _name; } set { _name = value; } }
        private string _note; public string OPFTaskCopyNote { get { return _note; } set { _note = value; } }
        /// <summary>
        /// A second note text, kept apart from the note above, so setting one does not change the
        /// other.
        /// </summary>
        private string _notePlain; public string OPFTaskCopyNotePlain { get { return _notePlain; } set { _notePlain = value; } }
        private string _priority; public string OPFTaskGetPriority { get { return _priority; } set { _priority = value; } }
        private string _dueDateTime; public string OPFTaskCopyDueDateTime { get { return _dueDateTime; } set { _dueDateTime = value; } }
    }
}
