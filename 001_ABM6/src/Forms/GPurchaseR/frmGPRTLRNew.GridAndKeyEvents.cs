/*
 * Keeps a GST purchase grid's totals in step with its item rows, and handles the form's key, focus
 * and lookup events. Cell value changes, row deletions and delete confirmations all lead to
 * AmiGridView.PurchaseGridCalculate_GST. That call takes the grid by ref, together with the
 * registration combo's text and the reverse-charge flag. The shared blnGridChanged gate decides
 * when CellValueChanged may run it. Only rows whose column 10 holds "I" are treated as items: they
 * can be deleted, renumbered and recalculated, while FillSetChargesAndTotalNew writes charges,
 * taxes and totals into the last 33 rows. Activation adds columns and clears controls once, then
 * reapplies company INI defaults each time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using IxveRix;
using ABM_6.Forms.Account;
using ABM6_Challan;
using Item = ABM6_Item.Item;
using Keyword = ABM6_Item.Keyword;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRTLRNew : Form
    {
        private Button btnCancel;
        /// <summary>
        /// Column 10 holds the row type ("I" marks an item row), column 0 the sequence number, 3 a
        /// charge description, 13 the tag amount, 28 the quantity, 34 and 35 amounts, and 46, 48
        /// and 50 the CGST, SGST and IGST rates.
        /// </summary>
        private DataGridView dataGridView1;
        /// <summary>
        /// Disabled on activation when the company INI key ItemGroupEnable reads "T".
        /// </summary>
        private ComboBox cmbGroup;
        /// <summary>
        /// Its KeyPress handler lets only digits, backspace, one '.' and one '-' through while
        /// typing.
        /// </summary>
        private TextBox txtPcs;
        private TextBox txtRate;
        /// <summary>
        /// Set to "Cash Purchase" on every activation when the company INI key ByDefaultCash reads
        /// "T".
        /// </summary>
        private ComboBox cmbCashCredit;
        /// <summary>
        /// Receives focus on every activation of the form.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomerNew;
       
        /// <summary>
        /// Filled from the DeliveryAt list picked in btnDeliveryAt_Click.
        /// </summary>
        private TextBox txtDeliveryAt;
        private TextBox txtChallanNo;
      
        private TextBox txtLrNo;
     
        /// <summary>
        /// Checked on every activation when the company INI key NetAmtFocus reads "T".
        /// </summary>
        private RadioButton rdNetAmt;
    
        /// <summary>
        /// Its Text is passed to every GST recalculation of the grid.
        /// </summary>
        private ComboBox cmbRegisterd;
        /// <summary>
        /// Its Checked state is passed to every GST recalculation as the reverse-charge flag.
        /// </summary>
        private CheckBox chkReverseCharge;
  
        /// <summary>
        /// Shows column 28 of the grid's last row after each gated recalculation in
        /// CellValueChanged.
        /// </summary>
        private TextBox txtP;
        /// <summary>
        /// Shows column 55 of the grid's last row after each gated recalculation in
        /// CellValueChanged.
        /// </summary>
        private TextBox txtTotal;
        /// <summary>
        /// Built by each catch block as "Err ~ form ~ method() : message Source : source", shown to
        /// the user and written to the exception log.
        /// </summary>
        private string LogMessage;
      
        /// <summary>
        /// When this is "E", UserDeletingRow refuses every row deletion.
        /// </summary>
        /// <summary>
        /// Gate for the grid's recalculation. Calculate clears it while writing cells, so
        /// CellValueChanged doesn't run the GST pass in the middle of an update. It is set again
        /// once the row is done and after a row deletion.
        /// </summary>
      

        #region create object


        #endregion

        #region private User Function

        private void FillSetChargesAndTotalNew()
        {
            // Each offset counts back from the end of the grid, so the grid needs at least 33 rows
            // or the indexer throws. The layout is: Count-33 is the first total, then five charge
            // rows, a total, five tax rows, a total, five charges, a total, five taxes, a total,
            // five charges, a final total, round-off and bill amount. Column 3 takes each
            // description and column 35 each amount.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = (ObjOrder.TotalAmt01__IM_TotalAmt01).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = (ObjOrder.Charges01Desc__IM_Charges01Desc).ToString();
            // The stored percentage goes through ReversSetChargesPerc with the row index, not
            // straight into a cell, before the amount is written.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = (ObjOrder.Charges01Amt__IM_Charges01Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = (ObjOrder.Charges02Desc__IM_Charges02Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = (ObjOrder.Charges02Amt__IM_Charges02Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = (ObjOrder.Charges03Desc__IM_Charges03Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = (ObjOrder.Charges03Amt__IM_Charges03Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = (ObjOrder.Charges04Desc__IM_Charges04Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = (ObjOrder.Charges04Amt__IM_Charges04Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = (ObjOrder.Charges05Desc__IM_Charges05Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = (ObjOrder.Charges05Amt__IM_Charges05Amt).ToString();
            // A subtotal row has an amount in column 35 only, with no description or percentage.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = (ObjOrder.TotalAmt02__IM_TotalAmt02).ToString();
            // Tax rows 1 to 5 sit at Count-26 down to Count-22, after the second subtotal.
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = (ObjOrder.Tax01Desc__IM_Tax01Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = (ObjOrder.Tax01Amt__IM_Tax01Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = (ObjOrder.Tax02Desc__IM_Tax02Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = (ObjOrder.Tax02Amt__IM_Tax02Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = (ObjOrder.Tax03Des__IM_Tax03Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = (ObjOrder.Tax03Amt__IM_Tax03Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = (ObjOrder.Tax04Desc__IM_Tax04Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = (ObjOrder.Tax04Amt__IM_Tax04Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = (ObjOrder.Tax05Desc__IM_Tax05Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = (ObjOrder.Tax05Amt__IM_Tax05Amt).ToString();
            // With a row count of 40, this third subtotal lands on row 19.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = (ObjOrder.TotalAmt03__IM_TotalAmt03).ToString();
            // Charges 6 to 10 sit at Count-20 down to Count-16.
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = (ObjOrder.Charges06Desc__IM_Charges06Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = (ObjOrder.Charges06Amt__IM_Charges06Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = (ObjOrder.Charges07Desc__IM_Charges07Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = (ObjOrder.Charges07Amt__IM_Charges07Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = (ObjOrder.Charges08Desc__IM_Charges08Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = (ObjOrder.Charges08Amt__IM_Charges08Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = (ObjOrder.Charges09Desc__IM_Charges09Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = (ObjOrder.Charges09Amt__IM_Charges09Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = (ObjOrder.Charges10Desc__IM_Charges10Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = (ObjOrder.Charges10Amt__IM_Charges10Amt).ToString();
            // Fourth subtotal, between charges 6 to 10 and taxes 6 to 10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = (ObjOrder.TotalAmt04__IM_TotalAmt04).ToString();
            // Taxes 6 to 10 occupy Count-14 down to Count-10.
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = (ObjOrder.tax06Desc__IM_Tax06Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = (ObjOrder.Tax06Amt__IM_Tax06Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = (ObjOrder.tax07Desc__IM_Tax07Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = (ObjOrder.Tax07Amt__IM_Tax07Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = (ObjOrder.tax08Desc__IM_Tax08Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = (ObjOrder.Tax08Amt__IM_Tax08Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = (ObjOrder.tax09Desc__IM_Tax09Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = (ObjOrder.Tax09Amt__IM_Tax09Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = (ObjOrder.tax10Desc__IM_Tax10Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = (ObjOrder.Tax10Amt__IM_Tax10Amt).ToString();
            // Fifth subtotal, just above charges 11 to 15 at Count-8 down to Count-4.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = (ObjOrder.TotalAmt05__IM_TotalAmt05).ToString();
            // Charges 11 to 15 have no description-less subtotal of their own until TotalAmt06 at
            // Count-3.
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = (ObjOrder.Charges11Desc__IM_Charges11Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = (ObjOrder.Charges11Amt__IM_Charges11Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = (ObjOrder.Charges12Desc__IM_Charges12Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = (ObjOrder.Charges12Amt__IM_Charges12Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = (ObjOrder.Charges13Desc__IM_Charges13Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = (ObjOrder.Charges13Amt__IM_Charges13Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = (ObjOrder.Charges14Desc__IM_Charges14Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = (ObjOrder.Charges14Amt__IM_Charges14Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = (ObjOrder.Charges15Desc__IM_Charges15Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = (ObjOrder.Charges15Amt__IM_Charges15Amt).ToString();

            // The last three rows are the sixth total, the round-off and the bill amount, in that
            // order.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = (ObjOrder.TotalAmt06__IM_TotalAmt06).ToString();
            // The round-off amount is written as stored on the order; nothing here recomputes it.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = (ObjOrder.RoundOff__IM_RndOff).ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = (ObjOrder.BillAmt__IM_BillAmt).ToString();

            
        }

        #endregion

     

        /// <summary>
        /// Entering the main group box runs no code.
        /// </summary>
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
       
        /// <summary>
        /// Runs for every cell value change, including changes made in code. This is why Calculate
        /// and other writers clear blnGridChanged first, so that each write doesn't start a full
        /// GST pass.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // Recalculates the whole grid, not only the changed cell's row; the last
                    // argument is always an empty string here.
                    AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,"");
                    
                      // The last row is read after the recalculation, so txtP and txtTotal show
                      // the values it just produced.
                      int RowIndex;
                      RowIndex = dataGridView1.Rows.Count;
                      // A null in column 28 or 55 of the last row throws here; the catch block
                      // then shows and logs the message instead of updating the boxes.
                      txtP.Text = dataGridView1[28, RowIndex - 1].Value.ToString();
                     txtTotal.Text = dataGridView1[55, RowIndex - 1].Value.ToString();
                    
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
      

    
        
        /// <summary>
        /// Works on a single row, and does nothing unless column 10 of that row is "I".
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {                           
                // Rows that are not items, such as charge and total rows, are skipped entirely and
                // the gate is left untouched.
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // Cleared before any cell write, so the writes below do not re-enter
                    // CellValueChanged and start a GST pass.
                    blnGridChanged = false;
          
                  
                
                     double Qty = 0;
                    double Amt = 0;
                  

               

                    // A null or empty quantity is left as it is; only a parsed zero is changed.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        Qty = System.Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        // A quantity of exactly 0 becomes "1", for example "0" or "0.00" typed
                        // into column 28.
                        if (Qty == 0)
                        {
                            dataGridView1[28, rowindex].Value = "1";
                        }
                    }
                   
                  
                          
                    // Every value defaults to 0, so a blank tax cell counts as no tax in the
                    // divisor below.
                    double  TagAmt = 0, CGST = 0, SGST = 0, IGST = 0, intcgst = 0, intsgst = 0, intigst = 0, decTt = 0;

                   // tagamt
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        TagAmt = System.Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                   //cgst
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        CGST = System.Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    //sgst
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        SGST = System.Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    //igst
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        IGST = System.Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }





                    // The rates are stored as percentages, so each is divided by 100 before being
                    // summed into the divisor.
                    intcgst = (CGST / 100);
                    intsgst = (SGST / 100);
                    intigst = (IGST / 100);
                    // Example: CGST 9 and SGST 9 with IGST 0 give 0.09 + 0.09 + 0 + 1 = 1.18.
                    decTt = intcgst + intsgst + intigst + 1;


                    // Continuing the example, a tag amount of 1180 divided by 1.18 gives an Amt of
                    // 1000, the amount before tax.
                    Amt = (TagAmt / decTt);

                    


                    // Column 16 holding "T" and any other value both lead to the same write of the
                    // tag amount into column 34.
                    if (dataGridView1[16, rowindex].Value != null && dataGridView1[16, rowindex].Value.ToString() == "T")
                    {
                        dataGridView1[34, rowindex].Value = (TagAmt).ToString();
                    }
                    else
                    {
                        dataGridView1[34, rowindex].Value = (TagAmt).ToString();
                    }

               

                    // Set again only after the row has been written, so later cell changes
                    // recalculate the grid again.
                    blnGridChanged = true;
                }

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Runs before the row leaves the grid; setting e.Cancel keeps it, and making it visible
        /// again restores it on screen.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                // Start and End entries bracket the handler in the log; the End entry is skipped
                // on every early return.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Flag is "E" while an edit is in progress, so no row can be deleted until that
                // record has been added.
                if (Flag == "E")
                {

                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row type is taken from the row being deleted, e.Row.
                int RowIndex = e.Row.Index;
               string  intFrmRowType = "";
               // Only item rows map to "T"; any other row type, such as a charge or total row, is
               // refused below. A null in column 10 throws here and ends up in the catch block.
               if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                    {
                    intFrmRowType = "T";
                    }



               if (intFrmRowType == "T")
               {
                   // Logs the formatted value of the grid's current cell, which is not necessarily
                   // a cell of the row being deleted.
                   Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue);
                   // Asks the user to confirm. A No answer cancels the deletion through the same
                   // event args.
                   Delete_RowFrom_ItemGridView(sender, e);    
               }
               else
               {
                   e.Cancel = true;
                   e.Row.Visible = true;
                   return;
               }

                // Runs whether the user confirmed or declined, while the row is still in the grid;
                // UserDeletedRow recalculates again once it is gone.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,"");
      

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        /// <summary>
        /// Shared confirmation step for deleting an item row, called from UserDeletingRow with that
        /// event's args.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // On Yes, the grid is recalculated only when the gate is open. The row is
                        // still present at this point, because UserDeletingRow fires before
                        // removal.
                        if (blnGridChanged)
                        {
                            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,"");
                        }
                        break;
                    case DialogResult.No:
                        // On No, cancelling keeps the row in the grid, and it is made visible
                        // again.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    
        #region public Function
        /// <summary>
        /// Writes each item row's own grid index into column 0, so numbering counts from 0 and
        /// skips the indexes of non-item rows. For example, item rows at indexes 0, 1 and 3 get 0,
        /// 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long RowCount;
                RowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < RowCount; i++)
                {
                    // A null in column 10 throws; the catch shows and logs the error, and rows
                    // after it are not renumbered.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    
        #endregion
   
        /// <summary>
        /// Runs after the row has been removed, so the totals and sequence numbers are rebuilt for
        /// the rows that remain.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
            
                // Reopens the recalculation gate in case a Calculate call left it closed.
                blnGridChanged = true;
                // Renumbering after the removal closes the gap left by the deleted row's index.
                Fill_SequenceNo();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       

        /// <summary>
        /// Becomes true on the first activation and is never cleared here, so AddColumns and
        /// Clear_Controls run once per form instance.
        /// </summary>
        private bool blnActivated = false;

        /// <summary>
        /// Activated fires each time the form regains focus, not only on first show. The columns
        /// are added and the controls cleared on the first activation only, so a return being
        /// entered is kept; the company defaults are applied again on every activation.
        /// </summary>
        private void frmGPRTLRNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");                
                // The theme and user rights are applied again on every activation, not only the
                // first.
                AmiTheme2016.ApplyTheme(this);               
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Pressing Esc on the form clicks btnCancel.
                this.CancelButton = btnCancel;
                if (!blnActivated)
                {
                    blnActivated = true;
                    // Columns are added before the controls are cleared, so anything
                    // Clear_Controls does to the grid finds its columns in place.
                    AddColumns();
                    Clear_Controls();
                }
                // Focus moves to the customer grid each time the form is activated, even when the
                // user was elsewhere on the form.
                alstcustomerNew.Focus();
                // Both total boxes are enabled and editable each time, in bold maroon Calibri 10,
                // with txtTotal right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
            
                txtP.Font= new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font= new Font("Calibri", 10, FontStyle.Bold);
             
                txtTotal.TextAlign = HorizontalAlignment.Right;
              

                // Each INI key defaults to "F" when absent, so only an explicit "T" changes a
                // control.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "ItemGroupEnable", "F") == "T")
                {
                    cmbGroup.Enabled = false;
                }

                // Applied on every activation, so a credit choice made before the form loses focus
                // is replaced by "Cash Purchase" when it returns, if the key is "T".
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "ByDefaultCash", "F") == "T")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }

                // Like the cash default, this sets rdNetAmt again on every activation.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "NetAmtFocus", "F") == "T")
                {
                    rdNetAmt.Checked = true;
                }

              
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Filters by what the box already contains, not by caret position. Each branch allows
        /// digits (48 to 57) and backspace, and blocks control keys such as Ctrl+C.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {


            try
            {

                // With a '.' present, a '-' is still allowed but a second '.' is blocked, for
                // example "12.5" refuses another '.'.
                if (txtPcs.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != '\b' && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if (txtPcs.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != '\b' && e.KeyChar != '.')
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
                    // With neither sign present, both '.' and '-' are accepted, along with digits
                    // and backspace.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != '\b' && e.KeyChar != '.') && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Rate checking is left to KeyPressValidation, which receives the text box by ref
                // along with the key event.
                KeyPressValidation(ref txtRate, e);
        
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       

        /// <summary>
        /// Offers the keyword values of list 11 as DeliveryAt choices in a modal picker, then
        /// copies the chosen text into txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                Weldano.AmisysItem item;
                f.strKeyCode = "DeliveryAt";
                // The picker's key number and the FillList argument below are both 11, so the
                // picker and its item list refer to the same keyword list.
                f.intKeyNo = 11;
                List<Keyword> lstKey = new List<Keyword>();
                lstKey = Program.ObjKeywordDL.FillList(11);                
                List<Weldano.AmisysItem> lst = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstKey.Count; i++)
                {
                    // Each picker item pairs a keyword's value with its group number.
                    lst.Add(new Weldano.AmisysItem(lstKey[i].KeyValue__Z_KeyValue, lstKey[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = lst;
                
                // The picker is placed 20 pixels to the right of the text box's Location, at the
                // same vertical position, in a 320 by 350 window.
                f.X_Axis = txtDeliveryAt.Location.X + 20;
                f.Y_Axis = txtDeliveryAt.Location.Y;
                f.W_Width = 320;
                f.H_Height = 350;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has finished.
                f.ShowDialog();
                item = f.SelItem;
                // If SelItem is null, reading Text throws and the catch block shows the error; the
                // box keeps its old text.
                txtDeliveryAt.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all on entry lets a new value replace the old one as soon as typing
                // starts.
                txtPcs.SelectAll();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-all on entry, so a typed rate replaces the previous one.
                txtRate.SelectAll();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Entering the remarks box runs no code.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // The challan number is selected on entry so it can be retyped in full.
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // The LR number is selected on entry so it can be retyped in full.
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The try block is empty, so entering this box has no effect.
        /// </summary>
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

  

     
        /// <summary>
        /// Leaving the add button runs no code.
        /// </summary>
        private void btnAdd_Leave(object sender, EventArgs e)
        {
            
        }

       
        /// <summary>
        /// Key presses in the group combo are not filtered here.
        /// </summary>
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
    }
}
