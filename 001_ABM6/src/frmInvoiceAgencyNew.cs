/*
 * Fills and maintains an invoice entry form's grid and header fields. The bottom rows of
 * dataGridView1 are summary rows written from ObjInvoice at fixed offsets from the last row, while
 * item rows, marked "I" in column 10, can be deleted after a confirmation and are renumbered
 * afterwards. Grid edits trigger a recalculation through Weldano.AmiGridView.InvoiceGridCalculate,
 * and the last row's results are copied into txtP and txtTotal. Picking a customer, supplier or
 * item copies details read through Program's data-layer objects into the form, and new text typed
 * into the transport combo is saved as a group 12 keyword before the list is reloaded. Most
 * handlers catch any exception, show it and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
namespace ABM_6
{
    namespace Forms.Invoice
    {
        public partial class frmInvoiceAgencyNew : Form
        {
            /// <summary>
            /// Writes the stored invoice's charge, tax and total figures into the last 33 grid
            /// rows. Each row is addressed by its offset from Rows.Count, so the block always sits
            /// at the bottom, whatever the number of item rows above it. Column 3 holds a
            /// description and column 35 an amount, and ReversSetChargesPerc receives the row index
            /// and the stored percentage text. For example, with 40 rows, TotalAmt01 goes to row 7
            /// and BillAmt to row 39. The grid must have at least 33 rows, or the negative index
            /// throws. There is no catch here, so that exception or a null property's ToString goes
            /// to the caller.
            /// </summary>
            private void FillSetChargesAndTotal()
            {
                // The layout from the bottom is: subtotal, Charges01–05, subtotal, Tax01–05,
                // subtotal, Charges06–10, subtotal, Tax06–10, subtotal, Charges11–15, subtotal,
                // round-off, bill amount. Any row added to or removed from this block shifts every
                // offset.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // The rows that hold only a total (offsets 33, 27, 21, 15, 9 and 3) get an amount
                // in column 35 but no description or percentage.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                // Only Charges11's percentage text is rewritten before it is passed on. The
                // replacements run in order: "=" becomes "%", then "-" becomes "+", then
                // "Charges_11" becomes "TCS". For example, "Charges_11=5" becomes "TCS%5".
                string str = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                str = str.Replace("=", "%");
                str = str.Replace("-", "+");
                str = str.Replace("Charges_11", "TCS");
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, str);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The last two rows hold the round-off and the final bill amount.
                // dataGridView1_CellValueChanged reads column 35 of this last row back into
                // txtTotal.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
          
            /// <summary>
            /// Handles a new item pick in alstItem. It stores the id in Program.oGlobal, then reads
            /// the item through ReadItemInvoice_dt with 0 as the first argument. If no rows come
            /// back, the HSN, rate, unit and PCS/Mtrs fields keep their current values. There is no
            /// catch, so a failed long.Parse of IM_HSNId or a missing column goes to the caller.
            /// </summary>
            private void alstItem_SelIndexChanged()
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                DataTable dt1 = new DataTable();
                dt1 = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
                for (int k = 0; k < dt1.Rows.Count; k++)
                {
                    alstHSNCode.SelId = long.Parse(dt1.Rows[0]["IM_HSNId"].ToString());
                    alstHSNCode.SelText = dt1.Rows[0]["HSNCode"].ToString();
                    txtRate.Text = dt1.Rows[0]["IM_SRate1"].ToString();
                    cmbUnit.Text= dt1.Rows[0]["UnitName"].ToString();
                    // Defaults the PCS/Mtrs combo to its first entry. It switches to the second
                    // entry only when a metres unit is configured (MtrsUnit > 0) and the item's
                    // IM_UnitId equals it, so the combo must hold at least two entries in that
                    // case.
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                    if (Program.oGlobal.MtrsUnit > 0)
                    {
                        if (dt1.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                    }
                }
            }

            /// <summary>
            /// Copies the party picker's id and text into alstCustomer1 and then runs
            /// alstCustomer1_SelIndexChanged directly. Setting SelId and SelText does not by itself
            /// start the dependent lookups.
            /// </summary>
            private void alstCustomer_SelIndexChanged()
            {
                try
                {
                    alstCustomer1.SelId = alstCustParty.SelId;
                    alstCustomer1.SelText = alstCustParty.SelText;
                    alstCustomer1_SelIndexChanged();
                }
                catch (Exception ex)
                {
                    // The message joins the form name, the running method's name from reflection,
                    // the exception message and its source. It is shown in a message box and
                    // appended to the exception log. The exception is swallowed, so the event
                    // returns normally. Every catch block below follows the same pattern.
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
            /// <summary>
            /// Recalculates the whole invoice grid on every cell change, but only while
            /// blnGridChanged is true. This lets the code fill cells in bulk, for example through
            /// FillSetChargesAndTotal, without a recalculation per cell when the flag is false.
            /// </summary>
            private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
            {
                try
                {
                    if (blnGridChanged == true)
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        // Column 28 and column 35 of the last row (the bill amount row) are copied
                        // into txtP and txtTotal. An empty cell there makes Value null, and its
                        // ToString throws into the catch.
                        int i = dataGridView1.Rows.Count;
                        txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                        txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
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
            /// Decides whether a user-initiated row delete may go ahead. Setting e.Cancel keeps the
            /// row, and e.Row.Visible is set back to true in every cancel path.
            /// </summary>
            private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
            {
                try
                {

                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                    // Flag "E" blocks all row deletes, whatever the row type.
                    if (Flag == "E")
                    {
                        MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        e.Row.Visible = true;
                        return;
                    }
                    Int64 row;
                    row = dataGridView1.Rows.Count;
                    string type="";
                    // The row type is read from the row being deleted, e.Row. A null in
                    // column 10 of that row throws, and the error is handled by the catch below.
                    int currentIndex = e.Row.Index;
                    if (dataGridView1[10, currentIndex].Value.ToString()=="I"){
                        type = "T";
                    }

                    // Only item rows, marked "I" in column 10, reach the confirmation prompt.
                    // Summary rows and any other row type are always kept.
                    if (type == "T")
                    {
                        // The logged name comes from the grid's current cell, not from column 0 of
                        // e.Row.
                        Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
                        Delete_RowFrom_ItemGridView(sender, e);
                    }
                    else
                    {
                        e.Cancel = true;
                        e.Row.Visible = true;
                        return;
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
            /// Asks the user to confirm an item row delete. On Yes, e.Cancel stays false, so the
            /// grid goes on to remove the row, after a recalculation when blnGridChanged is true.
            /// On No, the delete is cancelled and the row stays visible. The arguments are the
            /// UserDeletingRow event's own arguments, so it only makes sense when called from that
            /// handler.
            /// </summary>
            public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
            {
                try
                {
                    var confirmResult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (confirmResult)
                    {
                        case DialogResult.Yes:

                            if (blnGridChanged == true)
                            {
                                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            }
                            break;
                        case DialogResult.No:
                            e.Cancel = true;
                            if (e.Cancel == true)
                            {
                                e.Row.Visible = true;
                            }
                            break;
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
            /// Fires after the grid has removed the row, so the renumbering sees the final set of
            /// rows.
            /// </summary>
            private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
            {
                try
                {
                    Fill_SequenceNo();
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            /// <summary>
            /// Renumbers item rows by writing each one's current grid index into column 0. For
            /// example, with item rows at 0, 1 and 2, deleting row 1 leaves two rows numbered 0 and
            /// 1. Numbering starts at 0 and follows the grid index, so any non-item rows above the
            /// items would offset the numbers. A null in column 10 throws into the catch, and the
            /// rows after it are left unnumbered.
            /// </summary>
            public void Fill_SequenceNo()
            {
                try
                {

                    Int64 row;
                    row = dataGridView1.Rows.Count;
                    for (int i = 0; i < row; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            dataGridView1[0, i].Value = i;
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
            /// Collapses the transport combo to its single-line height of 21 on click.
            /// cmbTransport_TextChanged enlarges it to 100 while it holds text.
            /// </summary>
            private void cmbTransport_Click(object sender, EventArgs e)
            {
                try
                {
                    cmbTransport.Height = 21;
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            /// <summary>
            /// Collapses the combo to 21 on every key press. A key that changes the text then makes
            /// TextChanged set the height again.
            /// </summary>
            private void cmbTransport_KeyPress(object sender, KeyPressEventArgs e)
            {
                try
                {
                    cmbTransport.Height = 21;
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }


            /// <summary>
            /// Builds a keyword record in group 12, the same group Fill_ComboTransport loads, with
            /// keyword "Transport", flag "I" and SaveFlag "New". The record's value is the combo's
            /// current text. If IsDuplicate_Name, called with id 0, reports that value as existing
            /// under "Transport", nothing is saved. Failures are caught and logged, so the caller
            /// carries on and reloads the list either way.
            /// </summary>
            public void Save_TransportKeyword()
            {
                try
                {
                    ABM6_Item.Keyword Key = new ABM6_Item.Keyword();
                    Key.GrpNo__Z_GrpNo = 12;
                    Key.KeyWord__Z_KeyWord = "Transport";
                    Key.Flag__Z_Flag = "I";
                    AmisysItem item; item = (AmisysItem)this.cmbTransport.SelectedItem;
                    Key.KeyValue__Z_KeyValue = cmbTransport.Text.ToString();
                    Key.SaveFlag = "New";
                    Key.WhereCondition = "";

                    bool result = Program.ObjKeywordDL.IsDuplicate_Name(Key.KeyValue__Z_KeyValue, "Transport", 0);
                    if (result == true)
                    {
                        return;
                    }

                    Program.ObjKeywordDL.Save(Key);
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
            /// <summary>
            /// When the transport combo loses focus with text that matches no list entry, the text
            /// is saved as a new keyword, the list is reloaded from the store, and the text is put
            /// back and selected. Empty text leaves at once with no save. Matching compares the
            /// text with each item's ToString, and the comparison is exact and case-sensitive.
            /// </summary>
            private void cmbTransport_Leave(object sender, EventArgs e)
            {
                try
                {
                    if (cmbTransport.Text.ToString() == "")
                    {
                        return;
                    }

                    cmbTransport.Height = 21;
                    String flag = "";
                    String type = "";
                    int count = cmbTransport.Items.Count;
                    int indexi = count - 1;
                    for (int i = 0; i < count; i++)
                    {
                        if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                        {
                            flag = "True";
                        }
                    }
                    if (flag != "True")
                    {

                        if (cmbTransport.Text.ToString() != "")
                        {
                            if (cmbTransport.Text == "")
                            {
                                return;
                            }
                            else
                            {
                            }
                            if (cmbTransport.Text == "")
                            {
                                return;
                            }
                            // The order matters: save first, then clear and refill, so the
                            // reloaded list includes the entry just saved. gText is read after the
                            // refill, and writing it back keeps the typed value shown in the box.
                            Save_TransportKeyword();
                            cmbTransport.Items.Clear();
                            Fill_ComboTransport();
                            string gText = cmbTransport.Text.ToString();
                            type = "Y";
                            cmbTransport.Text = gText.ToString();
                            cmbTransport.Select(0, gText.Length);
                        }
                        else
                        {
                        }
                    }
                    count = cmbTransport.Items.Count;
                    for (int a = 0; a < count; a++)
                    {
                        if (cmbTransport.Text.ToString() == cmbTransport.Items[a].ToString())
                        {
                            flag = "True";
                            indexi = a;
                            continue;
                        }
                        else
                        {
                        }
                    }

                    cmbTransport.Height = 21;

                    // type is "Y" only when a new entry was saved. In that case focus goes back to
                    // the combo with all its text selected.
                    if (type == "Y")
                    {
                        cmbTransport.Focus();
                        cmbTransport.SelectAll();
                        type = "N";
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
            /// Reloads the transport combo from the keywords stored in group 12. Each keyword
            /// becomes an AmisysItem pairing its value with its Id. The list is cleared first, so
            /// calling this more than once does not duplicate entries. If FillList throws, the
            /// combo is left empty and the error is logged.
            /// </summary>
            public void Fill_ComboTransport()
            {
                try
                {
                    List<ABM6_Item.Keyword> Kd_Colln = new List<ABM6_Item.Keyword>();
                    Kd_Colln = Program.ObjKeywordDL.FillList(12);

                    List<AmisysItem> mcList = new List<AmisysItem>();
                    cmbTransport.Items.Clear();
                    for (int i = 0; i < Kd_Colln.Count; i++)
                    {
                        cmbTransport.Items.Add(new AmisysItem(Kd_Colln[i].KeyValue__Z_KeyValue, Kd_Colln[i].Id__Z_Id));
                    }
                    if (cmbTransport.Items.Count > 0)
                    {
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
            /// The combo grows to height 100 and is brought to the front while it has text, so it
            /// can show over the nearby controls. With no text it shrinks back to 21.
            /// </summary>
            private void cmbTransport_TextChanged(object sender, EventArgs e)
            {
                try
                {
                    if (cmbTransport.Text.ToString() == "")
                    {
                        cmbTransport.Height = 21;
                    }
                    else
                    {
                        cmbTransport.Height = 100;
                        cmbTransport.BringToFront();
                        cmbTransport.BringToFront();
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
            /// Empty handler: raising the event has no effect. Deleting it also requires removing
            /// any subscription to it, or the form will not compile.
            /// </summary>
            private void label25_Click(object sender, EventArgs e)
            {

            }

            /// <summary>
            /// Fills the customer-dependent fields from the account read for alstCustomer1.SelId:
            /// agent, transport, delivery city, credit days and GST state code. A SelId of 0 skips
            /// the account read and leaves those fields as they are. alstHSNCode_SelIndexChanged
            /// and GetSalesAmount run in both cases, after any account values are set.
            /// </summary>
            private void alstCustomer1_SelIndexChanged()
            {
                try
                {
                    if (alstCustomer1.SelId != 0)
                    {
                        DataTable dt = new DataTable();
                        ABM6_Account.Account Acc = new ABM6_Account.Account();
                        Acc = Program.ObjAccountDL.ReadAccountOnChangeAccount(alstCustomer1.SelId);
                        // int.Parse of the agent id throws on a non-numeric value. The fields set
                        // before it keep their new values, and the error goes to the catch.
                        alstAgent.SelId = int.Parse(Acc.AccDetails.AgentId1__AD_AgentId1.ToString());
                        alstAgent.SelText = Acc.AccDetails.AgentName1;
                        // The account's transport text goes to both alstTrasport and txtTransport,
                        // so the two always show the same value after a customer pick.
                        alstTrasport.SelText = Acc.AccDetails.Transport__AD_Transport;
                        txtTransport.Text = Acc.AccDetails.Transport__AD_Transport;
                        txtDeliveryAt.Text = Acc.AccDetails.City__AD_City;
                        txtpymtdays.Text = Acc.AccDetails.creditDays__AD_CreditDays.ToString();
                        txtCustGStateCode.Text = Acc.AccDetails.GStateCode__AD_GStateCode;


                    }
                    alstHSNCode_SelIndexChanged();
                    GetSalesAmount();
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            /// <summary>
            /// Mirrors alstCustomer_SelIndexChanged for the supplier side: it copies the text and
            /// then the id into alstSupplier1, then runs that control's handler directly.
            /// </summary>
            private void alstSupplierParty_SelIndexChanged()
            {
                try
                {
                    alstSupplier1.SelText = alstSupplierParty.SelText;
                    alstSupplier1.SelId = alstSupplierParty.SelId;
                    alstSupplier1_SelIndexChanged();
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            /// <summary>
            /// These empty text and key handlers do nothing when raised. Any logic added to one of
            /// them runs on every keystroke or text change in that field.
            /// </summary>
            private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
            {

            }

            private void txtCustRefNo_TextChanged(object sender, EventArgs e)
            {

            }

            private void txtLrNo_TextChanged(object sender, EventArgs e)
            {

            }

            private void txtBaleNo_TextChanged(object sender, EventArgs e)
            {

            }

            private void txtNoOfBales_TextChanged(object sender, EventArgs e)
            {

            }

            private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
            {

            }

            /// <summary>
            /// Empty Load handler for the item picker. No setup runs when that control loads.
            /// </summary>
            private void alstItem_Load(object sender, EventArgs e)
            {

            }


        }
    }
}
