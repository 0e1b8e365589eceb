/*
 * Keeps the GST figures of a purchase entry grid in step with user edits, and loads a saved
 * order's charges, taxes and totals into the grid's fixed summary rows at the bottom. Item rows
 * carry "I" in column 10. Calculate back-computes one item row's taxable value and tax amounts
 * from its net amount. The cell-change and row-delete handlers hand the whole grid to
 * AmiGridView.PurchaseGridCalculate_GST and, after a cell change, copy the last row's figures into
 * txtP and txtTotal. The shared flag blnGridChanged gates that recalculation, and Calculate clears
 * it while it writes cells so its own writes do not re-enter the handler.
 */
using System;

using System.Windows.Forms;


using System.Drawing.Printing;

using System.Drawing;

using Weldano;



namespace ABM_6.Forms.GPurchase
{
   public partial class frmGPurchaseVALVIVELNew : Form
   {
      #region  "Calculate GST"

      /// <summary>
      /// Writes the order's stored summary into the last 33 grid rows, counted back from
      /// Rows.Count. The order is: total 01 at Count-33, charges 01-05, total 02, taxes 01-05,
      /// total 03, charges 06-10, total 04, taxes 06-10, total 05, charges 11-15, total 06,
      /// round-off at Count-2 and the bill amount in the last row. Descriptions go to column 3 and
      /// amounts to column 35. The grid must already hold at least 33 rows, or the first index is
      /// negative and throws.
      /// </summary>
      private void FillSetChargesAndTotalNew()
      {
         // Each programmatic assignment raises CellValueChanged, so whether these writes trigger a
         // full grid recalculation depends on blnGridChanged when this method is called.
         dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
         // The row index and the stored percentage are passed on, so the percentage for each
         // charge or tax row is set by ReversSetChargesPerc rather than written here directly.
         ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
         // Subtotal rows such as this one get only an amount in column 35; they have no
         // description or percentage.
         dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
         dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
         dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
         // These five tax descriptions are read from properties spelled with a lower-case "tax",
         // unlike the other rows.
         dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
         dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
         dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
         ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
         dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
         // The last three rows are total 06, the round-off and the final bill amount, all in
         // column 35.
         dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
         dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
         dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
      }



      /// <summary>
      /// Works backwards from the tax-inclusive net amount in column 13 to the taxable amount per
      /// unit (column 34). It then derives the CGST, SGST and IGST amounts (columns 47, 49, 51),
      /// their sum (column 52) and the tax-inclusive net (column 55), using the percentages in
      /// columns 46, 48 and 50 and the quantity in column 28. Rows whose column 10 is not "I" are
      /// left untouched.
      /// </summary>
      public void Calculate(int rowindex)
      {
         try
         {
            // An empty type cell skips the row instead of throwing on ToString.
            if (dataGridView1[10, rowindex].Value != null)
            {
               if (dataGridView1[10, rowindex].Value.ToString() == "I")
               {
                  // Cleared so the cell writes below do not make dataGridView1_CellValueChanged
                  // run the whole-grid recalculation while this row is half updated.
                  blnGridChanged = false;
                  double Qty = 0;
                  double Rate = 0;
                  double CGSTAmount = 0;
                  double SGSTAmount = 0;
                  double IGSTAmount = 0;
                  double CGSTPerc = 0;
                  double SGSTPerc = 0;
                  double IGSTPerc = 0;
                  double NetAmt = 0;

                  if (dataGridView1[28, rowindex].Value != null)
                  {
                     if (dataGridView1[28, rowindex].Value.ToString() != "")
                     {
                        Qty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        // A quantity of zero in the grid cell is replaced with the text "1".
                        if (Qty == 0)
                        {
                           dataGridView1[28, rowindex].Value = "1";
                        }
                     }
                  }

                  double CLcNetAmt = 0;
                  double CLcITaxableAmt = 0;
                  double CLcCGSTPerc = 0;
                  double CLcSGSTPerc = 0;
                  double CLcIGSTPerc = 0;
                  double CLcTaxPerFx = 0;




                  // Column 13 holds the amount that already includes tax; it stays 0 when the cell
                  // is empty.
                  if (dataGridView1[13, rowindex].Value != null)
                  {
                     if (dataGridView1[13, rowindex].Value.ToString() != "")
                     {
                        CLcNetAmt = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                     }
                  }
                  if (dataGridView1[46, rowindex].Value != null)
                  {
                     if (dataGridView1[46, rowindex].Value.ToString() != "")
                     {
                        CGSTPerc = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                     }
                  }

                  if (dataGridView1[48, rowindex].Value != null)
                  {
                     if (dataGridView1[48, rowindex].Value.ToString() != "")
                     {
                        SGSTPerc = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                     }
                  }
                  if (dataGridView1[50, rowindex].Value != null)
                  {
                     if (dataGridView1[50, rowindex].Value.ToString() != "")
                     {
                        IGSTPerc = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                     }
                  }
                  // Percentages are turned into fractions, so 9 becomes 0.09.
                  CLcCGSTPerc = CGSTPerc / 100;
                  CLcSGSTPerc = SGSTPerc / 100;
                  CLcIGSTPerc = IGSTPerc / 100;

                  // For example, CGST 9, SGST 9 and IGST 0 give a factor of 0.09 + 0.09 + 0 + 1 =
                  // 1.18, and a net amount of 118 then gives a taxable amount of 118 / 1.18 = 100.
                  // With all three percentages at zero the factor is 1 and the taxable amount
                  // equals the net amount, so this never divides by zero.
                  CLcTaxPerFx = CLcCGSTPerc + CLcSGSTPerc + CLcIGSTPerc + 1;
                  CLcITaxableAmt = CLcNetAmt / CLcTaxPerFx;
                  // Rounded to two places with midpoint values going away from zero, so 2.345
                  // becomes 2.35 rather than the banker's 2.34.
                  dataGridView1[34, rowindex].Value = Math.Round(CLcITaxableAmt, 2, MidpointRounding.AwayFromZero).ToString();
                  // Rate here is the taxable value of the whole line, not a unit price. With Qty 2
                  // and a taxable amount of 100 it is 200.
                  Rate = Math.Round((Qty * CLcITaxableAmt), 2, MidpointRounding.AwayFromZero);

                  if (dataGridView1[46, rowindex].Value != null)
                  {
                     if (dataGridView1[46, rowindex].Value.ToString() != "")
                     {
                        CGSTPerc = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                     }
                  }

                  // Each tax is taken from the rounded line value, so with Rate 200 and CGST 9 the
                  // amount is 18.00.
                  CGSTAmount = (Rate * CGSTPerc) / 100;
                  CGSTAmount = Math.Round(CGSTAmount, 2, MidpointRounding.AwayFromZero);
                  dataGridView1[47, rowindex].Value = CGSTAmount.ToString();

                  if (dataGridView1[48, rowindex].Value != null)
                  {
                     if (dataGridView1[48, rowindex].Value.ToString() != "")
                     {
                        SGSTPerc = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                     }
                  }
                  SGSTAmount = (Rate * SGSTPerc) / 100;
                  SGSTAmount = Math.Round(SGSTAmount, 2, MidpointRounding.AwayFromZero);
                  dataGridView1[49, rowindex].Value = SGSTAmount.ToString();

                  if (dataGridView1[50, rowindex].Value != null)
                  {
                     if (dataGridView1[50, rowindex].Value.ToString() != "")
                     {
                        IGSTPerc = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                     }
                  }

                  IGSTAmount = (Rate * IGSTPerc) / 100;
                  IGSTAmount = Math.Round(IGSTAmount, 2, MidpointRounding.AwayFromZero);
                  dataGridView1[51, rowindex].Value = IGSTAmount.ToString();
                  // Continuing the example, 18 + 18 + 0 gives a tax of 36 and a net of 200 + 36 =
                  // 236.
                  double STaxAmt = CGSTAmount + SGSTAmount + IGSTAmount;
                  STaxAmt = Math.Round(STaxAmt, 2, MidpointRounding.AwayFromZero);
                  NetAmt = Rate + STaxAmt;
                  NetAmt = Math.Round(NetAmt, 2, MidpointRounding.AwayFromZero);

                  dataGridView1[52, rowindex].Value = STaxAmt.ToString();
                  dataGridView1[55, rowindex].Value = NetAmt.ToString();

                  // Re-enabled only after every cell of the row has been written, so later user
                  // edits recalculate again.
                  blnGridChanged = true;

               }
            }
         }
         catch (Exception)
         {

         }
      }

      /// <summary>
      /// Runs on every cell value change, whether from the user or from code. It does work only
      /// while blnGridChanged is true, which is how Calculate keeps its own writes from starting a
      /// recalculation.
      /// </summary>
      private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
      {
         try
         {
            if (blnGridChanged)
            {
               // The bale count is passed to AmiGridView before the recalculation. A non-numeric
               // entry makes int.Parse throw, and the catch shows and logs the error.
               if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
               {
                  AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
               }

               // The grid is passed by ref along with the registration type text and the
               // reverse-charge checkbox state, so the whole-grid GST calculation can use both.
               AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

               // The last row is read after the recalculation, and its columns 28 and 55 are shown
               // in txtP and txtTotal. A null in either cell throws on ToString and is reported by
               // the catch.
               int idx = dataGridView1.Rows.Count;

               txtP.Text = dataGridView1[28, idx - 1].Value.ToString();
               txtTotal.Text = dataGridView1[55, idx - 1].Value.ToString();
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
      /// Guards user row deletion. Nothing can be deleted while Flag is "E", and only item rows
      /// reach the confirmation prompt. All other rows are kept by cancelling the event and making
      /// the row visible again.
      /// </summary>
      private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
      {
         try
         {
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

            if (Flag == "E")
            {
               MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

               // Cancelling alone keeps the row, and setting Visible back to true makes sure it is
               // still shown.
               e.Cancel = true;
               e.Row.Visible = true;
               return;
            }

            int idx = e.Row.Index;
            string ptype = "";
            // The row type is read from the row being deleted, e.Row.
            // Rows that are not item rows ("I"), such as charges, taxes and totals,
            // can never be deleted. A null in column 10 throws and is reported by the catch.
            if (dataGridView1[10, idx].Value.ToString() == "I")
            {
               ptype = "T";
            }

            if (ptype == "T")
            {
               // What gets logged is the formatted value of the grid's current cell.
               Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
               Delete_RowFrom_ItemGridView(sender, e);
            }
            else
            {
               e.Cancel = true;
               e.Row.Visible = true;
               return;
            }

            // This runs inside the deleting event, before the grid actually removes the row.
            // dataGridView1_UserDeletedRow therefore recalculates again once the row is gone.
            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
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
      /// Asks the user to confirm the deletion. On Yes the event is left uncancelled so the grid
      /// goes on to remove the row, and a recalculation runs first if blnGridChanged is set. On No
      /// the event is cancelled and the row stays shown.
      /// </summary>
      public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
      {
         try
         {

            switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
               case DialogResult.Yes:
                  {
                     if (blnGridChanged)
                     {
                        AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                     }
                     break;
                  }
               case DialogResult.No:
                  {
                     e.Cancel = true;
                     // e.Cancel was set on the line above, so this branch always runs.
                     if (e.Cancel == true)
                     {
                        e.Row.Visible = true;
                     }
                     break;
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
      /// Numbers the item rows by their grid position, not by a running count. For example, item
      /// rows at positions 0, 1 and 3 with a summary row at 2 get 0, 1 and 3. A null type cell in
      /// any row throws, which stops the numbering at that row, and the catch reports it.
      /// </summary>
      public void Fill_SequenceNo()
      {
         try
         {
            long lnth = dataGridView1.Rows.Count;
            for (int i = 0; i < lnth; i++)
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
      /// Runs after the grid has actually removed the row. It recalculates GST on the remaining
      /// rows and then renumbers them, so sequence numbers follow the new positions.
      /// </summary>
      private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
      {
         try
         {
            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
            Fill_SequenceNo();
         }
         catch (Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);

            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }
   

      #endregion

      #region "all Button event"

      /// <summary>
      /// Activated is raised each time the form becomes the active window, so the theme, the user
      /// rights, AddColumns, Clear_Controls and the combo box reset below all repeat on every
      /// activation.
      /// </summary>
      private void frmGPurchaseVALVIVELNew_Activated(object sender, EventArgs e)
      {
         try
         {
            Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

            AmiTheme2016.ApplyTheme(this);

            Program.oGlobal.UserStatus(this, Program.LstUserRights);
            this.CancelButton = btnCancel;

            AddColumns();

            Clear_Controls();

            // Only an empty sales account list shows a warning; both branches with one or more
            // accounts do nothing.
            if (cmbSales.Items.Count > 1)
            {
            }
            else if (cmbSales.Items.Count == 1)
            {
            }
            else
            {
               MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
            }



            // Focus goes to the customer control. The two total boxes are made editable and styled
            // in bold maroon Calibri.
            alstcustomerNew.Focus();
            txtTotal.Enabled = true;
            txtTotal.ReadOnly = false;
            txtTotal.ForeColor = System.Drawing.Color.Maroon;

            txtP.Enabled = true;
            txtP.ReadOnly = false;
            txtP.ForeColor = Color.Maroon;
            txtP.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
            txtTotal.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);

            txtTotal.TextAlign = HorizontalAlignment.Right;

            // The list is cleared before the two choices are added, so repeated activations do not
            // add "Rate" and "Qty" twice, and "Rate" becomes the default text.
            cmbComm.Items.Clear();
            cmbComm.Items.Add("Rate");
            cmbComm.Items.Add("Qty");

            this.cmbComm.Text = cmbComm.Items[0].ToString();

            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
         }
         catch (Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);

            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }

      #endregion

      #region "TextBox Event"

      /// <summary>
      /// Each key press in the pieces box goes to KeyPressValidation. The box is passed by ref
      /// together with the event args, which that method can use to reject the key.
      /// </summary>
      private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
      {
         try
         {
            KeyPressValidation(ref txtPcs, e);
         }
         catch (Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);

            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }

      private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
      {
         try
         {
            KeyPressValidation(ref txtRate, e);
         }
         catch (Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);

            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }


      #endregion

      #region "Button Event"

      /// <summary>
      /// Opens a modal pick list of the keywords stored under key number 12 and copies the chosen
      /// item's text into txtTransport.
      /// </summary>
      private void btnTransport_Click(object sender, EventArgs e)
      {
         try
         {
            AmisysItem myitem;
            ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

            frm.strKeyCode = "Transport";
            frm.Text = "Transport";
            frm.intKeyNo = 12;

            System.Collections.Generic.List<ABM6_Item.Keyword> ObjLstkey = new System.Collections.Generic.List<ABM6_Item.Keyword>();
            // The list from FillList replaces the empty one created on the line above. The key
            // number must match frm.intKeyNo, both 12 here.
            ObjLstkey = Program.ObjKeywordDL.FillList(12);

            System.Collections.Generic.List<AmisysItem> itms = new System.Collections.Generic.List<AmisysItem>();
            int i;
            for (i = 0; i <= ObjLstkey.Count - 1; i++)
            {
               // Each keyword's value and group number become one AmisysItem in the pick list.
               itms.Add(new AmisysItem(ObjLstkey[i].KeyValue__Z_KeyValue, ObjLstkey[i].GrpNo__Z_GrpNo));
            }

            frm.Myitems = itms;
            // The popup is placed 20 pixels to the right of the text box's Location, a position
            // taken relative to the box's parent, and given a fixed 320 by 350 size.
            frm.X_Axis = txtTransport.Location.X + 20;
            frm.Y_Axis = txtTransport.Location.Y;
            frm.W_Width = 320;
            frm.H_Height = 350;
            frm.ShowDialog();

            // If SelItem is null after the dialog closes, reading Text throws and the catch shows
            // and logs it.
            myitem = frm.SelItem;
            txtTransport.Text = myitem.Text;
         }
         catch (Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);

            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }

      /// <summary>
      /// Works like btnTransport_Click but uses key number 11 and fills txtDeliveryAt; the list
      /// form's title is not set here.
      /// </summary>
      private void btnDeliveryAt_Click(object sender, EventArgs e)
      {
         try
         {
            AmisysItem myitem;
            ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

            frm.strKeyCode = "DeliveryAt";
            frm.intKeyNo = 11;
            System.Collections.Generic.List<ABM6_Item.Keyword> ObjLstkey = new System.Collections.Generic.List<ABM6_Item.Keyword>();
            ObjLstkey = Program.ObjKeywordDL.FillList(11);

            System.Collections.Generic.List<AmisysItem> itms = new System.Collections.Generic.List<AmisysItem>();
            int i;
            for (i = 0; i <= ObjLstkey.Count - 1; i++)
            {
               itms.Add(new AmisysItem(ObjLstkey[i].KeyValue__Z_KeyValue, ObjLstkey[i].GrpNo__Z_GrpNo));
            }

            frm.Myitems = itms;
            frm.X_Axis = txtDeliveryAt.Location.X + 20;
            frm.Y_Axis = txtDeliveryAt.Location.Y;
            frm.W_Width = 320;
            frm.H_Height = 350;
            frm.ShowDialog();

            myitem = frm.SelItem;
            txtDeliveryAt.Text = myitem.Text;
         }
         catch (Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);

            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }

 /// <summary>
 /// Selects the whole entry when the pieces box gets focus, so typing replaces the old value
 /// instead of appending to it.
 /// </summary>
 private void txtPcs_Enter(object sender, EventArgs e)
      {
         try
         {
            txtPcs.SelectAll();
         }
         catch (Exception ex)
         {
            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);

            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
         }
      }
      #endregion

   }
}
