/*
 * Manages the form's item grid, where column 10 marks each row's type and "I" marks an item row.
 * Double-clicking a row copies its cells into the entry controls and sets Flag to "E", and while
 * that flag holds, row deletion is refused. Calculate works back from a tax-inclusive value in
 * column 13 to a rate and per-tax amounts. It clears blnGridChanged while it writes, so the
 * CellValueChanged handler, which recalculates the whole grid through AmiGridView and copies
 * last-row figures into txtP and txtTotal, ignores those writes. Activation does one-time setup
 * and reads INI settings, and keyword picker dialogs fill the transport and delivery boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.MDI;
using Weldano;

namespace ABM_6.Forms.GInvoiceR
{
  public partial class frmGRBarcodeNew : Form
  {
    /// <summary>
    /// Loads the current grid row into the entry controls for editing. Only item rows load: a null
    /// or empty marker in column 10, or any marker other than "I", returns without touching the
    /// controls. Columns 3, 5, 17, 18, 28, 29, 31 and 34 are read without a null check, so a null
    /// there throws into the catch, which shows and logs the message and leaves the controls partly
    /// filled.
    /// </summary>
    public void Fill_Controls_From_GridView()
    {
      try
      {
        DataGridViewRow dataGridViewRow = new DataGridViewRow();
        DataGridViewRow currentRow = this.dataGridView1.CurrentRow;
        // The negated test returns when the marker is null or equals the empty string.
        if (this.dataGridView1[10, currentRow.Index].Value == null || !(this.dataGridView1[10, currentRow.Index].Value.ToString() != ""))
          return;
        if (this.dataGridView1[10, currentRow.Index].Value.ToString() == "I")
        {
          this.IntRow = currentRow.Index;
          // IntRow keeps the row index being edited, and GrpId comes from column 2. int.Parse
          // throws on an empty or non-numeric cell, and the catch reports it.
          this.GrpId = int.Parse(this.dataGridView1[2, currentRow.Index].Value.ToString());
          string text = this.dataGridView1[3, currentRow.Index].Value.ToString();
          this.cmbGroup.Text = text.ToString();
          this.alstItem.SelGroup = text.ToString();
          this.alstItem.SelGroupId = (long) this.GrpId;
          int id = int.Parse(this.dataGridView1[4, currentRow.Index].Value.ToString());
          string selText = this.dataGridView1[5, currentRow.Index].Value.ToString();
          this.alstItem.SelText = selText.ToString();
          this.alstItem.SelId = id;
          // Colour is applied only when column 15 holds an id. Otherwise the colour picker keeps
          // whatever it held before.
          if (this.dataGridView1[15, currentRow.Index].Value != null && this.dataGridView1[15, currentRow.Index].Value.ToString() != "")
          {
            this.alstColorNew.SelId = (long) int.Parse(this.dataGridView1[15, currentRow.Index].Value.ToString());
            this.alstColorNew.SelText = this.dataGridView1[16, currentRow.Index].Value.ToString();
          }
          // Size, branch, pieces and metres come from columns 17, 18, 28 and 29. These are copied
          // as text with no number check.
          this.txtsize.Text = this.dataGridView1[17, currentRow.Index].Value.ToString();
          this.txtBranch.Text = this.dataGridView1[18, currentRow.Index].Value.ToString();
          this.txtPcs.Text = this.dataGridView1[28, currentRow.Index].Value.ToString();
          this.txtMtrs.Text = this.dataGridView1[29, currentRow.Index].Value.ToString();
          // Column 31 picks the unit: "P" gives "PCS", and any other value, including the empty
          // string, gives "MTRS".
          if (this.dataGridView1[31, currentRow.Index].Value.ToString() == "P")
            this.cmbPCSMtrs.Text = "PCS";
          else
            this.cmbPCSMtrs.Text = "MTRS";
          this.txtRate.Text = this.dataGridView1[34, currentRow.Index].Value.ToString();
          // The HSN id (column 12) and its text (column 11) are checked and applied separately, so
          // a row may set one without the other.
          if (this.dataGridView1[12, currentRow.Index].Value != null && this.dataGridView1[12, currentRow.Index].Value.ToString() != "")
            this.alstHSNCode.SelId = long.Parse(this.dataGridView1[12, currentRow.Index].Value.ToString());
          if (this.dataGridView1[11, currentRow.Index].Value != null && this.dataGridView1[11, currentRow.Index].Value.ToString() != "")
            this.alstHSNCode.SelText = this.dataGridView1[11, currentRow.Index].Value.ToString();
          if (this.dataGridView1[40, currentRow.Index].Value != null && this.dataGridView1[40, currentRow.Index].Value.ToString() != "")
            this.txtDiscper.Text = this.dataGridView1[40, currentRow.Index].Value.ToString();
          if (this.dataGridView1[46, currentRow.Index].Value != null && this.dataGridView1[46, currentRow.Index].Value.ToString() != "")
            this.txtcgstper.Text = this.dataGridView1[46, currentRow.Index].Value.ToString();
          if (this.dataGridView1[48, currentRow.Index].Value != null && this.dataGridView1[48, currentRow.Index].Value.ToString() != "")
            this.txtsgstper.Text = this.dataGridView1[48, currentRow.Index].Value.ToString();
          if (this.dataGridView1[50, currentRow.Index].Value != null && this.dataGridView1[50, currentRow.Index].Value.ToString() != "")
            this.txtIgstPer.Text = this.dataGridView1[50, currentRow.Index].Value.ToString();
          if (this.dataGridView1[42, currentRow.Index].Value != null && this.dataGridView1[42, currentRow.Index].Value.ToString() != "")
            this.txtDiscAmt.Text = this.dataGridView1[42, currentRow.Index].Value.ToString();
          if (this.dataGridView1[45, currentRow.Index].Value != null && this.dataGridView1[45, currentRow.Index].Value.ToString() != "")
            this.txtTaxableAmt.Text = this.dataGridView1[45, currentRow.Index].Value.ToString();
          if (this.dataGridView1[47, currentRow.Index].Value != null && this.dataGridView1[47, currentRow.Index].Value.ToString() != "")
            this.txtcgstAmt.Text = this.dataGridView1[47, currentRow.Index].Value.ToString();
          if (this.dataGridView1[49, currentRow.Index].Value != null && this.dataGridView1[49, currentRow.Index].Value.ToString() != "")
            this.txtsgstAmt.Text = this.dataGridView1[49, currentRow.Index].Value.ToString();
          if (this.dataGridView1[51, currentRow.Index].Value != null && this.dataGridView1[51, currentRow.Index].Value.ToString() != "")
            this.txtigstAmt.Text = this.dataGridView1[51, currentRow.Index].Value.ToString();
          if (this.dataGridView1[52, currentRow.Index].Value != null && this.dataGridView1[52, currentRow.Index].Value.ToString() != "")
            this.txtTotalGST.Text = this.dataGridView1[52, currentRow.Index].Value.ToString();
          if (this.dataGridView1[55, currentRow.Index].Value != null && this.dataGridView1[55, currentRow.Index].Value.ToString() != "")
            this.txtNetAmt.Text = this.dataGridView1[55, currentRow.Index].Value.ToString();
          // "E" puts the form in edit mode. dataGridView1_UserDeletingRow checks this flag and
          // cancels any deletion while it is set.
          this.Flag = "E";
        }
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    /// <summary>
    /// The caption is set to "Edit" before the row is read. It changes even when
    /// Fill_Controls_From_GridView returns early for a non-item row.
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
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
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
    /// Derives a row's pre-tax rate and GST amounts from the tax-inclusive value in column 13 and
    /// the CGST, SGST and IGST percentages in columns 46, 48 and 50. It writes the rate to 34, the
    /// tax amounts to 47, 49 and 51, the total GST to 52 and the net amount to 55. Worked example:
    /// 118 with 9% CGST, 9% SGST and 0% IGST gives a divisor of 1.18 and a rate of 100. With 2
    /// pieces, taxable is 200, CGST 18, SGST 18, IGST 0, total GST 36 and net 236.
    /// </summary>
    public void Calculate(int rowindex)
    {
      try
      {
        // Only item rows are calculated. A null marker or any marker other than "I" leaves the row
        // unchanged.
        if (this.dataGridView1[10, rowindex].Value == null || this.dataGridView1[10, rowindex].Value.ToString() != "I")
          return;
        // While this flag is false, dataGridView1_CellValueChanged returns at once, so the cell
        // writes below do not start a whole-grid recalculation partway through.
        this.blnGridChanged = false;
        double num1 = 0.0;
        double num2 = 0.0;
        double num3 = 0.0;
        double num4 = 0.0;
        double num5 = 0.0;
        double num6 = 0.0;
        double num7 = 0.0;
        double num8 = 0.0;
        if (this.dataGridView1[28, rowindex].Value != null && this.dataGridView1[28, rowindex].Value.ToString() != "")
        {
          num1 = Convert.ToDouble(this.dataGridView1[28, rowindex].Value.ToString());
          if (num1 == 0.0)
            this.dataGridView1[28, rowindex].Value = (object) "1";
        }
        double num9 = 0.0;
        double num10 = 0.0;
        double num11 = 0.0;
        double num12 = 0.0;
        double num13 = 0.0;
        double num14 = 0.0;
        double num15 = 0.0;
        double num16 = 0.0;
        if (this.dataGridView1[13, rowindex].Value != null && this.dataGridView1[13, rowindex].Value.ToString() != "")
          num9 = Convert.ToDouble(this.dataGridView1[13, rowindex].Value.ToString());
        if (this.dataGridView1[46, rowindex].Value != null && this.dataGridView1[46, rowindex].Value.ToString() != "")
          num10 = Convert.ToDouble(this.dataGridView1[46, rowindex].Value.ToString());
        if (this.dataGridView1[48, rowindex].Value != null && this.dataGridView1[48, rowindex].Value.ToString() != "")
          num11 = Convert.ToDouble(this.dataGridView1[48, rowindex].Value.ToString());
        if (this.dataGridView1[50, rowindex].Value != null && this.dataGridView1[50, rowindex].Value.ToString() != "")
          num12 = Convert.ToDouble(this.dataGridView1[50, rowindex].Value.ToString());
        // The percentages become fractions and are summed with 1 to get the divisor. For example,
        // 9 + 9 + 0 gives 1 + 0.09 + 0.09 = 1.18. Dividing column 13 by it removes the tax.
        double num17 = num10 / 100.0;
        double num18 = num11 / 100.0;
        double num19 = num12 / 100.0;
        double num20 = num17 + num18 + num19 + 1.0;
        num2 = num9 / num20;
        // The rate is stored rounded to two places, with midpoints away from zero, but num2 itself
        // stays unrounded for the next step.
        this.dataGridView1[34, rowindex].Value = (object) Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString();
        // The taxable amount is pieces times the unrounded rate, rounded to two places. It feeds
        // each tax line but is not written to the grid here.
        double num21 = Math.Round(num1 * num2, 2, MidpointRounding.AwayFromZero);
        if (this.dataGridView1[46, rowindex].Value != null && this.dataGridView1[46, rowindex].Value.ToString() != "")
          num4 = Convert.ToDouble(this.dataGridView1[46, rowindex].Value.ToString());
        // Each tax is taxable times its percentage over 100, rounded on its own. num4, num6 and
        // num7 re-read the same columns as num10, num11 and num12.
        double num22 = num21 * num4 / 100.0;
        double num23 = Math.Round(num22, 2, MidpointRounding.AwayFromZero);
        this.dataGridView1[47, rowindex].Value = (object) num23.ToString();
        if (this.dataGridView1[48, rowindex].Value != null && this.dataGridView1[48, rowindex].Value.ToString() != "")
          num6 = Convert.ToDouble(this.dataGridView1[48, rowindex].Value.ToString());
        double num24 = num21 * num6 / 100.0;
        double num25 = Math.Round(num24, 2, MidpointRounding.AwayFromZero);
        this.dataGridView1[49, rowindex].Value = (object) num25.ToString();
        if (this.dataGridView1[50, rowindex].Value != null && this.dataGridView1[50, rowindex].Value.ToString() != "")
          num7 = Convert.ToDouble(this.dataGridView1[50, rowindex].Value.ToString());
        double num26 = num21 * num7 / 100.0;
        double num27 = Math.Round(num26, 2, MidpointRounding.AwayFromZero);
        this.dataGridView1[51, rowindex].Value = (object) num27.ToString();
        // Total GST is the sum of the three rounded taxes, and net is taxable plus that total,
        // each rounded again to two places.
        double num28 = num23 + num25 + num27;
        double num29 = Math.Round(num28, 2, MidpointRounding.AwayFromZero);
        double num30 = num21 + num29;
        double num31 = Math.Round(num30, 2, MidpointRounding.AwayFromZero);
        this.dataGridView1[52, rowindex].Value = (object) num29.ToString();
        this.dataGridView1[55, rowindex].Value = (object) num31.ToString();
        // This is reached only when every step succeeds. If any conversion above throws, the
        // catch sets the flag back to true and logs the error, so later edits still recalculate.
        this.blnGridChanged = true;
      }
      catch (Exception ex)
      {
        // Restores the flag on failure so later cell edits are not ignored. Errors here are only
        // logged, with no message box, unlike the other handlers.
        this.blnGridChanged = true;
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    /// <summary>
    /// Reruns the shared GST calculation over the whole grid after any cell value changes, unless
    /// Calculate has cleared blnGridChanged.
    /// </summary>
    private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        if (!this.blnGridChanged)
          return;
        // The bale count is passed to AmiGridView through a static property before the
        // calculation. int.Parse throws on non-numeric text, and the catch shows and logs it
        // without calculating.
        if (this.txtNoOfBales.Text != null && this.txtNoOfBales.Text.ToString() != "")
          AmiGridView.BaleNo = int.Parse(this.txtNoOfBales.Text.ToString());
        AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
        int count = this.dataGridView1.Rows.Count;
        // After the calculation, txtP and txtTotal show columns 28 and 55 of the grid's last row.
        // A null value there throws into the catch.
        this.txtP.Text = this.dataGridView1[28, count - 1].Value.ToString();
        this.txtTotal.Text = this.dataGridView1[55, count - 1].Value.ToString();
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    /// <summary>
    /// Decides whether a row the user is deleting may go. Deletion is refused in edit mode and for
    /// any row not marked "I". Item rows go on to a confirmation prompt.
    /// </summary>
    private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
    {
      try
      {
        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
        // Cancelling alone leaves the row hidden, so each cancel also makes the row visible again.
        if (this.Flag == "E")
        {
          int num = (int) MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          e.Cancel = true;
          e.Row.Visible = true;
        }
        else
        {
          // The item check uses the row being deleted, e.Row.
          int rowIndex = e.Row.Index;
          string str = "";
          // str is only a yes/no marker: "T" when the row's column 10 reads "I".
          if (this.dataGridView1[10, rowIndex].Value.ToString() == "I")
            str = "T";
          if (!(str == "T"))
          {
            e.Cancel = true;
            e.Row.Visible = true;
          }
          else
          {
            // The log records the formatted value of the grid's current cell, which depends on
            // which cell is selected, not a fixed item-name column.
            Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
            this.Delete_RowFrom_ItemGridView(sender, e);
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
          }
        }
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    /// <summary>
    /// Asks the user to confirm a deletion. No cancels it and re-shows the row. Yes lets it proceed
    /// and, when blnGridChanged is true, recalculates at once. The row is still in the grid at this
    /// point, because the deleting event comes before removal, and dataGridView1_UserDeletedRow
    /// recalculates again once it is gone.
    /// </summary>
    public void Delete_RowFrom_ItemGridView(
      object sender,
      DataGridViewRowCancelEventArgs e)
    {
      try
      {
        switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
        {
          // Setting Cancel first makes the following test pass every time, so a No answer always
          // re-shows the row.
          case DialogResult.No:
            e.Cancel = true;
            if (!e.Cancel)
              break;
            e.Row.Visible = true;
            break;
          case DialogResult.Yes:
            // The Yes branch recalculates only while blnGridChanged is true, so a deletion during
            // Calculate's writes skips this step.
            if (this.blnGridChanged)
            {
              AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
              break;
            }
            break;
        }
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    /// <summary>
    /// Writes each item row's zero-based grid index into column 0. Rows not marked "I" keep their
    /// old value, so numbers can skip. For example, rows item, other, item get 0, unchanged, 2. A
    /// null marker throws and stops the loop partway, and the catch reports it.
    /// </summary>
    public void Fill_SequenceNo()
    {
      try
      {
        long count = (long) this.dataGridView1.Rows.Count;
        for (int index = 0; (long) index < count; ++index)
        {
          if (this.dataGridView1[10, index].Value.ToString() == "I")
            this.dataGridView1[0, index].Value = (object) index;
        }
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    /// <summary>
    /// Runs after a row is actually removed. Totals are recalculated first, then the remaining item
    /// rows are renumbered by Fill_SequenceNo.
    /// </summary>
    private void dataGridView1_UserDeletedRow(
      object sender,
      DataGridViewRowEventArgs e)
    {
      try
      {
        AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
        this.Fill_SequenceNo();
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    /// <summary>
    /// Starts true so that the first Activated call does the one-time setup, which then sets it to
    /// false.
    /// </summary>
    private bool blnFirstActivation = true;

    /// <summary>
    /// Runs each time the form is activated. Columns are added, the controls cleared and a missing
    /// sales account reported only on the first activation, so later activations keep the user's
    /// entry.
    /// </summary>
    private void frmGRBarcodeNew_Activated(object sender, EventArgs e)
    {
      try
      {
        Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
        // Theme, user rights and the cancel button are reapplied on every activation, not just the
        // first.
        AmiTheme2016.ApplyTheme((Form) this);
        Program.oGlobal.UserStatus((Form)this, Program.LstUserRights);
        this.CancelButton = (IButtonControl) this.btnCancel;
        if (this.blnFirstActivation)
        {
          this.blnFirstActivation = false;
          this.AddColumns();
          this.Clear_Controls();
          // Only the case of no sales account gets a message, once, as closing it activates the
          // form again. Having several is accepted without comment.
          if (this.cmbSales.Items.Count != 1)
          {
            if (this.cmbSales.Items.Count == 0)
            {
              int num = (int) MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
            }
          }
        }
        // The preview check box is filled here, but the INI read below then sets
        // chkPrintPreview.Checked again, so the INI value decides the final state.
        this.Fill_PrintPreview_CheckBox();
        ((Control) this.alstcustomerNew).Focus();
        this.txtTotal.Enabled = true;
        this.txtTotal.ReadOnly = false;
        this.txtTotal.ForeColor = Color.Maroon;
        this.txtP.Enabled = true;
        this.txtP.ReadOnly = false;
        this.txtP.ForeColor = Color.Maroon;
        this.txtP.Font = new Font("Calibri", 10f, FontStyle.Bold);
        this.txtTotal.Font = new Font("Calibri", 10f, FontStyle.Bold);
        this.txtTotal.TextAlign = HorizontalAlignment.Right;
        // INIRead returns "T" when the key is absent, so preview is checked unless the company INI
        // says otherwise.
        string str = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
        if (str == "T")
          this.chkPrintPreview.Checked = true;
        else
          this.chkPrintPreview.Checked = false;
        this.dtpRefDate.Visible = false;
        // The reference date picker is hidden first and shown only when ShowRefNo reads "T". Its
        // default of "F" keeps it hidden when the key is missing.
        if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
          this.dtpRefDate.Visible = true;
        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    /// <summary>
    /// Key filtering for pieces and rate is handed to KeyPressValidation, which gets the text box
    /// by reference.
    /// </summary>
    private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        this.KeyPressValidation(ref this.txtPcs, e);
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        this.KeyPressValidation(ref this.txtRate, e);
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    /// <summary>
    /// Opens the keyword picker for keyword list 12 (transport), with the list placed beside
    /// txtTransport. The picked item's text is copied into the box once the modal dialog closes.
    /// </summary>
    private void btnTransport_Click(object sender, EventArgs e)
    {
      try
      {
        frmList frmList = new frmList();
        frmList.strKeyCode = "Transport";
        frmList.Text = "Transport";
        frmList.intKeyNo = 12L;
        List<ABM6_Item.Keyword> keywordList = new List<ABM6_Item.Keyword>();
        List<ABM6_Item.Keyword> keywordList1 = Program.ObjKeywordDL.FillList(12L);
        List<AmisysItem> weldanoItemList = new List<AmisysItem>();
        // Each keyword becomes an AmisysItem of its key value and group number, which is the form
        // frmList shows.
        for (int index = 0; index < keywordList1.Count; ++index)
          weldanoItemList.Add(new AmisysItem(keywordList1[index].KeyValue__Z_KeyValue, (long) keywordList1[index].GrpNo__Z_GrpNo));
        frmList.Myitems = weldanoItemList;
        frmList.X_Axis = this.txtTransport.Location.X + 20;
        frmList.Y_Axis = this.txtTransport.Location.Y;
        frmList.W_Width = 320;
        frmList.H_Height = 350;
        // ShowDialog blocks until the picker closes, so SelItem is read only after the user has
        // chosen.
        frmList.ShowDialog();
        AmisysItem selItem = frmList.SelItem;
        this.txtTransport.Text = selItem.Text;
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    /// <summary>
    /// Same as the transport picker but for keyword list 11, filling txtDeliveryAt. The dialog's
    /// title text is not set here.
    /// </summary>
    private void btnDeliveryAt_Click(object sender, EventArgs e)
    {
      try
      {
        frmList frmList = new frmList();
        frmList.strKeyCode = "DeliveryAt";
        frmList.intKeyNo = 11L;
        List<ABM6_Item.Keyword> keywordList = new List<ABM6_Item.Keyword>();
        List<ABM6_Item.Keyword> keywordList1 = Program.ObjKeywordDL.FillList(11L);
        List<AmisysItem> weldanoItemList = new List<AmisysItem>();
        for (int index = 0; index < keywordList1.Count; ++index)
          weldanoItemList.Add(new AmisysItem(keywordList1[index].KeyValue__Z_KeyValue, (long) keywordList1[index].GrpNo__Z_GrpNo));
        frmList.Myitems = weldanoItemList;
        frmList.X_Axis = this.txtDeliveryAt.Location.X + 20;
        frmList.Y_Axis = this.txtDeliveryAt.Location.Y;
        frmList.W_Width = 320;
        frmList.H_Height = 350;
        frmList.ShowDialog();
        AmisysItem selItem = frmList.SelItem;
        this.txtDeliveryAt.Text = selItem.Text;
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    /// <summary>
    /// Selecting all text on entry lets the first keystroke replace the old value. The rate,
    /// challan, LR and bales handlers below do the same.
    /// </summary>
    private void txtPcs_Enter(object sender, EventArgs e)
    {
      try
      {
        this.txtPcs.SelectAll();
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    private void txtRate_Enter(object sender, EventArgs e)
    {
      try
      {
        this.txtRate.SelectAll();
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    private void txtChallanNo_Enter(object sender, EventArgs e)
    {
      try
      {
        this.txtChallanNo.SelectAll();
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    private void txtLrNo_Enter(object sender, EventArgs e)
    {
      try
      {
        this.txtLrNo.SelectAll();
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    private void txtNoOfBales_Enter(object sender, EventArgs e)
    {
      try
      {
        this.txtNoOfBales.SelectAll();
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    private void btnAdd_Leave(object sender, EventArgs e)
    {
    }

    private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
    {
    }

    /// <summary>
    /// Turns Enter into Tab, so pressing Enter moves focus to the next control in tab order.
    /// </summary>
    private void frmGRBarcodeNew_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        // '\r' is the character for the Enter key, and any other key is left alone.
        if (e.KeyChar != '\r')
          return;
        SendKeys.Send("{TAB}");
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    /// <summary>
    /// Prepares the item picker: its position, the group from cmbGroup, the company object, an
    /// item-id filter and a search flag from the company INI.
    /// </summary>
    private void alstItem_ShowList()
    {
      try
      {
        string str1 = "";
        // With a customer selected, the filter lists the ids of items from that customer's
        // item-wise sales. With no customer (SelId of 0 or less), the filter stays an empty
        // string.
        if (this.alstcustomerNew.SelId > 0L)
        {
          DataTable dataTable = Program.ObjInvoiceDL.Read_Sales_ItemWise(this.alstcustomerNew.SelId, 0L, "Item");
          for (int index = 0; index < dataTable.Rows.Count; ++index)
            str1 = str1 + dataTable.Rows[index]["IT_ItemId"].ToString() + ",";
          // The loop leaves a trailing comma, which is cut off here. For example, ids 5 and 9
          // build "5,9," and become "5,9".
          if (str1.Length > 0)
            str1 = str1.Substring(0, str1.Length - 1);
        }
        this.alstItem.X_Axis = this.gbWork.Location.X + 125;
        this.alstItem.Y_Axis = this.gbWork.Location.Y + 630;
        // The cast needs cmbGroup to have a selected AmisysItem. A null selection throws, the
        // catch reports it, and the filter and search flag are then not set.
        this.alstItem.GrpNo = ((AmisysItem) this.cmbGroup.SelectedItem).Value.ToString();
        this.alstItem.objCmp = Program.MyCmp2;
        this.alstItem.StrFItemIds = str1;
        // SearchFlag is stored as the raw INI text, with "false" when the Common/ItemFilter key is
        // absent.
        this.alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Controls which grid cells can be edited. The grid is made read-only on every cell entry and
    /// then opened only for the cases below.
    /// </summary>
    private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        this.dataGridView1.ReadOnly = true;
        // The grid's last row always stays read-only.
        if (e.RowIndex == this.dataGridView1.Rows.Count - 1)
          return;
        // In the second-to-last row, only column 0 is editable.
        if (e.RowIndex == this.dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
        {
          this.dataGridView1.ReadOnly = false;
          return;
        }
        // In other rows the grid opens only for column 34, and only when column 10 holds a
        // non-empty marker other than "I". Item rows, and rows with no marker, stay read-only.
        if (this.dataGridView1[10, e.RowIndex].Value == null || !(this.dataGridView1[10, e.RowIndex].Value.ToString() != "") || (this.dataGridView1[10, e.RowIndex].Value.ToString() == "I" || e.ColumnIndex != 34))
          return;
        this.dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
        // Here the column is 34, so both lines style the same cell and its selection colour ends
        // as LightSeaGreen.
        this.dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
        this.dataGridView1.ReadOnly = false;
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }

    private void cmbGroup_Enter(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Any key pressed in txtTransport opens the keyword picker for list 12, so typing does not go
    /// straight into the box. The picked text replaces the box's text.
    /// </summary>
    private void txtTransport_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        frmList frmList = new frmList();
        frmList.strKeyCode = "Transport";
        frmList.Text = "Transport";
        frmList.intKeyNo = 12L;
        if (e.KeyValue >= 65 && e.KeyValue <= 90)
          frmList.InputText = ((object) e.KeyCode).ToString();
        // Key codes 65 to 90 are Keys.A to Keys.Z. A letter key becomes the picker's starting
        // input, which this block sets, overriding the line above, and other keys start it empty.
        if (Convert.ToInt32((object) e.KeyCode) >= 65 && Convert.ToInt32((object) e.KeyCode) <= 90)
          frmList.InputText = Convert.ToString((object) e.KeyCode);
        else
          frmList.InputText = "";
        List<ABM6_Item.Keyword> keywordList = new List<ABM6_Item.Keyword>();
        List<ABM6_Item.Keyword> keywordList1 = Program.ObjKeywordDL.FillList(frmList.intKeyNo);
        List<AmisysItem> weldanoItemList = new List<AmisysItem>();
        for (int index = 0; index < keywordList1.Count; ++index)
          weldanoItemList.Add(new AmisysItem(keywordList1[index].KeyValue__Z_KeyValue, (long) keywordList1[index].GrpNo__Z_GrpNo));
        frmList.Myitems = weldanoItemList;
        frmList.X_Axis = this.gbWork.Location.X + 115;
        frmList.Y_Axis = this.txtTransport.Location.Y - 5;
        frmList.W_Width = 320;
        frmList.H_Height = 350;
        // EnterKeyPressed tells the picker whether it was opened by the Enter key.
        if (e.KeyCode == Keys.Return)
          frmList.EnterKeyPressed = true;
        else
          frmList.EnterKeyPressed = false;
        frmList.ShowDialog();
        AmisysItem selItem = frmList.SelItem;
        this.txtTransport.Text = selItem.Text;
        // After a pick, a Tab moves focus on, as if the user had tabbed out of the box.
        SendKeys.Send("{TAB}");
      }
      catch (Exception ex)
      {
        this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        int num = (int) MessageBox.Show(this.LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
      }
    }
  }
}
