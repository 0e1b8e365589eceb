/*
 * Handles the item-entry side of an invoice form by moving values between the entry controls and
 * rows of dataGridView1, where each cell is addressed by a fixed column position and column 10
 * holding "I" marks an item row. Items come in by one of two paths, chosen by chkRawMaterial. With
 * it unchecked, typed values go in through SetAddItemNew, or through SetAddItemEdit for the row in
 * IntRow, with Flag choosing between them. With it checked, a pending-material dialog is seeded by
 * Set_Existing_Value and its picks are inserted by Fillgv_FromPendingRoll. Fill_ControlsWithData
 * reloads a saved invoice and picks the fill path from its Note1 value. Most methods catch every
 * exception, then show it and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceBELSAREX1 : Form
    {
        public void SetAddItemEdit()
        {
            // Writes the entry controls back into the existing grid row IntRow instead of adding a
            // row. IntRow must name a real row: Clear_GridTextBoxes sets it to -1, and indexing
            // the grid with -1 throws into the catch below.
            try
            {
                
                int Count = this.IntRow;
                int UsedGridRowCount;
                double dblPcs, dblRate, SubTotal;
                UsedGridRowCount = dataGridView1.Rows.Count;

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
                // A quantity or rate of zero or below needs the user's consent. Answering No
                // leaves the row untouched, but any blank box has already been changed to "0".
                if (System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || System.Convert.ToDouble(txtRate.Text.ToString())<=0)
                {
                   
                    DialogResult Result;

                    Result = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (Result == DialogResult.No)
                    {
                        return;
                    }

                }
                // Column layout used across this form: 1 customer id, 2 and 3 group id and name, 4
                // and 5 item id and name, 7 design, 10 row kind, 21 and 22 remarks, 28 and 33
                // quantity, 31 unit, 34 rate, 35 line amount.
                this.dataGridView1[1, Count].Value = alstcustomerNew.SelId;
                this.dataGridView1[2, Count].Value = alstItem.SelGroupId.ToString();
                this.dataGridView1[3, Count].Value = alstItem.SelGroup.ToString();
                this.dataGridView1[4, Count].Value = alstItem.SelId.ToString();
                this.dataGridView1[5, Count].Value = alstItem.SelText.ToString();
                this.dataGridView1[7, Count].Value = txtDesign.Text;
                this.dataGridView1[21, Count].Value = txtItemRemarks.Text;
                this.dataGridView1[22, Count].Value = txtItemRemarks2.Text;
                this.dataGridView1[10, Count].Value = "I";
                this.dataGridView1[28, Count].Value = txtPcs.Text.ToString();
                // Any unit text other than "PCS" is stored as "M". Clear_Controls fills cmbPCSMtrs
                // with "PCS" and "MTRS".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    this.dataGridView1[31, Count].Value = "P";
                }
                else
                {
                    this.dataGridView1[31, Count].Value = "M";
                }
                
                this.dataGridView1[33, Count].Value = txtPcs.Text.ToString();
                this.dataGridView1[34, Count].Value = txtRate.Text;
                dblPcs = System.Convert.ToDouble(txtPcs.Text);
                dblRate = System.Convert.ToDouble(txtRate.Text);
                // The line amount is quantity times rate, for example 12 pieces at 45.5 give 546.
                // It is stored as a double, while the quantity and rate cells keep the raw text.
                SubTotal = dblPcs * dblRate;
                this.dataGridView1[35, Count].Value = SubTotal;
                this.dataGridView1[21, Count].Value = txtItemRemarks.Text;
                this.dataGridView1[22, Count].Value = txtItemRemarks2.Text;

                // Sets the form back to add mode, so the next AddItem call goes to SetAddItemNew.
                // The ampersand makes Alt+A the button's shortcut key.
                Flag = "N";
                this.btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                // Message format shared by every handler in this file: form name, method name,
                // exception message and source, shown to the user and also written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Routes an add or save of the entry controls by two form-level flags. Nothing happens
        /// unless SaveFlag is "New" or "Edit", and a Flag other than "N" or "E" is ignored.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {

                if (this.SaveFlag == "New" || this.SaveFlag == "Edit")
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Raw-material path: an item must already be selected, then a modal dialog lists pending
        /// material for that item, and the rows the user confirms are inserted into the grid.
        /// </summary>
        public void Add_Rawmaterial()
        {
            try
            {
                if (alstItem.SelText.ToString() == "")
                {

                    MessageBox.Show("Select First Item");
                    alstItem.Focus();
                    return;
                }
                ABM_6.Forms.Process.frmPendinMaterialBELSAREX frmobj = new ABM_6.Forms.Process.frmPendinMaterialBELSAREX();
                frmobj.ItemId = alstItem.SelId;
                // Only an edited invoice has a stored id to hand to the dialog. For a new invoice
                // GvId is left unset.
                if (this.SaveFlag == "Edit")
                {
                    frmobj.GvId = ObjInvoice.Id__IM_Id.ToString();
                }
                frmobj.InvoiceFlag = "I";
                frmobj.ItemName = alstItem.SelText;
                frmobj.SaveFlag = SaveFlag;
                // Builds the list of item rows already in the grid just before passing it in, so
                // the dialog is given what is currently on the invoice.
                Set_Existing_Value();
                frmobj.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;

                frmobj.ShowDialog();
                // A CancelFlag of "N" means the dialog was confirmed. An empty result list inserts
                // nothing, so Fillgv_FromPendingRoll never gets an empty list from here.
                if (frmobj.CancelFlag == "N")
                {
                    lstPendingInvoiceTran = frmobj.ObjlstInvoiceTran;
                    if (lstPendingInvoiceTran.Count > 0)
                    {
                        Fillgv_FromPendingRoll(lstPendingInvoiceTran);
                    }
                }
                // Forms shown with ShowDialog are not disposed when they close, so the dialog is
                // disposed here once its results have been read. The entry boxes are cleared
                // whether or not the dialog was cancelled.
                frmobj.Dispose();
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
        /// Rebuilds TemplstPendingInvoiceTran from the grid's item rows. This method has no try
        /// block, so a failed conversion or a null cell throws up to the caller, which is the catch
        /// in Add_Rawmaterial.
        /// </summary>
        public void Set_Existing_Value()
        {
            TemplstPendingInvoiceTran = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
            // Stops before the last grid row. Fillgv_FromPendingRoll reads that row's columns 28
            // and 35 as the totals.
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                // A null column 10 in any earlier row throws here. Only rows marked "I" are
                // collected.
                if (dataGridView1[10, i].Value.ToString() == "I")
                {
                    ABM6_Invoice.Defination.InvoiceTransaction SaveInvoiceTran = new ABM6_Invoice.Defination.InvoiceTransaction();

                    SaveInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[14, i].Value.ToString());
                    // Column 1 fills both the transaction id and the reference id, and every
                    // collected row is tagged with reference type "P".
                    SaveInvoiceTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    // Date, description and metres are copied only when the cell holds text, so
                    // blank cells keep the transaction object's defaults. Column 13 is copied
                    // whenever it is not null, even when it is empty.
                    if ((dataGridView1[3, i].Value != null) && (dataGridView1[3, i].Value.ToString() != ""))
                        SaveInvoiceTran.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[3, i].Value.ToString());
                    if ((dataGridView1[12, i].Value != null) && (dataGridView1[12, i].Value.ToString() != ""))
                        SaveInvoiceTran.Desc1__IT_Desc1 = dataGridView1[12, i].Value.ToString();
                    if (dataGridView1[13, i].Value != null)
                        SaveInvoiceTran.Desc4__IT_Desc4 = dataGridView1[13, i].Value.ToString();
                    SaveInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                    // Column 22 is converted as an integer here, and Fillgv_FromPendingRoll stores
                    // an item id in that column. A row whose column 22 holds other text makes
                    // Convert.ToInt32 throw.
                    SaveInvoiceTran.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[22, i].Value.ToString());
                    SaveInvoiceTran.ItemName = dataGridView1[7, i].Value.ToString();
                    SaveInvoiceTran.RefId__IT_refId = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    SaveInvoiceTran.RefType__IT_RefType = "P";
                    if ((dataGridView1[28, i].Value != null) && (dataGridView1[28, i].Value.ToString() != ""))
                        SaveInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                    TemplstPendingInvoiceTran.Add(SaveInvoiceTran);
                }
            }
        }

        /// <summary>
        /// Inserts one grid row per transaction returned by the pending-material dialog, after the
        /// item rows already present, and collects their ids into PurchaseIds.
        /// </summary>
        public void Fillgv_FromPendingRoll(List<ABM6_Invoice.Defination.InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {

                PurchaseIds = "";
                // The insert position starts at 1 and moves down one for every existing item row
                // whose id in column 1 is not "0". With two such rows, the first new row goes in
                // at index 3.
                int i = 1;
                for (int j = 0; j < dataGridView1.Rows.Count - 1; j++)
                {
                    if ((dataGridView1[10, j].Value.ToString() == "I") && (dataGridView1[1, j].Value.ToString() != "0"))
                    {
                        i++;
                    }
                }
                // blnGridChanged stays false for the whole insert loop, so any code that reads it
                // while these rows are added sees false.
                blnGridChanged = false;
                for (int j = 0; j < ObjlstInvoiceTran.Count; j++)
                {
                    // Each id is followed by a comma. For ids 12 and 15 this gives "12,15,", and
                    // the trailing comma is cut off after the loop.
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[j].Id__IT_Id.ToString() + ",";
                    dataGridView1.Rows.Insert(i, 1);
                    // Column 0 gets the insert index as the serial number. The item id and name in
                    // columns 4 and 5 come from the current selection, not from the transaction.
                    dataGridView1[0, i].Value = i;
                    dataGridView1[1, i].Value = ObjlstInvoiceTran[j].Id__IT_Id.ToString();
                    dataGridView1[2, i].Value = ObjlstInvoiceTran[j].Extra3__IT_Extra3.ToString();
                    dataGridView1[3, i].Value = ObjlstInvoiceTran[j].MfgDate__IT_MfgDate.ToString("dd/MM/yyyy");
                    dataGridView1[4, i].Value = alstItem.SelId;
                    dataGridView1[5, i].Value = alstItem.SelText;
                    dataGridView1[22, i].Value = ObjlstInvoiceTran[j].ItemId__IT_ItemId.ToString();
                    dataGridView1[7, i].Value = ObjlstInvoiceTran[j].ItemName.ToString();
                    dataGridView1[10, i].Value = "I";
                    dataGridView1[11, i].Value = ObjlstInvoiceTran[j].RefType__IT_RefType.ToString();
                    // The metre value goes into columns 24, 28, 29 and 33. Column 31 is fixed to
                    // "M", so these rows are always priced per metre.
                    dataGridView1[24, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView1[28, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView1[29, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView1[14, i].Value = ObjlstInvoiceTran[j].SrNo__IT_SrNo;
                    
                    
                    dataGridView1[31, i].Value = "M";
                    dataGridView1[33, i].Value = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    dataGridView1[34, i].Value = ObjlstInvoiceTran[j].Rate__IT_Rate;
                    double dblpcs = ObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                    double dblrate = ObjlstInvoiceTran[j].Rate__IT_Rate;
                    // Line amount is metres times rate, for example 25.5 m at 120 gives 3060,
                    // stored in column 35.
                    double dblsubTotal = dblpcs * dblrate;
                    dataGridView1[35, i].Value = dblsubTotal;
                    i++;
                }

                blnGridChanged = true;
                // Copies quantity and amount from the last grid row into txtP and txtTotal. A null
                // cell there throws into the catch.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                if (PurchaseIds.Length > 0)
                {
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                }
                Grig_Calculat(ref dataGridView1);
                // i has moved one past the last inserted row, so i - 1 selects the last row just
                // added.
                if (dataGridView1.Rows.Count > 1)
                {
                    dataGridView1.CurrentCell = dataGridView1[0, i - 1];
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Grig_Calculat(ref DataGridView dg)
        {
        }

        /// <summary>
        /// The raw-material checkbox picks the path. The manual path calls SetAddItemNew directly
        /// rather than through AddItem, so Flag and SaveFlag are not checked here.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkRawMaterial.Checked == true)
                {
                   Add_Rawmaterial();
                }
                else
                {
                    SetAddItemNew();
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
        /// Resets the entry controls after a row is added or the dialog closes. IntRow goes to -1,
        /// so no grid row counts as being edited.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                this.IntRow = -1;
                txtStockQty.Text = string.Empty;
                txtPcs.Text = "";                
                alstItem.Clear();
                txtRate.Text = string.Empty;
                txtItemRemarks.Text = "";  
                txtItemRemarks2.Text = "";
                this.cmbGroup.Focus();
                txtDesign.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row into the entry controls. It reads columns 7, 28 and 34, which
        /// are the same columns SetAddItemEdit writes, so values stay aligned from load to save.
        /// CurrentRow must not be null.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                // For a new invoice the item and group selection is left as it is. Only the grid
                // values are copied, including both remarks columns.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction ObjChallanTran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    string ItemName = alstItem.SelText;
                    string GrpName = this.cmbGroup.Text;
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks2.Text = dataGridView1[22, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    ABM6_Challan.Defination.PChallan ObjChallan = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction ObjChallanTran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();


                    // For a saved invoice the item is read by ItemId to set the item selector's
                    // name and id. The remarks boxes are not refilled in this branch.
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    this.alstItem.SelText = ObjItem.Name__IM_ItemName;
                    this.alstItem.SelId = System.Convert.ToInt32(ObjItem.Id__IM_ItemId);
                    ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                    // The group is looked up with GrpId.
                    ObjItemGroup = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = ObjItemGroup.Name__IM_ItemName.ToString();
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();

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
        /// Fills grid rows from the item details of each challan. For every detail it reads the
        /// item and then that item's group to fill the group columns.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {


                int ItemId;
                int GrpId;
                ABM6_Item.ItemGroup ObjGrpItem = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                // The detail index restarts at 0 for each challan, so every challan inserts its
                // rows at positions 1, 2 and so on. With two challans of two items each, the
                // second challan's rows end up above the first's.
                for (int j = ObjlstChallanTran.Count, l = 0; l < j; l++)
                {
                    for (int i = 0; i < ObjlstChallanTran[l].ItemDetail.Count; i++)
                    {
                        AddColumns();
                        dataGridView1.Rows.Insert(i + 1, 1);
                        dataGridView1[0, i + 1].Value = i + 1;
                        ItemId = Convert.ToInt32(ObjlstChallanTran[l].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                        GrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjGrpItem = Program.ObjItemDL.ReadGrpItem(GrpId);
                        // Column 1 is fixed to "1" for these rows. Columns 32 and 33 get stock and
                        // invoice quantity as doubles, while rate and line amount are stored as
                        // text.
                        dataGridView1[1, i + 1].Value = "1";
                        dataGridView1[2, i + 1].Value = GrpId;
                        dataGridView1[3, i + 1].Value = ObjGrpItem.Name__IM_ItemName;
                        dataGridView1[4, i + 1].Value = ObjlstChallanTran[l].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, i + 1].Value = ObjlstChallanTran[l].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, i + 1].Value = "I";
                        dataGridView1[6, i + 1].Value = ObjlstChallanTran[l].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, i + 1].Value = ObjlstChallanTran[l].ItemDetail[i].Desc2__IT_Desc2;
                        dataGridView1[32, i + 1].Value = (Convert.ToDouble(ObjlstChallanTran[l].ItemDetail[i].StockQty__IT_StockQty.ToString()));
                        dataGridView1[33, i + 1].Value = (Convert.ToDouble(ObjlstChallanTran[l].ItemDetail[i].InvQty__IT_InvQty.ToString()));
                        dataGridView1[28, i + 1].Value = (Convert.ToDouble(ObjlstChallanTran[l].ItemDetail[i].Pcs__IT_Pcs.ToString()));
                        dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[l].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, i + 1].Value = "Mtrs.";
                        dataGridView1[34, i + 1].Value = ObjlstChallanTran[l].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, i + 1].Value = ObjlstChallanTran[l].ItemDetail[i].SubTotal__IT_SubTotal.ToString();

                    }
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
        /// Loads invoice Id into the header controls and the grid. The raw-material checkbox is
        /// disabled first, so the entry mode of a saved invoice cannot be switched.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {

            try
            {
                chkRawMaterial.Enabled = false;
               
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "I");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstcustomerNew.SelId = Int32.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = (ObjInvoice.CustName.ToString());
                dtpDate.Value = (ObjInvoice.Date__IM_Date);
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash";
                }
                else
                {
                    cmbCashCredit.Text = "Credit";
                }
                this.strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                cmbformreq.Text = ObjInvoice.From__IM_From.ToString();
                alstAgent.SelId = Int32.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = (ObjInvoice.AgentName.ToString());
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                cmbtaxtype.Text = ObjInvoice.TaxTypeName.ToString();
                cmbInvType.Text = ObjInvoice.InvoiceTypeName.ToString();
                // Looks for the sales account whose Value equals the stored account id. There is
                // no break, so the last match wins, and with no match cmbSales keeps its current
                // text.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem oWeldanoItem = new AmisysItem();
                    oWeldanoItem = (AmisysItem)cmbSales.Items[i];
                    if (oWeldanoItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = oWeldanoItem.Text;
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
                // A Note1 of "T" marks a raw-material invoice. It checks the box and loads rows
                // through Fillgv_RowMaterial, and any other value uses Fillgv.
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
                // In raw-material mode the manual entry boxes are disabled, because Add then goes
                // to Add_Rawmaterial, which does not read them.
                if (chkRawMaterial.Checked == true)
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
                this.FillSetChargesAndTotal();
                blnGridChanged = true;
                // The received amount and its label are only shown when something has been
                // received. Otherwise they keep their current visibility.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // Set last, so after loading the box shows the stored bill amount.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the whole form for a new invoice. After the general clear it rebuilds each fixed
        /// choice list and selects its first entry: Credit, Y and PCS.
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
                // Items are cleared before they are added, so calling this method more than once
                // does not repeat the choices.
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
                chkRawMaterial.Checked = false;
                // Ends with the form's defaults of one bale and "Readymade Goods" as transport
                // remarks. These are set after the general clear, so they stay in place.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                txtTranRemarks.Text = "Readymade Goods";
                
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
