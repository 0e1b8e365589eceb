/*
 * Copies the summary rows at the bottom of dataGridView1 into ObjInvoice and lets the user edit
 * item rows and recalculate the grid. SetChargesAndTotal reads each totals, charge, tax, round-off
 * and bill row by its offset from the end of the grid. For each charge and tax row it calls
 * SetChargesPerc, which packs that row's unit, base, rate, code and operator into one
 * comma-separated string. Double-clicking an item row loads its cells into the entry controls
 * through Fill_Controls_From_GridView, sets Flag to "E" and stores the row in IntRow. The
 * cell-change handler reruns the grid calculation and shows the last row's values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Reflection;


using System.Data.Odbc;
using ClassLibrary1;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceRSHNew : Form
    {
          /// <summary>
          /// Relies on a fixed layout in which the last 33 grid rows are summary rows, read column
          /// 3 for descriptions and column 35 for amounts. From the end: a total, five charges, a
          /// total, five taxes, a total, five charges, a total, five taxes, a total, five charges,
          /// a total, round-off, then bill amount. With 50 rows, TotalAmt01 comes from row 17 (50 -
          /// 33) and BillAmt from row 49. With fewer than 33 rows the first index is negative and
          /// the indexer throws.
          /// </summary>
          void SetChargesAndTotal()
          {
              try
              {
                  // Only this total, Charges01 to Charges05 and Tax01 to Tax03 turn an empty
                  // amount cell into 0; the other amount cells below must hold a value.
                  if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                  {
                      ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                  }
                  else
                  {
                      ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                  }
                  // Description cells are read with ToString and no null check, so every charge
                  // and tax row needs text in column 3 or the method throws.
                  ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                  // If SetChargesPerc fails it shows and logs the error and returns null, so this
                  // property is set to null and the method goes on rather than stopping.
                  ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                  // Same null-to-zero rule as the if/else blocks around it, written as a
                  // conditional expression.
                  ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                  ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                  ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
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

                  // No null check from here on, apart from Tax01 to Tax03, so an empty amount cell
                  // raises a NullReferenceException that the catch below logs and rethrows.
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
                  // Tax04 and Tax05 amounts, unlike Tax01 to Tax03, are converted without a null
                  // check.
                  ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                  ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                  ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                  ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                  // Third total, then Charges06 to Charges10 in the five rows after it (offsets 20
                  // to 16 from the end).
                  ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                  ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                  ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                  ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                  ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                  ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                  ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                  ObjInvoice.Charges08Desc__IM_Charges08Desc= dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                  ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                  ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                  ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                  ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                  ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                  ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                  ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                  ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());


                  // Fourth total, then Tax06 to Tax10 at offsets 14 to 10.
                  ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                  ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                  ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                  ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                  ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                  ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                  ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                  ObjInvoice.tax08Desc__IM_Tax08Desc= dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                  ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                  ObjInvoice.Tax08Amt__IM_Tax08Amt= Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                  ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                  ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                  ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                  ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                  ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                  ObjInvoice.Tax10Amt__IM_Tax10Amt= Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                  // Fifth total, then Charges11 to Charges15 at offsets 8 to 4.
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
                  ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                  ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                  // The last three rows are fixed: the sixth total, then round-off, then the bill
                  // amount in the final row. The cell-change handler also reads that final row for
                  // txtTotal.
                  ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                  ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                  ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

              }
              catch (Exception ex)
              {
                  // Errors are written to the exception log and rethrown to Set_DataObject, so the
                  // save stops with one message instead of going on with a partly updated invoice.
                  LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source ;
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                  // A bare throw rethrows the same exception object and keeps its original stack
                  // trace.
                  throw;
              }
          }

          /// <summary>
          /// Builds "P,B,T,Code,oper" for one summary row. P comes from column 31, B from column 5
          /// (0 when empty), Code from column 2, and T and oper from the text in column 34. The
          /// caller stores the string as the row's percentage field, and null is returned on any
          /// error.
          /// </summary>
          string SetChargesPerc(int intRow)
          {
              try
              {
                  // Columns 31 and 2 are read without a null check, so an empty cell in either one
                  // goes to the catch and makes the method return null.
                  string P = dataGridView1[31, intRow].Value.ToString();
                  Double B;
                  string M;
                  Double T;
                  // An empty base cell counts as 0. Any other content must convert to a double.
                  if (dataGridView1[5, intRow].Value == null)
                  {
                      B = 0;
                  }
                  else
                  {
                      B = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                  }
                  // An empty rate cell becomes the empty string, which is then handled as a zero
                  // rate with operator "#".
                  if (dataGridView1[34, intRow].Value == null)
                  {
                      M = "";
                      T = 0;
                  }
                  else
                  {
                      M = dataGridView1[34, intRow].Value.ToString();
                  }
                  string oper;
                  string Code = dataGridView1[2, intRow].Value.ToString();
                  oper = " ";
                  // T is always reset to 0 here, so the value set in the null branch above has no
                  // effect. Each branch below sets oper and T again.
                  T = 0;
                  // A trailing *, x, X, % or = is split off as the operator and the rest is parsed
                  // as the rate. For example "18%" gives oper "%" and T 18, and "2x" gives oper
                  // "x" and T 2.
                  if (M.Length > 1)
                  {
                      string S = M.Substring(M.Length - 1, 1);
                      // The single | evaluates every comparison but gives the same true or false
                      // as ||.
                      if (S == "*" | S == "x" | S == "X" | S == "%" | S == "=")
                      {
                          oper = S;
                          // Only the text before the last character is parsed, so "%%" fails on
                          // "%" and the method returns null.
                          T = double.Parse(M.Substring(0, M.Length - 1));
                      }
                      else
                      {
                          // Text of two or more characters with no operator suffix is parsed whole
                          // with the generic "#" operator. For example "250" gives T 250.
                          oper = "#";
                          T = double.Parse(M.ToString());
                      }
                  }
                  else if (M.Length == 1)
                  {
                      // A single character must be a digit. A lone "%" reaches double.Parse and
                      // throws, and the method returns null.
                      T = double.Parse(M);
                      oper = "#";
                  }
                  else
                  {
                      // An empty rate gives T 0 with operator "#".
                      T = 0;
                      oper = "#";

                  }
                  // For example P "P", B 100, T 18, Code "12" and oper "%" give "P,100,18,12,%".
                  // The numbers are written with the current culture's ToString.
                  string s1 = P.ToString() + "," + B.ToString() + "," + T.ToString() + "," + Code + "," + oper;
                  return s1;
              }
              catch (Exception ex)
              {
                  LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                  MessageBox.Show(LogMessage);
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                  // Unlike SetChargesAndTotal, this catch shows a message and returns null instead
                  // of rethrowing, so one bad row does not stop the caller.
                  return null;
              }
          }

          private void btnCancel_Click(object sender, EventArgs e)
          {
              try
              {

                  // The company INI setting Common/CloseWindowProbing defaults to "T" when it is
                  // absent. Only the exact value "T" turns on the confirmation, and any other
                  // value closes at once.
                  if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                  {
                      DialogResult result1 = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                      if (result1 == DialogResult.No)
                          return;
                  }
                  // Reached after a Yes answer, or directly when confirmation is off.
                  Close();
              }
              catch (Exception ex)
              {
                  LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                  MessageBox.Show(LogMessage);
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              }
        }

        /// <summary>
        /// Runs on every keystroke, so the lookup is repeated for each partial number typed.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int IntInvoiceNo = 0;
                // An empty box looks up invoice number 0 instead of skipping the lookup.
                if (txtInvNo.Text.Length > 0)
                {
                    // Text that is not a whole number in int range throws a FormatException or
                    // OverflowException. It is shown and logged, and txtInvoiceNo keeps its
                    // previous text.
                    IntInvoiceNo = Convert.ToInt32(txtInvNo.Text);
                }
                // The data layer gives back the display form of the number, and the result goes to
                // the separate txtInvoiceNo box.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(IntInvoiceNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current grid row into the entry controls for editing. Only rows whose column
        /// 10 is "I" and whose column 1 has no 'T' are loaded, and only when the sales company is
        /// not SalesCompany3 or SalesCompany4. On success btnAdd reads "Edit", IntRow holds the row
        /// index and Flag is "E". Any other row is ignored silently.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced at once by CurrentRow. If no row is current, row
                // is null and row.Index goes to the catch.
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // Rows with an empty type cell in column 10 are skipped without any message.
                if (dataGridView1[10, row.Index].Value != null && dataGridView1[10, row.Index].Value.ToString() != "")
                {
                    // Column 1 is read without a null check. Rows whose column 1 contains 'T' are
                    // left unloaded.
                    if (dataGridView1[1, row.Index].Value.ToString().Contains('T') == false)
                    {
                        if (dataGridView1[10, row.Index].Value.ToString() == "I")
                        {
                            AmisysItem SelectedItemSales;
                            SelectedItemSales = (AmisysItem)cmbSales.SelectedItem;
                            long SalesCompany = SelectedItemSales.Value;
                            // The single | evaluates both comparisons. A null SelectedItem makes
                            // SelectedItemSales null, so reading its Value throws and goes to the
                            // catch.
                            if (SalesCompany == Program.oGlobal.SalesCompany3 | SalesCompany == Program.oGlobal.SalesCompany4)
                            {
                                MessageBox .Show ("You Can Not Edit this record");
                                return;
                            }
                            // The button text, IntRow and Flag together switch the form into edit
                            // mode for this row.
                            btnAdd.Text = "Edit";
                            // This sets the form's IntRow field, which holds the row being edited.
                            // The local of the same name in dataGridView1_CurrentCellChanged does
                            // not change it.
                            IntRow = row.Index;
                            // The group id in column 2 and the item code in column 4 must be
                            // integers or int.Parse throws, and the catch then leaves the controls
                            // partly filled.
                            GrpId = int.Parse(dataGridView1[2, row.Index].Value.ToString());
                            String Group = dataGridView1[3, row.Index].Value.ToString();
                            cmbGroup.Text = Group.ToString();
                            alstItem.SelGroup = Group.ToString();
                            alstItem.SelGroupId = GrpId;
                            // The item code and its text in column 5 go into alstItem as the
                            // selected id and text, matching how the group was set just above.
                            int Code = int.Parse(dataGridView1[4, row.Index].Value.ToString());
                            String Item = dataGridView1[5, row.Index].Value.ToString();
                            alstItem.SelText = Item.ToString();
                            alstItem.SelId = Code;
                            if (dataGridView1[7, row.Index].Value != null)
                            {
                                txtColor.Text = dataGridView1[7, row.Index].Value.ToString();
                            }
                            if (dataGridView1[21, row.Index].Value != null && dataGridView1[21, row.Index].Value.ToString() != "")
                            {
                                txtItemRemarks.Text = dataGridView1[21, row.Index].Value.ToString();
                            }
                            // Pieces, metres, unit and rate cells are read with ToString and no
                            // null check.
                            txtPcs.Text = dataGridView1[28, row.Index].Value.ToString();
                            txtMtrs.Text = dataGridView1[29, row.Index].Value.ToString();
                            // Only the exact value "P" shows PCS, and any other unit value shows
                            // MTRS.
                            if (dataGridView1[31, row.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            txtRate.Text = dataGridView1[34, row.Index].Value.ToString();
                            // Flag is set last, so a failure on any earlier line leaves Flag
                            // unchanged.
                            Flag = "E";
                        }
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
        /// Fill_Controls_From_GridView has its own catch, so this one only sees errors thrown
        /// outside that method's try block.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
		/// <summary>
		/// The recalculation and the refresh of txtP and txtTotal happen only while blnGridChanged
		/// is true, so moving between cells without that flag does nothing.
		/// </summary>
		private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {   
				if (blnGridChanged)
                {
                    // An exact "Edit" SaveFlag passes EditDirectFlag to InvoiceGridCalculate.
                    // Every other SaveFlag value passes DirectFlag.
                    if (SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }
                    // This local IntRow hides the form field of the same name, so the edit row
                    // stored by Fill_Controls_From_GridView is not affected. It holds the row
                    // count, so IntRow - 1 is the last row, the same bill row SetChargesAndTotal
                    // reads. An empty grid gives index -1 and throws.
                    int IntRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, IntRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, IntRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {
            
        }
       
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
       
    }
}
