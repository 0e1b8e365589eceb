/*
 * Handles the editing and totalling side of the sales-return invoice form, built around
 * dataGridView1, where item rows sit above a fixed block of 33 summary rows (totals, charges,
 * taxes, round-off and bill amount) at the bottom. Double-clicking an item row copies its cells
 * into the entry controls and marks the form as editing. Changing the current cell, while
 * blnGridChanged is true, recalculates the grid and shows the last row's column 28 and amount.
 * SetChargesAndTotal reads the bottom block by offset from Rows.Count and copies each description,
 * amount and a packed percentage string from SetChargesPerc into ObjInvoice. Each non-empty method
 * catches every exception, shows the formatted message and writes it to the exception log instead
 * of rethrowing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Reference;
using ABM6_Reference.Defination;
using Weldano;
using ClassLibrary1;
using System.Resources;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZALDANONew : Form
    {
        #region Fill_Controls_From_GridView

        /// <summary>
        /// Loads the current grid row into the entry controls so an item line can be edited. A row
        /// is loaded only when column 10 is non-empty and equals "I" and column 1 has no 'T'; any
        /// other row leaves the controls untouched. Columns used: 2 group id, 3 group name, 4 item
        /// id, 5 item text, 7 design, 9 barcode, 21 remarks, 28 pieces, 31 unit code, 34 rate.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();

                // CurrentRow is null when the grid has no current cell; the dr.Index read that
                // follows then throws, and the catch reports it.
                dr = this.dataGridView1.CurrentRow;

                // The null and empty check guards the ToString calls below, so a null column 10
                // skips the row without raising an error.
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    // The 'T' test is case-sensitive, so only an uppercase T in column 1 excludes
                    // the row; column 1 has no null guard and a null there throws.
                    if (!dataGridView1[1, dr.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            // Stores the row's grid index in the form-level IntRow; together with
                            // Flag set at the end, this is the state that ties the filled controls
                            // back to this row.
                            this.IntRow = dr.Index;

                            
                            // int.Parse throws FormatException on a non-numeric group id; IntRow
                            // is already set by then, but the other controls and Flag are not.
                            this.GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            // The same group name and id go to both cmbGroup and alstItem's
                            // selection, so the combo and the item list point at the row's group.
                            object Group = dataGridView1[3, dr.Index].Value.ToString();
                            this.cmbGroup.Text = Group.ToString();
                            this.alstItem.SelGroup = Group.ToString();
                            this.alstItem.SelGroupId = this.GrpId;

                            int ItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            object ItemText = dataGridView1[5, dr.Index].Value.ToString();
                            this.alstItem.SelText = ItemText.ToString();
                            this.alstItem.SelId = ItemId;

                            // The barcode is optional: when column 9 is empty, txtBarCode keeps
                            // its previous text rather than being cleared.
                            if (dataGridView1[9, dr.Index].Value != null && dataGridView1[9, dr.Index].Value.ToString() != "")
                            {
                                this.txtBarCode.Text = dataGridView1[9, dr.Index].Value.ToString();
                            }

                            // Columns 7, 21 and 28 are read without null checks, so a null in any
                            // of them throws and leaves the controls only partly filled.
                            this.txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();
                            this.txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                            this.txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            // Column 31 holds the unit code: "P" maps to PCS, and any other value,
                            // including an empty string, maps to MTRS.
                            if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                            {
                                this.cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                this.cmbPCSMtrs.Text = "MTRS";
                            }
                            this.txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            // Flag "E" marks the form as editing an existing row. It is set last,
                            // so it is set only when every read above succeeded.
                            this.Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds "Err ~ <form name> ~ <method>() : <message> Source : <source>", shows it
                // and writes it to the exception log. The exception is swallowed, so the caller
                // carries on as if the call had returned normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region dataGridView1_DoubleClick

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The caption changes to "Edit" before the load and whether or not the clicked row
                // qualifies. On a non-item row the button reads Edit while the controls keep their
                // earlier values.
                this.btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region SetChargesAndTotal

        /// <summary>
        /// Copies the summary block at the bottom of the grid into ObjInvoice by offset from
        /// Rows.Count: -33 first total, -32 to -28 charges 1–5, -27 second total, -26 to -22 taxes
        /// 1–5, -21 third total, -20 to -16 charges 6–10, -15 fourth total, -14 to -10 taxes 6–10,
        /// -9 fifth total, -8 to -4 charges 11–15, -3 sixth total, -2 round-off, -1 bill amount.
        /// Column 3 is the description and column 35 the amount. With 40 rows, the first total is
        /// row 7 and the bill amount is row 39.
        /// </summary>
        private void SetChargesAndTotal()
        {

            try
            {

                // With fewer than 33 rows the index is negative and throws
                // ArgumentOutOfRangeException. The catch then leaves every ObjInvoice field
                // unchanged.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // Descriptions have no null guard. Each Perc field receives the packed string from
                // SetChargesPerc, or null if that method failed on the row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // The conditional expression maps a null amount to 0, the same as the if/else
                // blocks used for the next charges.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);

                // Only the first total, charges 1–5 and taxes 1–3 map a null amount to 0. Every
                // other amount calls ToString directly, so a null there throws, and every field
                // after it keeps its previous value.
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }


                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);

                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);

                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);

                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // The second total has no null guard; an empty amount cell here stops the copy at
                // this point.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);

                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);

                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);

                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // Taxes 4 and 5 lack the null-to-zero guard that taxes 1–3 have.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);

                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);

                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);

                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);

                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                // The fourth total sits between charges 6–10 and taxes 6–10, the same
                // total-after-each-group-of-five pattern as the rest of the block.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                // The fifth total follows taxes 6–10, and charges 11–15 come after it.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count-4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // The last three rows carry the sixth total, the round-off and the bill amount.
                // The bill amount is the same cell that dataGridView1_CurrentCellChanged shows in
                // txtTotal.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());


            }
            catch (Exception ex)
            {
                // Fields assigned before the failing row keep their new values, so ObjInvoice can
                // be left partly updated.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }// Function

        #endregion

        #region btnCancel_Click

        private void btnCancel_Click(object sender, EventArgs e)
        {

            try
            {
                // Reads CloseWindowProbing from the Common section of the company INI, with "T" as
                // the default when it is absent. Only the exact value "T" asks for confirmation.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult iResult = System.Windows.Forms.MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // No keeps the form open; Yes falls through to the close.
                    if (iResult == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                    // Both branches call Close, so SaveFlag ("Edit", "View" or any other value)
                    // does not change the outcome.
                    if (SaveFlag == "Edit" || SaveFlag == "View")
                    {
                        this.Close();
                    }
                    else
                    {
                        this.Close();
                    }
                }
                else
                {
                    // Without confirmation the form closes at once, again whatever SaveFlag holds.
                    if (SaveFlag == "Edit" || SaveFlag == "View")
                    {
                        this.Close();
                    }
                    else
                    {
                        this.Close();
                    }
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
      
        #region txtInvNo_TextChanged

        /// <summary>
        /// Derives three numbers each time the typed invoice number changes. An empty box passes 0
        /// to GetInvoiceNumber. Non-digit text, or a value beyond Int32, makes Convert.ToInt32
        /// throw, and because this runs on each keystroke, the error box appears on that keystroke
        /// and the other boxes stay as they were.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo = 0;
                if (this.txtInvNo.Text.Length>0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                // txtBaleNo copies the invoice-number text returned by the data layer, while
                // txtChallanNo gets the plain integer. Typing "0045" gives challan "45", and an
                // empty box gives "0".
                this.txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
                this.txtBaleNo.Text = this.txtInvoiceNo.Text.ToString();
                this.txtChallanNo.Text = InvNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region dataGridView1_CurrentCellChanged

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {

                // The recalculation runs only while blnGridChanged is true. This method does not
                // clear the flag, so each later cell move recalculates again for as long as it
                // stays true.
                if (this.blnGridChanged)
                {
                    // The grid is passed by ref with "F". Afterwards the last row is read as the
                    // grand total row.
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int ints = this.dataGridView1.Rows.Count;
                    // Column 28 of the last row goes to txtP, and column 35, the cell
                    // SetChargesAndTotal stores as the bill amount, goes to txtTotal. A null in
                    // either, or an empty grid giving index -1, throws into the catch.
                    this.txtP.Text = this.dataGridView1[28, ints - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[35, ints - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region SetChargesPerc

        /// <summary>
        /// Packs one summary row's settings into the comma-separated string
        /// "SPer,SRate,Perc,IntCharges,op", which SetChargesAndTotal stores in ObjInvoice's
        /// percentage fields. Column 31 gives SPer, column 5 gives SRate (null becomes 0), and
        /// column 2 gives IntCharges. Column 34's text is split into a number and an operator.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {

                // Columns 31 and 2 have no null guard; a null in either throws, and the method
                // returns null.
                string SPer = dataGridView1[31, intRow].Value.ToString();
                double SRate;
                if (dataGridView1[5, intRow].Value == null)
                {
                    SRate = 0;
                }
                else
                {
                    SRate = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double Perc;
                string strChar;
                // A null column 34 is treated as empty text, which ends as Perc 0 with operator
                // "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strChar = "";
                    Perc = 0;
                }
                else
                {
                    strChar = dataGridView1[34, intRow].Value.ToString();
                }

               

                string strIntCharges;
                String IntCharges = dataGridView1[2, intRow].Value.ToString();
                strIntCharges = " ";
                Perc = 0;
                string szCharOp;

                // A trailing *, x, X, % or = is taken as the operator, and the rest is parsed as
                // the number: "12.5%" gives Perc 12.5 and "%". Any other last character means the
                // whole text is the number with operator "#": "18" gives 18 and "#", while "5a"
                // fails to parse and returns null.
                if (strChar.Length > 1)
                {
                    szCharOp = strChar.Substring(strChar.Length - 1, 1);
                    if (szCharOp == "*" | szCharOp == "x" | szCharOp == "X" | szCharOp == "%" | szCharOp == "=")
                    {
                        strIntCharges = szCharOp;
                        Perc = double.Parse(strChar.Substring(0, strChar.Length - 1));
                    }
                    else
                    {
                        strIntCharges = "#";
                        Perc = double.Parse(strChar.ToString());
                    }
                }
                else
                    if (strChar.Length == 1)
                {
                    // A one-character value is parsed whole with operator "#". A lone operator
                    // such as "%" fails double.Parse, so the catch returns null.
                    Perc = double.Parse(strChar);
                    strIntCharges = "#";
                }
                else
                {
                    Perc = 0;
                    strIntCharges = "#";
                }


                // With column 31 "A", column 5 "100", column 34 "12.5%" and column 2 "3", the
                // result is "A,100,12.5,3,%". SRate and Perc are formatted with the current
                // culture.
                string retChar = SPer + "," + SRate + "," + Perc + "," + IntCharges + "," + strIntCharges;
                return retChar;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // After logging, the method returns null, and SetChargesAndTotal stores that null
                // as the row's percentage.
                return null;
            }
        }

        #endregion
        
        #region alstTrasport_Load

        /// <summary>
        /// Has no body, so nothing runs when alstTrasport loads.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        #endregion

        #region txtChallanNo_TextChanged

        /// <summary>
        /// Has no body, so the challan number written by txtInvNo_TextChanged triggers no further
        /// work here.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

        #endregion
    }


}
