/*
 * Loads, resets, saves and prints one LR record on this form, and handles its cancel button.
 * Fill_ControlsWithData reads a record through ObjChallanDL.Read_Challan_LR into the shared
 * ObjInvoice and copies its fields into the header controls and the charge rows of dataGridView3.
 * Clear_Controls puts every control back to defaults for a new entry. btnSave_Click runs a chain
 * of checks, builds ObjInvoice through Set_DataObject and calls Save_LR with SaveFlag "New" or
 * "Edit". The two print methods build parameter lists and open rptViewer windows. The methods
 * share ObjInvoice, SaveFlag, GvId and blnGridChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account.Defination;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;
using LorraTor;
using ABM6_Utilites;
using System.Data.SqlClient;
using System.Data.Odbc;
using Weldano;
using System.Reflection;
using ABM6_Invoice.Defination;
using ExpandableGridView;
using SyncModels;
using ABM6_Item;

namespace ABM_6.Forms.Transaction
{
    public partial class frmLREntryNew : Form
    {
        /// <summary>
        /// Fills the form from record Id in a fixed order: header fields first, then the charge
        /// rows of dataGridView3, then the delivered and POD dates, then the item and bill grids,
        /// and finally the totals. An exception is shown and logged, and the method returns
        /// normally. Controls filled before the failing line keep their new values.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // ObjInvoice stays set after this call. In Edit mode btnSave_Click reads
                // ObjInvoice.Id__IM_Id from it to build the update condition and GvId.
                ObjInvoice = ObjChallanDL.Read_Challan_LR(Id);
                SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // The id is turned into text and parsed back to int for SelId. A value that does
                // not parse throws, and filling stops in the catch block.
                alstHaste.SelId = int.Parse(ObjInvoice.HasteId__IM_HasteId.ToString());
                alstHaste.SelText = ObjInvoice.HasteName.ToString();
                alstconsignor.SelId = int.Parse(ObjInvoice.Customer2Id__IM_Cust2Id.ToString());
                alstconsignor.SelText = ObjInvoice. Customer2Name.ToString();
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // A time whose date part equals DateTime.MinValue's date counts as unset, and
                // dtpTime keeps its current value. Without this check, assigning that value would
                // throw, because a DateTimePicker rejects values below its MinDate.
                if (ObjInvoice.Time__IM_Time.Date != DateTime.MinValue.Date)
                {
                    dtpTime.Value = ObjInvoice.Time__IM_Time;    
                }
                // Only the exact text "Cash" selects "Cash Sale". Any other stored value,
                // including null or empty, shows "Credit Sale".
                if(ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                 alstHaste.SelText = ObjInvoice.HasteName;

                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                chkIsIGST.Checked = ObjInvoice.IsExportIGST__IM_IsExportIGST;
                txtCapacity.Text = ObjInvoice.PackinCharges__IM_PackingCharges.ToString("");
                txtTruckType.Text = ObjInvoice.vehicleType__IM_vehicleType;
                // The LR type and the service-tax choice are read back from the record's Note1 and
                // Note2 fields.
                cmbLRType.Text = ObjInvoice.Note1__IM_Note1;
                cmbServiceTaxBy.Text = ObjInvoice.Note2__IM_Note2;
                txtDistance.Text = ObjInvoice.Distance__IM_Distance.ToString();
                txtFromStation.Text = ObjInvoice.From__IM_From;
                txtToStation.Text = ObjInvoice.To__IM_To;
                // Charge rows 0 to 5 hold the amount in column 7 and the description in column 8.
                // Amounts do not follow row order: row 0 takes Chrg5Amt, rows 1 to 3 take Chrg2Amt
                // to Chrg4Amt, and rows 4 and 5 take Chrg7Amt and Chrg8Amt. Descriptions run
                // Charges01 to Charges06 in row order. Any change here must match the code that
                // reads the grid back.
                dataGridView3[7, 0].Value = ObjInvoice.Chrg5Amt__IM_Chrg5Amt.ToString();
                dataGridView3[8, 0].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();

                dataGridView3[7, 1].Value = ObjInvoice.Chrg2Amt__IM_Chrg2Amt.ToString();
                dataGridView3[8, 1].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();

                dataGridView3[7, 2].Value = ObjInvoice.Chrg3Amt__IM_Chrg3Amt.ToString();
                dataGridView3[8, 2].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();

                dataGridView3[7, 3].Value = ObjInvoice.Chrg4Amt__IM_Chrg4Amt.ToString();
                dataGridView3[8, 3].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();

                dataGridView3[7, 4].Value = ObjInvoice.Chrg7Amt__IM_Chrg7Amt.ToString();
                dataGridView3[8, 4].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();

                dataGridView3[7, 5].Value = ObjInvoice.Chrg8Amt__IM_Chrg8Amt.ToString();
                dataGridView3[8, 5].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();

                // Rows 6 to 9 also carry an account. Column 4 holds the account id and column 5
                // holds ReadAllForSetting for that id. Amounts Chrg9Amt to Chrg12Amt go with
                // descriptions Charges11 to Charges14.
                dataGridView3[4, 6].Value = ObjInvoice.Charges11AccId__IM_Charges11AccId;
                dataGridView3[5, 6].Value = Program.ObjAccountDL.ReadAllForSetting(ObjInvoice.Charges11AccId__IM_Charges11AccId);
                dataGridView3[7, 6].Value = ObjInvoice.Chrg9Amt__IM_Chrg9Amt.ToString();
                dataGridView3[8, 6].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();

                dataGridView3[4, 7].Value = ObjInvoice.Charges12AccId__IM_Charges12AccId;
                dataGridView3[5, 7].Value = Program.ObjAccountDL.ReadAllForSetting(ObjInvoice.Charges12AccId__IM_Charges12AccId);
                dataGridView3[7, 7].Value = ObjInvoice.Chrg10Amt__IM_Chrg10Amt.ToString();
                dataGridView3[8, 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();

                dataGridView3[4, 8].Value = ObjInvoice.Charges13AccId__IM_Charges13AccId;
                dataGridView3[5, 8].Value = Program.ObjAccountDL.ReadAllForSetting(ObjInvoice.Charges13AccId__IM_Charges13AccId);
                dataGridView3[7, 8].Value = ObjInvoice.Chrg11Amt__IM_Chrg11Amt.ToString();
                dataGridView3[8, 8].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();

                dataGridView3[4, 9].Value = ObjInvoice.Charges14AccId__IM_Charges14AccId;
                dataGridView3[5, 9].Value = Program.ObjAccountDL.ReadAllForSetting(ObjInvoice.Charges14AccId__IM_Charges14AccId);
                dataGridView3[7, 9].Value = ObjInvoice.Chrg12Amt__IM_Chrg12Amt.ToString();
                dataGridView3[8, 9].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();



                // Both pickers are unchecked first, so a record whose flag is not exactly "T"
                // shows no date. A "T" in DeliveryPaidFlag checks dtpDeliveredDate, and a "T" in
                // AONo checks dtpPodReceivedDate.
                dtpDeliveredDate.Checked = false;
                dtpPodReceivedDate.Checked = false;
                if (ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == "T")
                {
                    dtpDeliveredDate.Checked = true;
                    dtpDeliveredDate.Value = ObjInvoice.DeliverDate__IM_DeliverDate;
                }
                if (ObjInvoice.AONo__IM_AONo == "T")
                {
                    dtpPodReceivedDate.Checked = true;
                    dtpPodReceivedDate.Value = ObjInvoice.AODate__IM_AODate;
                }
                // The order matters: the item and bill rows for Id must be in the grids before
                // InvoiceGridCalculate_Transport and Calculation work on them.
                Fillgv(Id);
                Fillgv_Bill(Id);
                AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
                blnGridChanged = true;
                Calculation();

                // Only SaveFlag "View" disables the save button. Any other value, "Edit" included,
                // enables it.
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
                else
                {
                    btnSave.Enabled =  true;  
                   
                }



            }
            catch (Exception ex)
            {
                // The message reads as "Err ~ formName ~ method() : text Source : source". It is
                // shown and written to the exception log, and nothing is rethrown, so the caller
                // carries on.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                  + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Resets the form for a new entry. ClearFormControls runs first, then each combo is
        /// refilled with a fixed list and a default choice. The item group and rate lists are
        /// reloaded, Discount is set to zero, TcsPer is taken from the global setting and every
        /// date is set to now. btnSave_Click calls this after a successful save.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);


                alstcustomerNew.Clear();
                alstHaste.Clear();
                alstconsignor.Clear();
                txtChallanNo.Text = "";
                txtRemarks.Text = "";
                SelectedOrderId = 0;
                // Items are cleared before adding, so repeated calls do not stack duplicate
                // entries. The default becomes Items[0], "Credit Sale".
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbLRType.Items.Clear();
                cmbLRType.Items.Add("To Pay");
                cmbLRType.Items.Add("Paid");
                cmbLRType.Items.Add("TBB");
                // Items[2] makes "TBB" the default LR type.
                cmbLRType.Text = cmbLRType.Items[2].ToString();

                cmbServiceTaxBy.Items.Clear();
                cmbServiceTaxBy.Items.Add("Consignee");
                cmbServiceTaxBy.Items.Add("Consignor");

                // Items[0] makes "Consignee" the default.
                cmbServiceTaxBy.Text = cmbServiceTaxBy.Items[0].ToString();

                Fill_ComboItemGrp();
                fill_comboRateList();
                Discount = 0;
                Clear_GridTextBoxes();

                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // TcsPer is read again from Program.oGlobal on each clear, so a new entry uses the
                // current global rate.
                TcsPer = Program.oGlobal.TcsPer;
                chkIsIGST.Checked = false;
                dtpDate.Value = DateTime.Now;
                // DateTime.Now already has Local kind, so ToLocalTime returns the same value and
                // dtpTime gets the current time.
                dtpTime.Value = DateTime.Now.ToLocalTime();
                dtpBillDate.Value = DateTime.Now;
                dtpEwayDate.Value = DateTime.Now;
                dtpOrderdate.Value = DateTime.Now;
                dtpChallanDate.Value = DateTime.Now;
                dtpEwayvalidaty.Value = DateTime.Now;
                dtpDeliveredDate.Value = DateTime.Now;
                dtpPodReceivedDate.Value = DateTime.Now;

                // The two dates are set to now but left unchecked, so they show no date until the
                // user ticks them. Fill_ControlsWithData uses the same Checked convention.
                dtpDeliveredDate.Checked = false;
                dtpPodReceivedDate.Checked = false;
                cmbSales.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                 + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Each check that fails shows a message, focuses the related control and returns without
        /// saving. The checks run in this order: license dates, LR number, allocation, duplicate
        /// number, Set_DataObject, item count, zero bill, received amount and customer. Only after
        /// all of them does Save_LR run, with SaveFlag choosing insert or update.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long lngSave;
            string strMsg = "";
            int InvNo;
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

            try
            {
                lngSave = 0;
                strMsg = "";

                // Validate_Date_License returns false and puts its message in strMsg. strMsg is
                // cleared before the second call so the first message is not carried over.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }


                strMsg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                // Blank text, whitespace and the exact text "0" are rejected here. Text that is
                // not a number gets past this check, and int.Parse then throws into the catch
                // block, where the error is shown and logged.
                if (txtInvNo.Text.Trim() == "" || txtInvNo.Text == "0")
                {
                    MessageBox.Show("Please Enter Valid LRNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                InvNo = int.Parse(txtInvNo.Text.ToString());

                // A true result from Validate_SRNo rejects the number for type "LR" under the
                // selected sales account. If cmbSales has no SelectedValue, the ToString call
                // throws into the catch block.
                if (ObjSRAllocationDL.Validate_SRNo(InvNo,"LR", int.Parse(cmbSales.SelectedValue.ToString())))
                {
                    MessageBox.Show("Please Enter Valid LRNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }



                List<ABM6_Invoice.Defination.Invoice> ObjLInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                // Is unique Validation Start
                bool IsDuplicate = ObjChallanDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, InvNo, GvId);
                if (IsDuplicate == true)
                {
                    string MsgConfirm = "Bill No " + InvNo + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + InvNo + " to " + (InvNo + 1) + " ???";
                    switch (MessageBox.Show(MsgConfirm, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            txtInvNo.Text = (InvNo + 1).ToString();
                            btnSave_Click(sender, e);
                            return;
                        default:
                            txtInvNo.Focus();
                            return;


                    }
                }
                // Is unique Validation End

                if (Set_DataObject())
                {
                    return;
                }

                if (ObjInvoice.ItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // Any answer other than No allows a zero bill amount. No returns focus to
                // alstItem.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dia = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dia != DialogResult.No)
                    { }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // A received amount above the bill amount always blocks the save, with no option
                // to override.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }





                // Only "New" and "Edit" save. Any other SaveFlag skips both branches but still
                // resets blnGridChanged and writes the end log.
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


                    // The results of Save_LR are handled like this: 9 means the number already
                    // exists. Although 9 is above zero, it is handled first and returns, so only
                    // other positive values count as success.
                    lngSave = ObjChallanDL.Save_LR(ObjInvoice);

                    if (lngSave == 9)
                    {
                        string MsgConfirm = "Bill No " + InvNo + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + InvNo + " to " + (InvNo + 1) + " ???";
                        switch (MessageBox.Show(MsgConfirm, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.Yes:
                                txtInvNo.Text = (InvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                            default:
                                txtInvNo.Focus();
                                return;


                        }



                    }
                    // After an insert the form is cleared and Get_InvNo loads the next number. The
                    // form stays open for the next entry.
                    if (lngSave > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Clear_Controls();

                        Get_InvNo();

                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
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
                    // GvId takes the loaded record's id, and WhereCondition "IM_Id=<id>" picks the
                    // row Save_LR updates. For example, id 42 gives "IM_Id=42".
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    lngSave = ObjChallanDL.Save_LR(ObjInvoice);

                    // In Edit mode a number clash is only reported; the number is not incremented.
                    if (lngSave == 9)
                    {
                        strMsg = "Bill No " + InvNo + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;
                    }
                    // In Edit mode only a result above 1 counts as updated and closes the form.
                    // Any other result, 1 included, shows the not-updated message.
                    if (lngSave > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }
                // The grid-changed flag is reset after either branch, whether or not the save
                // worked.
                blnGridChanged = false;


                // After a successful save the item grid is rebuilt from nothing: rows and columns
                // are cleared, and AddColumns creates the columns again.
                if (lngSave > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }


                cmbSales.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmInvoiceMultiTypeNew as a modal dialog to pick report types. It then prints one
        /// or two reports with the ids passed in and the ids from the dialog. This method has no
        /// try/catch, so exceptions go to the caller.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {


            int cnt;
            cnt = dataGridView1.Rows.Count - 1;


            // The DefaultrReport key under section Invoice falls back to "Invoice" when missing.
            string Invtype = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
            string InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");


            Forms.Invoice.frmInvoiceMultiTypeNew frm = new Invoice.frmInvoiceMultiTypeNew();
            frm.SectionName = "DBSalesGInvoiceList";
            // "Invoice" maps to flag "0", and any other value uses its last character; for
            // example, "Invoice2" gives "2". An empty value makes Substring start at -1, which
            // throws ArgumentOutOfRangeException.
            if (Invtype == "Invoice")
            { frm.InvoiceFlag = "0"; }
            else
            { frm.InvoiceFlag = Invtype.Substring(Invtype.Length - 1); }


            frm.ShowDialog();



            string[] item = frm.item;
            string[] ReportNameInvoice;
            string Ids2 = frm.Ids;

            ReportNameInvoice = frm.ReportNameInvoice;
            // Nothing is printed when the dialog returns no items.
            if (item.Length == 0)
                return;

            int lenn = item.Length;

            string HeaderVisibleregi;
            HeaderVisibleregi = "N";

            // ChkWithAddress is passed to the report as HeaderVisible "Y" or "N".
            if (ChkWithAddress.Checked)
            {
                HeaderVisibleregi = "Y";
            }
            else
            {
                HeaderVisibleregi = "N";
            }

            // The second report is printed only when it differs from the first one
            List<string> ReportNames = new List<string>();
            // ".rpt" is appended to each name. Names ["A","B"] print A.rpt then B.rpt, while ["A"]
            // or ["A","A"] print only A.rpt. ReportNameInvoice[0] must exist or indexing throws.
            ReportNames.Add(ReportNameInvoice[0].ToString() + ".rpt");

            string SecondReportName = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                SecondReportName = ReportNameInvoice[1].ToString() + ".rpt";
            }
            if (SecondReportName != ReportNames[0])
            {
                ReportNames.Add(SecondReportName);
            }

            // Each report gets its own viewer with the same parameters. An unchecked preview box
            // sets DirectPrint to "T".
            foreach (string ReportName in ReportNames)
            {
                ABM_6.Reports.Master.rptViewer objrpt = new Reports.Master.rptViewer();
                objrpt.ReportName = ReportName;
                objrpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objrpt.DirectPrint = "T";
                }

                string factor;
                // MaxCounter1 from section DBSalesGInvoiceList falls back to "20" and is sent as
                // DMFactor.
                factor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> li = new List<AmisysItem>();
                // strIds1 carries the caller's ids and strIds2 the ids chosen in the dialog. State
                // and StateCode are fixed literals, and the company name, GST number and charges
                // group come from global settings.
                li.Add(new AmisysItem("HeaderVisible", 0, HeaderVisibleregi, 0));
                li.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                li.Add(new AmisysItem("strIds2", 0, Ids2, 0));
                li.Add(new AmisysItem("DMFactor", 0, factor, 0));
                li.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                li.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                li.Add(new AmisysItem("State", 0, "Gujarat", 0));
                li.Add(new AmisysItem("StateCode", 0, "24", 0));
                li.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                objrpt.ParameterList = li;

                // Show does not block, so both viewers open without waiting for the first to
                // close.
                objrpt.Show();
            }

        }

        /// <summary>
        /// Flag picks the report file and header. "Challan" uses rptDeliveryChallanReport.Rpt,
        /// "Challan-Double" uses DeliveryChallanReportDouble.Rpt, and "Transport" uses
        /// rptTransportCopy.Rpt; all three get the delivery challan header. Any other flag keeps
        /// the default file with the packing slip header.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string HeaderVisibleregi;
            HeaderVisibleregi = "N";

            if (ChkWithAddress.Checked)
            {
                HeaderVisibleregi = "Y";
            }
            else
            {
                HeaderVisibleregi = "N";
            }
            string rptheader;

            ABM_6.Reports.Master.rptViewer objrpt = new Reports.Master.rptViewer();
            objrpt.ReportName = "rptDeliveryChallanReport.Rpt";
            if (Flag == "Challan" || Flag == "Transport")
            {
                rptheader = "D E L I V E R Y  C H A L L A N";

            }
            else if (Flag == "Challan-Double")
            {
                objrpt.ReportName = "DeliveryChallanReportDouble.Rpt";
                rptheader = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                rptheader = "P A C K I N G   S L I P";

            }
            objrpt.ReportPath = Program.oGlobal.RptPath;

            // This override runs after the header chain, so "Transport" keeps the delivery challan
            // header but swaps in the transport copy file.
            if (Flag == "Transport")
            {
                objrpt.ReportName = "rptTransportCopy.Rpt";
            }
            if (chkPrintPreview.Checked == false)
            {
                objrpt.DirectPrint = "T";
            }

            string factor;
            // DMFactor comes from MaxCounter1 under section ChallanList, falling back to "20".
            factor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> li = new List<AmisysItem>();
            li.Add(new AmisysItem("HeaderVisible", 0, HeaderVisibleregi, 0));
            li.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            li.Add(new AmisysItem("DMFactor", 0, factor, 0));
            li.Add(new AmisysItem("Header", 0, rptheader, 0));
            li.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));


            objrpt.ParameterList = li;

            objrpt.Show();


        }









        /// <summary>
        /// When CloseWindowProbing under section Common is "T" (the default when missing), only a
        /// Yes answer closes the form. Any other setting value closes it without asking.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {

                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {

                    DialogResult dia = MessageBox.Show("Do You want to Close ??? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dia == DialogResult.Yes)
                    { }
                    else
                        return;

                }







                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                   + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }


}
