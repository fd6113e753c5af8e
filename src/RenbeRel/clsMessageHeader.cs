/*
 * Holds one row of message-list data: a number, a path, attachment and mail flags, sender,
 * subject, date and a type string. The date stays text, so no parsing happens here.
 */
namespace RenbeRel
{
    public class clsMessageHeader
    {
        /// <summary>
        /// Defaults to 0 until set, just as the two bools below default to false.
        /// </summary>
        private int _no; public int no { get { return _no; } set { _no = value; } }


        private string _cPath; public string cPath { get { return _cPath; } set { _cPath = value; } }
        private bool _att; public bool Att { get { return _att; } set { _att = value; } }
        private bool _mail; public bool Mail { get { return _mail; } set { _mail = value; } }
        private string _from; public string From { get { return _from; } set { _from = value; } }
        private string _subject; public string Subject { get { return _subject; } set { _subject = value; } }
        private string _date; public string Date { get { return _date; } set { _date = value; } }
        private string _szTYPE; public string szTYPE { get { return _szTYPE; } set { _szTYPE = value; } }
    }
}// class
