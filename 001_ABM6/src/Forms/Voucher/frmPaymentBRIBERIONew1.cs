/*
 * Captures a supplier payment voucher, spreads it over the supplier's pending invoices in a grid,
 * and saves it with per-invoice allocations through PYMTAgencyDL. Choosing a supplier, and
 * optionally a customer, loads the pending invoices into dataGridView1. In that grid, hidden row 0
 * holds the account id of each amount column from 16 to 25, and row 1 mirrors the bank, cash and
 * charge text boxes. A change to a text box or a cell runs the Weldano grid calculation, and
 * fillAmtTextfromGrid writes the column sums back into the charge boxes; blnGridChanged guards
 * that recalculation. Saving runs ValidateNew and the total checks, then Set_DataObject and
 * Set_TransactionData build ObjReceipt and the reference lists before SaveBRIBERIO, while keys in
 * the PaymentAgencyNew section of the company INI switch optional fields, operators and printing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;
using LorraTor;
using ABM6_Account;
using ABM6_Reports;
using ClassLibrary1;

using ABM_6.Reports.Master;
using System.Linq;

namespace ABM_6.Forms.Voucher
{
    public partial class frmPaymentBRIBERIONew1 : Form
    {
        /// <summary>
        /// Either "New" or "Edit". It picks the save branch in btnSave_Click, decides whether
        /// Clear_Controls and Fill_ControlsWithData fetch a fresh voucher number, and sets what the
        /// bank, cash and GR dialogs receive. button1_Click switches it to "Edit", and an edit save
        /// with CloseFlag "F" switches it back to "New".
        /// </summary>
        public string SaveFlag = "New";     
        /// <summary>
        /// Every method reuses it for the success or error text it shows and logs; each catch block
        /// overwrites it before using it.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Guard for CellValueChanged: the grid recalculation runs only while it is true. Code
        /// lowers it around its own writes, such as row inserts, so that each of those writes does
        /// not start a recalculation.
        /// </summary>
        Boolean blnGridChanged = false;
        /// <summary>
        /// Set once the controls have been reset. Later Activated events then leave alone a form
        /// that is already filled, for example by Fill_ControlsWithData.
        /// </summary>
        Boolean blnFormInitialized = false;
        /// <summary>
        /// Result flag of Set_DataObject. It is false when that method starts and becomes true only
        /// after every field has been copied; Set_TransactionData drops it back to false on an
        /// error. Both methods catch their own exceptions instead of throwing, so btnSave_Click
        /// checks this flag to skip SaveBRIBERIO.
        /// </summary>
        private bool blnDataObjectSet = false;
         
        /// <summary>
        /// Id of the voucher being edited. Fill_ControlsWithData reads that voucher, the
        /// duplicate-number check excludes it, and the bank, cash and GR dialogs receive it in edit
        /// mode. button1_Click sets it from the chosen on-account record.
        /// </summary>
        public long ReceiptId;

        /// <summary>
        /// Voucher header handed to SaveBRIBERIO. Fill_ControlsWithData replaces it with the
        /// voucher read from the database, and Set_DataObject then overwrites fields from the
        /// controls. Any field Set_DataObject does not touch keeps what the last read left in it.
        /// </summary>
        Payment ObjReceipt = new Payment();

        public Int64 CId = 0;
        public Int64 SId = 0;
        /// <summary>
        /// Copied into the voucher header and into each invoice reference, and passed to the
        /// pending-reference query used when editing.
        /// </summary>
        public Int64 OrderId = 0;

        /// <summary>
        /// Data layer for this voucher type. It handles voucher numbering, the duplicate check,
        /// read, save, and the report staging tables used for printing.
        /// </summary>
        PYMTAgencyDL ObjPYMTAgencyDL = new PYMTAgencyDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Holds one reference per invoice row with a positive adjusted amount. Set_TransactionData
        /// rebuilds it from the grid on every save.
        /// </summary>
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        List<ABM6_reference.referenceT> ObjreferenceTLst = new List<ABM6_reference.referenceT>();
        /// <summary>
        /// Bank allocation lines returned by the frmBankAmt dialog. They are passed to SaveBRIBERIO
        /// and cleared after each save.
        /// </summary>
        List<ABM6_reference.referenceD> ObjreferenceDLst = new List<ABM6_reference.referenceD>();
        /// <summary>
        /// Cash allocation lines from frmCashAmt. While it holds any line, txtCashAmt is disabled,
        /// so the typed cash amount cannot differ from the lines.
        /// </summary>
        List<ABM6_reference.referenceD> ObjreferenceCLst = new List<ABM6_reference.referenceD>();
        /// <summary>
        /// Goods-return lines from frmGRvouchersWELNEFEN. While the list is not empty, txtAmt2 is
        /// disabled.
        /// </summary>
        List<ABM6_reference.referenceD> ObjreferenceGRLst = new List<ABM6_reference.referenceD>();
        /// <summary>
        /// Becomes "T" when the loaded voucher has a bank date. Only then does an edit save write
        /// dtpbankdate back into the voucher.
        /// </summary>
        public string Dateflag = "F";
        /// <summary>
        /// When false, alstSupp_SelIndexChanged does nothing. Fill_ControlsWithData clears it while
        /// it assigns the saved supplier, so any selection event raised by that assignment does not
        /// reload the new-voucher invoice list over the voucher being loaded.
        /// </summary>
        public Boolean CustIndexChange = true;
        /// <summary>
        /// After an edit save, "T" closes the form, while "F" keeps it open and resets it for a new
        /// voucher. button1_Click sets it to "F".
        /// </summary>
        public string CloseFlag = "T";
        /// <summary>
        /// Set_TransactionData sets it to "T" when any invoice row carries an adjusted amount, and
        /// each save sets it back to "F" at the end. Direct_Print_AfterSave uses it to choose which
        /// report staging insert to run.
        /// </summary>
        public string OnAccFlag = "F";
        /// <summary>
        /// Sign for txtAmt9 in Total_Receipt_Amount: "+" adds the amount and anything else
        /// subtracts it. Set_DataGridView reloads all three operators from the INI, each defaulting
        /// to "+".
        /// </summary>
        public string OthersOperator = "";
        /// <summary>
        /// Sign for the interest amount in txtAmt7, using the same rule: "+" adds, anything else
        /// subtracts.
        /// </summary>
        public string InterestOperator = "";
        /// <summary>
        /// Sign for txtAmt10 in Total_Receipt_Amount.
        /// </summary>
        public string Acc10Operator = "";


        /// <summary>
        /// Builds the controls only. Data loading waits for the first Activated event or for an
        /// explicit call to Fill_ControlsWithData.
        /// </summary>
        public frmPaymentBRIBERIONew1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks the header fields in a fixed order and stops at the first failure, showing a
        /// warning and moving focus to the control at fault. It checks no amounts; btnSave_Click
        /// compares those against the grid totals afterwards.
        /// </summary>
        private Boolean ValidateNew()
        {
            Boolean blnSave = true;

            // The supplier picker counts as empty when its displayed text is blank, whatever SelId
            // holds.
            if (alstSupp.SelText == "")
            {
                MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstSupp.Focus();
                blnSave = false;
                return blnSave;
            }
            // The customer is required only when the company INI sets CustomerSave to "T".
            // Set_DataObject and Fill_ControlsWithData read the same key, so all three behave
            // alike for one setting.
            if(INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "CustomerSave", "F") == "T")
            {
                if(alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Custoemr", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    blnSave = false;
                    return blnSave;
                }
            }
            // Text is empty when no account is selected, for example when Fill_BankCombo found no
            // bank or cash accounts.
            if (cmbBank.Text.ToString() == "")
            {
                MessageBox.Show("Please Select PaymentType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbBank.Focus();
                blnSave = false;
                return blnSave;
            }

            // The key filter lets only digits and backspace be typed, and MaxLength is five, so
            // the later int.Parse calls read a short digit string. Only the exact text "0" is
            // refused here.
            if (txtRcptNo.Text.Length <= 0 || txtRcptNo.Text == "0")
            {
                MessageBox.Show("Rcpt No Not Valid.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRcptNo.Focus(); blnSave = false; return blnSave;
            }

            string msg = "";
            // Validate_Date_License fills msg with the reason when the voucher date is not
            // allowed, and that text is shown as it is.
            if (!MyString.Validate_Date_License(dtpDate.Value, ref msg))
            {
                MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtpDate.Focus();
                blnSave = false;
                return blnSave;
            }
            return blnSave;
        }

        private void frmPaymentBRIBERIONew1_Load(object sender, EventArgs e)
        {
            // Applies the theme and the user rights when the form loads; Activated repeats the
            // same two calls each time the form gains focus.
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //
        // Save button event
        //

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Saving follows a fixed order: header validation, grid-total checks against the text
            // boxes, the duplicate voucher number check, Set_DataObject, SaveBRIBERIO, a reset of
            // the form, and then optional printing. Any check that fails returns before anything
            // is written.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                frmBankAmt frmbankamt = new frmBankAmt();

                if (ValidateNew() == false)
                { return; }

                // Transaction id returned by SaveBRIBERIO and passed to the print routine. It
                // stays 0 if SaveFlag is neither "New" nor "Edit".
                Int64 Trno = 0;

                // The last grid row holds the column totals of the invoice allocations. Column 16
                // is the bank allocation, and it is checked only when the cell has a value.
                if(dataGridView1[16, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[16, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                {

                    if (Convert.ToDouble(dataGridView1[16, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                    {   
                        if (txtBankAmt.Text.Length > 0)
                        {
                            // Bank and cash may exceed what the invoices take but must not fall
                            // short. With 5000 allocated to invoices, a bank amount of 4800 is
                            // refused and 5200 is accepted.
                            if (Convert.ToDouble(txtBankAmt.Text.ToString()) < Convert.ToDouble(dataGridView1[16, dataGridView1.Rows.Count - 1].Value.ToString()))
                            {
                                MessageBox.Show("Bank Amount is not Matching");
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Bank Amount is not Matching");
                            return;
                        }
                    }
                }

                // Column 17 is the cash allocation total, checked the same way. This cell is
                // converted without a null test; if the conversion throws, the catch below shows
                // the error and nothing is saved.
                if (Convert.ToDouble(dataGridView1[17, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtCashAmt.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtCashAmt.Text.ToString()) < Convert.ToDouble(dataGridView1[17, dataGridView1.Rows.Count - 1].Value.ToString()))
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
                // Columns 18 to 25 hold the charge allocations: goods return, rate difference,
                // discount, CD, brokerage, interest, and accounts 9 and 10. For these, the text
                // box must equal the grid total exactly, so 250 against 250 passes and 249.5
                // against 250 does not.
                if (Convert.ToDouble(dataGridView1[18, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt2.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt2.Text.ToString()) != Convert.ToDouble(dataGridView1[18, dataGridView1.Rows.Count - 1].Value.ToString()))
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

                // Rate difference, column 19, is compared with txtAmt3.
                if (Convert.ToDouble(dataGridView1[19, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt3.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt3.Text.ToString()) != Convert.ToDouble(dataGridView1[19, dataGridView1.Rows.Count - 1].Value.ToString()))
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

                // Discount, column 20, is compared with txtAmt4.
                if (Convert.ToDouble(dataGridView1[20, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt4.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt4.Text.ToString()) != Convert.ToDouble(dataGridView1[20, dataGridView1.Rows.Count - 1].Value.ToString()))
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

                // CD, column 21, is compared with txtAmt5.
                if (Convert.ToDouble(dataGridView1[21, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt5.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt5.Text.ToString()) != Convert.ToDouble(dataGridView1[21, dataGridView1.Rows.Count - 1].Value.ToString()))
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
               
                // Brokerage, column 22, is compared with txtAmt6.
                if (Convert.ToDouble(dataGridView1[22, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt6.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt6.Text.ToString()) != Convert.ToDouble(dataGridView1[22, dataGridView1.Rows.Count - 1].Value.ToString()))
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

                // Interest, column 23, is compared with txtAmt7, whose sign in the total depends
                // on InterestOperator.
                if (Convert.ToDouble(dataGridView1[23, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt7.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt7.Text.ToString()) != Convert.ToDouble(dataGridView1[23, dataGridView1.Rows.Count - 1].Value.ToString()))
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

                // Column 24 is compared with txtAmt9, whose account comes from alstAccount9 and
                // whose sign comes from OthersOperator.
                if (Convert.ToDouble(dataGridView1[24, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt9.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt9.Text.ToString()) != Convert.ToDouble(dataGridView1[24, dataGridView1.Rows.Count - 1].Value.ToString()))
                        {
                            MessageBox.Show(" Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(" Amount is not Matching");
                        return;
                    }
                }

                // Column 25 is compared with txtAmt10, which belongs to alstAccount10 and
                // Acc10Operator.
                if (Convert.ToDouble(dataGridView1[25, dataGridView1.Rows.Count - 1].Value.ToString()) > 0)
                {
                    if (txtAmt10.Text.Length > 0)
                    {
                        if (Convert.ToDouble(txtAmt10.Text.ToString()) != Convert.ToDouble(dataGridView1[25, dataGridView1.Rows.Count - 1].Value.ToString()))
                        {
                            MessageBox.Show(" Amount is not Matching");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(" Amount is not Matching");
                        return;
                    }
                }

                //
                // Validation for duplicate voucher no
                //
                Int32 VchNo = Int32.Parse(txtRcptNo.Text.ToString());

                // ReceiptId is passed so that an edited voucher does not clash with its own
                // number. For a new voucher 0 is passed, so no saved voucher is excluded.
                bool blnvalidate = ObjPYMTAgencyDL.Validate_RcptNo(VchNo, SaveFlag == "Edit" ? ReceiptId : 0);

                // A false result is reported as a duplicate number, and focus goes back to
                // txtRcptNo so it can be changed.
                if (blnvalidate == false)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return;
                }

                if (SaveFlag == "New")
                {
                    // Set_DataObject must run before SaveBRIBERIO. It rebuilds ObjReceipt and the bill
                    // allocation list from the grid and text boxes.
                    Set_DataObject();
                    // Set_DataObject and Set_TransactionData catch their own errors and only leave
                    // blnDataObjectSet false, so this check is what keeps a half-filled ObjReceipt
                    // from being saved.
                    if (!blnDataObjectSet) return;

                    // All four reference lists go with the header: invoice allocations, bank
                    // lines, cash lines and goods-return lines.
                    Trno = ObjPYMTAgencyDL.SaveBRIBERIO(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst, ObjreferenceCLst, ObjreferenceGRLst);
                    

                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // Clear_Fields leaves txtRcptNo empty, so the next free number is fetched just
                    // below and the form is ready for another voucher.
                    Clear_Fields();
                    dtpDate.Focus();
                    txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();

                    
                      
                }

                else if (SaveFlag == "Edit")
                {
                    // An edit runs the same object build and save, with SaveFlag "Edit" passed
                    // through to SaveBRIBERIO.
                    Set_DataObject();
                    if (!blnDataObjectSet) return;
                    Trno = ObjPYMTAgencyDL.SaveBRIBERIO(ObjReceipt, SaveFlag, ObjreferenceMLst, ObjreferenceDLst, ObjreferenceCLst, ObjreferenceGRLst);

                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Clear_Fields();
                    // Edits opened from the on-account list, where button1_Click sets CloseFlag to
                    // "F", keep the form open and switch it back to new-voucher mode. Other edits
                    // close the form.
                    if (CloseFlag == "T")
                    {
                        Close();
                    }
                    else
                    {
                        SaveFlag = "New";
                        // SaveFlag is already "New" at this point, so Clear_Controls also fetches
                        // the next voucher number.
                        Clear_Controls();
                    }
                  
                }
                // The bank, cash and GR lines belong to the voucher just saved, and clearing them
                // keeps them off the next one. ObjreferenceMLst is rebuilt on every save, so it is
                // not cleared here.
                ObjreferenceDLst.Clear();
                ObjreferenceCLst.Clear();
                ObjreferenceGRLst.Clear();

                //
                // Print after save of record.
                //

                string strval = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PrintAfterSave", "F");
                // PrintFlag names the report file, without its extension, that
                // Direct_Print_AfterSave uses; it defaults to "payment".
                string strPVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PrintFlag", "payment");

                // Printing is asked about only when the company INI turns on PrintAfterSave.
                // Answering No resets OnAccFlag and returns early.
                if (strval == "T")
                {
                    DialogResult iResult = MessageBox.Show("Do You want to Print Payment  ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (iResult != DialogResult.No)
                    {
                       

                    }
                    else
                    {
                        txtRcptNo.Focus();
                        OnAccFlag = "F";
                        return;
                    }

                    // Reached only after a Yes answer. Trno is the id SaveBRIBERIO returned for
                    // the voucher just saved.
                    Direct_Print_AfterSave(Trno, strPVal);

                }
                else
                {
                    txtRcptNo.Focus();
                }
                // Reset here so the next save starts with no on-account mark; Set_TransactionData
                // sets it again when needed.
                OnAccFlag = "F";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report staging tables for one voucher, then either sends the report straight
        /// to the printer or opens the viewer, depending on chkPrintPreview. The machine id is the
        /// only parameter value supplied to the report.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {
                // The two delete calls run before the insert, so the staging tables are emptied
                // before this voucher's rows are added.
                Int32 rptno = ObjPYMTAgencyDL.Delete_Rpt_reference();
                ObjPYMTAgencyDL.Delete_Fromrpt_vouchers();
                // OnAccFlag "T", meaning some invoice got an allocation, stages the voucher with
                // type "PYMT". Otherwise the on-account insert with "PAYMENT" is used.
                if(OnAccFlag == "T")
                {
                    ObjPYMTAgencyDL.InsertData_rpt_vouchers(Id, "PYMT", 'Y');
                }
                else
                {
                    ObjPYMTAgencyDL.InsertData_rpt_vouchersOnAcc(Id, "PAYMENT", 'Y');
                }
                
                rptViewerCustomer objfrmreport = new rptViewerCustomer();
                objfrmreport.ReportPath = Program.oGlobal.RptPath;
                objfrmreport.ReportName = PrintFlag + ".rpt";

                // Three parameter fields are declared, but only Values[0], the machine id, is
                // filled; the other slots of the ten-element array stay null.
                objfrmreport.ParameterFieldCount = 3;
                string[] Values = new string[10];
                Values[0] = Program.oGlobal.MacId.ToString();
                // Direct printing passes the bare PrintFlag and the report path separately, while
                // the viewer gets PrintFlag with ".rpt" appended as its ReportName.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(PrintFlag, Program.oGlobal.RptPath, 3, Values);
                }
                else
                {
                    objfrmreport.item[0] = Program.oGlobal.MacId.ToString();
                    objfrmreport.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }   

        /// <summary>
        /// Copies the form into ObjReceipt field by field, then calls Set_TransactionData to build
        /// the per-invoice references. Any exception lands in the catch with blnDataObjectSet still
        /// false, which btnSave_Click reads as "do not save".
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Cleared first, so a failure anywhere below leaves the save blocked.
                blnDataObjectSet = false;
                // Taking the date part drops the time of day.
                ObjReceipt.EntryDate__V_EntryDate = dateTimePicker1.Value.Date;
                // ModifiedDate keeps the full current time, unlike the entry and voucher dates,
                // which are cut to the day.
                ObjReceipt.ModifiedDate__V_ModifiedDate = DateTime.Now;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;
                // An empty hidden txtid marks a new voucher with id 0; for an edit,
                // Fill_ControlsWithData puts the loaded voucher's id there.
                if (txtid.Text == "")
                    ObjReceipt.ID__V_Id = 0;
                else
                    ObjReceipt.ID__V_Id = Convert.ToInt64(txtid.Text);
                ObjReceipt.Prefix__V_Prefix = txtPVoucherType.Text;
                // ValidateNew has already refused an empty number, so int.Parse sees digits here.
                ObjReceipt.VchNo__V_VchNo = int.Parse(txtRcptNo.Text);
                ObjReceipt.VoucherNo__V_VoucherNo = txtRcptNumber.Text;
                ObjReceipt.VoucherType__V_Type = txtVType.Text;
                ObjReceipt.VoucherDate__V_Date = dtpDate.Value.Date;
                ObjReceipt.UserId__V_UserId = Program.UserId;
                ObjReceipt.Year__V_Year = Program.CurrentYear;

                // Both combos must have a selected item, because casting a null SelectedItem
                // throws, which lands in the catch and blocks the save. ValidateNew does not check
                // cmbCash.
                ObjReceipt.CashBankAccountId = ((Weldano.AmisysItem)cmbBank.SelectedItem).Value;
                ObjReceipt.CashAccId = ((Weldano.AmisysItem)cmbCash.SelectedItem).Value;
                ObjReceipt.OrderId__V_OrderId = OrderId;
                ObjReceipt.SupplierAccountId = (long)alstSupp.SelId;

                // Uses the same INI switch as ValidateNew. When the switch is off,
                // CustomerAccountId keeps the value ObjReceipt already had, such as the one read
                // for an edited voucher.
                if(INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "CustomerSave", "F") == "T")
                {
                    ObjReceipt.CustomerAccountId = (long)alstCustomer.SelId;
                }
                ObjReceipt.Account2Id = (long)alstAccount2.SelId;
                // Each charge amount comes from its text box; only when the box is empty does it
                // fall back to row 1 of the grid, and a missing or "0" cell gives 0. Row 1
                // normally holds a copy of the box, written by the box's TextChanged handler.
                if (txtAmt2.Text != null && txtAmt2.Text.ToString() != "")
                {
                    ObjReceipt.Account2Amt = Convert.ToDouble(txtAmt2.Text.ToString());
                }
                else
                {
                    if (dataGridView1[18, 1].Value != null && dataGridView1[18, 1].Value.ToString() != "0" && dataGridView1[18, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account2Amt = Convert.ToDouble(dataGridView1[18, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account2Amt = 0;
                    }
                }

                // The rate-difference account and amount follow the same rule: text box first,
                // then row 1, then 0.
                ObjReceipt.Account3Id = (long)alstAccount3.SelId;

                if (txtAmt3.Text != null && txtAmt3.Text != "")
                {
                    ObjReceipt.Account3Amt = Convert.ToDouble(txtAmt3.Text.ToString());
                }
                else
                {
                    if (dataGridView1[19, 1].Value != null && dataGridView1[19, 1].Value.ToString() != "0" && dataGridView1[19, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account3Amt = Convert.ToDouble(dataGridView1[19, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account3Amt = 0;
                    }
                }
                ObjReceipt.Account4Id = (long)alstAccount4.SelId;
                if (txtAmt4.Text != null && txtAmt4.Text != "")
                {
                    ObjReceipt.Account4Amt = Convert.ToDouble(txtAmt4.Text.ToString());
                }
                else
                {
                    if (dataGridView1[20, 1].Value != null && dataGridView1[20, 1].Value.ToString() != "0" && dataGridView1[20, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account4Amt = Convert.ToDouble(dataGridView1[20, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account4Amt = 0;
                    }
                }
                ObjReceipt.Account5Id = (long)alstAccount5.SelId;
                if (txtAmt5.Text != null && txtAmt5.Text != "")
                {
                    ObjReceipt.Account5Amt = Convert.ToDouble(txtAmt5.Text.ToString());
                }
                else
                {
                    if (dataGridView1[21, 1].Value != null && dataGridView1[21, 1].Value.ToString() != "0" && dataGridView1[21, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account5Amt = Convert.ToDouble(dataGridView1[21, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account5Amt = 0;
                    }
                }
                ObjReceipt.Account6Id = (long)alstAccount6.SelId;
                if (txtAmt6.Text != null && txtAmt6.Text != "")
                {
                    ObjReceipt.Account6Amt = Convert.ToDouble(txtAmt6.Text.ToString());
                }
                else
                {
                    if (dataGridView1[22, 1].Value != null && dataGridView1[22, 1].Value.ToString() != "0" && dataGridView1[22, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account6Amt = Convert.ToDouble(dataGridView1[22, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account6Amt = 0;
                    }
                }
                ObjReceipt.Account7Id = (long)alstAccount7.SelId;
                if (txtAmt7.Text != null && txtAmt7.Text != "")
                {
                    ObjReceipt.Account7Amt = Convert.ToDouble(txtAmt7.Text.ToString());
                }
                else
                {
                    if (dataGridView1[23, 1].Value != null && dataGridView1[23, 1].Value.ToString() != "0" && dataGridView1[23, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account7Amt = Convert.ToDouble(dataGridView1[23, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account7Amt = 0;
                    }
                }

                // Account 9 takes its amount from txtAmt9, or from column 24 of row 1 when the box
                // is empty.
                ObjReceipt.Account9Id = (long)alstAccount9.SelId;
                if (txtAmt9.Text != null && txtAmt9.Text != "")
                {
                    ObjReceipt.Account9Amt = Convert.ToDouble(txtAmt9.Text.ToString());
                }
                else
                {
                    if (dataGridView1[24, 1].Value != null && dataGridView1[24, 1].Value.ToString() != "0" && dataGridView1[24, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account9Amt = Convert.ToDouble(dataGridView1[24, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account9Amt = 0;
                    }
                }

                // Account 10 takes its amount from txtAmt10, or from column 25 of row 1 when the
                // box is empty.
                ObjReceipt.Account10Id = (long)alstAccount10.SelId;
                if (txtAmt10.Text != null && txtAmt10.Text != "")
                {
                    ObjReceipt.Account10Amt = Convert.ToDouble(txtAmt10.Text.ToString());
                }
                else
                {
                    if (dataGridView1[25, 1].Value != null && dataGridView1[25, 1].Value.ToString() != "0" && dataGridView1[25, 1].Value.ToString() != "")
                    {
                        ObjReceipt.Account10Amt = Convert.ToDouble(dataGridView1[25, 1].Value.ToString());
                    }
                    else
                    {
                        ObjReceipt.Account10Amt = 0;
                    }
                }

                // txtBankAmt is read-only; only the bank dialog or the loading of a voucher sets
                // its value.
                if (txtBankAmt.Text != null && txtBankAmt.Text != "")
                {
                    ObjReceipt.CashBankAmount = Convert.ToDouble(txtBankAmt.Text);
                }
                else
                {
                    if (dataGridView1[16, 1].Value != null && dataGridView1[16, 1].Value.ToString() != "0" && dataGridView1[16, 1].Value.ToString() != "")
                    {
                        ObjReceipt.CashBankAmount = Convert.ToDouble(txtBankAmt.Text);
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
                    if (dataGridView1[17, 1].Value != null && dataGridView1[17, 1].Value.ToString() != "0" && dataGridView1[17, 1].Value.ToString() != "")
                    {
                        ObjReceipt.CashAmt = Convert.ToDouble(txtCashAmt.Text);
                    }
                    else
                    {
                        ObjReceipt.CashAmt = 0;
                    }
                }

                // SupplierAmount is the total computed by Total_Receipt_Amount. An empty or
                // non-numeric total throws and blocks the save.
                ObjReceipt.SupplierAmount = Convert.ToDouble(txtTotalAmount.Text.ToString());
                ObjReceipt.Remarks__V_Remarks = txtRemarks.Text;

                // Extra3 stores the "payment received but not delivered to party" checkbox as "T"
                // or "F".
                if (chkPymtRcvd.Checked)
                {
                    ObjReceipt.Extra3__V_Extra3 = "T";
                }
                else ObjReceipt.Extra3__V_Extra3 = "F";

                

                // The payment mode is stored as one letter: "N" for NEFT, "C" for cash, and
                // otherwise "B" for bank. "B" also covers the case where no radio button is
                // checked, for example while pnlPymtMode is hidden.
                if (rdDoneByNEFT.Checked)
                {
                    ObjReceipt.PymtMode__V_PymtMode = "N";
                }
                else if (rdDoneByCash.Checked)
                {
                    ObjReceipt.PymtMode__V_PymtMode = "C";
                }
                else
                {
                    ObjReceipt.PymtMode__V_PymtMode = "B";
                }

                // The bank date is written only when editing a voucher that was loaded with a bank
                // date. New vouchers and undated ones leave BankDate as it was.
                if (SaveFlag == "Edit")
                {
                    if (Dateflag == "T")
                    {
                        ObjReceipt.BankDate__V_BankDate = dtpbankdate.Value.Date;
                    }

                }
                // Column 26 of the last row is the total adjusted against invoices. The rest of
                // the supplier amount is the on-account part: a total of 10000 with 7500 adjusted
                // leaves 2500.
                double OnAccAmt = 0;
                if (dataGridView1[26, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[26, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                {
                    OnAccAmt = Convert.ToDouble(dataGridView1[26, dataGridView1.Rows.Count - 1].Value.ToString());
                }
                ObjReceipt.onAccAmt__V_onAccAmt = ObjReceipt.SupplierAmount - OnAccAmt;
                // Set to true before Set_TransactionData so that method's catch can still clear
                // it; setting it afterwards would hide a failed reference build.
                blnDataObjectSet = true;
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one referenceM for each invoice row that has an adjusted amount, each carrying
        /// referenceT lines for the accounts that row touches, and records the adjusted invoice
        /// numbers on the voucher. Invoice rows run from index 3 up to the row before the totals
        /// row.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Rebuilt from scratch on every save, so references from an earlier attempt never
                // pile up.
                ObjreferenceMLst.Clear();
                string strbillNo = "";
                for (Int32 i = 3; i < dataGridView1.Rows.Count - 1; i++)
                { 
                    Double AdjAmt = 0;

                    // Column 26 is the amount adjusted against this invoice; rows with nothing
                    // adjusted are skipped.
                    if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                    {
                        AdjAmt = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                    }
                    if (AdjAmt > 0)
                    {
                        // Only rows marked "I", as both pending-invoice loaders mark them, become
                        // references.
                        if (dataGridView1[0, i].Value.ToString() == "I")
                        {
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "PYMT";
                            // Column 2 holds the pending reference id and column 3 its type, both
                            // loaded from R_Id and R_Type.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = dataGridView1[4, i].Value.ToString();
                            // Invoice numbers are collected with a comma after each one; the
                            // trailing comma is removed after the loop.
                            strbillNo = strbillNo + ObjreferenceM.InvoiceNo.ToString() + ",";
                            ObjreferenceM.No__R_No = txtRcptNumber.Text.ToString();

                            ObjreferenceM.EntryDate__R_EntryDate = dateTimePicker1.Value.Date;

                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.OrderId__R_OrderId = long.Parse(OrderId.ToString());
                            // The account in column 8 and the agent in column 10 are left unset
                            // when their cells are null. Column 5 has no such check, so a null or
                            // empty value there throws.
                            if (dataGridView1[8, i].Value != null)
                            {
                                ObjreferenceM.AccId__R_AccId = Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                            }
                            ObjreferenceM.Acc2Id__R_Acc2Id = Convert.ToInt32(dataGridView1[5, i].Value.ToString());
                            if (dataGridView1[10, i].Value != null)
                            {
                                ObjreferenceM.AgentId__R_AgentId = Convert.ToInt32(dataGridView1[10, i].Value.ToString());
                            }
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");

                            // Always true here, because the row was kept only when this same cell
                            // is positive. Any adjusted invoice therefore sets OnAccFlag to "T".
                            if(ObjreferenceM.Amount__R_Amt > 0)
                            {
                                OnAccFlag = "T";
                            }
                            // Every invoice reference is written with sign 'D'.
                            ObjreferenceM.Sign__R_Sign = 'D';

                            //
                            // Set Clear reference Value
                            //
                            Double ClearCmpAmt = 0;

                            // An invoice counts as cleared when the amount already received plus
                            // the amount this voucher adjusts equals the invoice amount. For
                            // example, 1000 invoiced, 600 received and 400 adjusted gives 1000 and
                            // "T"; with 300 adjusted the sum is 900 and the result is "F".
                            if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                            {
                                if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                                {
                                    ClearCmpAmt = (Convert.ToDouble(dataGridView1[12, i].Value.ToString()) + Convert.ToDouble(dataGridView1[26, i].Value.ToString()));
                                }
                            }

                            // When the invoice amount in column 11 is null, Clear is left unset.
                            // When column 12 is empty, ClearCmpAmt stays 0 and only a zero invoice
                            // amount would count as cleared.
                            if (dataGridView1[11, i].Value != null && dataGridView1[26, i].Value != null)
                            {
                                if (Convert.ToDouble(dataGridView1[11, i].Value.ToString()) == ClearCmpAmt)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }

                            ObjreferenceM.Remarks__R_Remarks = txtRemarks.Text.ToString();

                            // Adds the per-account breakdown of this invoice row before the
                            // reference is stored.
                            Set_reference_transactionData(ref ObjreferenceM, i);

                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
                // For example "101,102," becomes "101,102". With no adjusted invoice, the text
                // stays empty.
                if(strbillNo.Length > 0)
                {
                    strbillNo = strbillNo.Substring(0, strbillNo.Length - 1);
                }
                ObjReceipt.AgainInvNo__V_AgainInvNo = strbillNo.ToString();

            }
            catch (Exception ex)
            {
                blnDataObjectSet = false;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For invoice row i, adds a referenceT for each amount column from 16 to 25 where both the
        /// account id in hidden row 0 and the row's amount are non-empty and not "0". The account
        /// comes from row 0 of the same column, so a column with no account selected is left out
        /// even when it carries an amount.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, Int32 i)
        {
            try
            {
                // Row 0 of columns 16 and 17 is refreshed from the bank and cash combos on every
                // call, so the breakdown uses the accounts selected at save time. These cell
                // writes raise CellValueChanged, which recalculates only while blnGridChanged is
                // true.
                if (cmbBank.Text != "")
                {
                    dataGridView1[16, 0].Value = ((Weldano.AmisysItem)cmbBank.SelectedItem).Value;
                }

                if (cmbCash.Text != "")
                {
                    dataGridView1[17, 0].Value = ((Weldano.AmisysItem)cmbCash.SelectedItem).Value;
                }

                for (int j = 16; j <= 25; j++)
                {
                    // Values are compared as text, so an account id stored as an int by most
                    // handlers, or as a string by alstAccount2_SelIndexChanged, is treated the
                    // same.
                    if (dataGridView1[j, 0].Value != null && dataGridView1[j, 0].Value.ToString() != "0"
                        && dataGridView1[j, 0].Value.ToString() != "")
                    {
                        if (dataGridView1[j, i].Value != null && dataGridView1[j, i].Value.ToString() != "0"
                        && dataGridView1[j, i].Value.ToString() != "")
                        {
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceT.Type__R_Type = "PYMT";
                            ObjreferenceT.RefId__R_RefId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            ObjreferenceT.RefType__R_RefType = dataGridView1[3, i].Value.ToString();
                            ObjreferenceT.AccId__R_AccId = Convert.ToInt32(dataGridView1[j, 0].Value.ToString());
                            if (dataGridView1[j, i].Value != null)
                            {
                                ObjreferenceT.Amt__R_Amt = Convert.ToDouble(dataGridView1[j, i].Value.ToString());
                            }
                            else
                            {
                                ObjreferenceT.Amt__R_Amt = 0;
                            }
                            // Breakdown lines are signed "D", like the invoice reference itself.
                            ObjreferenceT.Sign__R_Sign = "D";
                            ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        /// <summary>
        /// Resets the form to an empty new voucher. It rebuilds the grid, refills the bank and cash
        /// combos, clears both party pickers and reloads the charge account pickers with their
        /// defaults. Set_DataGridView must run before the ShowList calls, because those calls write
        /// header texts on columns 20 to 25.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                dtpDate.Focus();
                // dtpDate is bound to the date1 application setting with OnPropertyChanged
                // updates, so this assignment also updates that setting.
                dtpDate.Value = DateTime.Now;
                Weldano.AmiTheme.ClearFormControls(this);

                Set_DataGridView();
                Fill_BankCombo();
                Fill_CashCombo();
                alstCustomer.Clear();
                alstSupp.Clear();
                // Each ShowList call loads its account list and preselects the default account
                // held in Program.oGlobal.chrg2 through chrg10.
                alstAccount2_ShowList();
                alstAccount3_ShowList();
                alstAccount4_ShowList();
                alstAccount5_ShowList();
                alstAccount6_ShowList();
                alstAccount7_ShowList();
                alstAccount9_ShowList();
                alstAccount10_ShowList();
                dtpDate.Focus();

                // In edit mode, the number of the voucher being edited is kept.
                if (SaveFlag == "New")
                {
                    txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                }
                // Prefix and type are fixed for this form and written after every reset;
                // Set_DataObject saves them as the voucher's prefix and type.
                txtPVoucherType.Text = "PC";
                txtVType.Text = "Payment";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empties the entry fields after a save. It clears all grid rows before writing "0" into
        /// the amount boxes, so their TextChanged handlers find no rows and skip both the grid and
        /// the recalculation; that is why txtTotalAmount is zeroed here directly.
        /// </summary>
        public void Clear_Fields()
        {
            try
            {
                txtid.Text = "";
                // Emptying the number also empties txtRcptNumber through txtRcptNo_TextChanged.
                txtRcptNo.Text = "";
                txtRemarks.Text = "";               
                alstSupp.SelId = 0;
                alstCustomer.SelId = 0;
                alstSupp.Clear();
                alstCustomer.Clear();
                // Selects the first item of cmbBank; the cash combo keeps its current selection.
                cmbBank.SelectedIndex = 0;
                dataGridView1.Rows.Clear();
                txtBankAmt.Text = "0";
                txtCashAmt.Text = "0";
                txtAmt3.Text = "0";
                txtAmt2.Text = "0";

                txtAmt4.Text = "0";
                txtAmt5.Text = "0";
                txtAmt6.Text = "0";
                txtAmt7.Text = "0";
                txtAmt9.Text = "0";
                txtAmt10.Text = "0";
                txtAmt11.Text = "0";

                txtTotalAmount.Text = "0";
                // The cash box ends up empty rather than "0", because it is written twice.
                txtCashAmt.Text = "";

                // Re-enables the party pickers that button1_Click locks while an on-account
                // voucher is being edited.
                alstSupp.Enabled = true;
                alstCustomer.Enabled = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_ShowList()
        {
            // Sets where the customer popup opens, relative to gbWork, and hands the control the
            // company connection object, the customer group number and the list layout section.
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 370;
                alstCustomer.Y_Axis = gbWork.Location.Y + 180;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_BankCombo()
        {
            // Loads cmbBank with accounts from both the bank and the cash groups and selects the
            // first one by its text. With no accounts the combo stays empty, and ValidateNew then
            // stops the save.
            try
            {
                List<Weldano.AmisysItem> Lst = new List<Weldano.AmisysItem>();
                // The two group numbers are passed as one comma-separated string.
                Lst = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash);

                this.cmbBank.Items.Clear();
                if (Lst.Count > 0)
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        this.cmbBank.Items.Add((Weldano.AmisysItem)Lst[i]);
                    }
                    this.cmbBank.Text = this.cmbBank.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_CashCombo()
        {
            // Loads cmbCash with cash-group accounts only and selects the first one.
            // Set_DataObject later casts its SelectedItem, so an empty list blocks saving.
            try
            {
                List<Weldano.AmisysItem> Lst = new List<Weldano.AmisysItem>();
                Lst = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCash.ToString());

                this.cmbCash.Items.Clear();
                if (Lst.Count > 0)
                {
                    for (int i = 0; i < Lst.Count; i++)
                    {
                        this.cmbCash.Items.Add((Weldano.AmisysItem)Lst[i]);
                    }
                    this.cmbCash.Text = this.cmbCash.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads voucher ReceiptId into the form for editing. It resets the form, fills the header
        /// and charge fields from the stored voucher, reloads the supplier's pending invoices
        /// through the edit query, places the saved per-account amounts on each invoice row, and
        /// recalculates. blnFormInitialized is set so that the next Activated event does not wipe
        /// the loaded data.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                blnGridChanged = false;
                Weldano.AmiTheme2016.ApplyTheme(this);
                CancelButton = btnCancel;
                dtpDate.Value = DateTime.Now;
                Clear_Controls();
                blnFormInitialized = true;
                blnGridChanged = false;
                // This number is replaced a few lines below by the stored voucher's own number.
                if (SaveFlag == "New")
                {
                    txtRcptNo.Text = Convert.ToInt32(ObjPYMTAgencyDL.GetVchNo()).ToString();
                }
                txtPVoucherType.Text = "PC";
                txtVType.Text = "Payment";
                // Read replaces ObjReceipt, so every field that Set_DataObject does not set later
                // keeps its stored value when the voucher is saved.
                ObjReceipt = ObjPYMTAgencyDL.Read(ReceiptId);

                txtid.Text = Convert.ToInt64(ObjReceipt.ID__V_Id).ToString();
                txtPvoucherNo.Text = ObjReceipt.VchNo__V_VchNo.ToString();

                txtRcptNo.Text = Convert.ToInt32(ObjReceipt.VchNo__V_VchNo).ToString();
                txtRcptNumber.Text = ObjReceipt.VoucherNo__V_VoucherNo;
                dateTimePicker1.Value = Convert.ToDateTime(ObjReceipt.EntryDate__V_EntryDate.ToString());
                dtpDate.Value = Convert.ToDateTime(ObjReceipt.VoucherDate__V_Date.ToString());
                blnGridChanged = false; 
                // Combo items are matched by account id. The loop keeps going after a match, so
                // with duplicate ids the last match is shown.
                if (ObjReceipt.CashBankAccountId > 0)
                {
                    for (int i = 0; i < this.cmbBank.Items.Count; i++)
                    {
                        Weldano.AmisysItem Item = new Weldano.AmisysItem();
                        Item = (Weldano.AmisysItem)this.cmbBank.Items[i];
                        if (Item.Value == ObjReceipt.CashBankAccountId)
                        {
                            this.cmbBank.Text = Item.Text;
                        }
                    }
                    // Setting txtBankAmt runs its TextChanged handler, which copies the amount
                    // into row 1 and recomputes the total.
                    txtBankAmt.Text = ObjReceipt.CashBankAmount.ToString();

                }
                if (ObjReceipt.CashAccId > 0)
                {
                    for (int i = 0; i < this.cmbCash.Items.Count; i++)
                    {
                        Weldano.AmisysItem Item = new Weldano.AmisysItem();
                        Item = (Weldano.AmisysItem)this.cmbCash.Items[i];
                        if (Item.Value == ObjReceipt.CashAccId)
                        {
                            this.cmbCash.Text = Item.Text;
                        }
                    }
                    txtCashAmt.Text = ObjReceipt.CashAmt.ToString();

                }

                // Charge accounts are shown only when set. A stored sign of "D" shows the amount
                // with a leading minus, so 500 becomes "-500"; typed input cannot contain "-"
                // because the key filters reject it.
                if (ObjReceipt.Account2Id > 0)
                {
                    alstAccount2.SelId = Convert.ToInt32(ObjReceipt.Account2Id);
                    alstAccount2.SelText = ObjReceipt.Account2Name;
                    txtAmt2.Text = ObjReceipt.Account2Amt.ToString();
                    if (ObjReceipt.Account2Sign == "D")
                    {
                        txtAmt2.Text = "-" + ObjReceipt.Account2Amt.ToString();
                    }
                }
                if (ObjReceipt.Account3Id > 0)
                {
                    alstAccount3.SelId = Convert.ToInt32(ObjReceipt.Account3Id);
                    alstAccount3.SelText = ObjReceipt.Account3Name;
                    txtAmt3.Text = ObjReceipt.Account3Amt.ToString();
                    if (ObjReceipt.Account3Sign == "D")
                    {
                        txtAmt3.Text = "-" + ObjReceipt.Account3Amt.ToString();
                    }
                }
                if (ObjReceipt.Account4Id > 0)
                {
                    alstAccount4.SelId = Convert.ToInt32(ObjReceipt.Account4Id);
                    alstAccount4.SelText = ObjReceipt.Account4Name;
                    txtAmt4.Text = ObjReceipt.Account4Amt.ToString();
                    if (ObjReceipt.Account4Sign == "D")
                    {
                        txtAmt4.Text = "-" + ObjReceipt.Account4Amt.ToString();
                    }
                }
                if (ObjReceipt.Account5Id > 0)
                {
                    alstAccount5.SelId = Convert.ToInt32(ObjReceipt.Account5Id);
                    alstAccount5.SelText = ObjReceipt.Account5Name;
                    txtAmt5.Text = ObjReceipt.Account5Amt.ToString();
                    if (ObjReceipt.Account5Sign == "D")
                    {
                        txtAmt5.Text = "-" + ObjReceipt.Account5Amt.ToString();
                    }
                }
                if (ObjReceipt.Account6Id > 0)
                {
                    alstAccount6.SelId = Convert.ToInt32(ObjReceipt.Account6Id);
                    alstAccount6.SelText = ObjReceipt.Account6Name;
                    txtAmt6.Text = ObjReceipt.Account6Amt.ToString();
                    if (ObjReceipt.Account6Sign == "D")
                    {
                        txtAmt6.Text = "-" + ObjReceipt.Account6Amt.ToString();
                    }
                }
                if (ObjReceipt.Account7Id > 0)
                {
                    alstAccount7.SelId = Convert.ToInt32(ObjReceipt.Account7Id);
                    alstAccount7.SelText = ObjReceipt.Account7Name;
                    txtAmt7.Text = ObjReceipt.Account7Amt.ToString();
                    if (ObjReceipt.Account7Sign == "D")
                    {
                        txtAmt7.Text = "-" + ObjReceipt.Account7Amt.ToString();
                    }
                }
                if (ObjReceipt.Account9Id > 0)
                {
                    alstAccount9.SelId = Convert.ToInt32(ObjReceipt.Account9Id);
                    alstAccount9.SelText = ObjReceipt.Account9Name;
                    txtAmt9.Text = ObjReceipt.Account9Amt.ToString();
                    if (ObjReceipt.Account9Sign == "D")
                    {
                        txtAmt9.Text = "-" + ObjReceipt.Account9Amt.ToString();
                    }
                }
                if (ObjReceipt.Account10Id > 0)
                {
                    alstAccount10.SelId = Convert.ToInt32(ObjReceipt.Account10Id);
                    alstAccount10.SelText = ObjReceipt.Account10Name;
                    txtAmt10.Text = ObjReceipt.Account10Amt.ToString();
                    if (ObjReceipt.Account10Sign == "D")
                    {
                        txtAmt10.Text = "-" + ObjReceipt.Account10Amt.ToString();
                    }
                }
                // CustIndexChange is off while the supplier is assigned, so
                // alstSupp_SelIndexChanged does not load the new-voucher invoice list; the edit
                // list is loaded further down.
                CustIndexChange = false;
                if (ObjReceipt.SupplierAccountId > 0)
                {
                    alstSupp.SelId = Convert.ToInt32(ObjReceipt.SupplierAccountId);
                    alstSupp.SelText = ObjReceipt.SupplierAccountName;
                }
                CustIndexChange = true;
                // The customer is restored only under the same CustomerSave switch that
                // ValidateNew and Set_DataObject use.
                if(INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "CustomerSave", "F") == "T")
                {
                    if (ObjReceipt.CustomerAccountId > 0)
                    {
                        alstCustomer.SelId = Convert.ToInt32(ObjReceipt.CustomerAccountId);
                        alstCustomer.SelText = ObjReceipt.CustName;
                    }
                }

                txtRemarks.Text = ObjReceipt.Remarks__V_Remarks;

                // A null or empty Extra3 leaves the checkbox as the reset left it.
                if (ObjReceipt.Extra3__V_Extra3 != null && ObjReceipt.Extra3__V_Extra3.ToString() != "")
                {
                    if (ObjReceipt.Extra3__V_Extra3.ToString() == "T")
                    {
                        chkPymtRcvd.Checked = true;
                    }
                    else
                    {
                        chkPymtRcvd.Checked = false;
                    }
                }
 
                // Any mode other than "N" or "C", including an empty one, selects the bank option.
                if(ObjReceipt.PymtMode__V_PymtMode == "N")
                {
                    rdDoneByNEFT.Checked = true;

                }
                else if(ObjReceipt.PymtMode__V_PymtMode == "C")
                {
                    rdDoneByCash.Checked = true;
                }
                else
                {
                    rdDoneByBank.Checked = true;
                }

                // An unset BankDate is DateTime.MinValue. It is compared by its date value.
                if (ObjReceipt.BankDate__V_BankDate.Date != DateTime.MinValue)
                {
                    dtpbankdate.Value = ObjReceipt.BankDate__V_BankDate;
                    Dateflag = "T";
                }

                // The supplier's account ids are joined into a comma-separated list. With chkshow
                // checked, or when the party has no account details, only the supplier's own id is
                // used. Customer ids are joined the same way, and the customer list stays empty
                // when no customer is chosen.
                if (alstSupp.SelId > 0)
                {
                    List<ABM6_reference.referenceM> lstref = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    List<ABM6_Account.Account> LstSuppAccounts = new List<ABM6_Account.Account>();
                    if (chkshow.Checked == false)
                    {
                        LstSuppAccounts = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstSupp.SelId.ToString());
                    }
                    string strsuppIds = "";
                    int Index = 0;
                    for (int i = 0; i < LstSuppAccounts.Count; i++)
                    {
                        strsuppIds = strsuppIds + LstSuppAccounts[i].AccDetails.AccID__AD_AccId + ",";
                        Index++;
                    }
                    if (Index > 0)
                    {
                        // For example, ids 12 and 15 give "12,15" once the trailing comma is cut.
                        strsuppIds = strsuppIds.Substring(0, strsuppIds.Length - 1);
                    }
                    else
                    {
                        strsuppIds = alstSupp.SelId.ToString();
                    }

                    string strCustIds = "";
                    Index = 0;
                    if(alstCustomer.SelId != 0)
                    {
                        List<ABM6_Account.Account> LstCustomertAccounts = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstCustomer.SelId.ToString());

                        for (int i = 0; i < LstCustomertAccounts.Count; i++)
                        {
                            strCustIds = strCustIds + LstCustomertAccounts[i].AccDetails.AccID__AD_AccId + ",";
                            Index++;
                        }
                        if (Index > 0)
                        {
                            strCustIds = strCustIds.Substring(0, strCustIds.Length - 1);
                        }
                        else
                        {
                            strCustIds = alstCustomer.SelId.ToString();
                        }
                    }

                    // The edit variant of the query receives this voucher's id and OrderId, unlike
                    // the new-voucher query in alstSupp_SelIndexChanged.
                    lstref = ObjreferenceM.Read_Pending_references_EditAgencyPYMTSVT(strsuppIds, strCustIds, "I", "PYMT", ObjReceipt.ID__V_Id, OrderId);
                    int count = lstref.Count;
                    // Set_DataGridView wipes the grid, row 1 included, so the amounts already in
                    // the text boxes are copied back into row 1 and the bank and cash account ids
                    // back into row 0.
                    Set_DataGridView();
                    blnGridChanged = false;
                    if (txtBankAmt.Text.Length > 0) dataGridView1[16, 1].Value = double.Parse(txtBankAmt.Text); else dataGridView1[16, 1].Value = 0;
                    if (txtCashAmt.Text.Length > 0) dataGridView1[17, 1].Value = double.Parse(txtCashAmt.Text); else dataGridView1[17, 1].Value = 0;
                    if (txtAmt2.Text.Length > 0) dataGridView1[18, 1].Value = double.Parse(txtAmt2.Text); else dataGridView1[18, 1].Value = 0;
                    if (txtAmt3.Text.Length > 0) dataGridView1[19, 1].Value = double.Parse(txtAmt3.Text); else dataGridView1[19, 1].Value = 0;
                    if (txtAmt4.Text.Length > 0) dataGridView1[20, 1].Value = double.Parse(txtAmt4.Text); else dataGridView1[20, 1].Value = 0;
                    if (txtAmt5.Text.Length > 0) dataGridView1[21, 1].Value = double.Parse(txtAmt5.Text); else dataGridView1[21, 1].Value = 0;
                    if (txtAmt6.Text.Length > 0) dataGridView1[22, 1].Value = double.Parse(txtAmt6.Text); else dataGridView1[22, 1].Value = 0;
                    if (txtAmt7.Text.Length > 0) dataGridView1[23, 1].Value = double.Parse(txtAmt7.Text); else dataGridView1[23, 1].Value = 0;
                    if (txtAmt9.Text.Length > 0) dataGridView1[24, 1].Value = double.Parse(txtAmt9.Text); else dataGridView1[24, 1].Value = 0;
                    if (txtAmt10.Text.Length > 0) dataGridView1[25, 1].Value = double.Parse(txtAmt10.Text); else dataGridView1[25, 1].Value = 0;

                    if (ObjReceipt.CashBankAccountId > 0)
                    {
                        dataGridView1[16, 0].Value = ObjReceipt.CashBankAccountId;
                    }
                    if (ObjReceipt.CashAccId > 0)
                    {
                        dataGridView1[17, 0].Value = ObjReceipt.CashAccId;
                    }
                    // Each invoice is inserted just above the totals row, so the rows keep the
                    // order the query returned.
                    for (int i = 0; i < count; i++)
                    {
                        blnGridChanged = false;
                        int rw = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(rw, 1);

                        dataGridView1[0, rw].Value = "I";
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        dataGridView1.Rows[rw].Cells[1] = chk;
                        dataGridView1[1, rw].Value = false;

                        dataGridView1[2, rw].Value = lstref[i].Id__R_Id;
                        dataGridView1[3, rw].Value = lstref[i].Type__R_Type;
                        dataGridView1[4, rw].Value = lstref[i].No__R_No;
                        dataGridView1[5, rw].Value = lstref[i].Acc2Id__R_Acc2Id;
                        dataGridView1[6, rw].Value = lstref[i].Date__R_Date.ToShortDateString();
                        dataGridView1[7, rw].Value = lstref[i].Acc1Name;
                        dataGridView1[8, rw].Value = lstref[i].AccId__R_AccId;
                        dataGridView1[9, rw].Value = lstref[i].AccName;
                        dataGridView1[10, rw].Value = lstref[i].AgentId__R_AgentId;
                        dataGridView1[11, rw].Value = lstref[i].Amount__R_Amt;
                        dataGridView1[12, rw].Value =  lstref[i].TotalAmountRcvd;
                        dataGridView1[13, rw].Value = lstref[i].AmountPending;
                        dataGridView1.Rows[rw].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;

                        // Saved breakdown lines are matched to columns by comparing their account
                        // with the ids in row 0. A bank or cash match also ticks the row's
                        // checkbox, as Cell_Click does when the user ticks it.
                        for (int j = 0; j < lstref[i].ItemDetail.Count; j++)
                        {
                            if (lstref[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[16, 0].Value.ToString())
                            {
                                dataGridView1[16, rw].Value = lstref[i].ItemDetail[j].Amt__R_Amt;
                                dataGridView1[1, rw].Value = true;
                            }
                            else if (lstref[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[17, 0].Value.ToString())
                            {
                                dataGridView1[17, rw].Value = lstref[i].ItemDetail[j].Amt__R_Amt;
                                dataGridView1[1, rw].Value = true;
                            }
                            else if (lstref[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[18, 0].Value.ToString())
                                dataGridView1[18, rw].Value = lstref[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstref[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[19, 0].Value.ToString())
                                dataGridView1[19, rw].Value = lstref[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstref[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[20, 0].Value.ToString())
                                dataGridView1[20, rw].Value = lstref[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstref[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[21, 0].Value.ToString())
                                dataGridView1[21, rw].Value = lstref[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstref[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[22, 0].Value.ToString())
                                dataGridView1[22, rw].Value = lstref[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstref[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[23, 0].Value.ToString())
                                dataGridView1[23, rw].Value = lstref[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstref[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[24, 0].Value.ToString())
                                dataGridView1[24, rw].Value = lstref[i].ItemDetail[j].Amt__R_Amt;
                            else if (lstref[i].ItemDetail[j].AccId__R_AccId.ToString() == dataGridView1[25, 0].Value.ToString())
                                dataGridView1[25, rw].Value = lstref[i].ItemDetail[j].Amt__R_Amt;
                        }

                    }
                    

                }

                // The grid is recalculated, the charge boxes are refilled from the invoice-row
                // sums, which replaces the values just loaded from the voucher, and the grid is
                // recalculated again because those box changes rewrite row 1.
                Weldano.AmiGridView.RcptPymtGridCalculateAgency_Torverex(ref dataGridView1);
                fillAmtTextfromGrid();
                Weldano.AmiGridView.RcptPymtGridCalculateAgency_Torverex(ref dataGridView1);
                blnGridChanged = true;
                // Text boxes backed by allocation lines are locked so they cannot differ from
                // those lines.
                if(ObjreferenceGRLst.Count > 0)
                {
                    txtAmt2.Enabled = false;
                }
                else
                {
                    txtAmt2.Enabled = true;
                }
                if(ObjreferenceCLst.Count > 0)
                {
                    txtCashAmt.Enabled = false;
                }
                else
                {
                    txtCashAmt.Enabled = true;
                }
           
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing the form raises FormClosed, which swaps in a fresh form instance for the
            // next use.
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPaymentBRIBERIONew1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is on, so Enter pressed in any control is turned into Tab and moves to
            // the next field.
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form gains focus. Only the first time, and not when a voucher was
        /// already loaded for editing, does it call Clear_Controls.
        /// </summary>
        private void frmPaymentBRIBERIONew1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                CancelButton = btnCancel;
                if (!blnFormInitialized)
                {
                    blnFormInitialized = true;
                    Clear_Controls();
                }
                // User rights are applied again on every activation, after the one-time reset.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                String value = "";
                // The INI switches below are read on every activation, so changes to the company
                // file take effect the next time the form gains focus.
                value = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PrintPreview", "T");
                if (value == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // PaymentMode "T" shows the payment-mode radio buttons. While they are hidden,
                // Set_DataObject still stores a mode: "B" unless one of the buttons is checked.
                string strvalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "PaymentMode", "F");
                if (strvalue == "T")
                {
                    pnlPymtMode.Visible = true;
                }
                else
                {
                    pnlPymtMode.Visible = false;
                }

                // EntryDateVisible defaults to "T"; hiding the entry date does not stop
                // Set_DataObject from saving dateTimePicker1's value.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "EntryDateVisible", "T") == "T")
                {
                    dateTimePicker1.Visible = true;
                    label9.Visible = true;
                }
                else
                {
                    dateTimePicker1.Visible = false;
                    label9.Visible = false;
                }

                // Setting chkshow.Checked raises CheckedChanged only when the value actually
                // changes, and that event reloads the supplier's invoices through
                // alstSupp_SelIndexChanged.
                string strshowVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "VisibleChkbox", "F");
                string strshowk = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Statusofchkbox", "F");
                if (strshowVisible == "T")
                {
                    chkshow.Visible = true;
                }
                else
                {
                    chkshow.Visible = false;
                }
                if (strshowk == "T")
                {
                    chkshow.Checked = true;
                }
                else
                {
                    chkshow.Checked = false;
                }

                txtRcptNo.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the customer picker moves on to the next field, as it does in the other
                // fields.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_SelIndexChanged()
        {
            // A customer change reloads the pending invoices for the supplier's and the customer's
            // accounts together, exactly as a supplier change does.
            try
            {
                alstSupp_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recreates the allocation grid from the PaymentAgencyNew layout and seeds its fixed rows:
        /// hidden row 0 for account ids, row 1 "Total On A/c.", row 2 "On A/c." and row 3 labelled
        /// "Total". It reloads the three sign operators and calls each account's SelIndexChanged
        /// handler so row 0 and the headers match the current pickers. It ends with blnGridChanged
        /// set to true.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                string strGRflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "GRFlag", "F");
                // GRFlag "T" shows the goods-return details button.
                if (strGRflag == "T")
                {
                    btnGrDetails.Visible = true;
                }
                else
                {
                    btnGrDetails.Visible = false;
                }


                // Columns are dropped too, so every call rebuilds the layout and loses all
                // allocations entered so far.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                Weldano.AmiGridView.SetGridViewRcptPymt("PaymentAgencyNew", ref dataGridView1);

                OthersOperator = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "OthersOperator", "+");
                InterestOperator = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "InterestOperator", "+");
                Acc10Operator = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Acc10Operator", "+");
                // Row 0 carries the account id for each amount column and is kept out of sight;
                // Set_reference_transactionData and the edit loader read it.
                dataGridView1.Rows[0].Visible = false;
                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "";
                dataGridView1[0, 1].Value = 0;
                dataGridView1[4, 1].Value = "Total On A/c.";
                dataGridView1[0, 2].Value = 0;
                dataGridView1[4, 2].Value = "On A/c.";
                dataGridView1[0, 3].Value = 0;
                dataGridView1[4, 3].Value = "Total";


                // Writes each picker's current account id into row 0 and, for most pickers, its
                // name into the column header.
                alstAccount2_SelIndexChanged();
                alstAccount3_SelIndexChanged();
                alstAccount4_SelIndexChanged();
                alstAccount5_SelIndexChanged();
                alstAccount6_SelIndexChanged();
                alstAccount7_SelIndexChanged();
                alstAccount9_SelIndexChanged();
                alstAccount10_SelIndexChanged();

                blnGridChanged = true;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds a row and writes captions and fixed text into row 0. Its column meanings differ
        /// from the layout that Set_DataGridView and the invoice loaders use.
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
                dataGridView1[11, 0].Value = "PendingAmount";
                dataGridView1[12, 0].Value = "AmtType";
                dataGridView1[13, 0].Value = "11111";
                dataGridView1[16, 0].Value = "22222";
                dataGridView1[17, 0].Value = "33333";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the grid, captions row 0 through Set_GridView_Ids, then adds one row per
        /// reference. Each row gets a 1-based serial number in column 2 and the reference id,
        /// referenced id, date and amount in columns 3 to 6. For three references it produces rows
        /// 1 to 3 with serials 1 to 3.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt2_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the goods-return amount into row 1, column 18, then recomputes the total.
            // Text that is not a number, such as a lone ".", makes the conversion throw; the catch
            // reports it and the cell keeps its old value. The row-count test skips everything
            // while the grid has no rows, as after Clear_Fields.
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt2.Text.Length > 0) dataGridView1[18, 1].Value = Convert.ToDouble(txtAmt2.Text.ToString()); else dataGridView1[18, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt1_TextChanged(object sender, EventArgs e)
        {
            // Handler for txtBankAmt. It mirrors the bank amount into row 1, column 16, which
            // Cell_Click compares with the allocated bank total when an invoice is ticked.
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtBankAmt.Text.Length > 0) dataGridView1[16, 1].Value = double.Parse(txtBankAmt.Text); else dataGridView1[16, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt3_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the rate-difference amount into row 1, column 19.
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt3.Text.Length > 0) dataGridView1[19, 1].Value = Convert.ToDouble(txtAmt3.Text.ToString()); else dataGridView1[19, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt4_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the discount amount into row 1, column 20.
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt4.Text.Length > 0) dataGridView1[20, 1].Value = Convert.ToDouble(txtAmt4.Text.ToString()); else dataGridView1[20, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtamt5_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the CD amount into row 1, column 21.
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt5.Text.Length > 0) dataGridView1[21, 1].Value = Convert.ToDouble(txtAmt5.Text.ToString()); else dataGridView1[21, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtamt6_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the brokerage amount into row 1, column 22.
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt6.Text.Length > 0) dataGridView1[22, 1].Value = Convert.ToDouble(txtAmt6.Text.ToString()); else dataGridView1[22, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtamt7_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the interest amount into row 1, column 23.
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt7.Text.Length > 0) dataGridView1[23, 1].Value = Convert.ToDouble(txtAmt7.Text.ToString()); else dataGridView1[23, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Adds up bank, cash and the charges of accounts 2 to 6 without condition, and applies the
        /// configured sign to interest in txtAmt7 and to accounts 9 and 10. For example, bank 1000,
        /// cash 500, goods return 200 and interest 30 with InterestOperator "-" gives 1000 + 500 +
        /// 200 - 30 = 1670.
        /// </summary>
        public void Total_Receipt_Amount()
        {
            try
            {
                Double Tot = 0;
                
                if (txtBankAmt.Text.Length > 0)
                {
                    Tot += Convert.ToDouble(txtBankAmt.Text.ToString());
                }
                if (txtCashAmt.Text.Length > 0)
                {
                    Tot += Convert.ToDouble(txtCashAmt.Text.ToString());
                }
                if (txtAmt2.Text.Length > 0)
                {
                    Tot += Convert.ToDouble(txtAmt2.Text.ToString());
                }
                if (txtAmt3.Text.Length > 0)
                {
                    Tot += Convert.ToDouble(txtAmt3.Text.ToString());
                }
                if (txtAmt4.Text.Length > 0)
                {
                    Tot += Convert.ToDouble(txtAmt4.Text.ToString());
                }
                if (txtAmt5.Text.Length > 0)
                {
                    Tot += Convert.ToDouble(txtAmt5.Text.ToString());
                }
                if (txtAmt6.Text.Length > 0)
                {
                    Tot += Convert.ToDouble(txtAmt6.Text.ToString());
                }
                if (txtAmt7.Text.Length > 0)
                {
                    if(InterestOperator == "+")
                    {
                        Tot += Convert.ToDouble(txtAmt7.Text.ToString());
                    }
                    else
                    {
                        Tot -= Convert.ToDouble(txtAmt7.Text.ToString());
                    }
                }
                if (txtAmt9.Text.Length > 0)
                {
                    if (OthersOperator == "+")
                    {
                        Tot += Convert.ToDouble(txtAmt9.Text.ToString());
                    }
                    else
                    {
                        Tot -= Convert.ToDouble(txtAmt9.Text.ToString());
                    }
                }
                if (txtAmt10.Text.Length > 0)
                {
                    if (Acc10Operator == "+")
                    {
                        Tot += Convert.ToDouble(txtAmt10.Text.ToString());
                    }
                    else
                    {
                        Tot -= Convert.ToDouble(txtAmt10.Text.ToString());
                    }
                }
                // The flag is forced to true so the grid recalculation runs even when a caller had
                // lowered it. That recalculation refills txtAmt2 to txtAmt10, whose TextChanged
                // handlers call this method again. The nesting ends once a refill writes unchanged
                // text, because TextChanged fires only on an actual change.
                blnGridChanged = true;
                CellValueChanged();
                // The total is written after the recalculation, using the box values read at the
                // start of this call.
                txtTotalAmount.Text = Tot.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount2_ShowList()
        {
            // Positions the popup and loads the accounts of the sales group, preselecting the one
            // whose id equals Program.oGlobal.chrg2. Unlike the expense pickers, it sets no grid
            // column header.
            try
            {
                string grpno = "";
                grpno = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Group2", "");
                Int64 accid = Int64.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Account2", "0").ToString());

                alstAccount2.X_Axis = gbWork.Location.X + 355;
                alstAccount2.Y_Axis = gbWork.Location.Y + 140;
                alstAccount2.W_Width = 300;
                alstAccount2.H_Height = 325;

                alstAccount2.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSales.ToString());
                for (int i = 0; i < alstAccount2.Items.Count; i++)
                {
                    if (alstAccount2.Items[i].Value == Program.oGlobal.chrg2)
                    {
                        alstAccount2.SelectedItem = alstAccount2.Items[i];
                        alstAccount2.SelId = Convert.ToInt32(alstAccount2.Items[i].Value);
                        alstAccount2.SelText = alstAccount2.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount2_SelIndexChanged()
        {
            try
            {
                // Stores the id as a string in row 0, column 18. The other pickers store an int,
                // and the readers compare through ToString, so both forms work.
                dataGridView1[18, 0].Value = alstAccount2.SelId.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount3_ShowList()
        {
            // Same as alstAccount2_ShowList, but for the rate-difference picker: also from the
            // sales group, with default chrg3 and no header update.
            try
            {
                string grpno = "";
                grpno = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Group3", "");
                Int64 accid = Int64.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Account3", "0").ToString());
                
                alstAccount3.X_Axis = gbWork.Location.X + 355;
                alstAccount3.Y_Axis = gbWork.Location.Y + 165;
                alstAccount3.W_Width = 300;
                alstAccount3.H_Height = 325;

                alstAccount3.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSales.ToString());
                for (int i = 0; i < alstAccount3.Items.Count; i++)
                {
                    if (alstAccount3.Items[i].Value == Program.oGlobal.chrg3)
                    {
                        alstAccount3.SelectedItem = alstAccount3.Items[i];
                        alstAccount3.SelId = Convert.ToInt32(alstAccount3.Items[i].Value);
                        alstAccount3.SelText = alstAccount3.Items[i].Text;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount3_SelIndexChanged()
        {
            try
            {
                // Row 0, column 19 holds the rate-difference account id used by the save
                // breakdown.
                dataGridView1[19, 0].Value = alstAccount3.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAccount4_ShowList()
        {
            // Loads indirect-expense accounts, preselects chrg4 and titles column 20 with that
            // account's name.
            try
            {
                alstAccount4.X_Axis = gbWork.Location.X + 355;
                alstAccount4.Y_Axis = gbWork.Location.Y + 190;
                alstAccount4.W_Width = 300;
                alstAccount4.H_Height = 325;


                alstAccount4.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount4.Items.Count; i++)
                {
                    if (alstAccount4.Items[i].Value == Program.oGlobal.chrg4)
                    {
                        alstAccount4.SelectedItem = alstAccount4.Items[i];
                        alstAccount4.SelId = Convert.ToInt32(alstAccount4.Items[i].Value);
                        alstAccount4.SelText = alstAccount4.Items[i].Text;

                        dataGridView1.Columns[20].HeaderText = alstAccount4.SelText;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount4_SelIndexChanged()
        {
            try
            {
                // Keeps column 20's header and its row-0 account id in step with the discount
                // picker.
                dataGridView1.Columns[20].HeaderText = alstAccount4.SelText;
                dataGridView1[20, 0].Value = alstAccount4.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAccount5_ShowList()
        {
            // Loads indirect-expense accounts for the CD picker, preselects chrg5 and titles
            // column 21.
            try
            {
                alstAccount5.X_Axis = gbWork.Location.X + 355;
                alstAccount5.Y_Axis = gbWork.Location.Y + 220;
                alstAccount5.W_Width = 300;
                alstAccount5.H_Height = 325;

                alstAccount5.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount5.Items.Count; i++)
                {
                    if (alstAccount5.Items[i].Value == Program.oGlobal.chrg5)
                    {
                        alstAccount5.SelectedItem = alstAccount5.Items[i];
                        alstAccount5.SelId = Convert.ToInt32(alstAccount5.Items[i].Value);
                        alstAccount5.SelText = alstAccount5.Items[i].Text;
                        dataGridView1.Columns[21].HeaderText = alstAccount5.SelText;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount5_SelIndexChanged()
        {
            try
            {
                // Column 21's header and row-0 id follow the CD picker.
                dataGridView1.Columns[21].HeaderText = alstAccount5.SelText;
                dataGridView1[21, 0].Value = alstAccount5.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAccount6_ShowList()
        {
            // Loads indirect-expense accounts for the brokerage picker, preselects chrg6 and
            // titles column 22.
            try
            {
                alstAccount6.X_Axis = gbWork.Location.X + 355;
                alstAccount6.Y_Axis = gbWork.Location.Y + 245;
                alstAccount6.W_Width = 300;
                alstAccount6.H_Height = 315;

                alstAccount6.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount6.Items.Count; i++)
                {
                    if (alstAccount6.Items[i].Value == Program.oGlobal.chrg6)
                    {
                        alstAccount6.SelectedItem = alstAccount6.Items[i];
                        alstAccount6.SelId = Convert.ToInt32(alstAccount6.Items[i].Value);
                        alstAccount6.SelText = alstAccount6.Items[i].Text;
                        dataGridView1.Columns[22].HeaderText = alstAccount6.SelText;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount6_SelIndexChanged()
        {
            try
            {
                // Column 22's header and row-0 id follow the brokerage picker.
                dataGridView1.Columns[22].HeaderText = alstAccount6.SelText;
                dataGridView1[22, 0].Value = alstAccount6.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount7_ShowList()
        {
            // Loads indirect-expense accounts for the interest picker, preselects chrg7 and titles
            // column 23.
            try
            {
                alstAccount7.X_Axis = gbWork.Location.X + 355;
                alstAccount7.Y_Axis = gbWork.Location.Y - 75;
                alstAccount7.W_Width = 300;
                alstAccount7.H_Height = 325;

                alstAccount7.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount7.Items.Count; i++)
                {
                    if (alstAccount7.Items[i].Value == Program.oGlobal.chrg7)
                    {
                        alstAccount7.SelectedItem = alstAccount7.Items[i];
                        alstAccount7.SelId = Convert.ToInt32(alstAccount7.Items[i].Value);
                        alstAccount7.SelText = alstAccount7.Items[i].Text;

                        dataGridView1.Columns[23].HeaderText = alstAccount7.SelText;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount7_SelIndexChanged()
        {
            try
            {
                // Column 23's header and row-0 id follow the interest picker.
                dataGridView1.Columns[23].HeaderText = alstAccount7.SelText;
                dataGridView1[23, 0].Value = alstAccount7.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {            
            // Switches the whole grid's ReadOnly flag on each cell entry. The hidden id row, the
            // two on-account rows, the totals row and the invoice-detail columns 0 to 10 are
            // locked; the columns from 11 onward can be edited on invoice rows. The checkbox in
            // column 1 is therefore not user-editable, and ticking goes through Cell_Click.
            try
            {
                DataGridViewCell c = dataGridView1.CurrentCell;
                int count = dataGridView1.Rows.Count;
                int ci = c.ColumnIndex;
                int ri = c.RowIndex;
                if ((ri == 0 || ri == 1 || ri == 2 || ri == count - 1))
                {
                    dataGridView1.ReadOnly = true;
                }
                else if (ci <= 10 || ci == dataGridView1.Columns.Count)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Every cell change, programmatic ones included, goes through CellValueChanged.
            CellValueChanged();
        }

        public void CellValueChanged()
        {
            // Runs the Weldano grid calculation and copies the resulting column sums into the
            // charge boxes. The flag is lowered for the duration so cell writes made by the
            // calculation do not re-enter. If the calculation throws, the catch leaves the flag
            // false, and changes stop recalculating until Set_DataGridView or Total_Receipt_Amount
            // sets it true again.
            try
            {
                if (blnGridChanged == true)
                {
                    blnGridChanged = false;
                    Weldano.AmiGridView.RcptPymtGridCalculateAgency_Torverex(ref dataGridView1);
                    fillAmtTextfromGrid();
                    blnGridChanged = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fillAmtTextfromGrid()
        {
            // Sums columns 18 to 25 over the invoice rows, from row 3 to the row before the totals
            // row, and writes each sum into its charge box; two invoices with brokerage 100 and 50
            // put "150" into txtAmt6. Empty cells count as 0, and bank and cash in columns 16 and
            // 17 are not summed back.
            try
            {
                Double amt2 = 0;
                Double amt3 = 0;
                Double amt4 = 0;
                Double amt5 = 0;
                Double amt6 = 0;
                Double amt7 = 0;
                Double amt9 = 0;
                Double amt10 = 0;
                for (int i = 3; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                    {
                        amt2 += Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                    }
                    if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                    {
                        amt3 += Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                    }
                    if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                    {
                        amt4 += Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                    }
                    if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                    {
                        amt5 += Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                    }
                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                    {
                        amt6 += Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                    }
                    if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                    {
                        amt7 += Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                    }
                    if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                    {
                        amt9 += Convert.ToDouble(dataGridView1[24, i].Value.ToString());
                    }
                    if (dataGridView1[25, i].Value != null && dataGridView1[25, i].Value.ToString() != "")
                    {
                        amt10 += Convert.ToDouble(dataGridView1[25, i].Value.ToString());
                    }

                }
                // Each write that changes the text fires that box's TextChanged, which copies the
                // sum into row 1 and recomputes the total.
                txtAmt2.Text = amt2.ToString();
                txtAmt3.Text = amt3.ToString();
                txtAmt4.Text = amt4.ToString();
                txtAmt5.Text = amt5.ToString();
                txtAmt6.Text = amt6.ToString();
                txtAmt7.Text = amt7.ToString();
                txtAmt9.Text = amt9.ToString();
                txtAmt10.Text = amt10.ToString();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// For each row from 3 up to and including the last, puts bank plus cash into column 28 and
        /// the commission, column 28 times the rate in column 29 divided by 100, into column 30;
        /// 2000 at rate 2.5 gives 50. It also keeps a running sum of column 22 and writes it into
        /// txtAmt6 as it goes.
        /// </summary>
        public void TotalComAmt()
        {
            try
            {
                Double amt = 0;
                for (int i = 3; i < dataGridView1.Rows.Count; i++)
                {

                    Double Comvalue = 0;
                    Double rate = 0;

                    if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                    {
                        Comvalue += Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                    }
                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                    {
                        Comvalue += Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                    }
                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                    {
                        amt += Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                        txtAmt6.Text = amt.ToString();
                    }
                    dataGridView1[28, i].Value = Comvalue;

                    if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                    {
                        rate = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                    }

                    Double Comission = 0;
                    Comission = (Comvalue * rate) / 100;
                    dataGridView1[30, i].Value = Comission;

                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtAmt1_KeyPress(object sender, KeyPressEventArgs e)
        {


            // Key filter: digits and backspace are always allowed, and a "." only while the text
            // has none, so "12.5" cannot get a second point. The filter acts only on typed keys,
            // and the amount boxes below repeat it.
            try
            {
                if (txtBankAmt.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter for the goods-return amount.
            try
            {
                if (txtAmt2.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt3_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter for the rate-difference amount.
            try
            {
                if (txtAmt3.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt4_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter for the discount amount.
            try
            {
                if (txtAmt4.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtamt5_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter for the CD amount.
            try
            {
                if (txtAmt5.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtamt6_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter for the brokerage amount.
            try
            {
                if (txtAmt6.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtamt7_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter for the interest amount.
            try
            {
                if (txtAmt7.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtRcptNo_TextChanged(object sender, EventArgs e)
        {
            // Keeps the display fields in step with the typed number. txtPvoucherNo gets the same
            // digits, and txtRcptNumber gets "PC-" followed by what GetVoucherNumber returns; an
            // emptied number empties it too. Set_DataObject saves txtRcptNumber as the voucher
            // number, and Set_TransactionData saves it as each reference's number.
            try
            {
                txtPvoucherNo.Text = txtRcptNo.Text.ToString();
                if (txtRcptNo.Text != "")
                {
                    Int32 rcptno = Convert.ToInt32(txtRcptNo.Text.ToString());
                    txtRcptNumber.Text = "PC-" + ObjPYMTAgencyDL.GetVoucherNumber(rcptno);
                }
                else
                {
                    txtRcptNumber.Text = txtRcptNo.Text.ToString(); ;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnBank_Click(object sender, EventArgs e)
        {
            // Opens frmBankAmt to split the bank amount into lines. The existing lines, the mode,
            // the voucher id when editing, and the current amount go in. txtBankAmt is read-only,
            // so this dialog is the only way the user sets the bank amount.
            try
            {
                frmBankAmt frmbankamt = new frmBankAmt();

                if (ObjreferenceDLst.Count > 0)
                {
                    frmbankamt.lstRefD = ObjreferenceDLst;
                }
                if (SaveFlag == "New")
                {
                    frmbankamt.SaveFlag = "New";

                    if (txtBankAmt.Text.Length > 0)
                    {
                        frmbankamt.TotalAmt = Convert.ToDouble(txtBankAmt.Text.ToString());
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    frmbankamt.SaveFlag = "Edit";
                    frmbankamt.Id = ReceiptId;

                    if (txtBankAmt.Text != null && txtBankAmt.Text.ToString() != "")
                    {
                        frmbankamt.TotalAmt = Convert.ToDouble(txtBankAmt.Text.ToString());
                    }
                }

                frmbankamt.Type = "PYMT";

                frmbankamt.ShowDialog();

                // The list is taken back whatever the dialog result, and a non-empty list makes
                // the dialog's total the new bank amount; otherwise the amount becomes "0".
                ObjreferenceDLst = frmbankamt.lstRefD;
                if (frmbankamt.lstRefD.Count > 0)
                {
                    double amt = frmbankamt.TotalAmt;
                    txtBankAmt.Text = amt.ToString();
                }
                else
                {
                    txtBankAmt.Text = "0";
                }
                // Disposed explicitly, because a form shown with ShowDialog is not disposed when
                // it closes.
                frmbankamt.Dispose();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCashAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter for the cash amount.
            try
            {
                if (txtCashAmt.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCashAmt_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the cash amount into row 1, column 17, which Cell_Click uses as the cash
            // limit.
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtCashAmt.Text.Length > 0) dataGridView1[17, 1].Value = double.Parse(txtCashAmt.Text); else dataGridView1[17, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupp_ShowList()
        {
            // Sets the supplier popup's placement, its supplier group number, its connection
            // object and its list section.
            try
            {
                alstSupp.X_Axis = gbWork.Location.X + 370;
                alstSupp.Y_Axis = gbWork.Location.Y + 150;
                alstSupp.objCmp = Program.MyCmp2;
                alstSupp.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                alstSupp.W_Width = 420;
                alstSupp.H_Height = 350;
                alstSupp.strSectionName = "UserAccountList12";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the pending invoices for the chosen supplier, and for the customer if one is
        /// chosen, into a freshly built grid. Customer changes and chkshow also call it, and it
        /// does nothing while CustIndexChange is false. With no supplier chosen, it only resets the
        /// grid.
        /// </summary>
        private void alstSupp_SelIndexChanged()
        {
            try
            {
                if (CustIndexChange)
                {
                    if (alstSupp.SelId > 0)
                    {

                        List<ABM6_reference.referenceM> lstref = new List<ABM6_reference.referenceM>();
                        ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                        List<ABM6_Account.Account> LstSuppAccounts = new List<ABM6_Account.Account>();
                        // With chkshow checked, the query is limited to the supplier's own id;
                        // unchecked, all account ids linked to the party are used.
                        if (chkshow.Checked == false)
                        {
                            LstSuppAccounts = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstSupp.SelId.ToString());
                        }
                        string strsuppIds = "";
                        int Index = 0;
                        for (int i = 0; i < LstSuppAccounts.Count; i++)
                        {
                            strsuppIds = strsuppIds + LstSuppAccounts[i].AccDetails.AccID__AD_AccId + ",";
                            Index++;
                        }
                        if (Index > 0)
                        {
                            strsuppIds = strsuppIds.Substring(0, strsuppIds.Length - 1);
                        }
                        else
                        {
                            strsuppIds = alstSupp.SelId.ToString();
                        }

                        string strCustIds = "";
                        Index = 0;
                        if (alstCustomer.SelId != 0)
                        {
                            List<ABM6_Account.Account> LstCustomertAccounts = Program.ObjAccountDL.ReadAccountDetailByPartyId(alstCustomer.SelId.ToString());

                            for (int i = 0; i < LstCustomertAccounts.Count; i++)
                            {
                                strCustIds = strCustIds + LstCustomertAccounts[i].AccDetails.AccID__AD_AccId + ",";
                                Index++;
                            }
                            if (Index > 0)
                            {
                                strCustIds = strCustIds.Substring(0, strCustIds.Length - 1);
                            }
                            else
                            {
                                strCustIds = alstCustomer.SelId.ToString();
                            }
                        }

                        // Customer ids go first and supplier ids second in this call.
                        System.Data.DataTable dt = ObjreferenceM.Read_Pending_AgencyreferencesBRIBERIO_08_03_2021_dt(strCustIds, strsuppIds);
                        int count = dt.Rows.Count;
                        // Rebuilding the grid drops any allocations already entered for the
                        // previous parties.
                        Set_DataGridView();
                        for (int i = 0; i < count; i++)
                        {
                            double InvAmt = 0;
                            double RcvdAmt = 0;
                            double PendAmt = 0;

                            // A database NULL arrives as DBNull, whose ToString() is empty, so the
                            // empty-text test is what turns it into 0.
                            if (dt.Rows[i]["R_Amt"] != null && dt.Rows[i]["R_Amt"].ToString() != "")
                            {
                                InvAmt = Convert.ToDouble(dt.Rows[i]["R_Amt"].ToString());
                            }

                            if (dt.Rows[i]["RcvdAmt"] != null && dt.Rows[i]["RcvdAmt"].ToString() != "")
                            {
                                RcvdAmt = Convert.ToDouble(dt.Rows[i]["RcvdAmt"].ToString());
                            }

                            // Only invoices with something left to pay are listed: 1200 invoiced
                            // and 700 received shows 500 pending, while 1200 against 1200 is
                            // skipped.
                            PendAmt = InvAmt - RcvdAmt;

                            if (PendAmt > 0)
                            {
                                // The flag is lowered so that the row insert and the cell writes
                                // do not each trigger a recalculation.
                                blnGridChanged = false;
                                int rw = dataGridView1.Rows.Count - 1;
                                dataGridView1.Rows.Insert(rw, 1);

                                dataGridView1[0, rw].Value = "I";
                                DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                                dataGridView1.Rows[rw].Cells[1] = chk;
                                dataGridView1[1, rw].Value = false;

                                // Values are stored as text here, while the edit loader stores
                                // numbers; readers convert through ToString, so both forms work.
                                dataGridView1[2, rw].Value = dt.Rows[i]["R_Id"].ToString();
                                dataGridView1[3, rw].Value = dt.Rows[i]["R_Type"].ToString();
                                dataGridView1[4, rw].Value = dt.Rows[i]["R_No"].ToString();
                                dataGridView1[5, rw].Value = dt.Rows[i]["R_Acc2Id"].ToString();
                                dataGridView1[6, rw].Value = dt.Rows[i]["R_Date"].ToString();
                                dataGridView1[7, rw].Value = dt.Rows[i]["Acc1Name"].ToString();
                                dataGridView1[8, rw].Value = dt.Rows[i]["R_AccId"].ToString();
                                dataGridView1[9, rw].Value = dt.Rows[i]["AccName"].ToString();
                                dataGridView1[10, rw].Value = dt.Rows[i]["R_AgentId"].ToString();
                                dataGridView1[11, rw].Value = InvAmt.ToString();
                                dataGridView1[12, rw].Value = RcvdAmt.ToString();
                                dataGridView1[13, rw].Value = PendAmt.ToString();

                                dataGridView1.Rows[rw].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                            }
                        }

                        CellValueChanged();
                    }
                    else
                    {
                        Set_DataGridView();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing control across cells, so both handlers are removed
            // before one is attached; otherwise each edit would stack another handler. Column 31
            // accepts any key, and every other column gets the digit filter.
            try
            {
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForRCPT);
                if (dataGridView1.CurrentCell.ColumnIndex == 31)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                }
                else
                {
                    e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForRCPT);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount9_ShowList()
        {
            // Loads indirect-expense accounts for account 9, preselects chrg9 and titles column
            // 24.
            try
            {
                alstAccount9.X_Axis = gbWork.Location.X + 355;
                alstAccount9.Y_Axis = gbWork.Location.Y - 75;
                alstAccount9.W_Width = 300;
                alstAccount9.H_Height = 325;

                alstAccount9.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount9.Items.Count; i++)
                {
                    if (alstAccount9.Items[i].Value == Program.oGlobal.chrg9)
                    {
                        alstAccount9.SelectedItem = alstAccount9.Items[i];
                        alstAccount9.SelId = Convert.ToInt32(alstAccount9.Items[i].Value);
                        alstAccount9.SelText = alstAccount9.Items[i].Text;

                        dataGridView1.Columns[24].HeaderText = alstAccount9.SelText;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccount9_SelIndexChanged()
        {
            try
            {
                // Column 24's header and row-0 id follow account 9.
                dataGridView1.Columns[24].HeaderText = alstAccount9.SelText;
                dataGridView1[24, 0].Value = alstAccount9.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt9_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Mirrors the account 9 amount into row 1, column 24.
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt9.Text.Length > 0) dataGridView1[24, 1].Value = Convert.ToDouble(txtAmt9.Text.ToString()); else dataGridView1[24, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmt9_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // Same key filter for the account 9 amount.
                if (txtAmt9.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkshow_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Toggling the filter reloads the invoice list and discards allocations already
                // made.
                alstSupp_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRcptNo_KeyPress(object sender, KeyPressEventArgs e)
        {


            try
            {
                // Allows digits and backspace only, with no decimal point, since the voucher
                // number must parse as an integer.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmt10_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Mirrors the account 10 amount into row 1, column 25.
                if (dataGridView1.Rows.Count > 0)
                {
                    if (txtAmt10.Text.Length > 0) dataGridView1[25, 1].Value = Convert.ToDouble(txtAmt10.Text.ToString()); else dataGridView1[25, 1].Value = 0;
                    Total_Receipt_Amount();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmt10_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter for the account 10 amount.
            if (txtAmt10.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void alstAccount10_SelIndexChanged()
        {
            // Column 25's header and row-0 id follow account 10. There is no try/catch here, so an
            // exception goes to the caller; when Set_DataGridView is the caller, its own catch
            // handles it.
            dataGridView1.Columns[25].HeaderText = alstAccount10.SelText;
            dataGridView1[25, 0].Value = alstAccount10.SelId;
        }

        private void alstAccount10_ShowList()
        {
            try
            {
                string grpno = "";
                grpno = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Group10", "");
                Int64 accid = Int64.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "Account10", "0").ToString());

                // Same popup setup as the other charge pickers: indirect-expense accounts, default
                // chrg10, and the header of column 25.
                alstAccount10.X_Axis = gbWork.Location.X + 355;
                alstAccount10.Y_Axis = gbWork.Location.Y + 165;
                alstAccount10.W_Width = 300;
                alstAccount10.H_Height = 325;

                alstAccount10.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpInDirectExp.ToString());
                for (int i = 0; i < alstAccount10.Items.Count; i++)
                {
                    if (alstAccount10.Items[i].Value == Program.oGlobal.chrg10)
                    {
                        alstAccount10.SelectedItem = alstAccount10.Items[i];
                        alstAccount10.SelId = Convert.ToInt32(alstAccount10.Items[i].Value);
                        alstAccount10.SelText = alstAccount10.Items[i].Text;
                        dataGridView1.Columns[25].HeaderText = alstAccount10.SelText;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnGrDetails_Click(object sender, EventArgs e)
        {
            // Opens the goods-return dialog with Type "GR" and the current lines, then takes the
            // lines back. txtAmt2 gets the dialog's total, or "0" when there are no lines, and
            // stays locked while lines exist. Unlike the bank and cash buttons, this method has no
            // try/catch.
            frmGRvouchersWELNEFEN frmbankamt = new frmGRvouchersWELNEFEN();

            if (ObjreferenceGRLst.Count > 0)
            {
                frmbankamt.lstRefD = ObjreferenceGRLst;
            }
            if (SaveFlag == "New")
            {
                frmbankamt.SaveFlag = "New";

                if (txtAmt2.Text.Length > 0)
                {
                    frmbankamt.TotalAmt = Convert.ToDouble(txtAmt2.Text.ToString());
                }
            }
            else if (SaveFlag == "Edit")
            {
                frmbankamt.SaveFlag = "Edit";
                frmbankamt.Id = ReceiptId;

                if (txtAmt2.Text != null && txtAmt2.Text.ToString() != "")
                {
                    frmbankamt.TotalAmt = Convert.ToDouble(txtAmt2.Text.ToString());
                }
            }
            frmbankamt.Type = "GR";
            frmbankamt.ShowDialog();

            ObjreferenceGRLst = frmbankamt.lstRefD;
            if (frmbankamt.lstRefD.Count > 0)
            {
                double amt = frmbankamt.TotalAmt;
                txtAmt2.Text = amt.ToString();
            }
            else
            {
                txtAmt2.Text = "0";
            }
            frmbankamt.Dispose();
            if (ObjreferenceGRLst.Count > 0)
            {
                txtAmt2.Enabled = false;
            }
            else
            {
                txtAmt2.Enabled = true;
            }
        }

        private void txtAmt11_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter for the hidden txtAmt11.
            if (txtAmt11.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtTotalAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter for the total box, which is disabled and filled by
            // Total_Receipt_Amount.
            if (txtTotalAmount.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void frmPaymentBRIBERIONew1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the globally selected customer, item, supplier and agent ids.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Puts a new instance into Program.frmZPaymentNew, so the next opening starts with
            // fresh fields rather than this closed form's state.
            Program.frmZPaymentNew = new frmPaymentBRIBERIONew1();
        }

        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // On invoice rows, columns 18 to 24 show their allocation as a share of the
                // invoice amount: 50 allocated on a 1000 invoice shows "5 %".
                if(e.RowIndex > 2 && e.ColumnIndex >= 18 && e.ColumnIndex <= 24)
                {
                    dataGridView1[e.ColumnIndex, e.RowIndex].ToolTipText = "";
                    double Amt = 0;
                    double AllocAmt = 0;
                    if(dataGridView1[11, e.RowIndex].Value != null && dataGridView1[11, e.RowIndex].Value.ToString() != "")
                    {
                        Amt = Convert.ToDouble(dataGridView1[11, e.RowIndex].Value.ToString());
                    }
                    if (dataGridView1[e.ColumnIndex, e.RowIndex].Value != null && dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString() != "")
                    {
                        AllocAmt = Convert.ToDouble(dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
                    }

                    dataGridView1[e.ColumnIndex, e.RowIndex].ToolTipText = (Math.Round(((AllocAmt * 100) / Amt), 2).ToString() + " %");
                }
                else
                {
                    // Other cells show their own value as the tooltip. A null value or a header
                    // cell with index -1 throws here; the empty catch below ignores it, so such
                    // cells just get no tooltip.
                    dataGridView1[e.ColumnIndex, e.RowIndex].ToolTipText = dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
                }

            }
            catch(Exception)
            {

            }
         
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks are routed to Cell_Click so the same logic can also be called from code.
            Cell_Click(e.RowIndex, e.ColumnIndex);
        }
        public void Cell_Click(int intRIndex, int intCIndex)
        {
            // Toggles the tick in column 1 of an invoice row and sets that row's bank and cash
            // shares. Rows 0 to 2, the totals row and clicks outside column 1 are ignored. Before
            // toggling, it stops when the bank or cash already allocated exceeds the amount in row
            // 1, zeroing this row's share and unticking it instead.
            try
            {
                string strFlag = "F";
                if (intRIndex > 2 && dataGridView1.Rows.Count - 1 != intRIndex)
                {
                    if (intCIndex == 1)
                    {
                        blnGridChanged = true;

                        Double ref1Amt = 0;
                        Double ref2Amt = 0;
                        Double TotReq = 0;
                        Double CashRef1Amt = 0;
                        Double CashRef2Amt = 0;
                        Double TotRemaining = 0;

                        Double PendingAmt = 0;
                        // Column 27 is read as the amount still pending on this invoice.
                        if (dataGridView1[27, intRIndex].Value != null && dataGridView1[27, intRIndex].Value.ToString() != "")
                        {
                            PendingAmt = Double.Parse(dataGridView1[27, intRIndex].Value.ToString());
                        }

                        // For bank (column 16) and cash (column 17), row 1 holds the amount
                        // entered, row 2 the "On A/c." value, and the last row the amount already
                        // allocated.
                        if (dataGridView1[16, 1].Value != null && dataGridView1[16, 1].Value.ToString() != "")
                        {
                            ref1Amt = double.Parse(dataGridView1[16, 1].Value.ToString());
                        }
                        if (dataGridView1[16, 2].Value != null && dataGridView1[16, 2].Value.ToString() != "")
                        {
                            ref2Amt = double.Parse(dataGridView1[16, 2].Value.ToString());
                        }
                        if (dataGridView1[16, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[16, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                        {
                            TotReq = double.Parse(dataGridView1[16, dataGridView1.Rows.Count - 1].Value.ToString());
                        }


                        if (dataGridView1[17, 1].Value != null && dataGridView1[17, 1].Value.ToString() != "")
                        {
                            CashRef1Amt = double.Parse(dataGridView1[17, 1].Value.ToString());
                        }
                        if (dataGridView1[17, 2].Value != null && dataGridView1[17, 2].Value.ToString() != "")
                        {
                            CashRef2Amt = double.Parse(dataGridView1[17, 2].Value.ToString());
                        }
                        if (dataGridView1[17, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[17, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                        {
                            TotRemaining = double.Parse(dataGridView1[17, dataGridView1.Rows.Count - 1].Value.ToString());
                        }

                        // For example, with 5000 entered as bank and 5200 already allocated, this
                        // row's bank share is set to 0 and the row is unticked.
                        if (TotReq > ref1Amt)
                        {
                            blnGridChanged = false;
                            dataGridView1[16, intRIndex].Value = "0";
                            dataGridView1[1, intRIndex].Value = false;
                            blnGridChanged = true;
                            CellValueChanged();
                            return;
                        }

                        if (TotRemaining > CashRef1Amt)
                        {
                            blnGridChanged = false;
                            dataGridView1[17, intRIndex].Value = "0";
                            dataGridView1[1, intRIndex].Value = false;
                            blnGridChanged = true;
                            CellValueChanged();
                            return;
                        }

                        // The cell may hold 0 and 1 or false and true, depending on how it was
                        // set, so both forms are checked. A null value throws and ends in the
                        // catch.
                        if (dataGridView1[1, intRIndex].Value.ToString() == "0")
                        {
                            dataGridView1[1, intRIndex].Value = true;
                            strFlag = "T";
                        }
                        else if (Convert.ToBoolean(dataGridView1[1, intRIndex].Value.ToString()) == false)
                        {
                            dataGridView1[1, intRIndex].Value = true;
                            strFlag = "T";
                        }
                        else if (dataGridView1[1, intRIndex].Value.ToString() == "1")
                        {
                            dataGridView1[1, intRIndex].Value = false;
                            strFlag = "F";
                        }
                        else if (Convert.ToBoolean(dataGridView1[1, intRIndex].Value.ToString()) == true)
                        {
                            dataGridView1[1, intRIndex].Value = false;
                            strFlag = "F";
                        }

                        if (strFlag == "T")
                        {
                            // The bank share is the smaller of the row-2 amount and the pending
                            // amount: with 800 pending, 500 in row 2 gives 500, and 1000 in row 2
                            // gives 800.
                            if(ref2Amt >= PendingAmt)
                            {
                                dataGridView1[16, intRIndex].Value = PendingAmt.ToString();
                            }
                            else
                            {
                                dataGridView1[16, intRIndex].Value = ref2Amt.ToString();
                            }
                            
                            // Pending is read again because the bank write above raised
                            // CellValueChanged and the grid was recalculated. The cash share then
                            // uses the same smaller-of rule against row 2 of column 17.
                            if (dataGridView1[27, intRIndex].Value != null && dataGridView1[27, intRIndex].Value.ToString() != "")
                            {
                                PendingAmt = Double.Parse(dataGridView1[27, intRIndex].Value.ToString());
                            }

                            if(CashRef2Amt >= PendingAmt)
                            {
                                dataGridView1[17, intRIndex].Value = PendingAmt.ToString();
                            }
                            else
                            {
                                dataGridView1[17, intRIndex].Value = CashRef2Amt.ToString();
                            }

                        }
                        else
                        {
                            // Unticking removes both the bank and the cash share from this
                            // invoice.
                            dataGridView1[16, intRIndex].Value = 0;
                            dataGridView1[17, intRIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Lets the user pick an on-account payment of the chosen parties and opens it for
            // editing in this form. The Activated handler is run by hand to apply the INI
            // switches, and then Fill_ControlsWithData loads the voucher. The party pickers stay
            // locked until Clear_Fields re-enables them, and CloseFlag "F" keeps the form open
            // after saving.
            frmPendingonAccAmt frmONACC = new frmPendingonAccAmt();
            frmONACC.suppid = alstSupp.SelId;
            frmONACC.custid = alstCustomer.SelId;
            frmONACC.ShowDialog();

            // An EditId of 0 means nothing was chosen, and the form stays as it was.
            if (frmONACC.EditId > 0)
            {
                ReceiptId = frmONACC.EditId;
                SaveFlag = "Edit";
                frmPaymentBRIBERIONew1_Activated(sender, e);
                Fill_ControlsWithData();
                alstSupp.Enabled = false;
                alstCustomer.Enabled = false;
                CloseFlag = "F"; 
            }
            frmONACC.Dispose();
        }

        private void btnCash_Click(object sender, EventArgs e)
        {
            // Opens frmCashAmt with Type "PYMTC" to split the cash amount into lines, in the same
            // way btnBank_Click does for the bank. txtCashAmt stays locked while lines exist, so
            // the typed amount and the lines cannot differ.
            try
            {
                frmCashAmt frmCashAmt = new frmCashAmt();

                if (ObjreferenceCLst.Count > 0)
                {
                    frmCashAmt.lstRefD = ObjreferenceCLst;
                }
                if (SaveFlag == "New")
                {
                    frmCashAmt.SaveFlag = "New";

                    if (txtCashAmt.Text.Length > 0)
                    {
                        frmCashAmt.TotalAmt = Convert.ToDouble(txtCashAmt.Text.ToString());
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    frmCashAmt.SaveFlag = "Edit";
                    frmCashAmt.Id = ReceiptId;

                    if (txtCashAmt.Text != null && txtCashAmt.Text.ToString() != "")
                    {
                        frmCashAmt.TotalAmt = Convert.ToDouble(txtCashAmt.Text.ToString());
                    }
                }

                frmCashAmt.Type = "PYMTC";

                frmCashAmt.ShowDialog();

                ObjreferenceCLst = frmCashAmt.lstRefD;
                if (frmCashAmt.lstRefD.Count > 0)
                {
                    double amt = frmCashAmt.TotalAmt;
                    txtCashAmt.Text = amt.ToString();
                }
                else
                {
                    txtCashAmt.Text = "0";
                }
                // Disposed explicitly, like the other modal dialogs, because ShowDialog does not
                // dispose the form on close.
                frmCashAmt.Dispose();
                if (ObjreferenceCLst.Count > 0)
                {
                    txtCashAmt.Enabled = false;
                }
                else
                {
                    txtCashAmt.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
