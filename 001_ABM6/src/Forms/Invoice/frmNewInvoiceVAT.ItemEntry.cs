/*
 * Handles item entry on a VAT sales invoice form: it loads the agent list and item-group combo,
 * builds the item grid, checks the entry text boxes and writes them into a grid row, and loads a
 * saved invoice into the header controls. btnAdd_Click always goes through SetAddItemNew, while
 * AddItem chooses SetAddItemNew or SetAddItemEdit from SaveFlag and Flag. The methods share form
 * state: Flag ("N" adds a row, any other value overwrites a row), IntRow (the row being edited, -1
 * for none), blnGridChanged, SaveFlag and ObjInvoice. Grid rows whose column 10 holds "I" count as
 * item rows. Each method catches its own exceptions, shows the message and logs it without
 * rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using ObbeNix;
using ABM6_Item;
using Weldano;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Reports;
using IxveRix;
using ABM6_Account.Defination;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Reference;
using LorraTor;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceVAT : System.Windows.Forms.Form
    {
        #region alstAgent...
        /// <summary>
        /// Places the agent pick list at a fixed offset from the gbWork group box and fills it with
        /// accounts of the configured agent group. For example, gbWork at (10, 20) puts the list at
        /// (660, 88), 300 wide and 350 high.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {

                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 68;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;

                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent .ToString ());
            }
            catch (Exception ex)
            {
                // The message joins the form name, the running method name, the exception text and
                // its source; it is shown and then written to the exception log, and the method
                // simply ends, so callers carry on as if it had succeeded.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :" + "   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill_ComboItemGrp...

        /// <summary>
        /// Rebuilds the item-group combo from the data layer and preselects the group stored in
        /// Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ItemGroupList = new List<ItemGroup>();

                ItemGroupList = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();

                // "--ALL--" with id 0 always sits at index 0, so every loaded group moves one
                // place down in the combo.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (ItemGroupList.Count > 0)
                {
                    for (int i = 0; i < ItemGroupList.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ItemGroupList[i].Name__IM_ItemName.ToString(), ItemGroupList[i].Id__IM_ItemId));

                        if (ItemGroupList[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Because of the "--ALL--" entry, a match at list index i is combo
                            // index i + 1; for example, a match at i = 2 selects Items[3].
                            cmbGroup.Text = cmbGroup.Items[(i) + 1].ToString();
                        }
                    }

                    // A stored group of 0 selects "--ALL--". When the data layer returns no
                    // groups, this block is skipped and nothing is preselected, although "--ALL--"
                    // is still in the list.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :" + "   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region AddColumns...

        /// <summary>
        /// Clears all grid rows and columns and lets the shared grid helper lay the grid out again
        /// under the "SalesInvoiceNew" key.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged stays false for the whole rebuild and becomes true only after
                // SetGridViewInvoice returns; if that call throws, the flag stays false.
                blnGridChanged = false;

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                Weldano.AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);

                blnGridChanged = true;

                // Needs the grid to hold at least one row after setup; with none, this indexer
                // throws and the catch block reports it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :" + "   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Duplicate_ItemEntry...

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult res;
                res = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.No)
                {
                    return;
                }
                else
                {
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :" + "   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region SetAddItemNew...

        /// <summary>
        /// Checks the entry fields and writes them into the grid: when Flag is "N" it inserts a new
        /// row after the existing item rows, otherwise it overwrites row IntRow.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int i = 0;
                DialogResult res;

                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }

                // An empty stock box is turned into "0" so the numeric conversion below does not
                // throw on it.
                if (txtStockQty.Text.ToString().Trim() == "")
                {
                    txtStockQty.Text = "0";
                }

                // The stock check runs only if the company INI sets ItemStockValidate to "T" (the
                // default is "F") and only for new rows; stock of zero or less then blocks the
                // add.
                string Strng = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemStockValidate", "F");

                if (Flag == "N")
                {
                    if (Strng == "T")
                    {
                        if (Convert.ToDouble(txtStockQty.Text.ToString()) <= 0)
                        {

                            MessageBox.Show("Stock is Less Than Zero." + "You can not Add this Item.", " ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            alstItem.Focus();
                            return;

                        }
                    }
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    res = MessageBox.Show("Do You want to allow Zero pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.No)
                    {
                        txtPcs.Focus();
                        return;
                    }
                    else
                    {
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    res = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                    else
                    {
                    }
                }

                i = 1;
                string strDup = "";

                int varRows = dataGridView1.Rows.Count;
                // Looks for another item row with the same item id in column 4, skipping the row
                // being edited. The cells are compared as strings, and every row must hold a value
                // in column 10, and item rows in column 4, or ToString throws.
                for (int j = 0; j < varRows; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I" && j != IntRow)
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strDup = "T";
                        }
                    }
                }

                if (strDup.ToString() == "T")
                {
                    res = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (res == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                    else
                    {
                    }
                }

                // New rows go at index 1 plus the number of item rows. For example, with two item
                // rows i becomes 3, a row is inserted at index 3, and its column 0 serial is set
                // to 3.
                if (Flag == "N")
                {
                    for (int k = 0; k <= dataGridView1.Rows.Count - 1; k++)
                    {
                        if (dataGridView1[10, k].Value.ToString() == ("I"))
                        {
                            i += 1;
                        }
                    }
                    dataGridView1.Rows.Insert(i, 1);
                }
                else
                {
                    // In edit mode no row is inserted and the row in IntRow is overwritten, so
                    // IntRow must be a valid row index here.
                    i = IntRow;
                }

                dataGridView1[0, i].Value = i;
                dataGridView1[1, i].Value = alstcustomerNew.SelId;
                dataGridView1[2, i].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, i].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, i].Value = alstItem.SelId;
                dataGridView1[5, i].Value = alstItem.SelText;
                dataGridView1[7, i].Value = txtDesign.Text;
                dataGridView1[21, i].Value = txtItemRemarks.Text;
                dataGridView1[22, i].Value = txtSRate.Text;
                dataGridView1[10, i].Value = ("I");
                // Quantity goes into both column 28 and column 33 as a double; column 31 takes "P"
                // when the unit combo reads "PCS" and "M" for anything else.
                dataGridView1[28, i].Value = double.Parse(txtPcs.Text.ToString());
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i].Value = "P";
                }
                else
                {
                    dataGridView1[31, i].Value = "M";
                }

                dataGridView1[33, i].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, i].Value = double.Parse(txtRate.Text);

                double pcs1 = System.Convert.ToDouble(txtPcs.Text);
                double rate1 = System.Convert.ToDouble(txtRate.Text);
                // Amount is quantity times rate, for example 12 pcs at 45.5 gives 546, stored in
                // column 35.
                double amt1 = pcs1 * rate1;

                dataGridView1[35, i].Value = amt1;

                dataGridView1[21, i].Value = txtItemRemarks.Text;
                // Setting the current cell to the last row and then to row i leaves the selection
                // and scroll position on the row just written.
                dataGridView1.CurrentCell = dataGridView1[0, (dataGridView1.Rows.Count - 1)];
                dataGridView1.CurrentCell = dataGridView1[0, i];

                // txtP and txtTotal are read from columns 28 and 35 of the grid's last row, which
                // need not be row i.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns to add mode; Clear_GridTextBoxes also sets IntRow back to -1 and empties
                // the entry boxes for the next item.
                Flag = "N";

                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :" + "   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region SetAddItemEdit...

        /// <summary>
        /// Overwrites row IntRow with the entry fields. Unlike SetAddItemNew, it has no item, stock
        /// or duplicate check, it asks a single zero-value question, and it leaves the entry boxes
        /// filled.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int IRows = 0;
                IRows = IntRow;

                int IBRows = 0;
                IBRows = dataGridView1.Rows.Count;

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                if (txtPcs.Text == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                // One prompt covers both cases: the question comes up when either quantity or rate
                // is zero or negative.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult res;
                    res = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.No)
                    {
                        return;
                    }
                    else
                    {
                    }
                }

                dataGridView1[1, IRows].Value = alstcustomerNew.SelId;
                dataGridView1[2, IRows].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, IRows].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, IRows].Value = alstItem.SelId.ToString();
                dataGridView1[5, IRows].Value = alstItem.SelText.ToString();
                dataGridView1[7, IRows].Value = txtDesign.Text;
                dataGridView1[21, IRows].Value = txtItemRemarks.Text;

                dataGridView1[10, IRows].Value = ("I");

                // Quantity and rate are stored here as text, while SetAddItemNew stores them as
                // doubles; columns 28, 33 and 34 can therefore hold either type.
                dataGridView1[28, IRows].Value = txtPcs.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, IRows].Value = "P";
                }
                else
                {
                    dataGridView1[31, IRows].Value = "M";
                }
                dataGridView1[33, IRows].Value = txtPcs.Text.ToString();
                dataGridView1[34, IRows].Value = txtRate.Text;

                double pcs1 = System.Convert.ToDouble(txtPcs.Text);
                double rate1 = System.Convert.ToDouble(txtRate.Text);
                double amt1 = pcs1 * rate1;

                dataGridView1[35, IRows].Value = amt1;

                dataGridView1[21, IRows].Value = txtItemRemarks.Text;

                Flag = "N";
                // Edit mode ends here: Flag goes back to "N" and IntRow to -1, so the next add
                // inserts a new row.
                IntRow = -1;
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :" + "   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region AddItem...

        /// <summary>
        /// Dispatches to the new or edit routine only when SaveFlag is "New" or "Edit"; for any
        /// other SaveFlag, such as "View", nothing is added.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
                }

                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :" + "   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnAdd_Click...

        /// <summary>
        /// Always calls SetAddItemNew, which still overwrites row IntRow when Flag is not "N".
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :" + "   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region Clear_GridTextBoxes...

        /// <summary>
        /// Ends any row edit by setting IntRow to -1, empties the item entry boxes and moves focus
        /// to the group combo for the next item. Flag is left unchanged.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();

                txtDesign.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :" + "   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region Fill_ControlsWithData

        /// <summary>
        /// Reads invoice Id with type "I" into ObjInvoice and copies its header fields into the
        /// form controls. It then fills the grid from the invoice, recomputes charges and totals,
        /// and marks the grid as changed.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {

                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "I");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                // The stored customer id passes through int.Parse, so a value beyond the Int32
                // range throws and stops the load at this point.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // Only the stored value "Cash" maps to "Cash Sale"; every other value shows
                // "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                cmbformreq.Text = ObjInvoice.From__IM_From.ToString();
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;

                // These SelectedValue assignments only select an entry if each combo is already
                // bound to a list that holds the stored id.
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                cmbTax1.SelectedValue = ObjInvoice.Tax1AccId__IM_Tax1AccId;
                cmbTax2.SelectedValue = ObjInvoice.Tax2AccId__IM_Tax2AccId;
                
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();

                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();

                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;

                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                txtOthersRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;

                // The order date is set only when an order number exists and the stored date is
                // not DateTime.MinValue, because a DateTimePicker rejects dates below its MinDate.
                if (ObjInvoice.OrderNo__IM_OrderNo != null && ObjInvoice.OrderNo__IM_OrderNo.ToString() != "")
                {
                    if (ObjInvoice.OrderDate__IM_OrderDate != DateTime.MinValue)
                    {
                        dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                    }
                }

                // Order matters: the grid is filled first so that FillSetChargesAndTotal can work
                // on the loaded rows, and blnGridChanged is set true only afterwards.
                Fillgv(Id, ObjInvoice);

                FillSetChargesAndTotal();

                blnGridChanged = true;
                // The received-amount label and box are made visible only when some amount has
                // been received; otherwise they keep their current visibility.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = (ObjInvoice.ReceivedAmount).ToString();
                }
                // txtTotal is overwritten with the stored bill amount after the charges routine
                // runs, so the saved figure is what the form shows.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                // In view mode the form still loads fully, but saving is turned off.
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :" + "   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Clear_Controls...

        /// <summary>
        /// Resets the header for a new invoice: the shared theme helper clears the form's controls
        /// first, and then the agent and customer selections and several text boxes are set
        /// explicitly.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstcustomerNew.SelId = 0;
                alstcustomerNew.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                // The number of bales ends up as "1", not empty, as the starting value for a new
                // invoice.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                // Transport remarks start with the company INI's Common/SalesType value, or
                // "Readymade Goods" when that key is absent.
                txtTranRemarks.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SalesType", "Readymade Goods");
                cmbratelist.Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :" + "   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
