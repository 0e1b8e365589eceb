/*
 * Loads a saved return invoice into the form, resets the form for a new entry, validates and saves
 * or updates the invoice, and prints it. Fill_ControlsWithData reads the record into the shared
 * ObjInvoice field and copies it to the controls, then rebuilds the grid and totals. btnSave_Click
 * checks the dates and the invoice number, then calls Set_DataObject to rebuild ObjInvoice from
 * the controls. It hands that object to Save_Inventory_Return in "New" or "Edit" mode, chosen by
 * the SaveFlag field. Direct_Print_AfterSave stages report rows for an invoice Id and then either
 * prints them or previews them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ObbeNix;
using ABM_6.Forms;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRKTTNew : Form
    {
        /// <summary>
        /// Copies each stored header value into its control, then rebuilds the item grid and
        /// totals. Any exception stops filling at that point and is shown and logged, so controls
        /// set before the failure keep their new values.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // ObjInvoice is replaced here, so a later save in Edit mode builds its
                // WhereCondition from this record's Id__IM_Id.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                txtid.Text = (Convert.ToInt64(ObjInvoice.Id__IM_Id)).ToString();
                // int.Parse throws if the stored customer id is outside int range; the catch below
                // then reports it.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;

                // Only the exact value "Cash" shows "Cash Sale"; any other stored value, including
                // null or a different casing, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // Keeps a copy of the prefix as loaded, apart from txtPrefix, which the user can
                // edit afterwards.
                ObjInvoice.Edit_Prefix = ObjInvoice.Prefix__IM_Prefix.ToString();

                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtcustrefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                // The stored transport name goes both into the lookup's text and into the plain
                // transport textbox.
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtweight.Text = ObjInvoice.Weight__IM_Weight.ToString();
                txtwidth.Text = ObjInvoice.Freight__IM_Freight.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;

                // The grid is filled first. blnGridChanged is then held false across the charge
                // and GST recalculation and set back to true only after it.
                Fillgv(Id, ObjInvoice);
                blnGridChanged = false;
                FillSetChargesAndTotal();
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                // The total is read from column 55 of the last grid row after the GST calculation.
                // If the grid has no rows, the index is -1 and the exception is caught below.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();              

                // Only SaveFlag "View" disables saving; "New", "Edit" or any other value leaves
                // the button enabled.
                if (SaveFlag == "View")
                    btnSave.Enabled = false;
                else
                    btnSave.Enabled = true;
                
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a new entry. It clears the controls through the theme helper,
        /// replaces ObjInvoice with an empty Invoice, clears the lookups and rebuilds the two fixed
        /// combo lists with their defaults.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                // The fresh object holds no loaded Id, so a following save works from an empty
                // invoice.
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                
                // The items are removed before they are added back, so repeated calls do not pile
                // up duplicate entries. Index 0, "Credit Sale", becomes the default.
                cmbCashCredit.Items.Clear();
               
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // The bale count is blanked above and then defaults to 1.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                alstItem.SelId = 0;
                alstItem.SelText = "";
                // The default suffix "SR" is part of the duplicate-number check made on save.
                txtSuffix.Text = "SR";

                // Rebuilt the same way, with "Registered" as the default. Fill_ControlsWithData
                // sets this combo's text from Remarks3.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();


            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the checks in order: three dates, then the invoice number, then items and amounts,
        /// then the customer. The first failure shows a message, focuses the offending control and
        /// returns without saving.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {           
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                long Id = 0;
                string strMasterNo = "";

                // Validate_Date_License returns its message through the ref string, which is shown
                // when the check fails. strMasterNo is reset before each of the three checks.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strMasterNo) == false)
                {
                    MessageBox.Show(strMasterNo, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                strMasterNo = "";
                if (LorraTor.MyString.Validate_Date_License(dtpOrderDate.Value, ref strMasterNo) == false)
                {
                    MessageBox.Show(strMasterNo, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }

                strMasterNo = "";
                if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strMasterNo) == false)
                {
                    MessageBox.Show(strMasterNo, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> PPurchase_Invoice_details = new List<ABM6_Invoice.Defination.Invoice>();
                int InvNo;
                // Empty or non-numeric invoice-number text, or a null tax-type selection, throws
                // here; the catch below shows and logs it.
                InvNo = int.Parse(txtInvNo.Text.ToString());
                long TaxTypeId = long.Parse(cmbtaxtype.SelectedValue.ToString());
                // The duplicate check uses the prefix, suffix, number and tax type, with GvId
                // passed along with them.
                bool IsDuplicate_InvoiceNo = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_Suffix_BELVENO(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId, TaxTypeId);
                if (IsDuplicate_InvoiceNo == true)
                {
                    MessageBox.Show("Invoice No  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Must run before the next checks, because the item count and the amounts are read
                // from the ObjInvoice it fills.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                

                // Saving is blocked only when the received amount is strictly greater than the
                // bill amount; equal amounts pass.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... "+ System.Environment.NewLine +" Received Amount is greter then Bill Amount.",
                       "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // A SaveFlag other than "New" or "Edit" skips both saves. Id then stays 0, so the
                // Get_InvNo and focus steps below still run but the grid is not cleared.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return; ;
                    }
                                      
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // Three results are handled: 9 means the bill number already exists, above 0
                    // means saved, and anything else means not saved. 9 is also above 0, so the
                    // check for it must come first.
                    Id = Program.ObjInvoiceDL.Save_Inventory_Return(ObjInvoice);
                    if (Id == 9)
                    {
                        string srtmsg;
                        srtmsg = "Bill No " + InvNo.ToString() + "   Already Exists " + System.Environment.NewLine
                        + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";
                        // On Yes, the number is raised by one and the whole click handler runs
                        // again, repeating every check. For example, 120 becomes 121, and if 121
                        // also clashes the question is asked again.
                        switch (MessageBox.Show(srtmsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (InvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                // Returns straight after the nested call, so Get_InvNo and the
                                // grid reset run only once, inside that call.
                                return;
                        }
                    }

                    if (Id > 0)// Record Saved successfully. 
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Clearing after success also replaces ObjInvoice, so the next entry
                        // starts from an empty object.
                        Clear_Controls();
                    }
                    else // Record Not Saved 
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
                        return; ;
                    }
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());                   
                    ObjInvoice.SaveFlag = "Edit";
                    // Limits the update to the row whose IM_Id equals this invoice's Id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    Id = Program.ObjInvoiceDL.Save_Inventory_Return(ObjInvoice);
                    // In edit mode a number clash offers no automatic increment; the user must
                    // change the number and save again.
                    if (Id == 9)
                    {
                        string srtmsg;
                        srtmsg = "Bill No " + InvNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                                               
                        MessageBox.Show(srtmsg);
                        txtInvNo.Focus();
                        return;
                    }
                    // An update counts as done only when the returned Id is above 0. A return of 9
                    // is handled just above, so it never reaches this branch.
                    if (Id > 0)// Record Update successfully.                       
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // After a successful update the form closes; after a new save it stays
                        // open for the next entry.
                        this.Close();
                    }
                    else // Record Not Update 
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // Runs after either branch whether or not the save worked, unless an earlier check
                // returned.
                Get_InvNo();
                blnGridChanged = false;

                // The grid is emptied and its columns re-created through AddColumns only when a
                // save or update returned an Id above 0.
                if (Id > 0) // Record Saved Or Updated Successfully.
                {
                    #region Clear Grid
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                    #endregion
                }
                alstcustomerNew.Focus();
                // Focus passes through the customer lookup and ends on cmbSales.
                cmbSales.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages report rows for the given invoice Id and picks the report file from PrintFlag. It
        /// then either prints straight to the printer or opens a preview, depending on the preview
        /// checkbox.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            ABM_6.Reports.Master.rptViewerCustomer obj;

            int DelRecordNo;

            string ReportName = "";

            try
            {
                
                // The delete runs before the insert, and the insert copies this Id's rows with the
                // fixed arguments "Duplicate", "" and 'Y'.
                DelRecordNo = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice_Inventory(Id, "Duplicate", "", PrintFlag, 'Y');

                obj = new ABM_6.Reports.Master.rptViewerCustomer();

                // Four PrintFlag values map to report files. Any other value leaves ReportName
                // empty and obj.ReportName unset.
                if (PrintFlag == "Challan")
                {    
                    obj.ReportName = "ChallanNew.rpt";
                    ReportName = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    obj.ReportName = "Transport.rpt";
                    ReportName = "Transport.rpt";
                }               
                else if (PrintFlag == "Invoice")
                {
                    obj.ReportName = "Invoice.rpt";
                    ReportName = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    obj.ReportName = "InvoiceD.rpt";
                    ReportName = "InvoiceD.rpt";                  
                }

                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                // ExportFlag comes from the company INI section "SalesInvoiceList" and defaults to
                // "F".
                obj.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");

                // Only slot 0 of the ten-slot array is filled, with MacId; it is passed with a
                // parameter count of 3.
                string[] arr = new string[10];
                arr[0] = Program.oGlobal.MacId.ToString();
                    
                PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();
                // When the preview box is unchecked, the static helper prints the report straight
                // to the printer. When it is checked, MacId is set as the viewer's first item and
                // the viewer is shown.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, arr);
                }
                else
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();

                    obj.Show();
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
