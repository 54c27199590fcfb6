/*
 * Carries six text values as a data-contract object with no behaviour. Every property is a plain
 * get/set pair that nothing validates or links, and any property not assigned is still null when
 * the object is serialized.
 */
namespace TELLALIO.ezI.Printer.Entity
{
    public class EZ_BASIC_CUST_Entity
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
        /// <summary>
        /// Every other entity here except EZ_SYNC_TEM_Entity also declares a string Msg. They share
        /// no base type or interface, so each one has to be set separately.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Msg
        {
            get;
            set;
        }
    }
}
