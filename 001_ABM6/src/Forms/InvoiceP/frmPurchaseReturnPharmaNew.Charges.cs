/*
 * Copies the charge, tax and total footer rows at the bottom of dataGridView1 into the fields of
 * ObjInvoice, and handles the grid and button events of the purchase return form.
 * SetChargesAndTotal walks fixed offsets from the last grid row and calls SetChargesPerc for each
 * charge or tax row, which packs that row's cells and parsed rate into one comma-separated string.
 * Item rows, marked "I" in column 10, can be loaded into the entry controls by double-click, which
 * sets Flag to "E"; while Flag is "E" the delete handler refuses every row. The shared flag
 * blnGridChanged decides whether cell changes and deletions recalculate the grid through
 * AmiGridView. Each method in this file catches its exceptions and shows and logs a message
 * instead of letting them escape.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.WebControls;
using ABM6_Invoice;
using ABM6_Challan;
using Weldano;
using System.Reflection;
using ClassLibrary1;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnPharmaNew : Form
    {
         /// <summary>
         /// Fills ObjInvoice from the last 33 grid rows, addressed by distance from the end:
         /// description from column 3, amount from column 40 and a packed rate string from
         /// SetChargesPerc. From the top of that block the order is TotalAmt01, charges 1 to 5,
         /// TotalAmt02, taxes 1 to 5, TotalAmt03, charges 6 to 10, TotalAmt04, taxes 6 to 10,
         /// TotalAmt05, charges 11 to 15, TotalAmt06, round off and bill amount, so the grid must
         /// keep exactly this footer layout below the item rows.
         /// </summary>
         private void SetChargesAndTotal()
        {
            try
            {
                // Example: with 40 rows, Rows.Count - 33 is row 7, the first footer row, and
                // Rows.Count - 1 is row 39, the bill amount. A null amount cell here becomes 0
                // instead of being converted.
                if (dataGridView1[40, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Charges 01 converts its amount with no null check, unlike charges 02 to 05; any
                // exception ends the method in the catch, keeping the fields already assigned and
                // leaving every later ObjInvoice field as it was.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 32].Value.ToString());


                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[40, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 31].Value.ToString());
               
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[40, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 30].Value.ToString());
         
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);

                if (dataGridView1[40, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 29].Value.ToString());
    
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[40, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                // Tax 01 and tax 02 treat both a null and an empty string as 0, while the other
                // guarded rows check only for null.
                if (dataGridView1[40, dataGridView1.Rows.Count - 26].Value != null && dataGridView1[40, dataGridView1.Rows.Count - 26].Value.ToString() != "")
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 26].Value.ToString());

                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[40, dataGridView1.Rows.Count - 25].Value != null && dataGridView1[40, dataGridView1.Rows.Count - 25].Value.ToString() != "")
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);

                if (dataGridView1[40, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 24].Value.ToString());
                  
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 04 onward no amount cell is checked, so each of these rows must hold a
                // number for the method to reach the bill amount.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 22].Value.ToString());
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 16].Value.ToString());
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 15].Value.ToString());
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 10].Value.ToString());
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 4].Value.ToString());
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 3].Value.ToString());
                // Round off and bill amount are the last two grid rows, so BillAmt is read from
                // the final row.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // Builds one message from the form name, the running method's name found by
                // reflection, and the exception's message and source, then shows it and writes it
                // to the exception log; the same pattern closes each method in this file.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
         }
        /// <summary>
        /// Packs one charge or tax row into "column 31,column 5 amount,rate,column 2,method", which
        /// SetChargesAndTotal stores in the matching Perc field. The rate text in column 39 may end
        /// with one of *, x, X, % or =, which is split off as the method; any other text is parsed
        /// whole and given the method "#".
        /// </summary>
        private string SetChargesPerc(int intRow)
         {
             try
             {
                 // Columns 31 and 2 are read with ToString() directly, so a null in either ends in
                 // the catch with a null result.
                 string strDescMethod = dataGridView1[31, intRow].Value.ToString();  
                 double dblAmt;
                 // A null amount in column 5 counts as 0.
                 if (dataGridView1[5, intRow].Value == null)
                 {
                     dblAmt = 0;
                 }
                 else
                 {
                     dblAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());  
                 }
                 double dblPer;
                 string strPerc;
                 // A null rate leaves strPerc empty, which the length checks below turn into rate
                 // 0 with method "#".
                 if (dataGridView1[39, intRow].Value == null)
                 {
                     strPerc = "";
                     dblPer = 0;
                 }
                 else
                 {
                     strPerc = dataGridView1[39, intRow].Value.ToString();    
                 }
                 string strMethod; 
                 string strDesc = dataGridView1[2, intRow].Value.ToString(); 
 
                 strMethod = " ";
                 dblPer = 0;
                 // Example: "5%" has length 2 and ends in %, so strMethod is "%" and dblPer is 5;
                 // "12.5" ends in 5, so strMethod is "#" and dblPer is 12.5.
                 if (strPerc.Length > 1)
                 {
                     string strMethod1 = strPerc.Substring(strPerc.Length - 1, 1);
                     if (strMethod1 == "*" | strMethod1 == "x" | strMethod1 == "X" | strMethod1 == "%" | strMethod1 == "=")
                     {
                         strMethod = strMethod1;
                         dblPer = double.Parse(strPerc.Substring(0, strPerc.Length - 1));
                     }
                     else
                     {
                         strMethod = "#";
                         // Text such as "5a" also lands here and fails double.Parse, ending in the
                         // catch.
                         dblPer = double.Parse(strPerc.ToString());
                     }
                 }
                 else if (strPerc.Length == 1)
                 {
                     // A single character must be a digit; a lone sign such as "%" fails
                     // double.Parse and the method returns null through the catch.
                     dblPer = double.Parse(strPerc);
                     strMethod = "#";
                 }
                 else
                 {
                     dblPer = 0;
                     strMethod = "#";
                 }
                 // The doubles are formatted by string concatenation with the current culture;
                 // with column 5 holding 100 and column 39 holding "5%", the middle of the result
                 // reads ",100,5," and it ends in ",%".
                 string strSetPer=strDescMethod+","+dblAmt+","+dblPer+","+strDesc+","+strMethod;
                 return strSetPer;
             }
             catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                 // Returning null means SetChargesAndTotal stores null in that Perc field and goes
                 // on to the next row.
                 return null;
             }
         }
        /// <summary>
        /// Asks for confirmation before closing; in Edit or View mode it also opens a new
        /// frmPurchasePharmaList in the same MDI parent before closing, while any other SaveFlag
        /// value only closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
                if (SaveFlag == "Edit" || SaveFlag =="View")
                {
                    frmPurchasePharmaList frmlist = new frmPurchasePharmaList();
                    frmlist.MdiParent = this.MdiParent;
                    frmlist.Show();
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Each change to txtInvNo asks ObjPurchaseDL.GetInvoiceNumber for the text to show and
        /// copies the result into both the invoice and challan boxes. An empty box passes 0; text
        /// that is not a whole number makes Convert.ToInt32 throw, so the message box appears on
        /// that keystroke and neither box changes.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intInvoiceNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    intInvoiceNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(intInvoiceNo);
                txtChallanNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recalculates the grid through AmiGridView.InvoiceGridCalculateForVat whenever the
        /// current cell moves, but only while blnGridChanged is true, then shows the last row's
        /// column 28 in txtP and column 35 in txtTotal. The grid is passed by ref, so the call may
        /// assign dataGridView1 itself.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculateForVat(ref dataGridView1);
                    // Rows.Count is a count, so the last row is rowIndex - 1; a null in either
                    // cell ends in the catch.
                    int rowIndex = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rowIndex - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rowIndex - 1].Value.ToString();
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
         /// Loads the current grid row into the item entry controls for editing. Only rows with
         /// column 10 equal to "I" and no 'T' in column 1 are loaded; others are passed over with
         /// no message. The row index, group id and column 6 id are kept in IntRow, GrpId and
         /// DesginId, and Flag is set to "E", which makes the delete handler refuse deletions.
         /// </summary>
         public void Fill_Controls_From_GridView()
         {
             try
             {
                 DataGridViewRow row = new DataGridViewRow();
                 row = dataGridView1.CurrentRow;
                 if (dataGridView1[10, row.Index].Value != null && dataGridView1[10, row.Index].Value.ToString() != "")
                 {
                     if (dataGridView1[1, row.Index].Value.ToString().Contains('T') == false)
                     {
                         if (dataGridView1[10, row.Index].Value.ToString() == "I")
                         {
                             IntRow = row.Index;
                             GrpId = int.Parse(dataGridView1[2, row.Index].Value.ToString());
                             String strGrpName = dataGridView1[3, row.Index].Value.ToString();
                             cmbGroup.Text = strGrpName.ToString();
                             int intItemId = int.Parse(dataGridView1[4, row.Index].Value.ToString());
                             String strItemName = dataGridView1[5, row.Index].Value.ToString();
                             alstItem.SelText = strItemName.ToString();
                             alstItem.SelId = intItemId;
                             DesginId =  int.Parse(dataGridView1[6, row.Index].Value.ToString());
                              String strBatch = dataGridView1[7, row.Index].Value.ToString();
                             cmbbatch.Text = dataGridView1[7, row.Index].Value.ToString();
                             // Packing, expiry date, txtmrp, txtpts and txtptr are copied only
                             // when their cells hold text, so a blank cell leaves whatever the
                             // control held before.
                             if (dataGridView1[8, row.Index].Value != null && dataGridView1[8, row.Index].Value.ToString() != "")
                             {
                                 txtPacking.Text = dataGridView1[8, row.Index].Value.ToString();
                             }
                             if (dataGridView1[9, row.Index].Value != null && dataGridView1[9, row.Index].Value.ToString() != "")
                             {
                                 dtpExpdate.Value = Convert.ToDateTime(dataGridView1[9, row.Index].Value.ToString());
                             }
                             if (dataGridView1[11, row.Index].Value != null && dataGridView1[11, row.Index].Value.ToString() != "")
                             {
                                 txtmrp.Text = dataGridView1[11, row.Index].Value.ToString();
                             }
                             if (dataGridView1[12, row.Index].Value != null && dataGridView1[12, row.Index].Value.ToString() != "")
                             {
                                 txtpts.Text = dataGridView1[12, row.Index].Value.ToString();
                             }
                             if (dataGridView1[13, row.Index].Value != null && dataGridView1[13, row.Index].Value.ToString() != "")
                             {
                                 txtptr.Text = dataGridView1[13, row.Index].Value.ToString();
                             }
                             // From here every cell is read without a null check, so a null in any
                             // of them stops the load in the catch, after the earlier controls are
                             // filled and before Flag is set.
                             txtQty.Text = dataGridView1[14, row.Index].Value.ToString();
                             txtFreeQty.Text = dataGridView1[16, row.Index].Value.ToString();
                             txtRate.Text = dataGridView1[17, row.Index].Value.ToString();
                             txtTotalRate1.Text = dataGridView1[18, row.Index].Value.ToString();
                             TxtDiscPer.Text = dataGridView1[21, row.Index].Value.ToString(); 
                             txtDiscAmt.Text = dataGridView1[22, row.Index].Value.ToString();
                             // txtTotalRate1 is written from column 18 and then again from column
                             // 23, so it ends up showing column 23.
                             txtTotalRate1.Text = dataGridView1[23, row.Index].Value.ToString();
                             txtVatPer.Text = dataGridView1[26, row.Index].Value.ToString();
                             txtVatAmt.Text = dataGridView1[27, row.Index].Value.ToString();
                             txtTotalRate2.Text = dataGridView1[28, row.Index].Value.ToString();
                             txtAddTaxper.Text = dataGridView1[30, row.Index].Value.ToString();
                             txtAddTaxAmt.Text = dataGridView1[32, row.Index].Value.ToString();
                             txtTotalRate3.Text = dataGridView1[33, row.Index].Value.ToString();
                             txtNetAt.Text = dataGridView1[39, row.Index].Value.ToString();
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
        /// The caption is set before the load, so btnAdd reads "Edit" even when
        /// Fill_Controls_From_GridView passes over a row that is not an item row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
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
        /// Runs the same recalculation and refresh of txtP and txtTotal as
        /// dataGridView1_CurrentCellChanged on each cell value change, again only while
        /// blnGridChanged is true.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculateForVat(ref dataGridView1);
                    int rowIndex = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rowIndex - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rowIndex - 1].Value.ToString();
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
        /// Decides whether a row the user is deleting may go: none may while Flag is "E", item rows
        /// with column 10 "I" go through a Yes/No confirmation in Delete_RowFrom_ItemGridView, and
        /// every other row, such as the charge and total rows, is refused by cancelling the event.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Cancelling keeps the row in the grid, and setting Visible keeps it shown.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long sRow = dataGridView1.Rows.Count;
                string str = "";
                // The type is read from the row being deleted, e.Row.
                int rowIndex = e.Row.Index;
                // Convert.ToString turns a null cell into an empty string, so a row with no type
                // counts as a non-item row and is refused.
                if (Convert.ToString(dataGridView1[10, rowIndex].Value) == "I")
                {
                    str = "T"; //for Delete Item record
                }
                if (str == "T") // Item  Record
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // Logs the formatted value of dataGridView1.CurrentCell, whichever cell that
                    // is, after the confirmation and whatever the answer was.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else    // Charges Record
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The End entry is written only on the item-row path; the refused paths return
                // before it.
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
        /// Asks the user to confirm deleting an item row; it runs inside the UserDeletingRow event,
        /// so the row is still in the grid while this code runs.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result ;
                result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        // On Yes the event stays uncancelled, so the grid goes on to remove the
                        // row; if blnGridChanged is true, AmiGridView.InvoiceGridCalculate runs
                        // with "F" first, while the row still exists.
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        // On No the deletion is cancelled and the row is shown again.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                    // Any other result leaves the deletion uncancelled.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }  // Delete_RowFrom_ItemGridView
    }
}
