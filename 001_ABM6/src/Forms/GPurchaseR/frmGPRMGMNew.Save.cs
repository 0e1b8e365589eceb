/*
 * Fills, saves and prints a purchase return using two grids: dataGridView1 for items and
 * DataGridView2 for charges. Items come from challans, where each item's group is looked up, or
 * from a stored invoice read by Id, which also fills the header controls and recalculates GST
 * totals. Saving runs the header checks, builds ObjInvoice through Set_DataObject and passes it
 * with ObjreferenceMLst to ObjPurchaseDL, then resets the form and grids after a positive result.
 * The SaveFlag field picks insert or update, and every method but Print_Invoice1 reports
 * exceptions with a message box and the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

using Weldano;
using ObbeNix;
using ClassLibrary1;
using ABM6_Item.Defination;
using ABM6_Item;
using ABM6_Challan.Defination;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using LorraTor;
using ABM6_reference;

namespace ABM_6.Forms.GPurchaseR
{
    //Old : DBSales_GChallan
    public partial class frmGPRMGMNew : Form
    {
        /// <summary>
        /// Loads the items of the transaction challans into the grid
        /// </summary>
        /// <param name="ObjlstChallanTran"></param>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            // Builds one grid row for each item detail across all challans, in list order. If any
            // lookup or conversion throws, the loop stops, the rows written so far stay in the
            // grid, and the catch shows and logs the error.
            try
            {
                int ItemId1,itemGpId;
                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int RowNo = 0;
                // The grid columns have to exist before any cell below is written by index.
                // AddColumns clears the grid, so it runs once, before the first insert.
                AddColumns();
                for (int i = 0; i < ObjlstChallanTran.Count; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        // Item rows start at index 1 because row 0 sits above the items. RowNo
                        // runs on across challans, so each challan's items follow the earlier ones.
                        RowNo++;
                        dataGridView1.Rows.Insert(RowNo, 1);
                        // Column 0 gets the running row number as a serial, so two challans with 3
                        // and 2 items give serials 1 to 5.
                        this.dataGridView1[0, RowNo].Value = RowNo;
                        // The id is turned into text and back into an int, so a null id throws
                        // NullReferenceException and a non-numeric one throws FormatException,
                        // both ending in the catch.
                        ItemId1 = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());

                        // The item and its group are read on every row, even when items repeat, so
                        // a list of n items costs 2n reads.
                        ObjItem = Program.ObjItemDL.ReadItem(ItemId1);
                        itemGpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem(itemGpId);

                        // Column 1 is always "1". Column 2 gets the group number read above rather
                        // than a value from the challan, and column 3 gets that group's name.
                        this.dataGridView1[1, RowNo].Value = "1";  //IT_ItId 
                        this.dataGridView1[2, RowNo].Value = itemGpId; //IT_VALRALINNo               
                        this.dataGridView1[3, RowNo].Value = ObjItemGroup.Name__IM_ItemName; //Item group          
                        this.dataGridView1[4, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString(); //IT_ItemId 
                        this.dataGridView1[5, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString(); // IT_Item (Name)  

                        // Every row loaded here is flagged "I" in column 10.
                        this.dataGridView1[10, RowNo].Value = "I";  //Flag1

                        this.dataGridView1[6, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1; //IT_Desc1                     
                        this.dataGridView1[7, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2; // IT_Desc2
                        // Stock and invoice quantity, pieces and metres go in as double values,
                        // while rate and subtotal in columns 34 and 35 go in as strings.
                        this.dataGridView1[32, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString()); //StockQty
                        this.dataGridView1[33, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString()); //InvQty

                        this.dataGridView1[28, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString()); //Pcs
                        this.dataGridView1[29, RowNo].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString()); //Mtrs
                        this.dataGridView1[34, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString(); //Rate 
                        this.dataGridView1[35, RowNo].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString(); //SubTotal
                    }
                }

            }
            catch (Exception ex)
            {
                // The message joins the form name, method name, exception message and source. It
                // is shown and then written to the exception log, and the method returns normally,
                // so the caller cannot tell that loading failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        /// <summary>
        /// Fill Controls With Invoice Data Fetched through Id pass to This Function
        /// </summary>
        /// <param name="Id"></param>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // Reads the stored invoice into ObjInvoice, which the rest of the form works on.
                // The header controls are then filled field by field before the grid is built.
                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // EditDirectFlag becomes "T" only when the invoice has a non-empty challan id
                // list; otherwise it keeps the value it already had.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    EditDirectFlag = "T";
                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // Only the exact value "Cash" selects "Cash Purchase"; any other stored value,
                // including null, shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // strChallanId keeps the raw challan id list of the loaded invoice.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtPurchaseInvNo.Text=ObjInvoice.CustRefNo__IM_CustRefNo;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                alstAgent.SelId = ObjInvoice.AgentId__IM_AgentId;
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                // Reverse charge is stored as "T" for yes; any other value leaves the box
                // unchecked.
                if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                { chkReverseCharge.Checked = true; }
                else { chkReverseCharge.Checked = false; }
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtNetPer.Text = ObjInvoice.CommPer__IM_CommPer.ToString();
                //----[Fill grid ]-----
                Fillgv(Id, ObjInvoice);
                // blnGridChanged is held false while the charges and GST figures are recomputed
                // from the loaded rows, and is set back to true afterwards. The GST calculation
                // reads the registration type and reverse charge set above, so those controls must
                // be filled before this call.
                blnGridChanged = false;
                FillSetChargesAndTotal();
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1,cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;
                // The grand total is read from column 55 of the last grid row after the GST pass
                // has run. If the grid has no rows, the index is -1, the exception is caught below
                // and txtTotal stays unchanged.
                txtTotal.Text = dataGridView1[55,dataGridView1.Rows.Count - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        /// <summary>
        ///To create empty charges Grid
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                // The charges grid is rebuilt from scratch: rows and columns are cleared,
                // user-added rows are turned off, and the layout named "selesReturnBillNew"
                // supplies the columns and rows. The writes below assume that layout gives at
                // least four rows; fewer rows raise an index exception, which is caught.
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                // Row 0 gets id 0 and an empty flag and is then hidden. Rows 1 to 3 get id 0 and
                // fixed account labels in column 4.
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0; //Id
                DataGridView2[1, 0].Value = "";//Flag 

                DataGridView2[0, 1].Value = 0; //Id
                DataGridView2[4, 1].Value = "Total On A/c."; //A/C Name

                DataGridView2[0, 2].Value = 0; //Id
                DataGridView2[4, 2].Value = "On A/c."; //A/C Name

                DataGridView2[0, 3].Value = 0; //Id
                DataGridView2[4, 3].Value = "Total"; //A/C Name

                DataGridView2.Rows[0].Visible = false;
                // After a successful save, this true value replaces the false that btnSave_Click
                // sets just before calling this method.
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
        /// Clear Controls
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // Clears every control through the theme helper first and then sets the form's
                // defaults, so the values below override the cleared state. ObjInvoice is replaced
                // with an empty Purchase, which drops any loaded invoice.
                AmiTheme.ClearFormControls((Form)this);
                //Clear Objects And Lists
                ObjInvoice = new Purchase();

                // New entries default to the "PR" suffix.
                txtSuffix.Text = "PR";
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtRemarks.Text = "";
                
                txtTransport.Text = "";
                txtNoOfBales.Text = ""; 
                Fill_CmbTaxType1();
                txtNoOfBales.Text = "";
                // Each combo is emptied before its items are added, so repeated calls do not
                // duplicate entries. The first item added becomes the default, for example "Credit
                // Purchase" here and "Shop" for the godown.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                txtPurchaseInvNo.Text = "";
                // The bale count ends as "1", after the earlier blank assignments.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                cmbGodwon.Items.Clear();
                cmbGodwon.Items.Add("Shop");
                cmbGodwon.Items.Add("Godown");
                cmbGodwon.Text = cmbGodwon.Items[0].ToString();

                // Registration type defaults to "Registered"; this text is what the GST grid
                // calculation receives.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        ///  Save the purchase return in Database.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Logs the start together with the current SaveFlag, so the log shows whether an
                // insert or an update was attempted.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long Result = 0;

                #region Validations

                // The checks run in a fixed order and stop at the first failure, focusing the
                // control at fault: supplier, the three dates, invoice number clash, purchase
                // invoice number, supplier invoice clash, then item count.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                string StrMSG = "";
                // Each date is checked only when its picker is both visible and enabled. StrMSG is
                // reset before each check, so the message comes from that check alone.
                if (dtpDate.Visible && dtpDate.Enabled == true)
                {
                    if (MyString.Validate_Date_License(dtpDate.Value, ref StrMSG) == false)
                    {
                        MessageBox.Show(StrMSG, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpDate.Focus();
                        return;
                    }
                }

                StrMSG = "";
                if (dtpOrderDate.Visible && dtpOrderDate.Enabled == true)
                {
                    if (MyString.Validate_Date_License(dtpOrderDate.Value, ref StrMSG) == false)
                    {
                        MessageBox.Show(StrMSG, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpOrderDate.Focus();
                        return;
                    }
                }

                StrMSG = "";
                if (dtpLrDate.Visible && dtpLrDate.Enabled == true)
                {
                    if (MyString.Validate_Date_License(dtpLrDate.Value, ref StrMSG) == false)
                    {
                        MessageBox.Show(StrMSG, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }

                #endregion

                List<ABM6_Invoice.Defination.Invoice> ObjlstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                // int.Parse throws on an empty or non-numeric invoice number; the catch handles it
                // and the save stops. InvNo is kept for the increment prompt below.
                int InvNo = int.Parse(txtInvNo.Text.ToString());
                // The number clash is checked on prefix, suffix and number together, with GvId
                // also passed.
                bool ISDuplicate = ObjPurchaseDL.IsDuplicate_InvoiceNo(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), GvId);
                if (ISDuplicate == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }


                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // A null selected tax type throws here and ends in the catch.
                long TaxTypeID=long.Parse (cmbtaxtype.SelectedValue.ToString());


                // This second duplicate check is keyed on supplier id, supplier invoice number,
                // prefix, GvId and tax type.
                ISDuplicate = ObjPurchaseDL.IsDuplicate_Record(alstcustomerNew.SelId, txtPurchaseInvNo.Text, txtPrefix.Text.ToString(), GvId, TaxTypeID);
                if (ISDuplicate == true)
                {
                    MessageBox.Show("Purchase Inv No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // Set_DataObject copies the form into ObjInvoice before the item check, so the
                // count tested below belongs to the built object.
                Set_DataObject();
                
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A SaveFlag other than "New" or "Edit" saves nothing, leaves Result at 0 and
                // shows no message.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition goes with the "New" flag; the same save call serves
                    // both modes.
                    ObjInvoice.WhereCondition = "";
                    Result = ObjPurchaseDL.Save_PurchaseReturn_VALRALIN(ObjInvoice, ObjreferenceMLst);
                    // A result of 9 means the bill number already exists. It is tested before the
                    // general success check because 9 is also positive and would otherwise count
                    // as saved.
                    if (Result == 9)
                    {
                        string StrBillno = "Bill No " + InvNo.ToString().ToString() + "   Already Exists " + Environment.NewLine;
                        StrBillno = StrBillno + " Do you want to incerement bill no from " + InvNo + " to " + (InvNo + 1).ToString() + " ???";


                        // On Yes the number goes up by one and the whole handler runs again,
                        // repeating every validation. Changing txtInvNo also fires
                        // txtInvNo_TextChanged, which refreshes the invoice and challan numbers.
                        // For example, InvNo 15 becomes 16, and if 16 also returns 9 the prompt
                        // offers 17.
                        switch (MessageBox.Show(StrBillno, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No: txtInvNo.Focus(); return;
                            case DialogResult.Yes:
                                {
                                    txtInvNo.Text = (InvNo + 1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                                }
                        }

                    }
                    if (Result > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // After a new record is saved, the controls are reset but the form stays
                        // open for the next entry.
                        Clear_Controls();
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

                    // ItemId keeps the id of the invoice being updated, and WhereCondition limits
                    // the update to that IM_Id.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Result = ObjPurchaseDL.Save_PurchaseReturn_VALRALIN(ObjInvoice, ObjreferenceMLst);
                    // In edit mode a result of 9 only shows the message; no new number is offered.
                    if (Result == 9)
                    {
                        string StrBillno = "Bill No " + InvNo.ToString().ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(StrBillno);
                        txtInvNo.Focus(); return; 
                    }
                    // An update counts as successful for any positive result. A result of 0 falls
                    // through to the "not updated" message.
                    if (Result > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // After a successful update the controls are cleared and the form closes.
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // With DirectFlag "T" the form closes after either branch, whatever the result.
                // Close does not end this method, so the lines below still run.
                if (DirectFlag == "T")
                {
                    this.Close();
                }

                //----[ Clear Controls Once Data is saved]----
                blnGridChanged = false;
                // The flag lowered above stays false only when the save did not succeed. On
                // success both grids are rebuilt empty, and Set_DataGridView sets the flag back to
                // true.
                if (Result > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                    Set_DataGridView();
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
        ///Print Invoice
        /// </summary>
        /// <param name="StrRefIds"></param>
        public void Print_Invoice1(string StrRefIds)
        {
            int maxRows = dataGridView1.Rows.Count - 1;
            string Option = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            // Opens the invoice type dialog modally and takes the chosen items, a second id list
            // and the report names from it; an empty item list ends printing. This method has no
            // catch, so exceptions from the dialog results or the report viewer reach the caller.
            Forms.Invoice.frmInvoiceMultiTypeNew frm = new Forms.Invoice.frmInvoiceMultiTypeNew();
            frm.SectionName = "DBSalesGInvoiceList";
            frm.InvoiceFlag = "OLD";
            frm.ShowDialog();
            string[] A1List = frm.item;
            string[] Options;
            string StrRefIds1 = frm.Ids;
            Options = frm.ReportNameInvoice;
            string HeaderVisible = "N";
            if (A1List.Length == 0)
            { return; }
            int len = A1List.Length;

            // Check Header Visiblity
            if (chkWithAddress.Checked == true)
            { HeaderVisible = "Y"; }
            else
            { HeaderVisible = "N"; }


            // The first report is always Options[0], and ReportName switches to Options[1] when a
            // second name is given. For example, {"A"} shows A.rpt, {"A","B"} shows A.rpt then
            // B.rpt, and {"A","A"} shows A.rpt once. An empty Options array throws at Options[0].
            ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();
            viewer.ReportName = Options[0].ToString() + ".rpt";
            

            string ReportName = Options[0].ToString() + ".rpt";
            if (Options.Length > 1)
            {
                ReportName = Options[1].ToString() + ".rpt";
            }

            if (ReportName == viewer.ReportName)
            {

                viewer.ReportPath = Program.oGlobal.RptPath;


                // Unchecking print preview sets DirectPrint to "T" on the viewer.
                if (chkPrintPreview.Checked == false)
                    viewer.DirectPrint = "T";

                // DMFactor comes from the MaxCounter1 key of the company INI, or "20" when the key
                // is absent.
                string strMaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> paraList = new List<AmisysItem>();
                // HeaderVisible is "Y" only when chkWithAddress is checked. strIds1 is the
                // method's argument and strIds2 is the id list from the dialog, while State and
                // StateCode are fixed literals.
                paraList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible));
                paraList.Add(new AmisysItem("strIds1", 0, StrRefIds));
                paraList.Add(new AmisysItem("strIds2", 0, StrRefIds1));

                paraList.Add(new AmisysItem("DMFactor", 0, strMaxCounter1));
                paraList.Add(new AmisysItem("FooterName", 0, Program.CmpName));

                paraList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo));
                paraList.Add(new AmisysItem("State", 0, "Gujarat"));
                paraList.Add(new AmisysItem("StateCode", 0, "24"));
                paraList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString())); 

            
                viewer.ParameterList = paraList;
                // Show is non-modal, so this method returns while the report is still open.
                viewer.Show();

            }
            else
            {
                // This branch builds the same parameter list twice, once for each report, and uses
                // a fresh viewer for Options[1].
                viewer.ReportPath = Program.oGlobal.RptPath;


                if (chkPrintPreview.Checked == false)
                    viewer.DirectPrint = "T";

                string strMaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> paraList = new List<AmisysItem>();
                paraList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible));
                paraList.Add(new AmisysItem("strIds1", 0, StrRefIds));
                paraList.Add(new AmisysItem("strIds2", 0, StrRefIds1));

                paraList.Add(new AmisysItem("DMFactor", 0, strMaxCounter1));
                paraList.Add(new AmisysItem("FooterName", 0, Program.CmpName));

                paraList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo));
                paraList.Add(new AmisysItem("State", 0, "Gujarat"));
                paraList.Add(new AmisysItem("StateCode", 0, "24"));
                paraList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString())); 

                viewer.ParameterList = paraList;
                viewer.Show();

                viewer = new ABM_6.Reports.Master.rptViewer();
                viewer.ReportName = Options[1].ToString() + ".rpt";
                viewer.ReportPath = Program.oGlobal.RptPath;


                if (chkPrintPreview.Checked == false)
                    viewer.DirectPrint = "T";

                strMaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                paraList = new List<AmisysItem>();
                paraList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible));
                paraList.Add(new AmisysItem("strIds1", 0, StrRefIds));
                paraList.Add(new AmisysItem("strIds2", 0, StrRefIds1));

                paraList.Add(new AmisysItem("DMFactor", 0, strMaxCounter1));
                paraList.Add(new AmisysItem("FooterName", 0, Program.CmpName));

                paraList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo));
                paraList.Add(new AmisysItem("State", 0, "Gujarat"));
                paraList.Add(new AmisysItem("StateCode", 0, "24"));
                paraList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString())); 

                viewer.ParameterList = paraList;
                viewer.Show();
            }

        }

         /// <summary>
        /// Cancel / Close the Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation appears unless the CloseWindowProbing key holds something other
                // than "T"; a missing key counts as "T". Answering No keeps the form open.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult msgResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msgResult == DialogResult.No) { return; }
                }
                // Both branches close the form, so SaveFlag does not change the outcome.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
                else
                {
                    this.Close();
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
        /// Updates the invoice number and challan number from the entered number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty box gives the number 0. Text that is not a whole number makes
                // Convert.ToInt32 throw, and the catch shows the error on that keystroke.
                int InvoiceType = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvoiceType = Convert.ToInt32(txtInvNo.Text);
                }
                // The displayed invoice number comes from ObjPurchaseDL for the typed number, and
                // the challan number repeats it; typing "15" sets txtChallanNo to "15".
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvoiceType);
                txtChallanNo.Text = InvoiceType.ToString();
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
