/*
 * Keeps cheque books and their leaves in the MySQL tables z_cheque_master and z_cheque_details,
 * and ties leaves to payment voucher lines in the vouchers table. A book is saved as one master
 * row, whose id GetId builds from the machine id and the next record id, and one detail row per
 * cheque number in its range; each new leaf starts with status 'T'. The leaf status codes 'T',
 * 'S', 'Y' and 'N' drive the count, list, status and delete methods. Savevouchers writes a
 * two-line payment voucher with one shared V_Id, an SrNo 9 debit to the payee and an SrNo 1 credit
 * to the bank, and links it back to the leaf through CD_VoucherId, V_RefNo and V_ChqNum. Methods
 * that query take a connection from objCmp into the shared field cn; on an exception they show and
 * log a message and return a failure value instead of throwing.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using ABM6_Utilites.Defination;
using LorraTor;
using ABM6_Account;
using Weldano;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;

namespace ABM6_Utilites.DateLayer
{
    /// <summary>
    /// Data layer for cheque books, cheque leaves, their payment vouchers and the rpt_cheque print
    /// rows, built around one company and one set of global settings.
    /// </summary>
    public class ChequeDL
    {
        /// <summary>
        /// Source of every database connection; each querying method calls ConnectForReader on it
        /// with a slot number before running SQL.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Shared by all methods and reassigned at the start of each query. It only ever holds the
        /// connection fetched most recently, so it carries no state a caller can rely on between
        /// calls.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Generic row writer: every insert or update of a master, leaf, voucher or report object
        /// goes through its Save method, driven by the object's SaveFlag and, for updates, its
        /// WhereCondition.
        /// </summary>
        private AmiDataDL ObjAmiDL;
        /// <summary>
        /// Supplies the voucher serial (GetVchNo) and the formatted voucher number
        /// (GetVoucherNumber) that Savevouchers uses for new payment vouchers.
        /// </summary>
        PaymentDL ObjPaymentDL;
        /// <summary>
        /// Supplies the record id and the V_Id for a new payment voucher in Savevouchers.
        /// </summary>
        VoucherDL oVDL;
        ABM6_Global oGlobal;

       /// <summary>
       /// Written by the "New" branches of Save and Save_ChequeBook, which store a RecId and the
       /// new book's Id in it. The leaf rows themselves are written from fresh objects, so this
       /// field only keeps the values of the last save.
       /// </summary>
       Cheque_Details objCheqDetails = new Cheque_Details();
       /// <summary>
       /// Save_ChequeBook and Save take parameters with this same name. Inside those methods the
       /// name refers to the caller's argument, not to this field.
       /// </summary>
       Cheque_Master ObjChqMaster = new Cheque_Master();
       /// <summary>
       /// Set_rpt_cheque takes a ref parameter with this same name, so inside that method the name
       /// refers to the caller's object and not to this field.
       /// </summary>
       Cheque_RPT ObjChqRpt = new Cheque_RPT();
        /// <summary>
        /// Switched to true by Savevouchers when the configured voucher number format holds a date
        /// letter. No code in this class sets it back to false, so after the first such call it
        /// stays true for every later call on the same instance.
        /// </summary>
        bool blnDateWiseNumber = false;

        /// <summary>
        /// Reused by every catch block to build the text that is both shown in a message box and
        /// written to the exception log: the class name, the method name, the exception message and
        /// its source.
        /// </summary>
        string LogMessage = "";

        /// <summary>
        /// Creates the payment, voucher and generic data layers with the same company and globals,
        /// so all writes from this class go to the same company database.
        /// </summary>
        public ChequeDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
            ObjPaymentDL = new PaymentDL(ObjC, OG);
            oVDL = new VoucherDL(ObjC, OG);
        }
        #region Cheque_Master

        /// <summary>
        /// Returns CM_Id for the book with this bank and book number in any year. If several years
        /// hold the same book number, the last row read wins. Returns 0 both when no row matches
        /// and when the query fails, so a caller cannot tell the two apart.
        /// </summary>
        public long Read_ChequeId(long BankId,string BookNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                long ChqId=0;
                String SqlString = "select * from z_cheque_master where CM_BankId=" + BankId + " and CM_BookNo=@BookNo ";
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlComm.Parameters.AddWithValue("@BookNo", BookNo);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                // Each row overwrites ChqId, so only the last matching row counts.
                while (dReader.Read())
                {
                     ChqId = Convert.ToInt64(dReader["CM_Id"].ToString());
                }
                return ChqId;
 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }
        
        }

        /// <summary>
        /// Same lookup as the two-argument overload but narrowed to one CM_Year, which matches the
        /// year-aware duplicate check that Save_ChequeBook uses. No match or an error gives 0.
        /// </summary>
        public long Read_ChequeId(long BankId, string BookNo,string Year)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                long ChqId = 0;
                String SqlString = "select * from z_cheque_master where CM_BankId=" + BankId + " and CM_BookNo=@BookNo and CM_Year = @Year";
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlComm.Parameters.AddWithValue("@BookNo", BookNo);
                MySqlComm.Parameters.AddWithValue("@Year", Year);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                while (dReader.Read())
                {
                    ChqId = Convert.ToInt64(dReader["CM_Id"].ToString());
                }
                return ChqId;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }

        }

        /// <summary>
        /// Reads only CM_MacId and CM_RecId of the matching master into a new detail object, placed
        /// in that object's CD_MacId and CD_RecId fields. No match returns the object with default
        /// values, and an error returns null. Read_Fromvouchers calls it once for each voucher row
        /// it copies.
        /// </summary>
        public Cheque_Details Get_Rec_MacId(long ID,string BookNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Cheque_Details objCheqD = new Cheque_Details();
                String SqlString = "select * from z_cheque_master where CM_BankId=" + ID + " and CM_BookNo=@BookNo";
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlComm.Parameters.AddWithValue("@BookNo", BookNo);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                
                // If the bank and book number match several masters, for example in different
                // years, the values from the last row read are kept.
                while (dReader.Read())
                {
                    objCheqD.MacId__CD_MacId = Convert.ToInt32(dReader["CM_MacId"].ToString());
                    objCheqD.RecId__CD_RecId = Convert.ToInt32(dReader["CM_RecId"].ToString());
                }
                return objCheqD;
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;

            }
        }

        /// <summary>
        /// Creates or edits a cheque book together with its leaves. Returns 1 on success, and 0
        /// when the book number is already used for that bank and year, when the master save does
        /// not report exactly one row, or when an exception is caught. The objChqDetail and BId
        /// parameters are not read here.
        /// </summary>
        public int Save_ChequeBook(Cheque_Master ObjChqMaster, Cheque_Details objChqDetail, string sflag, long BId)
        {
            int chqNo = 0;
            int rows = 0;
            int dno = 0;
            int mno = 0;

            try
            {
                string BookNo = ObjChqMaster.BookNo__CM_BookNo;
                long BankId = ObjChqMaster.BankId__CM_BankId;
                int st = 0;
                // "New" path: check for a duplicate, give the master its ids, save it, then write
                // one leaf per cheque number from ChqNoFrom to ChqNoTo.
                if (sflag == "New")
                {
                    // EditId 0 means no row is excluded, so any existing book with this number,
                    // bank and year counts as a duplicate. The check returns 1 when the number is
                    // free and 0 when it is taken.
                    st = CheckDuplicateBookNo(BookNo, BankId, ObjChqMaster.Year__CM_Year.ToString(), 0);
                    if (st == 1)
                    {
                        mno = 0;
                        dno = 0;

                        // The next master record id is the highest CM_RecId plus 1, so the first
                        // book ever saved gets 1.
                        ObjChqMaster.RecId__CM_RecId = Get_RecId();

                        // The master id uses the master record id, while the leaf record ids below
                        // run on their own from the highest CD_RecId.
                        objCheqDetails.RecId__CD_RecId = Get_RecId1();
                        int iTemp;
                        // For example, MacId 3 and RecId 42 give 10300042. The master and all its
                        // leaves share this number, as CM_Id and CD_Id.
                        iTemp = GetId(ObjChqMaster.RecId__CM_RecId);
                        ObjChqMaster.Id__CM_Id = iTemp;
                        objCheqDetails.Id__CD_Id = iTemp;
                        ObjChqMaster.MacId__CM_MacId = oGlobal.MacId;
                        int recId = 0;
                        recId = objCheqDetails.RecId__CD_RecId;

                        ObjChqMaster.SaveFlag = sflag;
                        AmiData objAmi = new AmiData();
                        objAmi = ObjChqMaster;
                        rows = ObjAmiDL.Save(objAmi);
                        // Leaves are written only when the generic save reports exactly one master
                        // row. Each leaf save's own row count is kept in rows but not checked.
                        if (rows == 1)
                        {
                            // The range comes from the master's text fields. From "101" to "125"
                            // writes 25 leaves, 101 through 125. A bound that is not numeric
                            // throws a FormatException into the catch, which reports it and
                            // returns 0.
                            chqNo = int.Parse(ObjChqMaster.ChqNoFrom__CM_ChqNoFrom);
                            // The leaf record ids are read once and then counted up locally. If
                            // the highest CD_RecId is 500, the leaves get 501, 502 and so on, in
                            // step with the cheque numbers.
                            int RecId = Get_RecId1();

                            // ChqNoTo is parsed again on each pass. When From is greater than To,
                            // the loop body never runs and the book is saved with no leaves.
                            while (chqNo <= int.Parse(ObjChqMaster.ChqNoTo__CM_ChqNoTo))
                            {
                                Cheque_Details objChqD = new Cheque_Details();
                                // ReadChequeDetails copies the master's id, book number and book
                                // date into the leaf, sets this RecId and cheque number, and gives
                                // it status 'T'.
                                ReadChequeDetails(ref objChqD, ref ObjChqMaster, RecId, chqNo);
                                AmiData objAmi1 = new AmiData();

                                objChqD.SaveFlag = "New";
                                objAmi1 = objChqD;
                                rows = ObjAmiDL.Save(objAmi1);


                                RecId = RecId + 1;
                                chqNo = chqNo + 1;
                            }

                        }
                        else
                        {
                            MessageBox.Show("Chequebook is not saved.", "Save NewBook", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return 0;
                        }
                    }
                    else
                    {
                        MessageBox.Show("This ChequeBook is Already Exists! \n Please Change the Name..", "Duplicate Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return 0;
                    }
                }
                else if (sflag == "Edit")
                {
                    // Passing the book's own CM_Id leaves its own row out of the count, so keeping
                    // the same book number while editing is not reported as a duplicate.
                    st = CheckDuplicateBookNo(BookNo, BankId, ObjChqMaster.Year__CM_Year.ToString(), ObjChqMaster.Id__CM_Id);
                    if (st == 1)
                    {
                        ObjChqMaster.SaveFlag = sflag;
                        ObjChqMaster.MacId__CM_MacId = oGlobal.MacId;
                        // Limits the generic update to this one master row.
                        ObjChqMaster.WhereCondition = "CM_Id=" + ObjChqMaster.Id__CM_Id;
                        AmiData objAmi = new AmiData();
                        objAmi = ObjChqMaster;
                        rows = ObjAmiDL.Save(objAmi);

                        if (rows == 1)
                        {
                            cn = objCmp.ConnectForReader(0);
                            // Every leaf of the book is removed before the range is written again,
                            // so a leaf outside the new range disappears. A leaf inside it comes
                            // back as a fresh 'T' row with no payee, amount or voucher link.
                            string SqlString = "Delete from z_cheque_details where CD_Id =" + ObjChqMaster.Id__CM_Id + "";
                            MySqlCommand cmd = new MySqlCommand(SqlString, cn);
                            cmd.ExecuteNonQuery();



                            chqNo = int.Parse(ObjChqMaster.ChqNoFrom__CM_ChqNoFrom);
                            // Rebuilt leaves take new record ids after the current highest
                            // CD_RecId, not the record ids they had before.
                            int RecId = Get_RecId1();

                            while (chqNo <= int.Parse(ObjChqMaster.ChqNoTo__CM_ChqNoTo))
                            {
                                Cheque_Details objChqD = new Cheque_Details();
                                ReadChequeDetails(ref objChqD, ref ObjChqMaster, RecId, chqNo);
                                AmiData objAmi1 = new AmiData();

                                objChqD.SaveFlag = "New";
                                objAmi1 = objChqD;
                                rows = ObjAmiDL.Save(objAmi1);


                                RecId = RecId + 1;
                                chqNo = chqNo + 1;

                            }
                        }
                        else
                        {
                            MessageBox.Show("This ChequeBook is Already Exists! \n Please Change the Name..", "Duplicate Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return 0;
                        }
                    }
                    else
                    {
                        MessageBox.Show("This ChequeBook is Already Exists! \n Please Change the Name..", "Duplicate Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return 0;
                    }

                }
                // Also reached when sflag is neither "New" nor "Edit", in which case nothing is
                // saved.
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Older save path. "New" creates the book and its leaves much like Save_ChequeBook, but
        /// checks duplicates by bank and book number only, across all years. "Edit" updates a
        /// single leaf. Returns objChqDetail's cheque number, or 0 on a duplicate or an error.
        /// </summary>
        public int Save(Cheque_Master ObjChqMaster, Cheque_Details objChqDetail, string sflag,long BId)
        {
            int id = 0;
            int chqNo = 0;
            int rows = 0;

            try
            {
                string BookNo = ObjChqMaster.BookNo__CM_BookNo;
                long BankId = ObjChqMaster.BankId__CM_BankId;
                int st = 0;
                if (sflag == "New")
                {
                    // Two-argument check: a book number already used by this bank in any year
                    // counts as a duplicate here.
                    st = CheckDuplicateBookNo(BookNo, BankId);
                    if (st == 1)
                    {

                        ObjChqMaster.RecId__CM_RecId = Get_RecId();

                        objCheqDetails.RecId__CD_RecId = Get_RecId1();
                        int iTemp;
                        iTemp = GetId(ObjChqMaster.RecId__CM_RecId);
                        id = 0;
                        ObjChqMaster.Id__CM_Id = iTemp;     
                        objCheqDetails.Id__CD_Id = iTemp;
                        ObjChqMaster.MacId__CM_MacId = oGlobal.MacId;

                        int recId = 0;
                        recId = objCheqDetails.RecId__CD_RecId;

                        ObjChqMaster.SaveFlag = sflag;
                        AmiData objAmi = new AmiData();
                        objAmi = ObjChqMaster;
                        // The master save's row count is not checked before the leaves are
                        // written.
                        rows = ObjAmiDL.Save(objAmi);

                        // Same leaf loop as in Save_ChequeBook: one 'T' leaf per number from
                        // ChqNoFrom to ChqNoTo, with record ids rising from the highest CD_RecId
                        // plus 1.
                        chqNo = int.Parse(ObjChqMaster.ChqNoFrom__CM_ChqNoFrom);
                        int RecId = Get_RecId1();

                        while (chqNo <= int.Parse(ObjChqMaster.ChqNoTo__CM_ChqNoTo))
                        {                            
                            Cheque_Details objChqD = new Cheque_Details();
                            ReadChequeDetails(ref objChqD,ref ObjChqMaster, RecId, chqNo);
                            AmiData objAmi1 = new AmiData();
                           
                                objChqD.SaveFlag = "New";
                                objAmi1 = objChqD;
                                rows = ObjAmiDL.Save(objAmi1);
                       

                            RecId = RecId + 1;
                            chqNo = chqNo + 1;
                        }
                    }
                    else
                       return 0;
                }
                else if (sflag == "Edit")
                {
                    if (sflag == "Edit")
                    {
                        // Only the leaf object is written in this path. The master argument is not
                        // used, which is why Read_Fromvouchers can pass an empty one.
                        objChqDetail.SaveFlag = sflag;
                        // The composite key CD_Id plus CD_ChequeNo picks exactly the one leaf to
                        // overwrite.
                        objChqDetail.WhereCondition = "CD_Id="+objChqDetail.Id__CD_Id +" and CD_ChequeNo="+ objChqDetail.ChequeNo__CD_ChequeNo;
                        
                        AmiData objAmi = new AmiData();
                        objAmi = objChqDetail;
                        rows = ObjAmiDL.Save(objAmi);
                    }
                }
                // The return value is the detail argument's cheque number in both paths, even in
                // "New", where the leaves written come from the master's range. A null
                // objChqDetail would throw here and return 0 from the catch.
                chqNo =int.Parse(objChqDetail.ChequeNo__CD_ChequeNo.ToString());
                
                return chqNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
           
        }

        /// <summary>
        /// Inserts one rpt_cheque row, always as "New". Delete_rpt_invoice clears these rows by
        /// machine id.
        /// </summary>
        public void SaveChq(Cheque_RPT ObjChr)
        { 
            try
            {
                ObjChr.SaveFlag = "New";
                AmiData objAmi = new AmiData();
                objAmi = ObjChr;
                ObjAmiDL.Save(objAmi);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        
        }
        /// <summary>
        /// Copies a bank's cheque payment vouchers for book master Id back onto the matching
        /// leaves. Each voucher becomes a leaf update with status 'S', carrying the payee, amount,
        /// date and remarks. ChqNo is not used in the query.
        /// </summary>
        public void Read_Fromvouchers(int Id, long ChqNo, long BankId,string BookNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                string SqlString = "";
                SqlString = SqlString +"  select * From  ( "+ Environment.NewLine;
                SqlString = SqlString +"  select * from vouchers B "+ Environment.NewLine;
                // Subquery A holds the voucher lines posted to the bank account itself. In
                // Savevouchers these are the SrNo 1 credit lines.
                SqlString = SqlString +"  where B.V_EntryType = 'PYMT' and B.V_RefType = 'CHQPYMT' and B.V_RefNo ="+Id +"  and B.V_AccId = "+BankId +" ) A "+ Environment.NewLine;
                SqlString = SqlString +"   left join "+ Environment.NewLine;
                // Subquery B holds the SrNo 9 payee line of each voucher, with the payee's account
                // name looked up in account_master.
                SqlString = SqlString + "   (select V_AccId AccId ,AM_AccName AccName,V_id  from vouchers B ,account_master "+ Environment.NewLine;
                SqlString = SqlString +"  where V_AccId = AM_AccId and B.V_EntryType = 'PYMT' and B.V_RefType = 'CHQPYMT' and B.V_RefNo =" + Id + "  and B.V_SrNo = 9) "+ Environment.NewLine;
                // Both lines of one voucher share a V_Id, so joining on V_Id puts each bank line
                // next to its own payee. A bank line with no payee line leaves AccId empty, and
                // the Convert.ToInt32 below then throws into the catch, which ends the loop.
                SqlString = SqlString + "  B on A.V_Id = B.V_Id " + Environment.NewLine;
               
                
                DataTable dt = new DataTable();
                MySqlDataAdapter ad = new MySqlDataAdapter(SqlString, cn);
                ad.Fill(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Cheque_Master obj = new Cheque_Master();
                    Cheque_Details objchqd = new Cheque_Details();
                    Cheque_Details objrec = new Cheque_Details();
                    // This runs once per voucher row and returns the same master's MacId and RecId
                    // each time, so every updated leaf takes those two values.
                    objrec = Get_Rec_MacId(BankId, BookNo);
                    objchqd.MacId__CD_MacId = objrec.MacId__CD_MacId;
                    objchqd.RecId__CD_RecId = objrec.RecId__CD_RecId;
                    objchqd.BookNo__CD_BookNo = BookNo;
                    objchqd.Id__CD_Id = Id;
                    objchqd.AcPayee__CD_AcPayee = "A/c Payee";
                    // The cheque number stored on the voucher decides which leaf of book Id the
                    // Save call below overwrites.
                    objchqd.ChequeNo__CD_ChequeNo = Convert.ToInt64(dt.Rows[i]["V_ChqNo"].ToString());
                    objchqd.Date__CD_Date = Convert.ToDateTime(dt.Rows[i]["V_ChqDate"].ToString());
                    objchqd.PayToName__CD_PayToName = dt.Rows[i]["AccName"].ToString();
                    objchqd.PayToId__CD_PayToId = Convert.ToInt32(dt.Rows[i]["AccId"].ToString());
                    objchqd.AmountInWords__CD_AmountInWords = dt.Rows[i]["V_AmtInWords"].ToString();
                    objchqd.Amount__CD_Amount = double.Parse(dt.Rows[i]["V_Amt"].ToString());
                    objchqd.Extra1__CD_Extra1 = dt.Rows[i]["V_Remarks"].ToString();
                    // 'S' marks a leaf filled from an existing voucher, as opposed to the 'T' of a
                    // blank leaf.
                    objchqd.Cancelled__CD_Cancelled = 'S';
                    // The bank line's V_Id is stored in CD_VoucherId.
                    objchqd.VoucherId__CD_VoucherId = long.Parse(dt.Rows[i]["V_Id"].ToString());
                   
                    // Save with "Edit" updates only the leaf whose CD_Id and CD_ChequeNo match.
                    // The empty master object and the returned cheque number are not used.
                    int rws = Save(obj, objchqd, "Edit",0);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the accounts of the supplier group set in oGlobal.GrpSupplier that are not marked
        /// deleted and are flagged as main party. Returns an empty list when none match and null on
        /// an error.
        /// </summary>
        public List<Account> ReadCustomerGroup()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
              
                List<Account> objConList= new List<Account>();
                String SqlString = "select * from account_master M,account_detail D where M.AM_AccId=D.AD_AccId and AM_DeleteFlag != 'T'  and AM_GrpNo=" + oGlobal.GrpSupplier + " and AD_MainParty='Y'";
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                while (dReader.Read())
                {
                    Account objCon = new Account();

                    objCon.Id__AM_AccId =Convert.ToInt32(dReader["AM_AccId"].ToString());
                    objCon.Code__AM_AccCode = dReader["AM_AccCode"].ToString();
                    objCon.Name__AM_AccName= dReader["AM_AccName"].ToString();
                    objConList.Add(objCon);
                }
                dReader.Close();
                return objConList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Counts how many rows for this leaf have status 'Y' or 'N', so any value above 0 means
        /// the leaf is in one of those states.
        /// </summary>
        public int CheckStatus_Cheque(long Id,long ChqNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String SqlString = "";
                SqlString = "select count(*) from z_cheque_details where CD_Id = " + Id + " and CD_ChequeNo = " + ChqNo + " and CD_Cancelled  in ('Y','N')";
                MySqlCommand cmd = new MySqlCommand(SqlString, cn);


                int iTemp = int.Parse(cmd.ExecuteScalar().ToString());

                return iTemp;

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An error returns 1, the same answer as one matching leaf.
                return 1;
            }
        
        }

        /// <summary>
        /// Counts the leaves of master Id with this book number whose status is 'Y', 'N' or 'S', so
        /// a blank 'T' leaf is not counted. As with CheckStatus_Cheque, an error returns 1.
        /// </summary>
        public int CheckStatus_Book(long Id, long BookNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String SqlString = "";
                // The book number is placed in the SQL as a bare number, so it is compared
                // numerically with CD_BookNo.
                SqlString = "select count(*) from z_cheque_details where CD_Id = " + Id + " and CD_BookNo=" + BookNo + " and CD_Cancelled  in ('Y','N','S')";
                MySqlCommand cmd = new MySqlCommand(SqlString, cn);


                int iTemp = int.Parse(cmd.ExecuteScalar().ToString());

                return iTemp;

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 1;
            }

        }

        /// <summary>
        /// Returns true when any PYMT reference row points to a voucher posted against this book id
        /// and cheque number. An error returns false, the same as no reference.
        /// </summary>
        public bool Validate_DeleteChQNo(long Id, long ChqNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String SqlString = "";
                // The inner query takes every distinct voucher id with this V_RefNo and V_ChqNum,
                // without checking V_RefType.
                SqlString = "select count(*) from reference where R_Id in (select  distinct V_Id  from vouchers  where V_RefNo = "+Id+" and V_ChqNum = "+ChqNo+") and R_Type = 'PYMT' ";
                MySqlCommand cmd = new MySqlCommand(SqlString, cn);


                int iTemp = int.Parse(cmd.ExecuteScalar().ToString());
                if (iTemp > 0)
                {

                    return true;
                }
                else
                {
                    return false;
                }
              

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        
        }

        /// <summary>
        /// Returns a leaf to the blank 'T' state and removes its payment voucher lines. Returns 1
        /// when both statements run, and 0 on an error.
        /// </summary>
        public int DeleteChequeDetails(long Id,long ChqNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String SqlString = "";

                // Payee, amounts and the A/c Payee text are set back to 0 or NULL. The cheque date
                // and CD_VoucherId are left as they were.
                SqlString = "update  z_cheque_details set CD_PayToId = 0 , CD_PayToName = null,CD_Amount = 0,CD_AmountInWords = null, CD_Cancelled ='T',CD_AcPayee = Null   where CD_ChequeNo = "+ ChqNo +" and CD_Id = "+ Id +"";
                MySqlCommand cmd = new MySqlCommand(SqlString, cn);
                cmd.ExecuteNonQuery();

                // No V_SrNo filter, so both the payee line and the bank line of the cheque's
                // voucher are deleted.
                SqlString = " delete from vouchers where V_RefNo = "+ Id +" and V_ChqNum = " +ChqNo +" and V_REfType  = 'CHQPYMT' ";
                cmd = new MySqlCommand(SqlString, cn);
                cmd.ExecuteNonQuery(); 

                return 1;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }
        
        }

        /// <summary>
        /// With no 'Y' or 'N' leaf in the book ("Master") or for the given cheque ("Details"),
        /// "Master" deletes the whole book and its leaves, and "Details" deletes one leaf. If a leaf
        /// is in use, "Details" only resets it to 'T', and "Master" is refused. Any other Flag value returns 1 without deleting
        /// anything.
        /// </summary>
        public int DeleteChequeBook(long Id, long ChqNo,string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String SqlString = "";
                // A "Master" delete checks every leaf of the book. Otherwise only the single
                // cheque ChqNo is checked.
                SqlString = "select count(*) from z_cheque_details where CD_Id = " + Id + (Flag == "Master" ? "" : " and CD_ChequeNo = " + ChqNo) + " and CD_Cancelled  in ('Y','N') ";
                MySqlCommand cmd = new MySqlCommand(SqlString, cn);


                // A count of 0 means no leaf in scope has status 'Y' or 'N'.
                int iTemp = int.Parse(cmd.ExecuteScalar().ToString());


                if (iTemp == 0)
                {
                    if (Flag == "Master")
                    {
                        // The master row is deleted first and then every leaf of the book,
                        // whatever their status; 'S' and 'T' leaves do not block a "Master"
                        // delete.
                        SqlString = "delete from z_cheque_master where CM_Id = " + Id + "";
                        cmd = new MySqlCommand(SqlString, cn);
                        cmd.ExecuteNonQuery();

                        SqlString = "delete from z_cheque_details where CD_Id = " + Id + "";
                        cmd = new MySqlCommand(SqlString, cn);
                        cmd.ExecuteNonQuery();
                    }
                    else if(Flag == "Details")
                    {
                        SqlString = "delete from z_cheque_details where CD_Id = " + Id + " and CD_ChequeNo = " + ChqNo + " ";
                        cmd = new MySqlCommand(SqlString, cn);
                        cmd.ExecuteNonQuery();
                    }
                  
                    return 1;
                }
                else
                {
                    // A leaf in use is kept and blanked back to 'T', and 1 is still returned, so
                    // the caller sees the same result as a real delete.
                    if (Flag == "Details")
                    {
                        SqlString = "update  z_cheque_details set CD_PayToId = 0 , CD_PayToName = null,CD_Amount = 0,CD_AmountInWords = null, CD_Cancelled ='T',CD_AcPayee = Null   where CD_ChequeNo = " + ChqNo + " and CD_Id = " + Id + "";
                        cmd = new MySqlCommand(SqlString, cn);
                        cmd.ExecuteNonQuery();
                        return 1;
                    }
                    else
                    {
                        MessageBox.Show(" Cheque is used so You can not deleted.");
                        return 0;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }

        }
        #endregion

        #region "vouchers"
        /// <summary>
        /// Creates ("New") or updates ("Edit") the two-line payment voucher for one leaf, with Id
        /// as the bank account. Returns the voucher's V_Id, or 0 on an error, on an unknown
        /// SaveFlag, or when "Edit" finds no voucher. Both paths end by writing that V_Id into the
        /// leaf's CD_VoucherId.
        /// </summary>
        public long Savevouchers(Cheque_Details objChqDetail, string SaveFlag, long Id)
        {
            try
            {

                cn = objCmp.ConnectForReader(1);
                string SqlString = "";
                long iTemp = 0;
                long recId = 0;

                int mac = 0;
                if (SaveFlag == "New")
                {
                    // The machine id is set only for "New". The "Edit" path never reads mac.
                    mac = oGlobal.MacId;

                    recId = oVDL.GetRecId(mac, "PYMT");

                    // The voucher id comes from the voucher data layer, using the record id just
                    // fetched for this machine and PYMT.
                    iTemp = oVDL.GetId("G",Convert.ToInt32(recId));
                }

                if (SaveFlag == "New")
                {
                    // The voucher number format is read from the company INI file, section
                    // "Common", key "VNumberFormate", and falls back to "00000" when the key is
                    // missing.
                    string ChqNoFormat = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");

                    // Any M, Y or D, in either case, counts as a date-based format. With the
                    // default "00000" the flag is left as it was.
                    if (ChqNoFormat.Contains("M") == true || ChqNoFormat.Contains("m") == true || ChqNoFormat.Contains("Y") == true || ChqNoFormat.Contains("y") == true || ChqNoFormat.Contains("D") == true || ChqNoFormat.Contains("d") == true)
                    {
                        blnDateWiseNumber = true;
                    }
                    int mno = 0;
                    int dno = 0;
                    // With date-wise numbering, the leaf date's month and day are passed to
                    // GetVchNo; otherwise both stay 0.
                    if (blnDateWiseNumber == true)
                    {
                        mno = objChqDetail.Date__CD_Date.Month;
                        dno = objChqDetail.Date__CD_Date.Day;
                    }
                    int vchNo = ObjPaymentDL.GetVchNo(mno, dno, "Payment");
                    // The voucher number is the prefix "PC-" followed by the formatted serial.
                    // GetVoucherNumber is given the cheque date as well.
                    string vnumber = "PC-" + ObjPaymentDL.GetVoucherNumber(Convert.ToInt64(vchNo), objChqDetail.Date__CD_Date);
                    Voucher ObjPYMT_R = new Voucher();
                    ObjPYMT_R.ID__V_Id = iTemp;
                    ObjPYMT_R.MacId__V_MacId = mac;
                    ObjPYMT_R.RecordId__V_RecId = recId;
                    ObjPYMT_R.EntryType__V_EntryType = "PYMT";
                    // First line: SrNo 9, debit "D", to the payee account, for the leaf amount.
                    // The amount in words is rebuilt from the amount rather than taken from the
                    // leaf.
                    ObjPYMT_R.SerialNumber__V_SrNo = 9;
                    ObjPYMT_R.VoucherDate__V_Date = objChqDetail.Date__CD_Date;
                    ObjPYMT_R.AccountId__V_AccId = objChqDetail.PayToId__CD_PayToId;
                    ObjPYMT_R.Amount__V_Amt = objChqDetail.Amount__CD_Amount;
                    ObjPYMT_R.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjPYMT_R.Amount__V_Amt, "");
                    ObjPYMT_R.AmountSign__V_Sign ="D";
                    ObjPYMT_R.VoucherType__V_Type = "Payment";
                    ObjPYMT_R.VchNo__V_VchNo = vchNo;
                    ObjPYMT_R.Prefix__V_Prefix = "PC";
                    ObjPYMT_R.VoucherNo__V_VoucherNo = vnumber;
                    // V_RefNo holds the book master id and V_ChqNum the cheque number. The lookups
                    // in this class find a leaf's voucher through this pair together with
                    // V_RefType 'CHQPYMT'.
                    ObjPYMT_R.RefNo__V_RefNo = objChqDetail.Id__CD_Id.ToString();
                    ObjPYMT_R.RefType__V_RefType = "CHQPYMT";
                    ObjPYMT_R.ChqNum__V_chqNum = objChqDetail.ChequeNo__CD_ChequeNo;
                    ObjPYMT_R.Year__V_Year = objChqDetail.CurrentYear;
                    ObjPYMT_R.UserId__V_UserId = objChqDetail.UserId;
                    ObjPYMT_R.ChqNo__V_ChqNo = objChqDetail.ChequeNo__CD_ChequeNo.ToString();
                    ObjPYMT_R.ChqDate__V_ChqDate = objChqDetail.Date__CD_Date;
                    ObjPYMT_R.Remarks__V_Remarks = objChqDetail.Extra1__CD_Extra1;

                    AmiData objAmi = new AmiData();
                    long rws = 0;
                    objAmi = ObjPYMT_R;
                    objAmi.TableName = "vouchers";

                    objAmi.SaveFlag = "New";

                    rws =ObjAmiDL.Save(objAmi);

                    // Refreshes the payee account's opening and closing figures after its line is
                    // saved.
                    UpdateOP.UpdateopeningClosing_Transaction(ObjPYMT_R.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                    // The second line reuses the same object, so it keeps the V_Id, record id,
                    // serial, voucher number, amount and dates, and changes only the serial
                    // number, the account (the bank, Id) and the sign (credit "C").
                    ObjPYMT_R.SerialNumber__V_SrNo = 1;

                    ObjPYMT_R.AccountId__V_AccId = Id;
                    ObjPYMT_R.AmountSign__V_Sign = "C";

                    objAmi = ObjPYMT_R;
                    objAmi.TableName = "vouchers";

                    objAmi.SaveFlag = "New";

                    rws = ObjAmiDL.Save(objAmi);

                    // Refreshes the bank account's figures after the credit line is saved.
                    UpdateOP.UpdateopeningClosing_Transaction(ObjPYMT_R.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);


                    cn = objCmp.ConnectForReader(0);
                    // Links the leaf, found by book id and cheque number, to the new voucher id.
                    SqlString = "Update z_cheque_details set CD_VoucherId = " + iTemp + " where CD_Id = " + objChqDetail.Id__CD_Id + " and CD_ChequeNo = "+objChqDetail.ChequeNo__CD_ChequeNo +"";
                    MySqlCommand cmd = new MySqlCommand(SqlString, cn);
                    cmd.ExecuteNonQuery();

                }
                else if (SaveFlag == "Edit")
                {
                    long Vid=0;
                    long OldAccId = 0;
                    // The payee line is found by book id, cheque number and SrNo 9. If several
                    // match, the last one read supplies Vid and the old account.
                    SqlString = "select V_Id, V_AccId from vouchers where V_SrNo =9 and V_RefNo = " + objChqDetail.Id__CD_Id + "  and V_ChqNum = " + objChqDetail.ChequeNo__CD_ChequeNo + " and V_REfType  = 'CHQPYMT'";
                    MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                    MySqlDataReader dReader = MySqlComm.ExecuteReader();
                    while (dReader.Read())
                    {
                        Vid = long.Parse(dReader["V_Id"].ToString());
                        OldAccId = long.Parse(dReader["V_AccId"].ToString());
                    }
                    // When no line matches, Vid stays 0. Both updates below then match no rows,
                    // and the method returns 0.
                    iTemp = Vid;

                    string strAmt = "";

                    // The amount in words is recomputed from the leaf amount and used for both
                    // lines.
                    strAmt = AmiGridView.CurrencyToWord(objChqDetail.Amount__CD_Amount, "");


                    cn = objCmp.ConnectForReader(1);



                    SqlString = "       update  vouchers set   ";
                    // Amount, account and dates are concatenated into the SQL. The amount goes in
                    // through double.ToString under the invariant culture, and the dates use
                    // yyyy-MM-dd.
                    SqlString = SqlString + " V_date ='" + objChqDetail.Date__CD_Date.ToString("yyyy-MM-dd") + "'  , V_AccId =" + objChqDetail.PayToId__CD_PayToId + "  , V_Amt = " + objChqDetail.Amount__CD_Amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + " , V_chqNum =" + objChqDetail.ChequeNo__CD_ChequeNo + " , V_AmtInWords = @AmtInWords ";
                    SqlString = SqlString + " ,V_RefNo ='" + objChqDetail.Id__CD_Id.ToString() + "', V_Year= @Year , V_UserId=" + objChqDetail.UserId + "  , V_ChqNo='" + objChqDetail.ChequeNo__CD_ChequeNo.ToString() + "' , V_ChqDate ='" + objChqDetail.Date__CD_Date.ToString("yyyy-MM-dd") + "' ";
                    SqlString = SqlString + " ,  V_Remarks = @Remarks     where  V_EntryType = 'PYMT' and   V_SrNo = 9  and V_Id = " + Vid + "  and V_RefType = 'CHQPYMT' ";
                    MySqlCommand  cmd = new MySqlCommand(SqlString, cn);
                    cmd.Parameters.AddWithValue("@AmtInWords", strAmt);
                    cmd.Parameters.AddWithValue("@Year", objChqDetail.CurrentYear);
                    cmd.Parameters.AddWithValue("@Remarks", objChqDetail.Extra1__CD_Extra1);
                    cmd.ExecuteNonQuery();

                    // After the payee line is updated, the new payee's balance is refreshed. A
                    // previous payee that was replaced is refreshed as well.
                    UpdateOP.UpdateopeningClosing_Transaction(objChqDetail.PayToId__CD_PayToId, objCmp, oGlobal, ObjAmiDL);
                    if (OldAccId != 0 && OldAccId != objChqDetail.PayToId__CD_PayToId)
                        UpdateOP.UpdateopeningClosing_Transaction(OldAccId, objCmp, oGlobal, ObjAmiDL);

                    cn = objCmp.ConnectForReader(2);

                    // Second update: the SrNo 1 line of the same V_Id is posted to the bank
                    // account Id, with the same amount, dates, cheque number and text as the payee
                    // line.
                    SqlString = "       update  vouchers set   ";
                    SqlString = SqlString + " V_date ='" + objChqDetail.Date__CD_Date.ToString("yyyy-MM-dd") + "'  , V_AccId =" + Id + "  , V_Amt = " + objChqDetail.Amount__CD_Amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + " , V_chqNum =" + objChqDetail.ChequeNo__CD_ChequeNo + " , V_AmtInWords = @AmtInWords ";
                    SqlString = SqlString + " ,V_RefNo ='" + objChqDetail.Id__CD_Id.ToString() + "' , V_Year= @Year , V_UserId=" + objChqDetail.UserId + "  , V_ChqNo='" + objChqDetail.ChequeNo__CD_ChequeNo.ToString() + "' , V_ChqDate ='" + objChqDetail.Date__CD_Date.ToString("yyyy-MM-dd") + "' ";
                    SqlString = SqlString + " ,  V_Remarks = @Remarks     where  V_EntryType = 'PYMT' and   V_SrNo = 1  and V_Id = " + Vid + "  and V_RefType = 'CHQPYMT' ";
                    cmd = new MySqlCommand(SqlString, cn);
                    cmd.Parameters.AddWithValue("@AmtInWords", strAmt);
                    cmd.Parameters.AddWithValue("@Year", objChqDetail.CurrentYear);
                    cmd.Parameters.AddWithValue("@Remarks", objChqDetail.Extra1__CD_Extra1);
                    cmd.ExecuteNonQuery();

                    // Refreshes the bank account's figures after its line changes.
                    UpdateOP.UpdateopeningClosing_Transaction(Id, objCmp, oGlobal, ObjAmiDL);
                    cn = objCmp.ConnectForReader(0);
                    // Writes the found V_Id back into CD_VoucherId, so a leaf whose link was
                    // missing or different now points at this voucher.
                    SqlString = "Update z_cheque_details set CD_VoucherId = " + Vid + " where CD_Id = " + objChqDetail.Id__CD_Id + " and CD_ChequeNo = " + objChqDetail.ChequeNo__CD_ChequeNo + "";
                     cmd = new MySqlCommand(SqlString, cn);
                    cmd.ExecuteNonQuery();

                }
                return iTemp;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion
        /// <summary>
        /// Copies a leaf's id, machine id, date, payee, amount, amount in words, A/c Payee text and
        /// remarks into a report row object, ready for SaveChq. An error is reported but not
        /// rethrown, so the report object may be only partly filled.
        /// </summary>
        public void Set_rpt_cheque(ref Cheque_RPT ObjChqRpt, ref Cheque_Details objChqDetail)
        {
            try
            {
            ObjChqRpt.Id__Chq_Id = objChqDetail.Id__CD_Id;
            ObjChqRpt.MacId__Chq_MacId = objChqDetail.MacId__CD_MacId;
            ObjChqRpt.Date__Chq_Date = objChqDetail.Date__CD_Date;
            ObjChqRpt.PayToName__Chq_PayToName = objChqDetail.PayToName__CD_PayToName;
            ObjChqRpt.Amount__Chq_Amount = double.Parse(objChqDetail.Amount__CD_Amount.ToString());
            ObjChqRpt.AmountInWords__Chq_AmtInWords = objChqDetail.AmountInWords__CD_AmountInWords;
            ObjChqRpt.AccPayee__Chq_AccPayee = objChqDetail.AcPayee__CD_AcPayee;
            ObjChqRpt.Remarks1__Chq_Remarks1 = objChqDetail.Extra1__CD_Extra1;
            ObjChqRpt.AccPayee__Chq_AccPayee = objChqDetail.AcPayee__CD_AcPayee;

            
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        
        }
        /// <summary>
        /// Returns 1 when no master for this bank has the book number in any year, and 0 when one
        /// does; a message box is shown first in that case. An error also returns 0, so any failure
        /// blocks the save.
        /// </summary>
        public int CheckDuplicateBookNo(string ChqBkn, long BankId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlString;
                int CId;
                SqlString = "select count(*) from z_cheque_master where CM_BookNo = @BookNo  and CM_BankId = " + BankId + " ";
                MySqlCommand cmd = new MySqlCommand(SqlString, cn);
                cmd.Parameters.AddWithValue("@BookNo", ChqBkn);
                CId = int.Parse(cmd.ExecuteScalar().ToString());
                if (CId > 0)
                {
                    MessageBox.Show("Cheque Book No already exists.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return 0;
                }
                else
                {
                    return 1;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Year-aware duplicate check with the same return codes as the two-argument overload: 1
        /// when the number is free, and 0 when it is taken or on an error.
        /// </summary>
        public int CheckDuplicateBookNo(string ChqBkn, long BankId,string Year,long EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlString;
                int CId;
                SqlString = "select count(*) from z_cheque_master where CM_BookNo = @BookNo  and CM_BankId = " + BankId + "  and CM_Year = @Year ";
                // An EditId above 0 leaves that master out of the count. For example, editing book
                // 10300042 counts only other books with the same number, bank and year.
                if (EditId > 0)
                {
                    SqlString = SqlString + " and CM_ID != " + EditId;
                
                }
                MySqlCommand cmd = new MySqlCommand(SqlString, cn);
                cmd.Parameters.AddWithValue("@BookNo", ChqBkn);
                cmd.Parameters.AddWithValue("@Year", Year);
                CId = int.Parse(cmd.ExecuteScalar().ToString());
                if (CId > 0)
                {
                    MessageBox.Show("Cheque Book No already exists.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return 0;
                }
                else
                {
                    return 1;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Lists the distinct book numbers of the bank's open books, those with CM_Complete '0'.
        /// Books closed by ChangeBookStatus drop out of this list.
        /// </summary>
        public List<Cheque_Master> ReadChqBookNo(long Id)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Cheque_Master> objChqList = new List<Cheque_Master>();
                // The CAST sorts book numbers by value, so "9" comes before "10". A book number
                // that is not numeric is cast by MySQL as well and still takes a place in the
                // order.
                String SqlString = "select distinct CM_BookNo from z_cheque_master where CM_BankId = " + Id + " and CM_Complete ='0' order by CAST(CM_BookNo AS UNSIGNED)";
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                while (dReader.Read())
                {
                    Cheque_Master objChqMaster = new Cheque_Master();

                    objChqMaster.BookNo__CM_BookNo = dReader["CM_BookNo"].ToString();
                    objChqList.Add(objChqMaster);
                }
                dReader.Close();
                return objChqList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        
        }
        /// <summary>
        /// Like ReadChqBookNo, but limited to one CM_Year, and each entry also carries the year.
        /// </summary>
        public List<Cheque_Master> ReadChqBookNo_YearWise(long Id,string Year)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Cheque_Master> objChqList = new List<Cheque_Master>();
                String SqlString = "select distinct CM_BookNo,CM_Year  from z_cheque_master where CM_BankId = " + Id + " and CM_Complete ='0'  and CM_Year = @Year  order by CAST(CM_BookNo AS UNSIGNED)";
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlComm.Parameters.AddWithValue("@Year", Year);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                while (dReader.Read())
                {
                    Cheque_Master objChqMaster = new Cheque_Master();

                    objChqMaster.BookNo__CM_BookNo = dReader["CM_BookNo"].ToString();
                    objChqMaster.Year__CM_Year = dReader["CM_Year"].ToString();
                    objChqList.Add(objChqMaster);
                }
                dReader.Close();
                return objChqList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Same as ReadChqBookNo_YearWise, but without the CM_Complete filter, so completed books
        /// are listed too.
        /// </summary>
        public List<Cheque_Master> ReadChqBookNum_YearWise(long Id, string Year)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Cheque_Master> objChqList = new List<Cheque_Master>();
                String SqlString = "select distinct CM_BookNo, CM_Year from z_cheque_master where CM_BankId = " + Id + "  and CM_Year = @Year  order by CAST(CM_BookNo AS UNSIGNED)";
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlComm.Parameters.AddWithValue("@Year", Year);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                while (dReader.Read())
                {
                    Cheque_Master objChqMaster = new Cheque_Master();

                    objChqMaster.BookNo__CM_BookNo = dReader["CM_BookNo"].ToString();
                    objChqMaster.Year__CM_Year = dReader["CM_Year"].ToString();
                    objChqList.Add(objChqMaster);
                }
                dReader.Close();
                return objChqList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Every book number of the bank, in any year and state. Here the order is by text, so "10"
        /// sorts before "9".
        /// </summary>
        public List<Cheque_Master> ReadChqBookNum(long Id)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Cheque_Master> objChqList = new List<Cheque_Master>();
                String SqlString = "select distinct CM_BookNo from z_cheque_master where CM_BankId = " + Id + "  order by CM_BookNo";
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                while (dReader.Read())
                {
                    Cheque_Master objChqMaster = new Cheque_Master();

                    objChqMaster.BookNo__CM_BookNo = dReader["CM_BookNo"].ToString();
                    objChqList.Add(objChqMaster);
                }
                dReader.Close();
                return objChqList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        
        }

        /// <summary>
        /// Reads one leaf by book id and cheque number, passed as string parameters. No match
        /// returns an empty object rather than null, and an error returns null.
        /// </summary>
        public Cheque_Details ReadChqToPrint(string Id, string ChqNo)
        {
          
            try
            {
                cn = objCmp.ConnectForReader(0);

                Cheque_Details objChqDet = new Cheque_Details();
                String SqlString = "select * from z_cheque_details where CD_Id = @Id and CD_ChequeNo=@ChqNo ";
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlComm.Parameters.AddWithValue("@Id", Id);
                MySqlComm.Parameters.AddWithValue("@ChqNo", ChqNo);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                while (dReader.Read())
                {
                    objChqDet.Id__CD_Id = int.Parse(dReader["CD_Id"].ToString());
                    objChqDet.MacId__CD_MacId = int.Parse(dReader["CD_MacId"].ToString());
                    // The cheque number is parsed as an int, so a value beyond int range throws
                    // into the catch.
                    objChqDet.ChequeNo__CD_ChequeNo = int.Parse(dReader["CD_ChequeNo"].ToString());
                    objChqDet.BookNo__CD_BookNo = dReader["CD_BookNo"].ToString();

                    // A NULL date reads back as an empty string, and the object then keeps its
                    // default date.
                    if (dReader["CD_Date"] != null && dReader["CD_Date"].ToString() != "")
                    {
                        objChqDet.Date__CD_Date = DateTime.Parse(dReader["CD_Date"].ToString());
                    }
                    objChqDet.PayToId__CD_PayToId = int.Parse(dReader["CD_PayToId"].ToString());
                    objChqDet.PayToName__CD_PayToName = dReader["CD_PayToName"].ToString();
                    objChqDet.Amount__CD_Amount = double.Parse(dReader["CD_Amount"].ToString());
                    objChqDet.AmountInWords__CD_AmountInWords = dReader["CD_AmountInWords"].ToString();
                    objChqDet.Cancelled__CD_Cancelled = char.Parse(dReader["CD_Cancelled"].ToString());
                    objChqDet.AcPayee__CD_AcPayee = dReader["CD_AcPayee"].ToString();
                    objChqDet.Extra1__CD_Extra1 = dReader["CD_Extra1"].ToString();
                }
                dReader.Close();
                return objChqDet;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        
        }

        /// <summary>
        /// Lists the leaves of master MasterId whose status is not 'Y', 'N' or 'S', ordered by
        /// cheque number. Blank 'T' leaves are included. CD_Extra1 is not read into these objects.
        /// </summary>
        public List<Cheque_Details> ReadChqNo(long MasterId)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Cheque_Details> objChqDetList = new List<Cheque_Details>();
                String SqlString = "select * from z_cheque_details where CD_Id = " + MasterId + " and CD_Cancelled NOT IN ('Y','N','S') order by CD_ChequeNo";
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                while (dReader.Read())
                {
                    Cheque_Details objChqDet = new Cheque_Details();
                    objChqDet.Id__CD_Id = int.Parse(dReader["CD_Id"].ToString());
                    objChqDet.ChequeNo__CD_ChequeNo = int.Parse(dReader["CD_ChequeNo"].ToString());
                    objChqDet.BookNo__CD_BookNo = dReader["CD_BookNo"].ToString();

                    if (dReader["CD_Date"] != null && dReader["CD_Date"].ToString() != "")
                    {
                        objChqDet.Date__CD_Date = DateTime.Parse(dReader["CD_Date"].ToString());
                    }
                    objChqDet.PayToId__CD_PayToId = int.Parse(dReader["CD_PayToId"].ToString());
                    objChqDet.PayToName__CD_PayToName = dReader["CD_PayToName"].ToString();
                    objChqDet.Amount__CD_Amount = double.Parse(dReader["CD_Amount"].ToString());
                    objChqDet.AmountInWords__CD_AmountInWords = dReader["CD_AmountInWords"].ToString();
                    objChqDet.Cancelled__CD_Cancelled = char.Parse(dReader["CD_Cancelled"].ToString());
                    objChqDet.AcPayee__CD_AcPayee = dReader["CD_AcPayee"].ToString();
                    objChqDetList.Add(objChqDet);
                }
                dReader.Close();
                return objChqDetList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        
        }

        /// <summary>
        /// Counts the leaves of book Id whose status is neither 'Y' nor 'N', so 'S' and 'T' leaves
        /// are counted. An error returns 0, the same as no such leaf.
        /// </summary>
        public long ChequeStatus(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlString = "select count(*) from z_cheque_details where CD_Id=" + Id + " and CD_Cancelled NOT IN('Y','N')";
                MySqlCommand cmd = new MySqlCommand(SqlString, cn);
                long ch = Convert.ToInt64(cmd.ExecuteScalar());
                return ch;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Counts the leaves of book CDId whose status is not 'Y'. A result of 0 means every leaf
        /// of the book is 'Y', or the book has no leaves, or the query failed.
        /// </summary>
        public long ChequeBookStatus(long CDId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlString = "select count(*) from z_cheque_details where CD_Id=" + CDId + " and CD_Cancelled NOT IN('Y')";
                MySqlCommand cmd = new MySqlCommand(SqlString, cn);
                long ch = Convert.ToInt64(cmd.ExecuteScalar());
                return ch;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Marks book CmId complete. Listings that filter on CM_Complete '0' stop showing it;
        /// ReadAllCheque and ReadChqBookNum still include it.
        /// </summary>
        public void ChangeBookStatus(long CmId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlString = "";
                
                SqlString = "update z_cheque_master set CM_Complete='1' where CM_Id =" + CmId;

                MySqlCommand cmd = new MySqlCommand(SqlString, cn);
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Sets the leaf to 'Y' and deletes both lines of its cheque payment voucher. The payee and
        /// amount stay on the leaf, unlike the resets in DeleteChequeDetails and
        /// ChangeStatusFromList.
        /// </summary>
        public void ChangeStatus(long Id,long ChqNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String SqlString = "";
                SqlString = "update z_cheque_details set CD_Cancelled =  'Y'  where CD_Id = "+ Id +" and CD_ChequeNo = "+ ChqNo +"" ;
                
                MySqlCommand cmd = new MySqlCommand(SqlString, cn);
                cmd.ExecuteNonQuery();

                SqlString = "delete from vouchers where V_RefNo = " + Id + "  and V_ChqNum = " + ChqNo + " and V_REfType  = 'CHQPYMT'";
                cmd = new MySqlCommand(SqlString, cn);
                cmd.ExecuteNonQuery();
            
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Blanks the leaf back to 'T' with empty strings rather than NULLs. Its vouchers and
        /// CD_VoucherId are not touched.
        /// </summary>
        public void ChangeStatusFromList(long Id, long ChqNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String SqlString = "";
                SqlString = "update z_cheque_details set CD_Cancelled =  'T',CD_PayToId = 0,CD_PayToName = '',CD_Amount =0,CD_AmountInWords='', CD_AcPayee='' where CD_Id = " + Id + " and CD_ChequeNo = " + ChqNo + "";

                MySqlCommand cmd = new MySqlCommand(SqlString, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Fills a blank leaf from its master: book id, book number and book date from ObjChM,
        /// record id j, cheque number i, the current machine id and status 'T'.
        /// </summary>
        public void ReadChequeDetails(ref Cheque_Details ObjChD, ref Cheque_Master ObjChM,int j,long i)
        {
            try
            {
                
                ObjChD.Id__CD_Id = ObjChM.Id__CM_Id;
                ObjChD.RecId__CD_RecId = j;
                ObjChD.MacId__CD_MacId = oGlobal.MacId; 
                ObjChD.ChequeNo__CD_ChequeNo = i;
                ObjChD.Date__CD_Date = ObjChM.BookDate__CM_BookDate;
                ObjChD.Cancelled__CD_Cancelled = 'T';
                ObjChD.BookNo__CD_BookNo = ObjChM.BookNo__CM_BookNo;
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        /// <summary>
        /// Builds a master id by prefixing the machine id to the record id. The prefix is "1" plus
        /// the machine id, with a zero pad below 10, and the result is multiplied by 100000 before
        /// the record id is added. Example: MacId 3 gives a prefix of 103, so RecId 42 becomes
        /// 10300042. MacId 12 gives a prefix of 112, so the same RecId becomes 11200042.
        /// </summary>
        public int GetId(int RecId)
         {
             try
             {
                 int iTemp;
                 int  iTemp1 =1;
                // Machine ids below 10 get the zero pad, so MacId 9 yields "109" and MacId 12
                // yields "112".
                if (oGlobal.MacId < 10)
                    iTemp1 = int.Parse(iTemp1 + "0" + oGlobal.MacId.ToString());
                else
                    iTemp1 = int.Parse( iTemp1 + oGlobal.MacId.ToString());
            
                // 10 to the power 5 is 100000, which leaves five digits for RecId. RecId must stay
                // below 100000; for example, MacId 3 with RecId 100000 gives 10400000, the same id
                // as MacId 4 with RecId 0.
                int x=5;
                int iTemp2= Convert.ToInt32(Math.Pow(10, x));
                iTemp = (iTemp1 * iTemp2) + RecId;
	            return iTemp;

             }
             catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 oGlobal.objLog.WriteExceptionLog(LogMessage);
                 return 0;
             }
        }

        /// <summary>
        /// Next master record id, the highest CM_RecId plus 1. An empty table gives 1, and an error
        /// gives 0.
        /// </summary>
        public int Get_RecId()
        {
            try
            {
                int rectId = 0;
                cn = objCmp.ConnectForReader(0);
                string SqlString = "select max(CM_RecId) from z_cheque_master";
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();

                while (dReader.Read())
                {
                    // On an empty table MAX returns NULL, which reads back as an empty string, so
                    // rectId stays 0 before the increment.
                    if (dReader[0].ToString() != "")
                    {
                        rectId = int.Parse(dReader[0].ToString());
                    }
                }
                rectId = rectId + 1;
                return rectId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }



        /// <summary>
        /// Next leaf record id, the highest CD_RecId over all books plus 1. It is 1 on an empty
        /// table and 0 on an error.
        /// </summary>
        public int Get_RecId1()
        {
            try
            {
                int rectId = 0;
                cn = objCmp.ConnectForReader(0);
                string SqlString = "select max(CD_RecId) from z_cheque_details";
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();

                while (dReader.Read())
                {
                    if (dReader[0].ToString() != "")
                    {
                        rectId = int.Parse(dReader[0].ToString());
                    }
                }
                rectId = rectId + 1;
                return rectId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Counts the leaves of book Id with one status; "A" counts every leaf. For example, "T" on
        /// a 25-leaf book with 3 filled leaves returns 22 if those 3 are no longer 'T'. Any other
        /// code shows a message and returns 0.
        /// </summary>
        public long ReadStatusCount(long Id, string status)
        {
            try
            {
                long ch = 0;
                cn = objCmp.ConnectForReader(0);
                string SqlString = "";
                // Only these four status letters are placed in the SQL, so nothing else is ever
                // concatenated into the query.
                if (status == "N" || status == "Y" || status == "S" || status=="T")
                {

                    SqlString = "select count(*) c from z_cheque_details where CD_Id= " + Id + " and CD_Cancelled='" + status + "'";
                }
                else if (status == "A")
                {
                    SqlString = "select count(*) c from z_cheque_details where CD_Id= " + Id + "";
                }
                else
                {
                    MessageBox.Show("There is not such Status..", "Status Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                    return 0;
                }                  
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                while (dReader.Read())
                {
                    ch = long.Parse(dReader["c"].ToString());
                }
                return ch;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
           
        }

        /// <summary>
        /// Lists the leaves of book Cd_id in cheque-number order, either all of them ("A") or those
        /// with one status. An unknown status returns null after a message.
        /// </summary>
        public List<Cheque_Details> ReadAllChequeDetail_BookSummary(long Cd_id,string status)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Cheque_Details> objChqDetList = new List<Cheque_Details>();
                string SqlString = "";
                if (status == "A")
                {
                    SqlString = "select * from z_cheque_details where CD_Id= " + Cd_id + "  order by CD_ChequeNo ";
                }
                else if (status == "N" || status == "Y" || status == "S" || status=="T")
                {
                    SqlString = "select * from z_cheque_details where CD_Id= " + Cd_id + " and CD_Cancelled='" + status + "' order by CD_ChequeNo ";
                }
                else
                {
                    MessageBox.Show("There is not such Status..", "Status Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }



                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                while (dReader.Read())
                {
                    Cheque_Details objChqDet = new Cheque_Details();
                    objChqDet.Id__CD_Id = int.Parse(dReader["CD_Id"].ToString());
                    objChqDet.BookNo__CD_BookNo = dReader["CD_BookNo"].ToString();
                    objChqDet.ChequeNo__CD_ChequeNo = int.Parse(dReader["CD_ChequeNo"].ToString());

                    if (dReader["CD_Date"] != null && dReader["CD_Date"].ToString() != "")
                    {
                        objChqDet.Date__CD_Date = DateTime.Parse(dReader["CD_Date"].ToString());
                    }
                    objChqDet.PayToId__CD_PayToId = int.Parse(dReader["CD_PayToId"].ToString());
                    objChqDet.PayToName__CD_PayToName = dReader["CD_PayToName"].ToString();
                    objChqDet.Amount__CD_Amount = double.Parse(dReader["CD_Amount"].ToString());
                    objChqDet.AmountInWords__CD_AmountInWords = dReader["CD_AmountInWords"].ToString();
                    objChqDet.Cancelled__CD_Cancelled = char.Parse(dReader["CD_Cancelled"].ToString());
                    objChqDet.AcPayee__CD_AcPayee = dReader["CD_AcPayee"].ToString();
                    objChqDet.Extra1__CD_Extra1 = dReader["CD_Extra1"].ToString();
                    objChqDetList.Add(objChqDet);
                }
                return objChqDetList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        
        }

        /// <summary>
        /// Lists only the 'S' and 'T' leaves of book Cd_id in cheque-number order; 'Y' and 'N'
        /// leaves are left out.
        /// </summary>
        public List<Cheque_Details> ReadAllChequeDetail(long Cd_id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Cheque_Details> objChqDetList = new List<Cheque_Details>();
                string SqlString = "";
               
                SqlString = "select * from z_cheque_details where CD_Id= " + Cd_id + "  and CD_Cancelled in('S','T') order by CD_ChequeNo ";
                
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                while (dReader.Read())
                {
                    Cheque_Details objChqDet = new Cheque_Details();
                    objChqDet.Id__CD_Id = int.Parse(dReader["CD_Id"].ToString());
                    objChqDet.BookNo__CD_BookNo = dReader["CD_BookNo"].ToString();
                    objChqDet.ChequeNo__CD_ChequeNo = int.Parse(dReader["CD_ChequeNo"].ToString());

                    if (dReader["CD_Date"] != null && dReader["CD_Date"].ToString() != "")
                    {
                        objChqDet.Date__CD_Date = DateTime.Parse(dReader["CD_Date"].ToString());
                    }
                    objChqDet.PayToId__CD_PayToId = int.Parse(dReader["CD_PayToId"].ToString());
                    objChqDet.PayToName__CD_PayToName = dReader["CD_PayToName"].ToString();
                    objChqDet.Amount__CD_Amount = double.Parse(dReader["CD_Amount"].ToString());
                    objChqDet.AmountInWords__CD_AmountInWords = dReader["CD_AmountInWords"].ToString();
                    objChqDet.Cancelled__CD_Cancelled = char.Parse(dReader["CD_Cancelled"].ToString());
                    objChqDet.AcPayee__CD_AcPayee = dReader["CD_AcPayee"].ToString();
                    objChqDet.Extra1__CD_Extra1 = dReader["CD_Extra1"].ToString();
                    objChqDetList.Add(objChqDet);
                }
                return objChqDetList;
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        
        }

        /// <summary>
        /// Reads every master of the bank for one year, complete or not, in numeric book order.
        /// Returns an empty list when none match and null on an error.
        /// </summary>
        public List<Cheque_Master> ReadAllCheque(long Id,string Year)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Cheque_Master> objChqList = new List<Cheque_Master>();
                String SqlString = "";

                    SqlString = "select * from z_cheque_master where CM_BankId = " + Id + " and CM_Year = @Year order by CAST(CM_BookNo AS UNSIGNED) ";
               
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlComm.Parameters.AddWithValue("@Year", Year);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();

                while (dReader.Read())
                {
                    Cheque_Master objChqMaster = new Cheque_Master();

                    objChqMaster.Id__CM_Id = int.Parse(dReader["CM_Id"].ToString());
                    objChqMaster.RecId__CM_RecId = int.Parse(dReader["CM_RecId"].ToString());
                    objChqMaster.BookNo__CM_BookNo = dReader["CM_BookNo"].ToString();
                    objChqMaster.ChqNoFrom__CM_ChqNoFrom = dReader["CM_ChqNoFrom"].ToString();
                    objChqMaster.ChqNoTo__CM_ChqNoTo = dReader["CM_ChqNoTo"].ToString();

                    // A NULL book date reads back as an empty string and leaves the default date
                    // on the object.
                    if (dReader["CM_BookDate"] != null && dReader["CM_BookDate"].ToString() != "")
                    {
                        objChqMaster.BookDate__CM_BookDate = DateTime.Parse(dReader["CM_BookDate"].ToString());
                    }

                    objChqMaster.BookName__CM_BookName = dReader["CM_BookName"].ToString();
                    objChqMaster.Complete__CM_Complete = int.Parse(dReader["CM_Complete"].ToString());
                    objChqMaster.Remarks__CM_Remarks = dReader["CM_Remarks"].ToString();
                    objChqMaster.Year__CM_Year = dReader["CM_Year"].ToString();

                    objChqList.Add(objChqMaster);
                }
                return objChqList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Deletes every rpt_cheque row whose Chq_MacId equals id. Set_rpt_cheque fills that column
        /// from the leaf's CD_MacId. Returns 1 on success and 0 on an error.
        /// </summary>
        public int Delete_rpt_invoice(long id)
        {
            try
            {
            cn = objCmp.ConnectForReader(0);   
            MySqlCommand cmd;
            cmd = new MySqlCommand("delete from rpt_cheque where Chq_MacId=" + id , cn);
            cmd.ExecuteNonQuery();
            return 1;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns AD_CtPerson2 from the bank account's detail row, or an empty string when none
        /// matches. If several detail rows match, the last one read wins; an error returns null.
        /// </summary>
        public string ReadReportName(long BankId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string SqlString;
                string PrintName = "";
                SqlString = "select * from  account_detail AD ,account_master AM where AM.AM_AccId=AD.AD_AccId and AM.AM_AccID='" + BankId + "'";
                MySqlCommand cmd = new MySqlCommand(SqlString, cn);
                MySqlDataReader dReader = cmd.ExecuteReader();
                while (dReader.Read())
                {
                    PrintName =dReader["AD_CtPerson2"].ToString();
                }
                dReader.Close();
                return PrintName;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        
        /// <summary>
        /// Fills a leaf from an existing payment voucher Id and links that voucher back to the
        /// leaf. Returns the leaf's CD_Id, or 0 when no leaf carries the voucher or on an error.
        /// SaveFlag is not read.
        /// </summary>
        public int SaveChequePrint(Cheque_Details objChqDetail, string SaveFlag, long Id)
        {

            try
            {
                string SqlString = "";
                int voucherId=0;
                int chqno =0;
                cn = objCmp.ConnectForReader(0);

                // The amount is written with the invariant culture and the date as yyyy-MM-dd. The
                // status is copied from the object as it is.
                SqlString = "Update z_cheque_details set CD_VoucherId = " + Id + " ,CD_PayToId =" + objChqDetail.PayToId__CD_PayToId + ",CD_PayToName =@PayToName,CD_Amount=" + objChqDetail.Amount__CD_Amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",CD_AmountInWords =@AmountInWords ,CD_Date ='" + objChqDetail.Date__CD_Date.ToString("yyyy-MM-dd") + "',CD_Cancelled = '" + objChqDetail.Cancelled__CD_Cancelled + "' " ;
                SqlString = SqlString + " ,CD_AcPayee = @AcPayee ";
                // The leaf is matched by book number and cheque number, not by CD_Id, so every
                // leaf with that pair is updated, in whatever bank or year.
                SqlString = SqlString + " where CD_BookNo = @BookNo and CD_ChequeNo = " + objChqDetail.ChequeNo__CD_ChequeNo + "";
                MySqlCommand cmd = new MySqlCommand(SqlString, cn);
                cmd.Parameters.AddWithValue("@PayToName", objChqDetail.PayToName__CD_PayToName);
                cmd.Parameters.AddWithValue("@AmountInWords", objChqDetail.AmountInWords__CD_AmountInWords);
                cmd.Parameters.AddWithValue("@AcPayee", objChqDetail.AcPayee__CD_AcPayee);
                cmd.Parameters.AddWithValue("@BookNo", objChqDetail.BookNo__CD_BookNo);
                cmd.ExecuteNonQuery();

               
                cn = objCmp.ConnectForReader(1);
                // Reads back the leaf that now holds CD_VoucherId = Id, to learn its CD_Id and
                // cheque number. If several leaves hold it, the last one read wins.
                SqlString = "select * from  z_cheque_details where CD_VoucherId = " + Id + "";
                MySqlCommand MySqlComm = new MySqlCommand(SqlString, cn);
                MySqlDataReader dReader = MySqlComm.ExecuteReader();
                while (dReader.Read())
                {
                    voucherId = Convert.ToInt32(dReader["CD_Id"].ToString());
                    chqno = Convert.ToInt32(dReader["CD_ChequeNo"].ToString());
                }    
                dReader.Close(); 
                
                cn = objCmp.ConnectForReader(2);
                // Points the PYMT lines of voucher Id at the leaf, by book id in V_RefNo, type
                // 'CHQPYMT' and the cheque number in V_ChqNum. Savevouchers, ChangeStatus and
                // DeleteChequeDetails look vouchers up through these same fields.
                SqlString = "Update vouchers set V_RefNo = " + voucherId + ", V_RefType = 'CHQPYMT',V_ChqNum = " + chqno + "" + " where V_ID = " + Id + " and V_EntryType = 'PYMT'";
                MySqlCommand MySqlComm1 = new MySqlCommand(SqlString, cn); 
                MySqlComm1.ExecuteNonQuery();
                // Despite its name, voucherId holds the leaf's CD_Id, the book master id.
                return voucherId;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        
        
    }
}
