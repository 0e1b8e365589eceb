/*
 * Holds the save side of the order entry form: resetting the controls, validating and saving an
 * order through ObjOrderDL, printing a report after a save, and writing a loaded order's charges
 * and totals back into the grid. btnSave_Click checks the dates and the invoice number, calls
 * Set_DataObject to build ObjOrder from the form, and then calls SaveOrderProcess with SaveFlag
 * set to New or Edit. On success it calls Clear_Controls and rebuilds the grid columns.
 * FillSetChargesAndTotal copies ObjOrder's totals, charges and taxes into the last 33 grid rows,
 * using ReversSetChargesPerc to unpack each packed percentage string into cells. Every method
 * catches its own exceptions, shows the formatted LogMessage and writes it to the exception log.
 */
using System;

using System.Windows.Forms;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using Weldano;
using IxveRix.Defination;
using IxveRix.DataLayer;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;

namespace ABM_6.Forms.Order
{
    public partial class frmNewOrderDress : Form
    {
        /// <summary>
        /// Returns the form to a blank entry state: a generic theme clear, then explicit resets of
        /// the lookup controls and text boxes, then refilled item group, cash/credit, unit and
        /// sales lists. btnSave_Click calls it after a successful save in both modes.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The explicit resets that follow run whatever this generic helper clears or
                // leaves alone.
                Weldano.AmiTheme2016.ClearFormControls(this);
                alstCustomer.Clear();
                // The agent lookup is reset by zeroing its selected id and blanking its text,
                // while the other lookups use Clear().
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtChallanNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtPymtTerms.Text = "";
                txtDeliveryTerms.Text = "";
                Fill_ComboItemGrp();
                // The list is emptied before the items are added, so repeated calls do not
                // duplicate entries; item 0, "Credit Sale", becomes the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                //Default unit
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // Reads DefaultUnit from the OrderItemNew section of the company INI file, or "P"
                // when the key is absent. Only an exact "P" selects PCS; any other value, such as
                // "p" or "M", selects MTRS.
                string strDefaultUnit = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "OrderItemNew", "DefaultUnit", "P");
                if (strDefaultUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                txtCity.Text = "";
                fill_comboSales();
                // The status label and the order status combo are hidden each time the form is
                // reset.
                lblstatus.Visible = false;
                CmbOrderStatus.Visible = false;
            }
            catch (Exception ex)
            {
                // Builds "Err ~ <form> ~ <method>() : <message> Source : <source>", shows it and
                // logs it. Controls reset before the failing step stay reset.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs the checks in a fixed order: order date, then the visible challan and LR dates,
        /// then invoice number duplication, then Set_DataObject with item count and bill amount
        /// checks, then the customer check and save for the current SaveFlag. If SaveFlag is
        /// neither "New" nor "Edit", nothing is saved, isSaved stays 0 and the grid is not rebuilt.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long isSaved;
            string strMsg;
            bool isDuplicate;
            int intsaveinvno;
            string strAskMsg;
            long ID;
            try
            {
                // The start entry records SaveFlag, so the log shows which branch the save took.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                isSaved = 0;
                strMsg = "";
                // Validate_Date_License writes its reason into strMsg. strMsg is emptied before
                // each check so that an earlier message is not shown again.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strMsg) == false)
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strMsg = "";
                // The challan date is validated only while its picker is visible; a hidden
                // picker's value is ignored.
                if (dtpChallanDate.Visible)
                {
                    if (LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg) == false)
                    {
                        MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpChallanDate.Focus();
                        return;
                    }
                }

                strMsg = "";
                // Same rule as the challan date: the LR date is checked only when its picker is
                // shown.
                if (dtpLrDate.Visible)
                {
                    if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg) == false)
                    {
                        MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }
                // int.Parse throws on an empty or non-numeric invoice number. The outer catch then
                // shows the error and nothing is saved. Prefix, suffix, number and the current
                // ItemId all go into the duplicate check.
                isDuplicate = ObjOrderDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), ItemId);
                // The parsed number is kept for the "already exists" messages and for the offer to
                // increment it.
                intsaveinvno = int.Parse(txtInvNo.Text.ToString());
                if (isDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject must run before the next checks, because they read ObjOrder
                // rather than the controls.
                Set_DataObject();
                if (ObjOrder.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A bill amount of zero or less is refused before any database call.
                if (ObjOrder.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                if (SaveFlag == "New")
                {
                    // The customer is checked only inside each branch, so an unknown SaveFlag
                    // skips this check as well.
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    ObjOrder.SaveFlag = "New";
                    ObjOrder.WhereCondition = "";
                    // A result of 9 is handled as "number already exists" before the general
                    // isSaved > 0 test. This order matters, because 9 would otherwise pass as a
                    // success.
                    isSaved = ObjOrderDL.SaveOrderProcess(ObjOrder);
                    if (isSaved == 9)
                    {
                        // Example: with invoice number 105 the prompt offers to move from 105 to
                        // 106.
                        strAskMsg = "Bill No " + intsaveinvno.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + intsaveinvno.ToString() + " to " + (intsaveinvno + 1).ToString() + " ???";
                        switch (MessageBox.Show(strAskMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // On Yes the next number is written to the box and the whole
                                // handler runs again with all its validation. If that number also
                                // exists, the prompt repeats and each acceptance advances by one.
                                // The return that follows stops the outer call from going on with
                                // its old result.
                                txtInvNo.Text = (intsaveinvno + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    if (isSaved > 0)
                    {
                        LogMessage = "Record Saved Succesfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // After a new order is saved the form stays open and is cleared for the
                        // next entry.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    // ItemId is refreshed from the loaded order's id before saving, so later
                    // duplicate checks use this record's id.
                    ItemId = Convert.ToInt64(ObjOrder.Id__IM_Id.ToString());
                    ObjOrder.SaveFlag = "Edit";
                    // Restricts the update to the loaded record. For example, id 42 gives
                    // "IM_Id=42", while New mode passes an empty condition.
                    ObjOrder.WhereCondition = "IM_Id=" + ObjOrder.Id__IM_Id;
                    isSaved = ObjOrderDL.SaveOrderProcess(ObjOrder);
                    // Unlike New mode, Edit mode only reports a clash and offers no increment.
                    if (isSaved == 9)
                    {
                        strMsg = "Bill No " + intsaveinvno.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;
                    }
                    // In Edit mode, as in New mode, any result above 0 counts as success.
                    if (isSaved > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // A successful update clears the controls and closes the form. The grid
                        // reset below still runs afterwards in this call.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // The grid-changed flag is reset after any save attempt, whether it succeeded or
                // failed.
                blnGridChanged = false;
                // On success every grid row and column is removed and AddColumns rebuilds the
                // layout, leaving an empty grid for the next order.
                if (isSaved > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                // ID receives the save result, which is 0 or less when nothing was saved.
                ID = isSaved;
                alstCustomer.Focus();
                // The end entry is written only when no exception occurred; the catch writes to
                // the exception log instead.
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
        /// Calls Delete_rpt_invoice(0) first, then picks the report file from PrintFlag. It accepts
        /// "Challan", "Transport", "Invoice" and "InvoiceD"; any other flag leaves both report
        /// names empty. It then prints directly or opens the viewer, depending on the preview
        /// checkbox.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // Delete_rpt_invoice runs before the report is chosen, and its return value is
                // kept in isDeleted.
                int isDeleted = ObjOrderDL.Delete_rpt_invoice(0);
                ABM6_Challan.Defination.Challan objCh = new ABM6_Challan.Defination.Challan();
                string strReportname = "";
                ABM_6.Reports.Master.rptViewerCustomer ObjrptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                if (PrintFlag == "Challan")
                {
                    ObjrptViewerCustomer.ReportName = "ChallanDouble.rpt";
                    strReportname = "ChallanDouble.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    ObjrptViewerCustomer.ReportName = "Transport.rpt";
                    strReportname = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    ObjrptViewerCustomer.ReportName = "Invoice.rpt";
                    strReportname = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    ObjrptViewerCustomer.ReportName = "InvoiceD.rpt";
                    strReportname = "InvoiceD.rpt";
                }
                ObjrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                // The report takes three parameter fields. Sitem has room for ten values, but only
                // index 0 is set, with the machine id.
                ObjrptViewerCustomer.ParameterFieldCount = 3;
                string[] Sitem = new string[10];
                Sitem[0] = Program.oGlobal.MacId.ToString();

                // With preview unchecked, the report goes straight to the printer through the
                // static call with the name, path, parameter count and Sitem. With it checked, the
                // viewer gets the machine id in item[0] and is shown.
                if (!this.chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportname, Program.oGlobal.RptPath, 3, Sitem);
                }
                else
                {
                    ObjrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    ObjrptViewerCustomer.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strSetChargesPerc = "";
                strSetChargesPerc = strPerc;
                string strTaxMasterId = strSetChargesPerc.Substring(0, strSetChargesPerc.IndexOf(','));
                // Each step takes the text after the first comma, with length equal to the total
                // length minus the removed field minus one. Example: "3,12.5,%,+,#" has 12
                // characters; with "3" removed this gives 10 characters starting at index 2, which
                // is "12.5,%,+,#".
                strSetChargesPerc = strSetChargesPerc.Substring(strSetChargesPerc.IndexOf(',') + 1, strSetChargesPerc.Length - strTaxMasterId.Length - 1);
                string strPercentage = strSetChargesPerc.Substring(0, strSetChargesPerc.IndexOf(','));
                strSetChargesPerc = strSetChargesPerc.Substring(strSetChargesPerc.IndexOf(',') + 1, strSetChargesPerc.Length - strPercentage.Length - 1);
                // The value is parsed with the current culture and written back through ToString,
                // so "12.50" is stored as "12.5".
                double dblPercentage = Convert.ToDouble(strPercentage);
                string strsymbol = strSetChargesPerc.Substring(0, strSetChargesPerc.IndexOf(','));
                strSetChargesPerc = strSetChargesPerc.Substring(strSetChargesPerc.IndexOf(',') + 1, strSetChargesPerc.Length - strsymbol.Length - 1);
                string strSign = strSetChargesPerc.Substring(0, strSetChargesPerc.IndexOf(','));
                strSetChargesPerc = strSetChargesPerc.Substring(strSetChargesPerc.IndexOf(',') + 1, strSetChargesPerc.Length - strSign.Length - 1);
                // The fifth field is everything after the fourth comma, including any further
                // commas.
                string strPersign = strSetChargesPerc;
                dataGridView1[31, intRow].Value = strTaxMasterId;
                dataGridView1[5, intRow].Value = dblPercentage.ToString();
                // Cell 34 is written here and then overwritten in both branches below, so only the
                // later value stays.
                dataGridView1[34, intRow].Value = strsymbol;
                dataGridView1[2, intRow].Value = strSign;
                // "#" means no suffix: for "3,12.5,%,+,#" cell 34 gets "%", while a final field
                // "X" would give "%X".
                if (strPersign=="#")
                {
                    dataGridView1[34, intRow].Value = strsymbol;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strsymbol + strPersign;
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
        /// Relies on the grid ending with a fixed 33-row block. From the top it holds: a total,
        /// five charges, a total, five taxes, a total, five charges, a total, five taxes, a total,
        /// five charges, a total, round off and bill amount. Descriptions go in column 3 and
        /// amounts in column 35. Example: with 40 rows the block covers rows 7 to 39. With fewer
        /// than 33 rows the first index is negative and the catch ends the fill.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // This first total sits just above the first charges group, at Count - 33.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc has its own catch, so a malformed percentage string reports
                // an error for that row while the remaining rows are still filled.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

                // The total after the first five charges heads the first tax group at Count - 26
                // to Count - 22.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value =ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
                // The third total divides the first tax group from charges 06 to 10.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
                // The fourth total comes before taxes 06 to 10 at Count - 14 to Count - 10.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
                // The fifth total comes before the last charges group, charges 11 to 15.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
                // The last three rows are fixed: the sixth total, round off, and the final bill
                // amount in the very last row.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
