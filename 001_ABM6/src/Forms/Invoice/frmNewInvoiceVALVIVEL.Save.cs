/*
 * Loads a stored invoice into the form's controls, resets them for a new entry, validates and
 * saves the invoice and then offers to print it, and unpacks a comma-separated charge string into
 * one grid row. Fill_ControlsWithData reads the invoice through Program.ObjInvoiceDL and copies it
 * into controls. btnSave_Click runs its checks, calls Set_DataObject to rebuild ObjInvoice from
 * the controls, and saves in "New" or "Edit" mode depending on SaveFlag. Afterwards it reads INI
 * settings to decide whether to hand the save result to Direct_Print_AfterSave. ObjInvoice,
 * SaveFlag, DirectFlag, blnGridChanged and LogMessage are form state shared across these methods,
 * and each method catches its own exceptions, shows the message and writes it to the exception
 * log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using System.Reflection;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using LorraTor;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceVALVIVEL : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fetches the invoice with the "I" argument, keeps it in ObjInvoice and pushes each field
        /// into its control. Any exception stops the copying at that point, so the form can be left
        /// partly filled; the error is then shown and logged.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                this.txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // Int32.Parse of the ToString text throws if the stored id does not fit in an int,
                // and that aborts the rest of the load.
                this.alstcustomerNew.SelId = Int32.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                this.alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                this.dtpDate.Value = ObjInvoice.Date__IM_Date;
                Weldano.AmisysItem LstItem;
                // Selects the sales account by scanning every combo item for a Value equal to the
                // stored account id. If several items match, the last one wins. If none match,
                // cmbSales keeps whatever text it had.
                for (int Loop = 0; Loop < this.cmbSales.Items.Count; Loop++)
                {
                    LstItem = new Weldano.AmisysItem();
                    LstItem = (Weldano.AmisysItem)cmbSales.Items[Loop];
                    if (LstItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = LstItem.Text;
                    }
                }
                // Only the exact value "Cash" maps to "Cash Sale". Any other value, including null
                // or a different case, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                
                // The challan ids are kept in a field, not a control, so they survive until the
                // next save rebuilds ObjInvoice.
                this.strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                this.txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                
                this.txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                this.txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                this.txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                this.txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                this.txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                this.txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                this.dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                this.alstAgent.SelId = Int32.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = ObjInvoice.AgentName.ToString();
                this.txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                this.alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                this.alstHaste.SelText = ObjInvoice.HasteName;
                // Transport and delivery values go both to the lookup control's text and to the
                // plain text box, so both show the same stored name.
                this.alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                this.txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                this.alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                this.txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                this.txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                this.txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                // The grid is filled from the loaded invoice before charges and totals are set.
                // blnGridChanged is then set to true, so the loaded invoice is flagged as changed.
                this.Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                this.blnGridChanged = true;
                // The received-amount label and box are only made visible and filled when the
                // amount is positive. For zero or less, they keep their current visibility and
                // text.
                if (ObjInvoice.ReceivedAmount>0)
                {
                    this.lblRcvd.Visible = true;
                    this.txtRcvdAmt.Visible = true;
                    this.txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The stored bill amount is written last, so it replaces any total placed in
                // txtTotal by the calls above.
                this.txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a fresh entry. It clears the controls generically, then resets
        /// lookups and text boxes one by one and rebuilds both combo lists with their defaults. The
        /// grid text boxes are cleared last.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                this.alstcustomerNew.Clear();
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                this.alstTrasport.Clear();
                this.alstDelivery.Clear();
                this.alstHaste.Clear();
                this.txtChallanNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtRemarks.Text = "";
                this.txtTransport.Text = "";
                this.txtNoOfBales.Text = "";
                this.txtNoOfBales.Text = "";
                // The combo items are cleared before being re-added, so repeated calls do not
                // duplicate entries. "Credit Sale" is added first, so index 0 makes credit the
                // default.
                this.cmbCashCredit.Items.Clear();
                this.cmbCashCredit.Items.Add("Credit Sale");
                this.cmbCashCredit.Items.Add("Cash Sale");
                this.cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();
                this.cmbPCSMtrs.Items.Clear();
                this.cmbPCSMtrs.Items.Add("PCS");
                this.cmbPCSMtrs.Items.Add("MTRS");
                // The DefaultUnit key falls back to "P". Exactly "P" selects "PCS"; any other
                // value, such as "M", selects "MTRS".
                string itemtype = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (itemtype == "P")
                {
                    this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[1].ToString();
                }
                // After the clear, the number of bales defaults to 1.
                this.txtNoOfBales.Text = "1";
                this.txtCity.Text = "";
                this.Clear_GridTextBoxes();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates and saves the invoice, then handles printing and closing. result holds Save's
        /// return value. flag starts as "T" and becomes "F" when a save fails, which later
        /// suppresses the print prompt.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long result = 0;
            string flag = "T";

            string Msg = "";

            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Each of the three dates goes through the license date check in turn. The first
                // failure shows its message, focuses that picker and abandons the save. Msg is
                // reset between checks so an earlier message does not carry over.
                if (!LorraTor.MyString.Validate_Date_License(this.dtpDate.Value, ref Msg)) { MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); this.dtpDate.Focus(); return; }
                Msg = "";
                if (!LorraTor.MyString.Validate_Date_License(this.dtpChallanDate.Value, ref Msg)) { MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); this.dtpChallanDate.Focus(); return; }
                Msg = "";
                if (!LorraTor.MyString.Validate_Date_License(this.dtpLrDate.Value, ref Msg)) { MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); this.dtpLrDate.Focus(); return; }

                List<ABM6_Invoice.Defination.Invoice> LstInvoiceitem = new List<ABM6_Invoice.Defination.Invoice>();
                // A non-numeric or empty invoice number makes int.Parse throw, which lands in the
                // catch block and shows the error instead of saving.
                int BillNo = int.Parse(this.txtInvNo.Text.ToString());
                bool isduplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(this.txtPrefix.Text, this.txtSuffix.Text, int.Parse(this.txtInvNo.Text.ToString()), this.GvId);
                if (isduplicate)
                {
                    MessageBox.Show("Record No is  Already Exist",
                            "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtInvNo.Focus();
                    return;
                }
                // If no sales account is selected, SelectedItem is null and the cast-and-read
                // throws, which is reported by the catch block.
                long Salesacid = ((AmisysItem)cmbSales.SelectedItem).Value;
                // Choosing the rate-difference or goods-return account asks for confirmation. Yes
                // continues the save; No returns focus to the combo and stops.
                if (Salesacid == Program.oGlobal.RateDiffAcc || Salesacid == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult message = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (message)
                    {
                        case DialogResult.Yes:
                            break;
                        case DialogResult.No:
                            this.cmbSales.Focus();
                            return;

                    }
                }
                
                // Set_DataObject must run first, because the checks below read ObjInvoice, not the
                // controls.
                this.Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cmbGroup.Focus();
                    return;
                }

                // A bill of 1000 with 1200 received is refused. Equal amounts are allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only "New" and "Edit" save anything. Any other SaveFlag skips both branches,
                // leaves result at 0 and goes straight on to refreshing the invoice number.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    // An empty WhereCondition together with SaveFlag "New" makes this an insert
                    // request.
                    result = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // A result of 9 means Save reported the number as already taken. Yes bumps the
                    // number, for example 41 to 42, and re-runs this whole handler, including
                    // every validation above. The inner call does all the follow-up work, so this
                    // call just returns. No refocuses the number box.
                    if (result == 9)
                    {
                        string Msg1 = "Bill No " + BillNo.ToString() + "   Already Exists " + Environment.NewLine+
                             " Do you want to incerement bill no from " + BillNo.ToString() + " to " + (BillNo + 1).ToString()+ " ???";

                        DialogResult message = MessageBox.Show(Msg1, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        switch (message)
                        {
                            case DialogResult.No:
                                this.txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                this.txtInvNo.Text = (BillNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    // In New mode any positive result counts as saved. The controls are cleared
                    // ready for the next invoice.
                    if (result > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Program.oGlobal.objLog.MakeScreenshot();

                        this.Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Marking flag "F" here stops the print prompt later for this failed save.
                        Program.oGlobal.objLog.MakeScreenshot(); flag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstcustomerNew.Focus();
                        return;
                    }
                    this.ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    // The update targets the existing row by its IM_Id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    result = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // In Edit mode a taken number is only reported. There is no offer to increment
                    // it.
                    if (result == 9)
                    {
                        string Msg1 = "Bill No " + BillNo.ToString() + "   Already Exists " +
                             Environment.NewLine;
                        MessageBox.Show(Msg1);
                        this.txtInvNo.Focus();
                        return;
                    }


                    // Edit success needs a result above 1, unlike New mode's above 0, so a result
                    // of exactly 1 is reported as not updated.
                    if (result > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                            
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Program.oGlobal.objLog.MakeScreenshot();

                        this.Clear_Controls();
                        // Close does not end this method. The code below still runs after a
                        // successful update.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        flag = "F"; Program.oGlobal.objLog.MakeScreenshot();

                    }
                }

                // The next invoice number is refreshed on every path that reaches here, whether
                // the save succeeded or not.
                Get_InvNo();
                blnGridChanged = false;
                // The grid's rows and columns are only dropped and rebuilt when the save returned
                // a positive result.
                if (result > 0) { this.dataGridView1.Rows.Clear(); dataGridView1.Columns.Clear(); AddColumns(); }
                this.alstcustomerNew.Focus();
                // The save result is what gets passed to printing as the invoice id.
                long Id = result;
                #region printing
                // Both reads use the "PrintFlag" key with different defaults. prnt1 is the report
                // type, defaulting to "InvoiceD". flag reuses the same value, so printing is
                // skipped when the key is absent or set to "F", or when the save failed.
                string prnt1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                flag = flag == "F" ? "F" : ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                if (flag != "F")
                {
                    // Yes prints with the report type from the INI. No closes the form when
                    // DirectFlag is "T" and returns early, skipping the end-of-method log line.
                    DialogResult message = MessageBox.Show("Do You want to Print " + prnt1, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (message)
                    {
                        case DialogResult.Yes:
                            Direct_Print_AfterSave(Id, prnt1);
                            break;
                        case DialogResult.No:
                            if (DirectFlag == "T")
                            {
                                this.Close();
                            }
                            this.alstcustomerNew.Focus();
                            return;
                    }
                }
                else
                {
                    this.alstcustomerNew.Focus();
                }
                #endregion
                // In direct mode the form closes after printing, or right away when no print
                // prompt was shown.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                if (flag == "F")
                {
                    this.alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the report data and then prints or previews it. Delete_rpt_invoice(0) empties
        /// the report table, then the saved invoice is copied into it under the given print type.
        /// The print type picks the report file, and chkPrintPreview decides between direct
        /// printing and the viewer.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string PrintFlag1 = "";
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, "Duplicate", "", PrintFlag, 'Y');
                ABM_6.Reports.Master.rptViewerCustomer obj = new ABM_6.Reports.Master.rptViewerCustomer();
                // Only "Challan", "Transport", "Invoice" and "InvoiceD" choose a report. Any other
                // value leaves ReportName unset and PrintFlag1 empty.
                if (PrintFlag == "Challan")
                {
                    obj.ReportName = "ChallanNew.rpt";
                    PrintFlag1 = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    obj.ReportName = "Transport.rpt";
                    PrintFlag1 = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    obj.ReportName = "Invoice.rpt";
                    PrintFlag1 = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    obj.ReportName = "InvoiceD.rpt";
                    PrintFlag1 = "InvoiceD.rpt";
                }
                
                obj.ReportPath = Program.oGlobal.RptPath;
                // Three parameters are declared for the report. Only the first slot of the
                // ten-element array is filled, with the machine id.
                obj.ParameterFieldCount = 3;
                obj.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "T");

                string[] print = new string[10];
                print[0] = Program.oGlobal.MacId.ToString();

                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();

                // With preview unchecked, the chosen file is sent straight to the printer through
                // the static helper. Otherwise the viewer form is shown with the machine id as its
                // first item.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(
                     PrintFlag1, Program.oGlobal.RptPath, 3, print);
                }
                else
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a five-field comma string into one grid row. The fields are a sign or mode value,
        /// a percentage, a ledger name, a final value and a suffix flag. For example,
        /// "+,5,GST,Add,#" writes "+" to column 31, "5" to column 5, "GST" to column 34 and "Add"
        /// to column 2. Any error is shown and logged rather than thrown.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strAmiCharges;
                string strPM;
                string strPMLedger;
                string strFinalPM;

                strAmiCharges = strPerc;
                // If the string has fewer than four commas, IndexOf returns -1, Substring throws,
                // and the catch block reports it with no row updated.
                strPM = strAmiCharges.Substring(0, strAmiCharges.IndexOf(','));
                // The length argument equals the rest of the string after the first comma, so each
                // step drops one leading field.
                strAmiCharges = strAmiCharges.Substring(strAmiCharges.IndexOf(',') + 1, strAmiCharges.Length - strPM.Length - 1);

                strPerc = strAmiCharges.Substring(0, strAmiCharges.IndexOf(','));
                strAmiCharges = strAmiCharges.Substring(strAmiCharges.IndexOf(',') + 1, strAmiCharges.Length - strPerc.Length - 1);
                // The percentage is parsed with the current culture and written back as a double,
                // so "5.0" is shown as "5". Non-numeric text throws.
                double dblAmiPercentage = Convert.ToDouble(strPerc);

                strPMLedger = strAmiCharges.Substring(0, strAmiCharges.IndexOf(','));
                strAmiCharges = strAmiCharges.Substring(strAmiCharges.IndexOf(',') + 1, strAmiCharges.Length - strPMLedger.Length - 1);

                strFinalPM = strAmiCharges.Substring(0, strAmiCharges.IndexOf(','));
                strAmiCharges = strAmiCharges.Substring(strAmiCharges.IndexOf(',') + 1, strAmiCharges.Length - strFinalPM.Length - 1);

                string strSuffixFlag;
                // The last field takes everything after the fourth comma, including any further
                // commas.
                strSuffixFlag = strAmiCharges;

                dataGridView1[31, intRow].Value = strPM;
                dataGridView1[5, intRow].Value = dblAmiPercentage.ToString();
                dataGridView1[34, intRow].Value = strPMLedger;
                dataGridView1[2, intRow].Value = strFinalPM;
                // Column 34 gets its final value here. "#" means no suffix, so "GST" stays "GST";
                // a suffix "X" makes it "GSTX".
                if (strSuffixFlag == "#")
                {
                    dataGridView1[34, intRow].Value = strPMLedger;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPMLedger + strSuffixFlag;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
