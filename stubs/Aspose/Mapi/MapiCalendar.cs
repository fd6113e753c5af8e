// Stand-in for Aspose.Email.Mapi.MapiCalendar and Aspose.Email.Calendar.AppointmentSaveFormat
// (Aspose.Email, paid licence: not used). An appointment item (IPM.Appointment) read from its message's
// property bag (StartDate, EndDate, Location); saved as .msg (MsgKit) or iCalendar (.ics, written here).
using System;

namespace Aspose.Email.Calendar
{
    public enum AppointmentSaveFormat
    {
        Msg,
        Ics
    }
}

namespace Aspose.Email.Mapi
{
    public class MapiCalendar : MapiMessageItemBase
    {
        #region Properties

        public DateTime StartDate { get { return Properties.GetDate("StartDate"); } }
        public DateTime EndDate { get { return Properties.GetDate("EndDate"); } }
        public string Location { get { return Properties.Get("Location"); } }

        #endregion

        public void Save(string fileName, Aspose.Email.Calendar.AppointmentSaveFormat format)
        {
            if (format == Aspose.Email.Calendar.AppointmentSaveFormat.Ics)
            {
                MapiFileWriter.WriteIcs(this, fileName);
            }
            else
            {
                MapiFileWriter.WriteAppointmentMsg(this, fileName);
            }
        }
    }
}
