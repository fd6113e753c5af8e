// Stand-in for Aspose.Email.SaveOptions and Aspose.Email.MailMessageSaveType (Aspose.Email, paid licence: not used).
// Names the file format a message is saved in; the writing itself is MapiFileWriter's (MimeKit, MsgKit).

namespace Aspose.Email
{
    public enum MailMessageSaveType
    {
        EmlFormat,
        EmlxFormat,
        HtmlFormat,
        MHtmlFormat
    }

    public class SaveOptions
    {
        #region Properties

        private readonly MailMessageSaveType _saveType;

        public MailMessageSaveType SaveType { get { return _saveType; } }

        /// <summary>Plain RFC 822 message (.eml).</summary>
        public static SaveOptions DefaultEml { get { return new SaveOptions(MailMessageSaveType.EmlFormat); } }

        #endregion

        private SaveOptions(MailMessageSaveType saveType)
        {
            _saveType = saveType;
        }

        public static SaveOptions CreateSaveOptions(MailMessageSaveType saveType)
        {
            return new SaveOptions(saveType);
        }
    }
}
