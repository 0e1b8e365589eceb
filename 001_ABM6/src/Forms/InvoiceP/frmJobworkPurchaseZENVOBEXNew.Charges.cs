/*
 * Moves invoice data between dataGridView1 and the form's edit controls.
 * Fill_Controls_From_GridView copies the current item row into the group, item, quantity and rate
 * controls and sets Flag to "E". FillSetChargesAndTotal writes the stored charges, taxes, totals,
 * round-off and bill amount from ObjInvoice into a fixed block of 33 rows at the bottom of the
 * grid, calling ReversSetChargesPerc to unpack each packed percentage string into columns 31, 5,
 * 34 and 2. The delete handler confirms a row removal and queues a grid recalculation, and
 * Fill_SequenceNo numbers item rows in column 0. Each method catches its own exceptions, shows the
 * message and writes it to the exception log, so a failure stops only the method it happens in.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice;
using Weldano;
using ObbeNix;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseZENVOBEXNew : Form
    {
        #region METHODS
        /// <summary>
        /// Loads the grid's current row into the edit controls so it can be changed. Only rows
        /// marked "I" in column 10 are loaded. The method reads fixed column positions, so any
        /// change to the grid's column order must be matched here.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            DataGridViewRow Drow = new DataGridViewRow();

            String strItemName = "";
            String strItemId = "";

            try
            {
                // If the grid has no current row, the next line throws on Drow.Index; the catch
                // block reports it and the controls stay as they were.
                Drow = dataGridView1.CurrentRow;

                // A null or empty marker in column 10 leaves every control, IntRow and Flag
                // untouched.
                if (dataGridView1[10, Drow.Index].Value != null &&
                    dataGridView1[10, Drow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, Drow.Index].Value.ToString() == "I")
                    {
                        if (dataGridView1[12, Drow.Index].Value != null &&
                            dataGridView1[12, Drow.Index].Value.ToString() != "")
                        {
                            // A "D" in column 12 resets the button caption to "&Add" and returns
                            // before anything is copied, so IntRow and Flag keep whatever values
                            // they had from earlier.
                            if (dataGridView1[12, Drow.Index].Value.ToString() == "D")
                            {
                                btnAdd.Text = "&Add";
                                return;
                            }
                        }

                        // IntRow keeps the index of the row being edited. It is set before the
                        // conversions below, so a later failure still leaves it pointing at this
                        // row.
                        IntRow = Drow.Index;
                        // The group id is parsed from the cell's text. A null cell or non-numeric
                        // text throws, and the controls after this point are not filled.
                        GrpId = Convert.ToInt32(dataGridView1[2, Drow.Index].Value.ToString());
                        String strGrp = dataGridView1[3, Drow.Index].Value.ToString();
                        cmbGroup.Text = strGrp.ToString();
                        // The group is pushed both into cmbGroup and into alstItem's selection, so
                        // the item list shows the same group as the combo box.
                        alstItem.SelGroup = strGrp.ToString();
                        alstItem.SelGroupId = GrpId;

                        // The item id from column 4 and its display text from column 5 become
                        // alstItem's selected item.
                        int intItemValueId = Convert.ToInt32(dataGridView1[4, Drow.Index].Value.ToString());
                        String strItemDisplayMember = dataGridView1[5, Drow.Index].Value.ToString();
                        alstItem.SelText = strItemDisplayMember.ToString();
                        alstItem.SelId = intItemValueId;

                        txtItemRemarks.Text = dataGridView1[6, Drow.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[7, Drow.Index].Value.ToString();
                        // Column 31 holds the unit code. "P" selects PCS, and any other text,
                        // including an empty string, selects MTRS. A null cell throws instead.
                        if (dataGridView1[31, Drow.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }
                        // The quantity text boxes end up holding columns 28 and 29, and the rate
                        // comes from column 34.
                        txtPcs.Text = dataGridView1[28, Drow.Index].Value.ToString();
                        txtMeterQty.Text = dataGridView1[29, Drow.Index].Value.ToString();
                        txtRate.Text = dataGridView1[34, Drow.Index].Value.ToString();
                        // LogMessage is appended to, not reset, so it keeps growing with each row
                        // loaded until a catch block replaces it with an error message.
                        LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();


                        // Flag becomes "E" only when every copy above succeeded, because any
                        // exception skips this line.
                        Flag = "E";
                    }
                }
            }
            catch (Exception ex)
            {
                // The error text has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown to the user first and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Handles a row-deleting event of the grid. Setting e.Cancel keeps the row; leaving it
        /// false lets the grid remove the row.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(Object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The dialog offers only Yes and No, so the switch covers every result it can
                // return.
                DialogResult dlgResult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlgResult)
                {
                    case DialogResult.Yes:
                        // When blnGridChanged is false, the row is still deleted but no
                        // recalculation is queued.
                        if (blnGridChanged)
                        {
                            // The recalculation is queued to run after the row is removed, because
                            // this handler fires while the delete is still pending.
                            this.BeginInvoke(new MethodInvoker(() => AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F")));
                        }
                        break;
                    case DialogResult.No:
                        // Cancelling the event keeps the row in the grid.
                        e.Cancel = true;

                        if (e.Cancel)
                        {
                            // The kept row is made visible again in case it had been hidden.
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
        /// Writes each item row's grid index into column 0. The number is the row's position in the
        /// whole grid, so rows without "I" leave gaps. For example, item rows at 0, 1 and 3 with a
        /// charge row at 2 get 0, 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // The count is taken once before the loop, so rows added during the loop are not
                // numbered.
                Int64 lngRowCnt = dataGridView1.Rows.Count;
                for (int Drow = 0; Drow < lngRowCnt; Drow++)
                {
                    // A null in column 10 reads as empty text, so that row is skipped.
                    if (Convert.ToString(dataGridView1[10, Drow].Value) == "I")
                    {
                        // The stored value is the int index, not text.
                        dataGridView1[0, Drow].Value = Drow;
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
        public void Focus_Function()
        {
            try
            {
                // Moves keyboard focus to the item list control. A failure is reported like every
                // other method here.
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Parsing happens in full before any cell is written. A string with fewer than four commas
        /// makes IndexOf return -1, so Substring throws, and the row is left unchanged. A null
        /// string throws at the first IndexOf.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, String strPerc)
        {
            //This funtion is used to Extract the 
            //Charge Id, Charges Percentage, Rate, Related Entry Id and Merge indicator
            //From a string seperated by Comma , and Place it to the 
            //GridView

            /* e.g   FL,15,5565,14,6

                     Charges Id =  FL
                     Charges % = 15
                     Rate = 5565
                     Related Entry Id = 14
                     Merge indicator = 6
              
             */

            try
            {
                String strSplitText = "";

                // Each step cuts off the leading field and its comma. The length argument is the
                // remaining length minus the field and one comma, which is exactly the rest of the
                // string.
                strSplitText = strPerc;

                String strChargesId = strSplitText.Substring(0, strSplitText.IndexOf(','));
                // With "FL,15,5565,14,6" (15 characters), the id is "FL" and the rest is
                // Substring(3, 15 - 2 - 1 = 12), giving "15,5565,14,6".
                strSplitText = strSplitText.Substring(strSplitText.IndexOf(',') + 1, strSplitText.Length - strChargesId.Length - 1);

                String strChargesPerc = strSplitText.Substring(0, strSplitText.IndexOf(','));
                strSplitText = strSplitText.Substring(strSplitText.IndexOf(',') + 1, strSplitText.Length - strChargesPerc.Length - 1);
                double dblChargesPerc = Convert.ToDouble(strChargesPerc);

                // Continuing the example, "5565,14,6" gives the rate "5565", and the remainder
                // becomes Substring(5, 9 - 4 - 1 = 4), giving "14,6".
                String strChargesAmt = strSplitText.Substring(0, strSplitText.IndexOf(','));
                strSplitText = strSplitText.Substring(strSplitText.IndexOf(',') + 1, strSplitText.Length - strChargesAmt.Length - 1);

                // From "14,6" the related entry id is "14", and the remainder Substring(3, 4 - 2 -
                // 1 = 1) leaves "6" as the last field.
                String strChargesId_RelEntryId = strSplitText.Substring(0, strSplitText.IndexOf(','));
                strSplitText = strSplitText.Substring(strSplitText.IndexOf(',') + 1, strSplitText.Length - strChargesId_RelEntryId.Length - 1);

                // Everything after the fourth comma is kept as one field, so any further commas
                // stay inside it.
                String strmergeChrgAmt = strSplitText;

                // The charge id goes to column 31, the normalized percentage to column 5 and the
                // related entry id to column 2. Column 34 is set here and then set again by the
                // branch below.
                dataGridView1[31, intRow].Value = strChargesId;
                dataGridView1[5, intRow].Value = Convert.ToString(dblChargesPerc);
                dataGridView1[34, intRow].Value = strChargesAmt;
                dataGridView1[2, intRow].Value = strChargesId_RelEntryId;


                // A "#" in the last field means there is nothing to merge, so column 34 keeps the
                // rate alone. Any other value is the operator that SetChargesPerc split off the
                // user's entry (%, *, x, X or =), appended back as text, so "18" and "%" give "18%".
                if (strmergeChrgAmt == "#")
                {
                    dataGridView1[34, intRow].Value = strChargesAmt;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strChargesAmt + strmergeChrgAmt;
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
        /// Fills the summary block, which the code expects to be the last 33 rows of the grid. The
        /// offsets run from Rows.Count - 33 down to Rows.Count - 1 in this order: Total01,
        /// Charges01 to 05, Total02, Tax01 to 05, Total03, Charges06 to 10, Total04, Tax06 to 10,
        /// Total05, Charges11 to 15, Total06, round-off and bill amount. For example, with 40 rows
        /// Total01 lands in row 7 and the bill amount in row 39.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // With fewer than 33 rows the first index is negative. The grid throws, the catch
                // block reports it, and no summary row is filled.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                //Filling Step = 1
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge or tax row follows the same order: the description goes into column
                // 3, the packed string is unpacked by ReversSetChargesPerc, and then the stored
                // amount goes into column 35. ReversSetChargesPerc catches its own errors, so one
                // malformed string shows a message and filling continues with the next row.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // Calling ToString on a null property throws, which ends the whole fill at that
                // row; rows above keep their new values and rows below keep their old ones.
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();


                //Filling Step = 2
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                //Filling Step = 3
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                //Filling Step = 4
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                //Filling Step = 5
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                //Setting Total = 02
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                //Filling Step 6 Setting Value Tax01
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                // The tax rows use the same three-step pattern as the charge rows, with their
                // descriptions, packed strings and amounts taken from the Tax01 to Tax05
                // properties.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                //Filling Step 7 Setting Value Tax02
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();


                //Filling Step 8 Setting Value Tax03
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                //Filling Step 9 Setting Value Tax04
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                //Filling Step 10 Setting Value Tax05
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                //Setting Total = 03
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                //Filling Step 11 Setting Value Charge06
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                // Charges06 to 10 occupy offsets 20 to 16, between Total03 and Total04.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                //Filling Step 12 Setting Value Charge07
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                //Filling Step 13 Setting Value Charge08
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                //Filling Step 14 Setting Value Charge09
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                //Filling Step 15 Setting Value Charge10
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                //Setting Total = 04
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                //Filling Step 16 Setting Value Tax06
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                // Tax06 to 10 occupy offsets 14 to 10, between Total04 and Total05.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                //Filling Step 17 Setting Value Tax07
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                //Filling Step 18 Setting Value Tax08
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                //Filling Step 19 Setting Value Tax09
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                //Filling Step 20 Setting Value Tax10
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                //Setting Total = 05
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();


                //Filling Step 21 Setting Value Charge11
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                // Charges11 to 15 occupy offsets 8 to 4. They are followed by Total06, the
                // round-off and the bill amount, which fill only column 35.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                //Filling Step 22 Setting Value Charge12
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                //Filling Step 23 Setting Value Charge13
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                //Filling Step 24 Setting Value Charge14
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                //Filling Step 25 Setting Value Charge15
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                // Column 35 holds amounts in every summary row, while the subtotal, round-off and
                // bill rows leave column 3 and the unpacked columns as they were.
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                //Setting Total = 06
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                //Setting Rndoff
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                //Setting BillAmount
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                // An exception here stops the remaining steps, so rows after the failing offset
                // keep their previous contents.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion METHODS
    }
}
