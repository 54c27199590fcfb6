/*
 * Has the same six string members, in the same order, as EZ_BASIC_CUST_Entity, but is a separate
 * type with no conversion between the two. A value held in one must be copied member by member to
 * reach the other.
 */
namespace TELLALIO.ezI.Printer.Entity
{
    public class EZ_BASIC_EQMT_STATUS_Entity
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
        /// Each member is independent, and none is derived from another, so cust_name is never
        /// filled in from cust_code.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string cust_name
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public string eqmt_cust_name
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public string model_name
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
