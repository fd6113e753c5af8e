/*
 * Holds one attachment's file name and file path as two read-write string properties over private
 * backing fields. Setters store values unchanged, with no validation, and both stay null until
 * assigned.
 */
using System.Net.Sockets;
using CsvHelper;
using System.Windows.Forms;
using BrightIdeasSoftware;

using Microsoft.Exchange.WebServices.Data;
using Aspose.Email;

using MRG.Controls.UI;
using System.Timers;



using std = global::System;
using SevenZip;

using Aspose.Email.Mapi;
using System.Management;
using Aspose.Email.Storage.Pst;

namespace RenbeRel
{
    public class AttachmentList
    {
        private string _fileName;
        private string _filepath;

        public string fileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        public string filepath
        {
            get { return _filepath; }
            set { _filepath = value; }
        }
    }
}
