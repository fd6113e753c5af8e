// Stand-in for Aspose.Email.Mapi.MapiTask (Aspose.Email, paid licence: not used).
// A task item (IPM.Task) read from its message's property bag (StartDate, DueDate); saved as .msg (MsgKit).
using System;

namespace Aspose.Email.Mapi
{
    public enum TaskSaveFormat
    {
        Msg
    }

    public class MapiTask : MapiMessageItemBase
    {
        #region Properties

        public DateTime StartDate { get { return Properties.GetDate("StartDate"); } }
        public DateTime DueDate { get { return Properties.GetDate("DueDate"); } }

        #endregion

        public void Save(string fileName, TaskSaveFormat format)
        {
            MapiFileWriter.WriteTaskMsg(this, fileName);
        }
    }
}
