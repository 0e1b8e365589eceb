/*
 * Copies account groups, accounts with their address details, items and item rates from an Access
 * file in the ABM5_DataTransfer folder beside the executable into the MySQL company database
 * opened by objCmp.ConnectForReader(0). The usual order is button21, which fills the source group
 * combo from the Access file and the target group combo from MySQL. Then AccTransfer_GSS moves the
 * accounts of the chosen source group into the chosen target group. ItemTransfer_GSS and button24
 * load items and rates, and button22 turns the stored city and state ids into names. All of them
 * share the form's connection fields cn and cn1, ConnectionString1 and the file name typed in
 * txtAccessDbNameNew.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.OleDb;

using ABM6_Account;
using Weldano;

namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
        private void button20_Click(object sender, EventArgs e)
        {

        }



        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lists the target account groups that ReadAllgrp("G", 0) returns and preselects the first
        /// one, so AccTransfer_GSS has a SelectedItem to read.
        /// </summary>
        public void FillcmbAbm6grpName_GSS()
        {
            try
            {
                // An empty file name leaves the combo as it was, without clearing it.
                if (txtAccessDbNameNew.Text != "")
                {
                    cmbABM6GSS.Items.Clear();


                    List<AccountGroup> result = new List<AccountGroup>();
                    result = Program.ObjAccountDL.ReadAllgrp("G", 0);
                    List<AmisysItem> Item = new List<AmisysItem>();
                    for (int i = 0; i < result.Count; i++)
                    {
                        cmbABM6GSS.Items.Add(new AmisysItem(result[i].Name__AM_AccName.ToString(), result[i].Id__AM_AccId, result[i].AccType__AM_AccType, 0, result[i].OpeningSign__AM_OpeningSign, 0));
                    }

                    if (cmbABM6GSS.Items.Count > 0)
                    {
                        // Setting Text to the first item's text selects that item, so SelectedItem
                        // is not null afterwards.
                        cmbABM6GSS.Text = cmbABM6GSS.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmZTesting2 ~ FillcmbAbm5grpName: " + ex.Message + "Source: " + ex.Source);
            }
        }

        /// <summary>
        /// Opens the Access file named by DatabaseName into the shared cn1 field and lists the rows
        /// of master_tempg as source groups, keeping each row's RID as the item's third argument.
        /// AccTransfer_GSS later reads Text2 of the selected item and uses it as the filter value
        /// in its query.
        /// </summary>
        public void FillcmbGSSgrpName(string DatabaseName)
        {
            try
            {
                string DbNameNew=DatabaseName.ToString();
                int position = DbNameNew.IndexOf(".");
                // The suffix after the first three characters and before the dot is cut out before
                // the empty check, so an empty or dotless name throws here and only the error box
                // appears; for "GSS2019.mdb" the dot is at 7 and Substring(3, 4) gives "2019".
                DbNameNew = DbNameNew.Substring(3, position - 3);

                if (DatabaseName != "")
                {
                    string mFname = DatabaseName;

                    // The path is the application base directory plus ABM5_DataTransfer plus the
                    // file name as typed, so the file must sit in that folder.
                    ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + mFname;


                    cn1 = new OleDbConnection(ConnectionString1);
                    cn1.Open();

                    string tableName = "Acc_master" + DbNameNew;
                    // The query always reads master_tempg, whatever suffix was cut from the file
                    // name above.
                    string CmdStr = "select * from   master_tempg   ";

                    List<Account> result = new List<Account>();
                    OleDbCommand cmd;
                    OleDbDataReader Dr;
                    cmd = new OleDbCommand(CmdStr, cn1);
                    Dr = cmd.ExecuteReader();

                    while (Dr.Read())
                    {
                        Account oLed = new Account();
                        oLed.Name__AM_AccName = Dr["GLNAME"].ToString();
                        // Convert.ToInt64 throws on an AUTOID that is not a whole number, which
                        // aborts the fill through the catch below.
                        oLed.Id__AM_AccId = Convert.ToInt64(Dr["AUTOID"].ToString());
                        oLed.DisplayName__AM_AccAlias = Dr["RID"].ToString();
                        result.Add(oLed);
                    }

                    // The combo is cleared only after every row has been read, so a failing read
                    // leaves the earlier list in place.
                    cmbGSSGroup.Items.Clear();
                    List<AmisysItem> Item = new List<AmisysItem>();

                    for (int i = 0; i < result.Count; i++)
                    {
                        cmbGSSGroup.Items.Add(new AmisysItem(result[i].Name__AM_AccName.ToString(), result[i].Id__AM_AccId, result[i].DisplayName__AM_AccAlias, 0));
                    }

                    if (cmbGSSGroup.Items.Count > 0)
                    {
                        cmbGSSGroup.Text = cmbGSSGroup.Items[0].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmZTesting2 ~ FillcmbAbm5grpName: " + ex.Message + "Source: " + ex.Source);
            }
        }

        /// <summary>
        /// Button handler that starts the account transfer.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            AccTransfer_GSS();
        }

        /// <summary>
        /// Replaces the accounts of the selected target group with the accounts of the selected
        /// source group. It first reads the source rows into a DataTable, then deletes the target's
        /// accounts and details and the whole account_balance table, then saves one account and one
        /// detail record per row. On any exception it shows the message and then the number of rows
        /// saved before the failure; rows already saved and deletions already run are not undone
        /// here.
        /// </summary>
        public void AccTransfer_GSS()
        {
            // Declared outside the try so the catch can report how many rows completed before the
            // failure.
            int i = 0;
            try
            {
                DialogResult result;
                // Any answer but Yes leaves both databases untouched.
                result = MessageBox.Show("Are You sure Want transfer Account ", "Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:

                        string LogFileName1 = "frmZTesting ~ btnAccTransfer_Click() ~ Start.";
                        Program.oGlobal.objLog.WriteLog(LogFileName1);

                        // A missing selection in either combo makes the cast produce null and the
                        // property access throw, which stops the transfer before any connection is
                        // opened.
                        string GRPRID = ((AmisysItem)cmbGSSGroup.SelectedItem).Text2;
                        long GroupId = ((AmisysItem)cmbABM6GSS.SelectedItem).Value;
                        // The MySQL connection is opened before the Access file name is checked,
                        // so it is opened even when the name then fails.
                        cn = objCmp.ConnectForReader(0);
                        AccessDBName = txtAccessDbNameNew.Text;

                     
                        strName = AccessDBName.ToString();
                        int position = strName.IndexOf(".");
                        // Same suffix rule as the combo fill: a file name without a dot, or with
                        // its dot before index 3, throws here and the transfer stops before
                        // anything is deleted.
                        strName = strName.Substring(3, position - 3);
                        // Access file path, built as in FillcmbGSSgrpName.
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;


                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();

               
                        string tableName = "master_temp";
                        // The inner select keeps only the accounts of the chosen source group
                        // ordered by m_autoid. The left join then attaches at most the
                        // default-address detail rows (d_DEFADD = '1'), so an account without one
                        // still comes through with empty d_ columns.
                        string CmdStr = " select  * from ( ";
                        CmdStr = CmdStr + "select * from master_temp M ";
                        CmdStr = CmdStr + "  where M.m_GLGRPRID = ?   Order By M.m_autoid";
                       
                        CmdStr = CmdStr + " ) A  ";
                        CmdStr = CmdStr + "  Left join ( select * from master_detail D where  D.d_DEFADD ='1') D on A.m_rid = D.d_GLRID ";

                        OleDbDataAdapter adpt = new OleDbDataAdapter(CmdStr, cn1);
                        // OLE DB binds parameters by position to the "?" placeholder, so the name
                        // given here does not matter; a null RID is sent as an empty string.
                        adpt.SelectCommand.Parameters.AddWithValue("@GRPRID", GRPRID ?? "");
                        DataTable dt = new DataTable();

                        // The source rows are read completely before the deletions below, so a
                        // failing Access query leaves the MySQL data unchanged.
                        adpt.Fill(dt);
                        // Details must go before their account_master rows because the subquery
                        // finds them through those rows; running the account delete first would
                        // leave the details behind.
                        MySqlCommand cmdExe = new MySqlCommand("Delete from  account_detail where AD_AccId in " +
                                                                "(select Am_AccID from account_master where AM_Flag = 'A' and Am_GrpNo = " + GroupId + ")", cn);
                        cmdExe.ExecuteNonQuery();
                        // This delete has no condition and clears the balances of every account,
                        // not only those of the target group.
                        cmdExe = new MySqlCommand("Delete from account_balance", cn);
                        cmdExe.ExecuteNonQuery();
                        cmdExe = new MySqlCommand("Delete from account_master where  AM_Flag = 'A' and Am_GrpNo = " + GroupId, cn);
                        cmdExe.ExecuteNonQuery();


                        int Count = 0;
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            Account objGLedger = new Account();
                            AccountDetail objGLMasterDetRec = new AccountDetail();

                            // The source AUTOID becomes the record id, and GetId derives the new
                            // account id from it together with the machine id.
                            long OldId = Convert.ToInt64(dt.Rows[j]["m_AUTOID"].ToString());

                            long NewId = Program.ObjAccountDL.GetId("A", OldId, "",Program.oGlobal.MacId);
                            objGLedger.Id__AM_AccId = NewId;
                            objGLedger.MacId__AM_MacId = Program.oGlobal.MacId;

                            objGLedger.recordId__AM_RecId = OldId;
                            string TbName = LorraTor.MyString.txtTb(dt.Rows[j]["m_GLNAME"].ToString());
                            TbName = LorraTor.MyString.txtTb(TbName);
                            TbName = TbName.Trim();
                            objGLedger.Name__AM_AccName = TbName.ToString();
                            objGLedger.Code__AM_AccCode = TbName.ToString();
                            objGLedger.DisplayName__AM_AccAlias = TbName.ToString();
                            objGLedger.Year__AM_Year = Program.CurrentYear;
                            objGLedger.UserId__AM_UserId = Program.UserId;
                            // Only the name has its single quotes doubled, before the duplicate
                            // check; the code and alias keep the plain trimmed text.
                            objGLedger.Name__AM_AccName = objGLedger.Name__AM_AccName.Replace("'", "''");
                            // Each duplicate check passes the new id, and the new name gets one
                            // more dot per failed check, at most three. For "Ram", a clash gives
                            // the name "Ram." and the alias "Ram..", because the alias is built
                            // from the already suffixed name.
                            bool AccNmStatus = Program.ObjAccountDL.IsDuplicate_CustomerName(objGLedger.Name__AM_AccName, GroupId, Convert.ToInt32(NewId));

                            if (AccNmStatus)
                            {
                                objGLedger.Name__AM_AccName = objGLedger.Name__AM_AccName + ".";
                                objGLedger.Code__AM_AccCode = objGLedger.Code__AM_AccCode + ".";
                                objGLedger.DisplayName__AM_AccAlias = objGLedger.Name__AM_AccName + ".";
                                bool AccNmStatus1 = Program.ObjAccountDL.IsDuplicate_CustomerName(objGLedger.Name__AM_AccName, GroupId, Convert.ToInt32(NewId));

                                if (AccNmStatus1)
                                {
                                    objGLedger.Name__AM_AccName = objGLedger.Name__AM_AccName + ".";
                                    objGLedger.Code__AM_AccCode = objGLedger.Code__AM_AccCode + ".";
                                    objGLedger.DisplayName__AM_AccAlias = objGLedger.Name__AM_AccName + ".";
                                    bool AccNmStatus2 = Program.ObjAccountDL.IsDuplicate_CustomerName(objGLedger.Name__AM_AccName, GroupId, Convert.ToInt32(NewId));
                                    if (AccNmStatus2)
                                    {
                                        objGLedger.Name__AM_AccName = objGLedger.Name__AM_AccName + ".";
                                        objGLedger.Code__AM_AccCode = objGLedger.Code__AM_AccCode + ".";
                                        objGLedger.DisplayName__AM_AccAlias = objGLedger.Name__AM_AccName + ".";
                                    }

                                }
                            }

                            // The account takes its type and opening sign from Text2 and Text3 of
                            // the selected target group item and starts with a zero opening and
                            // closing balance.
                            objGLedger.Year__AM_Year = Program.CurrentYear;
                            objGLedger.AccType__AM_AccType = ((AmisysItem)cmbABM6GSS.SelectedItem).Text2;
                            objGLedger.Opening__AM_Opening = 0;
                            objGLedger.OpeningSign__AM_OpeningSign = ((AmisysItem)cmbABM6GSS.SelectedItem).Text3;
                            
                            objGLedger.Closing__AM_Closing = objGLedger.Opening__AM_Opening;
                            objGLedger.ClosingSign__AM_ClosingSign = objGLedger.OpeningSign__AM_OpeningSign;
                            objGLedger.GroupNo__AM_GrpNo = GroupId;
                            objGLedger.Flag__AM_Flag = "A";
                            // Every transferred account gets flag "A", matching the delete filters
                            // above, and sits at level 3 under GroupId.
                            objGLedger.Level__AM_Level = 3;

                            LorraTor.AmiData objAMData = new LorraTor.AmiData();
                            objGLedger.SaveFlag = "New";
                            // SaveFlag "New" is set before the cast so ObjAmiDL.Save receives it
                            // with the record.
                            objAMData = (LorraTor.AmiData)objGLedger;

                            ObjAmiDL.Save(objAMData);

                            // The detail row is keyed to the new account id both as its account
                            // and as its party.
                            objGLMasterDetRec.AccID__AD_AccId = objGLedger.Id__AM_AccId;
                            objGLMasterDetRec.PartyId__AD_PartyId = objGLedger.Id__AM_AccId;
                            // Missing joined columns come back as DBNull, whose ToString is an
                            // empty string, so accounts without a default address get empty fields
                            // here.
                            objGLMasterDetRec.ContactPerson1__AD_CtPerson1 = dt.Rows[j]["d_CPER"].ToString().Trim();
                            objGLMasterDetRec.Address1__AD_Address1 = dt.Rows[j]["d_ADD1"].ToString().Trim();
                            objGLMasterDetRec.Address2__AD_Address2 = dt.Rows[j]["d_ADD2"].ToString().Trim();
                            objGLMasterDetRec.Address3__AD_Address3 = dt.Rows[j]["d_ADD3"].ToString().Trim();
                            objGLMasterDetRec.PinCode__AD_Pin = dt.Rows[j]["d_PIN"].ToString().Trim();
                            objGLMasterDetRec.DlNo1__AD_DLNo1 = dt.Rows[j]["d_DLNO1"].ToString().Trim();
                            objGLMasterDetRec.DlNo2__AD_DLNo2 = dt.Rows[j]["d_DLNO2"].ToString().Trim();
                            // The phone, STD code, e-mail, CST and PAN fields are set only when
                            // the source value is non-empty; otherwise the detail object keeps its
                            // default.
                            if (dt.Rows[j]["d_TEL"] != null && dt.Rows[j]["d_TEL"].ToString() != "")
                            {
                                objGLMasterDetRec.PhoneR__AD_Phone_R = dt.Rows[j]["d_TEL"].ToString().Trim();
                            }
                            if (dt.Rows[j]["d_STDCODE"] != null && dt.Rows[j]["d_STDCODE"].ToString() != "")
                            {
                                objGLMasterDetRec.Phone01__AD_Phone_O1 = dt.Rows[j]["d_STDCODE"].ToString().Trim();
                            }
                            objGLMasterDetRec.Mobile1__AD_Mobile1 = dt.Rows[j]["d_MOBILE"].ToString().Trim();
                            objGLMasterDetRec.Fax__AD_Fax = dt.Rows[j]["d_FAX"].ToString().Trim();
                            if (dt.Rows[j]["d_EMAIL"] != null && dt.Rows[j]["d_EMAIL"].ToString() != "")
                            {
                                objGLMasterDetRec.Email__AD_Email = dt.Rows[j]["d_EMAIL"].ToString().Trim();
                            }
                            if (dt.Rows[j]["d_CSTNO"] != null && dt.Rows[j]["d_CSTNO"].ToString() != "")
                            {
                                objGLMasterDetRec.CstNo__AD_CSTNo = dt.Rows[j]["d_CSTNO"].ToString().Trim();
                            }
                            // The PAN comes from the master row and not from the detail row.
                            if (dt.Rows[j]["m_PANO"] != null && dt.Rows[j]["m_PANO"].ToString() != "")
                            {
                                objGLMasterDetRec.PanNo__AD_PANNo = dt.Rows[j]["m_PANO"].ToString().Trim();
                            }
                            if (dt.Rows[j]["m_BRGLRID"].ToString() != "" && dt.Rows[j]["m_BRGLRID"] != null)
                            {

                                string mBRGLRID = dt.Rows[j]["m_BRGLRID"].ToString().Trim();

                                if (mBRGLRID != "")
                                {
                                    // The first two characters are dropped and the rest must parse
                                    // as a long. For example "XY 15" gives 15, while a value
                                    // shorter than two characters or with letters after them
                                    // throws and ends the transfer.
                                    mBRGLRID = mBRGLRID.Substring(2);
                                    mBRGLRID = mBRGLRID.Trim();
                                    long GlRID = long.Parse(mBRGLRID);
                                    if (GlRID > 0)
                                    {
                                        // The agent id goes through the same GetId call used for
                                        // the account's own id, with the agent's source number in
                                        // place of OldId.
                                        objGLMasterDetRec.AgentId1__AD_AgentId1 = Program.ObjAccountDL.GetId("A", GlRID, "",Program.oGlobal.MacId);
                                    }

                                }


                            }
                            else
                            {
                                // An empty agent reference leaves the agent id at 0.
                                objGLMasterDetRec.AgentId1__AD_AgentId1 = 0;
                            }
                            // The rate list id stays 0 unless a price-list reference maps to one
                            // of the fixed values below.
                            objGLMasterDetRec.RateListId__AD_RateListId = 0;
                            if (dt.Rows[j]["m_PLDEFRID"].ToString() != "" && dt.Rows[j]["m_PLDEFRID"] != null)
                            {

                                string mPLDEFRID = dt.Rows[j]["m_PLDEFRID"].ToString().Trim();
                                long PlDEFRI = 0;
                                if (mPLDEFRID != "")
                                {
                                    // A reference containing "EISYSTR" maps 1 and 2 to the two
                                    // fixed ids; any other number after the prefix leaves PlDEFRI
                                    // at 0.
                                    if (mPLDEFRID.Contains("EISYSTR"))
                                    {
                                        // Seven characters is the length of "EISYSTR", so this
                                        // strips the prefix when it starts the value.
                                        mPLDEFRID = mPLDEFRID.Substring(7).Trim();
                                        if (mPLDEFRID == "1")
                                        {
                                            PlDEFRI = 20103265;

                                        }
                                        else if (mPLDEFRID == "2")
                                        {
                                            PlDEFRI = 20103266;
                                        }


                                    }
                                    else
                                    {
                                        // Other references lose their first two characters and are
                                        // parsed. The numbers 1, 2, 5, 7 and 11 map to fixed ids,
                                        // and any other number is stored unchanged as the rate
                                        // list id.
                                        mPLDEFRID = mPLDEFRID.Substring(2);
                                        mPLDEFRID = mPLDEFRID.Trim();
                                        PlDEFRI = long.Parse(mPLDEFRID);
                                        if (PlDEFRI == 2)
                                        {
                                            PlDEFRI = 20103260;

                                        }
                                        else if (PlDEFRI == 1)
                                        {

                                            PlDEFRI = 20103261;


                                        }
                                        else if (PlDEFRI == 7)
                                        {

                                            PlDEFRI = 20103262;
                                        }
                                        else if (PlDEFRI == 5)
                                        {
                                            PlDEFRI = 20103263;
                                        }
                                        else if (PlDEFRI == 11)
                                        {
                                            PlDEFRI = 20103264;
                                        }
                                    }
                                    objGLMasterDetRec.RateListId__AD_RateListId = PlDEFRI;
                                }


                            }

                            objGLMasterDetRec.Transport__AD_Transport = dt.Rows[j]["m_TRANSPORT"].ToString().Trim();
                            objGLMasterDetRec.BankAcNum__AD_BankACnum = dt.Rows[j]["m_ACCOUNTNO"].ToString().Trim();
                            objGLMasterDetRec.BranchName__AD_BranchName = dt.Rows[j]["m_BANKBRNAME"].ToString().Trim();
                            objGLMasterDetRec.BankName__AD_BankName = dt.Rows[j]["m_BANKNAME"].ToString().Trim();
                            objGLMasterDetRec.IFCSCode__AD_IFCSCode = dt.Rows[j]["m_RTGSNO"].ToString().Trim();



                            // The VAT, tax and invoice type settings are reset to fixed defaults
                            // for every transferred account.
                            objGLMasterDetRec.UsedInVat__AD_UsedInVat = 'N';
                            objGLMasterDetRec.TaxTypeId__AD_TaxTypeId = 0;
                            objGLMasterDetRec.TaxPer__AD_TaxPer = 0;
                           
                            objGLMasterDetRec.InvTypeId__AD_InvTypeId = 0;

                            // Credit days are read from m_PAYDAY; an empty value stores 0.
                            if (dt.Rows[j]["m_PAYDAY"].ToString() != "" && dt.Rows[j]["m_PAYDAY"] != null)
                            {
                                string CreditDays = dt.Rows[j]["m_PAYDAY"].ToString().Trim();
                                // A trimmed value longer than three characters leaves credit days
                                // unset; a shorter one must parse as a whole number or the
                                // transfer stops.
                                if (CreditDays.Length > 3)
                                {


                                }
                                else
                                {
                                    if (CreditDays != " ")
                                    {
                                        objGLMasterDetRec.creditDays__AD_CreditDays = Int64.Parse(CreditDays.ToString());
                                    }
                                }
                                

                            }
                            else
                            {
                                objGLMasterDetRec.creditDays__AD_CreditDays = 0;
                            }

                            if (dt.Rows[j]["d_GEORID"].ToString() != "" && dt.Rows[j]["d_GEORID"] != null)
                            {
                                // City and state receive the source id text, which button22 later
                                // replaces with names from master_geotree.
                                objGLMasterDetRec.City__AD_City = dt.Rows[j]["d_GEORID"].ToString().Trim();
                            }
                            if (dt.Rows[j]["d_STATERID"].ToString() != "" && dt.Rows[j]["d_STATERID"] != null)
                            {
                                objGLMasterDetRec.State__AD_State = dt.Rows[j]["d_STATERID"].ToString().Trim();
                                objGLMasterDetRec.GState__AD_GState = dt.Rows[j]["d_STATERID"].ToString().Trim();
                            }

                            // Each account starts as unregistered and becomes registered only when
                            // a GSTIN is present and is not the literal text "NULL".
                            objGLMasterDetRec.GSTType__AD_GSTType = "UnRegistered";

                            if (dt.Rows[j]["d_GSTIN"] != null && dt.Rows[j]["d_GSTIN"].ToString()!="")
                            {


                                if (dt.Rows[j]["d_GSTIN"].ToString() != "NULL")
                                {


                                    objGLMasterDetRec.CGSTNo__AD_CGSTNo = dt.Rows[j]["d_GSTIN"].ToString().Trim();
                                    if (objGLMasterDetRec.CGSTNo__AD_CGSTNo != "NULL")
                                    {
                                        objGLMasterDetRec.GSTType__AD_GSTType = "Registered";
                                    }

                                }

                            }

                            LorraTor.AmiData objAMData2 = new LorraTor.AmiData();
                            objGLMasterDetRec.SaveFlag = "New";
                            objAMData2 = (LorraTor.AmiData)objGLMasterDetRec;

                            // The detail record is saved right after its account, so a failure
                            // between the two saves leaves one account without its detail.
                            ObjAmiDL.Save(objAMData2);

                            Count = Count + 1;
                            // Count and i advance together; Count is shown on success and i in the
                            // catch.
                            i = i + 1;
                        }
                        MessageBox.Show("Count" + Count);
                        cn1.Close();

                        Program.oGlobal.objLog.WriteLog(LogFileName1);
                        Program.oGlobal.objLog.WriteLog("frmZTesting ~ btnAccTransfer_Click() ~ End.");
                        break;
                    case DialogResult.No:
                        break;
                }


            }
            catch (Exception ex)
            {
                // The exception message is followed by the count of completed rows, which tells
                // how far the transfer got.
                MessageBox.Show("Err ~ frmZTesting ~ btnEVRARAAccTransfer: " + ex.Message + "Source: " + ex.Source);
                MessageBox.Show(i.ToString());
            }

        }

        private void button20_Click_1(object sender, EventArgs e)
        {
            ItemTransfer_GSS();
        }

        /// <summary>
        /// Replaces all items flagged 'I' with the rows of master_item from the Access file, after
        /// the same Yes/No confirmation used for accounts. Each row is saved as a new item whose id
        /// GetId_ZTesting derives from the source AUTOID, and the group number is derived from
        /// m_IGRPRID.
        /// </summary>
        public void ItemTransfer_GSS()
        {
            int i = 0;
            try
            {
                DialogResult result;
                result = MessageBox.Show("Are You sure Want transfer Account ", "Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:

                        string LogFileName1 = "frmZTesting ~ btnAccTransfer_Click() ~ Start.";
                        Program.oGlobal.objLog.WriteLog(LogFileName1);
                        // MySQL connection for the deletions; the saves go through ObjAmiDL.
                        cn = objCmp.ConnectForReader(0);
                        AccessDBName = txtAccessDbNameNew.Text;

                        strName = AccessDBName.ToString();
                        int position = strName.IndexOf(".");
                        // For "GSS2019.mdb" this gives "2019". A name without a dot, or with its
                        // dot before index 3, throws before anything is deleted.
                        strName = strName.Substring(3, position - 3);
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;


                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();


                        string tableName = "master_item";
                        string CmdStr = "  ";

                        // Unlike the account query, there is no group filter: every item row is
                        // read.
                        CmdStr = CmdStr + "select * from " + tableName + " M Order By M.m_autoid";

                        OleDbDataAdapter adpt = new OleDbDataAdapter(CmdStr, cn1);
                        DataTable dt = new DataTable();

                        adpt.Fill(dt);
                        // All item balances are cleared, then every item with flag 'I', before any
                        // new item is saved.
                        MySqlCommand cmdExe = new MySqlCommand("Delete from items_balance", cn);
                        cmdExe.ExecuteNonQuery();
                        cmdExe = new MySqlCommand("Delete from items where im_flag= 'I'", cn);
                        cmdExe.ExecuteNonQuery();


                        int Count = 0;
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            ABM6_Item.Item objIm = new ABM6_Item.Item();





                            long AcId = 0;


                            objIm.MacId__IM_MacId = Program.oGlobal.MacId;

                            int mm = 0;

                            // int.Parse throws on a blank or non-numeric AUTOID, which stops the
                            // loop and shows the count reached.
                            mm = int.Parse(dt.Rows[j]["m_AUTOID"].ToString().Trim());


                            // An AUTOID of -1 keeps the item id at 0 instead of asking
                            // GetId_ZTesting.
                            if (mm != -1)
                            {
                                AcId = Program.ObjItemDL.GetId_ZTesting("I", mm);
                            }
                            objIm.Id__IM_ItemId = AcId;
                            objIm.RecordId__IM_RecId = mm;
                            objIm.Year__IM_Year = Program.CurrentYear;
                            objIm.Name__IM_ItemName = dt.Rows[j]["m_INAME"].ToString().Trim();
                            objIm.DisplayName__IM_ItemAlias = dt.Rows[j]["m_IALIAS"].ToString().Trim();

                            objIm.Code__IM_ItemCode = objIm.Name__IM_ItemName;
                            // Converting the long id through int.Parse throws if the id exceeds
                            // the int range.
                            int ItmId = int.Parse(AcId.ToString());
                            bool AccNmStatus = Program.ObjItemDL.IsDuplicate_Item(objIm.Name__IM_ItemName, ItmId, objIm.Flag__IM_Flag.ToString());

                            // A duplicate name and alias each get a single dot; no second check is
                            // made.
                            if (AccNmStatus)
                            {
                                objIm.Name__IM_ItemName = objIm.Name__IM_ItemName + ".";
                                objIm.DisplayName__IM_ItemAlias = objIm.DisplayName__IM_ItemAlias + ".";
                            }

                            objIm.Opening__IM_Opening = 0;

                            // Items default to the pieces unit; only source group 1 switches to
                            // metres below.
                            objIm.UnitId__IM_UnitId = Program.oGlobal.PcsUnit;
                            if (dt.Rows[j]["m_IGRPRID"].ToString() != "" && dt.Rows[j]["m_IGRPRID"] != null)
                            {

                                string mIGRPRID = dt.Rows[j]["m_IGRPRID"].ToString().Trim();

                                if (mIGRPRID != "")
                                {
                                    // The first two characters of the group reference are dropped
                                    // and the rest parsed. For example "XY 2" gives 2 and then
                                    // group 10200002, while numbers other than 1 to 3 are stored
                                    // as they are.
                                    mIGRPRID = mIGRPRID.Substring(2);
                                    mIGRPRID = mIGRPRID.Trim();
                                    int GlRID = int.Parse(mIGRPRID);
                                    if (GlRID == 1)
                                    {
                                        GlRID = 10200001;
                                        objIm.UnitId__IM_UnitId = Program.oGlobal.MtrsUnit;
                                    }
                                    else if (GlRID == 2)
                                    {
                                        GlRID = 10200002;
                                    }
                                    else if (GlRID == 3)
                                    {
                                        GlRID = 10200003;
                                    }
                                    objIm.GroupNo__IM_GrpNo = GlRID;

                                }


                            }
                            LorraTor.AmiData objAMData = new LorraTor.AmiData();
                            objIm.SaveFlag = "New";
                            objAMData = (LorraTor.AmiData)objIm;

                            // Each item is saved as soon as it is built, so a failure mid-loop
                            // keeps the earlier items.
                            ObjAmiDL.Save(objAMData);



                            Count = Count + 1;
                            i = i + 1;
                        }


                        MessageBox.Show("Count" + Count);
                        cn1.Close();

                        Program.oGlobal.objLog.WriteLog(LogFileName1);
                        Program.oGlobal.objLog.WriteLog("frmZTesting ~ btnAccTransfer_Click() ~ End.");
                        break;
                    case DialogResult.No:
                        break;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmZTesting ~ btnEVRARAAccTransfer: " + ex.Message + "Source: " + ex.Source);
                MessageBox.Show(i.ToString());
            }
        }






        /// <summary>
        /// Fills the source groups from the Access file first and then the target groups from
        /// MySQL; each fill reports its own errors.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            FillcmbGSSgrpName(txtAccessDbNameNew.Text.ToString());
            FillcmbAbm6grpName_GSS();
        }

        private void button22_Click(object sender, EventArgs e)
        {
            // Converts the city and state ids written by the account transfer into names and then
            // fills the GST state code and name. It has no confirmation and no error handling.
            cn = objCmp.ConnectForReader(0);

            // Matches ad_city to master_geotree.g_rid. With a left join, a row with no match has
            // its city set to NULL, so this must run while ad_city still holds source ids.
            String cmdStr6 = " UPDATE account_detail A " +Environment.NewLine;
            cmdStr6 = cmdStr6 + "  left JOIN (select * from   master_geotree ) B " + Environment.NewLine;
            cmdStr6 = cmdStr6 + " on   A.ad_city = B.g_rid  and !isnull(g_rid)" + Environment.NewLine;
            cmdStr6 = cmdStr6 + "   SET A.ad_city = B.g_GEONAME " + Environment.NewLine;

            MySqlCommand cmd6 = new MySqlCommand(cmdStr6, cn);
            cmd6.ExecuteNonQuery();

            // The state is replaced by its geo name in the same way and needs the same
            // precondition.
            String cmdStr8 = " UPDATE account_detail A " + Environment.NewLine;
            cmdStr8 = cmdStr8 + "  left JOIN (select * from   master_geotree ) B " + Environment.NewLine;
            cmdStr8 = cmdStr8 + " on   A.ad_state = B.g_rid " + Environment.NewLine;
            cmdStr8 = cmdStr8 + "   SET A.ad_state = B.g_GEONAME " + Environment.NewLine;

            MySqlCommand cmd8 = new MySqlCommand(cmdStr8, cn);
            cmd8.ExecuteNonQuery();


            // This must follow the state update above, because it matches ad_state by state name
            // against z_state_master.s_name; rows with no match get NULL code and state.
            String cmdStr9 = " UPDATE account_detail A " + Environment.NewLine;
            cmdStr9 = cmdStr9 + "  left JOIN (select * from z_state_master) B " + Environment.NewLine;
            cmdStr9 = cmdStr9 + " on   A.ad_state = B.s_name " + Environment.NewLine;
            cmdStr9 = cmdStr9 + "   SET A.AD_GStateCode = B.s_code  , A.AD_GState = B.s_name " + Environment.NewLine;
           
            MySqlCommand cmd9 = new MySqlCommand(cmdStr9, cn);
            cmd9.ExecuteNonQuery();

            MessageBox.Show("Done");

        }

        /// <summary>
        /// For each row of master_itemrate, sets the purchase and sale rate on the MySQL items with
        /// the same name. When no item matches, it creates one in group 10200002, unless the
        /// duplicate check reports the name as taken.
        /// </summary>
        private void button24_Click(object sender, EventArgs e)
        {

            try
            {
                DialogResult result;
                result = MessageBox.Show("Are You sure Want transfer itemrate", "Account", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:

                        string LogFileName1 = "frmZTesting ~ btnAccTransfer_Click() ~ Start.";
                        Program.oGlobal.objLog.WriteLog(LogFileName1);

                        AccessDBName = txtAccessDbNameNew.Text;

                        strName = AccessDBName.ToString();
                        int position = strName.IndexOf(".");
                        strName = strName.Substring(3, position - 3);
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;


                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();


                        string tableName = "master_itemrate";
                        string CmdStr = "  ";

                        // Reads every rate row in AUTOID order.
                        CmdStr = CmdStr + "select * from " + tableName + " M Order By M.m_AUTOID";

                        OleDbDataAdapter adpt = new OleDbDataAdapter(CmdStr, cn1);
                        DataTable dt = new DataTable();

                        adpt.Fill(dt);


                        int Count = 0;
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            double purRate = 0;
                            double salerate = 0;
                            string itemName = dt.Rows[j]["m_INAME"].ToString().Trim();
                            purRate = Convert.ToDouble(dt.Rows[j]["m_PURCHASEPRICES"].ToString().Trim());
                            salerate = Convert.ToDouble(dt.Rows[j]["m_SALESPRICES"].ToString().Trim());


                            // A connection is opened again for every row and assigned to the same
                            // cn field.
                            cn = objCmp.ConnectForReader(0);

                            // The rates are joined into the SQL text, while the item name goes
                            // through a parameter, so names with quotes match as typed.
                            String cmdStr6 = " UPDATE items A set IM_PRate1 = " + purRate + ", IM_SRate1 = " + salerate + Environment.NewLine;
                            cmdStr6 = cmdStr6 + "  where  IM_ItemName = @ItemName" + Environment.NewLine;

                            MySqlCommand cmd6 = new MySqlCommand(cmdStr6, cn);
                            cmd6.Parameters.AddWithValue("@ItemName", itemName);
                            // Zero affected rows means no item has that exact name, which is the
                            // only case that creates a new item.
                            int RegUP = cmd6.ExecuteNonQuery();


                            if (RegUP == 0)
                            {
                                ABM6_Item.Item objIm = new ABM6_Item.Item();



                                long AcId = 0;


                                objIm.MacId__IM_MacId = Program.oGlobal.MacId;

                                // New items get a fresh record id from GetRecId, and GetId turns
                                // it into the item id.
                                objIm.RecordId__IM_RecId =Program.ObjItemDL.GetRecId("I");
                                objIm.Id__IM_ItemId = Program.ObjItemDL.GetId("I", objIm.RecordId__IM_RecId, "Y");
                               
                                objIm.Year__IM_Year = Program.CurrentYear;
                                objIm.Name__IM_ItemName = itemName;
                                objIm.DisplayName__IM_ItemAlias = itemName;

                                objIm.Code__IM_ItemCode = objIm.Name__IM_ItemName;

                                objIm.PurchaseRate1__IM_PRate1 = purRate;
                                objIm.SaleRate1__IM_SRate1 = salerate;


                                int ItmId = int.Parse(AcId.ToString());
                                // The duplicate check runs with id 0, because AcId is never
                                // changed from 0 in this method.
                                bool AccNmStatus = Program.ObjItemDL.IsDuplicate_Item(objIm.Name__IM_ItemName, ItmId, objIm.Flag__IM_Flag.ToString());

                                if (!AccNmStatus)
                                {


                                    objIm.Opening__IM_Opening = 0;

                                    objIm.UnitId__IM_UnitId = Program.oGlobal.PcsUnit;
                                    // Created items go to group 10200002 with the pieces unit and
                                    // a zero opening.
                                    objIm.GroupNo__IM_GrpNo = 10200002;

                                    LorraTor.AmiData objAMData = new LorraTor.AmiData();
                                    objIm.SaveFlag = "New";
                                    objAMData = (LorraTor.AmiData)objIm;

                                    ObjAmiDL.Save(objAMData);
                                }
                            }

                            // Count grows for every source row, whether it updated items, created
                            // one or did nothing.
                            Count =Count + 1;
                        }

                        

                        MessageBox.Show("Count" + Count);
                        cn1.Close();

                        Program.oGlobal.objLog.WriteLog(LogFileName1);
                        Program.oGlobal.objLog.WriteLog("frmZTesting ~ btnAccTransfer_Click() ~ End.");
                        break;
                    case DialogResult.No:
                        break;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmZTesting ~ btnEVRARAAccTransfer: " + ex.Message + "Source: " + ex.Source);
                
            }
        }
    }
}
