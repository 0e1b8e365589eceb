/*
 * Adds item rows to the order grid, numbers repeated items, copies the charge, tax and total rows
 * at the bottom of the grid into the invoice fields, and sets up the customer pick list.
 * SetAddItem checks for a duplicate item and counts the rows marked "I". It inserts the new row
 * after those rows, gets the row's sequence number from GetMaxNo_GroupBy_ItemId, and shows the
 * last row's quantity and amount. SetChargesAndTotal finds its 33 rows by their distance from the
 * end of dataGridView1 and calls SetChargesPerc to pack each charge or tax row into one
 * comma-separated string. Every method catches its own exceptions, builds LogMessage, shows it in
 * a message box and writes it to the exception log, so no error reaches the caller.
 */
using System;
using System.Windows.Forms;
using ABM6_Reference;
using ObbeNix;
using Weldano;
using IxveRix.Defination;



namespace ABM_6.Forms.Order
{
    public partial class frmOrderAgencyNew : Form
    {
        public long ItemId;
        /// <summary>
        /// Holds the text of the most recent caught exception. Each catch block in this form
        /// overwrites it before showing and logging it.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Appends one item row built from the item list, group, unit and text boxes. Every grid
        /// row must have a value in column 10, and every "I" row a value in column 4; a null cell
        /// throws on ToString and the method stops in its catch block.
        /// </summary>
        public void SetAddItem()
        {
            try
            {
                // Check If duplicate
                int intRow;

                // The insert index starts at 1 and rises by one for each "I" row. With three rows
                // marked "I", the new row goes in at index 4 and column 0 gets the serial 4.
                intRow = 1;

                // Used as a flag, with "T" for found and "" for not found.
                string blnDuplicateInvoice = "";
                int intTotalRow = dataGridView1.Rows.Count;
                for (int intI = 0; intI <= intTotalRow - 1; intI++)
                {
                    // Only rows marked "I" in column 10 take part in the duplicate check. The
                    // other rows (charges, taxes, totals) are skipped.
                    if (dataGridView1[10, intI].Value.ToString() == "I")
                    {
                        // Item ids are compared as strings: column 4 against the id currently
                        // selected in alstItem.
                        if (dataGridView1[4, intI].Value.ToString() == alstItem.SelId.ToString())
                        {
                            blnDuplicateInvoice = "T";
                        }
                    }
                }
                if (blnDuplicateInvoice == "T")
                {
                    // Answering Yes lets the same item be added again as a separate row. That row
                    // then gets the next sequence number from GetMaxNo_GroupBy_ItemId.
                    DialogResult dlgResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No)
                    {
                        // Answering No moves focus back to the item list and leaves the method
                        // before anything is inserted.
                        alstItem.Focus();
                        return;
                    }
                }

                for (int intI = 0; intI <= dataGridView1.Rows.Count - 1; intI++)
                {
                    if (dataGridView1[10, intI].Value.ToString() == "I")
                    {
                        intRow = intRow + 1;
                    }
                }


                // Inserting one row pushes every later row down by one. The block of rows at the
                // bottom therefore keeps its distance from the end of the grid, which is what
                // SetChargesAndTotal relies on.
                dataGridView1.Rows.Insert(intRow, 1);
                dataGridView1[0, intRow].Value = intRow;
                dataGridView1[1, intRow].Value = alstCustParty.SelId;

                // The selected group item is cast to AmisysItem, and its Value must parse as an
                // int; non-numeric text throws into the catch. Column 2 gets the number and column
                // 3 gets the text.
                AmisysItem item = (AmisysItem)cmbGroup.SelectedItem;
                int ItemValue = int.Parse(item.Value.ToString());
                String ItemName = item.Text;

                dataGridView1[2, intRow].Value =  ItemValue;
                dataGridView1[3, intRow].Value = ItemName;



                dataGridView1[4, intRow].Value = alstItem.SelId;
                dataGridView1[5, intRow].Value = alstItem.SelText;
                // The item variable is reused for the unit combo. Only its Value is stored, in
                // column 6.
                item = (AmisysItem)cmbUnit.SelectedItem;
                dataGridView1[6, intRow].Value = item.Value;
                dataGridView1[12, intRow].Value = txtItemRemarks.Text;
                dataGridView1[13, intRow].Value = txtItemRemarks2.Text;
                // This marker makes the new row count in later duplicate checks, insert-index
                // counts and sequence-number scans.
                dataGridView1[10, intRow].Value = "I";

                // The new row already has this item id and the "I" marker, but its column 11 is
                // still null, so GetMaxNo_GroupBy_ItemId skips it. If that method fails it returns
                // 0, and "0" is stored.
                int OrderNo = GetMaxNo_GroupBy_ItemId(alstItem.SelId);


                dataGridView1[11, intRow].Value = OrderNo.ToString();

              


                // Size, bales and quantity are stored as raw text, with no parsing.
                dataGridView1[25, intRow].Value = txtSize.Text;
                dataGridView1[26, intRow].Value = txtBales.Text;
                
                dataGridView1[28, intRow].Value = txtQty.Text;


                // Column 31 is the cell SetChargesPerc reads first for a charge or tax row. Item
                // rows get "P".
                dataGridView1[31, intRow].Value = "P";

                // double.Parse throws on empty or non-numeric quantity or rate text. By then the
                // row has been inserted and partly filled, and it stays in the grid when the catch
                // block runs.
                dataGridView1[32, intRow].Value = double.Parse(txtQty.Text);
                dataGridView1[33, intRow].Value = double.Parse(txtQty.Text);

                dataGridView1[34, intRow].Value = double.Parse(txtRate.Text);


                // The row value is quantity times rate. For example, 12.5 × 40 gives 500 in column
                // 35.
                double strQuantity = double.Parse(txtQty.Text);
                double strRate = double.Parse(txtRate.Text);
                double strValue = strQuantity * strRate;

                dataGridView1[35, intRow].Value = strValue;

                // Selects the new row so that the grid shows it.
                dataGridView1.CurrentCell = dataGridView1[0, intRow];

                // After one row has been inserted, index intTotalRow is the grid's last row. For
                // example, 40 rows become 41 and index 40 is the last row. The same row is read as
                // the bill amount by SetChargesAndTotal.
                txtP.Text = dataGridView1[28, intTotalRow].Value.ToString();

                txtTotal.Text = dataGridView1[35, intTotalRow].Value.ToString();



            }
            catch (Exception ex)
            {
                // The message combines the form's Name, the running method's name from reflection,
                // and the exception's message and source. It is shown and then logged, and the
                // exception is not rethrown.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Returns one more than the highest column 11 number among "I" rows holding the item
        /// selected in alstItem, or 1 if there are none. Row order does not matter: with existing
        /// numbers 3 and 1, the 3 raises maxNo to 4 and the 1 leaves it there.
        /// </summary>
        public int GetMaxNo_GroupBy_ItemId(long ItemId)
        {

           

            try
            {

                int totalrow = dataGridView1.Rows.Count;

                int maxNo = 0;

                // Starting at 1 makes the first row of an item get sequence number 1.
                maxNo = 1;
                
                for (int intI = 0; intI < totalrow; intI++)
                {
                    if (dataGridView1[10, intI].Value.ToString() == "I")
                    {
                        int itemRowNo;

                        if (dataGridView1[4, intI].Value.ToString() == alstItem.SelId.ToString())
                        {
                            itemRowNo = 0;

                            // Rows whose number cell is still null, such as the row SetAddItem has
                            // just inserted, are ignored.
                            if (dataGridView1[11, intI].Value != null)
                            {
                                // The stored number must parse as an int. Other text throws, and
                                // the method returns 0 from its catch block.
                                itemRowNo = int.Parse(dataGridView1[11, intI].Value.ToString());

                                // The test uses <= and then adds one. With maxNo 1 and an existing
                                // number 1, maxNo becomes 2, so equal numbers also push the result
                                // past them.
                                if( maxNo <= itemRowNo)
                                {
                                    maxNo = itemRowNo;
                                    maxNo = maxNo + 1;

                                }

                               
                            }

                        }
                    }

                }

                return maxNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returns 0 on any error, a value that the normal path never produces.
                return 0;
            }



        }

        /// <summary>
        /// Copies the last 33 grid rows into ObjInvoice, always addressing them by offset from
        /// Rows.Count. From the end, the order is: total 1, five charges, total 2, five taxes,
        /// total 3, five charges, total 4, five taxes, total 5, five charges, total 6, round-off,
        /// and finally the bill amount. A grid with fewer than 33 rows gives a negative index that
        /// throws.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {

                //TotalAmt01
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }


                //Charges01Desc 
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();

                //Charges01Perc
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);


                //Charges01Amt
                if (dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString() == "")
                {
                    // Charges 01 sits at Count − 32, one row below total 1. The next four charges
                    // follow at −31 to −28.
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                }


                //Charges02
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString() == "")
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                //Charges03
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString() == "")
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                //Charges04
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString() == "")
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                //Charges05
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString() == "")
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                //TotalAmt02
                if (dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString() == "")
                {
                    // Total 2 is at Count − 27, directly after the first five charges.
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                }

                //Tax01
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                // The first five taxes are at Count − 26 to Count − 22 and use the same
                // three-field pattern as the charges.
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString() == "")
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                //Tax02
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString() == "")
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                //Tax03
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString() == "")
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                //Tax04
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                if (dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString() == "")
                {
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                }
                //Tax05
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                if (dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString() == "")
                {
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                }

                //TotalAmt03
                if (dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString() == "")
                {
                    // Total 3 at Count − 21 separates the first tax block from the second charge
                    // block.
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                }

                //Charges06
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                // Charges 06 through 10 occupy Count − 20 to Count − 16.
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                if (dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString() == "")
                {
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                }

                // Charges 07 has no marker comment but follows the same description, packed-string
                // and amount steps at Count − 19.
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                if (dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString() == "")
                {
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                }

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                if (dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString() == "")
                {
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                }

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                if (dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString() == "")
                {
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                }

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                if (dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString() == "")
                {
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                }

                //TotalAmt04
                if (dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString() == "")
                {
                    // Total 4 is at Count − 15.
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                }
                //Tax06
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                // Taxes 06 through 10 occupy Count − 14 to Count − 10.
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                if (dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString() == "")
                {
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                }

                //Tax07
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                if (dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString() == "")
                {
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                }

                //Tax08
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                if (dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString() == "")
                {
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                }

                //Tax09
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                if (dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString() == "")
                {
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                }


                //Tax10
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                if (dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString() == "")
                {
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                }


                //TotalAmt05
                if (dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString() == "")
                {
                    // Total 5 is at Count − 9.
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                }

                //Charges11
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                // Charges 11 through 15 occupy Count − 8 to Count − 4.
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                if (dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString() == "")
                {
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                }

                //Charges12
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                if (dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString() == "")
                {
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                }

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                if (dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString() == "")
                {
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                }

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                if (dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString() == "")
                {
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                }

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                if (dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString() == "")
                {
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                }

                //TotalAmt06
                if (dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString() == "")
                {
                    // Total 6 is at Count − 3.
                    ObjInvoice.TotalAmt06__IM_TotalAmt06 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                }

                if (dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString() == "")
                {
                    // The round-off amount comes from the second-to-last row, at Count − 2.
                    ObjInvoice.RoundOff__IM_RndOff = 0;
                }
                else
                {
                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                }
                //BillAmt
                if (dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString() == "")
                {
                    // The bill amount comes from the very last row, the same cell that SetAddItem
                    // shows in txtTotal.
                    ObjInvoice.BillAmt__IM_BillAmt = 0;
                }
                else
                {
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        // Set Value Perc,AddLess,Bvalue
        private string SetChargesPerc(int intRow)
        {
            // Packs one row into five comma-separated fields: column 31 text, base from column 5,
            // basic value from column 34, type from column 2, and a sign character. The row must
            // have values in columns 31, 5 and 2, because a null there throws on ToString.
            try
            {
                string strPerc = dataGridView1[31, intRow].Value.ToString();


                double dblBase;
                if (dataGridView1[5, intRow].Value.ToString() == "")
                {
                    dblBase = 0;
                }
                else
                {
                    dblBase = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double dblBValue;
                string strBasicVal;
                // A null column 34 is treated as an empty basic value and gives 0 with sign "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strBasicVal = "";
                    dblBValue = 0;
                }
                else
                {
                    strBasicVal = dataGridView1[34, intRow].Value.ToString();
                }

                string strMinPlus;
                string strChargesType = dataGridView1[2, intRow].Value.ToString();
                strMinPlus = " ";
                // Both values are reset here, so the branches below alone decide the sign and
                // number.
                dblBValue = 0;

                // For text longer than one character, a trailing *, x, X, % or = is split off as
                // the sign and the rest is parsed. "12%" gives sign "%" and value 12, while "150"
                // gives sign "#" and value 150.
                if (strBasicVal.Length > 1)
                {
                    string strLastChar = strBasicVal.Substring(strBasicVal.Length - 1, 1);
                    if (strLastChar == "*" | strLastChar == "x" | strLastChar == "X" | strLastChar == "%" | strLastChar == "=")
                    {
                        strMinPlus = strLastChar;
                        dblBValue = Double.Parse(strBasicVal.Substring(0, strBasicVal.Length - 1));
                    }
                    else
                    {
                        strMinPlus = "#";
                        dblBValue = double.Parse(strBasicVal);
                    }
                }
                else if (strBasicVal.Length == 1)
                {
                    // A single character must be a digit. "5" gives value 5 with sign "#", but a
                    // lone "%" throws in double.Parse and the method returns null.
                    dblBValue = Double.Parse(strBasicVal);
                    strMinPlus = "#";
                }
                else
                {
                    dblBValue = 0;
                    strMinPlus = "#";
                }

                // For example, a row with "P", base 1000, basic "18%" and type 2 packs to
                // "P,1000,18,2,%". Doubles are turned into text with the current culture, so a
                // comma-decimal culture writes 2.5 as "2,5" and adds a field.
                string strChargesPercent = strPerc + "," + dblBase + "," + dblBValue + "," + strChargesType + "," + strMinPlus;

                return strChargesPercent;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returns null on any error, and that null is stored as the Perc field.
                return null;

            }
        }

        // Customer
        private void alstCustomer1_ShowList()
        {
            // Positions and filters the customer pick list before it is shown. It is placed
            // relative to the gbWork group box, sized to 500 by 350, and limited to the party
            // chosen in alstCustParty.
            try
            {


                // The offsets are added to the group box location. With gbWork at (10, 20), the
                // list opens at (170, 145).
                alstCustomer1.X_Axis = gbWork.Location.X + 160;
                alstCustomer1.Y_Axis = gbWork.Location.Y + 125;
                alstCustomer1.W_Width = 500;
                alstCustomer1.H_Height = 350;

                alstCustomer1.MainPartyFlag = "S";
                // The flag "S" is passed as it stands, and the main party id is the party
                // currently selected in alstCustParty.
                alstCustomer1.MainPartyId = alstCustParty.SelId;

                // The list draws on Program.MyCmp2 and on the customer group number from the
                // global settings, passed as a string.
                alstCustomer1.objCmp = Program.MyCmp2;
                alstCustomer1.GrpNo = Program.oGlobal.GrpCustomer.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
    }
}
