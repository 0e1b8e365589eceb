/*
 * Applies patches 76 to 80 as button handlers of the patch history form, in a fixed chain. Each
 * handler acts only once the previous patch's button is disabled, and it disables its own button
 * afterwards on both success and failure. Patches 76, 77, 78 and 80 run a SQL script, guarded by
 * Get_Id returning 0, first on the connection from objCmp.ConnectForReader and then, when
 * RunAllCompanyPatch is "T", on every database listed in objCmp.dtCmpName. Patch 79 writes invoice
 * print settings into INI files instead. Each handler then sets the shared CurrentVerson, date and
 * Msg fields and calls Save with its patch number.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using MySql.Data.MySqlClient;
using ClassLibrary1;

namespace ABM_6.MDI
{
    public partial class frmPatchHistory1617 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Adds a V_ReferenceType column after V_IsAgainBill to both vouchers_advance and vouchers,
        /// so the two tables keep the same layout; MySQL fills existing rows with the '' default.
        /// </summary>
        private void btnPatch76_Click(object sender, EventArgs e)
        {
            try {
                // Running order is enforced through button state: this patch acts only once
                // btnPatch75 is disabled. Otherwise only a reminder is shown, and no SQL, version
                // field or Save call is touched.
                if (btnPatch75.Enabled == false) {
                    // A non-zero Get_Id(76) skips the SQL but still falls through to set the
                    // version, disable the button and call Save, so a click on a patch whose id is
                    // already found still reports success.
                    if (Get_Id(76)==0) {
                        string Str = "";
                        // Both ALTER statements travel in one command text, separated by
                        // semicolons and newlines.
                        Str = Str + " ALTER TABLE `vouchers_advance` ADD COLUMN `V_ReferenceType` VARCHAR(45) NULL DEFAULT ''  AFTER `V_IsAgainBill` ;  " + Environment.NewLine;
                        Str = Str + " ALTER TABLE `vouchers` ADD COLUMN `V_ReferenceType` VARCHAR(45) NULL DEFAULT ''  AFTER `V_IsAgainBill` ;  " + Environment.NewLine;
                            // The script is first applied through the connection from
                            // ConnectForReader; cn is a shared field and is replaced by each later
                            // connection in the loop below.
                            cn = objCmp.ConnectForReader();
                            MySqlCommand cmd = new MySqlCommand(Str, cn);
                            cmd.ExecuteNonQuery();

                            // With RunAllCompanyPatch set to "T" the same script text is replayed
                            // on every database named in dtCmpName; any other value limits the
                            // patch to the first connection.
                            if (Program.oGlobal.RunAllCompanyPatch == "T") {
                                // An exception in any database leaves the loop at once, so the
                                // companies after it are not patched and the catch path runs.
                                for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++) {
                                    string DBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                    cn = objCmp.ConnectForNewConnection(DBName);
                                    // Databases for which ConnectForNewConnection gives null are
                                    // passed over without any message.
                                    if (cn != null) {
                                        cmd = new MySqlCommand(Str, cn);
                                        cmd.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    // The version text and date are set on both the applied and the skipped path;
                    // patches 76 and 77 carry the same version string.
                    CurrentVerson = "6.2.91.14" + Environment.NewLine;
                    btnPatch76.Enabled = false;
                    // The date string is parsed as day/month/year whatever the current culture is.
                    date = DateTime.ParseExact("11/07/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    // Save is called only after CurrentVerson, date and Msg have been set for this
                    // patch.
                    Save(76, "PatchUser");
                    MessageBox.Show(Msg);
                } else {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            } catch (Exception ex) {
                // The first assignment is overwritten at once, so only "UnSuccess........" is left
                // in Msg. A message box shows the error on this path.
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                Msg = "UnSuccess........";
                // Save and the button disable also happen on failure, so a failed patch 76 still
                // unlocks patch 77.
                Save(76, "PatchUser");
                btnPatch76.Enabled = false;
                MessageBox.Show(Msg + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Redefines HM_HSNCode in g_hsn_master as VARCHAR(450) with an empty-string default;
        /// CHANGE COLUMN keeps the same column name and alters only its definition.
        /// </summary>
        private void btnPatch77_Click(object sender, EventArgs e)
        {
            try {
                // Unlocked only after patch 76's button has been disabled by either its success or
                // its catch path.
                if (btnPatch76.Enabled == false) {
                    if (Get_Id(77)==0) {
                        string Str = "";
                        Str = Str + " ALTER TABLE `g_hsn_master` CHANGE COLUMN `HM_HSNCode` `HM_HSNCode` VARCHAR(450) NULL DEFAULT ''  ;  " + Environment.NewLine;
                        cn = objCmp.ConnectForReader();
                        MySqlCommand cmd = new MySqlCommand(Str, cn);
                        cmd.ExecuteNonQuery();

                        if (Program.oGlobal.RunAllCompanyPatch == "T") {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++) {
                                string DBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(DBName);
                                if (cn != null) {
                                    cmd = new MySqlCommand(Str, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    CurrentVerson = "6.2.91.14" + Environment.NewLine;
                    btnPatch77.Enabled = false;
                    date = DateTime.ParseExact("17/07/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(77, "PatchUser");
                    MessageBox.Show(Msg);
                } else {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            } catch (Exception ex) {
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                Msg = "UnSuccess........";
                Save(77, "PatchUser");
                btnPatch77.Enabled = false;
                MessageBox.Show(Msg + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Creates account 29900001, named GST Purchase A/C, in three tables: a master row, a
        /// detail row and a balance row for the 2017-2018 year. All three share 29900001 as their
        /// account id, which is what ties them together.
        /// </summary>
        private void btnPatch78_Click(object sender, EventArgs e)
        {
            try {
                if (btnPatch77.Enabled == false) {
                    if (Get_Id(78) == 0) {
                        string Str = "";
                        Str = Str + " insert into account_master  " + Environment.NewLine;
                        Str = Str + " (AM_AccId,AM_MacId,AM_RecId,AM_UserId,AM_AccCode,AM_AccName,AM_AccAlias,AM_AccType,AM_Flag,AM_GrpNo,AM_SubGrpNo,AM_Level,AM_Year, " + Environment.NewLine;
                        Str = Str + " AM_Opening,AM_OpeningSign,AM_Closing,AM_ClosingSign,AM_Remarks,AM_OpeningFlag,AM_Suffix,AM_Prefix,AM_Type,AM_UpOpening)  " + Environment.NewLine;
                        Str = Str + " values (29900001,1,1,-2,'GST Purchase A/C','GST Purchase A/C','GST Purchase A/C','E','A',10100301,0,3,'2017-2018',0,'C',0,'','','F','','G','G',''); " + Environment.NewLine;
                        Str = Str + "  insert into account_detail   " + Environment.NewLine;
                        Str = Str + "  (AD_AccId,AD_UserId,AD_CtPerson1,AD_CtPerson2,AD_CtPerson3,AD_CtMob1,AD_CtMob2,AD_CtMob3,AD_CtChk1,AD_CtChk2,AD_CtChk3,AD_RateListId,  " + Environment.NewLine;
                        Str = Str + "  AD_Address1,AD_Address2,AD_Address3,AD_Area,AD_City,AD_Pin,AD_State,AD_Country,AD_Phone_O1,AD_Phone_O2,AD_Phone_R,AD_Fax,AD_BankACnum,  " + Environment.NewLine;
                        Str = Str + "  AD_Mobile1,AD_Mobile2,AD_Email,AD_Website,AD_DLNo1,AD_DLNo2,AD_PrintingAddress,AD_CSTNo,AD_SGSTNo,AD_CGSTNo,AD_IGSTNo,AD_TinNo,AD_PANNo,  " + Environment.NewLine;
                        Str = Str + "  AD_AadharNo,AD_LicenceNo,AD_Licencedate,AD_LicenceExpdate,AD_ReferenceName,AD_ReferenceNo,AD_ReputedPersonName,AD_ReputedPersonNo,AD_ECCNo,  " + Environment.NewLine;
                        Str = Str + "  AD_ESICNo,AD_OANo,AD_RegistrationNo,AD_PFNo,AD_Division,AD_Range,AD_Comm,AD_ExtraNo1,AD_ExtraNo2,AD_AgentId1,AD_AgentId2,AD_HasteId,AD_PartyId,  " + Environment.NewLine;
                        Str = Str + "  AD_MainParty,AD_ShowInAll,AD_Transport,AD_DBCPerc,AD_QtyDisc,AD_CreditDays,AD_CreditLimit,AD_Discount,AD_UsedInVat,AD_TaxTypeId,AD_InvTypeId,  " + Environment.NewLine;
                        Str = Str + "  AD_TaxPer,AD_TaxForm,AD_VatType,AD_Tax1AccId,AD_TDSFlag,AD_TDSPer,AD_TaxFormDesc,AD_TransportId,AD_BankName,AD_BranchName,AD_IFCSCode,AD_CINNo,  " + Environment.NewLine;
                        Str = Str + "  AD_Remarks,AD_DeliveryAt,AD_BlackCustFlag,AD_CommType,AD_CommRate,AD_CashCredit,AD_CtPerson4,AD_CtPerson5,AD_CtMob4,AD_CtMob5,AD_CtChk4,AD_CtChk5,  " + Environment.NewLine;
                        Str = Str + "  AD_TinPassword,AD_District,AD_GState,AD_GStateCode)   " + Environment.NewLine;
                        // The values are matched to the column list above by position, so adding
                        // or removing a column means editing both lists at the same place.
                        Str = Str + "  values (29900001,-2,'','','','','','','F','F','F',0,'','','','','','','Gujarat','','','','','','','','','','','','','Gujarat','','','','','','','','',  " + Environment.NewLine;
                        Str = Str + "  Null,Null,'','','','','','','','','','','','','','',0,0,0,29900001,'Y','N','','','',0,0,0,'Y',10,2,0,'','-',0,'N',0,'',0,'','','','','','','F','Pcs',  " + Environment.NewLine;
                        Str = Str + "  0,'','','','','','F','F','','','','');  " + Environment.NewLine;
                        // account_balance is filled without a column list, so the ten values must
                        // match the table's own column order and count.
                        Str = Str + "  insert into account_balance values (1718,'2017','2018','2017-2018',29900001,0,'C',0,'C','F');  " + Environment.NewLine;
                        cn = objCmp.ConnectForReader();
                        MySqlCommand cmd = new MySqlCommand(Str, cn);
                        cmd.ExecuteNonQuery();

                        // The three inserts are replayed on each company database as one text,
                        // exactly as they ran on the first connection.
                        if (Program.oGlobal.RunAllCompanyPatch == "T") {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++) {
                                string DBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(DBName);
                                if (cn != null) {
                                    cmd = new MySqlCommand(Str, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    CurrentVerson = "6.2.93.0" + Environment.NewLine;
                    btnPatch78.Enabled = false;
                    date = DateTime.ParseExact("27/07/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(78, "PatchUser");
                    MessageBox.Show(Msg);
                } else {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            } catch (Exception ex) {
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                Msg = "UnSuccess........";
                Save(78, "PatchUser");
                btnPatch78.Enabled = false;
                MessageBox.Show(Msg + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Writes invoice print and tax line settings into INI files rather than the database.
        /// Unlike the SQL patches, it has no Get_Id guard and ignores RunAllCompanyPatch, so every
        /// run writes the same keys for every listed company.
        /// </summary>
        private void btnPatch79_Click(object sender, EventArgs e)
        {
            try {
                if (btnPatch78.Enabled == false) {
                    // The loop runs one step past the last row. For 3 company rows, i = 0, 1 and 2
                    // use each row's CmpINI and i = 3 uses Program.oGlobal.CompanyIni; with no
                    // rows, only CompanyIni is written.
                    for (int i = 0; i < objCmp.dtCmpName.Rows.Count + 1; i++) {
                        string Path = "";
                        if (i >= objCmp.dtCmpName.Rows.Count)
                        { Path = Program.oGlobal.CompanyIni; } else { Path = objCmp.dtCmpName.Rows[i]["CmpINI"].ToString(); }
                        // Each InvoiceTypeNew value is a comma-separated triple of copy label,
                        // report name and a T/F flag. The keys are grouped by report (10-14,
                        // 20-24, 30-34), and only the Original entry of each group carries T.
                        INIAccess.INIWrite(Path,"DBSalesGInvoiceList","InvoiceTypeNew10","Original,rptGInvoiceDReport1,T");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew11", "Duplicate,rptGInvoiceDReport1,F");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew12", "Transport,rptGInvoiceDReport1,F");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew13", "Agent Copy,rptGInvoiceDReport1,F");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew14", "Triplicate,rptGInvoiceDReport1,F");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew20", "Original,rptGInvoiceDReport2,T");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew21", "Duplicate,rptGInvoiceDReport2,F");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew22", "Transport,rptGInvoiceDReport2,F");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew23", "Agent Copy,rptGInvoiceDReport2,F");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew24", "Triplicate,rptGInvoiceDReport2,F");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew30", "Original,rptGInvoiceDReport3,T");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew31", "Duplicate,rptGInvoiceDReport3,F");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew32", "Transport,rptGInvoiceDReport3,F");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew33", "Agent Copy,rptGInvoiceDReport3,F");
                        INIAccess.INIWrite(Path, "DBSalesGInvoiceList", "InvoiceTypeNew34", "Triplicate,rptGInvoiceDReport3,F");
                        // The InvoiceAgencyNew entries R22, R23 and R24 hold CGST, SGST and IGST
                        // lines and R19 a Total_04 line, each written verbatim as a seven-part
                        // comma-separated value.
                        INIAccess.INIWrite(Path, "InvoiceAgencyNew", "R22_Name", "TX_08,CGST,T,+,T-04,=,0");
                        INIAccess.INIWrite(Path, "InvoiceAgencyNew", "R23_Name", "TX_09,SGST,T,+,T-04,=,0");
                        INIAccess.INIWrite(Path, "InvoiceAgencyNew", "R24_Name", "TX_10,IGST,T,+,T-04,=,0");
                        INIAccess.INIWrite(Path, "InvoiceAgencyNew", "R19_Name", "T_04,Total_04,T,+,T-04,=,0");
                    }
                    CurrentVerson = "6.2.93.0" + Environment.NewLine;
                    btnPatch79.Enabled = false;
                    date = DateTime.ParseExact("27/07/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    // Save runs once, after all INI files have been written; an exception from any
                    // INIWrite stops the loop and goes to the catch, so the later files are not
                    // written.
                    Save(79, "PatchUser");
                    MessageBox.Show(Msg);
                } else {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            } catch (Exception ex) {
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                Msg = "UnSuccess........";
                Save(79, "PatchUser");
                btnPatch79.Enabled = false;
                MessageBox.Show(Msg + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Replaces the items row with IM_ItemId 0 by a fresh placeholder whose text fields are
        /// single spaces and whose flag is 'K'.
        /// </summary>
        private void btnPatch80_Click(object sender, EventArgs e)
        {
            try {
                if (btnPatch79.Enabled == false) {
                    if (Get_Id(80) == 0) {
                        string Str = "";
                        // Deleting first means that, when both statements succeed, exactly one row
                        // with IM_ItemId 0 is left, however many existed before.
                        Str = Str + " delete from Items where IM_ItemId  = 0; " + Environment.NewLine;
                        // Numeric columns are given quoted values such as '0'; MySQL converts them
                        // to numbers on insert.
                        Str = Str + " INSERT INTO `items` (`IM_ItemId`, `IM_MacId`, `IM_RecId`, `IM_UserId`, `IM_Year`, `IM_ItemCode`, `IM_ItemName`, `IM_ItemAlias`, `IM_ItemDesc`, `IM_Flag`, `IM_GrpNo`, `IM_SubGrpNo`) VALUES ('0', '0', '0', '1', '2017-2018', ' ', ' ', ' ', ' ', 'K', '0', '0'); " + Environment.NewLine;
                        cn = objCmp.ConnectForReader();
                        MySqlCommand cmd = new MySqlCommand(Str, cn);
                        cmd.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T") {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++) {
                                string DBName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(DBName);
                                if (cn != null) {
                                    cmd = new MySqlCommand(Str, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // Patch 80 moves the version string to 6.2.93.4.
                    CurrentVerson = "6.2.93.4" + Environment.NewLine;
                    btnPatch80.Enabled = false;
                    date = DateTime.ParseExact("03/08/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    Msg = "Success........" + Environment.NewLine;
                    Save(80, "PatchUser");
                    MessageBox.Show(Msg);
                } else {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            } catch (Exception ex) {
                Msg = "Err ~ frmZ_Testing ~  btnPatch18_Click :" + Environment.NewLine;
                Msg = "UnSuccess........";
                // As in the earlier patches, the failure path still records patch 80 and disables
                // its button.
                Save(80, "PatchUser");
                btnPatch80.Enabled = false;
                MessageBox.Show(Msg + Environment.NewLine + ex.Message);
            }
        }
    }
}
