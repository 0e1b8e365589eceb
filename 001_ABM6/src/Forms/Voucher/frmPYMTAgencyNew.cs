/*
 * Runs the agency payment voucher screen. A supplier is picked, optionally with a customer, and
 * their pending references load into the grid as invoice rows. The payment is then split over a
 * bank, a cash and six adjustment accounts, each with its own amount box. Hidden grid row 0 holds
 * the account id of each amount column 11 to 18, row 1 mirrors the amount boxes, and invoice rows
 * sit just above the last row. Saving checks each box against the grid total, builds the voucher
 * and one reference record per invoice row, saves them and may print. Fill_ControlsWithData sets
 * up an edit; otherwise the first Activated event does it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.Voucher
{
    public partial class frmPYMTAgencyNew : Form
    {
        /// <summary>
        /// Shared scratch text for the last log or error message. Every catch block overwrites it
        /// before showing and logging it, and btnSave_Click reuses it for its success message.
        /// </summary>
        string LogMessage;

        /// <summary>
        /// Mode switch read by the save, Set_DataObject, btnBank_Click and the startup code. Only
        /// the exact strings "New" and "Edit" take a branch. Any other value makes a save run its
        /// checks, save nothing, clear the bank detail list and still offer printing.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Gate for dataGridView1_CellValueChanged. Set_DataGridView holds it false while it
        /// rebuilds the grid, so writing labels and row-0 ids does not start the grid
        /// recalculation, and it turns the gate back on when the build ends.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set when Fill_ControlsWithData has prepared the form, so the first Activated event skips
        /// its own reset and does not wipe the voucher just loaded.
        /// </summary>
        bool blnLoaded = false;
        /// <summary>
        /// Makes the Activated handler do its work only on the first activation; later focus
        /// changes return straight away.
        /// </summary>
        bool blnActivatedOnce = false;
        /// <summary>
        /// Set by the catch blocks of Set_DataObject and Set_TransactionData, and cleared at the
        /// start of Set_DataObject. btnSave_Click checks it after the build, so a half-built
        /// voucher is not passed to Save.
        /// </summary>
        bool blnDataObjectFailed = false;
        /// <summary>
        /// Voucher record that Set_DataObject fills from the controls and Save writes.
        /// Fill_ControlsWithData replaces it with the record Read returns for ReceiptId, so in edit
        /// mode the stored entry date carries through to the save.
        /// </summary>
        ABM6_Voucher.Payment ObjReceipt = new ABM6_Voucher.Payment();
        public long CId = 0;
        public long SId = 0;
        /// <summary>
        /// Id of the voucher being edited. It is read by Fill_ControlsWithData, the number
        /// uniqueness check, the bank dialog in edit mode and the commission dialog. It stays 0
        /// unless a caller sets it.
        /// </summary>
        public long ReceiptId = 0;

        /// <summary>
        /// Data layer used for voucher numbers, the duplicate-number check, reading, saving and the
        /// print data. It is built once per form from the program-wide connection and global
        /// settings.
        /// </summary>
        ABM6_Voucher.DataLayer.PYMTAgencyDL ObjPYMTAgencyDL = new ABM6_Voucher.DataLayer.PYMTAgencyDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Per-invoice reference records. Set_TransactionData clears and rebuilds them on every
        /// save attempt, and they are passed to Save.
        /// </summary>
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        List<ABM6_reference.referenceT> ObjreferenceTLst = new List<ABM6_reference.referenceT>();
        /// <summary>
        /// Bank detail lines taken back from the bank amount dialog by btnBank_Click. They are
        /// handed to Save and cleared after each save, so the next voucher starts with none.
        /// </summary>
        List<ABM6_reference.referenceD> ObjreferenceDLst = new List<ABM6_reference.referenceD>();
        /// <summary>
        /// Commission list exchanged with the commission dialog and passed to Save.
        /// Fill_ControlsWithData and alstSupp_SelIndexChanged declare local lists with this same
        /// name, so their pending-reference reads leave this field as it is.
        /// </summary>
        List<ABM6_reference.referenceM> ObjInvLst = new List<ABM6_reference.referenceM>();
        /// <summary>
        /// Becomes "T" only when the loaded voucher carries a bank date. In edit mode
        /// Set_DataObject writes dtpbankdate back only while this is "T".
        /// </summary>
        public string Dateflag = "F";

        /// <summary>
        /// Comma-separated account ids of the chosen supplier. They come from its detail accounts,
        /// or are just its own id when it has none, and they filter the pending-reference reads.
        /// </summary>
        string strSuppId = "";
        /// <summary>
        /// The same kind of list for the chosen customer. It stays empty while no customer is
        /// chosen and is passed on empty in that case.
        /// </summary>
        string strCustId = "";

        /// <summary>
        /// Only builds the designer controls. Lists, grid and voucher number are set up later by
        /// Fill_ControlsWithData or by the first Activated event.
        /// </summary>
        public frmPYMTAgencyNew()
        {
            InitializeComponent();
        }
          /// <summary>
          /// Checks the header fields in a fixed order and stops at the first failure, showing a
          /// warning and focusing the control at fault. It returns true only when all four checks
          /// pass. The amount checks against the grid come afterwards, in btnSave_Click.
          /// </summary>
          bool ValidateNew()
        {
            bool flag = true;


            
            // An empty selected text counts as no supplier; the supplier id itself is not looked
            // at here.
            if (alstSupp.SelText == "")
            {
                MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstSupp.Focus();
                return flag = false;

            }

            else if (cmbBank.Text.ToString() == "")
            {
                MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbBank.Focus();
                return flag = false;
            }
            else if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
            {
                // Only an empty box or the exact text "0" is rejected here. The key filter on this
                // box already limits typing to digits.
                MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRcptNo.Focus();
                return flag = false;
            }
            // The date check runs last. On failure it fills strErrMsg with the text to show, and
            // that text blocks the save.
            string strErrMsg = "";
            if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strErrMsg) == false)
            {
                MessageBox.Show(strErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtpDate.Focus();
                return flag = false;
            }
          
            return flag;
        }
        /// <summary>
        /// Runs when the form loads: applies the theme and the current user's rights. An error is
        /// shown and logged, and the form still opens.
        /// </summary>
        private void frmPYMTAgencyNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Save flow: header validation, then a match between each of the eight amount columns'
        /// grid total and its box, then a voucher-number uniqueness check, then building the data
        /// object and saving. An exception at any step lands in the catch at the end, where it is
        /// shown and logged, and nothing after the failing step runs.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                frmBankAmt ObjfrmBankAmt = new frmBankAmt();
               
               
                #region Validation
                if (!ValidateNew())
                {
                    return ;
                }
               
                // The last grid row is the one invoice rows are always inserted in front of, and
                // its column 11 is compared here with the bank amount box. Only a positive total
                // is checked, and the box must then hold exactly the same number. A total of 1500
                // passes with the box at 1500.00, while 1499.5 or an empty box stops the save. An
                // empty total cell fails the parse and ends in the catch.
                if (Convert.ToDouble(dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtBankAmt.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtBankAmt.Text.ToString()) != Convert.ToDouble(dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString()))
                        {
                            MessageBox.Show("Bank  Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Bank Amount is not Matching");
                        return;

                    }
                }
                // Column 12 carries the cash amount. A total of zero or less skips the check, so
                // an empty cash box is then allowed.
                if (Convert.ToDouble(dataGridView1[12, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtCashAmt.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtCashAmt.Text.ToString()) != Convert.ToDouble(dataGridView1[12, dataGridView1.Rows.Count - 1].Value.ToString()))
                        {
                            MessageBox.Show("Cash Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Cash Amount is not Matching");
                        return;

                    }
                }
                // Columns 13 to 18 belong to account rows 2 to 7 in order and are matched against
                // txtAmt2 to txtAmt7, each with the same positive-total rule.
                if (Convert.ToDouble(dataGridView1[13, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt2.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt2.Text.ToString()) != Convert.ToDouble(dataGridView1[13, dataGridView1.Rows.Count - 1].Value.ToString()))
                        {
                            MessageBox.Show("Goods Return Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Goods Return Amount is not Matching");
                        return;

                    }
                }


                // Column 14 is checked against txtAmt3.
                if (Convert.ToDouble(dataGridView1[14, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt3.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt3.Text.ToString()) != Convert.ToDouble(dataGridView1[14, dataGridView1.Rows.Count - 1].Value.ToString()))
                        {
                            MessageBox.Show("Rate Diff Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Rate Diff Amount is not Matching");
                        return;

                    }
                }

                // Column 15 is checked against txtAmt4.
                if (Convert.ToDouble(dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt4.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt4.Text.ToString()) != Convert.ToDouble(dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString()))
                        {
                            MessageBox.Show("Disc Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Disc Amount is not Matching");
                        return;
                    }
                }
                // Column 16 is checked against txtAmt5.
                if (Convert.ToDouble(dataGridView1[16, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt5.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt5.Text.ToString()) != Convert.ToDouble(dataGridView1[16, dataGridView1.Rows.Count - 1].Value.ToString()))
                        {
                            MessageBox.Show("CD Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("CD Amount is not Matching");
                        return;

                    }
                }
                // Column 17 is checked against txtAmt6.
                if (Convert.ToDouble(dataGridView1[17, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt6.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt6.Text.ToString()) != Convert.ToDouble(dataGridView1[17, dataGridView1.Rows.Count - 1].Value.ToString()))
                        {
                            MessageBox.Show("Brokerage Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Brokerage Amount is not Matching");
                        return;

                    }
                }
                // Column 18 is checked against txtAmt7, the last of the eight checks.
                if (Convert.ToDouble(dataGridView1[18, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt7.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt7.Text.ToString()) != Convert.ToDouble(dataGridView1[18, dataGridView1.Rows.Count - 1].Value.ToString()))
                        {
                            MessageBox.Show("interest Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("interest Amount is not Matching");
                        return;

                    }
                }
                 #endregion
           
                // ValidateNew has already rejected an empty box, so this parse gets digits.
                // ReceiptId goes along with the number: 0 for a new voucher, the loaded id when
                // editing. A false result means the number is taken.
                int No = int.Parse(txtRcptNo.Text.ToString());
                long Id = 0;
                bool flag = ObjPYMTAgencyDL.Validate_RcptNo(No, ReceiptId);                

                if (flag == false)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return;
                }
             
                // New mode saves, resets the form for the next entry and fetches the next number.
                // Clear_Fields runs first because it empties the grid, and Clear_Controls then
                // rebuilds it. In the other order the form would be left with no grid rows.
                if (SaveFlag == "New")
                {
                    #region Save
                    // Set_DataObject reports failure through blnDataObjectFailed instead of
                    // throwing, so the flag has to be checked before Save.
                    Set_DataObject();
                    if (blnDataObjectFailed) return;
                    Id = ObjPYMTAgencyDL.Save(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst, ObjInvLst);
                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    Clear_Controls();
                    dtpDate.Focus();
                    // Setting the number box runs its TextChanged handler, which rebuilds the
                    // displayed voucher number from it.
                    txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                    #endregion
                }
                else if (SaveFlag == "Edit")
                {
                    #region Update
                    // Edit mode saves over the loaded voucher and closes the form. Close does not
                    // end this method, so the bank list is still cleared and the print question
                    // can still appear afterwards.
                    Set_DataObject();
                    if (blnDataObjectFailed) return;
                    Id = ObjPYMTAgencyDL.Save(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst, ObjInvLst);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    this.Close();
                    #endregion
                }

                // The bank detail lines belong to the voucher just saved. Clearing them keeps them
                // from being attached to the next voucher.
                ObjreferenceDLst.Clear();


              
                // Print settings come from the company INI file. Printing is offered only when
                // PrintAfterSave is exactly "T", and PrintFlag names the report file, with a
                // default when the key is missing.
                string PrintAfterSave = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "PrintAfterSave", "F");
                string PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ReceiptAgencyNew", "PrintFlag", "Receiptagency");
            

                if (PrintAfterSave == "T")
                {
                    #region Direct Print
                    DialogResult dialogResult = MessageBox.Show("Do You want to Print Receipt  ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Id is the value Save returned for this voucher; it is passed on to the
                        // print step.
                        Direct_Print_AfterSave(Id, PrintFlag);
                    }
                    else
                    {
                        // Declining to print returns early, so the end-of-method log line is not
                        // written.
                        alstCustomer.Focus(); return;
                    }
                    #endregion
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints one saved voucher. It runs the data layer's two delete calls and then its insert
        /// call for Id. It then either sends the report named PrintFlag + ".rpt" straight to the
        /// printer, or shows it in a viewer when Print Preview is ticked. In both paths the machine
        /// id is the only parameter value filled in.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int d = ObjPYMTAgencyDL.Delete_Rpt_reference();
                ObjPYMTAgencyDL.Delete_Fromrpt_vouchers();
                int k = dataGridView1.Rows.Count;

                ObjPYMTAgencyDL.InsertData_In_RPTVoucherForReceipt(Id, "RCPTD", 'Y');

                ABM_6.Reports.Master.rptViewerCustomer obj_rptViewerCustomer = new Reports.Master.rptViewerCustomer();
                obj_rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                obj_rptViewerCustomer.ReportName = PrintFlag + ".rpt";
                obj_rptViewerCustomer.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled, with the machine id, while the
                // direct-print call is told there are three parameters.
                string[] Filepath = new string[10];
                Filepath[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(PrintFlag, Program.oGlobal.RptPath, 3, Filepath);
                }
                else
                {
                    // Preview path: the viewer is shown without waiting, so this method returns
                    // while it is still open.
                    obj_rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    obj_rptViewerCustomer.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies every header field and amount from the controls into ObjReceipt, then calls
        /// Set_TransactionData to rebuild the per-invoice records. It does not throw: a failure in
        /// its own code, or in Set_TransactionData's own code, is shown, logged and reported
        /// through blnDataObjectFailed.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // Reset first, so a failure from an earlier attempt does not block this one.
                blnDataObjectFailed = false;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (SaveFlag == "New")
                {
                    // The entry date is stamped only for a new voucher. In edit mode the value
                    // read with the voucher stays.
                    ObjReceipt.EntryDate__V_EntryDate = DateTime.Now;
                }
                ObjReceipt.ModifiedDate__V_ModifiedDate = DateTime.Now;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;

                // An empty id box means a new record and is sent as 0.
                if (txtid.Text == "") ObjReceipt.ID__V_Id = 0; else ObjReceipt.ID__V_Id = Convert.ToInt64(txtid.Text);
                ObjReceipt.Prefix__V_Prefix = txtPVoucherType.Text;
                ObjReceipt.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjReceipt.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjReceipt.VoucherType__V_Type = txtVType.Text;
                // Taking the date part drops the time of day.
                ObjReceipt.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjReceipt.Year__V_Year = Program.CurrentYear;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                // Both combo selections are cast to their item type. With nothing selected,
                // reading Value throws and the catch marks the build as failed.
                ObjReceipt.CashBankAccountId = ((Weldano.AmisysItem)(cmbBank.SelectedItem)).Value;
                ObjReceipt.CashAccId = ((Weldano.AmisysItem)(cmbCash.SelectedItem)).Value;
                ObjReceipt.SupplierAccountId = (long)alstSupp.SelId;

                // Each of the six accounts takes its amount from its text box when the box has
                // text. Only an empty box falls back to grid row 1, where a null, "0" or empty
                // cell gives 0. An empty box already makes its TextChanged handler store 0 in row
                // 1, so the fallback gives a non-zero amount only if row 1 was set some other way.
                ObjReceipt.Account2Id = (long)alstAccount2.SelId;
                if (txtAmt2.Text != null && txtAmt2.Text.ToString() != "")
                {
                    ObjReceipt.Account2Amt = Convert.ToDouble(txtAmt2.Text.ToString());
                }
                else
                {
                    if (dataGridView1[13, 1].Value != null && dataGridView1[13, 1].Value.ToString() != "0" && dataGridView1[13, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account2Amt = Convert.ToDouble(dataGridView1[13, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account2Amt = 0;
                    }
                }
                // Account 3 follows the same rule with txtAmt3 and column 14.
                ObjReceipt.Account3Id = (long)alstAccount3.SelId;
                if (txtAmt3.Text != null && txtAmt3.Text != "")
                {
                    ObjReceipt.Account3Amt = Convert.ToDouble(txtAmt3.Text.ToString());
                }
                else
                {
                    if (dataGridView1[14, 1].Value != null && dataGridView1[14, 1].Value.ToString() != "0" && dataGridView1[14, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account3Amt = Convert.ToDouble(dataGridView1[14, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account3Amt = 0;
                    }
                }


                // Account 4 follows the same rule with txtAmt4 and column 15.
                ObjReceipt.Account4Id = (long)alstAccount4.SelId;
                if (txtAmt4.Text != null && txtAmt4.Text != "")
                {
                    ObjReceipt.Account4Amt = Convert.ToDouble(txtAmt4.Text.ToString());
                }
                else
                {
                    if (dataGridView1[15, 1].Value != null && dataGridView1[15, 1].Value.ToString() != "0" && dataGridView1[15, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account4Amt = Convert.ToDouble(dataGridView1[15, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account4Amt = 0;
                    }
                }
                // Account 5 follows the same rule with txtAmt5 and column 16.
                ObjReceipt.Account5Id = (long)alstAccount5.SelId;
                if (txtAmt5.Text != null && txtAmt5.Text != "")
                {
                    ObjReceipt.Account5Amt = Convert.ToDouble(txtAmt5.Text.ToString());
                }
                else
                {
                    if (dataGridView1[16, 1].Value != null && dataGridView1[16, 1].Value.ToString() != "0" && dataGridView1[16, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account5Amt = Convert.ToDouble(dataGridView1[16, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account5Amt = 0;
                    }
                }
                // Account 6 follows the same rule with txtAmt6 and column 17.
                ObjReceipt.Account6Id = (long)alstAccount6.SelId;
                if (txtAmt6.Text != null && txtAmt6.Text != "")
                {
                    ObjReceipt.Account6Amt = Convert.ToDouble(txtAmt6.Text.ToString());
                }
                else
                {
                    if (dataGridView1[17, 1].Value != null && dataGridView1[17, 1].Value.ToString() != "0" && dataGridView1[17, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account6Amt = Convert.ToDouble(dataGridView1[17, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account6Amt = 0;
                    }
                }
                // Account 7 follows the same rule with txtAmt7 and column 18.
                ObjReceipt.Account7Id = (long)alstAccount7.SelId;
                if (txtAmt7.Text != null && txtAmt7.Text != "")
                {
                    ObjReceipt.Account7Amt = Convert.ToDouble(txtAmt7.Text.ToString());
                }
                else
                {
                    if (dataGridView1[18, 1].Value != null && dataGridView1[18, 1].Value.ToString() != "0" && dataGridView1[18, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account7Amt = Convert.ToDouble(dataGridView1[18, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account7Amt = 0;
                    }
                }
                // The bank and cash amounts use the same box-then-row-1 rule, reading columns 11
                // and 12.
                if (txtBankAmt.Text != null && txtBankAmt.Text != "")
                {
                    ObjReceipt.CashBankAmount = Convert.ToDouble(txtBankAmt.Text);
                }
                else
                {
                    if (dataGridView1[11, 1].Value != null && dataGridView1[11, 1].Value.ToString() != "0" && dataGridView1[11, 1].Value.ToString() != "")
                    {
                        ObjReceipt.CashBankAmount = Convert.ToDouble(dataGridView1[11, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.CashBankAmount = 0;
                    }
                }
                if (txtCashAmt.Text != null && txtCashAmt.Text != "")
                {
                    ObjReceipt.CashAmt = Convert.ToDouble(txtCashAmt.Text);
                }
                else
                {
                    if (dataGridView1[12, 1].Value != null && dataGridView1[12, 1].Value.ToString() != "0" && dataGridView1[12, 1].Value.ToString() != "")
                    {
                        ObjReceipt.CashAmt = Convert.ToDouble(dataGridView1[12, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.CashAmt = 0;
                    }
                }
               
                // The voucher total comes from txtTotalAmount, which Total_Receipt_Amount keeps as
                // the sum of all eight boxes. An empty total box fails this parse, and the build
                // fails with it.
                ObjReceipt.SupplierAmount = Convert.ToDouble(txtTotalAmount.Text.ToString());
                ObjReceipt.Remarks__V_Remarks = txtRemarks.Text;
                if (SaveFlag == "Edit")
                {
                    // The bank date is written only in edit mode, and only when the loaded voucher
                    // had one. Formatting to dd/MM/yyyy and parsing back drops the time, and the
                    // parse reads that text in the current culture's date order.
                    if (Dateflag == "T")
                    {
                        ObjReceipt.BankDate__V_BankDate =    DateTime.Parse(dtpbankdate.Value.ToString("dd/MM/yyyy"));
                    }
                }
                // The per-invoice records are built last, after every header value is set;
                // Set_TransactionData sets the failure flag itself.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnDataObjectFailed = true;
            }
        }
        /// <summary>
        /// Rebuilds ObjreferenceMLst with one reference record per invoice row, each carrying its
        /// detail lines from Set_reference_transactionData. Rows 0 to 2 and the last row are
        /// skipped, and only rows whose column 0 holds "I" become records.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {

                ObjreferenceMLst.Clear();
                int rGrdCnt = dataGridView1.Rows.Count;
                // Invoice rows start at index 3 and end just before the last row, because loading
                // inserts each one in front of the last row.
                for (int i = 3; i < rGrdCnt - 1; i++)
                {
                   
                    if (dataGridView1[0, i].Value.ToString() == "I")
                    {
                        ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                        ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceM.Type__R_Type = "PYMT";
                        ObjreferenceM.UserId__R_UserId = Program.UserId;
                        ObjreferenceM.Year__R_Year = Program.CurrentYear;
                        
                        // Columns 1 to 5 of an invoice row hold, as set at load, its serial
                        // number, reference id, reference type, document number and second account
                        // id.
                        ObjreferenceM.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                        ObjreferenceM.RefType__R_RefType = dataGridView1[3, i].Value.ToString();

                        ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                        ObjreferenceM.RecId__R_RecId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                        ObjreferenceM.UserId__R_UserId = Program.UserId;
                        ObjreferenceM.Year__R_Year = Program.CurrentYear;

                        ObjreferenceM.InvoiceNo = dataGridView1[4, i].Value.ToString();

                        // Every record carries this voucher's formatted number and date and the
                        // supplier's account id.
                        ObjreferenceM.No__R_No = txtRcptNumber.Text.ToString();
                        ObjreferenceM.Date__R_Date = DateTime.Parse(dtpDate.Value.ToString("dd/MM/yyyy"));
                        ObjreferenceM.AccId__R_AccId = (long)alstSupp.SelId;

                        ObjreferenceM.Acc2Id__R_Acc2Id = (long)Convert.ToInt32(dataGridView1[5, i].Value.ToString());
                        // Column 19 holds the amount this voucher settles on the row; the same
                        // amount is also turned into words for the record.
                        ObjreferenceM.Amount__R_Amt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                        ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                        ObjreferenceM.Sign__R_Sign = 'D';
                        // The row counts as cleared when the invoice amount in column 8 equals the
                        // earlier received amount in column 9 plus this voucher's amount in column
                        // 19. Against 10000, 7000 + 3000 gives "T" and 7000 + 2000 gives "F". If
                        // column 9 or 19 is empty the sum stays 0. If column 8 or 19 is null, the
                        // flag is not set at all.
                        double TotalAmt = 0;
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                            {
                                TotalAmt = Convert.ToDouble(dataGridView1[9, i].Value.ToString()) + Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                            }
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[19, i].Value != null)
                        {
                            if (Convert.ToDouble(dataGridView1[8, i].Value.ToString()) == TotalAmt)
                            {
                                ObjreferenceM.Clear__R_Clear = "T";
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }
                        }
                        // A cell holding a single space is treated as empty and skipped.
                        if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != " ")
                        {
                            ObjreferenceM.Remarks__R_Remarks = dataGridView1[30, i].Value.ToString();
                        }
                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != " ")
                        {
                            ObjreferenceM.CommAmt = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != " ")
                        {
                            ObjreferenceM.CommRcvdAmt = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        // The commission counts as cleared when its amount equals the commission
                        // received: 250 and 250 give 'T', while 250 and 100 give 'F'.
                        if (ObjreferenceM.CommAmt == ObjreferenceM.CommRcvdAmt)
                        {
                            ObjreferenceM.CommClearFlag = 'T';
                        }
                        else
                        {
                            ObjreferenceM.CommClearFlag = 'F';
                        }
                        // This overwrites any remark taken from column 30, so every record ends up
                        // with the voucher's remarks.
                        ObjreferenceM.Remarks__R_Remarks = txtRemarks.Text.ToString();
                        // The record is passed by reference so detail lines can be added to it; it
                        // joins the list only afterwards.
                        Set_reference_transactionData( ref ObjreferenceM,  i);


                        ObjreferenceMLst.Add(ObjreferenceM);
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnDataObjectFailed = true;
            }
        }
        /// <summary>
        /// Adds a detail line to the record for each amount column 11 to 18 where both the account
        /// id in hidden row 0 and the amount in row i are set and not "0". Each line takes its
        /// account from row 0 and its amount from row i, with sign "D". Row 0 column 15 holding 42
        /// with row i column 15 holding 120 gives one line: account 42, amount 120.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                // Row 0 columns 11 and 12 are refreshed from the bank and cash combos on every
                // call, so the detail lines use the current selections even where row 0 was filled
                // when the voucher was loaded.
                if (cmbBank.Text != "")
                {
                    dataGridView1[11, 0].Value = ((Weldano.AmisysItem)(cmbBank.SelectedItem)).Value;
                }
                if (cmbCash.Text != "")
                {
                    dataGridView1[12, 0].Value = ((Weldano.AmisysItem)(cmbCash.SelectedItem)).Value;
                }


                for (int j = 11; j <= 18; j++)
                {
                    if (dataGridView1[j, 0].Value != null && dataGridView1[j, 0].Value.ToString() != "0" && dataGridView1[j, 0].Value.ToString() != "")
                    {
                        if (dataGridView1[j, i].Value != null && dataGridView1[j, i].Value.ToString() != "0" && dataGridView1[j, i].Value.ToString() != "")
                        {
                            ABM6_reference.referenceT ObjreferenceD = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceD.Type__R_Type = "PYMT";

                            ObjreferenceD.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceD.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                            ObjreferenceD.SrNo__R_SrNo = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
                            if (j < 19)
                            {
                                // The account id is parsed as an int from the row-0 value. A value
                                // that does not parse throws, and the catch ends the method with
                                // the lines already added kept.
                                ObjreferenceD.AccId__R_AccId = Convert.ToInt32(dataGridView1[j, 0].Value.ToString());
                                if (dataGridView1[j, i].Value != null)
                                {
                                    ObjreferenceD.Amt__R_Amt = Convert.ToDouble(dataGridView1[j, i].Value.ToString());
                                }
                                else
                                {
                                    ObjreferenceD.Amt__R_Amt = 0;
                                }
                            }
                            ObjreferenceD.Sign__R_Sign = "D";
                            ObjreferenceM.ItemDetail.Add(ObjreferenceD);
                        }
                    }
                }
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the lists and grid for a fresh entry. It rebuilds the grid, reloads the bank and
        /// cash combos and clears both party lists. It then reads the six account captions from the
        /// company INI file and reloads each account list with its default selection.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The grid is built first, so row 0 takes the account ids the lists hold at that
                // moment; the ShowList calls below then set each list's default.
                Set_DataGridView();

                Fill_BankCombo();
                Fill_CashCombo();
                alstCustomer.Clear();
                alstSupp.Clear();

                // A missing caption key gives an empty label.
                lblAccount2.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption2", "");
                lblAccount3.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption3", "");
                lblAccount4.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption4", "");
                lblAccount5.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption5", "");
                lblAccount6.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption6", "");
                lblAccount7.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Caption7", "");

                alstAccount2_ShowList();
                alstAccount3_ShowList();
                alstAccount4_ShowList();
                alstAccount5_ShowList();
                alstAccount6_ShowList();
                alstAccount7_ShowList();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Blanks the entry fields after a save. The grid rows are cleared before the amount boxes
        /// are reset, so their TextChanged handlers find no rows and skip the grid writes. Emptying
        /// txtRcptNo makes its handler clear the displayed voucher number too.
        /// </summary>
        public void Clear_Fields()
        {
            try
            {
                txtid.Text = "";
                txtRcptNo.Text = "";
                txtRemarks.Text = "";
                alstCustomer.Clear();
                alstSupp.Clear(); 
                // The selected item's value is set to 0 directly, which alstSupp_SelIndexChanged
                // reads as no customer.
                alstCustomer.SelectedItem.Value = 0;
                // Index 0 needs at least one bank account in the combo. With an empty combo this
                // throws, and the resets below are skipped.
                cmbBank.SelectedIndex = 0;
                dataGridView1.Rows.Clear();
                txtBankAmt.Text = "0";
                txtAmt3.Text = "0";
                txtAmt2.Text = "0";

                txtAmt4.Text = "0";
                txtAmt5.Text = "0";
                txtAmt6.Text = "0";
                txtAmt7.Text = "0";
                txtTotalAmount.Text = "0";
                // Cash is left empty rather than "0". The save checks object to an empty cash box
                // only when the grid shows a positive cash total.
                txtCashAmt.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Raised when the customer list opens: places and sizes the popup and loads the
        /// customer-group accounts on every opening.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = 350;
                alstCustomer.Y_Axis = 250;
                alstCustomer.W_Width = 375;
                alstCustomer.H_Height = 350;
                alstCustomer.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCustomer.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the bank-group accounts into the bank combo and selects the first one by setting
        /// the text. Old items are cleared first, so repeated calls do not duplicate entries. With
        /// no accounts the combo stays empty and nothing is selected, and the bank cast in
        /// Set_DataObject then fails.
        /// </summary>
        public void Fill_BankCombo()
        {
            try
            {

                List<Weldano.AmisysItem> List = new List<Weldano.AmisysItem>();
                List = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());

                cmbBank.Items.Clear();
                if (List.Count > 0)
                {
                    for (int i = 0; i < List.Count; i++)
                    {
                        cmbBank.Items.Add(List[i]);
                    }
                    cmbBank.Text = cmbBank.Items[0].ToString();
                   
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The same fill for the cash combo from the cash group, with the same first-item selection
        /// and the same empty-list outcome.
        /// </summary>
        public void Fill_CashCombo()
        {
            try
            {

                List<Weldano.AmisysItem> List = new List<Weldano.AmisysItem>();
                List = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCash.ToString());

                cmbCash.Items.Clear();
                if (List.Count > 0)
                {
                    for (int i = 0; i < List.Count; i++)
                    {
                        cmbCash.Items.Add(List[i]);
                    }
                    cmbCash.Text = cmbCash.Items[0].ToString();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the form and loads voucher ReceiptId for editing. It resets the controls and
        /// copies the stored header, bank, cash and six account amounts into them. It then reloads
        /// the supplier's pending references into the grid and puts the stored per-invoice amounts
        /// in their columns. Setting blnLoaded first keeps the first Activated event from resetting
        /// what is loaded here.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                blnLoaded = true;
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                dtpDate.Value = DateTime.Now;
                Clear_Controls();
              
                if (SaveFlag == "New")
                {
                    // In new mode a fresh number is fetched here, but the number read with the
                    // record below is then written over it.
                    txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                }

                // The prefix and type texts are fixed for this form and go into every saved
                // voucher.
                txtPVoucherType.Text = "PC";
                txtVType.Text = "Payment";
                // Read is called in both modes, and the controls below are filled from whatever
                // record it returns.
                ObjReceipt = ObjPYMTAgencyDL.Read(ReceiptId);
                txtid.Text = Convert.ToInt64(ObjReceipt.ID__V_Id).ToString();
                txtPvoucherNo.Text = ObjReceipt.VchNo__V_VchNo.ToString();
                txtRcptNo.Text = Convert.ToInt32(ObjReceipt.VchNo__V_VchNo).ToString();
                txtRcptNumber.Text = ObjReceipt.VoucherNo__V_VoucherNo;
                dtpDate.Value = Convert.ToDateTime(ObjReceipt.VoucherDate__V_Date.ToString());
                // A stored bank date of the default DateTime means none was set. Only a real date
                // turns on Dateflag, which lets a save write the bank date back.
                if (ObjReceipt.BankDate__V_BankDate.Date != DateTime.MinValue)
                {
                    dtpbankdate.Value = ObjReceipt.BankDate__V_BankDate;
                    Dateflag = "T";
                }

                // The bank combo is matched by account id, not by index; if nothing matches, it
                // keeps the first bank from Clear_Controls. Setting the bank amount text runs its
                // TextChanged handler, which copies the amount into grid row 1 and updates the
                // total.
                if (ObjReceipt.CashBankAccountId > 0)
                {
                    for (int i = 0; i < cmbBank.Items.Count; i++)
                    {
                        Weldano.AmisysItem ObjC = new Weldano.AmisysItem();
                        ObjC = (Weldano.AmisysItem)cmbBank.Items[i];
                        if (ObjC.Value == ObjReceipt.CashBankAccountId)
                        {
                            cmbBank.Text = ObjC.Text;
                        }
                    }
                    txtBankAmt.Text = ObjReceipt.CashBankAmount.ToString();
                }
              
                // The cash combo and cash amount are restored the same way, matched by the stored
                // cash account id.
                if (ObjReceipt.CashAccId > 0)
                {
                    for (int i = 0; i < cmbCash.Items.Count; i++)
                    {
                        Weldano.AmisysItem ObjC = new Weldano.AmisysItem();
                        ObjC = (Weldano.AmisysItem)cmbCash.Items[i];
                        if (ObjC.Value == ObjReceipt.CashAccId)
                        {
                            cmbCash.Text = ObjC.Text;
                        }
                    }
                    txtCashAmt.Text = ObjReceipt.CashAmt.ToString();
                }
               
                // Each account row is filled only when its stored id is positive; otherwise the
                // list keeps the default set by its ShowList call. The id is converted to int, so
                // an id beyond int range throws and the catch ends the load.
                if (ObjReceipt.Account2Id > 0)
                {
                    alstAccount2.SelId =Convert.ToInt32( ObjReceipt.Account2Id );
                    alstAccount2.SelText = ObjReceipt.Account2Name;
                    txtAmt2.Text = ObjReceipt.Account2Amt.ToString();
                }
                if (ObjReceipt.Account3Id > 0)
                {
                    alstAccount3.SelId = Convert.ToInt32(ObjReceipt.Account3Id);
                    alstAccount3.SelText = ObjReceipt.Account3Name;
                    txtAmt3.Text = ObjReceipt.Account3Amt.ToString();
                }


                if (ObjReceipt.Account4Id > 0)
                {
                    alstAccount4.SelId = Convert.ToInt32(ObjReceipt.Account4Id);
                    alstAccount4.SelText = ObjReceipt.Account4Name;
                    txtAmt4.Text = ObjReceipt.Account4Amt.ToString();
                }
                if (ObjReceipt.Account5Id > 0)
                {
                    alstAccount5.SelId = Convert.ToInt32(ObjReceipt.Account5Id);
                    alstAccount5.SelText = ObjReceipt.Account5Name;
                    txtAmt5.Text = ObjReceipt.Account5Amt.ToString();
                }
                if (ObjReceipt.Account6Id > 0)
                {
                    alstAccount6.SelId = Convert.ToInt32(ObjReceipt.Account6Id);
                    alstAccount6.SelText = ObjReceipt.Account6Name;
                    txtAmt6.Text = ObjReceipt.Account6Amt.ToString();
                }
                if (ObjReceipt.Account7Id > 0)
                {
                    alstAccount7.SelId = Convert.ToInt32(ObjReceipt.Account7Id);
                    alstAccount7.SelText = ObjReceipt.Account7Name;
                    txtAmt7.Text = ObjReceipt.Account7Amt.ToString();
                }
                // The supplier list gets the stored id and name directly, without opening its
                // list.
                if (ObjReceipt.SupplierAccountId > 0)
                {
                    alstSupp.SelId =Convert.ToInt32( ObjReceipt.SupplierAccountId);
                    alstSupp.SelText= ObjReceipt.SupplierAccountName;
                }
             


                // The remarks are restored before the grid work, so a failure in the grid load
                // below still leaves them in place.
                txtRemarks.Text = ObjReceipt.Remarks__V_Remarks;
                Weldano.AmisysItem objSelCust = alstSupp.SelectedItem;
                int id = 0;
                id = alstSupp.SelId;
                // Pending references load only when a supplier is set. The id list is built as in
                // alstSupp_SelIndexChanged: detail accounts 12 and 15 give "12,15", and a supplier
                // with none gives its own id.
                if (alstSupp.SelId > 0)
                {
                    List<ABM6_reference.referenceM> ObjInvLst = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjInvoice = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    List<ABM6_Account.Account> ObjAccLst = new List<ABM6_Account.Account>();
                    ObjAccLst = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstSupp.SelId.ToString());
                    strSuppId = "";
                    int RefId = 0;
                    if (ObjAccLst.Count > 0)
                    {
                        for (int ik = 0; ik < ObjAccLst.Count; ik++)
                        {
                            strSuppId += ObjAccLst[ik].AccDetails.AccID__AD_AccId + ",";
                            RefId++;
                        }
                        if (RefId > 0)
                        {
                            strSuppId = strSuppId.Substring(0, strSuppId.Length - 1);
                        }
                    }
                    else
                    {
                        strSuppId = alstSupp.SelId.ToString();
                    }

                    // Unlike the new-entry read, this one gets the voucher id and no customer
                    // list.
                    ObjInvLst = ObjInvoice.Read_Pending_references_EditAgencyPYMT(strSuppId.ToString(), "I", ObjReceipt.ID__V_Id);
                    int Count = ObjInvLst.Count;
                    // The grid is rebuilt before the amounts are copied in, because the rebuild
                    // clears every row and refills row 0 from the account lists.
                    Set_DataGridView();


                    // Row 1 gets the header amounts, so the grid starts from the stored voucher.
                    // Row 0 columns 11 and 12 then get the stored bank and cash ids for the detail
                    // matching below.
                    if (txtBankAmt.Text.Length > 0) dataGridView1[11, 1].Value = double.Parse(txtBankAmt.Text); else dataGridView1[11, 1].Value = 0;
                    if (txtCashAmt.Text.Length > 0) dataGridView1[12, 1].Value = double.Parse(txtCashAmt.Text); else dataGridView1[12, 1].Value = 0;

                    if (txtAmt2.Text.Length > 0) dataGridView1[13, 1].Value = double.Parse(txtAmt2.Text); else dataGridView1[13, 1].Value = 0;
                    if (txtAmt3.Text.Length > 0) dataGridView1[14, 1].Value = double.Parse(txtAmt3.Text); else dataGridView1[14, 1].Value = 0;
                    if (txtAmt4.Text.Length > 0) dataGridView1[15, 1].Value = double.Parse(txtAmt4.Text); else dataGridView1[15, 1].Value = 0;
                    if (txtAmt5.Text.Length > 0) dataGridView1[16, 1].Value = double.Parse(txtAmt5.Text); else dataGridView1[16, 1].Value = 0;
                    if (txtAmt6.Text.Length > 0) dataGridView1[17, 1].Value = double.Parse(txtAmt6.Text); else dataGridView1[17, 1].Value = 0;
                    if (txtAmt7.Text.Length > 0) dataGridView1[18, 1].Value = double.Parse(txtAmt7.Text); else dataGridView1[18, 1].Value = 0;

                    if (ObjReceipt.CashBankAccountId > 0)
                    {
                        dataGridView1[11, 0].Value = ObjReceipt.CashBankAccountId;
                    }
                    if (ObjReceipt.CashAccId > 0)
                    {
                        dataGridView1[12, 0].Value = ObjReceipt.CashAccId;
                    }
                    // Each pending reference is inserted in front of the last row, so rows stay in
                    // read order and the last row stays last. For three references the serials run
                    // 1 to 3.
                    for (int i = 0; i < Count; i++)
                    {
                        int index = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(index, 1);
                        

                        dataGridView1[0, index].Value = "I";
                        dataGridView1[1, index].Value = i + 1;
                        dataGridView1[2, index].Value = ObjInvLst[i].Id__R_Id;
                        dataGridView1[3, index].Value = ObjInvLst[i].Type__R_Type;
                        dataGridView1[4, index].Value = ObjInvLst[i].No__R_No;
                        dataGridView1[5, index].Value = ObjInvLst[i].Acc2Id__R_Acc2Id;
                        dataGridView1[6, index].Value = ObjInvLst[i].Date__R_Date.ToShortDateString();
                        dataGridView1[7, index].Value = ObjInvLst[i].Acc1Name;
                        dataGridView1[8, index].Value = ObjInvLst[i].Amount__R_Amt;
                        dataGridView1[9, index].Value = ObjInvLst[i].TotalAmountRcvd;
                        dataGridView1[10, index].Value = ObjInvLst[i].AmountPending;
                        // Commission percent, amount, amount received and total received go to
                        // columns 24, 26, 28 and 29, and the row remark to column 30. Columns 26,
                        // 28 and 30 are the ones Set_TransactionData reads back.
                        dataGridView1[24, index].Value = (ObjInvLst[i].CommPer);
                        dataGridView1[26, index].Value = (ObjInvLst[i].CommAmt);
                        dataGridView1[28, index].Value = (ObjInvLst[i].CommRcvdAmt);
                        dataGridView1[29, index].Value = (ObjInvLst[i].ToatlCommRcvdAmt);
                        dataGridView1[30, index].Value = (ObjInvLst[i].Remarks__R_Remarks.ToString());
                        // Pink marks each invoice row.
                        dataGridView1.Rows[index].DefaultCellStyle.BackColor = Color.Pink;
                        for (int k = 0; k < ObjInvLst[i].ItemDetail.Count; k++)
                        {
                            // Each stored detail line is placed in the column whose hidden row-0
                            // account id matches it. If one account id sits in two columns, only
                            // the first gets the amount. A null id in columns 11 or 12 of row 0
                            // matches nothing.
                            if (ObjInvLst[i].ItemDetail[k].AccId__R_AccId.ToString() == Convert.ToString(dataGridView1[11, 0].Value))
                                dataGridView1[11, index].Value = ObjInvLst[i].ItemDetail[k].Amt__R_Amt;
                            else if (ObjInvLst[i].ItemDetail[k].AccId__R_AccId.ToString() == Convert.ToString(dataGridView1[12, 0].Value))
                                dataGridView1[12, index].Value = ObjInvLst[i].ItemDetail[k].Amt__R_Amt;
                            else if (ObjInvLst[i].ItemDetail[k].AccId__R_AccId.ToString() == dataGridView1[13, 0].Value.ToString())
                                dataGridView1[13, index].Value = ObjInvLst[i].ItemDetail[k].Amt__R_Amt;
                            else if (ObjInvLst[i].ItemDetail[k].AccId__R_AccId.ToString() == dataGridView1[14, 0].Value.ToString())
                                dataGridView1[14, index].Value = ObjInvLst[i].ItemDetail[k].Amt__R_Amt;
                            else if (ObjInvLst[i].ItemDetail[k].AccId__R_AccId.ToString() == dataGridView1[15, 0].Value.ToString())
                                dataGridView1[15, index].Value = ObjInvLst[i].ItemDetail[k].Amt__R_Amt;
                            else if (ObjInvLst[i].ItemDetail[k].AccId__R_AccId.ToString() == dataGridView1[16, 0].Value.ToString())
                                dataGridView1[16, index].Value = ObjInvLst[i].ItemDetail[k].Amt__R_Amt;
                            else if (ObjInvLst[i].ItemDetail[k].AccId__R_AccId.ToString() == dataGridView1[17, 0].Value.ToString())
                                dataGridView1[17, index].Value = ObjInvLst[i].ItemDetail[k].Amt__R_Amt;
                            else if (ObjInvLst[i].ItemDetail[k].AccId__R_AccId.ToString() == dataGridView1[18, 0].Value.ToString())
                                dataGridView1[18, index].Value = ObjInvLst[i].ItemDetail[k].Amt__R_Amt;


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Closes without saving; FormClosed then resets the shared selections.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter moves focus to the next control by sending Tab. Escape only assigns btnCancel as
        /// the cancel button; this handler does not close the form.
        /// </summary>
        private void frmPYMTAgencyNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = btnCancel;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs its setup only the first time the form gets focus. Unless an edit load already
        /// filled it, it resets the date, rebuilds all lists and the grid, and in new mode fetches
        /// a new number.
        /// </summary>
        private void frmPYMTAgencyNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Activated fires every time the form regains focus, so this guard keeps later
                // activations from wiping entered data.
                if (blnActivatedOnce) return;
                blnActivatedOnce = true;
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                // Fill_ControlsWithData sets blnLoaded, so an edit load skips this reset.
                if (!blnLoaded)
                {
                    blnLoaded = true;
                    dtpDate.Focus();
                    dtpDate.Value = DateTime.Now;
                    Clear_Controls();
                    dtpDate.Focus();
                    if (SaveFlag == "New")
                    {
                        txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                    }
                }
    
                // These lines run on the first activation in both modes.
                txtPVoucherType.Text = "PC";
                txtVType.Text = "Payment";
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The local string has the checkbox's name, so the checkbox is reached through
                // this. below. The PrintPreview key defaults to "T", which ticks the box when the
                // INI file has no entry.
                string chkPrintPreview = "";
                chkPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PrintPreview", "T");
                if (chkPrintPreview == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else
                {
                    this.chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter in the customer list moves focus to the next control.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Changing the customer reloads the pending references through the supplier handler,
        /// because that read filters on both parties; nothing loads while no supplier is chosen.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {

               
                alstSupp_SelIndexChanged();
               

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch. The shared helper creates the columns and starting rows
        /// for this form's layout, and row 0 is hidden. Rows 1 to 3 get their labels, and the six
        /// account handlers copy the current account ids into row 0 columns 13 to 18. Recalculation
        /// is off for the whole build.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                blnGridChanged = false;

                // Columns are cleared as well, so the helper lays the grid out again from nothing.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewRcptPymt("PaymentAgencyNew", ref dataGridView1);

                // Row 0 is a hidden lookup row: columns 11 to 18 hold the account ids that
                // Set_reference_transactionData and the edit load match amounts against.
                dataGridView1.Rows[0].Visible = false;
                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "";
                #region On Account
                // Row 1 collects the amounts typed into the boxes above the grid; each amount
                // box's TextChanged handler writes into this row.
                dataGridView1[0, 1].Value = 0;
                dataGridView1[4, 1].Value = "Total On A/c.";
                #endregion

                #region On Account only Agency
                // Row 2 carries only its label here.
                dataGridView1[0, 2].Value = 0;
                dataGridView1[4, 2].Value = "On A/c.";
                #endregion
                #region On Account Commission
                // Row 3 gets the label "Total"; Set_TransactionData starts its invoice loop at
                // this index.
                dataGridView1[0, 3].Value = 0;
                dataGridView1[4, 3].Value = "Total";
                #endregion
                // Calling the handlers directly copies the lists' current ids into row 0 without
                // waiting for a selection change.
                alstAccount2_SelIndexChanged();
                alstAccount3_SelIndexChanged();
                alstAccount4_SelIndexChanged();
                alstAccount5_SelIndexChanged();
                alstAccount6_SelIndexChanged();
                alstAccount7_SelIndexChanged();  
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds one row and writes fixed text into columns 0 to 12 of row 0. The added row is row 0
        /// only if the grid had no rows, which is why Fill_GridView clears the rows before calling
        /// it.
        /// </summary>
        public void Set_GridView_Ids()
        {
            try
            {
                dataGridView1.Rows.Add();

                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "Flag";
                dataGridView1[2, 0].Value = "SrNo";
                dataGridView1[3, 0].Value = "InvoiceId";

                dataGridView1[4, 0].Value = "InvoiceNo";
                dataGridView1[5, 0].Value = "Date";
                dataGridView1[6, 0].Value = "InvAmount";

                dataGridView1[7, 0].Value = "RcvdAmount";
                dataGridView1[8, 0].Value = "PendingAmount";
                dataGridView1[9, 0].Value = "AmtType";
                dataGridView1[10, 0].Value = "11111";
                dataGridView1[11, 0].Value = "22222";
                dataGridView1[12, 0].Value = "33333";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the grid, writes the fixed row 0 through Set_GridView_Ids, then adds one row per
        /// reference. Row i holds list item i-1: its position goes in column 2, and its id,
        /// reference id, date and amount in columns 3 to 6. An empty list leaves only row 0.
        /// </summary>
        public void Fill_GridView(ref List<ABM6_reference.referenceM> ObjreferenceLst)
        {
            try
            {
                int count = ObjreferenceLst.Count;
                dataGridView1.Rows.Clear();
                Set_GridView_Ids();
                for (int i = 1; i <= count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[2, i].Value = i;
                    dataGridView1[3, i].Value = ObjreferenceLst[i - 1].Id__R_Id;
                    dataGridView1[4, i].Value = ObjreferenceLst[i - 1].RefId__R_RefId;
                    dataGridView1[5, i].Value = ObjreferenceLst[i - 1].Date__R_Date;
                    dataGridView1[6, i].Value = ObjreferenceLst[i - 1].Amount__R_Amt;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Mirrors the box into row 1 column 13, with 0 for an empty box, then recomputes the
        /// voucher total. The row check skips the grid write while the grid is empty, as during
        /// Clear_Fields. Text that does not parse, such as a lone ".", throws, the catch shows the
        /// error and the total is not refreshed.
        /// </summary>
        private void txtAmt2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt2.Text.Length > 0) dataGridView1[13, 1].Value = Convert.ToDouble(txtAmt2.Text.ToString()); else dataGridView1[13, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      

        /// <summary>
        /// Wired to the bank amount box: mirrors it into row 1 column 11, which the save fallback
        /// reads back, and refreshes the total.
        /// </summary>
        private void txtAmt1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtBankAmt.Text.Length > 0) dataGridView1[11, 1].Value = double.Parse(txtBankAmt.Text); else dataGridView1[11, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Mirrors txtAmt3 into row 1 column 14 and refreshes the total.
        /// </summary>
        private void txtAmt3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt3.Text.Length > 0) dataGridView1[14, 1].Value = Convert.ToDouble(txtAmt3.Text.ToString()); else dataGridView1[14, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Mirrors txtAmt4 into row 1 column 15 and refreshes the total.
        /// </summary>
        private void txtAmt4_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt4.Text.Length > 0) dataGridView1[15, 1].Value = Convert.ToDouble(txtAmt4.Text.ToString()); else dataGridView1[15, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Mirrors txtAmt5 into row 1 column 16 and refreshes the total.
        /// </summary>
        private void txtamt5_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt5.Text.Length > 0) dataGridView1[16, 1].Value = Convert.ToDouble(txtAmt5.Text.ToString()); else dataGridView1[16, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Mirrors txtAmt6 into row 1 column 17 and refreshes the total.
        /// </summary>
        private void txtamt6_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt6.Text.Length > 0) dataGridView1[17, 1].Value = Convert.ToDouble(txtAmt6.Text.ToString()); else dataGridView1[17, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Mirrors txtAmt7 into row 1 column 18 and refreshes the total.
        /// </summary>
        private void txtamt7_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt7.Text.Length > 0) dataGridView1[18, 1].Value = Convert.ToDouble(txtAmt7.Text.ToString()); else dataGridView1[18, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds up the bank, cash and six account boxes, skipping empty ones, and writes the sum to
        /// txtTotalAmount, which Set_DataObject saves as the supplier amount. Bank 1000, cash 500
        /// and txtAmt4 at 25, with the rest empty, give 1525. A box that does not parse throws, and
        /// the total keeps its old value.
        /// </summary>
        public void Total_Receipt_Amount()
        {
            try
            {
               
                double Total = 0;
                if (txtBankAmt.Text.Length > 0 )
                {
                    Total = Total  + Convert.ToDouble(txtBankAmt.Text.ToString());
                }
                if (txtCashAmt.Text.Length > 0 )
                {
                    Total = Total + Convert.ToDouble(txtCashAmt.Text.ToString());
                }
                if (txtAmt2.Text.Length > 0)
                {
                    Total = Total + Convert.ToDouble(txtAmt2.Text.ToString());
                }
                if (txtAmt3.Text.Length > 0)
                {
                    Total = Total + Convert.ToDouble(txtAmt3.Text.ToString());
                }
                if (txtAmt4.Text.Length > 0)
                {
                    Total = Total+ Convert.ToDouble(txtAmt4.Text.ToString());
                }
                if (txtAmt5.Text.Length > 0)
                {
                    Total = Total+Convert.ToDouble(txtAmt5.Text.ToString());
                }
                if (txtAmt6.Text.Length > 0)
                {
                    Total = Total+Convert.ToDouble(txtAmt6.Text.ToString());
                }
                if (txtAmt7.Text.Length > 0)
                {
                    Total = Total+Convert.ToDouble(txtAmt7.Text.ToString());
                }
                // This is the only place the total box is set, so it reflects the boxes as of the
                // last amount change.
                txtTotalAmount.Text = Total.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the popup, loads the sales-group accounts and preselects the one whose value
        /// equals the global goods-return account. The loop does not stop at a match, so of two
        /// matches the last would win; with no match the current selection stays.
        /// </summary>
        private void alstAccount2_ShowList()
        {
            try
            {
                alstAccount2.X_Axis = 350;
                alstAccount2.Y_Axis = 250;
                alstAccount2.W_Width = 375;
                alstAccount2.H_Height = 350;
                alstAccount2.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSales.ToString());
                for (int i = 0; i < alstAccount2.Items.Count; i++)
                {
                    if (alstAccount2.Items[i].Value == Program.oGlobal.GoodsReturnAcc)
                    {
                        alstAccount2.SelectedItem = alstAccount2.Items[i];
                        alstAccount2.SelId = Convert.ToInt32(alstAccount2.Items[i].Value);
                        alstAccount2.SelText = alstAccount2.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stores the selected account id in hidden row 0 column 13, where the detail-line and
        /// edit-load matching read it. This column gets the id as text and the others get it as a
        /// number; both compare the same through ToString.
        /// </summary>
        private void alstAccount2_SelIndexChanged()
        {
            try
            {
                dataGridView1[13, 0].Value = alstAccount2.SelId.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same as alstAccount2_ShowList, but preselects the global rate-difference account.
        /// </summary>
        private void alstAccount3_ShowList()
        {
            try
            {
                alstAccount3.X_Axis = 350;
                alstAccount3.Y_Axis = 250;
                alstAccount3.W_Width = 375;
                alstAccount3.H_Height = 350;
                alstAccount3.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSales.ToString());
                for (int i = 0; i < alstAccount3.Items.Count; i++)
                {
                    if (alstAccount3.Items[i].Value == Program.oGlobal.RateDiffAcc)
                    {
                        alstAccount3.SelectedItem = alstAccount3.Items[i];
                        alstAccount3.SelId = Convert.ToInt32(alstAccount3.Items[i].Value);
                        alstAccount3.SelText = alstAccount3.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the selected id into row 0 column 14.
        /// </summary>
        private void alstAccount3_SelIndexChanged()
        {
            try
            {
                dataGridView1[14, 0].Value = alstAccount3.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the indirect-expense group and preselects this slot's global default. Accounts 5
        /// to 7 use the same group, each with its own default.
        /// </summary>
        private void alstAccount4_ShowList()
        {
            try
            {
                alstAccount4.X_Axis = 350;
                alstAccount4.Y_Axis = 250;
                alstAccount4.W_Width = 375;
                alstAccount4.H_Height = 350;
                alstAccount4.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount4.Items.Count; i++)
                {
                    if (alstAccount4.Items[i].Value == Program.oGlobal.chrg4)
                    {
                        alstAccount4.SelectedItem = alstAccount4.Items[i];
                        alstAccount4.SelId = Convert.ToInt32(alstAccount4.Items[i].Value);
                        alstAccount4.SelText = alstAccount4.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the selected id into row 0 column 15.
        /// </summary>
        private void alstAccount4_SelIndexChanged()
        {
            try
            {
                dataGridView1[15, 0].Value = alstAccount4.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Indirect-expense group with the default kept for slot 5.
        /// </summary>
        private void alstAccount5_ShowList()
        {
            try
            {
                alstAccount5.X_Axis = 350;
                alstAccount5.Y_Axis = 250;
                alstAccount5.W_Width = 375;
                alstAccount5.H_Height = 350;
                alstAccount5.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount5.Items.Count; i++)
                {
                    if (alstAccount5.Items[i].Value == Program.oGlobal.chrg5)
                    {
                        alstAccount5.SelectedItem = alstAccount5.Items[i];
                        alstAccount5.SelId = Convert.ToInt32(alstAccount5.Items[i].Value);
                        alstAccount5.SelText = alstAccount5.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the selected id into row 0 column 16.
        /// </summary>
        private void alstAccount5_SelIndexChanged()
        {
            try
            {
                dataGridView1[16, 0].Value = alstAccount5.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Indirect-expense group with the default kept for slot 6.
        /// </summary>
        private void alstAccount6_ShowList()
        {
            try
            {
                alstAccount6.X_Axis = 350;
                alstAccount6.Y_Axis = 250;
                alstAccount6.W_Width = 375;
                alstAccount6.H_Height = 350;
                alstAccount6.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount6.Items.Count; i++)
                {
                    if (alstAccount6.Items[i].Value == Program.oGlobal.chrg6)
                    {
                        alstAccount6.SelectedItem = alstAccount6.Items[i];
                        alstAccount6.SelId = Convert.ToInt32(alstAccount6.Items[i].Value);
                        alstAccount6.SelText = alstAccount6.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the selected id into row 0 column 17.
        /// </summary>
        private void alstAccount6_SelIndexChanged()
        {
            try
            {
                dataGridView1[17, 0].Value = alstAccount6.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Indirect-expense group with the default kept for slot 7.
        /// </summary>
        private void alstAccount7_ShowList()
        {
            try
            {
                alstAccount7.X_Axis = 350;
                alstAccount7.Y_Axis = 250;
                alstAccount7.W_Width = 375;
                alstAccount7.H_Height = 350;
                alstAccount7.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount7.Items.Count; i++)
                {
                    if (alstAccount7.Items[i].Value == Program.oGlobal.chrg7)
                    {
                        alstAccount7.SelectedItem = alstAccount7.Items[i];
                        alstAccount7.SelId = Convert.ToInt32(alstAccount7.Items[i].Value);
                        alstAccount7.SelText = alstAccount7.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the selected id into row 0 column 18.
        /// </summary>
        private void alstAccount7_SelIndexChanged()
        {
            try
            {
                dataGridView1[18, 0].Value = alstAccount7.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Switches the whole grid between read-only and editable as the current cell moves. Rows 0
        /// to 2, the last row and columns 0 to 10 stay read-only, so only the invoice rows' amount
        /// columns from 11 onward can be typed into.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dr = dataGridView1.CurrentCell;
                int LastIndex = dataGridView1.Rows.Count;
                int iColumn = dr.ColumnIndex;
                int irow = dr.RowIndex;
                if ((irow == 0 || irow == 1 || irow == 2 || irow == LastIndex-1))
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }
                // Columns 0 to 10 hold the reference data loaded with the row and are never
                // edited.
                if (iColumn <= 10 || iColumn == dataGridView1.Columns.Count)
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }      
        /// <summary>
        /// While blnGridChanged is set, any cell change, including a value written by code, runs
        /// the shared recalculation and then refills txtAmt2 to txtAmt7 from the invoice rows.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculateForRNA(ref dataGridView1);
                    fillAmtTextfromGrid();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sums columns 13 to 18 over the invoice rows and writes each sum to txtAmt2 to txtAmt7.
        /// Columns 11 and 12 are not summed, so the bank and cash boxes keep what was typed or set
        /// by the bank dialog. Invoice rows holding 100 and 50 in column 15 set txtAmt4 to 150.
        /// </summary>
        public void fillAmtTextfromGrid()
        {
            try
            {
                double TotalAmt = 0;
                double Insincentive = 0;
                double AddComm  = 0;
                double SchPlus = 0;
                double SchMinus = 0;
                double Schamt = 0;

                int RowsCount = dataGridView1.Rows.Count;
                // Invoice rows run from index 3 up to the row before the last; an empty cell adds
                // nothing.
                for (int i = 3; i < RowsCount-1; i++)
                {
                    if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                    {
                        TotalAmt += System.Convert.ToDouble(dataGridView1[13, i].Value.ToString());
                    }
                    if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                    {
                        Insincentive += System.Convert.ToDouble(dataGridView1[14, i].Value.ToString());
                    }
                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                    {
                        AddComm += System.Convert.ToDouble(dataGridView1[15, i].Value.ToString());
                    }
                    if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                    {
                        SchPlus += System.Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                    }
                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                    {
                        SchMinus += System.Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                    }
                    if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                    {
                        Schamt += System.Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                    }
                }
                // Each box write runs its TextChanged handler, which copies the sum into row 1 and
                // refreshes the voucher total.
                txtAmt2.Text = TotalAmt.ToString();
                txtAmt3.Text = Insincentive.ToString();
                txtAmt4.Text = AddComm.ToString();

                txtAmt5.Text = SchPlus.ToString();
                txtAmt6.Text = SchMinus.ToString();
                txtAmt7.Text = Schamt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// For each row from index 3, adds the bank and cash amounts in columns 11 and 12, stores
        /// the sum in column 21, and stores the sum times the rate in column 22, divided by 100, in
        /// column 23. Amounts 2000 and 500 at a rate of 2 give 2500 and 50. It also keeps a running
        /// sum of column 17 over the rows and writes it to txtAmt6 after each row with a value.
        /// </summary>
        public void TotalComAmt()
        {
            try
            {
                double CommPer = 0;

                int LastIndex = dataGridView1.Rows.Count;

                // Unlike the other grid loops, this one includes the last row.
                for (int i = 3; i < LastIndex; i++)
                {
                    double CashBankAmt = 0;
                    double OtherAmt = 0;
                    if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                    {
                        CashBankAmt += System.Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                    }
                    if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                    {
                        CashBankAmt += System.Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                    }
                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                    {
                        CommPer += System.Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                        txtAmt6.Text = CommPer.ToString();
                    } 
                    // Column 21 is set on every row, to 0 when both amount cells are empty.
                    dataGridView1[21, i].Value = CashBankAmt;
                    double Rate = 0;
                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                    {
                        Rate = Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                    }
                    double CommAmountpayble = 0;
                    CommAmountpayble= (CashBankAmt * Rate) / 100;
                    dataGridView1[23,i].Value = CommAmountpayble;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Wired to the bank amount box. Digits and backspace pass, and a '.' passes only while the
        /// text has none; every other key is swallowed by setting Handled. With "12.5" typed,
        /// another '.' is refused, even when the caret sits before the first point, because the
        /// whole text is checked.
        /// </summary>
        private void txtAmt1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtBankAmt.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The same digit and single-point filter for txtAmt2.
        /// </summary>
        private void txtAmt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt2.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The same digit and single-point filter for txtAmt3.
        /// </summary>
        private void txtAmt3_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt3.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The same digit and single-point filter for txtAmt4.
        /// </summary>
        private void txtAmt4_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt4.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The same digit and single-point filter for txtAmt5.
        /// </summary>
        private void txtamt5_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt5.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The same digit and single-point filter for txtAmt6.
        /// </summary>
        private void txtamt6_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt6.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The same digit and single-point filter for txtAmt7.
        /// </summary>
        private void txtamt7_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAmt7.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Wired to the bank combo's selection change and has no body; the chosen bank is read only
        /// when the voucher is built.
        /// </summary>
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        
        }
        /// <summary>
        /// Keeps the two derived number boxes in step with the typed number. The plain copy is
        /// always updated. When the box is not empty, the formatted number becomes "PC-" plus the
        /// data layer's text for that number: typing 17 shows "PC-" followed by what
        /// GetVoucherNumber(17) returns. Clearing the box clears both.
        /// </summary>
        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    // Typing is limited to five digits, so a typed value fits an int.
                    int No = Convert.ToInt32(txtRcptNo.Text.ToString());


                    txtRcptNumber.Text = "PC-" + ObjPYMTAgencyDL.GetVoucherNumber(No);
                
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the bank amount dialog modally. It passes any detail lines already entered, plus
        /// the current bank amount in new mode or the voucher id in edit mode. Afterwards the
        /// dialog's list replaces ObjreferenceDLst. The bank box becomes the dialog's total when
        /// the list has lines and "0" when it is empty, and that write runs the box's TextChanged
        /// handler.
        /// </summary>
        private void btnBank_Click(object sender, EventArgs e)
        {
            try
            {
                frmBankAmt ObjfrmBankAmt = new frmBankAmt();
                // An empty list is not passed, so the dialog keeps whatever list it starts with.
                if (ObjreferenceDLst.Count > 0)
                {
                    ObjfrmBankAmt.lstRefD = ObjreferenceDLst;
                }
                if (SaveFlag == "New")
                {
                    ObjfrmBankAmt.SaveFlag = "New";
                    if (txtBankAmt.Text.Length > 0)
                    {
                        ObjfrmBankAmt.TotalAmt = Convert.ToDouble(txtBankAmt.Text.ToString());
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    ObjfrmBankAmt.SaveFlag = "Edit";
                    ObjfrmBankAmt.Id = ReceiptId;
                }
                ObjfrmBankAmt.Type = "PYMT";
                ObjfrmBankAmt.ShowDialog();
                // The list is taken back however the dialog was closed.
                ObjreferenceDLst = ObjfrmBankAmt.lstRefD;
                if (ObjfrmBankAmt.lstRefD.Count > 0)
                {
                    double D = ObjfrmBankAmt.TotalAmt;
                    txtBankAmt.Text = D.ToString();

                }
                else
                {
                    txtBankAmt.Text = "0";
                }
                ObjfrmBankAmt.Dispose();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The same digit and single-point filter for the cash box.
        /// </summary>
        private void txtCashAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtCashAmt.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Mirrors the cash box into row 1 column 12 and refreshes the total, like the other amount
        /// boxes.
        /// </summary>
        private void txtCashAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtCashAmt.Text.Length > 0) dataGridView1[12, 1].Value = double.Parse(txtCashAmt.Text); else dataGridView1[12, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        /// <summary>
        /// Loads the supplier-group accounts into the supplier list each time it opens.
        /// </summary>
        private void alstSupp_ShowList()
        {
            try
            {
                alstSupp.X_Axis = 350;
                alstSupp.Y_Axis = 250;
                alstSupp.W_Width = 375;
                alstSupp.H_Height = 350;
                alstSupp.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplier.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the grid with the references pending for the chosen supplier, narrowed by the
        /// customer when one is chosen. Each party's id list is built from its detail accounts,
        /// joined with commas, or is the party's own id when it has none. The grid is rebuilt from
        /// scratch, so amounts typed into invoice rows are lost on every change of supplier or
        /// customer. With no supplier chosen, the grid is left as it is.
        /// </summary>
        private void alstSupp_SelIndexChanged()
        {
            try
            {
                Weldano.AmisysItem objSelCust = alstCustomer.SelectedItem;
                Weldano.AmisysItem objSelSup = alstSupp.SelectedItem;

              
              
                if (objSelSup.Value > 0)
                {
                    List<ABM6_reference.referenceM> ObjInvLst = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjInvoice = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    List<ABM6_Account.Account> ObjAccLst = new List<ABM6_Account.Account>();
                    ObjAccLst = Program.ObjAccountDL.ReadAccountDetailByPartyId(objSelSup.Value.ToString());
                    strSuppId = "";
                    int RefId = 0;
                    if (ObjAccLst.Count > 0)
                    {
                        for (int i = 0; i < ObjAccLst.Count; i++)
                        {
                            strSuppId += ObjAccLst[i].AccDetails.AccID__AD_AccId + ",";
                            RefId++;
                        }
                        // RefId counts the ids added; when it is positive the trailing comma is
                        // cut, so detail accounts 12 and 15 give "12,15".
                        if (RefId > 0)
                        {
                            strSuppId = strSuppId.Substring(0, strSuppId.Length - 1);
                        }
                    }
                    else
                    {
                        strSuppId = objSelSup.Value.ToString();
                    }

                    // The counter is reset because it is reused for the customer list.
                    RefId = 0;
                    strCustId = "";
                    // A customer value of 0, which Clear_Fields leaves behind, means no customer,
                    // and strCustId stays empty.
                    if (objSelCust.Value != 0)
                    {
                        ObjAccLst = Program.ObjAccountDL.ReadAccountDetailByPartyId(objSelCust.Value.ToString());
                        if (ObjAccLst.Count > 0)
                        {
                            for (int i = 0; i < ObjAccLst.Count; i++)
                            {
                                strCustId += ObjAccLst[i].AccDetails.AccID__AD_AccId + ",";
                                RefId++;
                            }
                            if (RefId > 0)
                            {
                                strCustId = strCustId.Substring(0, strCustId.Length - 1);
                            }
                        }
                        else
                        {
                            strCustId = objSelCust.Value.ToString();
                        }
                    }

                    // The read takes the customer list first and the supplier list second.
                    ObjInvLst = ObjInvoice.Read_Pending_Agencyreferences(strCustId, strSuppId.ToString(), "P");
                    
                    int count = ObjInvLst.Count;
                    // The rebuild also refills row 0 from the account lists before the references
                    // go in.
                    Set_DataGridView();
                    for (int i = 0; i < count; i++)
                    {
                        // Inserting in front of the last row keeps the read order and keeps the
                        // last row last.
                        int index = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(index, 1);
                        

                        dataGridView1[0, index].Value = "I";
                        dataGridView1[1, index].Value = i + 1;
                        dataGridView1[2, index].Value = ObjInvLst[i].Id__R_Id;
                        dataGridView1[3, index].Value = ObjInvLst[i].Type__R_Type;
                        dataGridView1[4, index].Value = ObjInvLst[i].No__R_No;
                        dataGridView1[5, index].Value = ObjInvLst[i].Acc2Id__R_Acc2Id;
                        dataGridView1[6, index].Value = ObjInvLst[i].Date__R_Date.ToShortDateString();
                        dataGridView1[7, index].Value = ObjInvLst[i].AccName;
                        dataGridView1[8, index].Value = ObjInvLst[i].Amount__R_Amt;
                        dataGridView1[9, index].Value = ObjInvLst[i].TotalAmountRcvd;
                        dataGridView1[10, index].Value = ObjInvLst[i].AmountPending;
                        
                        // The commission figures are stored as text here; Set_TransactionData
                        // parses them back when saving.
                        dataGridView1[24, index].Value = (ObjInvLst[i].CommPer.ToString());
                        dataGridView1[26, index].Value = (ObjInvLst[i].CommAmt.ToString());
                        dataGridView1[28, index].Value = (ObjInvLst[i].CommRcvdAmt.ToString());


                        dataGridView1.Rows[index].DefaultCellStyle.BackColor = Color.Pink;
                       
                    }
               
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void alstSupp_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the commission dialog for the chosen supplier, giving it the current commission
        /// list, both party ids, their second texts and the voucher id. Only when the dialog's
        /// CancelFlag comes back "F" does its list replace ObjInvLst, which Save receives, and its
        /// total go into row 1 column 29. That cell write runs the grid recalculation. Nothing
        /// happens while no supplier is chosen.
        /// </summary>
        private void btnPendingComm_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstSupp.SelId > 0)
                {
                    frmPendingComm ObjfrmPendingLst = new frmPendingComm();

                    ObjfrmPendingLst.ObjreferenceMLst = ObjInvLst;
                    ObjfrmPendingLst.strSuppId = alstSupp.SelId;
                    ObjfrmPendingLst.strCustId = alstCustomer.SelId;

                    ObjfrmPendingLst.SFlag = alstSupp.SelText2.ToString();
                    ObjfrmPendingLst.CFlag = alstCustomer.SelText2.ToString();
                    ObjfrmPendingLst.IMID = ReceiptId;
                    ObjfrmPendingLst.ShowDialog();
                    if (ObjfrmPendingLst.CancelFlag == "F")
                    {
                        ObjInvLst = ObjfrmPendingLst.ObjreferenceMLst;
                        dataGridView1[29, 1].Value = ObjfrmPendingLst.Total;
                    }
                    ObjfrmPendingLst.Focus();
                    ObjfrmPendingLst.Dispose();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void alstSupp_Scroll(object sender, ScrollEventArgs e)
        {

        }

        /// <summary>
        /// Each time a grid cell enters edit mode, its editing control gets the shared key filter,
        /// so keys typed into the grid pass through that filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForRCPT);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only digits and backspace pass when typing into the number box; every other key is
        /// swallowed.
        /// </summary>
        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the four shared selected ids in the global state. It then stores a new, not yet
        /// shown instance of this form in Program.frmZPaymentNew, so the next open starts from
        /// fresh fields rather than this closed form.
        /// </summary>
        private void frmPYMTAgencyNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPaymentNew = new frmPYMTAgencyNew();
        }
        
    }
}
