/*
 * Saves the invoice held in this form and can then print it. btnSave_Click checks the dates,
 * customer, quality, invoice number and sales account, builds ObjInvoice through Set_DataObject,
 * and passes it to Program.ObjInvoiceDL.Save_RSH in "New" or "Edit" mode according to SaveFlag.
 * The returned number decides which message is shown, whether the grid is rebuilt and whether
 * printing is offered. Direct_Print_AfterSave asks a selector dialog for invoice types and report
 * names, then opens one or two report viewers with the same parameter list. ReversSetChargesPerc
 * splits a comma-separated charge string back into cells of one grid row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Reference.Defination;
using ClassLibrary1;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceRSHNew : Form
    {
        #region "Button Events"

        /// <summary>
        /// Runs the checks in a fixed order, stopping at the first failure with a warning and focus
        /// on the control at fault, and saves only when all of them pass. It can call itself once
        /// the user agrees to move to the next bill number. Any exception, such as a non-numeric
        /// invoice number or an empty sales combo, is caught at the end, shown and written to the
        /// exception log, so the form stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // Stays 0 when SaveFlag is neither "New" nor "Edit", so no save happens and the
                // grid is not rebuilt.
                long _Result = 0;
                // Starts as "T" and is set to "F" only when a save fails; the INI value read later
                // cannot turn it back on after a failure.
                string strPrintFlag = "T";
                string MsgString = "";
                // Each date is checked only while its picker is both visible and enabled, so
                // hidden or locked dates never block a save.
                if(dtpDate.Visible && dtpDate.Enabled)
                {
                    if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref MsgString))
                    {
                        MessageBox.Show(MsgString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpDate.Focus();
                        return;
                    }
                }
                MsgString = "";
                if (dtpChallanDate.Visible && dtpChallanDate.Enabled)
                {
                    if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref MsgString))
                    {
                        MessageBox.Show(MsgString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpChallanDate.Focus();
                        return;
                    }
                }
                if (dtpLrDate.Visible && dtpLrDate.Enabled)
                {
                    MsgString = "";
                    if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref MsgString))
                    {
                        MessageBox.Show(MsgString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }

                // An empty SelText means nothing was picked in the list; the customer is checked
                // here and again inside each save branch.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                if (alstQuality.SelText == "")
                {
                    MessageBox.Show("Please Select Quality", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstQuality.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> Obj_InvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                // The number is parsed before the duplicate check; text like "" or "12A" throws
                // FormatException, which ends up in the catch block.
                int CurBillNo = int.Parse(txtInvNo.Text.ToString());
                // GvId is passed with prefix, suffix and number, so the lookup can exclude the
                // record being edited.
                bool IsDuplicateInvoice = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (IsDuplicateInvoice == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                else
                {
                    // The cast assumes the combo items are AmisysItem; with nothing selected the
                    // cast or the Value read throws and the catch block handles it.
                    long SalesAccountId = ((AmisysItem)cmbSales.SelectedItem).Value;

                    // Choosing the rate-difference or goods-return account is treated as not
                    // having chosen a sales account, and the user must confirm before the save
                    // goes on.
                    if (SalesAccountId == Program.oGlobal.RateDiffAcc|| SalesAccountId== Program.oGlobal.GoodsReturnAcc)
                    {
                        DialogResult Rs1 = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (Rs1 == DialogResult.No)
                        {
                            cmbSales.Focus();
                            return;
                        }
                    }
                    // Fills ObjInvoice from the controls; the item count and amount checks below
                    // read that object, so this call must come first.
                    Set_DataObject();
                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }
                    if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                    {
                        // Any answer other than No falls through the empty block and continues the
                        // save; No ends the method.
                        DialogResult Rs1 = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (Rs1 != DialogResult.No)
                        {
                        }
                        else return;
                    }
                    // For example, bill 500 with 600 received is refused, while bill 500 with 500
                    // received is allowed.
                    if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                    {
                        MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (SaveFlag == "New")
                    {
                        if (alstcustomerNew.SelText == "")
                        {
                            MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            alstcustomerNew.Focus();
                            return;
                        }
                        ObjInvoice.SaveFlag = "New";
                        ObjInvoice.WhereCondition = "";
                        // An empty WhereCondition marks an insert for the "New" path.
                        _Result = Program.ObjInvoiceDL.Save_RSH(ObjInvoice);
                        // Save_RSH returning 9 is treated as a bill number clash. Answering Yes
                        // writes CurBillNo + 1 into txtInvNo and runs the whole handler again, so
                        // every check, including the duplicate lookup, is repeated for the new
                        // number; for example, 41 becomes 42.
                        if (_Result == 9)
                        {
                            string msg = "Bill No " + CurBillNo.ToString() + "   Already Exists " + Environment.NewLine;
                            msg += " Do you want to incerement bill no from " + CurBillNo.ToString() + " to " + (CurBillNo + 1).ToString() + " ???";
                            DialogResult result = MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            switch (result)
                            {
                                case DialogResult.No:
                                    txtInvNo.Focus();
                                    return;
                                case DialogResult.Yes:
                                    txtInvNo.Text = (CurBillNo +1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                            }
                        }
                        
                        // Any positive result other than 9 counts as an insert, and the form is
                        // cleared for the next invoice.
                        if (_Result > 0)
                        {
                            LogMessage = "Record Saved Successfully.";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            Clear_Controls();
                        }
                        else
                        {
                            LogMessage = "Record Not Saved.";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            strPrintFlag = "F";
                        }
                    }
                    else if (SaveFlag == "Edit")
                    {
                        if (alstcustomerNew.SelText == "")
                        {
                            MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            alstcustomerNew.Focus();
                            return;
                        }
                        // GvId takes the loaded invoice's id so later duplicate checks and the
                        // WHERE clause refer to the same record.
                        GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                        ObjInvoice.SaveFlag = "Edit";
                        // The update is limited to this invoice through IM_Id; for id 17 the
                        // condition is "IM_Id=17".
                        ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                        _Result = Program.ObjInvoiceDL.Save_RSH(ObjInvoice);
                        // On a clash in edit mode no renumbering is offered; the user has to
                        // change the number by hand.
                        if (_Result == 9)
                        {
                           string msg = "Bill No " + CurBillNo.ToString() + "   Already Exists " + Environment.NewLine;
                            MessageBox.Show(msg);
                            txtInvNo.Focus();
                            return;
                        }
                        
                            // Edit success needs a result above 1, unlike the "New" path, which
                            // accepts any positive value; a result of exactly 1 shows "not
                            // Updated" and clears strPrintFlag.
                            if (_Result > 1)
                            {                               
                                LogMessage = "Record Update Successfully.";                               
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);                              
                                Clear_Controls();
                                // Close() does not end this method, so the steps below, including
                                // the print prompt, still run after the form is asked to close.
                                Close();
                            }
                            else
                            {
                                LogMessage = "Record is not Updated ";
                                MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                                strPrintFlag = "F";
                            }
                        }
                    // Reset after every save attempt, whether it worked or not.
                    blnGridChanged = false;
                    // The grid is cleared and its columns rebuilt only when a save returned a
                    // positive value, so a failed save keeps the entered rows for correction.
                    if (_Result > 0)
                    {
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        AddColumns();
                    }
                    // Get_InvNo runs whether or not anything was saved.
                    Get_InvNo();
                    alstcustomerNew.Focus();
                    // With DirectFlag "T" the form closes after the save, but the print prompt
                    // below can still appear.
                    if (DirectFlag =="T")
                    {
                        Close();
                    }

                    // The value Save_RSH returned is what goes to the print routine as the invoice
                    // id.
                    long id1 = _Result;
                    // PrintFlag is read with "InvoiceD" as its default and passed to the print
                    // routine. strPrintFlag reads the same key with "F" as its default, unless a
                    // failed save has already set it to "F".
                    string PrintFlag= INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                    strPrintFlag = strPrintFlag == "F" ? "F" : INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                    // Printing is offered only when the save did not fail and the INI key is not
                    // "F"; a missing key means no prompt, because the default read is "F".
                    if (strPrintFlag != "F")
                    {
                        DialogResult Rs = MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // No skips printing and returns early, so the "End." log line is not
                        // written on this path.
                        if (Rs == DialogResult.No)
                        {
                            if (DirectFlag == "T")
                            {
                                this.Close();
                            }
                            alstcustomerNew.Focus();
                            return;
                        }
                        // PrintFlag, read with the "InvoiceD" default, is passed along, while the
                        // selector dialog supplies the report names.
                        Direct_Print_AfterSave(id1, PrintFlag);
                    }
                    else
                    {
                        alstcustomerNew.Focus();
                    }
                    if (strPrintFlag == "F")
                    {
                        alstcustomerNew.Focus();
                    }
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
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
        /// Opens the type selector as a modal dialog, so its item, Ids and report-name results are
        /// ready once ShowDialog returns. Those results are stored in the form fields itemType and
        /// ReportNameInvoice, which the rest of the method reads. An empty itemType cancels
        /// printing. Errors, such as an empty report-name list, are caught, shown and logged.
        /// </summary>
        public void Direct_Print_AfterSave(long Id , string PrintFlag)
        {
            try
            {
                // The saved invoice's id travels to the reports as the strIds1 parameter, and the
                // ids picked in the selector go as strIds2.
                string Ids1 = Id.ToString();
                string Ids2 = "";

                string InvoiceCompany = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                
                    Forms.Invoice.frmInvoiceMultiTypeNew FrmMaster = new Forms.Invoice.frmInvoiceMultiTypeNew();
                    FrmMaster.InvoiceFlag = "New";
                    FrmMaster.ShowDialog();
                    itemType = FrmMaster.item;
                    Ids2 = FrmMaster.Ids;
                    ReportNameInvoice = FrmMaster.ReportNameInvoice;

              
                // A zero-length itemType means the user chose no type, so no viewer is opened.
                if (itemType.Length == 0)
                {
                    return;
                }
                int inttypelenth = itemType.Length;
                string MyPrintFlag = "Y";
                ABM_6.Reports.Master.rptViewer FrmRptMasterPrint = new ABM_6.Reports.Master.rptViewer();
                // Report names come without an extension and get ".rpt" appended; the first name
                // always drives the first viewer.
                FrmRptMasterPrint.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string ReportName2 = ReportNameInvoice[0].ToString() + ".rpt";

                // ReportName2 stays equal to the first name unless a second name exists, so one
                // name, or two equal names, lead to the single-viewer branch.
                if (ReportNameInvoice.Length > 1)
                {
                    ReportName2 = ReportNameInvoice[1].ToString() + ".rpt";
                }

                // Equal names open one viewer. Different names open two viewers, one for each
                // report, with the same parameters.
                if (ReportName2 == FrmRptMasterPrint.ReportName)
                {

                    FrmRptMasterPrint.ReportPath = Program.oGlobal.RptPath;

                    // With preview unchecked the viewer gets DirectPrint "T" and prints without
                    // showing a preview.
                    if (!chkPrintPreview.Checked)
                    {
                        FrmRptMasterPrint.DirectPrint = "T";
                    }
                    // DMFactor is sent as the INI string MaxCounter1, or "20" when the key is
                    // missing.
                    var counter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> LstItemName = new List<AmisysItem>();
                    // Every entry passes its value as the third constructor argument under a fixed
                    // name such as HeaderVisible or strIds1; the two zero arguments are the same
                    // in all entries.
                    LstItemName.Add(new AmisysItem("HeaderVisible", 0, MyPrintFlag, 0));
                    LstItemName.Add(new AmisysItem("strIds1", 0, Ids1, 0));
                    LstItemName.Add(new AmisysItem("strIds2", 0, Ids2, 0));
                    LstItemName.Add(new AmisysItem("DMFactor", 0, counter1, 0));
                    LstItemName.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    LstItemName.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    LstItemName.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    LstItemName.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    LstItemName.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    FrmRptMasterPrint.ParameterList = LstItemName;
                    // Show() is modeless, so this method returns while the viewer is still open.
                    FrmRptMasterPrint.Show();
                }
                else
                {
                    FrmRptMasterPrint.ReportPath = Program.oGlobal.RptPath;

                    if (!chkPrintPreview.Checked)
                    {
                        FrmRptMasterPrint.DirectPrint = "T";
                    }
                    var counter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> LstItemName = new List<AmisysItem>();
                    LstItemName.Add(new AmisysItem("HeaderVisible", 0, MyPrintFlag, 0));
                    LstItemName.Add(new AmisysItem("strIds1", 0, Ids1, 0));
                    LstItemName.Add(new AmisysItem("strIds2", 0, Ids2, 0));
                    LstItemName.Add(new AmisysItem("DMFactor", 0, counter1, 0));
                    LstItemName.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    LstItemName.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    LstItemName.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    LstItemName.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    LstItemName.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    FrmRptMasterPrint.ParameterList = LstItemName;
                    // The first viewer is shown without waiting, so in the two-report case both
                    // viewers are open at once.
                    FrmRptMasterPrint.Show();

                        // The second viewer uses ReportNameInvoice[1] and its own parameter list,
                        // built the same way as the first.
                        ABM_6.Reports.Master.rptViewer FrmRptMasterPrint1 = new ABM_6.Reports.Master.rptViewer();
                        FrmRptMasterPrint1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                        FrmRptMasterPrint1.ReportPath = Program.oGlobal.RptPath;

                        if (!chkPrintPreview.Checked)
                        {
                            FrmRptMasterPrint1.DirectPrint = "T";
                        }
                        // This is the same INI key as counter1, read again, so both reports get
                        // the same DMFactor.
                        var counter2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                        List<AmisysItem> LstItemName1 = new List<AmisysItem>();
                        LstItemName1.Add(new AmisysItem("HeaderVisible", 0, MyPrintFlag, 0));
                        LstItemName1.Add(new AmisysItem("strIds1", 0, Ids1, 0));
                        LstItemName1.Add(new AmisysItem("strIds2", 0, Ids2, 0));
                        LstItemName1.Add(new AmisysItem("DMFactor", 0, counter2, 0));
                        LstItemName1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                        LstItemName1.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                        LstItemName1.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                        LstItemName1.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                        LstItemName1.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));

                        FrmRptMasterPrint1.ParameterList = LstItemName1;
                        FrmRptMasterPrint1.Show();
                }




            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Methods


        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string Rowofsepater = "";
                Rowofsepater = strPerc;

                // Each step takes the text before the first comma as a field, then cuts the field
                // and its comma from the front. For "12,5,2,100,#" the first step gives "12" and
                // leaves "5,2,100,#" (start 3, length 12 - 2 - 1 = 9).
                string SetChargePerRowIdstring = Rowofsepater.Substring(0, Rowofsepater.IndexOf(","));
                Rowofsepater = Rowofsepater.Substring(Rowofsepater.IndexOf(",") + 1, Rowofsepater.Length - SetChargePerRowIdstring.Length - 1);

                string ChargePercstring = Rowofsepater.Substring(0, Rowofsepater.IndexOf(","));
                Rowofsepater = Rowofsepater.Substring(Rowofsepater.IndexOf(",") + 1, Rowofsepater.Length - ChargePercstring.Length - 1);
                // Only the charge percent is parsed as a number; the other fields are written to
                // the grid as text.
                double ChargePerc = Convert.ToDouble(ChargePercstring);
                
                string ChargeCashPercstring = Rowofsepater.Substring(0, Rowofsepater.IndexOf(","));
                Rowofsepater = Rowofsepater.Substring(Rowofsepater.IndexOf(",") + 1, Rowofsepater.Length - ChargeCashPercstring.Length - 1);

                string BaseChargestring = Rowofsepater.Substring(0, Rowofsepater.IndexOf(","));
                Rowofsepater = Rowofsepater.Substring(Rowofsepater.IndexOf(",") + 1, Rowofsepater.Length - BaseChargestring.Length - 1);

                // Whatever is left after the fourth comma is the TCS part, commas included; in the
                // example it is "#".
                string TCSPerc = Rowofsepater;



                // The fields go to fixed grid columns: row id to column 31, charge percent to 5,
                // base charge to 2 and cash percent to 34.
                dataGridView1[31, intRow].Value = SetChargePerRowIdstring;

                // The value passes through double, so "5.0" comes back as "5" in the cell.
                dataGridView1[5, intRow].Value = ChargePerc.ToString();

                dataGridView1[34, intRow].Value = ChargeCashPercstring;
                dataGridView1[2, intRow].Value = BaseChargestring;

                // Column 34 gets the cash percent alone when the TCS part is "#". Otherwise the
                // two strings are joined with nothing between them, so cash "2" with TCS "1" gives
                // "21".
                if (TCSPerc == "#")
                {
                    dataGridView1[34, intRow].Value = ChargeCashPercstring;
                }
                else
                {
                    dataGridView1[34, intRow].Value = ChargeCashPercstring + TCSPerc;
                }

            }
            catch (Exception ex)
            {
                // Errors are shown and logged, and the row keeps whatever cells were already
                // written before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } 
        #endregion


    }
}
