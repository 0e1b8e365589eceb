/*
 * Adds order item rows to dataGridView1 and copies a fixed block of charge, tax and total rows at
 * the bottom of that grid into ObjInvoice. SetAddItem asks before accepting an item already
 * present, checks the entered numbers, inserts a row after the existing item rows and numbers
 * repeats of the same item through GetMaxNo_GroupBy_ItemId. SetChargesAndTotal reads the last 33
 * rows by their distance from the end and uses SetChargesPerc to pack each charge or tax row into
 * a comma-separated string. Every method relies on the grid's column layout: column 10 marks item
 * rows with "I", column 4 holds the item id and column 35 the amount.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Printing;
using IxveRix.Defination;
using ABM_6.Forms.Order;

namespace ABM_6.Forms.Order
{
    public partial class frmOrderWELNEFENNew
    {
        /// <summary>
        /// Builds one item row from the form's inputs. The steps run in this order: the duplicate
        /// check and prompt, the number checks, the insert, the column fill, the serial for this
        /// item, the amount, and then the two summary text boxes. Any exception goes to the catch
        /// below, which shows it and logs it. Because the parses come before the insert, a bad
        /// number leaves the grid unchanged.
        /// </summary>
        public void SetAddItem()
        {

            try
            {

                // strDuplicate works as a flag that is set to "T" on a match. newRow starts at 1
                // and gains one for each item row, so the insert index is 1 plus the number of
                // item rows. With three item rows it becomes 4.
                int intI; Int32 newRow = 1; string strDuplicate = "";
                // This is the row count before the insert. After one row is added, the same number
                // is the index of the grid's last row, which the two text boxes read at the end.
                int intTotalRow = dataGridView1.Rows.Count;
                for (int intJ = 0; intJ < intTotalRow; intJ++)
                {
                    // Only rows marked "I" in column 10 count as items. If a scanned cell holds
                    // null, ToString throws and the catch reports the error before anything is
                    // added.
                    if (dataGridView1[10, intJ].Value.ToString() == "I")
                    {
                        // Ids are compared as strings, so a match needs the exact same text as the
                        // selected item's id.
                        if (dataGridView1[4, intJ].Value.ToString() == alstItem.SelId.ToString())
                            strDuplicate = "T";
                    }
                }
                // A match does not block the item; the user decides. Yes goes on with the add,
                // while No returns focus to the item list and adds nothing.
                if (strDuplicate == "T")
                {
                    DialogResult dlgr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgr != DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }

               
                // A second pass over the grid counts the item rows to get the insert position. It
                // runs whatever the user answered to the duplicate prompt.
                for (intI = 0; intI <= dataGridView1.Rows.Count - 1; intI++)
                {
                    if (dataGridView1[10, intI].Value.ToString() == "I")
                        newRow = newRow + 1;
                }
    
                // Parse the entered values first so bad input stops before any row is added.
                int.Parse(((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString());
                double.Parse(txtQty.Text);
                double.Parse(txtRate.Text);
                // Pieces are checked only when the unit is not Mtrs. That matches the amount rule
                // below, which multiplies pieces instead of quantity in that case.
                if (cmbUnit.Text != "Mtrs")
                    double.Parse(txtPcs.Text);

                // Inserts one empty row at newRow. Rows at and after that index move down by one,
                // so their distance from the end of the grid does not change, and
                // SetChargesAndTotal depends on that distance.
                dataGridView1.Rows.Insert(newRow, 1);

                // Column 0 gets the insert index itself as the row's serial number. With three
                // existing item rows, the new row shows 4.
                dataGridView1[0, newRow].Value = newRow;
                dataGridView1[1, newRow].Value = alstCustParty.SelId;

                // A null selection or an item of another type would already have thrown at the
                // earlier parse of the group's Value, so this cast is reached only with a valid
                // group. Its Value goes to column 2 and its Text to column 3.
                Weldano.AmisysItem objItem = (Weldano.AmisysItem)cmbGroup.SelectedItem;

                // The group's Value must parse as an int. This is checked before the insert, so
                // a bad value adds no row.
                int intID = int.Parse(objItem.Value.ToString());
                string strG = (string)objItem.Text;
                dataGridView1[2, newRow].Value = intID;
                dataGridView1[3, newRow].Value = strG;


                // Column 4 holds the item id that later duplicate checks and the serial lookup
                // compare against. Column 5 holds the item's display text.
                dataGridView1[4, newRow].Value = alstItem.SelId;
                dataGridView1[5, newRow].Value = alstItem.SelText;


                // Both remark boxes are stored exactly as typed, with no checks.
                dataGridView1[12, newRow].Value = txtItemRemarks.Text;
                dataGridView1[13, newRow].Value = txtItemRemarks2.Text;


                // The row is marked "I" before the serial lookup, so GetMaxNo_GroupBy_ItemId also
                // scans this new row and finds the matching item id there.
                dataGridView1[10, newRow].Value = "I";
                Int32 intMaxItemUniqueId = GetMaxNo_GroupBy_ItemId(alstItem.SelId);
                // Column 11 holds, as text, the serial of this row among rows with the same item:
                // the first copy of an item gets 1, the second 2, and so on.
                dataGridView1[11, newRow].Value = intMaxItemUniqueId.ToString();

                // Size, bales, number of bales and pieces are stored as the raw text of their
                // boxes. Of these, only pieces is checked, and only when the unit is not Mtrs.
                dataGridView1[25, newRow].Value = txtSize.Text;
                dataGridView1[26, newRow].Value = txtBales.Text;

                dataGridView1[27, newRow].Value = txtNoOfBale.Text;
                dataGridView1[28, newRow].Value = txtPcs.Text;

                dataGridView1[29, newRow].Value = txtQty.Text;

                // The quantity is stored both as text (column 29) and as a double in columns 32
                // and 33. The quantity and rate were already parsed before the insert.
                dataGridView1[32, newRow].Value = double.Parse(txtQty.Text);
                dataGridView1[33, newRow].Value = double.Parse(txtQty.Text);
                dataGridView1[34, newRow].Value = double.Parse(txtRate.Text);


                // The unit sets both the code in column 31 and which figure is multiplied by the
                // rate to give the amount in column 35. Mtrs uses the quantity and any other unit
                // uses pieces. For example, quantity 12.5 at rate 40 gives 500 with code "M", and
                // 3 pieces at rate 40 give 120 with code "P".
                if (cmbUnit.Text == "Mtrs")
                {
                    dataGridView1[31, newRow].Value = "M";
                    Double doubleQty = double.Parse(txtQty.Text);
                    Double doubleRate = double.Parse(txtRate.Text);
                    Double doubleAmt= doubleQty * doubleRate;
                    dataGridView1[35, newRow].Value = doubleAmt;
                }
                else
                {
                    dataGridView1[31, newRow].Value = "P";
                    // Pieces was already parsed before the insert for this same non-Mtrs case, so
                    // this parse gets text that has passed that check.
                    Double doubleQty = double.Parse(txtPcs.Text);
                    Double doubleRate = double.Parse(txtRate.Text);
                    Double doubleAmt = doubleQty * doubleRate;
                    dataGridView1[35, newRow].Value = doubleAmt;
                }
                // Moves the grid's current cell to the first column of the new row.
                dataGridView1.CurrentCell = dataGridView1[0, newRow];
                // Both boxes read the grid's last row, at index intTotalRow (the old count):
                // column 28 goes to txtP and column 35 to txtTotal. When the new row was inserted
                // at the very end, that last row is the new item row itself.
                txtP.Text = dataGridView1[28, intTotalRow].Value.ToString();
                txtTotal.Text = dataGridView1[35, intTotalRow].Value.ToString();

            }


            catch (Exception ex)
            {
                // The message holds the form name, the current method name, the exception message
                // and its source. The same text is shown to the user and written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the next serial for the item selected in alstItem. The result is one more than
        /// the largest column 11 value among item rows whose column 4 equals alstItem.SelId, or 1
        /// when there is none. The match uses alstItem.SelId, not the ItemId argument. For existing
        /// serials 1 and 3 it returns 4; for a single serial 2 it returns 3.
        /// </summary>
        public int GetMaxNo_GroupBy_ItemId(Int64 ItemId)
        {
            try
            {
                int intTotalRow = dataGridView1.Rows.Count;
                // The count starts at 1, so the first row of an item gets serial 1, and a stored 0
                // or negative value never lowers it.
                int intMaxItemUniqueId = 1;
                for (int intJ = 0; intJ < intTotalRow; intJ++)
                {
                    // This is the same item test as the duplicate check in SetAddItem: the row is
                    // marked "I" and its id matches as text.
                    if (dataGridView1[10, intJ].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, intJ].Value.ToString() == alstItem.SelId.ToString())
                        {
                            int intTemp = 0;
                            // Rows with no serial are skipped. This is how the row SetAddItem has
                            // just inserted, whose column 11 is not yet filled, is left out of the
                            // result.
                            if (dataGridView1[11, intJ].Value != null)
                            {
                                intTemp = int.Parse(dataGridView1[11, intJ].Value.ToString());
                                // Whenever a stored serial is at least the running value, the
                                // running value becomes that serial plus one, so after the loop it
                                // equals the maximum plus one. Trace for serials 2 then 1: 1<=2
                                // gives 3, then 3<=1 fails, so 3 is kept.
                                if (intMaxItemUniqueId <= intTemp)
                                {
                                    intMaxItemUniqueId = intTemp;
                                    intMaxItemUniqueId++;
                                }
                            }
                        }

                    }
                   
                }
                return intMaxItemUniqueId;
         
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A non-numeric serial or a null cell lands here. The error is shown and logged
                // and 0 is returned, so SetAddItem stores 0 as the new row's serial instead of
                // stopping.
                return 0;
            }
        }

        /// <summary>
        /// Copies the charge, tax and total block into ObjInvoice by position from the end of the
        /// grid. Row Count-33 is TotalAmt01, followed by Charges01–05, TotalAmt02, Tax01–05,
        /// TotalAmt03, Charges06–10, TotalAmt04, Tax06–10, TotalAmt05, Charges11–15, TotalAmt06 and
        /// round-off, with BillAmt on the last row. For a grid of 40 rows, TotalAmt01 is row 7 and
        /// BillAmt is row 39. Each charge or tax row gives a description from column 3, a packed
        /// string from SetChargesPerc and an amount from column 35.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns null after showing its own error, and that null is then
                // stored as this percentage string.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);


                if (dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString() == "")
                {
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                }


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

                // Subtotal rows give only an amount; no description or percentage string is read
                // for them.
                if (dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                }



                // Tax rows follow the same pattern as the charge rows: description, packed string,
                // then amount with empty treated as 0.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);


                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString() == "")
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }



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

                if (dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                }





                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);

                if (dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString() == "")
                {
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                }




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






                if (dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                }



                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);


                if (dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString() == "")
                {
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                }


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



                if (dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                }



                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);

                if (dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString() == "")
                {
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                }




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
                // An empty amount cell is stored as 0 here as well.
                ObjInvoice.Charges14Amt__IM_Charges14Amt = dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString() == "" ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());


                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString() == "" ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());



                ObjInvoice.TotalAmt06__IM_TotalAmt06 = dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString() == "" ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString() == "" ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // This catch only writes to the log; no message box is shown, so a failure here is
                // silent to the user.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Packs one charge or tax row into "type,rate,percent,id,suffix". The type comes from
        /// column 31, the rate from column 5 (empty means 0), the percent and suffix from column
        /// 34, and the id from column 2. A column 34 value ending in *, x, X, % or = keeps that
        /// character as the suffix and parses the rest; any other value is parsed whole and gets
        /// the suffix #. For example, "18%" gives 18 and %, "2.5" gives 2.5 and #, and empty or
        /// null gives 0 and #.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // A null type, rate or id cell makes ToString throw, and the catch then returns
                // null after showing and logging the message.
                string strType = dataGridView1[31, intRow].Value.ToString();


                double doubleRate;
                if (dataGridView1[5, intRow].Value.ToString() == "")
                {
                    doubleRate = 0;
                }
                else
                {
                    doubleRate = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }




                double doublePer;
                string strPer1;
                // A null percent cell is treated like an empty string, so it ends up in the final
                // branch with percent 0 and suffix #.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strPer1 = "";
                    doublePer = 0;
                }
                else
                {
                    strPer1 = dataGridView1[34, intRow].Value.ToString();
                }
                 
                string strData = "";
                string strLastChar = " ";
                doublePer = 0;
                string strId = dataGridView1[2,intRow].Value.ToString();
                // Only values longer than one character are checked for a suffix, so a lone "%" is
                // handed whole to double.Parse and throws.
                if (strPer1.Length > 1)
                {
                    strLastChar = strPer1.Substring(strPer1.Length - 1, 1);
                    if (strLastChar == "*" | strLastChar == "x" | strLastChar == "X" | strLastChar == "%" | strLastChar == "=")
                    {
                        doublePer = double.Parse(strPer1.Substring(0, strPer1.Length - 1));
                    }
                    else
                    {
                        strLastChar = "#";
                        doublePer = double.Parse(strPer1);
                    }
                }
                else if (strPer1.Length == 1)
                {
                    doublePer = double.Parse(strPer1);
                    strLastChar = "#";
                }
                else
                {
                    doublePer = 0;
                    strLastChar = "#";
                }
                // The doubles are turned into text with their default formatting. For example,
                // type P, rate 0, percent 18, id 7 and suffix % give "P,0,18,7,%".
                strData = strType + ',' + doubleRate + ',' + doublePer + ',' + strId + ',' + strLastChar;
                return strData;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null on failure, and SetChargesAndTotal writes that null directly
                // into the invoice field.
                return null;
            }
        }
        /// <summary>
        /// Sets the position, size and contents of the customer list; nothing is displayed here,
        /// only properties are set. The list is placed at offsets 160 and 125 from gbWork's
        /// location and sized 500 by 350. It gets the selected customer party as MainPartyId with
        /// MainPartyFlag "S", Program.MyCmp2 as objCmp, and the customer group number as GrpNo.
        /// </summary>
        private void alstCustomer1_ShowList()
        {
            try
            {
                // The position is worked out from gbWork's current location, so the list follows
                // that group box if it moves.
                alstCustomer1.X_Axis = gbWork.Location.X + 160;
                alstCustomer1.Y_Axis = gbWork.Location.Y + 125;
                alstCustomer1.W_Width = 500;
                alstCustomer1.H_Height = 350;
                alstCustomer1.MainPartyFlag = "S";
                alstCustomer1.MainPartyId = alstCustParty.SelId;
                alstCustomer1.objCmp = Program.MyCmp2;
                alstCustomer1.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




    }
}
