/*
 * Links an invoice grid to the item entry controls and keeps the grid's GST figures current.
 * Column 10 marks each row's type, and only rows holding "I" count as item rows. Those rows can be
 * loaded into the controls for editing, priced by Calculate, deleted after a prompt and
 * renumbered. Other rows are left alone, and the bottom 33 rows take the order's charges, taxes
 * and totals from ObjOrder. Cell edits and deletions call AmiGridView.InvoiceGridCalculate_GST
 * over the whole grid, and the shared blnGridChanged flag turns that call off while Calculate
 * writes its own cells.
 */
using System;
using System.Windows.Forms;
using ObbeNix;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using Weldano;
using System.Reflection;
using MySql.Data.MySqlClient;
using ABM6_Challan;
using System.Drawing.Drawing2D;
using ABM6_Reports;

namespace ABM_6.Forms.GInvoice
{
 public partial class frmGInvoicePrirotorNew : Form
 {
  /// <summary>
  /// Copies the current grid row into the entry controls and puts the form in edit mode, but only
  /// when column 10 of that row holds "I". Rows with an empty or other type are ignored and leave
  /// the controls untouched. Any failure, such as a non-numeric id, is reported by the catch block
  /// rather than thrown to the caller.
  /// </summary>
  public void Fill_Controls_From_GridView()
  {
   try
   {
    DataGridViewRow dataGridViewRow = new DataGridViewRow();
    // The row object created above is replaced at once by CurrentRow. If there is no current row,
    // reading its Index throws, and the catch block below reports it.
    dataGridViewRow = this.dataGridView1.CurrentRow;
    if (this.dataGridView1[10, dataGridViewRow.Index].Value != null && this.dataGridView1[10, dataGridViewRow.Index].Value.ToString() != "")
    {
     if (this.dataGridView1[10, dataGridViewRow.Index].Value.ToString() == "I")
     {
      // Records the index of the grid row being edited.
      this.IntRow = dataGridViewRow.Index;
      // Column 2 holds the group id and column 3 its name. int.Parse throws on an empty or
      // non-numeric id, which aborts the copy partway, with the error shown.
      this.GrpId = int.Parse(this.dataGridView1[2, dataGridViewRow.Index].Value.ToString());
      string value = this.dataGridView1[3, dataGridViewRow.Index].Value.ToString();
      this.cmbGroup.Text = value.ToString();
      this.alstItem.SelGroup = value.ToString();
      this.alstItem.SelGroupId = (long)this.GrpId;
      // Column 4 holds the item id and column 5 the item text, and both are pushed into alstItem
      // as its selection.
      int selId = int.Parse(this.dataGridView1[4, dataGridViewRow.Index].Value.ToString());
      string value2 = this.dataGridView1[5, dataGridViewRow.Index].Value.ToString();
      this.alstItem.SelText = value2.ToString();
      this.alstItem.SelId = selId;
      // Columns 7, 21, 23, 28 and 29 are read without a null check, so a null cell here raises an
      // exception that the catch block reports, and the controls after it keep their old values.
      this.cmbLotNo.Text = this.dataGridView1[7, dataGridViewRow.Index].Value.ToString();
      this.txtItemRemarks.Text = this.dataGridView1[21, dataGridViewRow.Index].Value.ToString();
      this.txtTrnasBaleNo.Text = this.dataGridView1[23, dataGridViewRow.Index].Value.ToString();
      this.txtPcs.Text = this.dataGridView1[28, dataGridViewRow.Index].Value.ToString();
      this.txtMtrs.Text = this.dataGridView1[29, dataGridViewRow.Index].Value.ToString();
      // Column 31 holds the unit code. "P" selects PCS, and any other value, including an empty
      // string, selects MTRS.
      if (this.dataGridView1[31, dataGridViewRow.Index].Value.ToString() == "P")
      {
       this.cmbPCSMtrs.Text = "PCS";
      }
      else
      {
       this.cmbPCSMtrs.Text = "MTRS";
      }
      // Column 34 is the cell that Calculate fills with the rounded pre-tax rate.
      this.txtRate.Text = this.dataGridView1[34, dataGridViewRow.Index].Value.ToString();
      // The HSN id and text are each assigned only when their cell is non-empty, so a blank cell
      // keeps whatever HSN selection the control already had.
      if (this.dataGridView1[12, dataGridViewRow.Index].Value != null && this.dataGridView1[12, dataGridViewRow.Index].Value.ToString() != "")
      {
       this.alstHSNCode.SelId = long.Parse(this.dataGridView1[12, dataGridViewRow.Index].Value.ToString());
      }
      if (this.dataGridView1[11, dataGridViewRow.Index].Value != null && this.dataGridView1[11, dataGridViewRow.Index].Value.ToString() != "")
      {
       this.alstHSNCode.SelText = this.dataGridView1[11, dataGridViewRow.Index].Value.ToString();
      }
      // The discount percentage (column 40) and the CGST, SGST and IGST percentages (columns 46,
      // 48 and 50) follow the same rule: a blank cell leaves the text box unchanged.
      if (this.dataGridView1[40, dataGridViewRow.Index].Value != null && this.dataGridView1[40, dataGridViewRow.Index].Value.ToString() != "")
      {
       this.txtDiscper.Text = this.dataGridView1[40, dataGridViewRow.Index].Value.ToString();
      }
      if (this.dataGridView1[46, dataGridViewRow.Index].Value != null && this.dataGridView1[46, dataGridViewRow.Index].Value.ToString() != "")
      {
       this.txtcgstper.Text = this.dataGridView1[46, dataGridViewRow.Index].Value.ToString();
      }
      if (this.dataGridView1[48, dataGridViewRow.Index].Value != null && this.dataGridView1[48, dataGridViewRow.Index].Value.ToString() != "")
      {
       this.txtsgstper.Text = this.dataGridView1[48, dataGridViewRow.Index].Value.ToString();
      }
      if (this.dataGridView1[50, dataGridViewRow.Index].Value != null && this.dataGridView1[50, dataGridViewRow.Index].Value.ToString() != "")
      {
       this.txtIgstPer.Text = this.dataGridView1[50, dataGridViewRow.Index].Value.ToString();
      }
      // "E" marks edit mode. While it is set, dataGridView1_UserDeletingRow refuses to delete any
      // row.
      this.Flag = "E";
     }
    }
   }
   catch (Exception ex)
   {
    // This is the error pattern used throughout the file. The message joins the form name, the
    // method name, the exception message and its source, is shown to the user and is written to
    // the exception log, and the exception is not rethrown.
    this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(this.LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
   }
  }
  /// <summary>
  /// A double-click always switches the add button's caption to "Edit". Fill_Controls_From_GridView
  /// then decides on its own whether the row is an item row and should be loaded.
  /// </summary>
  private void dataGridView1_DoubleClick(object sender, EventArgs e)
  {
   try
   {
    this.btnAdd.Text = "Edit";
    this.Fill_Controls_From_GridView();
   }
   catch (Exception ex)
   {
    this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(this.LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
   }
  }
  private void alstTrasport_Load(object sender, EventArgs e)
  {
  }
  private void txtChallanNo_TextChanged(object sender, EventArgs e)
  {
  }
  /// <summary>
  /// Fills the bottom 33 rows from ObjOrder, counted back from Rows.Count, writing descriptions to
  /// column 3 and amounts to column 35. From the top, the layout is: total 1; charges 1 to 5; total
  /// 2; taxes 1 to 5; total 3; charges 6 to 10; total 4; taxes 6 to 10; total 5; charges 11 to 15;
  /// total 6; round off; bill amount. With 40 rows, the block starts at row 7 and the bill amount
  /// lands in row 39. With fewer than 33 rows the first index is negative and the indexer throws.
  /// There is no try block, so that exception reaches the caller.
  /// </summary>
  private void FillSetChargesAndTotalNew()
  {
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value = this.ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = this.ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
   // Each charge or tax percentage is handed to ReversSetChargesPerc together with its row index,
   // between writing that row's description and its amount.
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, this.ObjOrder.Charges01Perc__IM_Charges01Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value = this.ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = this.ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, this.ObjOrder.Charges02Perc__IM_Charges02Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value = this.ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = this.ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, this.ObjOrder.Charges03Perc__IM_Charges03Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value = this.ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = this.ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, this.ObjOrder.Charges04Perc__IM_Charges04Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value = this.ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = this.ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, this.ObjOrder.Charges05Perc__IM_Charges05Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value = this.ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
   // Total-only rows get just an amount in column 35, with no description or percentage.
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = this.ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = this.ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, this.ObjOrder.Tax01Perc__IM_Tax01Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value = this.ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = this.ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, this.ObjOrder.Tax02Perc__IM_Tax02Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value = this.ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = this.ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, this.ObjOrder.Tax03Perc__IM_Tax03Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value = this.ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = this.ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, this.ObjOrder.Tax04Perc__IM_Tax04Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = this.ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = this.ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, this.ObjOrder.Tax05Perc__IM_Tax05Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = this.ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
   // The third subtotal row sits between the first five taxes and charges 6 to 10.
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = this.ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = this.ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, this.ObjOrder.Charges06Perc__IM_Charges06Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value = this.ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = this.ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, this.ObjOrder.Charges07Perc__IM_Charges07Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value = this.ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = this.ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, this.ObjOrder.Charges08Perc__IM_Charges08Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value = this.ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = this.ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, this.ObjOrder.Charges09Perc__IM_Charges09Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value = this.ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = this.ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, this.ObjOrder.Charges10Perc__IM_Charges10Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value = this.ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = this.ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
   // Taxes 6 to 10 read their descriptions from the lower-case tax06Desc to tax10Desc members,
   // unlike taxes 1 to 5.
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = this.ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, this.ObjOrder.Tax06Perc__IM_Tax06Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = this.ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = this.ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, this.ObjOrder.Tax07Perc__IM_Tax07Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = this.ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = this.ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, this.ObjOrder.Tax08Perc__IM_Tax08Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = this.ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = this.ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, this.ObjOrder.Tax09Perc__IM_Tax09Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = this.ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = this.ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, this.ObjOrder.Tax10Perc__IM_Tax10Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = this.ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
   // The fifth subtotal row precedes the last group of charges, 11 to 15.
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = this.ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = this.ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, this.ObjOrder.Charges11Perc__IM_Charges11Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = this.ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = this.ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, this.ObjOrder.Charges12Perc__IM_Charges12Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = this.ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = this.ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, this.ObjOrder.Charges13Perc__IM_Charges13Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = this.ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = this.ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, this.ObjOrder.Charges14Perc__IM_Charges14Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = this.ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
   this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = this.ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
   this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, this.ObjOrder.Charges15Perc__IM_Charges15Perc);
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = this.ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
   // The last three rows hold total 6, the round-off and the bill amount, in that order, so the
   // bill amount is always in the final row.
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = this.ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = this.ObjOrder.RoundOff__IM_RndOff.ToString();
   this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = this.ObjOrder.BillAmt__IM_BillAmt.ToString();
  }
  /// <summary>
  /// Treats column 13 as a tax-inclusive rate and splits it into a pre-tax rate and tax amounts for
  /// one item row. With rate 118, CGST 9, SGST 9 and IGST 0, the divisor is 1 + 0.09 + 0.09 = 1.18,
  /// which gives a rate of 100. With 2 pieces, the taxable amount is 200, CGST and SGST are 18
  /// each, IGST is 0, the total tax is 36 (column 52) and the row total is 236 (column 55).
  /// </summary>
  public void Calculate(int rowindex)
  {
   try
   {
    if (this.dataGridView1[10, rowindex].Value != null && this.dataGridView1[10, rowindex].Value.ToString() == "I")
    {
     // Cleared while this method writes cells, because each write fires CellValueChanged. With the
     // flag false, that handler skips the grid-wide recompute for these writes.
     this.blnGridChanged = false;
     double num = 0.0;
     double num2 = 0.0;
     double num3 = 0.0;
     double num4 = 0.0;
     double num5 = 0.0;
     double num6 = 0.0;
     double num7 = 0.0;
     double num8 = 0.0;
     double num9 = 0.0;
     double num10 = 0.0;
     // Column 28 is the piece count, and an empty cell leaves it at 0. A zero count is written
     // back to the grid as 1, but the value used for this pass is the count as read.
     if (this.dataGridView1[28, rowindex].Value != null && this.dataGridView1[28, rowindex].Value.ToString() != "")
     {
      num = Convert.ToDouble(this.dataGridView1[28, rowindex].Value.ToString());
      if (num == 0.0)
      {
       this.dataGridView1[28, rowindex].Value = "1";
      }
     }
     double num11 = 0.0;
     double num12 = 0.0;
     double num13 = 0.0;
     double num14 = 0.0;
     double num15 = 0.0;
     double num16 = 0.0;
     double num17 = 0.0;
     double num18 = 0.0;
     if (this.dataGridView1[13, rowindex].Value != null && this.dataGridView1[13, rowindex].Value.ToString() != "")
     {
      num11 = Convert.ToDouble(this.dataGridView1[13, rowindex].Value.ToString());
     }
     if (this.dataGridView1[46, rowindex].Value != null && this.dataGridView1[46, rowindex].Value.ToString() != "")
     {
      num12 = Convert.ToDouble(this.dataGridView1[46, rowindex].Value.ToString());
     }
     if (this.dataGridView1[48, rowindex].Value != null && this.dataGridView1[48, rowindex].Value.ToString() != "")
     {
      num13 = Convert.ToDouble(this.dataGridView1[48, rowindex].Value.ToString());
     }
     if (this.dataGridView1[50, rowindex].Value != null && this.dataGridView1[50, rowindex].Value.ToString() != "")
     {
      num14 = Convert.ToDouble(this.dataGridView1[50, rowindex].Value.ToString());
     }
     num15 = num12 / 100.0;
     num16 = num13 / 100.0;
     num17 = num14 / 100.0;
     num18 = num15 + num16 + num17 + 1.0;
     num2 = num11 / num18;
     // Every stored figure is rounded to 2 decimals with midpoint values moved away from zero, so
     // 2.125 becomes 2.13. The taxable amount is rounded before any tax is taken from it.
     this.dataGridView1[34, rowindex].Value = Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString();
     num3 = Math.Round(num * num2, 2, MidpointRounding.AwayFromZero);
     if (this.dataGridView1[46, rowindex].Value != null && this.dataGridView1[46, rowindex].Value.ToString() != "")
     {
      num4 = Convert.ToDouble(this.dataGridView1[46, rowindex].Value.ToString());
     }
     // Each tax amount is the rounded taxable amount times its percentage over 100. The percentage
     // cells are read again here, giving the same values as num12 to num14.
     num5 = (num3 * num4 / 100.0);
     num5 = Math.Round(num5, 2, MidpointRounding.AwayFromZero);
     this.dataGridView1[47, rowindex].Value = num5.ToString();
     if (this.dataGridView1[48, rowindex].Value != null && this.dataGridView1[48, rowindex].Value.ToString() != "")
     {
      num6 = Convert.ToDouble(this.dataGridView1[48, rowindex].Value.ToString());
     }
     num7 = (num3 * num6 / 100.0);
     num7 = Math.Round(num7, 2, MidpointRounding.AwayFromZero);
     this.dataGridView1[49, rowindex].Value = num7.ToString();
     if (this.dataGridView1[50, rowindex].Value != null && this.dataGridView1[50, rowindex].Value.ToString() != "")
     {
      num8 = Convert.ToDouble(this.dataGridView1[50, rowindex].Value.ToString());
     }
     num9 = (num3 * num8 / 100.0);
     num9 = Math.Round(num9, 2, MidpointRounding.AwayFromZero);
     this.dataGridView1[51, rowindex].Value = num9.ToString();
     // The three tax amounts are added and rounded again before being added to the taxable amount,
     // so the row total equals the taxable amount plus the stored tax total.
     double num19 = num5 + num7 + num9;
     num19 = Math.Round(num19, 2, MidpointRounding.AwayFromZero);
     num10 = num3 + num19;
     num10 = Math.Round(num10, 2, MidpointRounding.AwayFromZero);
     this.dataGridView1[52, rowindex].Value = num19.ToString();
     this.dataGridView1[55, rowindex].Value = num10.ToString();
     // Recomputing resumes only after all the row's cells have been written.
     this.blnGridChanged = true;
    }
   }
   catch (Exception ex)
   {
    // Restoring the flag here means a failed calculation does not leave CellValueChanged
    // recomputing nothing.
    this.blnGridChanged = true;
    this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(this.LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
   }
  }
  /// <summary>
  /// Recomputes the whole grid on any cell change unless Calculate has turned blnGridChanged off.
  /// It then shows column 28 and column 55 of the last row in txtP and txtTotal.
  /// </summary>
  private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
  {
   try
   {
    if (this.blnGridChanged)
    {
     // BaleNo is updated only when the bales box is non-empty. int.Parse throws on a non-integer
     // entry, and the error is reported with no recompute done.
     if (this.txtNoOfBales.Text != null && this.txtNoOfBales.Text.ToString() != "")
     {
      AmiGridView.BaleNo = int.Parse(this.txtNoOfBales.Text.ToString());
     }
     AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
     // The last row is read without a null check, so an empty cell there throws and leaves both
     // text boxes unchanged.
     int count = this.dataGridView1.Rows.Count;
     this.txtP.Text = this.dataGridView1[28, count - 1].Value.ToString();
     this.txtTotal.Text = this.dataGridView1[55, count - 1].Value.ToString();
    }
   }
   catch (Exception ex)
   {
    this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(this.LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
   }
  }
  /// <summary>
  /// Decides whether a user delete may go ahead. Deletes are refused while Flag is "E", item rows
  /// go through a confirmation, and every other row type is refused outright.
  /// </summary>
  private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
  {
   try
   {
    Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
    if (this.Flag == "E")
    {
     MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
     // Cancelling alone is not relied on to keep the row shown, so the row is also made visible
     // again.
     e.Cancel = true;
     e.Row.Visible = true;
    }
    else
    {
     int index = e.Row.Index;
     // The marker "T" is set only for item rows. A null type cell throws at the ToString call, and
     // the catch block reports it.
     string value = "";
     if (this.dataGridView1[10, index].Value.ToString() == "I")
     {
      value = "T";
     }
     if (value == "T")
     {
      // Logs the formatted value of the current cell, whichever column that cell is in.
      Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
      this.Delete_RowFrom_ItemGridView(sender, e);
     }
     else
     {
      // Charge, tax and total rows cannot be deleted by the user.
      e.Cancel = true;
      e.Row.Visible = true;
      return;
     }
     // This runs whether the user confirmed or not. WinForms raises UserDeletingRow before the row
     // is removed, so this recompute still includes the row. dataGridView1_UserDeletedRow
     // recomputes again after removal.
     AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
     Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
    }
   }
   catch (Exception ex)
   {
    this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(this.LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
   }
  }
  /// <summary>
  /// Asks for confirmation. Answering No cancels the delete and keeps the row visible. Answering
  /// Yes lets the delete proceed and recomputes the grid, provided blnGridChanged is true.
  /// </summary>
  public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
  {
   try
   {
    DialogResult dialogResult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
    DialogResult dialogResult2 = dialogResult;
    if (dialogResult2 == DialogResult.No)
    {
     e.Cancel = true;
     if (e.Cancel)
     {
      e.Row.Visible = true;
     }
    }
    else if (dialogResult2 == DialogResult.Yes && this.blnGridChanged)
    {
     AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
    }
   }
   catch (Exception ex)
   {
    this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(this.LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
   }
  }
  /// <summary>
  /// Writes each item row's grid index into column 0, so the numbers follow row positions rather
  /// than counting item rows. If a non-item row sits at index 1, the item rows at 0 and 2 are
  /// numbered 0 and 2. A null type cell throws and stops the loop, and rows after it keep their old
  /// numbers.
  /// </summary>
  public void Fill_SequenceNo()
  {
   try
   {
    long count = (long)this.dataGridView1.Rows.Count;
    for (int i = 0; (long)i < count; i++)
    {
     if (this.dataGridView1[10, i].Value.ToString() == "I")
     {
      this.dataGridView1[0, i].Value = i;
     }
    }
   }
   catch (Exception ex)
   {
    this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(this.LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
   }
  }
  /// <summary>
  /// Runs after the row has been removed. It recomputes the grid without the deleted row and then
  /// renumbers, so the sequence numbers match the new row positions.
  /// </summary>
  private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
  {
   try
   {
    AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
    this.Fill_SequenceNo();
   }
   catch (Exception ex)
   {
    this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(this.LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
   }
  }
  /// <summary>
  /// False until the first Activated event, and then kept true for the life of the form.
  /// </summary>
  private bool blnFormActivated;
  /// <summary>
  /// This runs on every activation and reapplies the theme, rights and settings. The columns are
  /// added, the controls cleared and the sales-account prompt shown on the first activation only,
  /// so an invoice being entered or edited is kept when the form regains focus.
  /// </summary>
  private void frmGInvoicePrirotorNew_Activated(object sender, EventArgs e)
  {
   try
   {
    Program.oGlobal.objLog.WriteFormLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
    // The theme, user rights and cancel button are applied again on every activation, so changes
    // made elsewhere are picked up when the form regains focus.
    AmiTheme2016.ApplyTheme(this);
    Program.oGlobal.UserStatus(this, Program.LstUserRights);
    base.CancelButton = this.btnCancel;
    bool blnFirstActivation = !this.blnFormActivated;
    this.blnFormActivated = true;
    if (blnFirstActivation)
    {
     this.AddColumns();
     this.Clear_Controls();
    }
    // An empty sales list only raises a prompt, on the first activation; the form still opens.
    if (this.cmbSales.Items.Count == 0 && blnFirstActivation)
    {
     MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
    }
    this.Fill_PrintPreview_CheckBox();
    // The customer lock setting defaults to "F" when the INI file has no such key. It only matters
    // when SaveFlag is not "New".
    string text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
    // A new invoice starts at the customer control. Otherwise focus goes to the LR number, and the
    // customer control is locked only when the setting is "T".
    if (this.SaveFlag == "New")
    {
     this.alstcustomerNew.Focus();
    }
    else if (text == "T")
    {
     this.alstcustomerNew.Enabled = false;
     this.txtLrNo.Focus();
    }
    else
    {
     this.alstcustomerNew.Enabled = true;
     this.txtLrNo.Focus();
    }
    // Both totals boxes are made editable and restyled with fresh bold Calibri fonts on every
    // activation.
    this.txtTotal.Enabled = true;
    this.txtTotal.ReadOnly = false;
    this.txtTotal.ForeColor = Color.Maroon;
    this.txtP.Enabled = true;
    this.txtP.ReadOnly = false;
    this.txtP.ForeColor = Color.Maroon;
    this.txtP.Font = new Font("Calibri", 10f, FontStyle.Bold);
    this.txtTotal.Font = new Font("Calibri", 10f, FontStyle.Bold);
    this.txtTotal.TextAlign = HorizontalAlignment.Right;
    // Print preview is on unless the INI value is something other than "T", whatever state
    // Fill_PrintPreview_CheckBox left the checkbox in.
    string text2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
    if (text2 == "T")
    {
     this.chkPrintPreview.Checked = true;
    }
    else
    {
     this.chkPrintPreview.Checked = false;
    }
    Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
   }
   catch (Exception ex)
   {
    this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
    MessageBox.Show(this.LogMessage);
    Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
   }
  }
 }
}
