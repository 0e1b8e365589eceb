/*
 * Fills and maintains a purchase-entry grid whose last 33 rows hold charge, tax, subtotal,
 * round-off and bill-amount lines, and handles the form's item-row editing, deletion and field
 * input. FillSetChargesAndTotalNew copies the order's stored descriptions, percentages and amounts
 * into those footer rows. Cell edits and row deletions pass the whole grid to
 * Weldano.AmiGridView.PurchaseGridCalculate_GST_BELLEVIO, along with the registration text and the
 * reverse-charge checkbox. The shared blnGridChanged flag gates that recalculation: Calculate
 * clears it while writing cells and sets it back afterwards. Column 10 equal to "I" marks an item
 * row, and only item rows can be deleted or get a sequence number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ABM6_Item;
using ABM6_Reference;
using Weldano;
using ABM_6.MDI;
using ClassLibrary1;
using ABM6_Challan;
using System.Data.SqlClient;
using LorraTor;
using System.Drawing.Printing;




namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseBELLEVIONew : Form
    {
        /// <summary>
        /// Writes ObjOrder's footer values by counting back from the last row, so the grid must
        /// already hold at least 33 rows; with fewer, the index goes negative and the grid indexer
        /// throws. Column 3 takes a description and column 35 an amount, and each percentage goes
        /// to ReversSetChargesPerc with the same row index. With 40 rows, the first line writes
        /// TotalAmt01 to row 7 and the last writes BillAmt to row 39. From the top, the blocks are
        /// total 1, charges 1 to 5, total 2, taxes 1 to 5, total 3, charges 6 to 10, total 4, taxes
        /// 6 to 10, total 5, charges 11 to 15, total 6, round-off, then bill amount.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = this.ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = this.ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, this.ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = this.ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = this.ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, this.ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = this.ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = this.ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, this.ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = this.ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = this.ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, this.ObjOrder.Charges04Perc__IM_Charges04Perc);
                       
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = this.ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = this.ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, this.ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = this.ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // Subtotal rows get only an amount in column 35; no description or percentage is
            // written for them.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = this.ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = this.ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, this.ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = this.ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = this.ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, this.ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = this.ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = this.ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, this.ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = this.ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = this.ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, this.ObjOrder.Tax04Perc__IM_Tax04Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = this.ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = this.ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, this.ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = this.ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = this.ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = this.ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, this.ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = this.ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = this.ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, this.ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = this.ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = this.ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, this.ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = this.ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = this.ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, this.ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = this.ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = this.ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, this.ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = this.ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = this.ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = this.ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, this.ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = this.ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = this.ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, this.ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = this.ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = this.ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, this.ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = this.ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = this.ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, this.ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = this.ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = this.ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, this.ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = this.ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = this.ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = this.ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, this.ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = this.ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = this.ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, this.ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = this.ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = this.ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, this.ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = this.ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = this.ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, this.ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = this.ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = this.ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, this.ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = this.ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = this.ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            // The round-off goes in the second-to-last row and the bill amount in the very last
            // row. The change handler reads columns 28 and 55 from that same last row.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = this.ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = this.ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fires for every cell write, including writes made in code such as those in Calculate, so
        /// recalculation happens only while blnGridChanged is true.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
               
                if (blnGridChanged == true)
                {
                    // Recalculates the entire grid in place, passed by ref, using the registration
                    // type text and whether reverse charge is checked.
                    Weldano.AmiGridView.PurchaseGridCalculate_GST_BELLEVIO(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                    int rindex1 = dataGridView1.Rows.Count;
                    // Reads the last row after recalculation: column 28 goes to txtP and column 55
                    // to txtTotal. A null cell there makes ToString throw, and the catch below
                    // reports it to the user.
                    txtP.Text = dataGridView1[28, rindex1 - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, rindex1 - 1].Value.ToString();

                }
            }
            catch (Exception ex)
            {
                // The message combines the form name, the current method name, the exception text
                // and its source. It is shown in a message box and written to the exception log,
                // and the handler then returns normally, so the error does not leave the event.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works only on item rows, where column 10 is "I"; any other value or a null marker leaves
        /// the row untouched. Any exception, such as text in a read column that cannot be parsed as
        /// a number, is swallowed without a message, unlike in the other handlers here.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {

                    // Cleared before the cell writes below so that each write does not start the
                    // recalculation in dataGridView1_CellValueChanged; it is set back to true once
                    // the writes are done.
                    blnGridChanged = false;

                    double qty = 0;
                    double Rate = 0;
                   
                    // A blank quantity leaves qty at 0 and the cell unchanged; only a quantity
                    // that parses to exactly 0 is replaced with "1". For example, "0" or "0.00"
                    // becomes "1", while "" stays "".
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        qty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        if (qty == 0) { dataGridView1[28, rowindex].Value = "1"; }
                    }
                    double NetRate, TaxPerc, ChrPerc, DisPerc, Tax03Perc;                  
                    double PChrPerc, PDisPerc, PTax3Perc;

                    NetRate = 0;
                    TaxPerc = 0;
                    ChrPerc = 0;
                    DisPerc = 0;
                    Tax03Perc = 0;

                    PChrPerc = 0;
                    PDisPerc = 0;
                    PTax3Perc = 0;

                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                        NetRate = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());

                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                        ChrPerc = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());

                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                        DisPerc = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                        Tax03Perc = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());


                    // The percentages from columns 46, 48 and 50 become fractions, and the next
                    // line adds them to 1 to form one divisor. For example, 5, 0 and 12 give 0.05
                    // + 0 + 0.12 + 1 = 1.17, so a net rate of 117 gives Rate = 100.
                    PChrPerc = ChrPerc / 100;
                    PDisPerc = DisPerc / 100;
                    PTax3Perc = Tax03Perc / 100;

                    TaxPerc = PChrPerc + PDisPerc + PTax3Perc + 1;

                    Rate = NetRate / TaxPerc;

                    // Whether column 16 holds "T" or anything else, both branches write the net
                    // rate unchanged into column 34.
                    if (dataGridView1[16, rowindex].Value != null && dataGridView1[16, rowindex].Value.ToString() == "T")
                    {
                        dataGridView1[34, rowindex].Value = NetRate.ToString();
                    }
                    else
                    {
                        dataGridView1[34, rowindex].Value = NetRate.ToString();
                    }
                    blnGridChanged = true;

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs before a user-started delete and decides whether it goes ahead. Setting e.Cancel
        /// keeps the row, and making it visible again keeps it on screen.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", no row can be deleted, and the message tells the user to add
                // the record first.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row type is read from the row being deleted, e.Row. If column 10
                // of that row is null, ToString throws, and the catch reports it without
                // cancelling the delete.
                int rindex = e.Row.Index;
                string deltype = "";
                if (dataGridView1[10, rindex].Value.ToString() == "I")
                    deltype = "T";

                // Only item rows reach the confirmation step; any other row is cancelled without a
                // message.
                if (deltype == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {

                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // Runs whether or not the user confirmed, because a No answer only sets e.Cancel
                // and control comes back here. At this point the row is still in the grid, since
                // removal happens after this event; dataGridView1_UserDeletedRow recalculates
                // again once the row is gone.
                Weldano.AmiGridView.PurchaseGridCalculate_GST_BELLEVIO(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm. A No answer cancels the pending delete and shows the row
        /// again, while Yes lets the delete go ahead and recalculates only if blnGridChanged is
        /// true. It works on the caller's event arguments, so it needs the live
        /// DataGridViewRowCancelEventArgs of a UserDeletingRow event.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            Weldano.AmiGridView.PurchaseGridCalculate_GST_BELLEVIO(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Numbers item rows in column 0 with their grid index rather than a running count, so the
        /// numbers skip non-item rows: items at rows 0, 1 and 3 get 0, 1 and 3. A null marker in
        /// column 10 throws, the catch reports it, and the rows after it keep their old numbers.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long count = dataGridView1.Rows.Count;

                for (int i = 0; i < count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the row has actually been removed, so this recalculation and the renumbering
        /// see the final set of rows. blnGridChanged is set back to true so that later cell edits
        /// recalculate again.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Weldano.AmiGridView.PurchaseGridCalculate_GST_BELLEVIO(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                blnGridChanged = true;
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Windows Forms raises Activated each time the form becomes the active window, not only
        /// the first time. So the theme, user rights, AddColumns, Clear_Controls and the settings
        /// below are applied again each time the user returns to the form.
        /// </summary>
        private void frmGPurchaseBELLEVIONew_Activated(object sender, EventArgs e)
        {
           
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                alstcustomerNew.Focus();

                // Makes both total boxes editable and gives them maroon text in bold 10-point
                // Calibri, with txtTotal right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;


                txtP.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);

                txtTotal.TextAlign = HorizontalAlignment.Right;
                // Each switch is read from the PurchaseGInvoiceNew section of the company INI
                // file, with "F" as the default. Only a stored value of exactly "T" changes a
                // control, so a missing key leaves it as it is; ItemGroupEnable set to "T"
                // disables cmbGroup.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "ItemGroupEnable", "F") == "T")
                {
                    cmbGroup.Enabled = false;
                }
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "ByDefaultCash", "F") == "T")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "NetAmtFocus", "F") == "T")
                {
                    rdNetAmt.Checked = true;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Setting e.Handled to true discards the key. Digits and backspace (character 8) always
        /// pass. Once the text holds a '.', another '.' is blocked but '-' still passes; once it
        /// holds a '-' and no '.', another '-' is blocked. For example, with "12" both pass, with
        /// "-12" only '.' passes, and with "1.2" only '-' passes. The position of the sign is not
        /// checked.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtPcs.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if (txtPcs.Text.Contains('-') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Filtering for the rate box is done by KeyPressValidation, which receives the
                // text box by ref along with the key event.
                KeyPressValidation(ref txtRate, e);
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shows a pick list built from the DeliveryAt keywords and copies the chosen item's text
        /// into txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                frmList winList = new frmList();
                winList.strKeyCode = "DeliveryAt";
                winList.intKeyNo = (long)Keywords.DeliveryAt;


                // Each keyword becomes an AmisysItem made of its value and group number, in the
                // order FillList returns them.
                List<Keyword> lstDeliveryAt = new List<ABM6_Item.Keyword>();
                lstDeliveryAt = Program.ObjKeywordDL.FillList((long)Keywords.DeliveryAt);

                List<AmisysItem> lstitems = new List<AmisysItem>();

                for (int i = 0; i < lstDeliveryAt.Count; i++)
                {
                    lstitems.Add(new AmisysItem(lstDeliveryAt[i].KeyValue__Z_KeyValue, lstDeliveryAt[i].GrpNo__Z_GrpNo));
                }
                winList.Myitems = lstitems;
                // Places the list window 20 pixels to the right of txtDeliveryAt's location, which
                // is relative to its container, and sizes it 320 by 350.
                winList.X_Axis = txtDeliveryAt.Location.X + 20;
                winList.Y_Axis = txtDeliveryAt.Location.Y + 0;
                winList.W_Width = 640 / 2;
                winList.H_Height = 700 / 2;

                winList.ShowDialog();
                // ShowDialog blocks until the list window closes. If SelItem is null afterwards,
                // reading its Text throws and the catch reports it, leaving the box unchanged.
                SelItem = winList.SelItem;

                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all text on entry means typing replaces the current value instead of
                // adding to it; the challan and LR number boxes below do the same.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
           
            
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }
    }
}
