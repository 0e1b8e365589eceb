/*
 * Handles the item grid of a purchase entry form. It loads a chosen item row back into the entry
 * controls for editing, prices a single item row from its GST-inclusive amount, and writes the
 * order's charge, tax and total figures into the fixed block of rows at the bottom of the grid. It
 * also guards, confirms and renumbers row deletions. Rows whose column 10 holds "I" are item rows,
 * and the item-row routines skip every other row. Cell edits go through CellValueChanged to
 * AmiGridView.PurchaseGridCalculate_GST, gated by the shared blnGridChanged flag, while Flag set
 * to "E" blocks deletion for as long as it stays set.
 */
using System;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM6_Challan;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRPharmaNew : Form
    {

        #region FillDataInToControls
       
        /// <summary>
        /// Copies the grid's current row into the entry controls so the user can change it, then
        /// sets Flag to "E". Only item rows (column 10 equals "I") are loaded; any other row leaves
        /// the controls and Flag untouched. Columns 2, 3, 4, 5, 7, 14, 15, 28 and 34 are read
        /// without a null check, so an empty one throws and the catch shows and logs the error.
        /// Controls filled before that point keep their new values, and Flag is not set.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell; dr.Index then throws and
                // the catch reports it.
                dr = dataGridView1.CurrentRow;
                
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                    {
                        IntRow = dr.Index;
                        // Column 2 must parse as an int; int.Parse throws on text such as an empty
                        // string or a decimal, which ends the load in the catch.
                        GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                        string strText = dataGridView1[3, dr.Index].Value.ToString();
                        cmbGroup.Text = strText.ToString();

                        // The group and the item are each handed to alstItem as both text and id;
                        // column 4 must parse as an int just as column 2 does.
                        alstItem.SelGroup = strText.ToString();
                        alstItem.SelGroupId = GrpId;


                        int intId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                        strText = dataGridView1[5, dr.Index].Value.ToString();
                        alstItem.SelText = strText.ToString();
                        alstItem.SelId = intId;

                        strText = dataGridView1[7, dr.Index].Value.ToString();
                        cmbbatch.Text = strText;



                        // From here on, optional columns are copied only when non-empty, so a
                        // blank cell leaves whatever the control already showed from an earlier
                        // row rather than clearing it.
                        if (dataGridView1[16, dr.Index].Value != null && dataGridView1[16, dr.Index].Value.ToString() != "")
                        {
                            txtPacking.Text = dataGridView1[16, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[17, dr.Index].Value != null && dataGridView1[17, dr.Index].Value.ToString() != "")
                        {
                            // Convert.ToDateTime parses with the current culture, so the stored
                            // text must be in a format that culture accepts or the load stops in
                            // the catch.
                            dtpExpdate.Value = Convert.ToDateTime(dataGridView1[17, dr.Index].Value.ToString());
                        }
                       
                        if (dataGridView1[18, dr.Index].Value != null && dataGridView1[18, dr.Index].Value.ToString() != "")
                        {
                            txtmrp.Text = dataGridView1[18, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[19, dr.Index].Value != null && dataGridView1[19, dr.Index].Value.ToString() != "")
                        {
                            txtpts.Text = dataGridView1[19, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[20, dr.Index].Value != null && dataGridView1[20, dr.Index].Value.ToString() != "")
                        {
                            txtptr.Text = dataGridView1[20, dr.Index].Value.ToString();
                        }
                       
                        
                        // txtPcs is written twice; the value from column 28 on the following line
                        // is the one that stays, and column 28 is also the quantity that Calculate
                        // prices.
                        txtPcs.Text = dataGridView1[14, dr.Index].Value.ToString();
                        txtFreeQty.Text = dataGridView1[15, dr.Index].Value.ToString();

                        txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                        // Column 34 holds the basic rate, which Calculate writes after dividing
                        // the tax out of the GST-inclusive amount.
                        txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                        if (dataGridView1[12, dr.Index].Value != null && dataGridView1[12, dr.Index].Value.ToString() != "")
                        {
                            // The HSN id must parse as a long; its text is set separately from
                            // column 11.
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, dr.Index].Value.ToString());
                        }
                        if (dataGridView1[11, dr.Index].Value != null && dataGridView1[11, dr.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[40, dr.Index].Value != null && dataGridView1[40, dr.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[46, dr.Index].Value != null && dataGridView1[46, dr.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[48, dr.Index].Value != null && dataGridView1[48, dr.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[50, dr.Index].Value != null && dataGridView1[50, dr.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, dr.Index].Value.ToString();
                        }


                        if (dataGridView1[42, dr.Index].Value != null && dataGridView1[42, dr.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[42, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[45, dr.Index].Value != null && dataGridView1[45, dr.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[45, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[47, dr.Index].Value != null && dataGridView1[47, dr.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[47, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[49, dr.Index].Value != null && dataGridView1[49, dr.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[49, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[51, dr.Index].Value != null && dataGridView1[51, dr.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text = dataGridView1[51, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[52, dr.Index].Value != null && dataGridView1[52, dr.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text = dataGridView1[52, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[55, dr.Index].Value != null && dataGridView1[55, dr.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text = dataGridView1[55, dr.Index].Value.ToString();
                        }

                        // Marks the form as editing; dataGridView1_UserDeletingRow refuses to
                        // delete any row while Flag is "E".
                        Flag = "E";


                    }
                }




            }
            catch (System.Exception exc)
            {
                // Builds "Err ~ form ~ method() : message Source : source", shows it to the user
                // and writes it to the exception log; the other handlers here follow the same
                // pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



      
      
        /// <summary>
        /// Switches the add button to "Edit" before loading, so the caption changes even when the
        /// row is not an item row or the load fails, since both cases return quietly to this point.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (System.Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Writes the order's summary figures into the last 33 grid rows, counted back from
        /// Rows.Count, so the grid must already end with that fixed block. From the top the block
        /// holds total 1, charges 1–5, total 2, taxes 1–5, total 3, charges 6–10, total 4, taxes
        /// 6–10, total 5, charges 11–15, total 6, round-off and bill amount. Column 3 gets each
        /// line's description and column 35 its amount. Each percentage goes to
        /// ReversSetChargesPerc with its row index. There is no try block, so exceptions reach the
        /// caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Rows.Count - 33 is the first footer row: with 40 rows it is row 7 and the bill
            // amount lands in row 39. blnGridChanged is left as it is, so each write here can
            // start the whole-grid recalculation while the flag is true.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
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

            // Subtotal rows receive only an amount in column 35; their description and percentage
            // cells are not written here.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();




            // Tax lines follow the same three-cell pattern as charge lines: description,
            // percentage through ReversSetChargesPerc, then amount.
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
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            // The last two rows take the round-off and the final bill amount, both in column 35
            // only.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();


        }


        /// <summary>
        /// Recomputes one item row from its GST-inclusive unit amount in column 13 and the CGST,
        /// SGST and IGST percentages in columns 46, 48 and 50. It writes the basic rate (34), the
        /// three tax amounts (47, 49, 51), total GST (52) and net amount (55). Rows whose column 10
        /// is not "I" are left unchanged. Example: amount 112 with 6% CGST and 6% SGST gives
        /// divisor 1.12 and basic rate 100. Quantity 3 then gives basic amount 300, CGST 18, SGST
        /// 18, IGST 0, total GST 36 and net 336.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {

                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // Writes to the grid below raise CellValueChanged. Clearing this flag stops
                    // that handler from running the whole-grid recalculation on every cell while
                    // this row is being rebuilt. It is set back to true only after the last cell
                    // is written. If any step throws, the catch logs the error and sets it back
                    // to true so edits keep triggering recalculation.
                    blnGridChanged = false;


                    double strQty = 0;
                    double strBasicRate = 0;
                    double strBasicAmt = 0;

                    double dblIgst = 0;
                    double dblSgst = 0;
                    double AddGst = 0;

                    double stramt = 0;


                    // An empty quantity cell leaves the quantity at zero. A zero quantity is shown
                    // as "1" in the cell and priced as 1.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        strQty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        if (strQty == 0)
                        {
                            strQty = 1;
                            dataGridView1[28, rowindex].Value = "1";
                        }

                    }



                    double strAmt = 0;
                    double strCgstPer = 0;
                    double strSgstPer = 0;
                    double strIgstPer = 0;

                    double dblCgstPer = 0;
                    double dblSgstPer = 0;
                    double dblIgstPer = 0;
                    double dblGstPer = 0;

                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        strAmt = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        strCgstPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }

                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        strSgstPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        strIgstPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    dblCgstPer = strCgstPer / 100;
                    dblSgstPer = strSgstPer / 100;
                    dblIgstPer = strIgstPer / 100;
                    // The divisor is one plus every rate as a fraction, so 6% + 6% + 0% gives 1.12
                    // and all three taxes are removed together whatever mix is present.
                    dblGstPer = dblCgstPer + dblSgstPer + dblIgstPer + 1;

                    strBasicRate = strAmt / dblGstPer;
                    // Only the displayed rate is rounded to two places; the unrounded rate feeds
                    // the basic amount. With column 13 at 100 and divisor 1.12 the rate is
                    // 89.2857…, so the cell shows 89.29 but 3 units give 267.86, not 3 × 89.29 =
                    // 267.87.
                    dataGridView1[34, rowindex].Value = Math.Round(strBasicRate, 2, MidpointRounding.AwayFromZero).ToString();


                    // AwayFromZero rounds an exact half cent up in magnitude instead of to the
                    // even digit, which is what Math.Round does by default.
                    strBasicAmt = Math.Round(strQty * strBasicRate, 2, MidpointRounding.AwayFromZero);



                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        // The CGST percent is read again from column 46 as the tax rate; from here
                        // dblCgstPer holds the rounded CGST amount rather than a percentage.
                        AddGst = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    dblCgstPer = strBasicAmt * AddGst / 100;
                    dblCgstPer = Math.Round(dblCgstPer, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[47, rowindex].Value = dblCgstPer.ToString();

                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        // dblGstPer is reused here to hold the SGST percentage from column 48,
                        // replacing the divisor computed above.
                        dblGstPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    dblSgst = strBasicAmt * dblGstPer / 100;
                    dblSgst = Math.Round(dblSgst, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[49, rowindex].Value = dblSgst.ToString();

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        // dblIgstPer is likewise reused to hold the IGST percentage as a whole
                        // number, not a fraction.
                        dblIgstPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    dblIgst = strBasicAmt * dblIgstPer / 100;
                    dblIgst = Math.Round(dblIgst, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[51, rowindex].Value = dblIgst.ToString();
                    // The total sums the three already-rounded tax amounts and is rounded again,
                    // so it matches the three shown cells added together.
                    double totalgst = dblCgstPer + dblSgst + dblIgst;
                    totalgst = Math.Round(totalgst, 2, MidpointRounding.AwayFromZero);
                    // Net is basic amount plus total GST; in the 100-per-unit example, 267.86 with
                    // 16.07 CGST and 16.07 SGST gives 267.86 + 32.14 = 300.00.
                    stramt = strBasicAmt + totalgst;
                    stramt = Math.Round(stramt, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[52, rowindex].Value = totalgst.ToString();
                    dataGridView1[55, rowindex].Value = stramt.ToString();
                    blnGridChanged = true;

                }


            }
            catch (Exception exc)
            {
                // Unlike the other catch blocks here, this one shows no message box, so a failed
                // row calculation appears only in the exception log.
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }




        }

        /// <summary>
        /// Runs the whole-grid GST recalculation after a cell edit while blnGridChanged is true,
        /// then copies the last row's columns 28 and 55 into txtP and txtTotal. Writes made by
        /// Calculate are ignored because it clears the flag first.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {

                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        // The bale count goes to AmiGridView before recalculation only when the
                        // box has text. A non-integer there makes int.Parse throw, which skips the
                        // recalculation and shows the error. An empty box leaves BaleNo at the
                        // value it already held.
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());                        
                    }
                    // The grid is passed by ref together with the registered-type text from
                    // cmbRegisterd, the reverse-charge checkbox state and an empty string.
                    AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");


                    int i = dataGridView1.Rows.Count;
                    // Reads from the last row after recalculation; a null cell there throws and
                    // the catch reports it.
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, i - 1].Value.ToString();

                }
                   
                
            }
            catch (System.Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the grid removes a row the user deletes. Deletion is refused with a warning
        /// while Flag is "E" and refused silently for any non-item row. Otherwise it goes to the
        /// Yes/No confirmation.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    System.Windows.Forms.MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The row type is read from the row being deleted, e.Row.
                int Intcurrentrowvalue = e.Row.Index;

                string Test = "";
                // A null column 10 on the row being deleted throws here, and the catch shows the
                // error.
                if (dataGridView1[10, Intcurrentrowvalue].Value.ToString() == "I")
                {
                    Test = "T";
                }

                if (Test == "T")
                {
                    // Logs the current cell's formatted text as the item name.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The confirmation may cancel e, yet the recalculation below runs either way.
                    // Because this event fires before the row is removed, that pass still counts
                    // the row, and dataGridView1_UserDeletedRow recalculates again once it is
                    // gone.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }


                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Asks the user to confirm. Yes leaves e.Cancel false so the grid goes on to remove the
        /// row, recalculating first only while blnGridChanged is true. No cancels the deletion and
        /// keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult dr = System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                switch (dr)
                {
                    case System.Windows.Forms.DialogResult.Yes:

                        if (blnGridChanged == true)
                        {
                            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                        }
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }

                        break;
                }
            }
            catch (System.Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Writes each item row's grid index into column 0; non-item rows keep their value.
        /// Numbering follows position, so with items in rows 0–2 and row 1 deleted, the remaining
        /// two become 0 and 1. A null column 10 throws and stops the loop, leaving later rows with
        /// their old numbers.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {


                long Rcount = dataGridView1.Rows.Count;


                for (int i = 0; i < Rcount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // Each write raises CellValueChanged, which starts a full recalculation
                        // while blnGridChanged is true.
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (System.Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Runs after the row is gone, so this recalculation reflects only the remaining rows.
        /// blnGridChanged is set true before renumbering, so later edits recalculate again, and
        /// each column 0 write in Fill_SequenceNo can also start the recalculation handler.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {

            try
            {
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
               
                blnGridChanged = true;

                Fill_SequenceNo();
            }
            catch (System.Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

    }
}
