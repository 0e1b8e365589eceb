/*
 * Holds the values of one complaints_master row as plain properties and has no database code of
 * its own. The constructor only sets the inherited TableName. Most properties follow a
 * name__sm_name pattern, while Custname, BranchName, ServiceType and ItemName have no
 * double-underscore suffix and are backed by fields with an _A prefix. Every accessor reads or
 * writes its field directly with no checks, so any value, including null strings or
 * DateTime.MinValue, passes through unchanged.
 */
using System;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace ABM6_Complaint.Defination
{
   /// <summary>
   /// Unlike Com_Type and Status_Master, this class keeps no Company reference and takes no
   /// constructor arguments.
   /// </summary>
   public class CompSMaster : AmiData
    {
       #region Private Data 
       /// <summary>
       /// Until assigned, the numeric fields hold 0, the string fields hold null and the DateTime
       /// fields hold DateTime.MinValue. Callers must set each value they rely on before handing
       /// the object on.
       /// </summary>
       private Int64 _ID;
       private Int32 _srno;
       private Int32 _userid;
       private string _Process;
       private DateTime _Entrydate;
       private DateTime _Modifieddate;
       /// <summary>
       /// Three separate dates are kept. Nothing here derives the delivery date from the date and
       /// the number of days, so changing days__sm_days leaves deliverydate__sm_deliverydate as it
       /// was.
       /// </summary>
       private DateTime _Date;
       private Int32 _Days;
       private DateTime _Deliverydate;
       /// <summary>
       /// The amount and its wording are stored independently. Changing amount__sm_amount does not
       /// update the text held for amountinwords__sm_amountinwords.
       /// </summary>
       private double _Amount;
       private string _Amountinwrods;
       private string _Status;
       private string _Givenby;
       /// <summary>
       /// The three contact persons and the three remark lines are each held in fixed, separate
       /// fields rather than a collection, so a fourth entry has nowhere to go.
       /// </summary>
       private string _Contactperson1;
       private string _Contactperson2;
       private string _Contactperson3;
       private string _Remarks1;
       private string _Remarks2;
       private string _Remarks3;
       /// <summary>
       /// The proof type and the proof number are set independently; nothing here checks that a
       /// number is present when a type is given.
       /// </summary>
       private string _Idprooftype;
       private string _Idprooftnum;
       /// <summary>
       /// These four fields back the properties that lack the __sm_ column-style suffix.
       /// </summary>
       private string _ACustname;
       private string _ABrachname;
       private string _ASerType;
       private string _AItemName;

       #endregion

       /// <summary>
       /// Sets only the inherited TableName; every other field keeps its default until a caller
       /// assigns it.
       /// </summary>
       public CompSMaster()
        {
           TableName = "complaints_master";
           
        }
        #region Publics
        public Int64 id__sm_id
        {
            get
            {
                return _ID;

            }
            set
            {
                this._ID = value;
            }
        }
          public Int32 srno__sm_srno
        {
            get
            {
                return _srno;

            }
            set
            {
                this._srno = value;
            }
        }
        public Int32 userid__sm_userid
        {
            get
            {
                return _userid;

            }
            set
            {
                this._userid = value;
            }
        }
        public string process__sm_process
        {
            get
            {
                return _Process;

            }
            set
            {
                this._Process = value;
            }
        }
        public DateTime entrydate__sm_entrydate
        {
            get
            {
                return _Entrydate;

            }
            set
            {
                this._Entrydate = value;
            }
        }
        public DateTime modifieddate__sm_modifieddate
        {
            get
            {
                return _Modifieddate;

            }
            set
            {
                this._Modifieddate = value;
            }
        }
        public DateTime date__sm_date
        {
            get
            {
                return _Date;

            }
            set
            {
                this._Date = value;
            }
        }
        public Int32 days__sm_days
        {
            get
            {
                return _Days;

            }
            set
            {
                this._Days = value;
            }
        }
        public DateTime deliverydate__sm_deliverydate
        {
            get
            {
                return _Deliverydate;

            }
            set
            {
                this._Deliverydate = value;
            }
        }
        /// <summary>
        /// A double, so amounts follow binary floating-point rounding.
        /// </summary>
        public double amount__sm_amount
        {
            get
            {
                return _Amount;

            }
            set
            {
                this._Amount = value;
            }
        }
        public string amountinwords__sm_amountinwords
        {
            get
            {
                return _Amountinwrods;

            }
            set
            {
                this._Amountinwrods = value;
            }
        }
        public string status__sm_status
        {
            get
            {
                return _Status;

            }
            set
            {
                this._Status = value;
            }
        }
        public string givenby__sm_givenby
        {
            get
            {
                return _Givenby;

            }
            set
            {
                this._Givenby = value;
            }
        }
        public string ctperson1__sm_ctperson1
        {
            get
            {
                return _Contactperson1;

            }
            set
            {
                this._Contactperson1 = value;
            }
        }
        public string ctperson2__sm_ctperson2
        {
            get
            {
                return _Contactperson2;

            }
            set
            {
                this._Contactperson2 = value;
            }
        }
        public string ctperson3__sm_ctperson3
        {
            get
            {
                return _Contactperson3;

            }
            set
            {
                this._Contactperson3 = value;
            }
        }
        public string remarks1__sm_remarks1
        {
            get
            {
                return _Remarks1;

            }
            set
            {
                this._Remarks1 = value;
            }
        }
        public string remarks2__sm_remarks2
        {
            get
            {
                return _Remarks2;

            }
            set
            {
                this._Remarks2 = value;
            }
        }
        public string remarks3__sm_remarks3
        {
            get
            {
                return _Remarks3;

            }
            set
            {
                this._Remarks3 = value;
            }
        }
        public string idprooftype__sm_idprooftype
        {
            get
            {
                return _Idprooftype;

            }
            set
            {
                this._Idprooftype = value;
            }
        }
        public string idprooftnum__sm_idprooftnum
        {
            get
            {
                return _Idprooftnum;

            }
            set
            {
                this._Idprooftnum = value;
            }
        }
        /// <summary>
        /// Custname, BranchName, ServiceType and ItemName are plain get/set pairs like the rest and
        /// are filled only when a caller assigns them.
        /// </summary>
        public string Custname
        {
            get
            {
                return _ACustname;

            }
            set
            {
                this._ACustname = value;
            }
        }
        public string BranchName
        {
            get
            {
                return _ABrachname;

            }
            set
            {
                this._ABrachname = value;
            }
        }
        public string ServiceType
        {
            get
            {
                return _ASerType;

            }
            set
            {
                this._ASerType = value;
            }
        }
        public string ItemName
        {
            get
            {
                return _AItemName;

            }
            set
            {
                this._AItemName = value;
            }
        }
        #endregion
    }
}
