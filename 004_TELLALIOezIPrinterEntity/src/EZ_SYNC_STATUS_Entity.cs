/*
 * Data-contract object whose five string members match EZ_BASIC_COUNT_Entity without eqmt_sncd. No
 * member is derived from another or checked.
 */
namespace TELLALIO.ezI.Printer.Entity
{
    public class EZ_SYNC_STATUS_Entity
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
        /// <summary>
        /// Held as text, not a date type, so no parsing or format check happens here.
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
