/*
 * Holds the row and parameter shapes passed between this program and its data service, plus two
 * static holders of application-wide state. The entity classes have no logic: each member is an
 * auto-property holding whatever a caller or deserializer assigned, so dates, codes and amounts
 * are checked elsewhere, if at all. Key columns recur across types, and their types decide whether
 * values can be copied directly. For example, prdt_seq is long in every entity that has it, while
 * a customer code is a string in the EZ_* types but a long in COM_USER_ACCOUNTHIS_Entity. UserInfo
 * and BuildingInfo keep their values in static fields, so one assignment is seen by every later
 * reader in the application until it is overwritten.
 */
using System.Runtime.Serialization;
using System.Data;

namespace TELLALIO.ezI.Printer.Entity
{
    /// <summary>
    /// 계약테이블에 대한 엔터티입니다.
    /// EZ_CONT_MAST
    /// </summary>
    public class EZ_CONT_MAST_Entity
    {
        /// <summary>
        /// Every member here is an independent auto-property with only the language defaults. The
        /// string members start as null, and the two int members start at 0, so a new instance
        /// carries null, not empty text, for anything left unset.
        /// </summary>
        [DataMember]
        public string memb_code { get; set; }
        [DataMember]
        public string cont_seq { get; set; }
        [DataMember]
        public string cust_code { get; set; }
        [DataMember]
        public string cust_name { get; set; }
        /// <summary>
        /// cont_date, cont_stdt and cont_endt are strings. No date format is enforced, and nothing
        /// checks that the start comes before the end. Any comparison of them is a text comparison
        /// unless the caller parses them first.
        /// </summary>
        [DataMember]
        public string cont_date { get; set; }
        [DataMember]
        public string memb_usid { get; set; }
        [DataMember]
        public string cont_usid { get; set; }
        [DataMember]
        public string cont_gbcd { get; set; }
        [DataMember]
        public string cont_term { get; set; }
        [DataMember]
        public string cont_stdt { get; set; }
        [DataMember]
        public string cont_endt { get; set; }
        /// <summary>
        /// mnth_cnt is an int, unlike most contract columns. An unset value reads 0 and cannot be
        /// told apart from an explicit zero; the same holds for cont_per below.
        /// </summary>
        [DataMember]
        public int mnth_cnt { get; set; }
        [DataMember]
        public string ipgm_gbcd { get; set; }
        [DataMember]
        public string cnt_stdt { get; set; }
        [DataMember]
        public string bank_gbcd { get; set; }
        [DataMember]
        public string bank_no { get; set; }
        [DataMember]
        public string sett_date { get; set; }
        [DataMember]
        public string vist_gbcd { get; set; }
        [DataMember]
        public string vist_date { get; set; }
        [DataMember]
        public string cont_bigo { get; set; }
        [DataMember]
        public string user_id { get; set; }
        /// <summary>
        /// Msg appears next to the table columns in this and most other entities, and nothing in
        /// this file reads or writes it.
        /// </summary>
        [DataMember]
        public string Msg { get; set; }
        [DataMember]
        public string memb_usnm { get; set; }
        [DataMember]
        public int cont_per { get; set; }
        [DataMember]
        public string use_yn { get; set; }
        /// <summary>
        /// use_yn and invc_yn are strings, not bools, so any text can be stored; nothing here
        /// limits them to two values.
        /// </summary>
        [DataMember]
        public string invc_yn { get; set; }
        [DataMember]
        public string order_gbn { get; set; }

    }

    /// <summary>
    /// Holds only the member code, the user id and Msg, with no other table columns.
    /// </summary>
    public class EZ_MEMBER_HOME_Entity
    {
        [DataMember]
        public string memb_code {get ;set; }
        [DataMember]
        public string user_id { get; set; }
        [DataMember]
        public string Msg { get; set; }
    
    }
    /// <summary>
    /// 입출고테이블에 대한 엔터티입니다.
    /// EZ_INOUT_MAST
    /// </summary>
    public class EZ_INOUT_MAST_Entity
    {
        [DataMember]
        public string memb_code { get; set; }
        [DataMember]
        public string cust_code { get; set; }
        /// <summary>
        /// prdt_seq is long here, as in EZ_RENT_EQMT_Entity and EZ_MEMB_PRDT_MAST_Entity, so a
        /// product sequence moves between them without conversion.
        /// </summary>
        [DataMember]
        public long prdt_seq { get; set; }
        [DataMember]
        public string sale_date { get; set; }
        [DataMember]
        public string inout_gbcd { get; set; }
        [DataMember]
        public string inout_nmcd { get; set; }
        /// <summary>
        /// Quantity, price, amount and tax are int, whose maximum is 2,147,483,647. out_amt and
        /// out_vat below are long. For example, 30,000 × 80,000 = 2,400,000,000 exceeds the int
        /// range, and in unchecked int arithmetic it wraps to a negative number, but the same value
        /// fits in out_amt.
        /// </summary>
        [DataMember]
        public int inout_qnt { get; set; }
        [DataMember]
        public int inout_prce { get; set; }
        [DataMember]
        public int inout_amt { get; set; }
        [DataMember]
        public int inout_tax { get; set; }
        [DataMember]
        public long out_amt { get; set; }
        [DataMember]
        public long out_vat { get; set; }
        [DataMember]
        public string inout_otln { get; set; }
        /// <summary>
        /// invc_no is a string, so no number format is imposed on it here.
        /// </summary>
        [DataMember]
        public string invc_no { get; set; }
        [DataMember]
        public string user_id { get; set; }
        [DataMember]
        public string Msg { get; set; }
    }

    /// <summary>
    /// 장비 정보에 대한 엔터티입니다.
    /// EZ_RENT_EQMT
    /// </summary>
    public class EZ_RENT_EQMT_Entity
    {
        [DataMember]
        public string memb_code { get; set; }
        [DataMember]
        public string cust_code { get; set; }
        [DataMember]
        public string cont_date { get; set; }
        /// <summary>
        /// cont_seq is a string, the same type as in EZ_CONT_MAST_Entity, so the memb_code,
        /// cust_code and cont_seq values can be copied between the two types as they are.
        /// </summary>
        [DataMember]
        public string cont_seq { get; set; }
        [DataMember]
        public string user_id { get; set; }
        [DataMember]
        public string Msg { get; set; }
        /// <summary>
        /// Deposit, rent and tax are double, unlike the int and long amounts in
        /// EZ_INOUT_MAST_Entity. Moving them into int fields needs an explicit cast that drops the
        /// fraction, so 1234.9 becomes 1234.
        /// </summary>
        [DataMember]
        public double dpst_amt { get; set; }
        [DataMember]
        public double rent_amt { get; set; }
        [DataMember]
        public double rent_tax { get; set; }
        [DataMember]
        public string inst_area { get; set; }
        [DataMember]
        public string rent_usid { get; set; }
        [DataMember]
        public long prdt_seq { get; set; }
        /// <summary>
        /// rent_seq is long like prdt_seq, and it starts at 0 on a new instance.
        /// </summary>
        [DataMember]
        public long rent_seq { get; set; }
        [DataMember]
        public string eqmt_sncd { get; set; }
        [DataMember]
        public string ip_addr { get; set; }
        /// <summary>
        /// The colour and black counts, costs and add values are int, the same type as the matching
        /// prdt_* members of EZ_MEMB_PRDT_MAST_Entity. A new instance holds 0 in each, which cannot
        /// be told apart from a real zero.
        /// </summary>
        [DataMember]
        public int cont_stnd_colr { get; set; }
        [DataMember]
        public int cont_stnd_blck { get; set; }
        [DataMember]
        public int cont_colr_cost { get; set; }
        [DataMember]
        public int cont_blck_cost { get; set; }
        [DataMember]
        public int stcnt_colr { get; set; }
        [DataMember]
        public int stcnt_blck { get; set; }
        [DataMember]
        public int cont_colr_add { get; set; }
        [DataMember]
        public int cont_blck_add { get; set; }
        /// <summary>
        /// rtype and use_yn are free strings; no set of allowed values is enforced here.
        /// </summary>
        [DataMember]
        public string rtype { get; set; }
        [DataMember]
        public string use_yn { get; set; }
    }

    /// <summary>
    /// 거래계좌내역 정보에 대한 엔터티입니다.
    /// </summary>
    public class COM_USER_ACCOUNTHIS_Entity
    {
        /// <summary>
        /// UserID is long here, while the EZ_* entities and UserInfo.UserID hold user ids as
        /// strings. Moving a value between them needs a parse or a ToString.
        /// </summary>
        [DataMember]
        public long UserID { get; set; }
        [DataMember]
        public string BankName { get; set; }
        [DataMember]
        public string AcctNo { get; set; }
        [DataMember]
        public string TranDate { get; set; }
        [DataMember]
        public string TranType { get; set; }
        /// <summary>
        /// TranAmount and Acct_Remain are strings, so any grouping or sign in the source text is
        /// kept as it is; summing them needs a parse first.
        /// </summary>
        [DataMember]
        public string TranAmount { get; set; }
        [DataMember]
        public string Acct_Remain { get; set; }
        [DataMember]
        public string Summary { get; set; }
        [DataMember]
        public string Branch { get; set; }
        [DataMember]
        public string TranMethod { get; set; }
        /// <summary>
        /// bdid and ho have the same types as BuildingInfo.BdID and BuildingInfo.Ho, so values pass
        /// between them directly.
        /// </summary>
        [DataMember]
        public long bdid { get; set; }
        [DataMember]
        public string ho { get; set; }
        [DataMember]
        public long AcntSeq { get; set; }
        /// <summary>
        /// CustCode is long, like BuildingInfo.CustID, but unlike the string cust_code of the EZ_*
        /// entities.
        /// </summary>
        [DataMember]
        public long CustCode { get; set; }
        /// <summary>
        /// IsSaved is a string rather than a bool, so any text can be stored.
        /// </summary>
        [DataMember]
        public string IsSaved { get; set; }
        [DataMember]
        public string Memo { get; set; }
        /// <summary>
        /// sDate and eDate are strings with no format or ordering enforced here.
        /// </summary>
        [DataMember]
        public string sDate { get; set; }
        [DataMember]
        public string eDate { get; set; }
    }

    /// <summary>
    /// 거래계좌 정보에 대한 엔터티입니다.
    /// </summary>
    public class COM_USER_ACCOUNT_Entity
    {
        /// <summary>
        /// UserID, BankName, AcctNo and Acct_Remain have the same names and types as in
        /// COM_USER_ACCOUNTHIS_Entity, so values can be assigned between the two types without
        /// conversion.
        /// </summary>
        [DataMember]
        public long UserID { get; set; }
        [DataMember]
        public string BankName { get; set; }
        [DataMember]
        public string AcctNo { get; set; }
        [DataMember]
        public string AcctType { get; set; }
        [DataMember]
        public string AcctName { get; set; }
        [DataMember]
        public string MoneyType { get; set; }
        [DataMember]
        public string Acct_Remain { get; set; }
        /// <summary>
        /// The from and to dates are strings; nothing here checks their format or their order.
        /// </summary>
        [DataMember]
        public string Acct_FromDate { get; set; }
        [DataMember]
        public string Acct_ToDate { get; set; }
        [DataMember]
        public string Owner { get; set; }
    }

    /// <summary>
    /// 사용자 로그인 정보에 대한 엔터티입니다.
    /// </summary>
    public class EZ_CUST_EMPL_LOGIN_Entity
    {
        /// <summary>
        /// memb_gbn is a string, like UserInfo.MEMBGBN, whose default is "1", so the two can be
        /// assigned to each other directly.
        /// </summary>
        [DataMember]
        public string memb_gbn { get; set; }
        /// <summary>
        /// user_id and user_pswd hold exactly the text assigned; nothing here trims or changes it.
        /// </summary>
        [DataMember]
        public string user_id { get; set; }
        [DataMember]
        public string user_pswd { get; set; }
        [DataMember]
        public string Msg { get; set; }
    }

    /// <summary>
    /// 사용자 승인 정보에 대한 엔터티입니다.
    /// </summary>
    public class EZ_MEMB_CUST_Entity
    {
        [DataMember]
        public string memb_sacd { get; set; }
        [DataMember]
        public string memb_upte { get; set; }
        [DataMember]
        public string memb_upjo { get; set; }
        [DataMember]
        public string memb_cunm { get; set; }
        [DataMember]
        public string addr_zipcd { get; set; }
        [DataMember]
        public string memb_addr { get; set; }
        [DataMember]
        public string sadr_zipcd { get; set; }
        [DataMember]
        public string memb_sadr { get; set; }
        [DataMember]
        public string memb_bigo { get; set; }
        /// <summary>
        /// memb_stdt and memb_endt are strings, with no format or ordering enforced.
        /// </summary>
        [DataMember]
        public string memb_stdt { get; set; }
        [DataMember]
        public string memb_endt { get; set; }
        [DataMember]
        public string biz_type { get; set; }
        [DataMember]
        public string link_memb_code { get; set; }
        [DataMember]
        public string memb_code { get; set; }
        [DataMember]
        public string Msg { get; set; }
        [DataMember]
        public string CERTPWD { get; set; }
    }

    /// <summary>
    /// App 사용자 정보 정보에 대한 엔터티입니다.
    /// </summary>
    public static class UserInfo
    {
        /// <summary>
        /// The backing fields are static, so the application has one shared copy that every caller
        /// reads and writes. Nothing here locks, so one thread may read a value from before or
        /// after another thread's concurrent set. String fields start as string.Empty, not null,
        /// but the setters accept null.
        /// </summary>
        private static string email = string.Empty;
        private static string userid = string.Empty;
        private static string membcode = string.Empty;
        private static string custcode = string.Empty;
        /// <summary>
        /// vendorID starts at -1 rather than 0, so -1 means no assignment has happened, unless a
        /// caller has stored -1 itself.
        /// </summary>
        private static long vendorID = -1;
        private static string membcunm = string.Empty;
        private static string bizType = string.Empty;

        /// <summary>
        /// devmode starts false and changes only through the Devmode setter.
        /// </summary>
        private static bool devmode = false;

        /// <summary>
        /// ismng and membgbn start with the non-empty defaults "N" and "1", unlike the other
        /// strings, so reading them before any set gives those values rather than "".
        /// </summary>
        private static string ismng = "N";
        private static string membgbn = "1";

        /// <summary>
        /// temp1 to temp4 have no meaning defined here. Any caller can overwrite what another
        /// stored, and the last write wins.
        /// </summary>
        private static string temp1 = string.Empty;
        private static string temp2 = string.Empty;
        private static string temp3 = string.Empty;
        private static string temp4 = string.Empty;

        private static string lang = string.Empty;

        /// <summary>
        /// Each property below just reads or writes its field, with no validation, trimming or
        /// change notice. Null or any text is stored exactly as given, and the new value is seen by
        /// every later reader.
        /// </summary>
        public static string Lang
        {
            get { return UserInfo.lang; }
            set { UserInfo.lang = value; }
        }

        public static bool Devmode
        {
            get { return UserInfo.devmode; }
            set { UserInfo.devmode = value; }
        }
        public static string UserID
        {
            get { return UserInfo.userid; }
            set 
            { 
                UserInfo.userid = value;
            }
        }

        public static string MembCunm
        {
            get { return UserInfo.membcunm; }
            set { UserInfo.membcunm = value; }
        }

        public static string Email
        {
            get { return UserInfo.email; }
            set { UserInfo.email = value; }
        }

        public static string MembCode
        {
            get { return UserInfo.membcode; }
            set
            {
                UserInfo.membcode = value;
            }
        }

        public static string CustCode
        {
            get { return UserInfo.custcode; }
            set
            {
                UserInfo.custcode = value;
            }
        }

        /// <summary>
        /// custName is declared next to its property rather than with the other fields, but it is
        /// static and starts empty like them.
        /// </summary>
        private static string custName = string.Empty;
        public static string CustName
        {
            get { return UserInfo.custName; }
            set
            {
                UserInfo.custName = value;
            }
        }

        /// <summary>
        /// VendorID has the same long type as VENDORMODEL_Entity.VendorSeq, so one can be assigned
        /// to the other directly.
        /// </summary>
        public static long VendorID
        {
            get { return UserInfo.vendorID; }
            set { UserInfo.vendorID = value; }
        }

        public static string ISMNG
        {
            get { return UserInfo.ismng; }
            set { UserInfo.ismng = value; }
        }

        public static string MEMBGBN
        {
            get { return UserInfo.membgbn; }
            set { UserInfo.membgbn = value; }
        }

        public static string BizType
        {
            get { return UserInfo.bizType; }
            set { UserInfo.bizType = value; }
        }

        public static string Temp1
        {
            get { return UserInfo.temp1; }
            set { UserInfo.temp1 = value; }
        }

        public static string Temp2
        {
            get { return UserInfo.temp2; }
            set { UserInfo.temp2 = value; }
        }

        public static string Temp3
        {
            get { return UserInfo.temp3; }
            set { UserInfo.temp3 = value; }
        }

        public static string Temp4
        {
            get { return UserInfo.temp4; }
            set { UserInfo.temp4 = value; }
        }
    }

    /// <summary>
    /// Building 정보에 대한 엔터티입니다.
    /// </summary>
    public static class BuildingInfo
    {
        /// <summary>
        /// bdID, roomID, custid and floorid start at -1, but floor starts at -1000. A check for -1
        /// therefore does not detect an unset Floor.
        /// </summary>
        private static long bdID = -1;
        private static long floor = -1000;
        private static long roomID = -1;
        private static string ho = string.Empty;
        /// <summary>
        /// year and month are strings that start empty; nothing here limits them to valid calendar
        /// values.
        /// </summary>
        private static string year = string.Empty;
        private static string month = string.Empty;
        /// <summary>
        /// dataFloor and parentObject start null, so readers must check for null before use.
        /// </summary>
        private static DataTable dataFloor = null;
        private static object parentObject = null;
        private static long custid = -1;
        private static long floorid = -1;
        private static string hotext = string.Empty;

        public static long BdID
        {
            get { return BuildingInfo.bdID; }
            set { BuildingInfo.bdID = value; }
        }

        public static long Floor
        {
            get { return BuildingInfo.floor; }
            set { BuildingInfo.floor = value; }
        }

        public static long RoomID
        {
            get { return BuildingInfo.roomID; }
            set { BuildingInfo.roomID = value; }
        }

        public static string Ho
        {
            get { return BuildingInfo.ho; }
            set { BuildingInfo.ho = value; }
        }

        public static string Year
        {
            get { return BuildingInfo.year; }
            set { BuildingInfo.year = value; }
        }

        public static string Month
        {
            get { return BuildingInfo.month; }
            set { BuildingInfo.month = value; }
        }

        /// <summary>
        /// The setter stores the reference and does not copy the table. The getter returns that
        /// same instance, so rows added or changed through any reference are seen by every reader,
        /// including the caller that set it.
        /// </summary>
        public static DataTable DataFloor
        {
            get { return BuildingInfo.dataFloor; }
            set { BuildingInfo.dataFloor = value; }
        }

        /// <summary>
        /// ParentObject is typed as object, so readers must cast it to whatever type was stored. A
        /// wrong cast throws InvalidCastException at the reader, not at this property.
        /// </summary>
        public static object ParentObject
        {
            get { return BuildingInfo.parentObject; }
            set { BuildingInfo.parentObject = value; }
        }

        /// <summary>
        /// CustID is long, the same type as COM_USER_ACCOUNTHIS_Entity.CustCode, but not the string
        /// cust_code of the EZ_* entities.
        /// </summary>
        public static long CustID
        {
            get { return BuildingInfo.custid; }
            set { BuildingInfo.custid = value; }
        }

        /// <summary>
        /// FloorID starts at -1, unlike Floor's -1000, so the two unset values differ.
        /// </summary>
        public static long FloorID
        {
            get { return BuildingInfo.floorid; }
            set { BuildingInfo.floorid = value; }
        }

        public static string Hotext
        {
            get { return BuildingInfo.hotext; }
            set { BuildingInfo.hotext = value; }
        }
    }

    /// <summary>
    /// 사용자 중복체크 정보에 대한 엔터티입니다.
    /// </summary>
    public class EZ_CUST_EMPL_IDCHK_Entity
    {
        /// <summary>
        /// Carries the user id to be checked and Msg, and nothing else.
        /// </summary>
        [DataMember]
        public string user_id { get; set; }
        [DataMember]
        public string Msg { get; set; }
    }

    /// <summary>
    /// 사용자 정보에 대한 엔터티입니다.
    /// </summary>
    public class EZ_CUST_EMPL_Entity
    {
        [DataMember]
        public string memb_code { get; set; }

        [DataMember]
        public string user_id { get; set; }

        [DataMember]
        public string user_pswd { get; set; }

        /// <summary>
        /// mng_yn, ceo_yn and use_yn are strings rather than bools. UserInfo.ISMNG is also a
        /// string, defaulting to "N", so it can take mng_yn directly.
        /// </summary>
        [DataMember]
        public string mng_yn { get; set; }

        [DataMember]
        public string buse_name { get; set; }

        [DataMember]
        public string user_name { get; set; }

        [DataMember]
        public string user_rank { get; set; }

        [DataMember]
        public string offi_tel { get; set; }

        [DataMember]
        public string hand_tel { get; set; }

        [DataMember]
        public string fax { get; set; }

        [DataMember]
        public string email { get; set; }

        [DataMember]
        public string ceo_yn { get; set; }

        [DataMember]
        public string use_yn { get; set; }

        /// <summary>
        /// writ_user_id is separate from user_id, so the two can hold different users.
        /// </summary>
        [DataMember]
        public string writ_user_id { get; set; }

        [DataMember]
        public string Msg { get; set; }
    }

    /// <summary>
    /// 업체 정보에 대한 엔터티입니다.
    /// </summary>
    public class EZ_CUST_MAST_Entity
    {
        [DataMember]
        public string memb_id { get; set; }
        [DataMember]
        public string memb_code { get; set; }
        [DataMember]
        public string cust_code { get; set; }
        [DataMember]
        public string cust_gbcd { get; set; }
        [DataMember]
        public string cust_name { get; set; }
        [DataMember]
        public string ori_gbcd { get; set; }
        [DataMember]
        public string ori_cust_code { get; set; }
        [DataMember]
        public string prdt_name { get; set; }
        [DataMember]
        public string prdt_tel { get; set; }
        [DataMember]
        public string hand_tel { get; set; }
        [DataMember]
        public string fax { get; set; }
        [DataMember]
        public string addr_zipcd { get; set; }
        [DataMember]
        public string cust_addr { get; set; }
        [DataMember]
        public string cust_sacd { get; set; }
        [DataMember]
        public string cust_upte { get; set; }
        [DataMember]
        public string cust_upjo { get; set; }
        [DataMember]
        public string sadr_zipcd { get; set; }
        [DataMember]
        public string cust_sadr { get; set; }
        [DataMember]
        public string cust_bigo { get; set; }
        /// <summary>
        /// init_inamt and init_outamt are int, so each holds at most 2,147,483,647 and reads 0 when
        /// unset.
        /// </summary>
        [DataMember]
        public int init_inamt { get; set; }
        [DataMember]
        public int init_outamt { get; set; }
        [DataMember]
        public string memb_usid { get; set; }
        /// <summary>
        /// The latitude, the longtitude and the four viewport bounds are strings. They are not
        /// range-checked here and must be parsed before any numeric comparison.
        /// </summary>
        [DataMember]
        public string latitude { get; set; }
        [DataMember]
        public string longtitude { get; set; }
        [DataMember]
        public string viewport_northeast_lng { get; set; }
        [DataMember]
        public string viewport_southwest_lng { get; set; }
        [DataMember]
        public string viewport_northeast_lat { get; set; }
        [DataMember]
        public string viewport_southwest_lat { get; set; }
        [DataMember]
        public string user_id { get; set; }
        [DataMember]
        public string cust_type { get; set; }
        [DataMember]
        public string Msg { get; set; }
    }

    /// <summary>
    /// 고객 사용자 정보에 대한 엔터티입니다.
    /// </summary>
    public class EZ_SALE_EMPL_Entity
    {
        /// <summary>
        /// Unlike EZ_CUST_EMPL_Entity, this type also carries cust_code, cust_name and cust_gbcd,
        /// but it has no mng_yn or ceo_yn.
        /// </summary>
        [DataMember]
        public string memb_code { get; set; }
        [DataMember]
        public string cust_code { get; set; }
        [DataMember]
        public string user_id { get; set; }
        [DataMember]
        public string user_pswd { get; set; }
        [DataMember]
        public string buse_name { get; set; }
        [DataMember]
        public string user_name { get; set; }
        [DataMember]
        public string cust_name { get; set; }
        [DataMember]
        public string cust_gbcd { get; set; }
        [DataMember]
        public string user_rank { get; set; }
        [DataMember]
        public string offi_tel { get; set; }
        [DataMember]
        public string hand_tel { get; set; }
        [DataMember]
        public string fax { get; set; }
        [DataMember]
        public string email { get; set; }
        [DataMember]
        public string use_yn { get; set; }
        [DataMember]
        public string writ_user_id { get; set; }
        [DataMember]
        public string Msg { get; set; }
    }

    /// <summary>
    /// 물품 정보에 대한 엔터티입니다.
    /// </summary>
    public class EZ_MEMB_PRDT_MAST_Entity
    {
        /// <summary>
        /// prdt_seq is long, the same type as in EZ_INOUT_MAST_Entity and EZ_RENT_EQMT_Entity.
        /// </summary>
        [DataMember]
        public long prdt_seq { get; set; }
        [DataMember]
        public string memb_code { get; set; }
        [DataMember]
        public string prdt_gbcd { get; set; }
        [DataMember]
        public string prdt_kncd { get; set; }
        [DataMember]
        public string prdt_cust_nm { get; set; }
        [DataMember]
        public string prdt_name { get; set; }
        /// <summary>
        /// The deposit, standard amount, counts, add values and costs are all int, so each reads 0
        /// when unset.
        /// </summary>
        [DataMember]
        public int prdt_dpst_amt { get; set; }
        [DataMember]
        public int prdt_stnd_amt { get; set; }
        [DataMember]
        public int prdt_stnd_colr { get; set; }
        [DataMember]
        public int prdt_stnd_blck { get; set; }
        [DataMember]
        public int prdt_colr_add { get; set; }
        [DataMember]
        public int prdt_blck_add { get; set; }
        [DataMember]
        public int prdt_colr_cost { get; set; }
        [DataMember]
        public int prdt_blck_cost { get; set; }
        [DataMember]
        public string prdt_detl { get; set; }
        [DataMember]
        public string user_id { get; set; }
        /// <summary>
        /// pprdt_seq is long like prdt_seq, so values pass between the two without conversion.
        /// </summary>
        [DataMember]
        public long pprdt_seq { get; set; }
        [DataMember]
        public string Msg { get; set; }
    }

    /// <summary>
    /// 일반 코드조회에 대한 엔터티입니다.
    /// </summary>
    public class EZ_COM_CODE_SEL_Entity
    {
        /// <summary>
        /// code_group is a free string; nothing here checks it against any list.
        /// </summary>
        [DataMember]
        public string code_group { get; set; }
        [DataMember]
        public string user_id { get; set; }
        [DataMember]
        public string Msg { get; set; }
    }

    /// <summary>
    /// 다국어 정보에 대한 엔터티입니다.
    /// </summary>
    public class COM_LANGS_Entity
    {
        /// <summary>
        /// culture and culture1 are plain strings; nothing here checks that either names a valid
        /// culture.
        /// </summary>
        [DataMember]
        public string culture { get; set; }
        [DataMember]
        public string culture1 { get; set; }
    }

    /// <summary>
    /// 인쇄물 환경설정 정보에 대한 엔터티입니다.
    /// </summary>
    public class EZ_VIEW_MAST_Entity
    {
        /// <summary>
        /// memb_code, view_name and language are free strings, with no validation here.
        /// </summary>
        [DataMember]
        public string memb_code { get; set; }
        [DataMember]
        public string view_name { get; set; }
        [DataMember]
        public string language { get; set; }
        [DataMember]
        public string Msg { get; set; }
    }

    /// <summary>
    /// Vendor 정보에 대한 엔터티입니다.
    /// </summary>
    public class VENDOR_Entity
    {
        /// <summary>
        /// Holds only a vendor name.
        /// </summary>
        [DataMember]
        public string VendorName { get; set; }
    }

    /// <summary>
    /// Vender Model 정보에 대한 엔터티입니다.
    /// </summary>
    public class VENDORMODEL_Entity
    {
        /// <summary>
        /// VendorSeq is long, the same type as UserInfo.VendorID.
        /// </summary>
        [DataMember]
        public long VendorSeq { get; set; }
        [DataMember]
        public string VendorName { get; set; }
        [DataMember]
        public string ModelCode { get; set; }
        [DataMember]
        public string ModelName { get; set; }
        [DataMember]
        public string GroupName { get; set; }
        [DataMember]
        public string ReadType { get; set; }
    }

    /// <summary>
    /// Vendor Model Scheme 정보에 대한 엔터티입니다.
    /// VENDER_MEMB_SCHEMA
    /// </summary>
    public class VENDORMODEL_SCHEMA_Entity
    {
        /// <summary>
        /// ModelID is long and reads 0 on a new instance.
        /// </summary>
        [DataMember]
        public long ModelID { get; set; }
        [DataMember]
        public string Code { get; set; }
        /// <summary>
        /// OID, EndOID and ParentOID are strings, so comparing them without parsing is a text
        /// comparison. In such a comparison "1.10" sorts before "1.9".
        /// </summary>
        [DataMember]
        public string OID { get; set; }
        [DataMember]
        public string EndOID { get; set; }
        [DataMember]
        public string ParentOID { get; set; }
        [DataMember]
        public string data { get; set; }
        [DataMember]
        public string Title { get; set; }
    }

}
