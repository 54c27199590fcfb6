/*
 * Holds six string values as a plain data object marked for data-contract serialization. Nothing
 * is computed or checked, so each property keeps whatever a caller or deserializer assigns, and
 * any unset property stays null.
 */
namespace TELLALIO.ezI.Printer.Entity
{
    public class EZ_BASIC_COUNT_Entity
    {
        [System.Runtime.Serialization.DataMember]
        public string memb_code
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string cust_code
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string eqmt_sncd
        {
            get;
            set;
        }
        /// <summary>
        /// The value is stored as text and never parsed, so any format passes through unchanged.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string sync_date
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string user_id
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string Msg
        {
            get;
            set;
        }
    }
}
