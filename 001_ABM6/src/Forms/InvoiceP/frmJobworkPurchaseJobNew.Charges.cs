/*
 * Moves data between dataGridView1, the form's entry controls and the ObjInvoice object. Item rows
 * carry "I" in column 10. Fill_Controls_From_GridView copies the current item row into the
 * controls and puts the form into edit mode, and Fill_SequenceNo writes each item row's grid index
 * into column 0. FillSetChargesAndTotal fills a fixed block of 33 summary rows at the bottom of
 * the grid from ObjInvoice, unpacking each packed charge or tax setting through
 * ReversSetChargesPerc. Every method here catches its own exceptions and reports them through the
 * same message box and log call instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;
using Weldano;
using ObbeNix;
using System.Reflection;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.OleDb;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseJobNew : Form
    {


        /// <summary>
        /// Loads the grid's current row into the entry controls so it can be edited. It acts only
        /// when column 10 holds "I" and column 1 has no 'T'; any other row leaves the controls,
        /// IntRow, GvId and Flag unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            // A single try covers every step, so a failure part way through leaves the controls
            // partly filled and Flag not set to "E".
            try
            {
               
                // The new row object is replaced at once by CurrentRow. With no current row, dr is
                // null and the dr.Index read below throws, which the catch reports.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
             
                // Column 10 is checked for null and empty before the "I" comparison, because a
                // null cell would throw on ToString.
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    // Rows whose column 1 value contains 'T' are filtered out here, before that
                    // value is parsed with Convert.ToInt64 below.
                    if (!dataGridView1[1, dr.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            // IntRow keeps the grid index of the row now being edited, so later
                            // code can find the same row again.
                            IntRow = dr.Index;

                            GvId = Convert.ToInt64(dataGridView1[1, dr.Index].Value.ToString());

                            // Column 2 holds the group id and column 3 the group name; both go to
                            // cmbGroup and to alstItem's group selection.
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());

                            string strGrp = dataGridView1[3, dr.Index].Value.ToString();

                            cmbGroup.Text = strGrp.ToString();

                            alstItem.SelGroup = strGrp.ToString();
                            alstItem.SelGroupId = GrpId;

                            // Columns 4 and 5 hold the item id and name. int.Parse throws on a
                            // blank or non-numeric id, and the catch then reports it.
                            int intItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());

                            string strItem = dataGridView1[5, dr.Index].Value.ToString();

                            alstItem.SelText = strItem.ToString();
                            alstItem.SelId  = intItemId;

                            // Columns 6 to 9 are copied as text with no parsing, so any cell value
                            // is accepted here.
                            txtItemRemarks.Text = dataGridView1[6, dr.Index].Value.ToString();


                            txtPcs.Text = dataGridView1[7, dr.Index].Value.ToString();
                            txtDamagedPcs.Text = dataGridView1[8, dr.Index].Value.ToString();
                            txtFaint.Text = dataGridView1[9, dr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();

                            // The rate comes from column 34, which sits beyond the columns read
                            // above.
                            txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();

                            // LogMessage is appended to rather than reset, so text from earlier
                            // calls is kept ahead of the Pcs and Rate note.
                            LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString(); 


                            // Flag "E" is set only after every read and assignment above has
                            // succeeded.
                            Flag = "E";

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message joins the form name, the running method's name, the exception
                // message and its source. It is shown to the user and then written to the
                // exception log, and the method returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Handles a row being deleted from the grid. On "Yes" the row is removed, and
        /// dataGridView1_UserDeletedRow recalculates the totals once it has left. On "No" the
        /// deletion is cancelled.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(Object sender, DataGridViewRowCancelEventArgs e)
        {
            
            try
            {
               
                // The Yes/No answer decides whether the pending user deletion goes ahead.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Leaving e.Cancel false lets the grid finish removing the row.
                        break;
                    case DialogResult.No:
                        // Cancelling the event keeps the row in the grid.
                        e.Cancel = true;


                        if (e.Cancel == true)
                        {
                            // The row is made visible again so that it shows after the cancelled
                            // delete.
                            e.Row.Visible = true;
                        }
                        break;

                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes a sequence value into column 0 of every item row. The value is the row's grid
        /// index, not a running count, so rows of other kinds leave gaps. For example, item rows at
        /// indexes 0, 1 and 3 around a non-item row at 2 get 0, 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {

                long intRow = dataGridView1.Rows.Count;

                for (int i = 0; i < intRow; i++)
                {
                    // A null column 10 cell throws here. The catch ends the loop, so rows after it
                    // are not numbered.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Moves keyboard focus to the item selector alstItem.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unpacks a comma-separated setting with five parts (number, percentage, round method,
        /// round-of value, flag) into columns 31, 5, 34 and 2 of the given row. For "3,18,R,2,#",
        /// column 31 gets "3", column 5 gets "18", column 34 gets "R" and column 2 gets "2".
        /// </summary>
        private void ReversSetChargesPerc(int intRow,string strPerc)
        {
            try
            {
                string strTemp = "";
                strTemp = strPerc;


                // Each step takes the text before the first comma, then keeps what follows it. The
                // kept length is the remaining length minus the taken part and its comma, so
                // "3,18,R,2,#" leaves "18,R,2,#".
                string strChargesNo = strTemp.Substring(0, strTemp.IndexOf(','));
                // With fewer than four commas, IndexOf returns -1 at some step and Substring
                // throws. The catch reports it, and none of the row's cells are written.
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strChargesNo.Length - 1);

                string strChargesPerc = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strChargesPerc.Length - 1);

                // The percentage must parse as a number, or a FormatException stops the method
                // before any cell is written. Writing back dblChargesPerc.ToString() normalises
                // the text, so "18.50" is stored as "18.5".
                double dblChargesPerc = Convert.ToDouble(strChargesPerc);


                string  strRoundMethod = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strRoundMethod.Length - 1);

                string strRoundOf = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strRoundOf.Length - 1);

                // The flag is everything after the fourth comma, so it can contain further commas.
                string strFlagLc;
                strFlagLc = strTemp;

                // No cell is written until all five parts have parsed, so a bad setting leaves the
                // row's existing values unchanged.
                dataGridView1[31, intRow].Value = strChargesNo;
                dataGridView1[5, intRow].Value = dblChargesPerc.ToString();
                dataGridView1[34, intRow].Value = strRoundMethod;
                dataGridView1[2, intRow].Value = strRoundOf;
                
                // A flag of "#" means column 34 holds the bare round method. Any other flag is
                // appended to it, so "R" with flag "L" becomes "RL".
                if (strFlagLc == "#" )
                {
                    dataGridView1[34, intRow].Value = strRoundMethod;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strRoundMethod + strFlagLc;
                }
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the summary block, counted back from the last grid row. From index Count-33 down,
        /// the rows hold: total 1, charges 1–5, total 2, taxes 1–5, total 3, charges 6–10, total 4,
        /// taxes 6–10, total 5, charges 11–15, total 6, round-off and bill amount. Each charge or
        /// tax row gets its description in column 3, its unpacked setting, and its amount in column
        /// 35.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {

                // The grid needs at least 33 rows. With 40 rows this row is index 7 and the bill
                // amount lands on index 39, while fewer rows give a negative index, which throws
                // and is reported.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors, so a malformed setting blanks
                // nothing and filling goes on with the next row.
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
               
                // Total rows get only an amount in column 35, with no description or setting.
                dataGridView1[35, dataGridView1.Rows.Count-27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // The five tax rows follow total 2, at Count-26 through Count-22.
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
               
             

                // Total 3 separates the first tax group from the second charge group.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // Charges 6–10 fill Count-20 through Count-16.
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

                // Total 4 sits at Count-15, ahead of taxes 6–10.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Taxes 6–10 fill Count-14 through Count-10.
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

                // Total 5 sits at Count-9, ahead of the last five charges.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // Charges 11–15 fill Count-8 through Count-4.
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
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

                // Total 6 is the last subtotal before the round-off and bill amount rows.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();


                // The last two rows hold the round-off amount and then the final bill amount.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();


            }
             
            catch (Exception ex)
            {
                // An exception here stops the fill, so rows after the failing one keep their
                // previous values.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}
