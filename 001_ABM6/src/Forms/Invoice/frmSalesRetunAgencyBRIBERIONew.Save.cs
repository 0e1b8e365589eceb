/*
 * Drives a sales-return agency invoice form. It fills the agent, unit and item-group pick lists,
 * keeps the displayed invoice number in step with the number box, and restricts numeric key input.
 * It validates the header, builds ObjInvoice through Set_DataObject and saves it with
 * Save_Agency_Return, then optionally prints. It also loads a stored invoice back into the
 * controls for editing. The methods share ObjInvoice, SaveFlag, EditId, blnGridChanged and
 * LogMessage. Every method catches its own exceptions, then shows and logs a message naming the
 * form and the method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_reference;
using ABM_6.Reports.Master;
using ClassLibrary1;
using ABM6_Item;
using System.Linq;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyBRIBERIONew : Form
    {

        #region ~ Functions ~

        /// <summary>
        /// Places the agent pick list at a fixed offset from the gbWork group box. It loads the
        /// list with the accounts whose group number is Program.oGlobal.GrpAgent.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 150;
                alstAgent.Y_Axis = gbWork.Location.Y + 80;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds cmbUnit from every unit master row. Each entry shows the unit name and carries
        /// the unit id as its value.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> ObjList1 = new List<UnitMaster>();
                ObjList1 = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (ObjList1.Count > 0)
                {
                    for (int i = 0; i < ObjList1.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(ObjList1[i].Unit__UM_Unit.ToString(), ObjList1[i].UnitID__UM_Id));
                    }
                    // Selects the second unit by default. This needs at least two units; with only
                    // one, Items[1] is out of range and the catch block reports it.
                    cmbUnit.Text = cmbUnit.Items[1].ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds cmbGroup from the item groups returned for the "G" query and preselects the
        /// group whose id equals Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ObjList1 = new List<ItemGroup>();
                ObjList1 = Program.ObjItemDL.comboItemGrp("G", "");
                cmbGroup.Items.Clear();
                if (ObjList1.Count > 0)
                {
                    for (int i = 0; i < ObjList1.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(ObjList1[i].Name__IM_ItemName.ToString(), ObjList1[i].Id__IM_ItemId));
                        if (ObjList1[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Index i matches the position of the entry just added, because the
                            // combo was cleared before the loop.
                            cmbGroup.Text = cmbGroup.Items[i].ToString();
                        }
                    }
                    // A configured group of 0 means there is no default, so the first group is
                    // shown.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the item pick list and scopes it to the company and to the group chosen in
        /// cmbGroup. SearchFlag comes from the company INI, section Common, key ItemFilter, and
        /// defaults to "false".
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 165;
                alstItem.Y_Axis = gbWork.Location.Y + 270;
                alstItem.objCmp = Program.MyCmp2;
                // Needs a selection in cmbGroup. With none, SelectedItem is null, reading Value
                // throws, and the catch block reports it.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion




        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds txtInvoiceNo from the number box on every edit. An empty box is sent as 0. For
        /// example, "12" with prefix "A" becomes GetInvoiceNumber(12) + " - A". Non-numeric text
        /// makes Convert throw, and the error is shown.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int ar = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    ar = Convert.ToInt32(txtInvNo.Text);
                }
                string mystring = Program.ObjInvoiceDL.GetInvoiceNumber(ar);
                if (txtprifix.Text != "")
                {
                    mystring = mystring + " - " + txtprifix.Text;
                }
                txtInvoiceNo.Text = mystring;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only digits (codes 48 to 57), backspace (8) and a single decimal point. For
        /// example, with "12" in the box '.' is accepted; with "12.5" a second '.' is rejected by
        /// setting Handled.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.') == true)
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            }
        /// <summary>
        /// Saves the form. The steps are header checks, then Set_DataObject, then item and amount
        /// checks, then the save along the path chosen by SaveFlag, and finally a form reset and an
        /// optional print.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                long ReturnVal = 0;

                #region ---- Validation  for Header -----

                string errmsg123 = "";
                // Each date must pass Validate_Date_License. errmsg123 is reset before each call
                // so the message shown belongs to the date that failed.
                if (MyString.Validate_Date_License(dtpEntryDate.Value, ref errmsg123) != true)
                {
                    MessageBox.Show(errmsg123, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpEntryDate.Focus();
                    return;
                }
                errmsg123 = "";
                if (MyString.Validate_Date_License(dtpOrderDate.Value, ref errmsg123) != true)
                {
                    MessageBox.Show(errmsg123, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }
                errmsg123 = "";
                if (MyString.Validate_Date_License(dtpInvoiceDate.Value, ref errmsg123) != true)
                {
                    MessageBox.Show(errmsg123, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpInvoiceDate.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> MyList = new List<ABM6_Invoice.Defination.Invoice>();
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }
                if (alstCustomer1.SelText == "")
                {
                    MessageBox.Show("Please Select Customer1", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }
                if (alstSupplierParty.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplierParty.Focus();
                    return;
                }
                if (alstSupplier1.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier1", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplier1.Focus();
                    return;
                }
                if (alstAgent.SelText == "")
                {
                    MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstAgent.Focus();
                    return;
                }
                if (txtCustRefNo.Text == "")
                {
                    MessageBox.Show("Please Enter Invoice No.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCustRefNo.Focus();
                    return;
                }

                long CustId = alstCustomer1.SelId;
                long suppId = alstSupplier1.SelId;
                string CustRefNo = txtCustRefNo.Text.ToString();
                // int.Parse throws on an empty or non-numeric invoice number. The error goes to
                // the catch block at the end, not to a validation message. ObjInvNo is used later
                // to build the retry prompt.
                int ObjInvNo = int.Parse(txtInvNo.Text.ToString());

                // Duplicate check on prefix plus number, passing EditId. Validate_Entry repeats
                // the same check; here it stops the save and moves focus to the prefix box.
                bool bFlag = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text, int.Parse(txtInvNo.Text.ToString()), EditId);
                if (bFlag)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    return;
                }

                // Transport and L.R. No. are required only when the station text is exactly "Out
                // Station".
                if (cmbStation.Text == "Out Station")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("Please Enter Transport", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtTransport.Focus();
                        return;
                    }
                    if (txtLrNo.Text == "")
                    {
                        MessageBox.Show("Please Enter L.R. No.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtLrNo.Focus();
                        return;
                    }
                }

                #endregion
                
                
                // Copies the controls and grid into ObjInvoice. The item-count and bill-amount
                // checks below read ObjInvoice, so they must come after this call.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    cmbGroup.Focus();
                    return;
                }

                // Rejects a zero or negative bill total taken from the filled object.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("Can Not Save Zero Amount Bill");
                    return;
                }

                // SaveFlag selects the path. A value other than "New" or "Edit" skips both
                // branches and goes straight to the reset and print steps with ReturnVal still 0.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    // The result is tested for 9 first, which this code reports as an existing
                    // bill number. Any other positive value counts as success and is later passed
                    // to the print step as the invoice id.
                    ReturnVal = Program.ObjInvoiceDL.Save_Agency_Return(ObjInvoice, ObjreferenceMLst);
                    if (ReturnVal == 9)
                    {
                        string str = "Bill No " + ObjInvNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + ObjInvNo.ToString() + " to " + (ObjInvNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(str, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                // On Yes the number goes up by one and the whole handler runs
                                // again, repeating every validation. For example, 15 existing
                                // retries as 16; if 16 also exists, the prompt appears again.
                                // Setting txtInvNo also fires its TextChanged, which refreshes
                                // txtInvoiceNo.
                                txtInvNo.Text = (ObjInvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;

                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                        }
                    }
                    else if (ReturnVal > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                    alstCustParty.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    // Edit path. EditId is taken from the loaded invoice, and WhereCondition is
                    // built from its id; for id 42 it reads "IM_Id=42".
                    EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    ReturnVal = Program.ObjInvoiceDL.Save_Agency_Return(ObjInvoice, ObjreferenceMLst);
                    // In edit mode an existing bill number is only reported. There is no increment
                    // offer as in the New path.
                    if (ReturnVal == 9)
                    {
                        string str = "Bill No " + ObjInvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(str);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (ReturnVal > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Close does not leave the handler, so the reset and print prompt below
                        // still run after a successful update.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                  
                }

                // blnGridChanged is cleared before the grid is emptied, so the cell changes caused
                // by clearing rows do not start a recalculation in
                // dataGridView1_CurrentCellChanged.
                blnGridChanged = false;
                Clear();
                ObjInvNo = 0;
                // Fetches the next number for type "SR" so the cleared form is ready for another
                // entry.
                ObjInvNo = Program.ObjInvoiceDL.GetInvNoTypeWise("SR");
                txtInvNo.Text = ObjInvNo.ToString();
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                AddColumns();
                string PrintFlag = "T";
                // The initial "T" is always overwritten. The INI value under
                // InvoiceAgencyNew/PrintFlag defaults to "F", and any other value brings up the
                // print prompt.
                PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintFlag", "F");
                if (PrintFlag != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print Invoice", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // ReturnVal from the save is passed as the invoice id to print.
                            Direct_Print_AfterSave(ReturnVal, PrintFlag);
                            break;
                        case DialogResult.No:
                            break;
                    }
                }
                alstCustParty.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Prints the saved invoice. It first clears the report table with Delete_rpt_invoice(0),
        /// then copies invoice Id into it with destination 'T', and finally prints or previews
        /// InvoiceD.Rpt from the configured report path.
        /// </summary>
        public void Direct_Print_AfterSave(long Id,string PrintFlag)
        {
            try
            {
               int a = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                char PrintDestination; PrintDestination = 'T';
                Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_GRinvoiceAgency_BRIBERIO(Id, PrintDestination);
                string strReportPath = "";
                 strReportPath = "InvoiceD.Rpt";
               
                rptViewerCustomer ObjViewer = new rptViewerCustomer();
                ObjViewer.ReportName = strReportPath.ToString();
                ObjViewer.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only the first slot of item is filled,
                // with the machine id.
                ObjViewer.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // When preview is unchecked the report goes straight to the printer. When it is
                // checked the viewer opens without blocking and receives the same machine id.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportPath, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    ObjViewer.item[0] = Program.oGlobal.MacId.ToString();
                    ObjViewer.Show();
                }
            
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region ~ Validation ~

        /// <summary>
        /// Repeats only the duplicate prefix-and-number check from the save. It returns false on a
        /// duplicate or on any exception, such as a non-numeric invoice number.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                long CustId = alstCustomer1.SelId;
                long suppId = alstSupplier1.SelId;
                string CustRefNo = txtCustRefNo.Text.ToString();
                bool isvalid = true;
               bool bFlag = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text, int.Parse(txtInvNo.Text.ToString()), EditId);
                if (bFlag)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    isvalid = false;
                }
                return isvalid;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Recalculates only when blnGridChanged is set, so grid resets done with the flag cleared
        /// are skipped.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                    int acnt = dataGridView1.Rows.Count;
                    // Column 35 of the last row holds the bill total after the BRIBERIO grid
                    // calculation. An empty grid gives index -1 here, which throws and is caught
                    // below.
                    txtTotal.Text = dataGridView1[35, acnt - 1].Value.ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Loads invoice Id with type "IC" into ObjInvoice and copies its fields into the controls.
        /// The customer party and supplier party are copied only when their names are non-null. Any
        /// other null field makes ToString throw, which stops the remaining fills, and the catch
        /// block reports it.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_AgencyNew(Id, "IC");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                if (ObjInvoice.PartyNameCustomer != null)
                {
                    // The id goes through a string into Convert.ToInt32, so an id beyond the int
                    // range throws.
                    alstCustParty.SelId = Convert.ToInt32(ObjInvoice.PartyId__IM_CPartyId.ToString());
                    alstCustParty.SelText =  ObjInvoice.PartyNameCustomer.ToString(); 
                }
                
                txtprifix.Text=ObjInvoice.Prefix__IM_Prefix;
               
                alstCustomer1.SelText = ObjInvoice.CustName.ToString();
                alstCustomer1.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                if (ObjInvoice.PartyNameSupplier != null)
                {
                    alstSupplierParty.SelText = ObjInvoice.PartyNameSupplier.ToString();
                    alstSupplierParty.SelId = Convert.ToInt32(ObjInvoice.SuppPartyId__IM_SPartyId.ToString());
                }
                
                alstSupplier1.SelText = ObjInvoice.SuppName.ToString();
                alstSupplier1.SelId = Convert.ToInt32(ObjInvoice.SuppId__IM_SuppId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstAgent.SelId = Convert.ToInt32(ObjInvoice.AgentId__IM_AgentId.ToString());
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                dtpEntryDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());

                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                dtpOrderDate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                dtpLrDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                
                // The station combo is restored from the Remarks2 field, so the "Out Station"
                // check at save time uses this stored text.
                cmbStation.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                cmbTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                // Selects all the transport text in the combo after it is set.
                cmbTransport.Select(0, cmbTransport.Text.Length);
                
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtfrom.Text = ObjInvoice.From__IM_From.ToString();
               
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();
               
                
                txtCommPer.Text = ObjInvoice.CommPer__IM_CommPer.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                
                // Grid rows are filled first and charges and totals second. Then txtTotal is
                // overwritten with the stored bill amount, so the total shown is the saved one
                // rather than a recalculated one.
                Fillgv(Id);
                FillSetChargesAndTotal();
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }     
    }
}
