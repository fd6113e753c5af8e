/*
 * Holds one note's creation and modification dates, its text and its title as strings; each
 * property just returns or replaces its own field, with no date parsing.
 */
namespace RenbeRel
{
    public class NoteInfoData
    {

        private string _creationDate; public string OPFNoteCopyCreationDate { get { return _creationDate; } set { _creationDate = value; } }
        private string _modDate; public string OPFNoteCopyModDate { get { return _modDate; } set { _modDate = value; } }
        private string _text; public string OPFNoteCopyText { get { return _text; } set { _text = value; } }
        private string _title; public string OPFNoteCopyTitle { get { return _title; } set { _title = value; } }
    }
}
