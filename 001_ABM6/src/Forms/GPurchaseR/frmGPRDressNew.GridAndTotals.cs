/*
 * Handles the item grid of a purchase entry form: it loads a selected row back into the entry
 * controls, writes the order's charges, taxes and totals into footer rows counted back from the
 * end of the grid, works out one row's amounts from a tax-inclusive price, and re-runs the
 * grid-wide GST calculation when cells change or rows are deleted. Rows are told apart by column
 * 10, and only rows holding "I" are loaded, calculated, numbered or allowed to be deleted. Two
 * fields are shared between the handlers: blnGridChanged, which Calculate clears while it writes
 * its own cells so the cell-changed handler skips its recalculation, and Flag, which the row
 * loader sets to "E" and which then blocks row deletion.
 */
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ABM6_Item.Defination;


namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRDressNew : Form
    {

        #region Segment for Save Fuctionality


        #region  =================  Supporting function of Filling Controls


        #region Function to Fill Controls From the gridView

        /// <summary>
        /// This method get selected row for the detail table from the dGridView1 ( Item Details )
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            // Columns 3, 5, 7, 21, 23, 28, 29, 31 and 34 are read without a null check, so a null
            // in any of them stops the load in the catch below, leaving the controls filled only
            // up to that column and Flag not set to "E". Flag is set to "E" only after an "I" row
            // has been copied in full, and from then on the delete handler refuses to remove rows.
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // dr is the grid's current row; when no row is current it is null, dr.Index
                // throws, and the catch reports it.
                dr = dataGridView1.CurrentRow;

                // A row whose column 10 is null, empty or anything other than "I" leaves every
                // control, IntRow and Flag as they were.
                if (dataGridView1[10, dr.Index].Value != null &&
                    dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                    {
                        // IntRow holds the index of the row whose values are now in the controls.
                        IntRow = dr.Index;
                        // int.Parse throws a FormatException if column 2 does not hold a whole
                        // number, which ends the load in the catch.
                        GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                        String strGroup = dataGridView1[3, dr.Index].Value.ToString();
                        cmbGroup.Text = strGroup.ToString();
                        // The same group name and id go to both cmbGroup and alstItem, so the
                        // combo and the item list show one group; the item's own id and text from
                        // columns 4 and 5 follow below.
                        alstItem.SelGroup = strGroup.ToString();
                        alstItem.SelGroupId = GrpId;

                        int SelectID = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                        String SelectedText = dataGridView1[5, dr.Index].Value.ToString();

                        alstItem.SelText = SelectedText.ToString();
                        alstItem.SelId = SelectID;
//------------------------------------------
                        txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();
                        txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                        txtTrnasBaleNo.Text = dataGridView1[23, dr.Index].Value.ToString();

                        // An empty godown cell leaves cmbGoDown showing whatever it held before,
                        // possibly the godown of an earlier row.
                        if (dataGridView1[24, dr.Index].Value != null &&
                            dataGridView1[24, dr.Index].Value.ToString() != "")
                        {
                            cmbGoDown.Text = dataGridView1[24, dr.Index].Value.ToString();
                        }

//---------------------------------------
                        txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, dr.Index].Value.ToString();

                        // Only the exact text "P" in column 31 selects "PCS"; any other value,
                        // including an empty string, selects "MTRS".
                        if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                        else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
    
//-------------------------------------
                        txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
//-------------------------------------
                        if (dataGridView1[12, dr.Index].Value != null &&
                            dataGridView1[12, dr.Index].Value.ToString() != "")
                        {
                            // long.Parse is used here, not int.Parse as for the group and item
                            // ids. An empty id or text cell leaves alstHSNCode holding the
                            // previous row's value.
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, dr.Index].Value.ToString());
                        }

                        if (dataGridView1[11, dr.Index].Value != null &&
                            dataGridView1[11, dr.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, dr.Index].Value.ToString();
                        }

                        // From here each percentage and amount is copied only when its cell is not
                        // empty. An empty cell therefore keeps the value left in the control by
                        // the last loaded row, not a cleared or zero value.
                        if (dataGridView1[40, dr.Index].Value != null  &&
                            dataGridView1[40, dr.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[46, dr.Index].Value != null  &&
                            dataGridView1[46, dr.Index].Value.ToString() != "")
                        {
                            // Columns 46, 48 and 50 are the same CGST, SGST and IGST percentage
                            // cells that Calculate reads when it works out the row.
                            txtcgstper.Text = dataGridView1[46, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[48, dr.Index].Value != null  &&
                            dataGridView1[48, dr.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[50, dr.Index].Value != null  &&
                            dataGridView1[50, dr.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, dr.Index].Value.ToString();
                        }
//---------------------------------
                        if (dataGridView1[42, dr.Index].Value != null  &&
                            dataGridView1[42, dr.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[42, dr.Index].Value.ToString();
                        }
                        
                        if (dataGridView1[45, dr.Index].Value != null  &&
                            dataGridView1[45, dr.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[45, dr.Index].Value.ToString();
                        }
                        
                        if (dataGridView1[47, dr.Index].Value != null  &&
                            dataGridView1[47, dr.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[47, dr.Index].Value.ToString();
                        }
                        
                        if (dataGridView1[49, dr.Index].Value != null  &&
                            dataGridView1[49, dr.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[49, dr.Index].Value.ToString();
                        }
                        
                        if (dataGridView1[51, dr.Index].Value != null  &&
                            dataGridView1[51, dr.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text = dataGridView1[51, dr.Index].Value.ToString();
                        }
                        
                        if (dataGridView1[52, dr.Index].Value != null  &&
                            dataGridView1[52, dr.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text = dataGridView1[52, dr.Index].Value.ToString();
                        }
                        
                        if (dataGridView1[55, dr.Index].Value != null  &&
                            dataGridView1[55, dr.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text = dataGridView1[55, dr.Index].Value.ToString();
                        }

                    //-----------------------------------

                    Flag = "E";

                    }
                }
            }
            catch (Exception ex)
            {
                // Every handler in this form builds the error text the same way, with the form
                // name, the running method's name, the message and the source, then shows it and
                // writes it to the exception log.
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion


        #region <<<<<<<<<<<<<  Editing the Row  >>>>>>>>>
        /// <summary>
        /// Function to load selected Item into the Controls
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
        {
            // The button reads "Edit" before the load runs, so it shows "Edit" even when the
            // double-clicked row is not an "I" row and nothing is loaded.
            try
            {
                /// Fuction to load the selected row into its control..
                btnAdd.Text = "Edit";

                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #endregion


        #region <<<<<<<<<<<<<<<<<<  Transport Processing >>>>>>>>>>>>>>>>>>>>  

        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }

        #endregion


        #region <<<<<<<<<<<<<<<<<<<<<<   Challan Details Processing   >>>>>>>>>>>>>>>>>>>>>>

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion


        #region <<<<<<<<<    Function to retrive data from the GUI(Front End) and fill into the global object of the class >>>>>>>>>>

        /// <summary>
        /// Writes the totals, charges and taxes held in ObjOrder into the last 33 rows of the grid,
        /// counted back from Rows.Count. Column 3 takes each description, column 35 each amount,
        /// and each percentage goes through ReversSetChargesPerc with the row index. The layout
        /// from the top is Total 01, Charges 01 to 05, Total 02, Taxes 01 to 05, Total 03, Charges
        /// 06 to 10, Total 04, Taxes 06 to 10, Total 05, Charges 11 to 15, Total 06, Round Off and
        /// Bill Amt in the last row. With 40 rows, Total 01 lands in row 7 and Bill Amt in row 39.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {

            #region ~~~~~~~~~~~~~~~~~~~ 01
          
                // The grid must have at least 33 rows; with fewer, Rows.Count - 33 is negative and
                // the indexer throws. The method has no try block, so that exception goes to the
                // caller.
                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 33)].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();  // Total Amt 01

                // Each charge or tax takes one row: the description in column 3, the percentage
                // set by ReversSetChargesPerc, and the amount in column 35.
                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 32)].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();  // Charge 01 Description 
            
                // Only the row index is passed, so ReversSetChargesPerc decides which cell of that
                // row shows the percentage.
                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 32)), ObjOrder.Charges01Perc__IM_Charges01Perc);  // Charge 01 Perc       
       
                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 32)].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString(); // Charge 01 Amt
            
            #endregion


            #region ~~~~~~~~~~~~~~~~~~~ 02

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 31)].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString(); // Charge 02 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 31)), ObjOrder.Charges02Perc__IM_Charges02Perc); // Charge 02 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 31)].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString(); // Charge 02 Amt

            #endregion


            #region ~~~~~~~~~~~~~~~~~~~  03

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 30)].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString(); // Charge 03 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 30)), ObjOrder.Charges03Perc__IM_Charges03Perc); // Charge 03 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 30)].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString(); // Charge 03 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 04

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 29)].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString(); // Charge 04 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 29)), ObjOrder.Charges04Perc__IM_Charges04Perc); // Charge 04 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 29)].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString(); // Charge 04 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 05

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 28)].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString(); // Charge 05 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 28)), ObjOrder.Charges05Perc__IM_Charges05Perc); // Charge 05 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 28)].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString(); // Charge 05 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 06

                // Total rows such as this one get only an amount in column 35, with no description
                // or percentage.
                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 27)].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString(); // Total Amt 02

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 07

                // The first block of taxes starts right after Total 02, at Rows.Count - 26, and
                // runs down to Rows.Count - 22.
                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 26)].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString(); // Tax 01 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 26)), ObjOrder.Tax01Perc__IM_Tax01Perc); // Tax 01 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 26)].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString(); // Tax 01 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 08

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 25)].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString(); // Tax 02 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 25)), ObjOrder.Tax02Perc__IM_Tax02Perc); // Tax 02 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 25)].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString(); // Tax 02 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 09

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 24)].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString(); // Tax 03 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 24)), ObjOrder.Tax03Perc__IM_Tax03Perc); // Tax 03 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 24)].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();  // Tax 03 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 10

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 23)].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();  // Tax 04 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 23)), ObjOrder.Tax04Perc__IM_Tax04Perc); // Tax 04 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 23)].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString(); // Tax 04 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 11

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 22)].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString(); // Tax 05 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 22)), ObjOrder.Tax05Perc__IM_Tax05Perc); // Tax 05 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 22)].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString(); // Tax 05 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 12

                // Total 03 sits at Rows.Count - 21, between the first block of taxes and the
                // second block of charges.
                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 21)].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString(); // Total Amt 03

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 13

                // The second block of charges, 06 to 10, takes Rows.Count - 20 down to Rows.Count
                // - 16.
                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 20)].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString(); // Charge 06 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 20)), ObjOrder.Charges06Perc__IM_Charges06Perc); // Charge 06 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 20)].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString(); // Charge 06 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 14

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 19)].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString(); // Charge 07 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 19)), ObjOrder.Charges07Perc__IM_Charges07Perc); // Charge 07 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 19)].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString(); // Charge 07 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 15

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 18)].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString(); // Charge 08 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 18)), ObjOrder.Charges08Perc__IM_Charges08Perc); // Charge 08 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 18)].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString(); // Charge 08 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 16
            
                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 17)].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString(); // Charge 09 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 17)), ObjOrder.Charges09Perc__IM_Charges09Perc); // Charge 09 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 17)].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString(); // Charge 09 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 17

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 16)].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString(); // Charge 10 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 16)), ObjOrder.Charges10Perc__IM_Charges10Perc); // Charge 10 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 16)].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString(); // Charge 10 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 18

                // Total 04 at Rows.Count - 15 comes before the second block of taxes.
                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 15)].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString(); // Total Amt 04
            
            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 19

                // Taxes 06 to 10 use Rows.Count - 14 down to Rows.Count - 10; their description
                // members are spelled with a lower-case "tax".
                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 14)].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString(); // Tax 06 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 14)), ObjOrder.Tax06Perc__IM_Tax06Perc); // Tax 06 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 14)].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString(); // Tax 06 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 20

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 13)].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString(); // Tax 07 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 13)), ObjOrder.Tax07Perc__IM_Tax07Perc); // Tax 07 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 13)].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString(); // Tax 07 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 21

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 12)].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();  // Tax 08 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 12)), ObjOrder.Tax08Perc__IM_Tax08Perc); // Tax 08 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 12)].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString(); // Tax 08 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 22

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 11)].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString(); // Tax 09 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 11)), ObjOrder.Tax09Perc__IM_Tax09Perc); // Tax 09 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 11)].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString(); // Tax 09 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 22

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 10)].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString(); // Tax 10 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 10)), ObjOrder.Tax10Perc__IM_Tax10Perc); // Tax 10 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 10)].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString(); // Tax 10 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 23

                // Total 05 at Rows.Count - 9 sits before the last block of charges, 11 to 15,
                // which ends at Rows.Count - 4.
                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 9)].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString(); // Total Amt 5

            #endregion


            #region ~~~~~~~~~~~~~~~~~~~ 24

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 8)].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString(); // Charge 11 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 8)), ObjOrder.Charges11Perc__IM_Charges11Perc); // Charge 11 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 8)].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString(); // Charge 11 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 25

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 7)].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString(); // Charge 12 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 7)), ObjOrder.Charges12Perc__IM_Charges12Perc); // Charge 12 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 7)].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString(); // Charge 12 Amt

            #endregion
            
            #region ~~~~~~~~~~~~~~~~~~~ 26

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 6)].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString(); // Charge 13 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 6)), ObjOrder.Charges13Perc__IM_Charges13Perc); // Charge 13 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 6)].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString(); // Charge 13 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 27

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 5)].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString(); // Charge 14 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 5)), ObjOrder.Charges14Perc__IM_Charges14Perc); // Charge 14 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 5)].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString(); // Charge 14 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 28

                dataGridView1[0 + 3, dataGridView1.Rows.Count - (0 + 4)].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString(); // Charge 15 Description

                ReversSetChargesPerc((dataGridView1.Rows.Count - (0 + 4)), ObjOrder.Charges15Perc__IM_Charges15Perc); // Charge 15 Perc

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 4)].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString(); // Charge 15 Amt

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 29

                // The last three rows hold Total 06, the round-off and, in the very last row, the
                // bill amount.
                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 3)].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString(); // Total Amt 06

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 30

                // The round-off is written as it stands in ObjOrder; nothing here adds it to Total
                // 06 or checks it against the bill amount.
                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 2)].Value = ObjOrder.RoundOff__IM_RndOff.ToString(); // Round Off

            #endregion

            #region ~~~~~~~~~~~~~~~~~~~ 31

                dataGridView1[0 + 35, dataGridView1.Rows.Count - (0 + 1)].Value = ObjOrder.BillAmt__IM_BillAmt.ToString(); // Bill Amt

            #endregion
            
        }
        #endregion


        #endregion

        #region <<<<<<<<<<<<<<<<<<<<<<  GRID CELL CAlCULATION  >>>>>>>>>>>>>>>>>>>>>>>>>>

        #region <<<<<<<<<<<<<<<<<<<<<<  Calculation of the Grid Row >>>>>>>>>>>>>>>>>>>>>>>>>>

        /// <summary>
        /// This function calculates the amounts of the given item row of the grid.
        /// </summary>
        /// <param name="rowindex">Row Index of the Current Row </param>
        public void Calculate(int rowindex)
        {
            // Works back from the tax-inclusive price in column 13: rate = price / (1 + (CGST% +
            // SGST% + IGST%) / 100). The rate is written to column 34, and each tax amount, the
            // total GST and the net amount are written from pieces × rate. For example, price 118
            // with 9% CGST, 9% SGST and 0% IGST gives a divisor of 1.18 and a rate of 100; with 2
            // pieces the taxable amount is 200, each tax is 18, total GST is 36 and net is 236.
            try
            {
                #region <<<<<<<<<<<<<<<<<<<<<<  Calculation for Item Amt Details >>>>>>>>>>>>>>>>
                // Rows whose column 10 is null or not "I" are left untouched, and blnGridChanged
                // is not changed for them.
                if (dataGridView1[10, rowindex].Value != null )
                {
                    if(dataGridView1[10, rowindex].Value.ToString() == "I")
                    {
                        // This is cleared while the row's own cells are written, so the
                        // CellValueChanged handler skips its grid-wide recalculation for each
                        // write. It is set back to true after the net amount is stored, or when
                        // the calculation fails.
                        blnGridChanged = false;

                        #region <<<<<<<<<<<<<<<< Local Variables >>>>>>>>
                        
                        double dbl_Pcs = 0;
                        double dbl_Rate = 0;
                        double dblCGSTPer = 0;
                        double dblCGSTAmt = 0;
                        double dblSGSTPer = 0;
                        double dblSGSTAmt = 0;
                        double dblIGSTPer = 0;
                        double dblIGSTAmt = 0;
                        double dblTotalGST = 0;

                        double dblTaxableAmt = 0;
                        double dblNetAmt = 0;

                        #endregion

                        #region << Pcs
                        // An empty or null pieces cell leaves dbl_Pcs at 0, so the taxable amount
                        // and every amount written below come out as 0; only an explicit zero is
                        // raised to one piece.
                        if (dataGridView1[28, rowindex].Value != null
                            && dataGridView1[28, rowindex].Value.ToString() != "")
                        {
                            dbl_Pcs = System.Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());

                            if (dbl_Pcs == 0)
                            {
                                // The cell is reset to "1" and dbl_Pcs follows it, so the amounts
                                // below are worked on one piece.
                                dbl_Pcs = 1;
                                dataGridView1[28, rowindex].Value = "1";
                            }
                        }

                        #endregion

                        #region << Rate

                        double dblMrp = 0;
                        double dblCGSTPercentage = 0;
                        double dblSGSTPercentage = 0;
                        double dblIGSTPercentage = 0;
                        double dblCGST = 0;
                        double dblSGST = 0;
                        double dblIGST = 0;
                        double dblTotalPercentage = 0;


                        // An empty price cell leaves dblMrp at 0, which makes the rate and every
                        // later amount 0.
                        if (dataGridView1[13, rowindex].Value != null
                            && dataGridView1[13, rowindex].Value.ToString() != "")
                        {
                            dblMrp = System.Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                        }

                        if (dataGridView1[46, rowindex].Value != null
                            && dataGridView1[46, rowindex].Value.ToString() != "")
                        {
                            dblCGSTPercentage = System.Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                        }

                        if (dataGridView1[48, rowindex].Value != null
                            && dataGridView1[48, rowindex].Value.ToString() != "")
                        {
                            dblSGSTPercentage = System.Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                        }

                        if (dataGridView1[50, rowindex].Value != null
                            && dataGridView1[50, rowindex].Value.ToString() != "")
                        {
                            dblIGSTPercentage = System.Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                        }

                        // The three percentages become fractions and are added to 1 to give the
                        // divisor; 5% CGST, 5% SGST and 0% IGST give 1.10.
                        dblCGST = dblCGSTPercentage / 100;
                        dblSGST = dblSGSTPercentage / 100;
                        dblIGST = dblIGSTPercentage / 100;
                        dblTotalPercentage = dblCGST + dblSGST + dblIGST + 1;
                        dbl_Rate = dblMrp / dblTotalPercentage;

                        // The rate is shown rounded to two places, but the taxable amount below is
                        // worked from the unrounded rate. Price 100 at 18% gives 84.7457…, shown
                        // as 84.75; with 3 pieces the taxable amount is round(254.237…) = 254.24,
                        // not 3 × 84.75 = 254.25. AwayFromZero sends an exact midpoint such as
                        // 0.125 to 0.13.
                        dataGridView1[34, rowindex].Value = Math.Round(dbl_Rate, 2, MidpointRounding.AwayFromZero).ToString();

                        #endregion
                        #region << Gross
                        //rate *qty
                        dblTaxableAmt = Math.Round(dbl_Pcs * dbl_Rate, 2, MidpointRounding.AwayFromZero);
                        #endregion
                        #region << CGST

                        // These reads repeat those made for the divisor, so dblCGSTPer, dblSGSTPer
                        // and dblIGSTPer always equal the percentages used to work out the rate.
                        if (dataGridView1[46, rowindex].Value != null
                            && dataGridView1[46, rowindex].Value.ToString() != "")
                        {
                            dblCGSTPer = System.Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                        }

                        // Each tax is rounded to two places on its own, and the total GST below is
                        // the sum of the rounded parts. Taxable 254.24 at 9% gives 22.8816, stored
                        // as 22.88.
                        dblCGSTAmt = (dblTaxableAmt * dblCGSTPer) / 100;
                        dblCGSTAmt = Math.Round(dblCGSTAmt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[47, rowindex].Value = dblCGSTAmt.ToString();
                        #endregion
                        #region << SGST

                        if (dataGridView1[48, rowindex].Value != null
                            && dataGridView1[48, rowindex].Value.ToString() != "")
                        {
                            dblSGSTPer = System.Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                        }

                        dblSGSTAmt = (dblTaxableAmt * dblSGSTPer) / 100;
                        dblSGSTAmt = Math.Round(dblSGSTAmt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[49, rowindex].Value = dblSGSTAmt.ToString();
                        #endregion
                        #region << IGST

                        if (dataGridView1[50, rowindex].Value != null
                            && dataGridView1[50, rowindex].Value.ToString() != "")
                        {
                            dblIGSTPer = System.Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                        }

                        dblIGSTAmt = (dblTaxableAmt * dblIGSTPer) / 100;
                        dblIGSTAmt = Math.Round(dblIGSTAmt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[51, rowindex].Value = dblIGSTAmt.ToString();
                        #endregion
                        #region << Total GST
                        // The parts are already rounded, so rounding the sum here only clears the
                        // tiny error that floating-point addition can leave.
                        dblTotalGST = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt;

                        dblTotalGST = Math.Round(dblTotalGST, 2, MidpointRounding.AwayFromZero);
                        
                        dataGridView1[52, rowindex].Value = dblTotalGST.ToString();
                        #endregion

                        #region << Net

                        // Net is the rounded taxable amount plus the total GST, so it can differ
                        // by a few paise from pieces × price. For example, 3 × 100 = 300, but
                        // 254.24 + 22.88 + 22.88 = 300.00 here, and other prices can leave a
                        // difference.
                        dblNetAmt = dblTaxableAmt + dblTotalGST;
                        dblNetAmt = Math.Round(dblNetAmt, 2, MidpointRounding.AwayFromZero);

                        dataGridView1[55, rowindex].Value = dblNetAmt.ToString();
                        #endregion

                        blnGridChanged = true;

                    }
                }
                #endregion
            }

            catch (Exception ex)
            {
                // The flag is restored on failure so that later user edits still trigger the
                // grid-wide recalculation. Unlike the other handlers, this error is only logged
                // and no message box is shown.
                blnGridChanged = true;
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
       

        #region <<<<<<<<<<<<<<<<<<<<<< changing the cell content into the Grid >>>>>>>>>>>>>>>>
        /// <summary>
        /// WinForms raises this event for any cell value change, including writes made by code, and
        /// the work below runs only when blnGridChanged is true. The bale count is handed to
        /// AmiGridView, the whole grid is recalculated with the registration type and
        /// reverse-charge setting, and then the last row's columns 28 and 55 are copied to txtP and
        /// txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {

                    // An empty bale box leaves AmiGridView.BaleNo at its earlier value, and text
                    // that is not a whole number makes int.Parse throw before any recalculation.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }

                    AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                    int dataGridRowCount = dataGridView1.Rows.Count;

                    // A null value in column 28 or 55 of the last row throws here after the
                    // recalculation has already run, so the two text boxes keep their old values.
                    txtP.Text = dataGridView1[28, dataGridRowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, dataGridRowCount - 1].Value.ToString();

                }

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion


        #endregion


        #region Delete The RowData While Existing(Yes/No)

        /// <summary>
        /// Deletion is cancelled and the row kept visible while Flag is "E", that is, while a row
        /// loaded for editing has not yet been added back. Only rows marked "I" in column 10 reach
        /// the delete confirmation; any other row is always refused.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if(Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message"
                                        , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                int delR = e.Row.Index;
                String RecordType = "";
                if (dataGridView1[10, delR].Value.ToString() == "I")
                {
                    RecordType = "T";
                }

                if (RecordType == "T")//Call Delete_RowFrom_ItemGridView()
                {
                    // This logs the formatted value of the grid's current cell, which is not read
                    // from the row being deleted itself.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }


                // This recalculation runs while the row is still in the grid, and it also runs
                // after the user answers No. The row is actually removed only after this handler
                // returns, and UserDeletedRow then recalculates again.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }

            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On Yes the event is left uncancelled, so the grid removes the row after the handler
        /// chain returns; the recalculation here runs only when blnGridChanged is true. On No the
        /// deletion is cancelled and the row is shown again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        if (blnGridChanged == true)
                        {
                            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,"");
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

            }

            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion


       public void Fill_SequenceNo()
        {
            try
            {
                long rowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region <<<<<<<<<<<<<<<<  On User Deleted a Row Event (i.e After Deleted )  >>>>>>>>>>>>>>>

        /// <summary>
        /// Runs after the grid has removed the row. It recalculates without the deleted row, turns
        /// blnGridChanged back on and then renumbers the rows. Because the flag is true by the time
        /// Fill_SequenceNo writes column 0, those writes pass through the CellValueChanged handler
        /// with its recalculation enabled.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1,cmbRegisterd.Text,chkReverseCharge.Checked,"");

                blnGridChanged = true;

                Fill_SequenceNo();

               
            }

            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
