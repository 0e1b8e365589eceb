/*
 * Loads a saved LR challan record into this entry form, resets the form for a new entry, validates
 * and saves new or edited records, prints invoice and delivery-challan reports, and closes the
 * form. Fill_ControlsWithData reads the record by id into the shared ObjInvoice field, copies it
 * into the header controls and the dataGridView3 charge cells, then fills the item grids and
 * recalculates totals. btnSave_Click runs its checks in a fixed order, lets Set_DataObject fill
 * ObjInvoice from the controls, and passes it to Save_LR. The SaveFlag field chooses between the
 * New and Edit save paths and also decides whether the save button is enabled. Each handler
 * catches any exception, shows a message built in one format and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using Weldano;
using LorraTor;
using ClassLibrary1;
using ABM_6.Reports.Master;
using ABM6_Account.Defination;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;
using IxveRix;



using System.Drawing.Imaging;


namespace ABM_6.Forms.Transaction
{
    public partial class frmMFEntryNew : Form
    {
        /// <summary>
        /// Reads record Id into the ObjInvoice field, which the Edit branch of btnSave_Click later
        /// uses to build its where condition. An exception at any step skips the remaining
        /// assignments, so controls set before the failure keep the loaded values and the rest keep
        /// what they had.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {

                ObjInvoice = ObjChallanPDL.Read_Challan_LR(Id);

                //General
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // The id goes through ToString and int.Parse, so a value that does not fit an int
                // throws and sends the method to the catch block before any later field is filled.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // Setting a DateTimePicker below its MinDate throws, so a stored time equal to
                // DateTime's default is skipped and the picker keeps its current time. The date
                // part is compared directly, so the current culture does not matter.
                if(ObjInvoice.Time__IM_Time.Date != DateTime.MinValue)
                {
                dtpTime.Value = ObjInvoice.Time__IM_Time;
                }

                // Only the exact, case-sensitive text "Cash" gives "Cash Sale"; every other stored
                // value, null included, shows as "Credit Sale". Both texts match the items that
                // Clear_Controls adds to cmbCashCredit.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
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
                // The challan date has no MinDate guard like the time above, so a value outside
                // the picker's range throws here and stops the fill in the catch.
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                // These fields are assigned without ToString, so a null value leaves the text box
                // empty instead of throwing.
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                //General 2
                txtTruckType.Text = ObjInvoice.vehicleType__IM_vehicleType;
                txtTruckNo.Text = ObjInvoice.vehicleNo__IM_vehicleNo;
                txtDriver.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy;
                txtFromStation.Text = ObjInvoice.From__IM_From;
                txtToStation.Text = ObjInvoice.To__IM_To;

                //Other
                txtChasisNo.Text = ObjInvoice.Note1__IM_Note1;
                txtEngineNo.Text = ObjInvoice.Note2__IM_Note2;
                txtPanNo.Text = ObjInvoice.Note3__IM_Note3;
                txtLicenseNo.Text = ObjInvoice.Remarks3__IM_Remarks3;

                txtCtNo.Text = ObjInvoice.Remarks2__IM_Remarks2;

                cmbAutoCalculate.Text = ObjInvoice.PackingPaidFlag__IM_PackingPaidFlag;


                // In dataGridView3, column 7 holds a charge amount and column 8 its description,
                // one charge per row. The amount fields do not follow row order: rows 0 to 4 take
                // Chrg3, Chrg2, Chrg4, Chrg6 and Chrg11 in that order.
                dataGridView3[7, 0].Value = ObjInvoice.Chrg3Amt__IM_Chrg3Amt.ToString();
                dataGridView3[8, 0].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();

                dataGridView3[7, 1].Value = ObjInvoice.Chrg2Amt__IM_Chrg2Amt.ToString();
                dataGridView3[8, 1].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();

                dataGridView3[7, 2].Value = ObjInvoice.Chrg4Amt__IM_Chrg4Amt.ToString();
                dataGridView3[8, 2].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();

                dataGridView3[7, 3].Value = ObjInvoice.Chrg6Amt__IM_Chrg6Amt.ToString();
                dataGridView3[8, 3].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();

                dataGridView3[7, 4].Value = ObjInvoice.Chrg11Amt__IM_Chrg11Amt.ToString();
                dataGridView3[8, 4].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                

                // Rows 5 to 9 also carry an account id in column 4, with column 5 filled by a
                // ReadAllForSetting lookup on that same id. That makes one lookup per row, five in
                // total.
                dataGridView3[4, 5].Value = ObjInvoice.PartyId__IM_CPartyId;
                dataGridView3[5, 5].Value = Program.ObjAccountDL.ReadAllForSetting(ObjInvoice.PartyId__IM_CPartyId);
                dataGridView3[7, 5].Value = ObjInvoice.Chrg9Amt__IM_Chrg9Amt.ToString();
                dataGridView3[8, 5].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();

                dataGridView3[4, 6].Value = ObjInvoice.SuppPartyId__IM_SPartyId;
                dataGridView3[5, 6].Value = Program.ObjAccountDL.ReadAllForSetting(ObjInvoice.SuppPartyId__IM_SPartyId);
                dataGridView3[7, 6].Value = ObjInvoice.Chrg10Amt__IM_Chrg10Amt.ToString();
                dataGridView3[8, 6].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();

                dataGridView3[4, 7].Value = ObjInvoice.Charges12AccId__IM_Charges12AccId;
                dataGridView3[5, 7].Value = Program.ObjAccountDL.ReadAllForSetting(ObjInvoice.Charges12AccId__IM_Charges12AccId);
                dataGridView3[7, 7].Value = ObjInvoice.CommAmt__IM_CommAmt.ToString();
                dataGridView3[8, 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();

                dataGridView3[4, 8].Value = ObjInvoice.Charges13AccId__IM_Charges13AccId;
                dataGridView3[5, 8].Value = Program.ObjAccountDL.ReadAllForSetting(ObjInvoice.Charges13AccId__IM_Charges13AccId);
                dataGridView3[7, 8].Value = ObjInvoice.CommRcvd__IM_CommRcvd.ToString();
                dataGridView3[8, 8].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();

                dataGridView3[4, 9].Value = ObjInvoice.Charges14AccId__IM_Charges14AccId;
                dataGridView3[5, 9].Value = Program.ObjAccountDL.ReadAllForSetting(ObjInvoice.Charges14AccId__IM_Charges14AccId);
                dataGridView3[7, 9].Value = ObjInvoice.SComm__IM_SComm.ToString();
                dataGridView3[8, 9].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();


                // The item grid, the LR combo and the hamali grid are filled only after the header
                // and charge cells are set. Totals are recalculated below once all of them are in
                // place.
                Fillgv(Id);
                fill_comboSelectedLR();
                Fillgv_LRHamali(Id);

                txtTruckHireChange.Text = ObjInvoice.Chrg1Amt__IM_Chrg1Amt.ToString();

                txtTDSPer.Text = ObjInvoice.Chrg7Amt__IM_Chrg7Amt.ToString();
                txtTDSAmt.Text = ObjInvoice.Chrg8Amt__IM_Chrg8Amt.ToString();

                txtAdvancePaid.Text = ObjInvoice.Chrg12Amt__IM_Chrg12Amt.ToString();
                textBox1.Text = ObjInvoice.RoundOff__IM_RndOff.ToString();

                // GST and the transport grid totals are recomputed from the loaded values rather
                // than taken from the record. blnGridChanged is set only after that recalculation.
                GST_Fuction();
                AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
                blnGridChanged = true;

                // The received amount field is shown only when ReceivedAmount is positive. At zero
                // or below, these controls keep whatever visibility they already had.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // With a positive ReceivedAmount the customer picker is locked, so the party on a
                // record with receipts cannot be changed from here.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }



                // Only a SaveFlag of "View" disables saving. "New", "Edit" and any other value
                // enable the button.
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
                else
                {
                    btnSave.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                // The message takes the form "Err ~ form ~ method() : message Source : source". It
                // is shown to the user and also written to the exception log; the other handlers
                // below use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                    + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the form to its defaults for a new entry. Each fixed combo is emptied before its
        /// items are added, so repeated calls never duplicate entries. The defaults are picked by
        /// index: Credit Sale, Owner, TBB, Consignee and Y.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The generic theme clear runs first, and the specific resets below then overwrite
                // whatever defaults it leaves.
                AmiTheme.ClearFormControls(this);


                alstcustomerNew.Clear();
                alstDriver.Clear();
                alstTruck.Clear();
                alstHaste.Clear();

                alstconsignor.Clear();

                txtChallanNo.Text = "";
                txtRemarks.Text = "";
                SelectedOrderIds = "";
                //Combo
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbHamalipaid.Items.Clear();
                cmbHamalipaid.Items.Add("Owner");
                cmbHamalipaid.Items.Add("Broker");
                cmbHamalipaid.Text = cmbHamalipaid.Items[0].ToString();

                cmbLRType.Items.Clear();
                cmbLRType.Items.Add("To Pay");
                cmbLRType.Items.Add("Paid");
                cmbLRType.Items.Add("TBB");
                // Index 2 selects the third item, "TBB", as the default LR type rather than the
                // first.
                cmbLRType.Text = cmbLRType.Items[2].ToString();

                cmbServiceTaxBy.Items.Clear();
                cmbServiceTaxBy.Items.Add("Consignee");
                cmbServiceTaxBy.Items.Add("Consignor");
                cmbServiceTaxBy.Text = cmbServiceTaxBy.Items[0].ToString();

                // cmbLR is left with no items at all. It is refilled only by fill_comboSelectedLR
                // when a record is loaded.
                cmbLR.Items.Clear();

                Fill_ComboItemGrp();
                fill_comboRateList();

                // The discount is reset to zero and the TCS percentage is re-read from the global
                // settings, so a value changed on a previous entry does not carry over.
                Discount = 0;


                Clear_GridTextBoxes();

                TcsPer = Program.oGlobal.TcsPer;

                cmbAutoCalculate.Items.Clear();
                cmbAutoCalculate.Items.Add("Y");
                cmbAutoCalculate.Items.Add("N");
                cmbAutoCalculate.Text = cmbAutoCalculate.Items[0].ToString();

                // Every date picker is reset to the current moment. ToLocalTime on DateTime.Now
                // returns the same local time.
                dtpDate.Value = System.DateTime.Now;
                dtpTime.Value = System.DateTime.Now.ToLocalTime();

                dtpBillDate.Value = System.DateTime.Now;
                dtpEwayDate.Value = System.DateTime.Now;

                dtpChallanDate.Value = System.DateTime.Now;

                dtpEwayvalidaty.Value = System.DateTime.Now;

                cmbSales.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                  + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Saves the form as a new or edited LR challan. The steps run in this order: costing, date
        /// checks, number checks, the duplicate prompt, Set_DataObject, the item and zero-amount
        /// checks, the clear-LR prompt and then the save. A failed check shows a message, focuses
        /// the field and returns without saving.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            try
            {

                // Costing runs before any validation, so it also runs when the save is abandoned,
                // and again on every retry with a new number.
                LR_Wise_Costing();


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                long r = 0;
                string strDisplayText = "";
                //Date Validate
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strDisplayText))
                {
                    MessageBox.Show(strDisplayText, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                // The text is reset so that the challan-date message does not contain text left
                // from the first date check.
                strDisplayText = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strDisplayText))
                {
                    MessageBox.Show(strDisplayText, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                // Blank and "0" are rejected here. Other non-numeric text such as "12A" gets
                // through and makes int.Parse throw below, which ends in the catch block.
                if (txtInvNo.Text.Trim() == "" || txtInvNo.Text == "0")
                {
                    MessageBox.Show("Please Enter Valid LRNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                int iInvoiceNo = int.Parse(txtInvNo.Text.ToString());


                // A true result from Validate_SRNo blocks the save. It is checked against the "MF"
                // type and the selected sales account, and an empty cmbSales makes SelectedValue
                // null, which throws.
                if (ObjSRAllocationDL.Validate_SRNo(iInvoiceNo, "MF", int.Parse(cmbSales.SelectedValue.ToString())))
                {
                    MessageBox.Show("Please Enter Valid Challan", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }




                List<ABM6_Invoice.Defination.Invoice> oDefinition = new List<ABM6_Invoice.Defination.Invoice>();

                // The duplicate check uses the prefix, number and suffix together, along with
                // GvId.
                bool IsDuplicate = ObjChallanPDL.IsDuplicate_InvoiceNo(txtPrefix.Text, iInvoiceNo, txtSuffix.Text, GvId);
                if (IsDuplicate == true)
                {
                    string strMsg = "Bill No " + iInvoiceNo.ToString() + "   Already Exists "
                        + Environment.NewLine + " Do you want to incerement bill no from " + iInvoiceNo.ToString() + " to " + (iInvoiceNo + 1).ToString() + " ???";
                    // Choosing Yes raises the number by one and runs the whole handler again,
                    // including costing and every prompt. For example, if 105 exists, 106 is
                    // tried, and if 106 also exists the question comes up again. The outer call
                    // then returns at once, so nothing runs twice.
                    switch (MessageBox.Show(strMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.No:
                            txtInvNo.Focus();
                            return;
                        case System.Windows.Forms.DialogResult.Yes:
                            txtInvNo.Text = (iInvoiceNo + 1).ToString();



                            btnSave_Click(sender, e);





                            return;
                    }
                }


                // Set_DataObject fills ObjInvoice from the controls, and a true result stops the
                // save. The item and bill amount checks below depend on what it filled in.
                if (Set_DataObject())
                {
                    return;
                }

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    cmbGroup.Focus();
                    return;
                }

                // Only an amount of exactly zero asks for confirmation. Negative amounts pass
                // without a prompt.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {

                    DialogResult saveDialog = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (saveDialog == DialogResult.No)
                    {

                        txtTruckHireChange.Focus();


                        return;
                    }
                }



                // The answer becomes "T" or "F" and is passed to Save_LR. It is asked on every
                // save, for both New and Edit, and before the customer check.
                string strLRClear = "";
                if (MessageBox.Show("You want to clear LR ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    strLRClear = "T";
                }
                else
                {
                    strLRClear = "F";
                }




                // SaveFlag picks the branch. Any other value, such as "View", skips both, so r
                // stays 0 and nothing is saved or cleared.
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
                    r = ObjChallanPDL.Save_LR(ObjInvoice, strLRClear);

                    // In New mode a return of 9 is handled as an existing bill number. It offers
                    // the same increment-and-retry as the earlier duplicate check, and both
                    // answers return.
                    if (r == 9)
                    {
                        string strMsg = "Bill No " + iInvoiceNo.ToString() + "   Already Exists "
                            + Environment.NewLine + " Do you want to incerement bill no from " + iInvoiceNo.ToString() + " to " + (iInvoiceNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(strMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case System.Windows.Forms.DialogResult.Yes:
                                txtInvNo.Text = (iInvoiceNo + 1).ToString();
                                btnSave_Click(sender, e);


                                return;
                        }


                    }
                    // Any other positive return counts as saved. The form is then cleared and
                    // Get_InvNo prepares the next number.
                    if (r > 0)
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

                    // GvId is taken from the loaded record's id before saving, so a later
                    // duplicate check also uses this record's id.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());



                    ObjInvoice.SaveFlag = "Edit";
                    // The id is concatenated into the condition, so id 42 gives "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    r = ObjChallanPDL.Save_LR(ObjInvoice, strLRClear);

                    // In Edit mode a return of 9 only reports the existing number and offers no
                    // increment, so the user has to change the number manually.
                    if (r == 9)
                    {
                        string strMsg = "Bill No " + iInvoiceNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;
                    }
                    // Edit treats only a result greater than 1 as success, so a return of 1 is
                    // reported as not updated. New accepts any positive value.
                    if (r > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        // After a successful update the form closes, but execution still carries
                        // on through the grid reset and logging below.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

                // This runs after either branch unless it returned early. The item grid's rows and
                // columns are rebuilt through AddColumns only when r is positive.
                blnGridChanged = false;
                if (r > 0)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                  + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }





        /// <summary>
        /// A type dialog chooses the invoice layout, and then one or two report viewers are opened
        /// with the same parameter list. StrRefIds goes to strIds1 and the dialog's Ids to strIds2.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {

            int TotalTransactionIDS = dataGridView1.Rows.Count - 1;


            // The INI default "Invoice" maps to flag "0". Any other value passes its last
            // character, so "Invoice2" gives "2".
            string DefaultrReport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");


            string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            Forms.Invoice.frmInvoiceMultiTypeNew frmInvType = new Invoice.frmInvoiceMultiTypeNew();
            frmInvType.SectionName = "DBSalesGInvoiceList";

            if (DefaultrReport == "Invoice")
            {
                frmInvType.InvoiceFlag = "0";
            }
            else
            {
                frmInvType.InvoiceFlag = DefaultrReport.Substring(DefaultrReport.Length - 1);
            }
            frmInvType.ShowDialog();

            string[] ItemList = frmInvType.item;
            string ReportName = frmInvType.Ids;
            string[] ReportNameInvoice = frmInvType.ReportNameInvoice;


            // An empty selection from the dialog ends printing without opening a viewer.
            if (ItemList.Length == 0)
            {
                return;
            }
            int Count = ItemList.Length;
            // The address checkbox becomes the HeaderVisible parameter, "Y" when it is checked and
            // "N" otherwise.
            string HV = "N";
            if (ChkWithAddress.Checked == true)
            {
                HV = "Y";
            }
            else
            {
                HV = "N";
            }

                Reports.Master.rptViewer objReport = new ABM_6.Reports.Master.rptViewer();
                // The second report name is used only when the dialog returns more than one. With
                // ["A"] or ["A","A"] a single viewer opens, and with ["A","B"] two viewers open,
                // one for each report.
                objReport.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string closingReportname= ReportNameInvoice[0].ToString() + ".rpt";
                if(ReportNameInvoice.Length>1)
                {
                    closingReportname = ReportNameInvoice[1].ToString() + ".rpt";
                }
                
                if (closingReportname == objReport.ReportName)
                {

                    objReport.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        // DirectPrint is set to "T" only when preview is unchecked, and is left
                        // unset otherwise.
                        objReport.DirectPrint = "T";
                    }
                    // DMFactor is read from MaxCounter1 in the DBSalesGInvoiceList section and
                    // defaults to "20" when the key is absent.
                    string strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                    List<AmisysItem> PL = new List<AmisysItem>();
                    // State and StateCode are always sent as the fixed literals shown. The other
                    // values come from the company settings and this method's arguments.
                    PL.Add(new AmisysItem("HeaderVisible", 0, HV, 0));
                    PL.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    PL.Add(new AmisysItem("strIds2", 0, ReportName, 0));
                    PL.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    PL.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    PL.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    PL.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    PL.Add(new AmisysItem("StateCode", 0, "24", 0));
                    PL.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    objReport.ParameterList = PL;
                    objReport.Show();
                }
                else
                {
                    objReport.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        objReport.DirectPrint = "T";
                    }
                    string strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                    List<AmisysItem> PL = new List<AmisysItem>();
                    PL.Add(new AmisysItem("HeaderVisible", 0, HV, 0));
                    PL.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    PL.Add(new AmisysItem("strIds2", 0, ReportName, 0));
                    PL.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    PL.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    PL.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    PL.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    PL.Add(new AmisysItem("StateCode", 0, "24", 0));
                    PL.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    objReport.ParameterList = PL;
                    objReport.Show();


                    // A new viewer instance is created for the second report, so the first one
                    // keeps its own report name and parameters.
                    objReport = new ABM_6.Reports.Master.rptViewer();
                    objReport.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    objReport.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        objReport.DirectPrint = "T";
                    }
                    strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");


                     PL = new List<AmisysItem>();
                    PL.Add(new AmisysItem("HeaderVisible", 0, HV, 0));
                    PL.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    PL.Add(new AmisysItem("strIds2", 0, ReportName, 0));
                    PL.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                    PL.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    PL.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    PL.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    PL.Add(new AmisysItem("StateCode", 0, "24", 0));
                    PL.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    objReport.ParameterList = PL;
                    objReport.Show();
                }

        }

        /// <summary>
        /// Flag selects the report file and the header. "Challan" uses the default report,
        /// "Challan-Double" the double report, and "Transport" the transport copy, all with the
        /// delivery challan header. Any other flag prints the default report with a packing slip
        /// header.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string HV = "N";
            if (ChkWithAddress.Checked == true)
            {
                HV = "Y";
            }
            else
            {
                HV = "N";
            }
            string Header = "D E L I V E R Y  C H A L L A N";
            Reports.Master.rptViewer objReport = new ABM_6.Reports.Master.rptViewer();
            objReport.ReportName = "rptDeliveryChallanReport.Rpt";
            if (Flag == "Challan" || Flag == "Transport")
            {
                Header = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                objReport.ReportName = "DeliveryChallanReportDouble.Rpt";
                Header = "D E L I V E R Y  C H A L L A N";

            }
            else
            {
                Header = "P A C K I N G   S L I P";

            }
            objReport.ReportPath = Program.oGlobal.RptPath;
            // This runs after the header choice, so "Transport" replaces the default report name
            // while keeping the challan header.
            if (Flag == "Transport")
            {
                objReport.ReportName = "rptTransportCopy.Rpt";
            }
            if (chkPrintPreview.Checked == false)
            {
                objReport.DirectPrint = "T";
            }
            // DMFactor here is read from the ChallanList section instead of the invoice list
            // section and also defaults to "20".
            string strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");


            List<AmisysItem> PL = new List<AmisysItem>();
            PL.Add(new AmisysItem("HeaderVisible", 0, HV, 0));
            PL.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            PL.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
            PL.Add(new AmisysItem("Header", 0, Header, 0));
            PL.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            objReport.ParameterList = PL;
            objReport.Show();
        }

        #region Tool Strip Click

        /// <summary>
        /// Closes the form. The confirmation is asked only when CloseWindowProbing is "T", which is
        /// also the default when the key is missing; any other value closes straight away.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {

                    DialogResult saveDialog = MessageBox.Show("Do You want to Close ??? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (saveDialog == DialogResult.No)
                    {
                        return;
                    }
                }


                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

    }
}
