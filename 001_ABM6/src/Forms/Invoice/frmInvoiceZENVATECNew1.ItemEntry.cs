/*
 * Handles the item entry and saving for a sales invoice form. SetAddItemNew validates the entry
 * boxes and writes one item into fixed column indexes of dataGridView1, using GetMaxNo_srno for
 * the next serial number and Clear_GridTextBoxes to reset the boxes afterwards.
 * Fill_ControlsWithData loads a stored invoice into the header controls for editing. btnSave_Click
 * validates the header, builds the invoice object through Set_DataObject, saves it as new or
 * edited according to SaveFlag, rebuilds the grid with AddColumns and may offer printing. The
 * shared fields Flag and IntRow decide whether an added item is inserted or overwrites a row, and
 * every method catches exceptions, shows them and logs them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Net.NetworkInformation;
using ClassLibrary1;
using System.Drawing.Drawing2D;
using System.Resources;


using ABM6_Utilites;
using ABM6_Item;
using Weldano;
using ObbeNix;
using LorraTor;
using ABM6_Account;
using ABM6_Voucher;
using IxveRix;
using ABM6_Quote;
using ABM6_Challan;
using ABM6_Invoice;
using ABM6_Reference;
using ABM6_Complaint;
using ABM6_Attendence;
using System.Linq;
using SyncModels;
using Microsoft.Win32;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew1 : Form
    {
        /// <summary>
        /// Sets the agent lookup's popup position and size relative to gbWork, plus the company
        /// object, the agent group number from Program.oGlobal.GrpAgent and a section name; it only
        /// assigns properties and does not itself show anything.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                // The popup is placed 580 pixels right of and 130 pixels below the top-left corner
                // of gbWork, so it moves with that group box: gbWork at (10, 20) gives (590, 150).
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception Ex)
            {
                // The error message combines the form name, the running method's name read through
                // reflection, the exception text and its source; it is shown to the user and
                // written to the exception log, and the method then ends.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads cmbGroup from ComboItemGroup with a leading "--ALL--" entry of value 0, and
        /// selects the entry whose id matches Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> list = new List<ABM6_Item.ItemGroup>();
                list = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                // "--ALL--" sits at index 0, so every group from the list lands one position later
                // in the combo.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                // With an empty list only "--ALL--" is added and the combo text is not set here.
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(list[i].Name__IM_ItemName.ToString(), list[i].Id__IM_ItemId));
                        if (list[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Uses i + 1 because of the leading "--ALL--" entry: the third group
                            // in the list (i = 2) is at combo index 3.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A stored group of 0 means no particular group, so "--ALL--" is selected.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds dataGridView1 from the saved "SalesInvoiceNew" layout and appends the Ochk
        /// column, with blnGridChanged false during the rebuild; btnSave_Click calls it after a
        /// successful save to empty the grid.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With AllowUserToAddRows off the grid has no blank new-row at the end, so
                // Rows.Count - 1 is the last real row, as SetAddItemNew relies on.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);

                // Columns.Add appends, so index 36 names Ochk only when the layout has supplied
                // columns 0 to 35; the column is narrowed to 20 pixels and hidden.
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.Columns[36].Width = 20;

                dataGridView1.Columns[36].Visible = false;
                blnGridChanged = true;
                // Row 0 stays in the grid but is hidden; SetAddItemNew starts its insert position
                // at 1, past this row.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the entry boxes and writes one item into the grid: when Flag is "N" a new row
        /// is inserted after the existing item rows, otherwise the row at IntRow is overwritten.
        /// Columns are addressed by fixed index (4 item id, 6 serial number, 10 row type, 28
        /// quantity, 34 rate, 35 amount and so on), so they must match the layout loaded by
        /// AddColumns. Afterwards Flag returns to "N" and the boxes are cleared.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {

                // SelId 0 means no item is chosen in the item lookup, and nothing is written.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if ((txtPcs.Text.ToString() == ""))
                {
                    txtPcs.Text = "0";
                }

                if ((txtRate.Text.ToString() == ""))
                {
                    txtRate.Text = "0";
                }

                if ((txtMtrs.Text.ToString() == ""))
                {
                    txtMtrs.Text = "0";
                }

                // The zero check follows the unit: in MTRS mode only metres are checked, in any
                // other mode only pieces, and a Yes answer lets the zero through.
                if ((cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS"))
                {
                    if (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult result12 = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result12 == System.Windows.Forms.DialogResult.No)
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult result12 = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result12 == System.Windows.Forms.DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                // Rate is checked in both modes; answering No leaves the boxes as typed and puts
                // focus on the rate box.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result12 = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result12 == System.Windows.Forms.DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int intsrno = 0;
                int i = 1;
                int rowcount = dataGridView1.Rows.Count;
                // Insert position: start at 1, past row 0, and add one for each row whose column
                // 10 is "I". With two item rows, i becomes 3 and the new row goes in at index 3,
                // after them. This assumes the item rows are contiguous after row 0.
                if (Flag == "N")
                {
                    for (int j = 0; j <= dataGridView1.Rows.Count - 1; j++)
                    {
                        if (dataGridView1[10, j].Value.ToString() == "I")
                        {
                            i = i + 1;
                        }
                    }

                    dataGridView1.Rows.Insert(i, 1);

                }
                else
                {
                    // In edit mode IntRow is the row being replaced; Clear_GridTextBoxes resets it
                    // to -1 after each add.
                    i = IntRow;
                }

                dataGridView1[0, i].Value = i;
                dataGridView1[1, i].Value = 0; //ID
                dataGridView1[2, i].Value = alstItem.SelGroupId.ToString(); //GrpID
                dataGridView1[3, i].Value = alstItem.SelGroup.ToString();//GrpName
                dataGridView1[4, i].Value = alstItem.SelId; //ItemID
                dataGridView1[5, i].Value = alstItem.SelText; //ItemName


                // When editing, a new serial number and zeroed columns 26 and 27 are assigned only
                // if the item differs from OldItemId; keeping the same item keeps the row's
                // existing serial number and columns 26, 27 and 30.
                if (Flag == "E")
                {
                    if (OldItemId != alstItem.SelId)
                    {
                        intsrno = GetMaxNo_srno();
                        dataGridView1[6, i].Value = intsrno.ToString();
                        dataGridView1[26, i].Value = 0;
                        dataGridView1[27, i].Value = 0;

                        // With an order selected, column 30 takes the running counter SRFlag,
                        // which rises by one per row; without an order it copies the serial number
                        // in column 6.
                        if (SelectedOrderId > 0)
                        {
                            dataGridView1[30, i].Value = (SRFlag);
                            SRFlag = SRFlag + 1;
                        }
                        else
                        {
                            dataGridView1[30, i].Value = dataGridView1[6, i].Value;
                        }
                    }
                }
                else
                {
                    // New rows get the next serial number from GetMaxNo_srno. It is computed after
                    // the insert, but the new row's column 10 is still empty then, so the row does
                    // not count itself.
                    intsrno = GetMaxNo_srno();
                    dataGridView1[6, i].Value = intsrno.ToString();

                    if (SelectedOrderId > 0)
                    {
                        dataGridView1[30, i].Value = SRFlag;
                        SRFlag = SRFlag + 1;
                    }
                    else
                    {
                        dataGridView1[30, i].Value = dataGridView1[6, i].Value;
                    }
                }

                dataGridView1[7, i].Value = txtDesignNo.Text; //Design No
                dataGridView1[21, i].Value = txtItemRemarks.Text; //Remarks
                // Marks the row as an item row; both the insert-position count and GetMaxNo_srno
                // look for this "I".
                dataGridView1[10, i].Value = "I"; //Flag
                dataGridView1[28, i].Value = double.Parse(txtPcs.Text.ToString()); // Qty
                dataGridView1[29, i].Value = txtMtrs.Text.ToString();
                // The unit code is "P" only when the combo text is exactly "PCS"; any other text
                // is stored as "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i].Value = "P";
                }
                else
                {
                    dataGridView1[31, i].Value = "M";
                }
                // Column 33 receives the same piece count as column 28.
                dataGridView1[33, i].Value = double.Parse(txtPcs.Text.ToString()); // OrgQty

                dataGridView1[34, i].Value = double.Parse(txtRate.Text); //Rate
                // Amount is always pieces times rate, whatever the unit: 10 pieces at 12.5 gives
                // 125, and in MTRS mode the metres value does not enter the amount.
                double pcs = Convert.ToDouble(txtPcs.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                double Amt = pcs * Rate;

                dataGridView1[35, i].Value = Amt; //Amt
                dataGridView1[21, i].Value = txtItemRemarks.Text;
                dataGridView1.CurrentCell = dataGridView1[0, i];
                // txtP and txtTotal are taken from the last grid row, not from the row just
                // written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Resetting Flag to "N" and the caption to "&Add" ends any edit in progress, so
                // the next click inserts again.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);



            }
        }

        /// <summary>
        /// Returns one more than the highest serial number in column 6 among rows whose column 10
        /// is "I", or 1 when there are none; rows with a null flag or null serial are skipped. With
        /// serial numbers 1, 4 and 2 the running value moves 1 → 2 → 5 and stays 5, so 5 is
        /// returned.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                int _intMaxCode = 1;
               
                for (int i = 0; i < rowcount; i++)
                {

                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                    {
                        Int32 intCode = 0;
                        if (dataGridView1[6, i].Value != null)
                        {
                            // int.Parse throws on non-numeric text, which the catch turns into a
                            // return value of 0.
                            intCode = int.Parse(dataGridView1[6, i].Value.ToString());
                            if (_intMaxCode <= intCode)
                            {
                                _intMaxCode = intCode;
                                _intMaxCode= _intMaxCode + 1;
                            }
                        }

                    }
                }
                return _intMaxCode;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Adds or updates the item through SetAddItemNew, then moves focus to the design number
        /// box, even when SetAddItemNew stopped on a prompt and focused another field.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try{

                SetAddItemNew();
                txtDesignNo.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the item entry boxes after an add; setting IntRow to -1 drops the reference to
        /// any row being edited.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtMtrs.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesignNo.Text = "";
                cmbGroup.Focus();
  
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Loads invoice Id through Read_Invoice_ZENVATEC with type "I" into ObjInvoice and copies
        /// its values into the header controls. The item grid is filled by Fillgv only when the
        /// invoice has no order; with an order the order number box is disabled instead.
        /// FillSetChargesAndTotal then runs and blnGridChanged is set true.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ZENVATEC(Id, "I");

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // A non-empty challan id list sets EditDirectFlag to "T", and the same list is
                // kept in strChallanId below.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    EditDirectFlag = "T";
                }

              
              
                // The sales account is selected by matching each combo item's Value against the
                // stored account id; if none matches, cmbSales keeps its current text.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem item = new AmisysItem();
                    item = (AmisysItem)cmbSales.Items[i];
                    if (item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = item.Text;
                    }
                }


                // Any commission flag other than 'Q' is shown as "Rate", and any cash/credit value
                // other than "Cash" as "Credit Sale".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }

                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                }

                SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                // OldOrderId keeps the order id as loaded, as a string, alongside
                // OrderId__IM_OrderId.
                ObjInvoice.OldOrderId = ObjInvoice.OrderId__IM_OrderId.ToString();

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                // The challan and order dates are taken over only when the matching number is
                // non-blank, so an empty number leaves the picker's existing date.
                if (ObjInvoice.ChallanNo__IM_ChallanNo.ToString().Trim() != "")
                {
                    dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                }
                if (ObjInvoice.OrderNo__IM_OrderNo.ToString().Trim() != "")
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                // The haste name is copied only for a positive id.
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                if (alstHaste.SelId > 0)
                {
                    alstHaste.SelText = ObjInvoice.HasteName;
                }

                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                if (ObjInvoice.OrderId__IM_OrderId == 0)
                {
                    Fillgv(Id,ObjInvoice);
                }
                else
                {
                    txtOrderNo.Enabled = false;
                }

                FillSetChargesAndTotal();
                txtInvNo.Focus();
                blnGridChanged = true;
                // The received-amount label and box are shown only when something has been
                // received; btnSave_Click later refuses a bill amount below this value.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // txtTotal finally shows the stored bill amount.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the form with AmiTheme.ClearFormControls, then resets the customer, agent and
        /// haste lookups and the header text boxes one by one, and puts focus on the customer
        /// lookup; it runs after each successful save.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtBaleNo.Text = "";
                alstHaste.SelId = 0;
                alstHaste.SelText = "";
                txtOrderNo.Text = "";
                txtNoOfBales.Text = "";
                txtAgentComPer.Text = "";
                txtCity.Text = "";

                alstcustomerNew.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves the invoice. In order: license checks on the invoice, order and LR dates; customer
        /// and invoice-number checks; a duplicate number check; confirmation for the
        /// rate-difference or goods-return account; building ObjInvoice with Set_DataObject and
        /// checking its items and amounts; then Save_ZENVATEC as "New" or "Edit" according to
        /// SaveFlag. A failed check shows a message, focuses the field and returns before anything
        /// is saved. After the save the grid is rebuilt, Get_InvNo runs and a print prompt may
        /// follow.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                long lngOutputResult = 0;
                String strFlag = "T";
                String StrError = "";

                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref StrError))
                {
                    System.Windows.Forms.MessageBox.Show(StrError, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                StrError = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpOrderDate.Value, ref StrError))
                {
                    System.Windows.Forms.MessageBox.Show(StrError, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }

                StrError = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref StrError))
                {
                    System.Windows.Forms.MessageBox.Show(StrError, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                    dtpLrDate.Focus();
                    return;
                }

                #region "Field Validation Check"
                if (alstcustomerNew.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Select customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }


                List<ABM6_Invoice.Defination.Invoice> ObjList = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on a blank or non-numeric invoice number, which ends in the
                // catch block; a parsed 0 is refused by the check below.
                int intbillno = int.Parse(txtInvNo.Text.ToString());

                if (intbillno == 0)
                {
                    MessageBox.Show("Record No is  Not Valid.", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // The duplicate test uses prefix, suffix and number together, and also passes
                // GvId.
                bool boolDuplicateRefNo = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);

                if (boolDuplicateRefNo == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                #endregion

                DialogResult result12;
                // The cast expects cmbSales to hold AmisysItem entries, as Fill_ControlsWithData
                // also does.
                long SelectedSalesAccountId = ((AmisysItem)cmbSales.SelectedItem).Value;
                // Choosing RateDiffAcc or GoodsReturnAcc is allowed only after the user confirms.
                if (SelectedSalesAccountId == Program.oGlobal.RateDiffAcc|| SelectedSalesAccountId == Program.oGlobal.GoodsReturnAcc)
                {
                    result12 = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (result12 == System.Windows.Forms.DialogResult.No)
                    {
                        cmbSales.Focus();
                        return;
                    }
                }

                // Set_DataObject fills ObjInvoice from the form; the item count and amount checks
                // below read that object, so they must come after it.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                if(ObjInvoice.BillAmt__IM_BillAmt == 0){
                    result12 = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result12 == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                // A bill amount below the amount already received is refused outright, with no
                // option to continue.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine +" Received Amount is greter then Bill Amount." , "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                #region "Save Or Update Data"

                // SaveFlag values other than "New" and "Edit" skip both branches, leaving
                // lngOutputResult at 0.
                if (SaveFlag == "New")
                {
                    #region "New"
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // A new record has an empty WhereCondition; edits set it to the record's id.
                    ObjInvoice.WhereCondition = "";
                    lngOutputResult = Program.ObjInvoiceDL.Save_ZENVATEC(ObjInvoice);
                    // A result of 9 is handled as "bill number already exists". Answering Yes
                    // bumps the number and calls btnSave_Click again, re-running every check: bill
                    // 15 is retried as 16, and if 16 also exists the question comes back for 17.
                    // The return stops the outer call from going on after the retry.
                    if (lngOutputResult == 9)
                    {
                        string str123 = "Bill No " + intbillno.ToString() + "   Already Exists " + Environment.NewLine;
                        str123 = str123 + " Do you want to incerement bill no from " + intbillno.ToString() + " to " + (intbillno + 1).ToString() + " ???";
                        switch (System.Windows.Forms.MessageBox.Show(str123, "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case System.Windows.Forms.DialogResult.Yes:
                                 txtInvNo.Text = (intbillno+1).ToString();
                                btnSave_Click(sender, e);
                                return;

                        }
                    }

                    // In the New branch any positive result counts as saved; 0 or less leaves
                    // strFlag "F", which suppresses the print prompt.
                    if (lngOutputResult > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strFlag = "F";

                    }
                    #endregion

                }
                else if (SaveFlag == "Edit")
                {
                    #region "Edit"
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    // GvId is set to the loaded invoice id before the edit save.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";

                    // For id 42 the condition becomes "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    lngOutputResult = Program.ObjInvoiceDL.Save_ZENVATEC(ObjInvoice);


                    if (lngOutputResult == 9)
                    {
                        string strBilLNo123 = "Bill No " + intbillno.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strBilLNo123);
                        txtInvNo.Focus();
                        return;
                    }


                    // In the Edit branch the result must exceed 1 to count as updated; success
                    // clears the form and closes it.
                    if (lngOutputResult > 1)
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
                        strFlag = "F";
                    }
                    #endregion
                }
                blnGridChanged = false;


                // For any positive result the grid is emptied and rebuilt through AddColumns,
                // ready for the next invoice.
                if (lngOutputResult > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();

                }

                // Get_InvNo runs after either branch unless that branch returned early.
                Get_InvNo();
                alstcustomerNew.Focus();
                // With DirectFlag "T" the form is closed here, but this method still continues
                // into the print section below.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                #endregion

                #region Send To Printer or Preview
                long lngOutputResult2 = lngOutputResult;
                // strPrintHeader is handed, with the save result kept in lngOutputResult2, to
                // Direct_Print_AfterSave.
                string strPrintHeader = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");

                // After a failed save strFlag stays "F", so no print is offered. Otherwise
                // whether to print depends on the PrintFlag setting. Both this value and
                // strPrintHeader are read from the same key, with different defaults.
                strFlag = strFlag == "F" ? "F" : ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (strFlag != "F")
                {
                    // Answering No closes the form in direct mode and otherwise returns focus to
                    // the customer lookup, returning before the end-of-method log line.
                    result12 = MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result12 == System.Windows.Forms.DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    Direct_Print_AfterSave(lngOutputResult2, strPrintHeader);
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
