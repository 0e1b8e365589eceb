/*
 * Manages the item lines of an invoice held in dataGridView1. Typed entries are written into a
 * chosen row, raw-material lines come back from a pending-material dialog, and a saved invoice or
 * a set of challans is loaded into the controls and grid; the entry controls can also be reset.
 * Flag and SaveFlag decide the path AddItem takes, chkRawMaterial decides the path of the Add
 * button, and IntRow names the row being edited until Clear_GridTextBoxes sets it to -1. Every
 * method here addresses the grid by the same fixed column numbers: column 10 holds "I" on item
 * rows, 28 and 33 the quantity, 34 the rate and 35 quantity times rate. Most methods wrap their
 * body in the same handler, which shows the message and writes it to the exception log;
 * Set_Existing_Value has none, so its errors land in Add_Rawmaterial's handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Reports;
using LorraTor;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using IxveRix;
using ObbeNix;
using ABM6_Complaint;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTNew : Form
    {
        /// <summary>
        /// Writes the entry boxes back into grid row IntRow, so IntRow must point at an existing
        /// row; a value of -1 makes the indexers throw, and the handler below reports it.
        /// Afterwards Flag returns to "N", so the next AddItem adds a row rather than editing one.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int intCurrentRow = IntRow;
                int RowsCount = dataGridView1.Rows.Count;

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
                // A quantity or rate of zero or less needs the user's consent; answering No
                // returns before anything is written, leaving the row exactly as it was.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == System.Windows.Forms.DialogResult.No)
                        return;
                }

                double dblPcs, dblRate, dblSubTotal;

                // Column 1 receives the customer id, columns 2 to 5 the group and item ids and
                // names from alstItem, and column 10 the "I" marker that Set_Existing_Value and
                // Fillgv_FromPendingRoll look for.
                dataGridView1[1, intCurrentRow].Value = alstcustomerNew.SelId;
                dataGridView1[2, intCurrentRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intCurrentRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intCurrentRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, intCurrentRow].Value = alstItem.SelText.ToString();
                dataGridView1[7, intCurrentRow].Value = txtDesign.Text;
                dataGridView1[21, intCurrentRow].Value = txtItemRemarks.Text;
                dataGridView1[22, intCurrentRow].Value = txtItemRemarks2.Text;
                dataGridView1[10, intCurrentRow].Value = "I";
                dataGridView1[28, intCurrentRow].Value = txtPcs.Text.ToString();

                // Column 31 stores the unit as one letter: "P" only when the combo reads exactly
                // "PCS", and "M" for any other text, including an empty combo.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intCurrentRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, intCurrentRow].Value = "M";
                }

                dataGridView1[33, intCurrentRow].Value = txtPcs.Text.ToString();
                dataGridView1[34, intCurrentRow].Value = txtRate.Text;

                // The subtotal is quantity times rate; for example, 12 pieces at 45.5 give 546 in
                // column 35.
                dblPcs = Convert.ToDouble(txtPcs.Text);
                dblRate = Convert.ToDouble(txtRate.Text);
                dblSubTotal = dblPcs * dblRate;

                dataGridView1[35, intCurrentRow].Value = dblSubTotal;
                dataGridView1[21, intCurrentRow].Value = txtItemRemarks.Text;
                dataGridView1[22, intCurrentRow].Value = txtItemRemarks2.Text;

                Flag = "N";
                // The ampersand gives the button its Alt+A keyboard shortcut.
                btnAdd.Text = "&Add";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Routes an add to the new-row or edit-row path, but only while SaveFlag is "New" or
        /// "Edit"; any other SaveFlag, or a Flag other than "N" or "E", does nothing.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With chkRawMaterial ticked, lines are picked through the pending-material dialog;
        /// otherwise the typed entry goes through SetAddItemNew.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkRawMaterial.Checked)
                {
                    Add_Rawmaterial();
                }
                else
                {
                    SetAddItemNew();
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
        /// Opens the pending-material dialog for the selected item and adds the lines it returns.
        /// Set_Existing_Value runs just before the dialog opens, so the dialog is handed the item
        /// rows already in the grid. The entry boxes are cleared after the dialog closes, whether
        /// it was accepted or cancelled.
        /// </summary>
        public void Add_Rawmaterial()
        {
            try
            {
                // An item must be chosen first, because its id and name are passed to the dialog.
                if (alstItem.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstItem.Focus();
                    return;
                }
                ABM_6.Forms.Process.frmPendinMaterialBELSAREX frmPending = new ABM_6.Forms.Process.frmPendinMaterialBELSAREX();
                frmPending.ItemId = alstItem.SelId;
                // Only an invoice being edited has a stored id to pass as GvId; a new one leaves
                // GvId unset.
                if (SaveFlag == "Edit")
                {
                    frmPending.GvId = ObjInvoice.Id__IM_Id.ToString();
                }
                frmPending.InvoiceFlag = "I";
                frmPending.ItemName = alstItem.SelText;
                frmPending.SaveFlag = SaveFlag;
                Set_Existing_Value();
                frmPending.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                frmPending.ShowDialog();

                // CancelFlag "N" marks an accepted dialog. Its list replaces
                // lstPendingInvoiceTran, and an empty list adds no rows.
                if (frmPending.CancelFlag == "N")
                {
                    lstPendingInvoiceTran = frmPending.ObjlstInvoiceTran;
                    if (lstPendingInvoiceTran.Count > 0)
                    {
                        Fillgv_FromPendingRoll(lstPendingInvoiceTran);
                    }
                }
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
        /// Rebuilds TemplstPendingInvoiceTran from the grid rows marked "I", reading back the
        /// columns that Fillgv_FromPendingRoll writes, and tags each copy with RefType "P".
        /// </summary>
        public void Set_Existing_Value()
        {
            TemplstPendingInvoiceTran = new List<InvoiceTransaction>();
            // The bound stops one short of Rows.Count, so the final grid row is never read.
            for (int intCount = 0; intCount < dataGridView1.Rows.Count - 1; intCount++)
            {
                if (dataGridView1[10, intCount].Value.ToString() == "I")
                {
                    InvoiceTransaction ObjInvoiceTran = new InvoiceTransaction();
                    // Columns 14, 1, 4, 22 and 7 are read without a null check, so an item row
                    // missing any of them throws; with no handler here, the exception ends
                    // Add_Rawmaterial before the dialog opens.
                    ObjInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[14, intCount].Value.ToString());
                    ObjInvoiceTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, intCount].Value.ToString());
                    // The date, Desc1 and metres are copied only when the cell is neither null nor
                    // empty, and Desc4 only when it is not null; otherwise the object keeps its
                    // defaults.
                    if (dataGridView1[3, intCount].Value != null && dataGridView1[3, intCount].Value.ToString() != "")
                    {
                        ObjInvoiceTran.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[3, intCount].Value.ToString());
                    }
                    if (dataGridView1[12, intCount].Value != null && dataGridView1[12, intCount].Value.ToString() != "")
                    {
                        ObjInvoiceTran.Desc1__IT_Desc1 = dataGridView1[12, intCount].Value.ToString();
                    }
                    if (dataGridView1[13, intCount].Value != null)
                    {
                        ObjInvoiceTran.Desc4__IT_Desc4 = dataGridView1[13, intCount].Value.ToString();
                    }
                    ObjInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, intCount].Value.ToString());
                    ObjInvoiceTran.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[22, intCount].Value.ToString());
                    ObjInvoiceTran.ItemName = dataGridView1[7, intCount].Value.ToString();
                    // The id in column 1 serves as both the transaction id and its reference id.
                    ObjInvoiceTran.RefId__IT_refId = Convert.ToInt64(dataGridView1[1, intCount].Value.ToString());
                    ObjInvoiceTran.RefType__IT_RefType = "P";
                    if (dataGridView1[28, intCount].Value != null && dataGridView1[28, intCount].Value.ToString() != "")
                    {
                        ObjInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[28, intCount].Value.ToString());
                    }
                    TemplstPendingInvoiceTran.Add(ObjInvoiceTran);
                }
            }
        }


        /// <summary>
        /// Inserts one grid row per returned transaction just after the existing item rows, records
        /// their ids in PurchaseIds, and moves the current cell to the last row inserted.
        /// </summary>
        public void Fillgv_FromPendingRoll(List<InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {
                PurchaseIds = "";
                // i becomes the insertion point: it starts at 1 and gains one for each item row
                // with a non-zero id in column 1. For example, two such rows give i = 3, so the
                // first new line goes in at row 3 and the next at row 4, each numbered with its
                // row index in column 0.
                int i = 1;

                for (int intGrd = 0; intGrd < dataGridView1.Rows.Count - 1; intGrd++)
                {
                    if (dataGridView1[10, intGrd].Value.ToString() == "I" && dataGridView1[1, intGrd].Value.ToString() != "0")
                    {
                        i = i + 1;
                    }
                }

                // blnGridChanged stays false while the rows are written and turns true after the
                // loop, so any handler that reads it sees false during the fill.
                blnGridChanged = false;
                for (int intCount = 0; intCount < ObjlstInvoiceTran.Count; intCount++)
                {
                    // Each id is followed by a comma, and the trailing comma is cut after the
                    // loop, so ids 5 and 9 end as "5,9".
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[intCount].Id__IT_Id.ToString() + ",";

                    dataGridView1.Rows.Insert((int)(i), 1);
                    dataGridView1[0, i].Value = (int)(i);
                    dataGridView1[1, i].Value = ObjlstInvoiceTran[intCount].Id__IT_Id.ToString();
                    dataGridView1[2, i].Value = ObjlstInvoiceTran[intCount].Extra3__IT_Extra3.ToString();
                    // The date is stored as text in dd/MM/yyyy form.
                    dataGridView1[3, i].Value = ObjlstInvoiceTran[intCount].MfgDate__IT_MfgDate.ToString("dd/MM/yyyy");

                    // Every inserted row takes the item currently selected in alstItem, while
                    // column 22 keeps the transaction's own item id.
                    dataGridView1[4, i].Value = alstItem.SelId;
                    dataGridView1[5, i].Value = alstItem.SelText;

                    dataGridView1[22, i].Value = ObjlstInvoiceTran[intCount].ItemId__IT_ItemId.ToString();
                    dataGridView1[7, i].Value = ObjlstInvoiceTran[intCount].ItemName.ToString();
                    dataGridView1[10, i].Value = "I";
                    dataGridView1[11, i].Value = ObjlstInvoiceTran[intCount].RefType__IT_RefType.ToString();
                    // The metres fill columns 24, 28, 29 and 33, and column 31 is set to "M", so
                    // these lines count in metres; column 35 is metres times rate, so 20.5 at 10
                    // gives 205.
                    dataGridView1[24, i].Value = ObjlstInvoiceTran[intCount].Mtrs__IT_Mtrs;
                    dataGridView1[28, i].Value = ObjlstInvoiceTran[intCount].Mtrs__IT_Mtrs;
                    dataGridView1[29, i].Value = ObjlstInvoiceTran[intCount].Mtrs__IT_Mtrs;
                    dataGridView1[14, i].Value = ObjlstInvoiceTran[intCount].SrNo__IT_SrNo;

                    dataGridView1[31, i].Value = "M";
                    dataGridView1[33, i].Value = ObjlstInvoiceTran[intCount].Mtrs__IT_Mtrs;
                    dataGridView1[34, i].Value = ObjlstInvoiceTran[intCount].Rate__IT_Rate;

                    Double Mtrs, Rate, Total;
                    Mtrs = ObjlstInvoiceTran[intCount].Mtrs__IT_Mtrs;
                    Rate = ObjlstInvoiceTran[intCount].Rate__IT_Rate;
                    Total = Mtrs * Rate;
                    dataGridView1[35, i].Value = Total;

                    i++;
                }
                blnGridChanged = true;

                // The summary boxes copy columns 28 and 35 of the last grid row, the row that both
                // loops leave out.
                txtP.Text = Convert.ToString(dataGridView1[28, dataGridView1.Rows.Count - 1].Value);
                txtTotal.Text = Convert.ToString(dataGridView1[35, dataGridView1.Rows.Count - 1].Value);
                if (PurchaseIds.Length > 0)
                {
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                }
                Grig_Calculat(ref dataGridView1);
                if (dataGridView1.Rows.Count > 1)
                {
                    // i was incremented after the last insert, so i - 1 is the final new row.
                    dataGridView1.CurrentCell = dataGridView1[0, i - 1];
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Grig_Calculat(ref DataGridView dg)
        {
        }
        /// <summary>
        /// Empties the item entry boxes, sets IntRow to -1 and moves focus to the group combo; the
        /// grid itself is not touched.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtStockQty.Text = "";
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtItemRemarks2.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row's design, quantity and rate from columns 7, 28 and 34 into
        /// the entry boxes. The grid must have a current row, or the lookup throws and the handler
        /// reports it.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                // For a new invoice the item and group already on screen are kept. Otherwise they
                // are looked up again: the item by ItemId and the group by GrpId.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan objChallan1 = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction ObjctranDisp1 = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item Itm = new ABM6_Item.Item();

                    string ItemName = alstItem.SelText;
                    string strGrp = cmbGroup.Text;
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    // Only the new-invoice path also brings back both remarks, from columns 21 and
                    // 22.
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks2.Text = dataGridView1[22, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan objChallan1 = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction ObjctranDisp1 = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item Itm = new ABM6_Item.Item();

                    // The item and its group are read from the item data layer, and the selection
                    // and the group combo text are overwritten with what is stored.
                    Itm = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = Itm.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(Itm.Id__IM_ItemId);

                    ABM6_Item.ItemGroup grpItem = new ABM6_Item.ItemGroup();
                    grpItem = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = grpItem.Name__IM_ItemName.ToString();

                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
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
        /// Fills the grid from challans, one row per item detail. Each item is looked up to find
        /// its group number, and then the group is looked up to get its name.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int intItemId, intGroupId;

                ABM6_Item.ItemGroup grpItem = new ABM6_Item.ItemGroup();
                ABM6_Item.Item Itm = new ABM6_Item.Item();

                // i holds the challan count, fixed before the loop starts, while j walks the
                // challans.
                for (int i = ObjlstChallanTran.Count, j = 0; j < i; j++)
                {
                    for (int k = 0; k < ObjlstChallanTran[j].ItemDetail.Count; k++)
                    {
                        AddColumns();
                        // The row index depends only on k, so each challan's lines start again at
                        // row 1 and the serial in column 0 restarts at 1. With two challans of two
                        // lines and one line, the second challan's line is inserted at row 1,
                        // above the first challan's lines.
                        dataGridView1.Rows.Insert(0 + k + 1, 1);
                        dataGridView1[0, 0 + k + 1].Value = 0 + (k + 1);
                        intItemId = Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[k].ItemId__IT_ItemId.ToString());
                        Itm = (ABM6_Item.Item)Program.ObjItemDL.ReadItem(intItemId);
                        intGroupId = Convert.ToInt32(Itm.GroupNo__IM_GrpNo.ToString());
                        grpItem = (ABM6_Item.ItemGroup)Program.ObjItemDL.ReadGrpItem(intGroupId);

                        // Column 1 is set to "1" rather than an id. Quantities are converted to
                        // double, while rate and subtotal go in as text.
                        dataGridView1[1, 0 + k + 1].Value = "1";
                        dataGridView1[2, 0 + k + 1].Value = intGroupId;
                        dataGridView1[3, 0 + k + 1].Value = grpItem.Name__IM_ItemName;
                        dataGridView1[4, 0 + k + 1].Value = ObjlstChallanTran[j].ItemDetail[k].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, 0 + k + 1].Value = ObjlstChallanTran[j].ItemDetail[k].ItemName.ToString();
                        dataGridView1[10, 0 + k + 1].Value = "I";
                        dataGridView1[6, 0 + k + 1].Value = ObjlstChallanTran[j].ItemDetail[k].Desc1__IT_Desc1;
                        dataGridView1[7, 0 + k + 1].Value = ObjlstChallanTran[j].ItemDetail[k].Desc2__IT_Desc2;

                        dataGridView1[32, 0 + k + 1].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[k].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, 0 + k + 1].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[k].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, 0 + k + 1].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[k].Pcs__IT_Pcs.ToString());

                        dataGridView1[29, 0 + k + 1].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[k].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, 0 + k + 1].Value = "Mtrs.";

                        dataGridView1[34, 0 + k + 1].Value = ObjlstChallanTran[j].ItemDetail[k].Rate__IT_Rate.ToString();
                        dataGridView1[35, 0 + k + 1].Value = ObjlstChallanTran[j].ItemDetail[k].SubTotal__IT_SubTotal.ToString();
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
        /// Loads the saved invoice with the given id and type "I" into the header controls and
        /// grid, then sets charges and totals.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The raw-material box is locked before loading, so the invoice stays in the mode
                // it was saved in.
                chkRawMaterial.Enabled = false;
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "I");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                // int.Parse throws if the stored id is missing or not a whole number; the handler
                // then reports it and the rest of the load is skipped.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // Any value other than "Cash" shows as "Credit".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash";
                }
                else
                {
                    cmbCashCredit.Text = "Credit";
                }

                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                cmbformreq.Text = ObjInvoice.From__IM_From.ToString();
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                cmbtaxtype.Text = ObjInvoice.TaxTypeName.ToString();
                cmbInvType.Text = ObjInvoice.InvoiceTypeName.ToString();
                int i = 0;
                AmisysItem acitem;
                // The sales combo is searched for the entry whose Value equals the stored sales
                // account. The loop runs to the end, so a later match overrides an earlier one,
                // and no match leaves the text unchanged.
                for (; i < cmbSales.Items.Count; i++)
                {
                    acitem = new AmisysItem();
                    acitem = (AmisysItem)cmbSales.Items[i];
                    if (acitem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = acitem.Text;
                    }
                }
                cmbTax1.Text = ObjInvoice.Tax1AccName.ToString();
                cmbTax2.Text = ObjInvoice.Tax2AccName.ToString();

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
                // Note1 "T" marks a raw-material invoice: it ticks the box and loads the grid
                // through Fillgv_RowMaterial instead of Fillgv.
                if (ObjInvoice.Note1__IM_Note1 == "T")
                {
                    chkRawMaterial.Checked = true;
                }

                if (ObjInvoice.Note1__IM_Note1 != "T")
                {
                    Fillgv(Id, ObjInvoice);
                }
                else
                {
                    Fillgv_RowMaterial(Id, ObjInvoice);
                }

                // In raw-material mode the typed-entry boxes are disabled, because those lines
                // come from the pending-material dialog.
                if (chkRawMaterial.Checked)
                {
                    txtDesign.Enabled = false;
                    txtRate.Enabled = false;
                    txtItemRemarks.Enabled = false;
                    txtItemRemarks2.Enabled = false;
                    txtPcs.Enabled = false;
                }
                else
                {
                    txtDesign.Enabled = true;
                    txtRate.Enabled = true;
                    txtItemRemarks.Enabled = true;
                    txtItemRemarks2.Enabled = true;
                    txtPcs.Enabled = true;
                }
                FillSetChargesAndTotal();


                blnGridChanged = true;
                // The received amount is shown only when it is above zero.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();

                }

                // The stored bill amount is written last, so it replaces any total the earlier
                // steps may have put in txtTotal.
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
        /// Returns the form to a blank new-invoice state: it clears the controls through AmiTheme,
        /// empties the lookups and refills the fixed combos.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();

                alstAgent.SelId = 0;
                alstAgent.SelText = "";

                alstTrasport.Clear();

                alstDelivery.Clear();

                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";

                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";

                // Each combo is refilled and set to its first entry, so the defaults are Credit, Y
                // and PCS; PCS makes SetAddItemEdit store "P" in column 31.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit");
                cmbCashCredit.Items.Add("Cash");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbformreq.Items.Clear();
                cmbformreq.Items.Add("Y");
                cmbformreq.Items.Add("N");
                cmbformreq.Text = cmbformreq.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                // Unticking the raw-material box sends the Add button back to typed entry.
                chkRawMaterial.Checked = false;

                // These defaults are set after the clearing above, so they survive it: one bale
                // and the transport remark text.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                txtTranRemarks.Text = "Readymade Goods";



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
