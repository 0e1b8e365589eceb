/*
 * Runs the tax side of the invoice form as a chain of combo boxes: the tax type refills the
 * invoice types, the tax type and invoice type pick the sales accounts, the chosen sales account's
 * tax type and percent pick the first tax accounts, and the first tax account picks the second.
 * Each step reads a DataTable from Program.ObjAccountDL and binds it with AM_AccName shown and
 * AM_AccId as the value. The change handlers of those combos pass the selection on to the next
 * step. The names of the two tax accounts are copied into column 3 of fixed rows counted back from
 * the end of dataGridView1. The file also decides which grid cells can be edited, recalculates
 * amounts when totals change, and opens a keyword picker for the color box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;



namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMDSNew : Form
    {
        #region User Function
        /// <summary>
        /// Binds sales accounts for the global sales group, filtered by both ids. An empty result
        /// keeps whatever binding the combo already had. For TaxFree the global default sales
        /// account is selected when it is positive; any other tax type selects the first item. If
        /// the combo has no items, index 0 throws and the catch below reports it.
        /// </summary>
        public void fill_comboSales1(long SalesId1, int SalesId2)
        {
            try
            {
                DataTable dtAccId = new DataTable();
                int selectedindex = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2, 0, "SR", ref dtAccId);
                if (dtAccId.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dtAccId;
                }
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (Program.oGlobal.SalesAcc > 0)
                    {
                        cmbSales.SelectedValue = Program.oGlobal.SalesAcc;
                    }

                }
                else
                {
                    cmbSales.SelectedIndex = selectedindex;
                }

            #endregion
            }
            catch (Exception ex)
            {
                // The message reads "Err ~ form ~ method() : message Source : source". It is shown
                // to the user and also written to the exception log; the other handlers use the
                // same format.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refilling the invoice types is what drives the rest of the chain, through
        /// cmbInvType_SelectedIndexChanged.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged_1(object sender, EventArgs e)
        {

            Fill_CmbInvType1();
        }

        private void txtVatPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Passes the box by ref so the shared validator can inspect it and decide whether
                // the typed key is accepted.
                KeyPressValidation(ref txtVatPer, e);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAddTaxper_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAddTaxper, e);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // There is no try block here, so a null or non-numeric SelectedValue on either combo
            // makes the parse throw out of the event handler.
            Int32 TaxTypeId = int.Parse(this.cmbtaxtype.SelectedValue.ToString());
            Int32 SalesId2 = int.Parse(this.cmbInvType.SelectedValue.ToString());
            fill_comboSales1(TaxTypeId, SalesId2);



        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The invoice number is refreshed before the tax accounts are rebuilt.
            Get_InvNo();
            DataRowView drv;
            DataRow dr;
            drv = (DataRowView)this.cmbSales.SelectedItem;
            dr = drv.Row;
            // Both values come from the bound row of the selected sales account. For example, a
            // VAT invoice whose row has AD_TaxTypeId 3 and AD_TaxPer 5 leads to Fill_CmbTax1_1(3,
            // 5.0, "O").
            int TaxTypeId = int.Parse(dr["AD_TaxTypeId"].ToString());
            double Per = double.Parse(dr["AD_TaxPer"].ToString());
            string VatType = "";
            if (cmbtaxtype.Text == "VAT")
            {
                VatType = "O";
            }
            else
                VatType = "-";
            Fill_CmbTax1_1(TaxTypeId, Per, VatType);
        }
        /// <summary>
        /// For TaxFree, the rows that were read are thrown away and replaced by one placeholder
        /// row, "---" with id "0", so the combo still holds a neutral entry. For other tax types
        /// the combo is bound only when rows came back.
        /// </summary>
        public void Fill_CmbTax1_1(Int64 TaxTypeId, Double Per, string VatType)
        {
            try
            {
                DataTable dtAccId = new DataTable();

                Program.ObjAccountDL.ReadTax1Acc_DataTable(TaxTypeId, Per, VatType, ref dtAccId);
                if (this.cmbtaxtype.Text == "TaxFree")
                {
                    dtAccId.Rows.Clear();

                    // The empty row takes its columns from the schema the read produced. If that
                    // schema lacks AM_AccName or AM_AccId, the assignments throw and the catch
                    // reports it.
                    dtAccId.Rows.Add(new object[] { });
                    dtAccId.Rows[0]["AM_AccName"] = "---";
                    dtAccId.Rows[0]["AM_AccId"] = "0";

                    cmbTax1.DisplayMember = "AM_AccName";
                    cmbTax1.ValueMember = "AM_AccId";
                    cmbTax1.DataSource = dtAccId;
                }
                else
                {
                    if (dtAccId.Rows.Count > 0)
                    {
                        cmbTax1.DisplayMember = "AM_AccName";
                        cmbTax1.ValueMember = "AM_AccId";
                        cmbTax1.DataSource = dtAccId;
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
        /// Uses the opposite test from Fill_CmbTax1_1: real accounts are bound only for VAT, and
        /// every other tax type gets the "---" / "0" placeholder.
        /// </summary>
        public void Fill_CmbTax2_2(Int64 TaxTypeId, string VatType)
        {
            try
            {
                DataTable dtAccId = new DataTable();
                Program.ObjAccountDL.ReadTax2Acc_DataTable(TaxTypeId, VatType, ref dtAccId);
                if (this.cmbtaxtype.Text == "VAT")
                {
                    if (dtAccId.Rows.Count > 0)
                    {
                        cmbTax2.DisplayMember = "AM_AccName";
                        cmbTax2.ValueMember = "AM_AccId";
                        cmbTax2.DataSource = dtAccId;
                    }
                }
                else
                {
                    dtAccId.Rows.Clear();

                    dtAccId.Rows.Add(new object[] { });
                    dtAccId.Rows[0]["AM_AccName"] = "---";
                    dtAccId.Rows[0]["AM_AccId"] = "0";

                    cmbTax2.DisplayMember = "AM_AccName";
                    cmbTax2.ValueMember = "AM_AccId";
                    cmbTax2.DataSource = dtAccId;
                }
                // Sets the shown text to the first item, which is "---" when the placeholder was
                // used.
                if (dtAccId.Rows.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.GetItemText(cmbTax2.Items[0]);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int64 intTax1;
            DataRowView drv;
            DataRow dr;
            drv = (DataRowView)this.cmbTax1.SelectedItem;
            dr = drv.Row;
            intTax1 = 0;
            // The selected tax account id is parsed as an int and then widened; it becomes the
            // TaxTypeId used for the second tax lookup, with the VAT type fixed at "O".
            intTax1 = int.Parse(this.cmbTax1.SelectedValue.ToString());
            string VatType = "O";
            Fill_CmbTax2_2(intTax1, VatType);
            if (cmbTax1.Text != null)
            {
                // Writes into the row 14 from the end, so a grid of 20 rows gets row index 6. A
                // grid with fewer than 14 rows gives a negative index, which throws because this
                // handler has no try block.
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = this.cmbTax1.Text;
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView drv = (DataRowView)this.cmbTax2.SelectedItem;
            DataRow dr = drv.Row;
            if (cmbTax2.Text != null)
            {
                // Writes into the row just after the one used for the first tax (Count - 13), so
                // the two tax names sit on adjacent rows.
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = this.cmbTax2.Text;
            }
        }

        private void txtNetAmt_TextChanged(object sender, EventArgs e)
        {
            // Net amount and additional tax percent changes both lead to the same recalculation.
            CalculateTransactionAmt();
        }

        private void txtAddTaxper_TextChanged(object sender, EventArgs e)
        {
            CalculateTransactionAmt();
        }


        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int rowNumber = dataGridView1.Rows.Count;
                int columnIndex = e.ColumnIndex;
                int RowIndex = e.RowIndex;
                // Each time a cell is entered the whole grid is first locked, and then it is
                // unlocked only for the cases below.
                dataGridView1.ReadOnly = true;
                // Column 34 can be edited on any row except the last, when that row's column 10 is
                // not "I". Because && stops early, column 10 is not read on the last row.
                if ((columnIndex == 34) && (RowIndex != rowNumber - 1) && (dataGridView1[10, RowIndex].Value.ToString() != "I"))
                {
                    dataGridView1.ReadOnly = false;
                }
                else if (columnIndex == 11 || columnIndex == 13 || columnIndex == 16 || columnIndex == 19 || columnIndex == 21)
                {
                    // Columns 11, 13, 16, 19 and 21 can be edited only on rows whose column 10 is
                    // "I". A null in column 10 makes ToString throw, and the catch reports it.
                    if ((dataGridView1[10, RowIndex].Value.ToString() == "I"))
                    {
                        dataGridView1.ReadOnly = false;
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

        public void ItemTransaction_GridCalucation()
        {
            try
            {

            }
            catch (Exception)
            {

            }
        }
        private void txtColor_TextChanged(object sender, EventArgs e)
        {

        }

        private void label21_Click(object sender, EventArgs e)
        {

        }

        private void label16_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every key pressed in the color box opens a modal picker listing keywords of group 33,
        /// and the item the user picks replaces the box text.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string entVal = txtColor.Text.ToString();
                Weldano.AmisysItem SelItm;
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "DeliveryAt";
                f.intKeyNo = 33;
                // Key values 65 to 90 are the letter keys A to Z. Only those keys pre-fill the
                // picker's input with the key name.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> L = new List<ABM6_Item.Keyword>();
                L = Program.ObjKeywordDL.FillList(33);

                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < L.Count; i++)
                {
                    // Each keyword becomes a picker item built from its value text and its group
                    // number.
                    items.Add(new Weldano.AmisysItem(L[i].KeyValue__Z_KeyValue, (long)L[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = items;
                // The picker is placed 250 px right of and 50 px below the gbWork group box, with
                // a size of 300 by 350.
                f.X_Axis = this.gbWork.Location.X + 250;
                f.Y_Axis = this.gbWork.Location.Y + 50;
                f.W_Width = 300;
                f.H_Height = 350;

                //Check if Enter Key is pressed
                if (e.KeyCode == Keys.Return) f.EnterKeyPressed = true;
                else f.EnterKeyPressed = false;

                f.ShowDialog();
                // The selection is read before Dispose is called, so it is not lost with the form.
                SelItm = f.SelItem;
                f.Dispose();
                txtColor.Text = SelItm.Text;
                // Sending TAB moves focus on to the next control once the value is filled in.
                SendKeys.Send("{TAB}");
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
