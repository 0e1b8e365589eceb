/*
 * Drives the item grid of a purchase invoice form: it builds the grid, loads saved lines into it,
 * turns the entry controls into new or edited grid lines, and fills the sales-account and
 * item-group combos and the print-preview option. AddColumns lays out the columns and hides row 0,
 * and Fillgv and SetAddItemNew then place item lines from index 1 down. AddItem picks
 * SetAddItemNew or SetAddItemEdit from SaveFlag and Flag. These share state: Flag ("N" adds, "E"
 * edits), IntRow (the row being edited, -1 when none), blnGridChanged, and the "I" marker in
 * column 10 that tags item lines. Every method catches its own exceptions, shows the message and
 * writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Account;
using ClassLibrary1;
using Weldano;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using System.Reflection;
using ABM6_Item;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.SqlTypes;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseVNTNew : Form
    {
        /// <summary>
        /// Loads the stored lines of purchase document Id into the grid, one row per transaction
        /// returned by Read_TransactionNew, and recalculates the grid once every row is in place.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                List<PurchaseTransaction> PurchaseTransList = new List<PurchaseTransaction>();
                PurchaseTransList = ObjPurchaseDL.Read_TransactionNew(Id);
                // Held false while rows are written and set back to true only after
                // InvoiceGridCalculate has run, so for the whole fill the flag reads false.
                blnGridChanged = false;
                for (int i = 0; i < PurchaseTransList.Count; i++)
                {
                    // Inserting at i + 1 keeps row 0, the hidden row left by AddColumns, at the
                    // top; the first transaction goes to row 1, the second to row 2, and rows
                    // already below are pushed down.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 holds the document Id for loaded lines, where SetAddItemNew and
                    // SetAddItemEdit store the selected customer id instead.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = PurchaseTransList[i].GroupNo;
                    dataGridView1[3, i + 1].Value = PurchaseTransList[i].GrpName;
                    dataGridView1[4, i + 1].Value = PurchaseTransList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = PurchaseTransList[i].ItemName.ToString();
                    // The "I" in column 10 marks the row as an item line; SetAddItemNew counts
                    // these markers to find where to insert and uses them to look for duplicate
                    // items.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = PurchaseTransList[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = PurchaseTransList[i].Desc2__IT_Desc2;
                    dataGridView1[23, i + 1].Value = PurchaseTransList[i].Remark1__IT_Remark1;
                    dataGridView1[24, i + 1].Value = PurchaseTransList[i].Remark3__IT_Remark3;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(PurchaseTransList[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(PurchaseTransList[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(PurchaseTransList[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = PurchaseTransList[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = PurchaseTransList[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, i + 1].Value = PurchaseTransList[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = PurchaseTransList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = PurchaseTransList[i].SubTotal__IT_SubTotal.ToString();

                    // On each pass the pieces and total boxes take their values from the grid's
                    // last row, which is whatever row sits at the end, not necessarily the one
                    // just inserted.
                    Int32 rowCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rowCount - 1].Value.ToString();
                }
                // The "F" mode recalculation runs once over the complete grid, after the loop, so
                // no row is computed from a half-filled grid.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                // The error text is built as "Err ~ form name ~ method name() : message Source :
                // source", with the method name taken by reflection at run time; it is shown in a
                // message box and then written to the exception log, and each method here does the
                // same.
                LogMessage = "Err ~ " + this.Name + " ~  " + Convert.ToString(MethodBase.GetCurrentMethod().Name) +
                                                  "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Meant for a KeyPress handler: it lets only the digits, backspace and a single decimal
        /// point through to the text box, and marks any other key as handled so it is dropped.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text has a point, a second one is refused; for example with "12.5"
                // typed, pressing "." is dropped, but "3" or backspace still get through.
                if (t.Text.Contains("."))
                {
                    // Character codes 48 to 57 are "0" to "9" and 8 is backspace.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                    { e.Handled = true; }
                    else
                    { e.Handled = false; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + Convert.ToString(MethodBase.GetCurrentMethod().Name) +
                                                  "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the print-preview check box from the PrintPreview key of the PurchaseInvoiceNew
        /// section in the company INI file.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                String PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");

                // Only "T" and "F" change the box; any other stored value leaves it in its current
                // state.
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + Convert.ToString(MethodBase.GetCurrentMethod().Name) +
                                                  "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbsales with the accounts returned by ReadAccountAll for the purchase account id
        /// held in Program.oGlobal, and shows the entry whose id equals that account id.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string accid = "0";
                accid = Program.oGlobal.PurchaseAcc.ToString();
                List<ABM6_Account.Account> SalesAccountlist = new List<ABM6_Account.Account>();
                SalesAccountlist = Program.ObjAccountDL.ReadAccountAll(accid);
                if (SalesAccountlist.Count > 0)
                {
                    for (int i = 0; i < SalesAccountlist.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(SalesAccountlist[i].Name__AM_AccName.ToString(), SalesAccountlist[i].Id__AM_AccId));
                        // Because the combo was cleared first and gets one item per account in
                        // list order, combo index i is always account i, so Items[i] is the
                        // matching entry.
                        if (SalesAccountlist[i].Id__AM_AccId.ToString() == accid)
                        {
                            cmbsales.Text = cmbsales.Items[i].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + Convert.ToString(MethodBase.GetCurrentMethod().Name) +
                                                  "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbGroup with an "--ALL--" entry followed by every item group, and shows the group
        /// stored in Program.oGlobal.ItemGroupP.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> Itemgrouplist = new List<ItemGroup>();
                Itemgrouplist = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                // "--ALL--" takes index 0 with value 0, which shifts each group one place down;
                // that is why the match below reads Items[i + 1].
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (Itemgrouplist.Count > 0)
                {
                    for (int i = 0; i < Itemgrouplist.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(Itemgrouplist[i].Name__IM_ItemName.ToString(), Itemgrouplist[i].Id__IM_ItemId));
                        if (Itemgrouplist[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // An ItemGroupP of 0 selects "--ALL--"; this and the match above run only when
                    // at least one group was returned, so with no groups the combo holds "--ALL--"
                    // but its text is not set.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + Convert.ToString(MethodBase.GetCurrentMethod().Name) +
                                                  "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the invoice grid from nothing: it drops all rows and columns, sets full-row
        /// selection, lets SetGridViewInvoice lay out the "PurchaseInvoiceNew" columns and hides
        /// the first row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With no new-row placeholder, Rows.Count counts only real rows, so Rows.Count - 1
                // in the other methods is the last real row.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 stays in the grid but hidden, and item lines are placed from index 1; this
                // line needs SetGridViewInvoice to have created at least one row, or it throws and
                // the catch reports it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + Convert.ToString(MethodBase.GetCurrentMethod().Name) +
                                                  "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult m = MessageBox.Show("Do You want to allow Duplicate Item ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (m == DialogResult.No)
                { return; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + Convert.ToString(MethodBase.GetCurrentMethod().Name) +
                                                  "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds grid lines from the entry controls: one line per checked bale in lstBaleNo, or a
        /// single line from the text boxes when no bale is checked; it then resets the entry
        /// controls and moves to the new line.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // A SelId of 0 means no item is chosen, and nothing is added.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text.ToString() == "")
                { txtPcs.Text = "0"; }
                if (txtMeterQty.Text.ToString() == "")
                { txtMeterQty.Text = "0"; }
                if (txtRate.Text.ToString() == "")
                { txtRate.Text = "0"; }
                DialogResult result;
                // The unit test here ignores case, so "Mtrs" and "MTRS" both check meters; only
                // the quantity of the chosen unit must be above zero, unless the user agrees to
                // zero.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    { result = MessageBox.Show("Do You want to allow Zero Meters ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        txtMeterQty.Focus(); return;
                    }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    { result = MessageBox.Show("Do You want to allow Zero Pcs ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        txtPcs.Focus(); return;
                    }
                    }
                }
                
                // The zero-rate question is asked in both units and after the quantity question,
                // so one entry can raise two prompts.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                { result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    txtRate.Focus(); return;
                }
                }
                int c = 0;

                // Each checked bale becomes a grid line of its own, with the bale's values in the
                // pieces and meters columns and the shared item, design, rate and remarks from the
                // controls.
                for (int i = 0; i < lstBaleNo.Items.Count; i++)
                {
                    if (lstBaleNo.GetItemChecked(i))
                    {
                        c = 1;
                        // With Flag "N" a new row is inserted; otherwise the row at IntRow is
                        // overwritten for the first checked bale only, and Flag is set to "N" so
                        // every later checked bale gets a new row.
                        if (Flag == "N")
                        {
                            // c starts at 1 and rises by one per "I" row, so the new row goes just
                            // under the last item line; for example with item lines at rows 1 to
                            // 3, c ends at 4 and the row is inserted at index 4.
                            for (int k = 0; k <= dataGridView1.Rows.Count - 1; k++)
                            {
                                if (dataGridView1[10, k].Value.ToString() == "I")
                                { c++; }
                            }
                            dataGridView1.Rows.Insert(c, 1);
                        }
                        else
                        { c = IntRow; Flag = "N"; }
                        dataGridView1[0, c].Value = c;
                        dataGridView1[1, c].Value = alstCustomer.SelId;
                        dataGridView1[2, c].Value = alstItem.SelGroupId.ToString();
                        dataGridView1[3, c].Value = alstItem.SelGroup.ToString();
                        dataGridView1[4, c].Value = alstItem.SelId;
                        dataGridView1[5, c].Value = alstItem.SelText;
                        dataGridView1[6, c].Value = alstDesign.SelId;
                        dataGridView1[7, c].Value = alstDesign.SelText;
                        dataGridView1[10, c].Value = "I";

                        dataGridView1[24, c].Value = txtNoOfBale.Text.ToString();

                        // The bale's Text goes to column 23 as its bale number, its Value2 to
                        // column 28, the pieces column, and its Value4 to column 29, the meters
                        // column.
                        dataGridView1[23, c].Value = ((AmisysItem)lstBaleNo.Items[i]).Text.ToString();
                        dataGridView1[28, c].Value = ((AmisysItem)lstBaleNo.Items[i]).Value2.ToString();
                        dataGridView1[29, c].Value = ((AmisysItem)lstBaleNo.Items[i]).Value4.ToString();
                        if (cmbPCSMtrs.Text == "PCS")
                        { dataGridView1[31, c].Value = "P"; }
                        else
                        { dataGridView1[31, c].Value = "M"; }
                        if (cmbPCSMtrs.Text == "PCS")
                        { dataGridView1[32, c].Value = txtPcs.Text.ToString(); }
                        else
                        { dataGridView1[32, c].Value = txtMeterQty.Text.ToString(); }
                        dataGridView1[33, c].Value = txtPcs.Text.ToString();
                        dataGridView1[34, c].Value = (double.Parse(txtRate.Text.ToString()));
                        double MeterQty = 0;
                        // The quantity for the total comes from the bale's own pieces or meters in
                        // column 28 or 29, not from the text boxes, whose values go only to
                        // columns 32 and 33.
                        if (cmbPCSMtrs.Text == "PCS")
                        { MeterQty = Convert.ToDouble(dataGridView1[28, c].Value.ToString()); }
                        else
                        { if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "") { MeterQty = Convert.ToDouble(dataGridView1[29, c].Value.ToString()); } }
                        double rate = Convert.ToDouble(txtRate.Text);
                        // In meters mode the total is the bale's meters times rate, otherwise its
                        // pieces times rate; for example 12.5 meters at a rate of 80 gives 1000.
                        double Total = MeterQty * rate;
                        dataGridView1[35, c].Value = Total.ToString();
                        dataGridView1[21, c].Value = txtItemRemarks.Text;
                    }
                }

                // With no bale checked, a single line is built from the text boxes, after a check
                // for the same item already in the grid.
                if (lstBaleNo.CheckedItems.Count == 0)
                {
                    c = 1;
                    String blnDuplicate = "";

                    Int32 rowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < rowCount; i++)
                    {
                        // The row at IntRow is left out so that an edited line is not matched
                        // against itself; with IntRow at -1 every item line is compared.
                        if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                        {
                            if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                            {
                                blnDuplicate = "T";
                            }
                        }
                    }

                    // Answering No returns before any row is inserted or changed.
                    if (blnDuplicate.ToString() == "T")
                    {
                        DialogResult m = MessageBox.Show("Do You want to allow Duplicate Item ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (m == DialogResult.No)
                        { alstItem.Focus(); return; }
                    }
                    // Same insertion rule as for bales: a new row under the last item line when
                    // Flag is "N", otherwise the row at IntRow is overwritten.
                    if (Flag == "N")
                    {
                        for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                        {
                            if (dataGridView1[10, i].Value.ToString() == "I")
                            { c++; }
                        }
                        dataGridView1.Rows.Insert(c, 1);
                    }
                    else
                    { c = IntRow; }
                    dataGridView1[0, c].Value = c;
                    dataGridView1[1, c].Value = alstCustomer.SelId;
                    dataGridView1[2, c].Value = alstItem.SelGroupId.ToString();
                    dataGridView1[3, c].Value = alstItem.SelGroup.ToString();
                    dataGridView1[4, c].Value = alstItem.SelId;
                    dataGridView1[5, c].Value = alstItem.SelText;
                    dataGridView1[6, c].Value = alstDesign.SelId;
                    dataGridView1[7, c].Value = alstDesign.SelText;
                    dataGridView1[10, c].Value = "I";

                    // Here the bale number is the one typed in txtTrnasBaleNo, and pieces and
                    // meters come straight from their text boxes.
                    dataGridView1[23, c].Value = txtTrnasBaleNo.Text.ToString();
                    dataGridView1[24, c].Value = txtNoOfBale.Text.ToString();

                    dataGridView1[28, c].Value = txtPcs.Text.ToString();
                    dataGridView1[29, c].Value = txtMeterQty.Text.ToString();

                    if (cmbPCSMtrs.Text == "PCS")
                    { dataGridView1[31, c].Value = "P"; }
                    else
                    { dataGridView1[31, c].Value = "M"; }
                    if (cmbPCSMtrs.Text == "PCS")
                    { dataGridView1[32, c].Value = txtPcs.Text.ToString(); }
                    else
                    { dataGridView1[32, c].Value = txtMeterQty.Text.ToString(); }
                    dataGridView1[33, c].Value = txtPcs.Text.ToString();
                    dataGridView1[34, c].Value = (double.Parse(txtRate.Text.ToString()));
                    double MeterQty = 0;
                    if (cmbPCSMtrs.Text == "PCS")
                    { MeterQty = Convert.ToDouble(txtPcs.Text); }
                    else
                    { if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "") { MeterQty = Convert.ToDouble(txtMeterQty.Text); } }
                    double rate = Convert.ToDouble(txtRate.Text);
                    double Total = MeterQty * rate;
                    dataGridView1[35, c].Value = Total.ToString();
                    dataGridView1[21, c].Value = txtItemRemarks.Text;
                }
                // Moving to the last row first and then to row c leaves the current cell on the
                // line just written.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, c];
                // The pieces and total boxes take their values from the grid's last row, the same
                // rule as in Fillgv.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Leaving add mode: Flag back to "N" and the button caption back to "&Add", where
                // the ampersand makes Alt+A its access key.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
                Fill_ListBox();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + Convert.ToString(MethodBase.GetCurrentMethod().Name) +
                                                  "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Earlier way of adding one line from the entry controls: no bale list, no customer
        /// column, and the group taken from cmbGroup instead of from the selected item.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int c = 1;
                Int32 rowCount = dataGridView1.Rows.Count;

                // The question is asked once for each existing line with the same item, so an item
                // already on two lines raises two prompts, and a No to any of them aborts.
                for (int i = 0; i < rowCount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult m = MessageBox.Show("Do You want to allow Duplicate Item ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (m == DialogResult.No)
                            { return; }
                        }
                    }
                }
                // A single question covers zero pieces and zero rate together, asked before the
                // blank-to-zero defaults further down are applied.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult m = MessageBox.Show("Do You want to allow Zero Value ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (m == DialogResult.No)
                    { return; }
                }
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    { c++; }
                }
                dataGridView1.Rows.Insert(c, 1);
                dataGridView1[0, c].Value = c;
                // The group stored is whatever cmbGroup has selected; with "--ALL--" that is the
                // value 0 and the text "--ALL--".
                AmisysItem objItemGroup = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, c].Value = objItemGroup.Value.ToString();
                dataGridView1[3, c].Value = objItemGroup.Text.ToString();
                dataGridView1[4, c].Value = alstItem.SelId;
                dataGridView1[5, c].Value = alstItem.SelText.ToString();
                dataGridView1[6, c].Value = alstDesign.SelId;
                dataGridView1[7, c].Value = alstDesign.SelText;
                dataGridView1[10, c].Value = "I";
                if (txtPcs.Text == "")
                { txtPcs.Text = "0"; }
                dataGridView1[28, c].Value = double.Parse(txtPcs.Text.ToString());
                // This path writes the rate type as a lowercase "p" and stores the total as a
                // double, where SetAddItemNew and SetAddItemEdit write "P" or "M" and a string.
                dataGridView1[31, c].Value = "p".ToString();
                dataGridView1[33, c].Value = double.Parse(txtPcs.Text.ToString());
                if (txtRate.Text == "")
                { txtRate.Text = "0.0"; }
                dataGridView1[34, c].Value = double.Parse(txtRate.Text);
                double pcs = Convert.ToDouble(txtPcs.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                double Total = pcs * rate;
                dataGridView1[35, c].Value = Total;
                dataGridView1[21, c].Value = txtItemRemarks.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + Convert.ToString(MethodBase.GetCurrentMethod().Name) +
                                                  "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites the grid line at IntRow with the entry controls, after the same zero checks
        /// as adding, and then leaves edit mode.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // IntRow must point at an existing row; Clear_GridTextBoxes sets it to -1, and
                // writing to row -1 throws, which ends in the catch.
                int c = IntRow;
                Int32 rowCount = dataGridView1.Rows.Count;

                if (txtPcs.Text.ToString() == "")
                { txtPcs.Text = "0"; }
                if (txtMeterQty.Text == "")
                { txtMeterQty.Text = "0"; }
                if (txtRate.Text == "")
                { txtRate.Text = "0"; }
                if (txtMeterQty.Text.ToString() == "")
                { txtMeterQty.Text = "0"; }
                DialogResult result;
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    // Here the quantity and the rate are checked together under one question, and
                    // answering No also sets Flag to "N", so the form leaves edit mode without
                    // changing the row.
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    { result = MessageBox.Show("Do You want to allow Zero Meters ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    { Flag = "N"; return; }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        result = MessageBox.Show("Do You want to allow Zero Pcs ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        { Flag = "N"; return; }
                    }
                }

                // Pieces must be above zero in both units, so a meters line with 0 pieces and 10
                // meters passes the question above but stops here, and Flag stays "E".
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
                dataGridView1[2, c].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, c].Value = alstItem.SelGroup.ToString();
                dataGridView1[0, c].Value = c;
                dataGridView1[1, c].Value = alstCustomer.SelId;
                dataGridView1[4, c].Value = alstItem.SelId.ToString();
                dataGridView1[5, c].Value = alstItem.SelText.ToString();
                dataGridView1[6, c].Value = alstDesign.SelId;
                dataGridView1[7, c].Value = alstDesign.SelText;
                dataGridView1[10, c].Value = "I";
                dataGridView1[23, c].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[24, c].Value = txtNoOfBale.Text.ToString();
                dataGridView1[28, c].Value = txtPcs.Text.ToString();
                dataGridView1[29, c].Value = txtMeterQty.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                { dataGridView1[31, c].Value = "P"; }
                else
                { dataGridView1[31, c].Value = "M"; }
                if (cmbPCSMtrs.Text == "PCS")
                { dataGridView1[32, c].Value = txtPcs.Text.ToString(); }
                else
                { dataGridView1[32, c].Value = txtMeterQty.Text.ToString(); }
                dataGridView1[33, c].Value = txtPcs.Text.ToString();
                dataGridView1[29, c].Value = txtMeterQty.Text.ToString();
                // The rate is stored here as the text from the box, while SetAddItemNew stores it
                // as a double.
                dataGridView1[34, c].Value = txtRate.Text.ToString();
                double MeterQty = 0;
                if (cmbPCSMtrs.Text == "PCS")
                { MeterQty = Convert.ToDouble(txtPcs.Text); }
                else
                {
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    { MeterQty = Convert.ToDouble(txtMeterQty.Text); }
                }
                double rate = Convert.ToDouble(txtRate.Text);
                double Total = MeterQty * rate;
                dataGridView1[35, c].Value = Total.ToString();
                dataGridView1[21, c].Value = txtItemRemarks.Text;
                // rowCount was read before the edit, and editing adds no rows, so it still points
                // at the last row.
                txtP.Text = dataGridView1[28, rowCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rowCount - 1].Value.ToString();
                Flag = "N";
                btnAdd.Text = "&Add";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + Convert.ToString(MethodBase.GetCurrentMethod().Name) +
                                                  "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Routes the Add button's work: new or edited lines are taken only when SaveFlag is "New"
        /// or "Edit", and then Flag "N" adds and Flag "E" overwrites the row at IntRow.
        /// </summary>
        public void AddItem(Int64 Id)
        {
            try
            {
                // Any other SaveFlag, or a Flag other than "N" or "E", leaves the grid untouched.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + Convert.ToString(MethodBase.GetCurrentMethod().Name) +
                                                  "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties the line-entry text boxes, runs the item selection handler, focuses the group
        /// combo and marks that no row is being edited.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtTrnasBaleNo.Text = "";
                txtNoOfBale.Text = "";
                txtRate.Text = "";
                txtPcs.Text = "";
                txtMeterQty.Text = "";
                txtItemRemarks.Text = "";
                alstItem_SelIndexChanged();
                cmbGroup.Focus();
                // -1 means no row is being edited; the duplicate check in SetAddItemNew then
                // compares every item line.
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + Convert.ToString(MethodBase.GetCurrentMethod().Name) +
                                                  "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
