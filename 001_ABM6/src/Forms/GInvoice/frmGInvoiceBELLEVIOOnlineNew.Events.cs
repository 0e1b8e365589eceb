/*
 * Drives an invoice-entry form's reactions to user input. Choosing an item reads an item rate type
 * from the company INI file, loads item rows through the item data layer and fills the inclusive
 * rate (txtRateNetAmt) and the item detail boxes. GST_Fuction then divides tax and cess out of
 * that rate to get the base rate, and works out line total, discount, taxable amount, each tax and
 * the net amount, and it runs again on every change to txtPcs. The selected sales type sets the
 * prefix and the next invoice number, and grid cell entry decides whether the grid is editable.
 * Most handlers catch exceptions, log them through Program.oGlobal.objLog and show them in a
 * message box.
 */
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOOnlineNew : Form
    {
        /// <summary>
        /// Makes the whole grid read-only and then unlocks it only in three cases: column 0 of the
        /// second-to-last row; rows whose column 10 holds "I" when one of columns 9, 13, 28, 29,
        /// 40, 46, 48 or 50 is entered; and column 34 of the row eight from the end. For example,
        /// with 10 rows, entering row 8 column 0 unlocks the grid, while entering row 9 never does.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Locking first gives every path a read-only default, and each unlocking branch
                // returns straight away, so nothing after it can lock the grid again.
                dataGridView1.ReadOnly = true;
                dataGridView1.ReadOnly = true;
                // The final row is excluded before any check, so it stays read-only whatever
                // column is entered.
                if (e.RowIndex != (dataGridView1.Rows.Count - 1))
                {
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    // An empty or null column 10 skips both remaining checks, including the column
                    // 34 case, so such rows stay locked.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            if (e.ColumnIndex == 9 || e.ColumnIndex == 13 || e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40
                            || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                            {
                                // Column 34 is painted with this group but is not in the list
                                // above, so entering it on an "I" row falls through to the check
                                // at the end of this block.
                                dataGridView1[9, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[13, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;

                                // This runs after the group is painted, so the entered cell's sea
                                // green replaces the pink set a moment before.
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }
                        // This is reached only when column 10 is non-empty and the "I" branch did
                        // not return. With 20 rows, it unlocks column 34 of row 12 only.
                        if (e.ColumnIndex == 34 && e.RowIndex == dataGridView1.Rows.Count - 8)
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // The message carries the form name and, via reflection, the name of the failing
                // method. The exception is shown and logged, and it does not propagate.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Treats each row of dt as a quantity slab between R_FromQty and R_ToQty and writes the
        /// matching row's CRate, or IM_SRate1 when CRate is not positive, into txtRateNetAmt. Later
        /// matching rows overwrite earlier ones, so the last match wins. For example, with rows (1
        /// to 10, CRate 50) and (11 to 0, CRate 45) and 12 pieces, the first row fails and the
        /// second, being open-ended, sets 45. An empty table or no match leaves the rate as it was.
        /// </summary>
        public void Get_Rate_byRateList(DataTable dt)
        {
            try
            {
                // Nothing happens unless an item is selected with a positive SelId.
                if (alstItem.SelId > 0)
                {

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double fqty = 0;
                        double tqty = 0;
                        double iPcs = 0;
                        if (txtPcs.Text.Trim() != "")
                        {
                            // Pieces are read from the form at call time, so a rate picked before
                            // pieces are entered is matched against 0. Non-numeric text throws and
                            // is caught below.
                            iPcs = double.Parse(txtPcs.Text.ToString());
                        }
                        // Zero or negative bounds stay at 0, which marks that side of the slab as
                        // absent.
                        if (double.Parse(dt.Rows[i]["R_FromQty"].ToString()) > 0)
                        {
                            fqty = double.Parse(dt.Rows[i]["R_FromQty"].ToString());
                        }
                        if (double.Parse(dt.Rows[i]["R_ToQty"].ToString()) > 0)
                        {
                            tqty = double.Parse(dt.Rows[i]["R_ToQty"].ToString());
                        }
                        if (fqty > 0 || tqty > 0)
                        {


                            // A bounded slab includes both ends, so 10 pieces match a 1-to-10 row.
                            if (tqty > 0)
                            {
                                if (iPcs >= fqty && iPcs <= tqty)
                                {
                                    if (double.Parse(dt.Rows[i]["CRate"].ToString()) > 0)
                                    {
                                        txtRateNetAmt.Text = dt.Rows[i]["CRate"].ToString();
                                    }
                                    else
                                    {
                                        txtRateNetAmt.Text = dt.Rows[i]["IM_SRate1"].ToString();
                                    }
                                }
                            }
                            else
                            {
                                // A zero upper bound makes the slab open-ended: any quantity at or
                                // above the lower bound matches.
                                if (iPcs >= fqty)
                                {
                                    if (double.Parse(dt.Rows[i]["CRate"].ToString()) > 0)
                                    {
                                        txtRateNetAmt.Text = dt.Rows[i]["CRate"].ToString();
                                    }
                                    else
                                    {
                                        txtRateNetAmt.Text = dt.Rows[i]["IM_SRate1"].ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A row with neither bound reads its rate from the table's first row,
                            // not from row i.
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }


                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the item selection changes. It publishes the item id globally, clears the MRP
        /// combo, fills the rate according to the configured rate type, copies item details from
        /// the first row of the loaded table, and binds purchase-history MRPs to cmbMRP. Focus
        /// moves to cmbMRP even when no item is selected.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    cmbMRP.Text = "";
                    cmbMRP.DataSource = null;
                    // The rate type comes from the SalesInvoiceNew section of the company INI and
                    // defaults to "1". Any value not handled below falls into the final branch.
                    string CN_Item_Rate_Type = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long CustId = 0;
                    if (CN_Item_Rate_Type == "5")////ratelist
                    {
                        // The customer for rate-list pricing is the value of the rate-list combo's
                        // selected AmisysItem. An empty selection throws and is caught below.
                        CustId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CustId, alstItem.SelId);
                        // The slab lookup uses whatever txtPcs holds now, and this method is the
                        // only place shown that calls it.
                        Get_Rate_byRateList(dt);
                    }
                    else if (CN_Item_Rate_Type == "2")//2-->last sales rate
                    {
                        CustId = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CustId, alstItem.SelId);
                        // Every pass writes the same first-row value, so the result is the same as
                        // one assignment, and an empty table leaves the rate unchanged.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (CN_Item_Rate_Type == "4")//4-->last avarage item sales rate
                    {
                        // This branch reads with customer 0 instead of the selected customer.
                        CustId = 0;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CustId, alstItem.SelId);
                        if (dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                                {
                                    txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                                }
                                else
                                {
                                    txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                                }
                            }
                        }
                    }
                    else if (CN_Item_Rate_Type == "1")
                    {
                        // CustId is still 0 here, and only IM_SRate1 is used, with no CRate check.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CustId, alstItem.SelId);
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (CN_Item_Rate_Type == "0")//ikda item cha avrage salesrate full
                    {
                        // This is the only branch that reads through ReadItemInvoice_Qty_dt, and
                        // the details below then come from that table.
                        dt = Program.ObjItemDL.ReadItemInvoice_Qty_dt(CustId, alstItem.SelId);
                        if (dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                                {
                                    txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                                }
                                else
                                {
                                    txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                                }
                            }
                        }
                    }
                    else//item sales rate system--3
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CustId, alstItem.SelId);
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }

                    // The remark is kept aside and written into cmbMRP only after the combo is
                    // bound. Binding a DataSource can change the combo's text, so the remark has
                    // to come last.
                    string _Remark = "";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Item details always come from row 0. A null or empty IM_HSNId makes
                        // long.Parse throw, which skips the remaining fields and the MRP binding.
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        txtBarCode.Text = dt.Rows[0]["IM_Extra5"].ToString();
                        txtGodown.Text = dt.Rows[0]["Godown"].ToString();
                        _Remark = dt.Rows[0]["IM_Remark1"].ToString();
                        txtIPacking.Text = dt.Rows[0]["IM_Packing"].ToString();
                        txtStock.Text = dt.Rows[0]["Stock"].ToString();
                        txtColor.Text = dt.Rows[0]["IM_Extra4"].ToString();
                        txtCarton.Text = dt.Rows[0]["IM_PcsPerCarton"].ToString();
                    }
                    DataTable dtMRP = new DataTable();
                    // The purchase history for the item is filled into dtMRP through the ref
                    // parameter.
                    Program.ObjItemDL.ReadAll_DataTable_PurchaseHistory(alstItem.SelId, ref dtMRP);
                    if (dtMRP.Rows.Count > 0)
                    {
                        // Each entry shows IT_Mrp and carries IT_Rate as its value. GST_Fuction
                        // later parses cmbMRP.Text as the MRP when the cess type is "MRP".
                        cmbMRP.DisplayMember = "IT_Mrp";
                        cmbMRP.ValueMember = "IT_Rate"; ;
                        cmbMRP.DataSource = dtMRP;

                    }
                    cmbMRP.Text = _Remark;

                }
                // Focus moves here even when SelId is not positive, since this call sits outside
                // the selection check.
                cmbMRP.Focus();
            }
            catch (System.Exception EX)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Each change of sales type recomputes the prefix and the invoice number.
                Get_InvNo();
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Gets the prefix from the selected sales type, the next number for that prefix, and the
        /// formatted invoice number. Any failure is logged, leaving the fields as far as they got.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // cmbSales must be bound to rows carrying an AM_Prefix column. No selection, or an
                // item that is not a DataRowView, throws here, so the fields keep their earlier
                // values.
                DataRowView dr = (DataRowView)cmbSales.SelectedItem;
                DataRow k = dr.Row;
                string prefix = k["AM_Prefix"].ToString();
                txtPrefix.Text = prefix;
                txtPrefix.Text = prefix; string checkprefix = txtPrefix.Text;
                // The next number for this prefix goes into txtInvNo and is parsed back as an int
                // to build the formatted number, so a non-numeric result stops the method before
                // txtInvoiceNo is set.
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(checkprefix));
                int invoinceno = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invoinceno);
            }
            catch (System.Exception ex)
            {
                // Unlike the other handlers, this one only logs, with no message box.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character codes 48 to 57 are the digits '0' to '9', and 8 is backspace. Every
                // other typed character, including '.' and '-', is swallowed, so only whole
                // non-negative numbers can be typed.
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The same digits-and-backspace filter applies to the invoice number box.
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing control across cells, so detaching before attaching
            // keeps exactly one subscription. Without the removal, each edit would add another
            // copy of the handler.
            e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
            e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
        }

        private void txtRateNetAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRateNetAmt, e);
        }
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The challan date follows the invoice date on every change. A challan date set by
                // hand lasts only until the invoice date changes again.
                dtpChallanDate.Value = dtpDate.Value;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The try block is empty, so typing in txtCut is not filtered.
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the globally shared selection ids, re-enables the MDI parent's menu strip and
        /// tool strip, and puts a fresh form instance in Program.frmZGInvoiceNew for the next time
        /// it is opened.
        /// </summary>
        private void frmGInvoiceTLRNOnlineNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            ((MDI.mdi1ABM6)this.MdiParent).Controls["menuStrip"].Enabled = true;
            ((MDI.mdi1ABM6)this.MdiParent).Controls["toolStrip1"].Enabled = true;
            Program.frmZGInvoiceNew = new frmGInvoiceBELLEVIOOnlineNew();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {

        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }

        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each of '.', '=' and '%' is checked in that order, and once one is present, typing
            // it again is blocked. With a '.' already present, '=' and '%' are still allowed, so
            // "5.5%" can be typed. With a '=' or '%' present, only digits, backspace and '.' pass,
            // so "10=" blocks a further '=' and '%'.
            if (txtDiscper.Text.Contains('.'))

            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '=' && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
             if (txtDiscper.Text.Contains('='))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
             if (txtDiscper.Text.Contains('%'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            // Every change to pieces recomputes all amounts. Only this handler is shown triggering
            // GST_Fuction.
            GST_Fuction();
        }

        /// <summary>
        /// Treats txtRateNetAmt as a tax-inclusive unit rate, removes GST and cess to get the base
        /// rate, and then derives every amount. For example, a rate of 118 with CGST 9, SGST 9, no
        /// IGST or cess and 2 pieces gives a base of 100 and a total of 200. A 10% discount takes
        /// off 20 to leave 180 taxable, each 9% tax is 16.2, total GST is 32.4 and the net amount
        /// is 212.4.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double cgstPer = 0;
                double sgstPer = 0;
                double igstPer = 0;
                double cessPar = 0;
                double Qty = 0;
                double Rate = 0;
                double cessAmt = 0;
                double totaltax = 0;
                double S = 0;
                double I = 0;
                double C = 0;
                double c = 0;
                double MRP=0;
                double rate = 0;
                double tamt = 0;
                if (txtRateNetAmt.Text.Length > 0)
                {
                    // A lone "." counts as 0, so a decimal that is only half typed does not stop
                    // the calculation.
                    if (txtRateNetAmt.Text == ".")
                        rate = 0;
                    else
                        rate = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                }

                if (txtPcs.Text != "")
                {
                    if (txtPcs.Text == ".")
                        Qty = 0;
                    else if (txtPcs.Text == "-")
                        Qty = 0;
                    else
                        Qty = Convert.ToDouble(txtPcs.Text.ToString());

                }
                // A zero quantity forces txtCartoonQty to "1", and a non-zero quantity leaves it
                // untouched.
                if (Qty == 0)
                {
                    txtCartoonQty.Text = "1";
                }

                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                        cgstPer = 0;
                    else
                        cgstPer = Convert.ToDouble(txtcgstper.Text.ToString());

                }
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                        sgstPer = 0;
                    else
                        sgstPer = Convert.ToDouble(txtsgstper.Text.ToString());
                }
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                        igstPer = 0;
                    else
                        igstPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                }
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                        cessPar = 0;
                    else
                        cessPar = Convert.ToDouble(txtCessPer.Text.ToString());
                }

                // Percentages become fractions. CGST, SGST and IGST are all added whenever they
                // are filled, so intra-state and inter-state rates would combine if both were
                // entered.
                S = sgstPer / 100;
                C = cgstPer / 100;
                I = igstPer / 100;
                c = cessPar / 100;
                // D1 is the inclusive-to-base divisor: with 9% CGST, 9% SGST and 1% cess it is
                // 1.19.
                double D1 = (S + C + I + c) + 1;
                if (txtCessType.Text == "MRP")
                    {
                    //(Amt / (gsttax + 1)) - (mrp* CESS % / (GST% + 1));
                    if (cmbMRP.Text.Length > 0)
                    {
                        if (cmbMRP.Text == ".")
                            MRP = 0;
                        else
                            MRP = Convert.ToDouble(cmbMRP.Text.ToString());
                    }
                    // With MRP cess, the cess per unit is a share of the MRP, not of the rate, and
                    // is subtracted before dividing by GST alone. Rate 130, MRP 100, cess 12% and
                    // 18% GST give (130 - 12) / 1.18 = 100.
                    tamt =MRP * c;
                    double den = (S + C + I + 1);
                    Rate = (rate - (tamt)) / (den);
                }
                else
                {
                    Rate = (rate) / D1;
                }

                // The base rate is written to txtRate and read back below, so every later amount
                // uses the value as formatted by ToString.
                txtRate.Text = Rate.ToString();

                // This total is overwritten further down by the same product built from the
                // re-read pieces and rate.
                txtTotal1.Text = (Rate * Qty).ToString();
                double Pcs = 0;
                double discper = 0;
                double discamt = 0;
                double taxableamt = 0;

                double cgstamt = 0;
                double sgstamt = 0;
                double igstamt = 0;

                // Both rates are reset so that the rate is taken only from txtRate from here on.
                rate = 0;
                Rate = 0;
                // Pieces that are empty, ".", or "-" stay 0, which makes every amount below 0.
                if (txtPcs.Text.ToString().Trim() != "" && txtPcs.Text != "." && txtPcs.Text != "-")
                {
                    Pcs = double.Parse(txtPcs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    Rate = double.Parse(txtRate.Text.ToString());
                }

                tamt = Rate * Pcs;
                txtTotal1.Text = tamt.ToString();

                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // "%" and "=" are taken off as the line's column 41 takes them off.
                    double.TryParse(txtDiscper.Text.ToString().Replace("%", "").Replace("=", "").Trim(), out discper);
                }
                // Discount is a percentage of the line total, and it replaces txtDiscAmt each
                // time, so a typed discount amount does not survive a recalculation. A total of
                // 200 with "10%" gives 20.
                discamt = (tamt * discper) / 100;
                txtDiscAmt.Text = discamt.ToString();

                // Taxes apply to the amount after discount, not to the gross total.
                taxableamt = tamt - discamt;
                txtTaxableAmt.Text = taxableamt.ToString();

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    // The tax percentages are parsed again from their boxes, so each tax amount
                    // follows what is typed at this moment.
                    cgstPer = double.Parse(txtcgstper.Text.ToString());
                }
                cgstamt = (taxableamt * cgstPer) / 100;
                txtcgstAmt.Text = cgstamt.ToString();
                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    sgstPer = double.Parse(txtsgstper.Text.ToString());
                }
                sgstamt = (taxableamt * sgstPer) / 100;
                txtsgstAmt.Text = sgstamt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    igstPer = double.Parse(txtIgstPer.Text.ToString());
                }
                igstamt = (taxableamt * igstPer) / 100;
                txtigstAmt.Text = igstamt.ToString();

                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                        cessPar = 0;
                    else
                        cessPar = Convert.ToDouble(txtCessPer.Text.ToString());
                }

                // MRP cess uses the MRP read in the first part, which is only set when the cess
                // type is "MRP". With MRP 100, 2 pieces and 12%, the cess is 24 whatever the
                // taxable amount.
                if (txtCessType.Text == "MRP")
                {
                    cessAmt = (MRP*Pcs * cessPar /100);
                } else {
                    cessAmt = (taxableamt * cessPar / 100);
                    }
                txtCessAmt.Text = cessAmt.ToString();



                // Total GST sums CGST, SGST, IGST and cess, and the net amount adds it to the
                // taxable amount.
                totaltax = cgstamt + sgstamt + igstamt+ cessAmt;
                txtTotalGST.Text = totaltax.ToString();

                totaltax = taxableamt + totaltax;
                txtNetAmt.Text = totaltax.ToString();
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
