/*
 * Carries fifteen members with upper-case names for data-contract serialization, unlike the
 * lower-case names of the other entities. Members here therefore do not line up with theirs by
 * name alone. All are strings except PRDT_SEQ, which is a long. No logic links the members, and
 * each is set independently.
 */
namespace TELLALIO.ezI.Printer.Entity
{
    public class EZ_SYNC_TEM_Entity
    {
        
        [System.Runtime.Serialization.DataMember]
        public string MEMB_CODE
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string CUST_CODE
        {
            get;
            set;
        }
        /// <summary>
        /// Kept as a plain string with no format check.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string IP_ADDR
        {
            get;
            set;
        }
        /// <summary>
        /// The only non-string member. As a value type it defaults to 0 rather than null, so an
        /// object that was never given a value cannot be told apart from one set to 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long PRDT_SEQ
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string EQMT_SNCD
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string INST_AREA
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string MEMB_USID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string CUST_USID
        {
            get;
            set;
        }
        /// <summary>
        /// Stored as free text; this type enforces no set of allowed codes.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string STATUS_CD
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string PRDT_GBCD
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string PRDT_CUST_NM
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string PRDT_NAME
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string EQMT_CUST_NAME
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMember]
        public string MODEL_NAME
        {
            get;
            set;
        }
        /// <summary>
        /// Spelled MSG here but Msg in the other entities; case-sensitive serializers and callers
        /// treat these as different names.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string MSG
        {
            get;
            set;
        }

    }
}
