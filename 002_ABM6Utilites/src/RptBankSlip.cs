/*
 * Builds and reads the rows of the rpt_bankreceipt report table for a bank slip, and saves
 * receipts into u_reciept_master and u_reciept_transaction. Print takes a Reciept_Master and gives
 * it a machine-prefixed id from GetId and a plain sequence number from GetRecId. It then writes
 * one report row per receipt detail, plus blank padding rows up to 20, each row a fresh
 * RptBankSlip filled by Print_MasterData and Print_TransactionData and saved through AmiDataDL.
 * Read_Reciept goes the other way, loading report rows by number. The connection field cn is
 * shared: GetId and the read and delete methods set it, and the delete statement in Save relies on
 * GetId having set it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using ABM6_Account;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM6_Utilites
{
    /// <summary>
    /// Each instance stands for one row of rpt_bankreceipt: the constructor points the base AmiData
    /// at that table, and the header, tab and footer properties hold the row's values.
    /// </summary>
    public class RptBankSlip : AmiData
    {
        /// <summary>
        /// Shared connection, replaced by every method that connects (GetId, GetRecId, the delete
        /// and the read methods), so the delete in Save uses whatever connection GetId last opened.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Supplies connections through ConnectForReader and is handed on to every RptBankSlip this
        /// class creates.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Persists any AmiData object; used here for receipt headers, receipt details and report
        /// rows alike.
        /// </summary>
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Source of MacId, which tags report rows and forms the prefix of the ids built by GetId.
        /// </summary>
        ABM6_Global oGlobal;

        //public Header
        #region "Public Properties for Header"
        long dl;
        /// <summary>
        /// Header values: Print_MasterData copies the same receipt header into every report row, so
        /// these repeat on each of the 20 or more rows of one slip.
        /// </summary>
        public long Id__R_No
        {
            get { return dl; }
            set { dl = value; }
        }
        long dm;
        public long MacId__R_MacId
        {
            get { return dm; }
            set { dm = value; }
        }
        string dn;
        public string AccName__R_AccName
        {
            get { return dn; }
            set { dn = value; }
        }
        string dp;
        public string BankName__R_BankName
        {
            get { return dp; }
            set { dp = value; }
        }
        string dq;
        public string BankAccNo__R_BankAccNo
        {
            get { return dq; }
            set { dq = value; }
        }
        DateTime dr;
        public DateTime Date__R_Date
        {
            get { return dr; }
            set { dr = value; }
        }
        string ds;
        public string PnNo__R_PhNo
        {
            get { return ds; }
            set { ds = value; }
        }
        string du;
        public string BankAdd1__R_BankAdd1
        {
            get { return du; }
            set { du = value; }
        }
        string dv;
        public string BankAdd2__R_BankAdd2
        {
            get { return dv; }
            set { dv = value; }
        }
        string dw;
        public string BankAdd3__R_BankAdd3
        {
            get { return dw; }
            set { dw = value; }
        }
        
        #endregion

        //public Tab
        #region "Public Properties for Tab"
        long dx;
        /// <summary>
        /// Tab values describe one cheque line per row; padding rows written by Print fill only
        /// SrNo among these.
        /// </summary>
        public long SrNo__R_SrNo
        {
            get { return dx; }
            set { dx = value; }
        }
        long dy;
        public long CustId__R_CustId
        {
            get { return dy; }
            set { dy = value; }
        }
        string dz;
        public string Customer__R_Customer
        {
            get { return dz; }
            set { dz = value; }
        }
        string ea;
        public string DrawnOn__R_DrawnOn
        {
            get { return ea; }
            set { ea = value; }
        }
        string eb;
        public string Branch__R_Branch
        {
            get { return eb; }
            set { eb = value; }
        }
        string ec;
        public string ChqNO__R_ChqNo
        {
            get { return ec; }
            set { ec = value; }
        }
        DateTime ed;
        public DateTime ChqDate__R_ChqDate
        {
            get { return ed; }
            set { ed = value; }
        }
        double ee;
        public double Amt__R_Amt
        {
            get { return ee; }
            set { ee = value; }
        }
        string ef;
        public string Remarks__R_Remark
        {
            get { return ef; }
            set { ef = value; }
        }
        string eg;
        public string Extra__R_Extra
        {
            get { return eg; }
            set { eg = value; }
        }
        #endregion

        //public Footer

        string eh;
        /// <summary>
        /// Amount in words from the receipt header, set on every row by Print_MasterData.
        /// </summary>
        public string AmtToWords__R_AmtInWords
        {
            get { return eh; }
            set { eh = value; }
        }
        

        //public Constructors
        public RptBankSlip(Company ObjC,ABM6_Global OG)
	    {
            // The table name is set before AmiDataDL is created, so every save of this object goes
            // to rpt_bankreceipt.
            base.TableName="rpt_bankreceipt";
            objCmp=ObjC ;
            oGlobal=OG;
            ObjAmiDL=new AmiDataDL(ObjC,OG);
	    }

        //Save Main
        public int Save(Reciept_Master ObjRecpt, string SaveFlag)
        {
            // Only a new receipt is handled; any other flag skips all work and still returns 1.
            if (SaveFlag == "New")
            {
                string s = "";
                AmiData ObjAmi = new AmiData();
                int i;
                #region "Save Header"
               
                ObjRecpt.SaveFlag = "New";
                ObjRecpt.WhereCondition = "";
                // GetId must run before the delete below, because it is the call that opens cn,
                // which the delete command uses.
                ObjRecpt.Id__RM_Id = GetId();
                ObjAmi = ObjRecpt;
                i = ObjAmiDL.Save(ObjAmi);                
                #endregion

                #region "Delete existing transactions"
                // Clears any detail rows already stored under the new id, so the details inserted
                // below are the only ones with that RT_Id.
                s = "Delete from u_reciept_transaction where RT_Id=@Id";
                MySqlCommand cmd = new MySqlCommand(s, cn);
                cmd.Parameters.AddWithValue("@Id", ObjRecpt.Id__RM_Id);
                cmd.ExecuteNonQuery();
                #endregion

                for (int index = 0; index < ObjRecpt.RecieptDetail.Count; index++)
                {
                    // Each detail is tied to the header through RT_Id and flagged New before it is
                    // saved.
                    ObjRecpt.RecieptDetail[index].Id__RT_Id = ObjRecpt.Id__RM_Id;
                    ObjRecpt.RecieptDetail[index].SaveFlag = "New";
                    ObjAmi = ObjRecpt.RecieptDetail[index];
                    i = ObjAmiDL.Save(ObjAmi);                  
                }
            }
            // The results of the ObjAmiDL.Save calls are not checked; 1 is returned whatever they
            // were.
            return 1;

        }

        //Get Id
        public long GetId()
        {
            // Next number is max(RM_RecId) + 1, or 1 for an empty table; it stays 0 only if the
            // query returns no row at all.
            long val = 0;
            int Mid = oGlobal.MacId;
            cn = objCmp.ConnectForReader(0);

            MySqlCommand cmd = new MySqlCommand("select max(RM_RecId) from u_reciept_master", cn);
            MySqlDataReader dr1 = cmd.ExecuteReader();
            if (dr1.HasRows != false)
            {
                dr1.Read();
                // MAX over an empty table gives one row holding NULL, which is the case that
                // starts numbering at 1.
                if (dr1.GetValue(0) is DBNull)
                {
                    val = 1;
                }
                else
                {
                    val = int.Parse(dr1.GetValue(0).ToString());
                    val = val + 1;
                }
            }
            dr1.Close();
            dr1.Close();
            long sMId;
            // The prefix is "10" followed by a one-digit MacId, or "1" followed by a longer one:
            // MacId 3 gives 103, MacId 25 gives 125.
            if (Mid < 10)
            {
                sMId = int.Parse("10" + Mid.ToString());
            }
            else
            {
                sMId = int.Parse("1" + Mid.ToString());
            }
            // Example: MacId 3 and a highest RM_RecId of 41 give 103 * 1000 + 42 = 103042, so the
            // last three digits carry the sequence number.
            val = sMId * 1000 + val;
            return val;
        }

        //Get RecId
        public long GetRecId()
        {
            // Same next-number rule as GetId but without the machine prefix, so after GetId
            // returns 103042 this returns 42 while the table is unchanged.
            cn = objCmp.ConnectForReader(0);
          
            int val = 0;
            MySqlCommand cmd = new MySqlCommand("select max(RM_RecId) from u_reciept_master", cn);
            MySqlDataReader dr1 = cmd.ExecuteReader();
            dr1.Read();

            // An empty table yields NULL here, so numbering starts at 1.
            if (dr1.GetValue(0) is DBNull)
            {
                val = 1;
            }
            else
            {
                val = int.Parse(dr1.GetValue(0).ToString());
                val = val + 1;
            }

            dr1.Close();
            return val;
        }

        //Delete
        public int Delete_Rpt_Bank_Receipt()
        {
            // Removes every report row written under this machine's MacId; any failure, including
            // a connection error, is reported as 0 instead of being thrown.
            try
            {
                cn = objCmp.ConnectForReader(0);
                int Mid = oGlobal.MacId;
                MySqlCommand cmd;
                cmd = new MySqlCommand("delete from rpt_bankreceipt where R_MacId=@MacId", cn);
                cmd.Parameters.AddWithValue("@MacId", Mid);
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }


        //Read
        public RptBankSlip Read_Reciept(long Id)
        {
            try
            {
                // Returns a new RptBankSlip filled from the rpt_bankreceipt rows whose R_No equals
                // Id, or null after a message box if anything fails.
                cn = objCmp.ConnectForReader(0);
                RptBankSlip ObjOrd_Pckg = new RptBankSlip(this.objCmp,oGlobal);
                string str;
                str = "Select * from rpt_bankreceipt where R_No=@Id";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr21 = cmd.ExecuteReader();
                // Every matching row overwrites the same object, so when several rows share the
                // number (as Print writes them) the last row read is what comes back; with no rows
                // the object keeps its default values.
                while (dr21.Read() != false)
                {
                    #region "Assign header Properties"
                    
                    ObjOrd_Pckg.MacId__R_MacId = long.Parse(dr21["R_MacId"].ToString());
                    ObjOrd_Pckg.AccName__R_AccName = dr21["R_AccName"].ToString();
                    ObjOrd_Pckg.BankName__R_BankName = dr21["R_BankName"].ToString();
                    ObjOrd_Pckg.BankAccNo__R_BankAccNo = dr21["R_BankAccNo"].ToString();
                    // An empty date leaves the property at the DateTime default instead of failing
                    // in DateTime.Parse.
                    if (dr21["R_Date"] != null && dr21["R_Date"].ToString() != "")
                    {
                        ObjOrd_Pckg.Date__R_Date = DateTime.Parse(dr21["R_Date"].ToString());
                    }

                    #region "Bank Details"
                    ObjOrd_Pckg.PnNo__R_PhNo = dr21["R_PhNo"].ToString();
                    ObjOrd_Pckg.BankAdd1__R_BankAdd1 = dr21["R_BankAdd1"].ToString();
                    ObjOrd_Pckg.BankAdd2__R_BankAdd2 = dr21["R_BankAdd2"].ToString();
                    ObjOrd_Pckg.BankAdd3__R_BankAdd3 = dr21["R_BankAdd3"].ToString();
                    #endregion
                    #endregion

                    #region "Assign transaction Properties"
                    // long.Parse throws on an empty R_CustId, as double.Parse does on an empty
                    // R_Amt, which ends the whole read in the catch block with a null result.
                    ObjOrd_Pckg.CustId__R_CustId = long.Parse(dr21["R_CustId"].ToString());
                    ObjOrd_Pckg.Customer__R_Customer = dr21["R_Customer"].ToString();
                    ObjOrd_Pckg.DrawnOn__R_DrawnOn = dr21["R_DrawnOn"].ToString();
                    ObjOrd_Pckg.Branch__R_Branch = dr21["R_Branch"].ToString();
                    ObjOrd_Pckg.ChqNO__R_ChqNo = dr21["R_ChqNo"].ToString();
                    if (dr21["R_ChqDate"] != null && dr21["R_ChqDate"].ToString() != "")
                    {
                        ObjOrd_Pckg.ChqDate__R_ChqDate = DateTime.Parse(dr21["R_ChqDate"].ToString());
                    }
                    ObjOrd_Pckg.Amt__R_Amt = double.Parse(dr21["R_Amt"].ToString());
                    ObjOrd_Pckg.Remarks__R_Remark = dr21["R_Remark"].ToString();
                    ObjOrd_Pckg.Extra__R_Extra = dr21["R_Extra"].ToString();

                    long LId = Convert.ToInt64(Id);

                    // Called once per row read, while dr21 is still open.
                    Read_Transaction_PrintData(ref ObjOrd_Pckg, LId);
                    #endregion
                }
                dr21.Close();
                return ObjOrd_Pckg;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Err ~ ReadOrder : Source=" + e.Source + "error msg=" + e.Message);
                return null ;
            }
        }

        //Read transaction_Print Data
        public void Read_Transaction_PrintData(ref RptBankSlip ObjBankSlip, long Id)
        {
            try
            {
                // Asks for connection index 1 while the reader in Read_Reciept, opened on index 0,
                // is still open; a MySqlConnection serves only one open reader at a time.
                cn = objCmp.ConnectForReader(1);

                string str = "Select * From u_reciept_transaction where RT_Id=@Id ";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read() != false)
                {
                    // Each row is parsed into a fresh Reciept_Transaction; RT_Currency and
                    // RT_CurrencyQty must hold whole numbers, or long.Parse throws and the catch
                    // below takes over.
                    Reciept_Transaction obj_Or2 = new Reciept_Transaction();
                    obj_Or2.Id__RT_Id = Convert.ToInt64(dr["RT_Id"].ToString());
                    obj_Or2.SrNo__RT_SrNo = Convert.ToInt32(dr["RT_SrNo"].ToString());
                    obj_Or2.DrawnOn__RT_DrawnOn = dr["RT_DrawnOn"].ToString();
                    obj_Or2.Branch__RT_BranchName = dr["RT_BranchName"].ToString();
                    obj_Or2.ChqNO__RT_ChqNo = dr["RT_ChqNo"].ToString();
                    if (dr["RT_ChqDate"] != null && dr["RT_ChqDate"].ToString() != "")
                    {
                        obj_Or2.ChqDate__RT_ChqDate = DateTime.Parse(dr["RT_ChqDate"].ToString());
                    }
                    obj_Or2.CustId__RT_CustId = long.Parse(dr["RT_CustId"].ToString());
                    obj_Or2.Customer__RT_CustName = dr["RT_CustName"].ToString();
                    obj_Or2.Amt__RT_Amt = double.Parse(dr["RT_Amt"].ToString());
                    obj_Or2.Remarks__RT_Remarks = dr["RT_Remarks"].ToString();
                    obj_Or2.Currency__RT_Currency=long.Parse(dr["RT_Currency"].ToString());
                    obj_Or2.CurrencyQty__RT_CurrencyQty=long.Parse(dr["RT_CurrencyQty"].ToString());
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed, so Read_Reciept carries on with its next row.
                MessageBox.Show("Err ~ Read_Transaction_PrintData " + ex.Message);
            }
        }

        //Print
        public int Print(Reciept_Master ObjRecpt)
        {
            try
            {
                AmiData ObjAmi = new AmiData();
                RptBankSlip ObjPBookData = new RptBankSlip(this.objCmp, oGlobal);
                int i,iResult=0;
                #region "Save Header"
                // Id and RecId both come from the same max(RM_RecId), so Id is RecId with the
                // machine prefix in front; nothing is written to u_reciept_master here.
                ObjRecpt.Id__RM_Id =System.Convert.ToInt64(GetId());
                ObjRecpt.RecId__RM_RecId = GetRecId();
                ObjRecpt.MacId__RM_MacId = oGlobal.MacId;
                
                #endregion

                #region "Save Transaction"

                // The slip has 20 lines; rows past the receipt details are filled with blank lines
                // by the second loop.
                int iTotalRow = 20;
                for (i = 0; i < ObjRecpt.RecieptDetail.Count;i++)
                {
                    // A fresh object for each row, so no values carry over from the previous row.
                    ObjPBookData = new RptBankSlip(this.objCmp, oGlobal);   

                    Print_MasterData(ref ObjPBookData, ref ObjRecpt);

                    Print_TransactionData(ref ObjPBookData, ref ObjRecpt, i);
                    
                    ObjPBookData.SaveFlag = "New";
                    ObjAmi = ObjPBookData;
                    iResult = ObjAmiDL.Save(ObjAmi);
                }

                // Padding starts where the detail loop stopped: with 3 details, j runs from 3 to
                // 19 and writes SrNo 4 to 20; with 20 or more details nothing is added.
                for (int j = i; j < iTotalRow; j++)
                {
                    ObjPBookData = new RptBankSlip(this.objCmp, oGlobal);

                    Print_MasterData(ref ObjPBookData, ref ObjRecpt);

                    // Padding rows hold only the header data and their line number.
                    ObjPBookData.SrNo__R_SrNo = j + 1;

                    ObjPBookData.SaveFlag = "New";
                    ObjAmi = ObjPBookData;
                    iResult = ObjAmiDL.Save(ObjAmi);
                }
                #endregion

                // Save results are not checked; an exception shows a message box and returns 0,
                // and rows saved before it stay in the table.
                return 1;
            }
            catch (Exception xe)
            {
                System.Windows.Forms.MessageBox.Show("Err ~ Save_Print " + xe.Message);
                return 0;
            }

        }

        //Print Master Data
        public void Print_MasterData(ref RptBankSlip objIP, ref Reciept_Master ObjBnkSlip)
        {
            try
            {
                Account objAc = new Account();

                // Copies the receipt header onto one report row; the bank address fields are not
                // set here. Any exception, such as a null phone number reaching ToString, is
                // swallowed without a message, and the fields set before it stay in place.
                objIP.Id__R_No = ObjBnkSlip.Id__RM_Id;
                objIP.MacId__R_MacId = ObjBnkSlip.MacId__RM_MacId;
                objIP.AccName__R_AccName = ObjBnkSlip.AccName__RM_AccoutName;
                objIP.BankName__R_BankName = ObjBnkSlip.BankName__RM_BankName;
                objIP.BankAccNo__R_BankAccNo = ObjBnkSlip.BankAccNo__RM_BankAccNo;
                objIP.Date__R_Date = ObjBnkSlip.Date__RM_Date;
                objIP.BankAccNo__R_BankAccNo = ObjBnkSlip.BankAccNo__RM_BankAccNo;

                objIP.AmtToWords__R_AmtInWords = ObjBnkSlip.AmtInWord__RM_AmtInWords;

                objIP.PnNo__R_PhNo = ObjBnkSlip.PnNo__RM_PhNo.ToString();
            }
            catch (Exception)
            {
            }
        }

        //Print Transaction Data
        public void Print_TransactionData(ref RptBankSlip objIP, ref Reciept_Master ObjBankSlip, int i)
        {
            try
            {
                // Copies detail i onto the row, leaving SrNo and Extra untouched; an index outside
                // RecieptDetail is shown in a message box, and the row keeps only its header data.
                objIP.CustId__R_CustId = ObjBankSlip.RecieptDetail[i].CustId__RT_CustId;
                objIP.Customer__R_Customer = ObjBankSlip.RecieptDetail[i].Customer__RT_CustName;
                objIP.DrawnOn__R_DrawnOn = ObjBankSlip.RecieptDetail[i].DrawnOn__RT_DrawnOn;
                objIP.Branch__R_Branch = ObjBankSlip.RecieptDetail[i].Branch__RT_BranchName;
                objIP.ChqNO__R_ChqNo = ObjBankSlip.RecieptDetail[i].ChqNO__RT_ChqNo ;
                objIP.ChqDate__R_ChqDate = ObjBankSlip.RecieptDetail[i].ChqDate__RT_ChqDate;
                objIP.Amt__R_Amt = ObjBankSlip.RecieptDetail[i].Amt__RT_Amt;
                objIP.Remarks__R_Remark = ObjBankSlip.RecieptDetail[i].Remarks__RT_Remarks;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ Print_TransactionData " + ex.Message);
            }
        }

        /// <summary>
        /// Copies each given row into a fresh RptBankSlip built from this instance's company and
        /// global objects, then saves it; an empty list writes nothing, and the save results are
        /// not checked.
        /// </summary>
        public void SaveToRptBankReceipt(List<RptBankSlip> LstBankSlip)
        {
            RptBankSlip ObjR;
            AmiData objAmi;
            int iSave;
            for (int i = 0; i < LstBankSlip.Count; i++)
            {
                ObjR = new RptBankSlip(objCmp,oGlobal);

                ObjR.Id__R_No = LstBankSlip[i].Id__R_No;
                ObjR.MacId__R_MacId = LstBankSlip[i].MacId__R_MacId;
                ObjR.AccName__R_AccName = LstBankSlip[i].AccName__R_AccName;
                ObjR.BankName__R_BankName = LstBankSlip[i].BankName__R_BankName;
                ObjR.BankAccNo__R_BankAccNo = LstBankSlip[i].BankAccNo__R_BankAccNo;
                ObjR.Date__R_Date = LstBankSlip[i].Date__R_Date;
                ObjR.PnNo__R_PhNo = LstBankSlip[i].PnNo__R_PhNo;
                ObjR.BankAdd1__R_BankAdd1 = LstBankSlip[i].BankAdd1__R_BankAdd1;
                ObjR.BankAdd2__R_BankAdd2 = LstBankSlip[i].BankAdd2__R_BankAdd2;
                ObjR.BankAdd3__R_BankAdd3 = LstBankSlip[i].BankAdd3__R_BankAdd3;
                ObjR.SrNo__R_SrNo = LstBankSlip[i].SrNo__R_SrNo;
                ObjR.CustId__R_CustId = LstBankSlip[i].CustId__R_CustId;
                ObjR.Customer__R_Customer = LstBankSlip[i].Customer__R_Customer;
                ObjR.DrawnOn__R_DrawnOn = LstBankSlip[i].DrawnOn__R_DrawnOn;
                ObjR.Branch__R_Branch = LstBankSlip[i].Branch__R_Branch;
                ObjR.ChqNO__R_ChqNo = LstBankSlip[i].ChqNO__R_ChqNo;
                ObjR.ChqDate__R_ChqDate = LstBankSlip[i].ChqDate__R_ChqDate;
                ObjR.Amt__R_Amt = LstBankSlip[i].Amt__R_Amt;
                ObjR.Remarks__R_Remark = LstBankSlip[i].Remarks__R_Remark;
                ObjR.Extra__R_Extra = LstBankSlip[i].Extra__R_Extra;
                ObjR.AmtToWords__R_AmtInWords = LstBankSlip[i].AmtToWords__R_AmtInWords;
                ObjR.SaveFlag = "New";

                objAmi = new AmiData();
                objAmi = ObjR;
                iSave = ObjAmiDL.Save(objAmi);
            }
        }
    }
}
