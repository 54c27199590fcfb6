/*
 * Smallest of these data-contract objects: four string properties and no logic, with every member
 * null until a caller or deserialization assigns it.
 */
namespace TELLALIO.ezI.Printer.Entity
{
    public class EZ_PCOUNT_HOME_Entity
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
