/*
 * Holds one row of the rpt_vouchers table as a flat set of typed properties and saves such rows
 * through a data-layer object built from the company and global objects given to the constructor.
 * The constructor sets the base table name and creates that data-layer object, so it runs before
 * any save. Every property is a plain get/set over its own private field. SaveIntoRptvouchers
 * takes a filled record, marks it as new, hands it to the data layer's Save and returns that
 * call's result, or 0 after showing a message box if anything throws. Because the record is passed
 * in, one instance can save many records.
 */
using System;

using LorraTor;
using ABM6_Reference;
using ABM6_Account;
using MySql.Data;
using MySql.Data.MySqlClient;
using ABM6_Item;
using System.Windows.Forms;
using ABM6_Voucher.Defination;

namespace ABM6_Voucher.Defination
{
    /// <summary>
    /// Inherits AmiData, so the TableName set here and the SaveFlag set in the save method live on
    /// the base type. An instance is both a row value and, through its own data-layer field, the
    /// means of saving rows.
    /// </summary>
    public class RPTvouchers : AmiData
    {
        Company objCmp = null;
        /// <summary>
        /// Built once per instance in the constructor and used by every save call. A record saved
        /// through this instance goes through this object, not through the one inside the record.
        /// </summary>
        AmiDataDL ObjAmiDL = null;
        /// <summary>
        /// Assigned before ObjAmiDL is created, because the data layer is given this field rather
        /// than the constructor parameter.
        /// </summary>
        ABM6_Global oGlobal = null;
        public RPTvouchers(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            // Set on every instance, so any RPTvouchers handed to the save method carries this
            // same table name unless a caller changes it afterwards.
            base.TableName = "rpt_vouchers";
            // Created last, after oGlobal is assigned. If this line ran before that assignment,
            // the data layer would receive null instead of the global object.
            ObjAmiDL = new AmiDataDL(ObjC, oGlobal);
        }

        /// <summary>
        /// One private field backs each public property below. Where the same column name recurs, a
        /// _1 or _2 suffix keeps the fields apart: _SrNo, _SrNo_1 and _SrNo_2 back the SrNo
        /// properties of the __R_, __RT_ and __RD_ groups.
        /// </summary>
        private long _Id;
        /// <summary>
        /// DateTime fields default to DateTime.MinValue, so a date that is never assigned still
        /// holds that value when the record is saved.
        /// </summary>
        private DateTime _Date;
        private DateTime _InvDate;
        private int _MacId;
        private int _VchNo;
        private string _VoucherNo;
        private long _RefIdR;
        private string _RefTypeR;
        private string _ChqNo;
        private DateTime _ChqDate;
        private string _DrawnOn;
        private string _Branch;
        private int _SrNo;
        private string _CustName;
        private double _CustAmt;
        /// <summary>
        /// The customer and supplier sign fields are strings, while the nine account sign fields
        /// and _Sign are char. An unset char is '\0' and an unset string is null, so the two kinds
        /// of sign read differently when left empty.
        /// </summary>
        private string _CustAmtSign;
        private string _SuppName;
        private double _SuppAmt;
        private string _SuppAmtSign;
        private string _CustAdd;
        private string _SuppAdd;
        /// <summary>
        /// Nine account slots, each with a name, an amount and a sign. There is no tenth name,
        /// amount or sign, although a tenth id field exists further down.
        /// </summary>
        private string _Acc1Name;
        private double _Acc1Amt;
        private char _Acc1AmtSign;
        private string _Acc2Name;
        private double _Acc2Amt;
        private char _Acc2AmtSign;
        private string _Acc3Name;
        private double _Acc3Amt;
        private char _Acc3AmtSign;
        private string _Acc4Name;
        private double _Acc4Amt;
        private char _Acc4AmtSign;
        private string _Acc5Name;
        private double _Acc5Amt;
        private char _Acc5AmtSign;
        private string _Acc6Name;
        private double _Acc6Amt;
        private char _Acc6AmtSign;
        private string _Acc7Name;
        private double _Acc7Amt;
        private char _Acc7AmtSign;
        private string _Acc8Name;
        private double _Acc8Amt;
        private char _Acc8AmtSign;
        private string _Acc9Name;
        private double _Acc9Amt;
        private char _Acc9AmtSign;
        private double _Amount;
        private char _Sign;
        private string _Remarks;
        private string _AmountInWords;
        private string _Extra1;
        private string _Extra2;
        private string _Extra3;
        private string _Type;
        private string _InvNo;
        private double _InvAmt;
        private double _RcvdAmt;
        private double _PendingAmt;
        private char _Visible;
        private int _DFactore;
        /// <summary>
        /// From here through _MaxSrNo, the fields back the __RT_ properties.
        /// </summary>
        private int _SrNo_1;
        private long _AccId;
        private string _AccName;
        private double _Amt;
        private char _Sign_1;
        private int _MaxSrNo;
        /// <summary>
        /// From _Id_1 through _Remarks_1, the fields back the __RD_ properties, separate from the
        /// same-named __R_ values above.
        /// </summary>
        private long _Id_1;
        private int _SrNo_2;
        private string _Type_1;
        private long _RefId;
        private string _RefType_1;
        private DateTime _Date_1;
        private long _AccId_1;
        private string _DrawnOn_1;
        private string _Branch_1;
        private string _ChqNo_1;
        private double _Amt_1;
        private string _Remarks_1;
        /// <summary>
        /// These id fields back the remaining __R_ properties and Acc10Id.
        /// </summary>
        private long _CustId;
        private long _SuppId;
        private long _Acc1Id;
        private long _Acc2Id;
        private long _Acc3Id;
        private long _Acc4Id;
        private long _Acc5Id;
        private long _Acc6Id;
        private long _Acc7Id;
        private long _Acc8Id;
        private long _Acc9Id;
        private long _Acc10Id;
        private long _Cust2Id;
        private long _Supp2Id;
        private string _Cust2Name;
        private string _Supp2Name;

        /// <summary>
        /// Each property reads and writes its field with no checks or conversion. Renaming one
        /// changes the public name every caller uses, so the names must stay as they are.
        /// </summary>
        public long Id__R_Id { get { return _Id; } set { _Id = value; } }
        public DateTime Date__R_Date { get { return _Date; } set { _Date = value; } }
        public DateTime InvDate__R_InvDate { get { return _InvDate; } set { _InvDate = value; } }
        public int MacId__R_MacId { get { return _MacId; } set { _MacId = value; } }
        public int VchNo__R_VchNo { get { return _VchNo; } set { _VchNo = value; } }
        public string VoucherNo__R_VoucherNo { get { return _VoucherNo; } set { _VoucherNo = value; } }
        /// <summary>
        /// The __R_ RefId property is backed by _RefIdR, while _RefId backs RefId__RD_RefId further
        /// down. Keep this pairing when editing either property.
        /// </summary>
        public long RefIdR__R_RefId { get { return _RefIdR; } set { _RefIdR = value; } }
        public string RefTypeR__R_RefType { get { return _RefTypeR; } set { _RefTypeR = value; } }
        public string ChqNo__R_ChqNo { get { return _ChqNo; } set { _ChqNo = value; } }
        public DateTime ChqDate__R_ChqDate { get { return _ChqDate; } set { _ChqDate = value; } }
        public string DrawnOn__R_DrawnOn { get { return _DrawnOn; } set { _DrawnOn = value; } }
        public string Branch__R_Branch { get { return _Branch; } set { _Branch = value; } }
        public int SrNo__R_SrNo { get { return _SrNo; } set { _SrNo = value; } }
        public string CustName__R_CustName { get { return _CustName; } set { _CustName = value; } }
        public double CustAmt__R_CustAmt { get { return _CustAmt; } set { _CustAmt = value; } }
        public string CustAmtSign__R_CustAmtSign { get { return _CustAmtSign; } set { _CustAmtSign = value; } }
        public string SuppName__R_SuppName { get { return _SuppName; } set { _SuppName = value; } }
        public double SuppAmt__R_SuppAmt { get { return _SuppAmt; } set { _SuppAmt = value; } }
        public string SuppAmtSign__R_SuppAmtSign { get { return _SuppAmtSign; } set { _SuppAmtSign = value; } }
        public string CustAdd__R_CustAdd { get { return _CustAdd; } set { _CustAdd = value; } }
        public string SuppAdd__R_SuppAdd { get { return _SuppAdd; } set { _SuppAdd = value; } }
        public string Acc1Name__R_Acc1Name { get { return _Acc1Name; } set { _Acc1Name = value; } }
        public double Acc1Amt__R_Acc1Amt { get { return _Acc1Amt; } set { _Acc1Amt = value; } }
        public char Acc1AmtSign__R_Acc1AmtSign { get { return _Acc1AmtSign; } set { _Acc1AmtSign = value; } }
        public string Acc2Name__R_Acc2Name { get { return _Acc2Name; } set { _Acc2Name = value; } }
        public double Acc2Amt__R_Acc2Amt { get { return _Acc2Amt; } set { _Acc2Amt = value; } }
        public char Acc2AmtSign__R_Acc2AmtSign { get { return _Acc2AmtSign; } set { _Acc2AmtSign = value; } }
        public string Acc3Name__R_Acc3Name { get { return _Acc3Name; } set { _Acc3Name = value; } }
        public double Acc3Amt__R_Acc3Amt { get { return _Acc3Amt; } set { _Acc3Amt = value; } }
        public char Acc3AmtSign__R_Acc3AmtSign { get { return _Acc3AmtSign; } set { _Acc3AmtSign = value; } }
        public string Acc4Name__R_Acc4Name { get { return _Acc4Name; } set { _Acc4Name = value; } }
        public double Acc4Amt__R_Acc4Amt { get { return _Acc4Amt; } set { _Acc4Amt = value; } }
        public char Acc4AmtSign__R_Acc4AmtSign { get { return _Acc4AmtSign; } set { _Acc4AmtSign = value; } }
        public string Acc5Name__R_Acc5Name { get { return _Acc5Name; } set { _Acc5Name = value; } }
        public double Acc5Amt__R_Acc5Amt { get { return _Acc5Amt; } set { _Acc5Amt = value; } }
        public char Acc5AmtSign__R_Acc5AmtSign { get { return _Acc5AmtSign; } set { _Acc5AmtSign = value; } }
        public string Acc6Name__R_Acc6Name { get { return _Acc6Name; } set { _Acc6Name = value; } }
        public double Acc6Amt__R_Acc6Amt { get { return _Acc6Amt; } set { _Acc6Amt = value; } }
        public char Acc6AmtSign__R_Acc6AmtSign { get { return _Acc6AmtSign; } set { _Acc6AmtSign = value; } }
        public string Acc7Name__R_Acc7Name { get { return _Acc7Name; } set { _Acc7Name = value; } }
        public double Acc7Amt__R_Acc7Amt { get { return _Acc7Amt; } set { _Acc7Amt = value; } }
        public char Acc7AmtSign__R_Acc7AmtSign { get { return _Acc7AmtSign; } set { _Acc7AmtSign = value; } }
        public string Acc8Name__R_Acc8Name { get { return _Acc8Name; } set { _Acc8Name = value; } }
        public double Acc8Amt__R_Acc8Amt { get { return _Acc8Amt; } set { _Acc8Amt = value; } }
        public char Acc8AmtSign__R_Acc8AmtSign { get { return _Acc8AmtSign; } set { _Acc8AmtSign = value; } }
        public string Acc9Name__R_Acc9Name { get { return _Acc9Name; } set { _Acc9Name = value; } }
        public double Acc9Amt__R_Acc9Amt { get { return _Acc9Amt; } set { _Acc9Amt = value; } }
        public char Acc9AmtSign__R_Acc9AmtSign { get { return _Acc9AmtSign; } set { _Acc9AmtSign = value; } }
        public double Amount__R_Amount { get { return _Amount; } set { _Amount = value; } }
        public char Sign__R_Sign { get { return _Sign; } set { _Sign = value; } }
        public string Remarks__R_Remarks { get { return _Remarks; } set { _Remarks = value; } }
        public string AmountInWords__R_AmountInWords { get { return _AmountInWords; } set { _AmountInWords = value; } }
        public string Extra1__R_Extra1 { get { return _Extra1; } set { _Extra1 = value; } }
        public string Extra2__R_Extra2 { get { return _Extra2; } set { _Extra2 = value; } }
        public string Extra3__R_Extra3 { get { return _Extra3; } set { _Extra3 = value; } }
        /// <summary>
        /// TypeR__R_Type reads _Type, while Type__RD_Type uses _Type_1. The two types are stored
        /// independently.
        /// </summary>
        public string TypeR__R_Type { get { return _Type; } set { _Type = value; } }
        public string InvNo__R_InvNo { get { return _InvNo; } set { _InvNo = value; } }
        public double InvAmt__R_InvAmt { get { return _InvAmt; } set { _InvAmt = value; } }
        public double RcvdAmt__R_RcvdAmt { get { return _RcvdAmt; } set { _RcvdAmt = value; } }
        public double PendingAmt__R_PendingAmt { get { return _PendingAmt; } set { _PendingAmt = value; } }
        public char Visible__R_Visible { get { return _Visible; } set { _Visible = value; } }
        public int DFactore__R_DFactore { get { return _DFactore; } set { _DFactore = value; } }
        /// <summary>
        /// Start of the __RT_ properties. Sign__RT_Sign uses _Sign_1, so it stays separate from
        /// Sign__R_Sign.
        /// </summary>
        public int SrNo__RT_SrNo { get { return _SrNo_1; } set { _SrNo_1 = value; } }
        public long AccId__RT_AccId { get { return _AccId; } set { _AccId = value; } }
        public string AccName__RT_AccName { get { return _AccName; } set { _AccName = value; } }
        public double Amt__RT_Amt { get { return _Amt; } set { _Amt = value; } }
        public char Sign__RT_Sign { get { return _Sign_1; } set { _Sign_1 = value; } }
        public int MaxSrNo__RT_MaxSrNo { get { return _MaxSrNo; } set { _MaxSrNo = value; } }
        /// <summary>
        /// Start of the __RD_ properties. Id__RD_Id and Date__RD_Date are backed by _Id_1 and
        /// _Date_1, apart from the __R_ Id and Date.
        /// </summary>
        public long Id__RD_Id { get { return _Id_1; } set { _Id_1 = value; } }
        public int SrNo__RD_SrNo { get { return _SrNo_2; } set { _SrNo_2 = value; } }
        public string Type__RD_Type { get { return _Type_1; } set { _Type_1 = value; } }
        public long RefId__RD_RefId { get { return _RefId; } set { _RefId = value; } }
        public string RefType__RD_RefType { get { return _RefType_1; } set { _RefType_1 = value; } }
        public DateTime Date__RD_Date { get { return _Date_1; } set { _Date_1 = value; } }
        public long AccId__RD_AccId { get { return _AccId_1; } set { _AccId_1 = value; } }
        public string DrawnOn__RD_DrawnOn { get { return _DrawnOn_1; } set { _DrawnOn_1 = value; } }
        public string Branch__RD_Branch { get { return _Branch_1; } set { _Branch_1 = value; } }
        public string ChqNo__RD_ChqNo { get { return _ChqNo_1; } set { _ChqNo_1 = value; } }
        public double Amt__RD_Amt { get { return _Amt_1; } set { _Amt_1 = value; } }
        public string Remarks__RD_Remarks { get { return _Remarks_1; } set { _Remarks_1 = value; } }
        /// <summary>
        /// The remaining properties return to the __R_ suffix, except Acc10Id.
        /// </summary>
        public long CustId__R_CustId { get { return _CustId; } set { _CustId = value; } }
        public long SuppId__R_SuppId { get { return _SuppId; } set { _SuppId = value; } }
        public long Acc1Id__R_Acc1Id { get { return _Acc1Id; } set { _Acc1Id = value; } }
        public long Acc2Id__R_Acc2Id { get { return _Acc2Id; } set { _Acc2Id = value; } }
        public long Acc3Id__R_Acc3Id { get { return _Acc3Id; } set { _Acc3Id = value; } }
        public long Acc4Id__R_Acc4Id { get { return _Acc4Id; } set { _Acc4Id = value; } }
        public long Acc5Id__R_Acc5Id { get { return _Acc5Id; } set { _Acc5Id = value; } }
        public long Acc6Id__R_Acc6Id { get { return _Acc6Id; } set { _Acc6Id = value; } }
        public long Acc7Id__R_Acc7Id { get { return _Acc7Id; } set { _Acc7Id = value; } }
        public long Acc8Id__R_Acc8Id { get { return _Acc8Id; } set { _Acc8Id = value; } }
        public long Acc9Id__R_Acc9Id { get { return _Acc9Id; } set { _Acc9Id = value; } }
        /// <summary>
        /// The only property in the class without a double-underscore part in its name, and the
        /// only tenth-account member. There is no Acc10 name, amount or sign.
        /// </summary>
        public long Acc10Id { get { return _Acc10Id; } set { _Acc10Id = value; } }
        public long Cust2Id__R_Cust2Id { get { return _Cust2Id; } set { _Cust2Id = value; } }
        public long Supp2Id__R_Supp2Id { get { return _Supp2Id; } set { _Supp2Id = value; } }
        public string Cust2Name__R_Cust2Name { get { return _Cust2Name; } set { _Cust2Name = value; } }
        public string Supp2Name__R_Supp2Name { get { return _Supp2Name; } set { _Supp2Name = value; } }

        /// <summary>
        /// Saves the record passed in, which need not be this instance, as a new row. Only the DL
        /// and table name come from this instance. The passed record's own table name is the one
        /// set in its constructor. It returns the insert result: 1 when saved, 0 or 9 when not.
        /// </summary>
        public int SaveIntoRptvouchers(RPTvouchers objRPTVch)
        {
            // Every step, from setting the flag through the insert, is inside one try. A throw at
            // any point, including inside Save, ends in the catch below.
            try
            {
                // The flag is written on the caller's object, so it stays "New" after the call
                // returns, whether or not the save worked. If objRPTVch is null, this line throws,
                // and the catch turns that into a message box and a return of 0.
                objRPTVch.SaveFlag = "New";
                AmiData objAMI = new AmiData();
                objAMI = objRPTVch;
                objAMI.SaveFlag = "New";
                // Save receives the caller's record through its AmiData base type. It runs on this
                // instance's data layer, so the company and global objects in use are the ones
                // this instance was built with, not those of the record's own constructor.
                int iInsert = this.ObjAmiDL.Save(objAMI);
                return iInsert;
            }
            catch (Exception err)
            {
                // Any failure is shown in a message box and then returned as 0, so a failed save
                // is not taken as a success. Because it opens a dialog, this method needs a UI
                // thread. The text names a different class and method than this one, so search for
                // that string when tracing these errors.
                MessageBox.Show("Err ~ RptFinalAccount : SaveIntoRptFinalAccounts " + err.Message);
                return 0;
            }
        }
    }
}
