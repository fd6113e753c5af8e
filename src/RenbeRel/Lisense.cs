/*
 * Carries one licence record as ten string properties. Each property gets and sets its private
 * field directly, with no parsing or validation, so dates, status and keys stay as text and read
 * back as null until set.
 */
using System.Net.Sockets;

using System.Windows.Forms;

namespace RenbeRel
{
    public class Lisense
    {
        private string m_product;
        private string m_plan;
        private string m_email_id;
        private string m_machine_id;
        private string m_serial_no;
        /// <summary>
        /// Both dates are plain strings, so neither their order nor an expiry can be judged until a
        /// caller parses them, and no format is enforced here.
        /// </summary>
        private string m_start_date;
        private string m_expire_date;
        /// <summary>
        /// Kept exactly as given; nothing in this class computes it or checks it against the other
        /// fields.
        /// </summary>
        private string m_signature;
        private string m_STATUS;
        private string m_OffLineKey;

        //
        // product
        //
        public string Product
        {
            get { return m_product; }
            set { m_product = value; }
        }
        //
        // plan
        //
        public string Plan
        {
            get { return m_plan; }
            set { m_plan = value; }
        }
        //
        // email_id
        //
        public string email_id
        {
            get { return m_email_id; }
            set { m_email_id = value; }
        }

        //
        // machine_id
        //
        public string machine_id
        {
            get { return m_machine_id; }
            set { m_machine_id = value; }
        }
        //
        // serial_no
        //
        public string serial_no
        {
            get { return m_serial_no; }
            set { m_serial_no = value; }
        }
        //
        // start_date
        //
        public string start_date
        {
            get { return m_start_date; }
            set { m_start_date = value; }
        }
        //
        // expire_date
        //
        public string expire_date
        {
            get { return m_expire_date; }
            set { m_expire_date = value; }
        }

        //
        // signature
        //
        public string signature
        {
            get { return m_signature; }
            set { m_signature = value; }
        }

        //
        // STATUS
        //
        public string STATUS
        {
            // No fixed set of values is enforced here, so any check on STATUS must match the
            // stored text exactly.
            get { return m_STATUS; }
            set { m_STATUS = value; }
        }
        //
        // OffLineKey
        //
        public string OffLineKey
        {
            // Setting the key replaces the previous value without any check.
            get { return m_OffLineKey; }
            set { m_OffLineKey = value; }
        }



    }
}
