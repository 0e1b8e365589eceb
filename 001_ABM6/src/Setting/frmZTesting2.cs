/*
 * Copies account records from a Jet (Access) database file in the ABM5_DataTransfer folder under
 * the application directory into the MySQL account tables, after a Yes/No prompt in each method.
 * AccTransfer removes the target group's accounts of flag 'A' and rebuilds a master row and a
 * detail row for every source account. AccTransfer1, AccOpeningTransfer and AccDiscTransfer run
 * UPDATE statements only, patching the rate list, opening balance and discount of accounts that
 * already exist, so they change nothing until those rows have been created. Each method refills
 * the form's shared fields AccessDBName, strName, ConnectionString1 and cn1 before use, and
 * derives the Access table names from the typed file name.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using LorraTor;
using System.Data.OleDb;
using ABM6_Account;
using MySql.Data.MySqlClient;
using System.IO;
using System.Linq;

namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
        #region Account Transfer

        /// <summary>
        /// Loads every joined master/detail row of the chosen source group into a DataTable, clears
        /// the target data, then saves one Account and one AccountDetail per row through
        /// ObjAmiDL.Save. Any exception stops the loop and leaves earlier deletes and saves in
        /// place.
        /// </summary>
        public void AccTransfer()
        {
            // Declared outside the try so the catch can report the last account text read and how
            // many rows were saved.
            string Str_Name="";
            int Count=0;
            try
            {
                // Only Yes runs the transfer; a YesNo box returns nothing else that this switch
                // needs to handle.
                switch (MessageBox.Show("Are You sure Want transfer Account ", "Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                         
                         // The same start message is written again at the end, so a log showing it
                         // only once means the run failed part way.
                         string LogMsg = "frmZTesting ~ btnAccTransfer_Click() ~ Start.";
                         Program.oGlobal.objLog.WriteLog(LogMsg);
                        // AbmId selects the rows in the Access file and MDKID is the MySQL group
                        // every new master goes into. If either combo has no selection, reading
                        // Value throws and the catch reports it.
                        long AbmId = ((Weldano.AmisysItem)cmbEvraraAbm5Acc.SelectedItem).Value;
                        long MDKID = ((Weldano.AmisysItem)cmbEvraraAbm6Acc.SelectedItem).Value;
                         
                         cn = objCmp.ConnectForReader(0);
                     
                        // File Path
                        AccessDBName = txtAccessDbNameNew.Text;
                        // Example: a file name "XYZ15.mdb" has its dot at index 5, so Substring(3,
                        // 2) gives "15" and the tables become Acc_master15 and Acc_Details15. A
                        // name with no dot, or with its dot before index 3, makes Substring throw.
                        strName = AccessDBName.ToString();
                        int index = strName.IndexOf(".");
                        strName = strName.Substring(3, index - 3);
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;
                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();
                        // File Path // Table Name    
                        string Table_M = "Acc_master" + strName;
                        string Table_D = "Acc_Details" + strName;
                        string Qry_Acc = " select * from (";
                                               // Joins master and detail on the account id and
                                               // keeps only rows of group AbmId flagged 'L' with a
                                               // positive id, ordered by id so saves follow the
                                               // source order.
                                               Qry_Acc += "select * from "+Table_M+" M,"+Table_D+" D where M.AM_AccId = D.AD_AccId and M.AM_GrpNo="+AbmId+" and  M.AM_GrpFlag = 'L'  and M.Am_AccID > 0  Order By M.Am_AccID";
                        Qry_Acc += " ) A  ";
                        // The left join keeps accounts with no state match. Their SM_ columns are
                        // then DBNull, read as empty strings, and the state fields below stay as
                        // copied from the detail row. Appending & '' makes SM_Code text so it can
                        // be compared with AD_Extra14.
                        Qry_Acc += " left join (select * from G_State_Master ) B on A.AD_Extra14= B.SM_Code & '' ";

                        OleDbDataAdapter da_ACC = new OleDbDataAdapter(Qry_Acc, cn1);
                        DataTable Dt_ACC = new DataTable();
                        // All source rows are read before any delete, so a failing Access query
                        // leaves the MySQL tables untouched.
                        da_ACC.Fill(Dt_ACC);
                        // Removes every row of account_balance, not only rows of the target group.
                        var cmd = new MySqlCommand("Delete from  account_balance", cn);
                        cmd.ExecuteNonQuery();

                        // Details go first because their subquery looks up ids in account_master.
                        // Deleting masters first would leave those details unmatched.
                        cmd = new MySqlCommand("Delete from  account_detail where AD_AccId in (select Am_AccID from account_master where AM_Flag = 'A' and Am_GrpNo = "+MDKID+")", cn);
                        cmd.ExecuteNonQuery();
                        cmd = new MySqlCommand("Delete from account_master where  AM_Flag = 'A' and Am_GrpNo = " + MDKID + "", cn);
                        cmd.ExecuteNonQuery();
                        int RECCNT = 0;
                        for (int i = 0; i < Dt_ACC.Rows.Count; i++)
                        {

                            Account objAcc = new Account();
                            AccountDetail objRef = new AccountDetail();
                            // RecID is the source id. GetId turns it into the MySQL id, and RecID
                            // itself is kept in the master as AM_RecId, which AccOpeningTransfer
                            // later matches on.
                            long RecID = System.Convert.ToInt64(Dt_ACC.Rows[i]["AM_AccId"].ToString());
                            long recordID = Program.ObjAccountDL.GetId("A", RecID, "", Program.oGlobal.MacId);

                            objAcc.EntryDate__AM_EntryDate = System.DateTime.UtcNow;
                            objAcc.ModifiedDate__AM_ModifiedDate = System.DateTime.UtcNow;
                            objAcc.Id__AM_AccId = recordID;
                            objAcc.MacId__AM_MacId = (long)Program.oGlobal.MacId;
                            objAcc.recordId__AM_RecId = RecID;
                            Str_Name = MyString.txtTb(Dt_ACC.Rows[i]["AM_AccName"].ToString());
                            objAcc.Name__AM_AccName = Str_Name.ToString(); 
                            // Str_Name now holds the alias, so an error message after this point
                            // shows the alias, not the account name. The alias fills both the code
                            // and the display name.
                            Str_Name = MyString.txtTb(Dt_ACC.Rows[i]["AM_Alias"].ToString());
                            objAcc.Code__AM_AccCode = Str_Name.ToString();
                            objAcc.DisplayName__AM_AccAlias = Str_Name.ToString();
                            objAcc.Year__AM_Year = Program.CurrentYear;
                            objAcc.UserId__AM_UserId = (long)Program.UserId;
                            // Up to three name checks run. Example with name "Stores" and alias
                            // "ST": the first hit gives "Stores.", "ST." and display "Stores..".
                            // The second gives "Stores..", "ST.." and "Stores...". The third gives
                            // "Stores...", "ST..." and "Stores....", and no fourth check is made.
                            bool IsDuplicate = Program.ObjAccountDL.IsDuplicate_CustomerName(objAcc.Name__AM_AccName, MDKID, (long)Convert.ToInt32(recordID));
                            if (IsDuplicate)
                            {
                                objAcc.Name__AM_AccName = objAcc.Name__AM_AccName + ".";
                                objAcc.Code__AM_AccCode= objAcc.Code__AM_AccCode + ".";
                                objAcc.DisplayName__AM_AccAlias = objAcc.Name__AM_AccName + ".";
                                bool IsDuplicate1 = Program.ObjAccountDL.IsDuplicate_CustomerName(objAcc.Name__AM_AccName, MDKID, (long)Convert.ToInt32(recordID));
                                if (IsDuplicate1)
                                {
                                    objAcc.Name__AM_AccName = objAcc.Name__AM_AccName + ".";
                                    objAcc.Code__AM_AccCode = objAcc.Code__AM_AccCode + ".";
                                    objAcc.DisplayName__AM_AccAlias = objAcc.Name__AM_AccName + ".";
                                    bool IsDuplicate2 = Program.ObjAccountDL.IsDuplicate_CustomerName(objAcc.Name__AM_AccName, MDKID, (long)Convert.ToInt32(recordID));
                                    if (IsDuplicate2)
                                    {
                                        objAcc.Name__AM_AccName = objAcc.Name__AM_AccName + ".";
                                        objAcc.Code__AM_AccCode = objAcc.Code__AM_AccCode + ".";
                                        objAcc.DisplayName__AM_AccAlias = objAcc.Name__AM_AccName + ".";
                                    }
                                }
                            }
                            objAcc.Year__AM_Year = Program.CurrentYear;
                            objAcc.AccType__AM_AccType = Dt_ACC.Rows[i]["AM_AccType"].ToString();
                            // A DBNull cell turns into an empty string, so the empty-string test
                            // is what skips a missing balance. The opening value then stays at
                            // whatever the new Account holds.
                            if(Dt_ACC.Rows[i]["AM_OpeningBal"]!=null && Dt_ACC.Rows[i]["AM_OpeningBal"].ToString()!="")
                            {
                                objAcc.Opening__AM_Opening = System.Convert.ToDouble(Dt_ACC.Rows[i]["AM_OpeningBal"].ToString());
                            }
                            objAcc.OpeningSign__AM_OpeningSign = Dt_ACC.Rows[i]["AM_OpeningBalSign"].ToString();
                            objAcc.GroupNo__AM_GrpNo =MDKID ;
                            // Flag "A" with GrpNo MDKID matches the delete filter above, so
                            // running the transfer again removes the accounts this run created
                            // before rebuilding them.
                            objAcc.Flag__AM_Flag = "A";
                            objAcc.Level__AM_Level = 3;
                            if(Dt_ACC.Rows[i]["AM_ClosingBal"]!=null && Dt_ACC.Rows[i]["AM_ClosingBal"].ToString()!="")
                            {
                                objAcc.Closing__AM_Closing = System.Convert.ToDouble(Dt_ACC.Rows[i]["AM_ClosingBal"].ToString());
                            }
                            objAcc.ClosingSign__AM_ClosingSign = Dt_ACC.Rows[i]["AM_ClosingBalSign"].ToString();

                            AmiData objAmiData = new AmiData();
                            objAcc.SaveFlag = "New";
                            objAmiData = objAcc;
                            // The master row is saved before the detail row, and the detail links
                            // to it through objAcc.Id__AM_AccId.
                            ObjAmiDL.Save(objAmiData);
                                

                            // Links the detail to the id assigned to the master above.
                            objRef.AccID__AD_AccId = objAcc.Id__AM_AccId;
                            objRef.ContactPerson1__AD_CtPerson1 = Dt_ACC.Rows[i]["AD_Ct_Person1"].ToString();
                            objRef.ContactPerson2__AD_CtPerson2 = Dt_ACC.Rows[i]["AD_Ct_Person2"].ToString();
                            // The source address fills both the address and the printing address.
                            objRef.Address1__AD_Address1 = Dt_ACC.Rows[i]["AD_Address"].ToString();
                            objRef.PrintingAddress__AD_PrintingAddress = Dt_ACC.Rows[i]["AD_Address"].ToString();
                            objRef.City__AD_City = Dt_ACC.Rows[i]["AD_Extra2"].ToString();
                            if (Dt_ACC.Rows[i]["AD_R_Phone"] != null && Dt_ACC.Rows[i]["AD_R_Phone"].ToString() != "")
                            {
                                objRef.PhoneR__AD_Phone_R= Dt_ACC.Rows[i]["AD_R_Phone"].ToString();
                            }
                            if (Dt_ACC.Rows[i]["AD_S_Phone"] != null && Dt_ACC.Rows[i]["AD_S_Phone"].ToString() != "")
                            {
                                objRef.Phone01__AD_Phone_O1 = Dt_ACC.Rows[i]["AD_S_Phone"].ToString();
                            }
                            objRef.Mobile1__AD_Mobile1 = Dt_ACC.Rows[i]["AD_Mobile"].ToString();
                            objRef.Fax__AD_Fax = Dt_ACC.Rows[i]["AD_Fax"].ToString();

                            // Only for source group 14 is AD_Email examined. Text with '@' becomes
                            // the email. Anything else becomes the discount, so "12.5" gives 12.5
                            // and text that does not parse gives 0.
                            if(AbmId==14)
                            {
                                if (Dt_ACC.Rows[i]["AD_Email"] != null && Dt_ACC.Rows[i]["AD_Email"].ToString() != "")
                                {
                                    double numberValue = 0.0;
                                    bool parseResult = double.TryParse(Dt_ACC.Rows[i]["AD_Email"].ToString(), out numberValue);
                                    String EmailVal = Dt_ACC.Rows[i]["AD_Email"].ToString();
                                    if (EmailVal.Contains('@')) {
                                        objRef.Email__AD_Email = Dt_ACC.Rows[i]["AD_Email"].ToString(); 
                                    }
                                    else
                                    {
                                        objRef.Discount__AD_Discount = numberValue;
                                    }
                                    
                                }

                            }
                            objRef.CstNo__AD_CSTNo= "" + Dt_ACC.Rows[i]["AD_CST_No"].ToString() + "";
                            objRef.TinNo__AD_TinNo = "" + Dt_ACC.Rows[i]["AD_GST_No"].ToString() + "";
                            objRef.PanNo__AD_PANNo = "" + Dt_ACC.Rows[i]["AD_IT_No"].ToString() + "";

                            // An empty id sets 0. A value that is not a whole number makes
                            // long.Parse throw, which ends the run. A value of 0 or less assigns
                            // nothing.
                            if (Dt_ACC.Rows[i]["AD_AgentId"].ToString() != "" && Dt_ACC.Rows[i]["AD_AgentId"] != null)
                            {
                                long Agent1Id = long.Parse(Dt_ACC.Rows[i]["AD_AgentId"].ToString());
                                if (Agent1Id > 0)
                                {
                                    objRef.AgentId1__AD_AgentId1 = Program.ObjAccountDL.GetId("A", Agent1Id, "", Program.oGlobal.MacId);
                                }
                            }
                            else
                            {
                                objRef.AgentId1__AD_AgentId1 = 0;
                            }

                            // AD_ECCNo is read as a transport id. TryParse leaves 0 for text that
                            // is not a number, so no transport is set. The same column is also
                            // copied to DlNo1.
                            if (Dt_ACC.Rows[i]["AD_ECCNo"].ToString() != "" && Dt_ACC.Rows[i]["AD_ECCNo"] != null)
                            {
                                long TransportRecId = 0;
                                bool parseResult = long.TryParse(Dt_ACC.Rows[i]["AD_ECCNo"].ToString(), out TransportRecId);
                                if (TransportRecId > 0)
                                {
                                    objRef.TransportId__AD_TransportId = Program.ObjAccountDL.GetId("A", TransportRecId, "", Program.oGlobal.MacId);
                                }
                            }
                            else
                            {
                                objRef.TransportId__AD_TransportId = 0;
                            }
                            objRef.Transport__AD_Transport = Dt_ACC.Rows[i]["AD_Transport"].ToString();
                            // Only the exact text "False" gives 'N'. Empty or any other text gives
                            // 'Y', and a positive tax type below forces 'Y' as well.
                            if (Dt_ACC.Rows[i]["AD_UsedInVat"].ToString() == "False")
                            {
                                objRef.UsedInVat__AD_UsedInVat = 'N';
                            }
                            else
                            {
                                objRef.UsedInVat__AD_UsedInVat = 'Y';
                            }

                            if (Dt_ACC.Rows[i]["AD_TaxTypeId"].ToString() != "" && Dt_ACC.Rows[i]["AD_TaxTypeId"] != null)
                            {
                                // int.Parse throws on non-numeric text and ends the run. A
                                // positive id overrides the VAT flag set just above.
                                objRef.TaxTypeId__AD_TaxTypeId = int.Parse(Dt_ACC.Rows[i]["AD_TaxTypeId"].ToString());
                                if (objRef.TaxTypeId__AD_TaxTypeId > 0)
                                {
                                    objRef.UsedInVat__AD_UsedInVat = 'Y';
                                }
                            }
                            else
                            {
                                objRef.TaxTypeId__AD_TaxTypeId = 0;
                            }
                            
                            if (Dt_ACC.Rows[i]["AD_TaxPerc"].ToString() != "" && Dt_ACC.Rows[i]["AD_TaxPerc"] != null)
                            {
                                objRef.TaxPer__AD_TaxPer= Convert.ToDouble(Dt_ACC.Rows[i]["AD_TaxPerc"].ToString());
                            }
                            else
                            {
                                objRef.TaxPer__AD_TaxPer = 0;
                            }

                            objRef.VatType__AD_VatType = Dt_ACC.Rows[i]["AD_VatType"].ToString();

                            if (Dt_ACC.Rows[i]["AD_VatInvType"].ToString() != "" && Dt_ACC.Rows[i]["AD_VatInvType"] != null)
                            {
                                objRef.InvTypeId__AD_InvTypeId = int.Parse(Dt_ACC.Rows[i]["AD_VatInvType"].ToString());
                            }
                            else
                            {
                                objRef.InvTypeId__AD_InvTypeId = 0;
                            }

                            // Credit days are set only for text of at most three characters that
                            // is not a single space and has no '-'. Example: "30" gives 30, while
                            // "-5" and "1234" leave the field unset. Other non-numeric text such
                            // as "ab" makes int.Parse throw.
                            if (Dt_ACC.Rows[i]["AD_Extra1"].ToString() != "" && Dt_ACC.Rows[i]["AD_Extra1"] != null)
                            {
                                String Cred = Dt_ACC.Rows[i]["AD_Extra1"].ToString() ;
                                if(Cred.Length>3)
                                {


                                }
                                else
                                {
                                    if(Cred!=" " && !Cred.Contains("-"))
                                    {
                                        objRef.creditDays__AD_CreditDays = int.Parse(Cred.ToString());
                                       
                                    }
                                }
                            }
                            else
                            {
                                objRef.creditDays__AD_CreditDays =0;
                            }
                            objRef.ShowAll__AD_ShowInAll = Dt_ACC.Rows[i]["AD_Extra3"].ToString();
                            // The rate list id is mapped through GetId like the agent and
                            // transport ids. AccTransfer1 repeats this step on its own.
                            if (Dt_ACC.Rows[i]["AD_Extra4"].ToString() != "" && Dt_ACC.Rows[i]["AD_Extra4"] != null)
                            {
                                long RateListRecId = long.Parse(Dt_ACC.Rows[i]["AD_Extra4"].ToString());
                                if (RateListRecId > 0)
                                {
                                    objRef.RateListId__AD_RateListId = Program.ObjAccountDL.GetId("A", RateListRecId, "", Program.oGlobal.MacId);
                                }
                            }
                            else
                            {
                                objRef.RateListId__AD_RateListId = 0;
                            }

                            // AD_ECCNo is copied as text no matter what the transport parse found,
                            // and AD_Range likewise feeds both DlNo2 and Distance.
                            objRef.DlNo1__AD_DLNo1 = Dt_ACC.Rows[i]["AD_ECCNo"].ToString();
                            objRef.DlNo2__AD_DLNo2 =  Dt_ACC.Rows[i]["AD_Range"].ToString();
                            objRef.Division__AD_Division = Dt_ACC.Rows[i]["AD_Div"].ToString();
                            objRef.Comm__AD_Comm = Dt_ACC.Rows[i]["AD_Comm"].ToString();
                            if (Dt_ACC.Rows[i]["AD_Limit"].ToString() != "" && Dt_ACC.Rows[i]["AD_Limit"] != null)
                            {
                                objRef.Limit__AD_CreditLimit = Convert.ToDouble(Dt_ACC.Rows[i]["AD_Limit"].ToString());
                            }
                            else
                            {
                                objRef.Limit__AD_CreditLimit = 0;
                            }
                            objRef.Area__AD_Area = Dt_ACC.Rows[i]["AD_Area"].ToString();
                            // This value is replaced by SM_State below whenever the joined state
                            // master supplied one.
                            objRef.State__AD_State = "" + Dt_ACC.Rows[i]["AD_State"].ToString() + "";
                            objRef.PinCode__AD_Pin = "" + Dt_ACC.Rows[i]["AD_Pincode"].ToString() + "";
                            if (Dt_ACC.Rows[i]["AD_TDS_Perc"].ToString() != "" && Dt_ACC.Rows[i]["AD_TDS_Perc"] != null)
                            {
                                objRef.TDSPer__AD_TDSPer = Convert.ToDouble(Dt_ACC.Rows[i]["AD_TDS_Perc"].ToString());
                            }
                            else
                            {
                                objRef.TDSPer__AD_TDSPer = 0;
                            }

                            // Distance is taken from AD_Range. If AD_Range does not parse,
                            // Distance is 0.
                            if (Dt_ACC.Rows[i]["AD_Range"].ToString() != "" && Dt_ACC.Rows[i]["AD_Range"] != null)
                            {
                                  double numberValue = 0.0;
                                  bool parseResult = double.TryParse(Dt_ACC.Rows[i]["AD_Range"].ToString(), out numberValue);
                                objRef.Distance__AD_Distance = numberValue;
                            }
                            else
                            {
                                objRef.Distance__AD_Distance = 0;
                            }
                            // As with UsedInVat, only "False" gives 'N'.
                            if (Dt_ACC.Rows[i]["AD_TDS"].ToString() == "False")
                            {
                                objRef.TDSFlag__AD_TDSFlag = 'N';
                            }
                            else
                            {
                                objRef.TDSFlag__AD_TDSFlag = 'Y';
                            }
                             
                            // The state description and state name come from the joined
                            // G_State_Master row and are skipped for accounts the join left empty.
                            if (Dt_ACC.Rows[i]["SM_Desc"].ToString() != "" && Dt_ACC.Rows[i]["SM_Desc"] != null)
                            { 
                                objRef.GStateCode__AD_GStateCode = Dt_ACC.Rows[i]["SM_Desc"].ToString();
                            }
                            if (Dt_ACC.Rows[i]["SM_State"].ToString() != "" && Dt_ACC.Rows[i]["SM_State"] != null)
                            {
                                objRef.State__AD_State = Dt_ACC.Rows[i]["SM_State"].ToString();
                                objRef.GState__AD_GState = Dt_ACC.Rows[i]["SM_State"].ToString();
                            }
                            // A non-empty AD_Extra15 marks the account as registered and stores
                            // that value as its CGST number. An empty one leaves both fields
                            // unset.
                            if (Dt_ACC.Rows[i]["AD_Extra15"].ToString() != "" && Dt_ACC.Rows[i]["AD_Extra15"] != null)
                            {
                                objRef.CGSTNo__AD_CGSTNo = Dt_ACC.Rows[i]["AD_Extra15"].ToString();
                                objRef.GSTType__AD_GSTType = "Registered";
                            }                           
                            
                            
                            AmiData objAmiData1 = new AmiData();
                            objRef.SaveFlag = "New";
                            objAmiData1 = objRef;
                            ObjAmiDL.Save(objAmiData1);
                            // RECCNT and Count move together. Count is the one the catch can see.
                            RECCNT++;
                            Count++;
                        }
                        MessageBox.Show("Count" + RECCNT);
                        // The Access connection is closed here on success and in the catch on
                        // failure.
                        cn1.Close();
                        Program.oGlobal.objLog.WriteLog(LogMsg);
                        Program.oGlobal.objLog.WriteLog("frmZTesting ~ btnAccTransfer_Click() ~ End.");
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                // By this point the deletes and every earlier save are already committed, so the
                // target group is left partly rebuilt. The count shown is the number of rows saved
                // before the error.
                MessageBox.Show("Err ~ frmZTesting ~ btnEVRARAAccTransfer: " + ex.Message + Environment.NewLine + "Account Name: " + Str_Name);
                MessageBox.Show("" + Count + "");
                if (cn1 != null) cn1.Close();
            }
        }
        #endregion

        public double Get_Disc(String Email)
        {
            try
            {
                double val = 0.0;
                val = Convert.ToDouble(Email);
                return val;
            }
            catch (Exception)
            {
                return 0.0;
            }
        }

        #region Account Transfer

        /// <summary>
        /// Re-reads the rate list column of every non-group account and rewrites AD_RateListId on
        /// the matching MySQL detail row, without touching other fields.
        /// </summary>
        public void AccTransfer1()
        {

            int Count = 0;
            try
            {
                switch (MessageBox.Show("Are You sure Want transfer Account ", "Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        string LogMsg = "frmZTesting ~ btnAccTransfer_Click() ~ Start.";
                        Program.oGlobal.objLog.WriteLog(LogMsg);
                        // File Path
                        AccessDBName = txtAccessDbNameNew.Text;
                        strName = AccessDBName.ToString();
                        int index = strName.IndexOf(".");
                        strName = strName.Substring(3, index - 3);
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;
                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();
                        // File Path // Table Name    
                        string Table_M = "Acc_master" + strName;
                        string Table_D = "Acc_Details" + strName;
                        // Rows whose group flag is 'G' or whose AD_Extra4 is empty are left out,
                        // so only accounts with a rate list reference are updated.
                        string Qry_Acc = "select * from " + Table_M + " M," + Table_D + " D where M.AM_AccId = D.AD_AccId and M.AM_GrpFlag  <> 'G' and AD_Extra4 <> '' and M.Am_AccID > 0  Order By M.Am_AccID";
                        OleDbCommand cmd = new OleDbCommand(Qry_Acc, cn1);
                        // The reader stays open on the Access connection while each row's MySQL
                        // update runs, and it is closed only after the loop.
                        OleDbDataReader Dr_Acc = cmd.ExecuteReader() ;

                        int RECCNT = 0;
                        while (Dr_Acc.Read())
                        {
                            AccountDetail objRef = new AccountDetail();
                            long RecID = System.Convert.ToInt64(Dr_Acc["AM_AccId"].ToString());
                            // Maps the source account id the same way AccTransfer did, so the
                            // update finds the detail created there.
                            long recordID = Program.ObjAccountDL.GetId("A", RecID, "", Program.oGlobal.MacId);
                            if (Dr_Acc["AD_Extra4"].ToString() != "" && Dr_Acc["AD_Extra4"] != null)
                            {
                                // A value of 0 or less assigns nothing, so the update writes the
                                // property's initial value. Non-numeric text makes long.Parse
                                // throw and ends the loop.
                                long RateListRecId = long.Parse(Dr_Acc["AD_Extra4"].ToString());
                                if (RateListRecId > 0)
                                {
                                    objRef.RateListId__AD_RateListId = Program.ObjAccountDL.GetId("A", RateListRecId, "", Program.oGlobal.MacId);
                                }
                            }
                            else
                            {
                                objRef.RateListId__AD_RateListId = 0;
                            }

                            string Str_Query = "Update account_detail set AD_RateListId=" + objRef.RateListId__AD_RateListId + " where AD_AccId = "+recordID+"";
                             // ConnectForReader(0) is called again for every row before its
                             // update.
                             cn = objCmp.ConnectForReader(0);
                            MySqlCommand cmd1 = new MySqlCommand(Str_Query, cn);
                            cmd1.ExecuteNonQuery();


                            RECCNT++;
                            Count++;
                        }
                        MessageBox.Show("Count" + RECCNT);
                        Dr_Acc.Close();
                        cn1.Close();
                        Program.oGlobal.objLog.WriteLog(LogMsg);
                        Program.oGlobal.objLog.WriteLog("frmZTesting ~ btnAccTransfer_Click() ~ End.");
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmZTesting ~ btnEVRARAAccTransfer: " + ex.Message + "Source: " + ex.Source);
                MessageBox.Show("" + Count + "");
                if (cn1 != null) cn1.Close();
            }
        }
        #endregion

        #region Account Transfer

        /// <summary>
        /// Copies each source account's opening balance and sign onto the MySQL master whose
        /// AM_RecId equals the source account id, and sets AM_OpeningFlag to 'T'.
        /// </summary>
        public void AccOpeningTransfer()
        {

            int Count = 0;
            try
            {
                switch (MessageBox.Show("Are You sure Want transfer Opening ", "Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:


                        long AbmId = ((Weldano.AmisysItem)cmbEvraraAbm5Acc.SelectedItem).Value;
                        long MDKID = ((Weldano.AmisysItem)cmbEvraraAbm6Acc.SelectedItem).Value;

                        AccessDBName = txtAccessDbNameNew.Text;
                        strName = AccessDBName.ToString();
                        int index = strName.IndexOf(".");
                        strName = strName.Substring(3, index - 3);
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;
                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();
                        // File Path // Table Name    
                        string Table_M = "Acc_master" + strName;
                        string Table_D = "Acc_Details" + strName;

                        // Unlike AccTransfer, this query does not filter on AM_GrpFlag, so every
                        // account of group AbmId is read.
                        string Qry_Acc = "select * from " + Table_M + " M," + Table_D + " D where M.AM_AccId = D.AD_AccId and M.AM_GrpNo=" + AbmId + " and M.Am_AccID > 0  Order By M.Am_AccID";
                        OleDbCommand cmd = new OleDbCommand(Qry_Acc, cn1);
                        OleDbDataReader Dr_Acc = cmd.ExecuteReader();

                        int RECCNT = 0;
                        while (Dr_Acc.Read())
                        {
                            double   Opening = 0;
                            String OpeningForm = "";

                            long RecID = System.Convert.ToInt64(Dr_Acc["AM_AccId"].ToString());
                            // A missing balance stays 0, so the update writes 0 for it.
                            if (Dr_Acc["AM_OpeningBal"] != null && Dr_Acc["AM_OpeningBal"].ToString() != "")
                            {
                                Opening = System.Convert.ToDouble(Dr_Acc["AM_OpeningBal"].ToString());
                            }
                            OpeningForm = Dr_Acc["AM_OpeningBalSign"].ToString();


                            // AM_RecId holds the source id that AccTransfer stored, so only
                            // masters created by that transfer match. The sign is sent as a
                            // parameter, while the amount is placed into the SQL text.
                            string Str_Query = "Update account_master set AM_OpeningFlag = 'T',AM_Opening="+Opening+",AM_OpeningSign = @OpeningSign where AM_RecId = " + RecID + "";
                            cn = objCmp.ConnectForReader(0);
                            MySqlCommand cmd1 = new MySqlCommand(Str_Query, cn);
                            cmd1.Parameters.AddWithValue("@OpeningSign", OpeningForm);
                            cmd1.ExecuteNonQuery();


                            RECCNT++;
                            Count++;
                        }
                        MessageBox.Show("Count" + RECCNT);
                        Dr_Acc.Close();
                        cn1.Close();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("" + Count + "");
                MessageBox.Show("Err ~ frmZTesting ~ btnEVRARAAccTransfer: " + ex.Message + "Source: " + ex.Source);
                if (cn1 != null) cn1.Close();
            }
        }
        #endregion

        #region Account Transfer

        /// <summary>
        /// Copies a numeric AD_Email value from the source onto AD_Discount of the matching MySQL
        /// detail row, but only where the discount is still 0.
        /// </summary>
        public void AccDiscTransfer()
        {

            int Count = 0;
            try
            {
                switch (MessageBox.Show("Are You sure Want transfer Disc ", "Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:


                        long AbmId = ((Weldano.AmisysItem)cmbEvraraAbm5Acc.SelectedItem).Value;
                        long MDKID = ((Weldano.AmisysItem)cmbEvraraAbm6Acc.SelectedItem).Value;

                        AccessDBName = txtAccessDbNameNew.Text;
                        strName = AccessDBName.ToString();
                        int index = strName.IndexOf(".");
                        strName = strName.Substring(3, index - 3);
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;
                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();
                        // File Path // Table Name    
                        string Table_M = "Acc_master" + strName;
                        string Table_D = "Acc_Details" + strName;

                        string Qry_Acc = "select * from " + Table_M + " M," + Table_D + " D where M.AM_AccId = D.AD_AccId and M.AM_GrpNo=" + AbmId + " and M.Am_AccID > 0  Order By M.Am_AccID";
                        OleDbCommand cmd = new OleDbCommand(Qry_Acc, cn1);
                        OleDbDataReader Dr_Acc = cmd.ExecuteReader();

                        int RECCNT = 0;
                        while (Dr_Acc.Read())
                        {
                            double Opening = 0;
                            bool parseResult ; 
                            // Convert.ToInt32 reads the id here, so the id must fit in an int.
                            long RecID = System.Convert.ToInt32(Dr_Acc["AD_AccId"].ToString());
                            if (Dr_Acc["AD_Email"] != null && Dr_Acc["AD_Email"].ToString() != "")
                            {
                                // Text that does not parse, such as a real email address, leaves
                                // Opening at 0 and the row is skipped.
                                parseResult = double.TryParse(Dr_Acc["AD_Email"].ToString(), out Opening);
                            }
                            if(Opening>0)
                            {
                                // RecID is replaced by the value from Get_AgetnId before it is
                                // used in the update.
                                RecID =Get_AgetnId(RecID);

                                // The AD_Discount = 0 condition keeps any discount already
                                // present, so a second run changes nothing for rows already
                                // updated.
                                string Str_Query = "Update account_detail set AD_Discount =  "+Opening+" where AD_AccId = " + RecID + " and AD_Discount =0";
                                cn = objCmp.ConnectForReader(0);
                                MySqlCommand cmd1 = new MySqlCommand(Str_Query, cn);
                                cmd1.ExecuteNonQuery();


                                // Only rows that ran an update are counted, so the total can be
                                // lower than the number of rows read.
                                RECCNT++;
                                Count++;
                            }
                        }
                        MessageBox.Show("Count" + RECCNT);
                        Dr_Acc.Close();
                        cn1.Close();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The count appears before the error text, the reverse of the order in
                // AccTransfer.
                MessageBox.Show("" + Count + "");
                MessageBox.Show("Err ~ frmZTesting ~ btnEVRARAAccTransfer: " + ex.Message + "Source: " + ex.Source);
                if (cn1 != null) cn1.Close();
            }
        }
        #endregion
         
    }
}
