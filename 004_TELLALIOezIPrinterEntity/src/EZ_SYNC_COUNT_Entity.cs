/*
 * Data-contract object with seven string members: the members of EZ_BASIC_COUNT_Entity minus
 * sync_date, plus the two tot_ fields. Nothing here derives, checks or relates the values.
 */
namespace TELLALIO.ezI.Printer.Entity
{
    public class EZ_SYNC_COUNT_Entity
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

        /// <summary>
        /// Stored as text rather than a number, so nothing checks that it is numeric. Any
        /// arithmetic needs parsing by the code that reads it, and an unset value is null, not
        /// zero.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string tot_color
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string tot_black
        {
            get;
            set;
        }
    }
}
