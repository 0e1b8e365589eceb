/*
 * Stores bank receipt slips, with a master row in u_reciept_master and cheque lines in
 * u_reciept_transaction, and posts each cheque line as a pair of vouchers. Save writes the master
 * through AmiDataDL, re-keys and writes each line, then calls Savevouchers. Savevouchers books a
 * debit to the slip's bank account and a credit to the line's customer, then stamps the voucher id
 * back on the line. Read, Read_Print and ReadTransaction rebuild slips from the tables.
 * Validate_Delete and Delete check and remove a slip with its vouchers and lines, and Print fills
 * a report table keyed by machine. Each method that runs its own SQL first points the shared cn
 * field at a connection from Company, except Save's New branch, which uses whatever connection the
 * previous call left in cn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using ClassLibrary1;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;


    
    
    
namespace ABM6_Utilites.DateLayer
{
    public class RecieptMasterDL
    {
        /// <summary>
        /// Shared connection. It is reassigned by almost every method before its commands, so it
        /// always holds the connection of the latest call and never one owned by a single
        /// operation.
        /// </summary>
        private MySqlConnection cn;
        private Company objCmp;
        /// <summary>
        /// Generic saver. Master rows, cheque lines, voucher rows and print rows all go through its
        /// Save, with SaveFlag and WhereCondition on the object choosing insert or update.
        /// </summary>
        private AmiDataDL ObjAmiDL;
        private ABM6_Global oGlobal;
        /// <summary>
        /// Used only for voucher numbering: GetVchNo gives the running number and GetVoucherNumber
        /// formats it with the cheque date.
        /// </summary>
        private ReceiptDL ObjReceiptDL;
        /// <summary>
        /// Supplies the RecId and Id given to each pair of vouchers posted in Savevouchers.
        /// </summary>
        private VoucherDL oVDL; 
        //---------------------------------------------------------------------------
        //                          Constructor
        //---------------------------------------------------------------------------
        public RecieptMasterDL(Company ObjC, ABM6_Global OG)
        {
            // The three helpers are built on the same Company and ABM6_Global, so they work
            // against the same company data and machine id as this class.
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
            ObjReceiptDL = new ReceiptDL(ObjC, OG);
            oVDL = new VoucherDL(ObjC, OG);
        }
        //---------------------------------------------------------------------------
        //                           Save
        //--------------------------------------------------------------------------
        public Int64 Save(Reciept_Master ObjRecpt, String SaveFlag, Int64 IdR)
        {
            try
            {
                string str = "";
                Int64 AccId = 0,Id=0;
                double amt = 0;
                AmiData Obj = new AmiData();
                int I;
                // Only "New" and "Edit" do anything. Any other flag skips both branches and
                // returns 0 without writing.
                if (SaveFlag == "New")
                {
                    ObjRecpt.MacId__RM_MacId = oGlobal.MacId;
                    // GetRecId and GetId each read max(RM_RecId) separately, so the two values
                    // come from the same maximum only when no other save lands between the two
                    // queries.
                    ObjRecpt.RecId__RM_RecId = GetRecId();
                    ObjRecpt.SaveFlag = "New";
                    ObjRecpt.WhereCondition = "";
                    ObjRecpt.Id__RM_Id = GetId();
                    // The master is written first so that its new Id__RM_Id exists before the
                    // lines are keyed to it.
                    Obj = ObjRecpt;
                    I = ObjAmiDL.Save(Obj);
                    Id = ObjRecpt.Id__RM_Id;
                    for (int i = 0; i < ObjRecpt.RecieptDetail.Count; i++)
                    {
                        // This runs on the connection GetId left in cn on the first pass, and on
                        // the one Savevouchers opens on later passes. It clears any rows stored
                        // under the line's current RT_Id before the line is re-keyed to the new
                        // master id.
                        str = "Delete from u_reciept_transaction where RT_Id=" + ObjRecpt.RecieptDetail[i].Id__RT_Id;
                        MySqlCommand cmd = new MySqlCommand(str, cn);
                        cmd.ExecuteNonQuery();
                        // RT_Id is the master's id, not a line id. Every line of one slip shares
                        // it, and RT_SrNo tells them apart.
                        ObjRecpt.RecieptDetail[i].Id__RT_Id = Id;
                        ObjRecpt.RecieptDetail[i].SaveFlag = "New";
                        Obj = ObjRecpt.RecieptDetail[i];
                        I = ObjAmiDL.Save(Obj);
                        AccId = ObjRecpt.RecieptDetail[i].CustId__RT_CustId;
                        amt = ObjRecpt.RecieptDetail[i].Amt__RT_Amt;
                        // Each line gets its own voucher pair, so a slip with three cheques posts
                        // six voucher rows, all with RefNo set to the master id and RefType
                        // BANKRCPT.
                        this.Savevouchers(ObjRecpt, ObjRecpt.RecieptDetail[i], "New", AccId, amt);
                    }                    
                }
                if (SaveFlag == "Edit")
                {
                    ObjRecpt.SaveFlag = "Edit";
                    // The update is restricted by the IdR argument, not by the id held in
                    // ObjRecpt.
                    ObjRecpt.WhereCondition = " RM_Id=" + IdR;
                    Obj = ObjRecpt;
                    I = ObjAmiDL.Save(Obj);
                    Id = IdR;
                    cn = objCmp.ConnectForReader(0);
                    // Edit replaces the lines and vouchers wholesale. Every line and every
                    // BANKRCPT voucher for IdR is deleted, then each line in RecieptDetail is
                    // inserted fresh and posted again, so rows dropped in the form simply
                    // disappear.
                    str = "Delete from u_reciept_transaction where RT_Id=" + IdR;

                    MySqlCommand cmd = new MySqlCommand(str, cn);
                    cmd.ExecuteNonQuery();
                    str = "delete from vouchers where V_RefNo = " + IdR + "  and V_REfType  = 'BANKRCPT'";
                    cmd = new MySqlCommand(str, cn);
                    cmd.ExecuteNonQuery();
                    for (int i = 0; i < ObjRecpt.RecieptDetail.Count; i++)
                    {
                        // Lines are re-keyed to IdR and flagged New because their old rows were
                        // just deleted.
                        ObjRecpt.RecieptDetail[i].Id__RT_Id = IdR;
                        ObjRecpt.RecieptDetail[i].SaveFlag = "New";
                        Obj = ObjRecpt.RecieptDetail[i];
                        AccId = ObjRecpt.RecieptDetail[i].CustId__RT_CustId;
                        amt = ObjRecpt.RecieptDetail[i].Amt__RT_Amt;
                        I = ObjAmiDL.Save(Obj);
                        this.Savevouchers(ObjRecpt, ObjRecpt.RecieptDetail[i], "New", AccId, amt);
                    }
                }
                // On success this is the master id: the generated one for New, or IdR for Edit.
                return Id;
            }
            catch (Exception ex)
            {
                // Any failure, including one partway through the lines, is reported in a message
                // box. The method returns 0, and rows already written before the failure stay in
                // the tables.
                MessageBox.Show("Err ~ ReceiptMasterDL ~ Save" + ex.Message);
                return 0;
            }
        }
        //---------------------------------------------------------------------------
        //                           Save voucher
        //--------------------------------------------------------------------------
        public int Savevouchers(Reciept_Master ObjRecpt, Reciept_Transaction ObjRcptTran, String SaveFlag,Int64 AccId,double amt)
        {
            try
            {
                long RecID = 0,Id=0;
                int MacId = 0;
                // Only a "New" flag generates ids. With any other flag, Id, RecID and MacId stay 0
                // on both voucher rows and in the RT_VoucherId update. Save always passes "New".
                if (SaveFlag == "New")
                {
                    MacId = oGlobal.MacId;
                    // The same RecID and Id are used for both the debit and the credit row, so the
                    // pair forms one voucher.
                    RecID = oVDL.GetRecId(MacId, "RCPT");
                    Id = oVDL.GetId("G", Convert.ToInt32(RecID));
                }
                bool vnoflag = false;
                string VNoFormat = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");
                // Any day, month or year letter in the configured format makes the running number
                // depend on the cheque date. For example, format "MM00000" passes the cheque's
                // month and day to GetVchNo, while "00000" passes 0 and 0.
                if (VNoFormat.Contains("M") || VNoFormat.Contains("m") || VNoFormat.Contains("Y") || VNoFormat.Contains("y") || VNoFormat.Contains("D") || VNoFormat.Contains("d"))
                {
                    vnoflag = true;
                }
                int m = 0, d = 0;
                if (vnoflag == true)
                {
                    m = ObjRcptTran.ChqDate__RT_ChqDate.Month;
                    d = ObjRcptTran.ChqDate__RT_ChqDate.Day;
                }
                int VchNo = ObjReceiptDL.GetVchNo(m, d);
                // The voucher number is the "RC-" prefix plus the number formatted against the
                // cheque date, not the slip date. Both voucher rows carry the same number.
                string VoucherNo = "RC-" + ObjReceiptDL.GetVoucherNumber(VchNo, ObjRcptTran.ChqDate__RT_ChqDate);
                Voucher Obj = new Voucher();
                Obj.ID__V_Id = Id;
                Obj.MacId__V_MacId = MacId;
                Obj.RecordId__V_RecId = RecID;
                Obj.EntryType__V_EntryType = "RCPT";
                // Serial 1 is the debit side, against the slip's bank account, for the line
                // amount.
                Obj.SerialNumber__V_SrNo = 1;
                Obj.Year__V_Year = ObjRcptTran.CurrentYear;
                Obj.UserId__V_UserId = ObjRcptTran.UserId;
                // The voucher date is the slip's date, while cheque number, cheque date, drawn-on
                // and branch come from the line.
                Obj.VoucherDate__V_Date = ObjRecpt.Date__RM_Date;
                Obj.AccountId__V_AccId = ObjRecpt.BankId__RM_BankId;
                Obj.Amount__V_Amt = amt;
                Weldano.AmiGridView objAmigridView = new Weldano.AmiGridView();
                // The amount in words is set once from amt and stays the same on the credit row,
                // because the amount is not changed in between.
                Obj.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(Obj.Amount__V_Amt, "");
                Obj.AmountSign__V_Sign = "D";
                Obj.VoucherType__V_Type = "Receipt";
                Obj.VchNo__V_VchNo = VchNo;
                Obj.Prefix__V_Prefix = "RC";
                Obj.VoucherNo__V_VoucherNo = VoucherNo;
                // RefNo and RefType tie these vouchers to the slip. Save's Edit branch,
                // Validate_Delete and Delete all find them by RefNo equal to the slip id and
                // RefType BANKRCPT.
                Obj.RefNo__V_RefNo = ObjRecpt.Id__RM_Id.ToString();
                Obj.RefType__V_RefType = "BANKRCPT";
                Obj.Remarks__V_Remarks = ObjRcptTran.Remarks__RT_Remarks;
                Obj.ChqNo__V_ChqNo = ObjRcptTran.ChqNO__RT_ChqNo;
                Obj.ChqDate__V_ChqDate = ObjRcptTran.ChqDate__RT_ChqDate;
                Obj.DrawnOn__V_DrawnOn = ObjRcptTran.DrawnOn__RT_DrawnOn;
                Obj.Branch__V_Branch = ObjRcptTran.Branch__RT_BranchName;
                AmiData Ami = new AmiData();
                long id = 0;
                Ami = Obj;
                Ami.TableName = "vouchers";
                Ami.SaveFlag = "New";
                id = ObjAmiDL.Save(Ami);
                // After each row is stored, the opening and closing figures of the account just
                // posted are updated: first the bank here, then the customer below.
                ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(Obj.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                // The same Voucher object is reused for the credit row. Only the serial (9), the
                // account (the line's customer) and the sign (C) change, so the amount, numbers
                // and references match the debit row.
                Obj.SerialNumber__V_SrNo = 9;
                Obj.AccountId__V_AccId = AccId;
                Obj.AmountSign__V_Sign = "C";
                Ami = Obj;
                Ami.TableName = "vouchers";
                Ami.SaveFlag = "New";
                id = ObjAmiDL.Save(Ami);
                ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(Obj.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL); 
                // The line is located by slip id plus serial number, because RT_Id alone is shared
                // by every line of the slip.
                cn = objCmp.ConnectForReader(1);                
                // RT_VoucherId stores the voucher Id shared by both rows, linking the cheque line
                // to its posting.
                String str = "update u_reciept_transaction set RT_VoucherId = " + Id + " where RT_Id = " + ObjRcptTran.Id__RT_Id.ToString() + "  and " +
                    "RT_SrNo  = '" + ObjRcptTran.SrNo__RT_SrNo + "'";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.ExecuteNonQuery();
                // Returns 1 once both rows and the link are written. On any exception it shows a
                // message and returns 0, and Save ignores the result either way.
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ VoucherDL_Save : " + ex.Message);
                return 0;
            }
        }        
        //---------------------------------------------------------------------------
        //                          Read AccountNo
        //---------------------------------------------------------------------------
        public ABM6_Account.baseAccount ReadAccountNo(Int64 BankId)
        {
            try
            {
                // If no account matches, the object comes back with whatever defaults baseAccount
                // gives its details. On an error it is null instead.
                ABM6_Account.baseAccount Obj = new ABM6_Account.baseAccount();

                cn = objCmp.ConnectForReader(0);
                // The master-detail join is filtered on the bank's account id. If several detail
                // rows match, each one overwrites the fields, so the last row read wins.
                String str = "select * from  account_detail AD ,account_master AM where AM.AM_AccId=AD.AD_AccId and AM.AM_AccID='" + BankId + "'";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader Reader = cmd.ExecuteReader();
                while (Reader.Read())
                {
                    Obj.AccDetails.ContactPerson1__AD_CtPerson1 = Reader["AD_CtPerson1"].ToString();
                    Obj.AccDetails.Address1__AD_Address1 = Reader["AD_Address1"].ToString();
                    Obj.AccDetails.Address2__AD_Address2 = Reader["AD_Address2"].ToString();
                    Obj.AccDetails.Address3__AD_Address3 = Reader["AD_Address3"].ToString();
                    Obj.AccDetails.Phone01__AD_Phone_O1 = Reader["AD_Phone_O1"].ToString();
                }
                Reader.Close();
                return Obj;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ ReadAccountNo() : Source=" + ex.Source + "error msg=" + ex.Message);
                return null;
            }
        }        
        //---------------------------------------------------------------------------
        //                          Get Id
        //---------------------------------------------------------------------------
        public Int64 GetId()
        {
            Int64 Id = 0;
            int MacId = oGlobal.MacId;
            cn = objCmp.ConnectForReader(0);
            // The maximum is taken over all machines' slips, not just this machine's, so the
            // record part keeps rising across machines.
            MySqlCommand cmd = new MySqlCommand("select max(RM_RecId) from u_reciept_master", cn);
            MySqlDataReader Reader = cmd.ExecuteReader();
            if (Reader.HasRows)
            {
                Reader.Read();
                // An empty table makes MAX return NULL, and the first slip then gets record number
                // 1.
                if (Reader.GetValue(0) is DBNull)
                {
                    Id = 1;
                }
                else
                {
                    Id = int.Parse(Reader.GetValue(0).ToString());
                    Id++;
                }
            }
            Reader.Close();
            Reader.Close();
            long ConstId;
            if (MacId <= 9)
            {
                ConstId = int.Parse("10" + MacId.ToString());
            }
            else
            {
                ConstId = int.Parse("1" + MacId.ToString());
            }
            // The record part fits below the machine part only while it stays under 100000. A
            // larger value spills into the machine digits.
            Id = (ConstId * 100000) + Id;
            return Id; ;
        }
        //---------------------------------------------------------------------------
        //                          Get RecId
        //---------------------------------------------------------------------------
        public Int64 GetRecId()
        {
            cn = objCmp.ConnectForReader(0);
            int Id = 0;
            MySqlCommand cmd = new MySqlCommand("select max(RM_RecId) from u_reciept_master", cn);
            MySqlDataReader Reader = cmd.ExecuteReader();
            // An aggregate MAX query always returns one row, so Read is called without a HasRows
            // check.
            Reader.Read();
            if (Reader.GetValue(0) is DBNull)
            {
                Id = 1;
            }
            else
            {
                // The value is parsed as int, so a stored RM_RecId beyond the int range makes the
                // parse throw, and this method has no handler of its own.
                Id = int.Parse(Reader.GetValue(0).ToString());
                Id++;
            }
            Reader.Close();
            return Id;
        }
        //---------------------------------------------------------------------------
        //                          ReadAll
        //---------------------------------------------------------------------------
        public DataTable ReadAll(Int64 BankId, String FromDateString, String ToDateString)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                DataTable Dt = new DataTable();
                string strSQL = "";
                strSQL = strSQL + " Select * from u_reciept_master ";               
                // date() drops the time part of RM_Date, so a slip at any hour on the To date is
                // still included.
                strSQL = strSQL + "  where  date(RM_Date) BETWEEN (@FromDate) and (@ToDate)" + Environment.NewLine;
                if (BankId > 0)
                {
                    strSQL = strSQL + " and RM_BankId = " + BankId + " ";
                }
                MySqlDataAdapter da = new MySqlDataAdapter(strSQL, cn);
                // The dates are passed as parameters in whatever string form the caller gives, so
                // the caller must supply a form MySQL can compare with a date.
                da.SelectCommand.Parameters.AddWithValue("@FromDate", FromDateString);
                da.SelectCommand.Parameters.AddWithValue("@ToDate", ToDateString);
                da.Fill(Dt);

                return Dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ ReadAll() : Source=" + ex.Source + "error msg=" + ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        //                          Read
        //---------------------------------------------------------------------------
        public Reciept_Master Read(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Reciept_Master Obj = new Reciept_Master();
                string str = "Select * from u_reciept_master  where RM_Id=" + Id;
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader Reader = cmd.ExecuteReader();
                while (Reader.Read())
                {
                    Obj.Id__RM_Id = Int64.Parse(Reader["RM_Id"].ToString());
                    Obj.MacId__RM_MacId = Int64.Parse(Reader["RM_MacId"].ToString());
                    Obj.RecId__RM_RecId = Int64.Parse(Reader["RM_RecId"].ToString());
                    // RM_Date is parsed only when it has text, so an empty date leaves the
                    // object's default in place.
                    if (Reader["RM_Date"] != null && Reader["RM_Date"].ToString()!="")
                    {
                        Obj.Date__RM_Date = DateTime.Parse(Reader["RM_Date"].ToString());
                    }
                    Obj.BankAccNo__RM_BankAccNo = Reader["RM_BankAccNo"].ToString();
                    Obj.BankId__RM_BankId = Int64.Parse(Reader["RM_BankId"].ToString());
                    Obj.BankName__RM_BankName = Reader["RM_BankName"].ToString();
                    Obj.AccName__RM_AccoutName = Reader["RM_AccoutName"].ToString();
                    // The phone number is parsed as a number. A blank or non-numeric RM_PhNo
                    // throws, which the catch turns into a message and a null result.
                    Obj.PnNo__RM_PhNo = Int64.Parse(Reader["RM_PhNo"].ToString());
                    Obj.BankAdd1__RM_Add1 = Reader["RM_Add1"].ToString();
                    Obj.BankAdd2__RM_Add2 = Reader["RM_Add2"].ToString();
                    Obj.BankAdd3__RM_Add3 = Reader["RM_Add3"].ToString();
                    Obj.TotalAmt__RM_TotalAmt = double.Parse(Reader["RM_TotalAmt"].ToString());
                    Obj.AmtInWord__RM_AmtInWords = Reader["RM_AmtInWords"].ToString();
                    Obj.Remarks__RM_Remarks = Reader["RM_Remarks"].ToString();
                    Obj.DepositeType__RM_DepositeType = Reader["RM_DepositeType"].ToString();
                }
                Reader.Close();
                return Obj;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ Read() : Source=" + ex.Source + "error msg=" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same as Read, but after the master row it appends the slip's cheque lines, so the result
        /// can feed Print.
        /// </summary>
        public Reciept_Master Read_Print(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Reciept_Master Obj = new Reciept_Master();
                string str = "Select * from u_reciept_master  where RM_Id=" + Id;
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader Reader = cmd.ExecuteReader();
                while (Reader.Read())
                {
                    Obj.Id__RM_Id = Int64.Parse(Reader["RM_Id"].ToString());
                    Obj.MacId__RM_MacId = Int64.Parse(Reader["RM_MacId"].ToString());
                    Obj.RecId__RM_RecId = Int64.Parse(Reader["RM_RecId"].ToString());
                    if (Reader["RM_Date"] != null && Reader["RM_Date"].ToString()!="")
                    {
                        Obj.Date__RM_Date = DateTime.Parse(Reader["RM_Date"].ToString());
                    }
                    Obj.BankAccNo__RM_BankAccNo = Reader["RM_BankAccNo"].ToString();
                    Obj.BankId__RM_BankId = Int64.Parse(Reader["RM_BankId"].ToString());
                    Obj.BankName__RM_BankName = Reader["RM_BankName"].ToString();
                    Obj.AccName__RM_AccoutName = Reader["RM_AccoutName"].ToString();
                    Obj.PnNo__RM_PhNo = Int64.Parse(Reader["RM_PhNo"].ToString());
                    Obj.BankAdd1__RM_Add1 = Reader["RM_Add1"].ToString();
                    Obj.BankAdd2__RM_Add2 = Reader["RM_Add2"].ToString();
                    Obj.BankAdd3__RM_Add3 = Reader["RM_Add3"].ToString();
                    Obj.TotalAmt__RM_TotalAmt = double.Parse(Reader["RM_TotalAmt"].ToString());
                    Obj.AmtInWord__RM_AmtInWords = Reader["RM_AmtInWords"].ToString();
                    Obj.Remarks__RM_Remarks = Reader["RM_Remarks"].ToString();
                    Obj.DepositeType__RM_DepositeType = Reader["RM_DepositeType"].ToString();
                }
                Reader.Close();
                // ReadTransaction adds to the existing RecieptDetail list instead of replacing it.
                // Lines loaded earlier on the same object would be kept, and matching lines would
                // be added again.
                ReadTransaction(ref Obj, Id);
                return Obj;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ Read() : Source=" + ex.Source + "error msg=" + ex.Message);
                return null;
            }
        }
        //---------------------------------------------------------------------------
        //                          ReadTransaction
        //---------------------------------------------------------------------------
        public void ReadTransaction(ref Reciept_Master ObjReciept, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Reciept_Transaction> Lst = new List<Reciept_Transaction>();
                string str = "Select * from u_reciept_transaction where RT_Id=" + Id;
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader Reader = cmd.ExecuteReader();
                while (Reader.Read())
                {
                    Reciept_Transaction ObjRecT = new Reciept_Transaction();
                    ObjRecT.Id__RT_Id = Int64.Parse(Reader["RT_Id"].ToString());
                    ObjRecT.SrNo__RT_SrNo = Int64.Parse(Reader["RT_SrNo"].ToString());
                    ObjRecT.DrawnOn__RT_DrawnOn = Reader["RT_DrawnOn"].ToString();
                    ObjRecT.Branch__RT_BranchName = Reader["RT_BranchName"].ToString();
                    ObjRecT.ChqNO__RT_ChqNo = Reader["RT_ChqNo"].ToString();
                    // An empty cheque date leaves the line's default date. Savevouchers and
                    // voucher numbering later use that date as it stands.
                    if (Reader["RT_ChqDate"] != null && Reader["RT_ChqDate"].ToString() != "")
                    {
                        ObjRecT.ChqDate__RT_ChqDate = DateTime.Parse(Reader["RT_ChqDate"].ToString());
                    }
                    ObjRecT.CustId__RT_CustId = Int64.Parse(Reader["RT_CustId"].ToString());
                    ObjRecT.Customer__RT_CustName = Reader["RT_CustName"].ToString();
                    ObjRecT.Amt__RT_Amt = double.Parse(Reader["RT_Amt"].ToString());
                    ObjRecT.Remarks__RT_Remarks = Reader["RT_Remarks"].ToString();
                    ObjRecT.Currency__RT_Currency = Int64.Parse(Reader["RT_Currency"].ToString());
                    ObjRecT.CurrencyQty__RT_CurrencyQty = Int64.Parse(Reader["RT_CurrencyQty"].ToString());
                    ObjReciept.RecieptDetail.Add(ObjRecT);
                }
                Reader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ ReadAll() : Source=" + ex.Source + "error msg=" + ex.Message);
            }
        }
        //---------------------------------------------------------------------------
        //                         Validate for deleted
        //--------------------------------------------------------------------------
        public bool Validate_Delete(Int64 Id)
        {
            try
            {
                cn = this.objCmp.ConnectForReader(0);
                String cmdtext = "";
                // The subquery gathers the voucher ids of the slip's BANKRCPT postings. Both rows
                // of a pair share one V_Id, which is why distinct is used.
                cmdtext = "select count(*) from reference where R_Id in (select  distinct V_Id  from vouchers  where V_RefNo = " + Id + " and V_RefType = 'BANKRCPT' ) " +
                 " and R_Type = 'RCPT' ";
                MySqlCommand cmd = new MySqlCommand(cmdtext, cn);
                int refCnt = int.Parse(cmd.ExecuteScalar().ToString());
                if (refCnt > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ ChequeDL # Validate_DeleteChQNo() # Message :" + ex.Message);
                return false;
            }
        }

        //---------------------------------------------------------------------------
        //                          Delete
        //---------------------------------------------------------------------------
        public int Delete(Int64 Id)
        {
            cn = objCmp.ConnectForReader(0);
            string str = "Delete from u_reciept_master where RM_Id=" + Id;
            MySqlCommand cmd = new MySqlCommand(str, cn);
            cmd.ExecuteNonQuery();
            // Unlike Savevouchers, this does not update the accounts' opening and closing figures
            // after removing the vouchers.
            str = "Delete from vouchers where V_RefNo=" + Id + " and V_RefType='BANKRCPT'";
            cmd = new MySqlCommand(str, cn);
            cmd.ExecuteNonQuery();
            // The cheque lines go with their slip: a later slip that gets the same id starts empty.
            cmd = new MySqlCommand("Delete from u_reciept_transaction where RT_Id=@Id", cn);
            cmd.Parameters.AddWithValue("@Id", Id);
            cmd.ExecuteNonQuery();
            return 1;
        }
        //---------------------------------------------------------------------------
        //                          Delete Rpt_invoice
        //---------------------------------------------------------------------------
        public int Delete_rpt_invoice(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int MacId = oGlobal.MacId;
                MySqlCommand cmd = new MySqlCommand("delete from rpt_bankreceipt where R_MacId=" + MacId + "", cn);
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception)
            {
                MessageBox.Show("Err ~ Delete_Rpt_Bank_Slip");
                return 0;
            }
        }
        //---------------------------------------------------------------------------
        //                          Save Print
        //---------------------------------------------------------------------------
        public int Print(Reciept_Master ObjReciept)
        {
            try
            {
                AmiData Obj = new AmiData();
                RptBankSlip objIP = new RptBankSlip(objCmp, oGlobal);
                int I = 0;
                for (int i = 0; i < ObjReciept.RecieptDetail.Count; i++)
                {
                    // A fresh RptBankSlip is built for each line so that no field from the
                    // previous line is carried into the next row.
                    objIP = new RptBankSlip(objCmp, oGlobal);                    
                    Print_MasterData(ref objIP, ref ObjReciept);
                    Print_TransactionData(ref objIP, ref ObjReciept, i);
                    objIP.SaveFlag = "New";
                    Obj = objIP;
                    I = ObjAmiDL.Save(Obj);
                }
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ Save_Print " + ex.Message);
                return 0;
            }
        }
        //---------------------------------------------------------------------------
        //                          Print Transaction Data
        //---------------------------------------------------------------------------
        public void Print_TransactionData(ref RptBankSlip objIP, ref Reciept_Master ObjRcpt,int i)
        {
            // Copies line i's serial, customer and cheque fields onto the print row. An index
            // outside RecieptDetail is caught and only shown in a message, so the row is then
            // saved without line data.
            try
            {   
                objIP.SrNo__R_SrNo =  ObjRcpt.RecieptDetail[i].SrNo__RT_SrNo;
                objIP.CustId__R_CustId = ObjRcpt.RecieptDetail[i].CustId__RT_CustId;
                objIP.Customer__R_Customer = ObjRcpt.RecieptDetail[i].Customer__RT_CustName;
                objIP.DrawnOn__R_DrawnOn = ObjRcpt.RecieptDetail[i].DrawnOn__RT_DrawnOn;
                objIP.Branch__R_Branch = ObjRcpt.RecieptDetail[i].Branch__RT_BranchName;
                objIP.ChqNO__R_ChqNo =  ObjRcpt.RecieptDetail[i].ChqNO__RT_ChqNo;
                objIP.ChqDate__R_ChqDate = ObjRcpt.RecieptDetail[i].ChqDate__RT_ChqDate;          
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ Print_TransactionData " + ex.Message);
            }
        }
        //---------------------------------------------------------------------------
        //                          Print Master Data
        //---------------------------------------------------------------------------
        public void Print_MasterData(ref RptBankSlip objIP, ref Reciept_Master ObjRcpt)
        {
            // Copies the slip's header onto the print row. The machine id comes from the current
            // session instead of the stored slip, so the rows match what Delete_rpt_invoice clears
            // for this machine.
            try
            {
                objIP.Id__R_No = ObjRcpt.Id__RM_Id;
                objIP.MacId__R_MacId = oGlobal.MacId;                
                objIP.AccName__R_AccName = ObjRcpt.AccName__RM_AccoutName;
                objIP.BankName__R_BankName = ObjRcpt.BankName__RM_BankName;
                objIP.BankAccNo__R_BankAccNo = ObjRcpt.BankAccNo__RM_BankAccNo;
                objIP.Date__R_Date = ObjRcpt.Date__RM_Date;
                objIP.PnNo__R_PhNo = ObjRcpt.PnNo__RM_PhNo.ToString();
                objIP.BankAdd1__R_BankAdd1 = ObjRcpt.BankAdd1__RM_Add1;
                objIP.BankAdd2__R_BankAdd2 = ObjRcpt.BankAdd2__RM_Add2;
                objIP.BankAdd3__R_BankAdd3 = ObjRcpt.BankAdd3__RM_Add3;
                // The amount on each print row is the slip total, not the line amount. For a slip
                // of 100 and 250, both rows carry 350.
                objIP.Amt__R_Amt = ObjRcpt.TotalAmt__RM_TotalAmt;
                Weldano.AmiGridView objAmigridView = new Weldano.AmiGridView();
                string amttowords=  AmiGridView.CurrencyToWord(objIP.Amt__R_Amt, "");
                // " only /-" is appended to the words here but not to the words stored on the
                // vouchers.
                objIP.AmtToWords__R_AmtInWords = amttowords + " only /-";
                objIP.Remarks__R_Remark = ObjRcpt.Remarks__RM_Remarks;
            }
            catch
            {
                MessageBox.Show("Print_MasterData");
            }
        }

        /// <summary>
        /// Lists the accounts in the customer group configured in ABM6_Global that are of type 'A',
        /// not flagged 'T' for deletion, and marked as main party. Each one holds only its id, code
        /// and name. On error it returns null.
        /// </summary>
        public List<Customer> ReadCustomerGroup()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Customer> Lst = new List<Customer>();
                String str = "select * from account_master M,account_detail D where M.AM_AccId=D.AD_AccId and AM_AccType='A' and AM_DeleteFlag != 'T' and AM_GrpNo=" + oGlobal.GrpCustomer + " and AD_MainParty='Y'";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader Reader = cmd.ExecuteReader();
                while (Reader.Read())
                {
                    Customer ObjCustomer = new Customer(oGlobal.GrpCustomer);
                    // The account id is converted to int, so an AM_AccId beyond the int range ends
                    // the read in the catch.
                    ObjCustomer.Id__AM_AccId = Convert.ToInt32(Reader["AM_AccId"].ToString());
                    ObjCustomer.Code__AM_AccCode = Reader["AM_AccCode"].ToString();
                    ObjCustomer.Name__AM_AccName = Reader["AM_AccName"].ToString();
                    Lst.Add(ObjCustomer);
                }
                Reader.Close();
                return Lst;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Err ~ RecieptMaster_ReadCustomerGroup : " + ex.Message);
                return null;
            }
        }
    }
}
