/*
 * Saves, reloads, clears and prints a sales return on this form. Fill_ControlsWithData copies a
 * stored invoice into the controls and grids. btnSave_Click checks the inputs, builds ObjInvoice
 * through Set_DataObject and saves it in "New" or "Edit" mode, chosen by the form's SaveFlag
 * field. After a save it rebuilds both grids and may call Direct_Print_AfterSave. That method
 * copies the invoice into the report rows and prints or previews a Crystal report. The methods
 * share ObjInvoice, SaveFlag, blnGridChanged, itemType, ReportNameInvoice and Originaldup, and
 * each catch block except the last shows and logs a message naming the form and the method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using CrystalDecisions.Windows.Forms;
using ObbeNix;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNewVALRALIN : Form
    {
        /// <summary>
        /// Loads invoice Id into the header controls, then the item grid, then the charge rows. The
        /// total box is written last, so it shows the stored bill amount, not the sum the grid fill
        /// works out.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The customer picker is disabled before any value is loaded and stays disabled
                // when this method returns.
                alstCustomer.Enabled = false;
                // Replaces the shared ObjInvoice, which btnSave_Click later rebuilds through
                // Set_DataObject.
                ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // Goes through ToString and int.Parse, so a customer id outside the int range
                // throws and ends in the catch block below, leaving the remaining controls
                // unfilled.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // Picks the sales account by comparing each item's Value with the stored account
                // id. If nothing matches, cmbSales keeps its current text. With duplicate values,
                // the last match wins.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem SelItem = new AmisysItem();
                    SelItem = (AmisysItem)cmbSales.Items[i];
                    if (SelItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = SelItem.Text;
                    }
                }
                // Only the exact stored text "Cash" maps to "Cash Sale". Any other value, null
                // included, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                // The transport name goes into both the picker text and the plain text box. The
                // picker's SelId is not set.
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
     
                // Fillgv must run before FillSetChargesAndTotal so the charge rows see the loaded
                // items.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                // Set to true after loading, the same value Set_DataGridView leaves;
                // Clear_Controls and a finished save set it back to false.
                blnGridChanged = true;

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       /// <summary>
       /// Rebuilds DataGridView2 from the "selesReturnBillNew" layout and seeds its first four
       /// rows. Each row gets 0 in column 0, and rows 1 to 3 get the captions "Total On A/c.", "On
       /// A/c." and "Total" in column 4.
       /// </summary>
       public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // Turned off before the layout is applied, so only the rows the layout creates
                // exist.
                DataGridView2.AllowUserToAddRows = false;
                // The row and column writes below need at least four rows and five columns here.
                // Otherwise the indexer throws and the catch block reports it.
                Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                // Row 0 is shown while its cells are set and hidden again at the end, so only the
                // three caption rows stay visible.
                this.DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                this.DataGridView2.Rows[0].Visible = false;
                blnGridChanged = true;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form for a new entry. Combo lists are refilled, not just cleared, so each one
        /// holds a valid first choice afterwards.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // Cleared first, so the grid counts as unchanged even if a later step throws.
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
      
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                // Reloads the sales account and item group lists, which the generic clear above
                // may have emptied.
                fill_comboSales();
                Fill_ComboItemGrp();
                alstHaste.SelText = "";
                txtBaleNo.Text = "";
                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
             
                // The list is rebuilt in a fixed order, so index 0 makes "Credit Sale" the
                // default. Fill_ControlsWithData selects by text and depends on these two exact
                // strings.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
              
                // Same pattern for the stock location: "Shop" comes first and becomes the default.
                cmbGodwon.Items.Clear();
                cmbGodwon.Items.Add("Shop");
                cmbGodwon.Items.Add("Godown");
                cmbGodwon.Text = cmbGodwon.Items[0].ToString();
                }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Checks are made in order and the first failure returns with a message. The order is
        /// sales account, the three dates, customer, invoice number, then the built object's items
        /// and amount.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // An empty sales account text means no goods return account is chosen, so nothing
                // is saved.
                if (cmbSales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                long mRowAffected = 0;
                string mSaveFlag = "T";
                string strErrMsg = "";
                // A date is checked only when its picker is visible and enabled. strErrMsg is
                // reset before each check so that an old message is not carried over.
                if (dtpDate.Visible && dtpDate.Enabled)
                {
                    if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strErrMsg))
                    {
                        MessageBox.Show(strErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpDate.Focus();
                        return;
                    }
                }
                strErrMsg = "";
                if (dtpChallanDate.Visible && dtpChallanDate.Enabled)
                {
                    if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strErrMsg))
                    {
                        MessageBox.Show(strErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpChallanDate.Focus();
                        return;
                    }
                }
                strErrMsg = "";
                if (dtpLrDate.Visible && dtpLrDate.Enabled)
                {
                    if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strErrMsg))
                    {
                        MessageBox.Show(strErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }
                if (alstCustomer.SelId == 0)
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }

                
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on an empty or non-numeric invoice number, and the outer catch
                // then reports it.
                int InvNo = int.Parse(txtInvNo.Text.ToString());
               
                // Checks prefix, suffix and number together and passes GvId along with them,
                // before any save is tried.
                bool result=Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text.ToString(), txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (result == true)
                {

                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Copies the controls and grid into ObjInvoice. The item count and amount checks
                // below read that object, so they must come after this call.
                Set_DataObject();
               
                
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // Zero and negative totals are both refused.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }


                if (SaveFlag == "New")
                {
                  
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // A result of 9 is handled as "bill number already exists". Any other positive
                    // result counts as success, and zero or less as failure.
                    mRowAffected = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice,ObjreferenceMLst);
                    if (mRowAffected == 9)
                    {
                        // Example: if InvNo is 105, the prompt offers to change it to 106.
                        string message = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";
                        DialogResult dlg = MessageBox.Show(message, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        switch (dlg)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (InvNo + 1).ToString();
                                // Yes writes the next number and calls the handler again, which
                                // repeats every check and the save. The return stops this call
                                // from going on with the result of 9.
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    if (mRowAffected > 0)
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
                        mSaveFlag = "F";
                    }
                }

                else if (SaveFlag == "Edit")
                {
                    // The record id is kept in ItemId, and the update is limited by a where clause
                    // built from it. For example, an id of 42 gives "IM_Id=42".
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                  
                    mRowAffected = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice,ObjreferenceMLst);
                    // In edit mode a clash is only reported. The number is not increased.
                    if (mRowAffected == 9)
                    {
                        string message = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(message);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (mRowAffected > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        mSaveFlag = "F";
                    }
                }

                blnGridChanged = false;
                // After any successful save, both grids are emptied and rebuilt: AddColumns first,
                // then Set_DataGridView reseeds the totals rows.
                if (mRowAffected > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                    Set_DataGridView();
                   
                }
                // mSaveFlag takes the PrintFlag setting, which defaults to "Invoice", only when
                // the save did not fail, so the "F" set after a failed save skips the print prompt.
                if (mSaveFlag != "F")
                    mSaveFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnNew", "PrintFlag", "Invoice");
                if (mSaveFlag != "F")
                {
                    DialogResult dlg = MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dlg)
                    {
                        case DialogResult.Yes:
                            // The save result is passed as Id, and mSaveFlag now holds the
                            // PrintFlag setting, "Invoice" unless the company INI file sets
                            // something else.
                            Direct_Print_AfterSave(mRowAffected, mSaveFlag);                           
                            break;
                        case DialogResult.No:
                            break;
                    }
                }
                alstCustomer.Focus();
                // After a successful edit the form closes once the print question is answered.
                if (SaveFlag == "Edit" && mRowAffected > 0)
                    this.Close();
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
        /// Fills the report rows and then shows or prints a Crystal report. The local ObjInvoice
        /// and char SaveFlag hide the form's fields of the same names, so SaveFlag here always
        /// means this method's 'T' or 'Y' value.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
          
                // RecCount, IDelete and the local ObjInvoice are set here and not read again in
                // this method.
                int RecCount = this.dataGridView1.Rows.Count;
                string strMacId = "";
                string rptName = "";
                
                // Called before any new report rows are added, and so on each print.
                int IDelete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                char SaveFlag = 'T';

                // A value of "T" for the InvTypeOption setting makes the user pick copy types and
                // a report in a dialog. For any other value, itemType and ReportNameInvoice keep
                // whatever they held before.
                strMacId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strMacId.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew ObjfrmInvoiceMultiType = new frmInvoiceMultiTypeNew();
                        ObjfrmInvoiceMultiType.SectionName = "SalesReturnList";
                        ObjfrmInvoiceMultiType.ShowDialog();
                        itemType =ObjfrmInvoiceMultiType.item;
                        ReportNameInvoice = ObjfrmInvoiceMultiType.ReportNameInvoice;
                        // Choosing no copy type in the dialog stops here, before anything is
                        // inserted or printed.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
    
                    }
                }
                    else
                {
                    // For print flags other than "Invoice", only Originaldup is set, and the
                    // insert loop below is skipped.
                    Originaldup = "Original";
                }


               

               

                string converenssion = "";
                SaveFlag = 'Y';
                if (PrintFlag == "Invoice")
                {
                    // One set of report rows is inserted for each chosen copy type, with that
                    // type's text passed as Originaldup. PrintFlag is changed to "SalesReturnList"
                    // before each insert.
                    for (int k = 0; k < itemType.Length; k++)
                    {
                        PrintFlag = "SalesReturnList";
                        Originaldup = itemType[k].ToString();
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, converenssion, PrintFlag, SaveFlag);

                    }  
                }

                  ABM_6.Reports.Master.rptViewerCustomer ShowERP_Invoice = new ABM_6.Reports.Master.rptViewerCustomer();
                  // Only the first chosen report name is used. ".rpt" is added to form the file
                  // name under RptPath.
                  ShowERP_Invoice.ReportName = ReportNameInvoice[0].ToString()+ ".rpt";
                  rptName = ReportNameInvoice[0].ToString() + ".rpt";
                  ShowERP_Invoice.ReportPath = Program.oGlobal.RptPath;
                  ShowERP_Invoice.ParameterFieldCount = 3;
                  string[] strPara;
                  // The array has ten slots, but only slot 0 is filled with the machine id for the
                  // three report parameters.
                  strPara = new string[10];
                  strPara[0] = Program.oGlobal.MacId.ToString();
                    // With Print Preview unchecked, the report goes straight to the printer. With
                    // it checked, the viewer opens with the machine id as its first item.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(rptName, Program.oGlobal.RptPath, 3, strPara);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        ShowERP_Invoice.item[0] = Program.oGlobal.MacId.ToString();
                        ShowERP_Invoice.Show();
                    }

               
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Unpacks a comma-separated charge setting into row intRow of dataGridView1. The fields
        /// are operator, rate, item id, caption and formula. The formula is everything after the
        /// fourth comma, so it may itself contain commas.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strSetg = "";
                strSetg = strPerc;
                // Each step takes the text before the next comma, then keeps the rest by cutting
                // that part and its comma off. Example: "+,5,12,Freight,#" gives "+", and then
                // "5,12,Freight,#" is kept.
                string strOpr = strSetg.Substring(0, strSetg.IndexOf(','));
                strSetg = strSetg.Substring(strSetg.IndexOf(',') + 1, strSetg.Length - strOpr.Length - 1);

                string strRt = strSetg.Substring(0, strSetg.IndexOf(','));
                strSetg = strSetg.Substring(strSetg.IndexOf(',') + 1, strSetg.Length - strRt.Length - 1);
                double dblPerc = Convert.ToDouble(strRt);

                string strItemId = strSetg.Substring(0, strSetg.IndexOf(','));
                strSetg = strSetg.Substring(strSetg.IndexOf(',') + 1, strSetg.Length - strItemId.Length - 1);

                string strFormula;
                string strSetCaption = strSetg.Substring(0, strSetg.IndexOf(','));
                strSetg = strSetg.Substring(strSetg.IndexOf(',') + 1, strSetg.Length - strSetCaption.Length - 1);
                strFormula = strSetg;

                dataGridView1[(int)GridV.SetOpCode, intRow].Value = strOpr;
                dataGridView1[(int)GridV.AddRt, intRow].Value = dblPerc.ToString();
                dataGridView1[(int)GridV.SetFormula, intRow].Value = strItemId;
                dataGridView1[(int)GridV.ItemName, intRow].Value = strSetCaption;
                // "#" means there is no formula, so SetFormula holds just the item id. Otherwise
                // the formula text is appended, so item "12" and formula "*2" give "12*2".
                if (strFormula == "#")
                {
                    dataGridView1[(int)GridV.SetFormula, intRow].Value = strItemId;
                }
                else
                {
                    dataGridView1[(int)GridV.SetFormula, intRow].Value = strItemId + strFormula;
                }


            }
            catch (Exception err)
            {
            }
        }
  
    }
}
