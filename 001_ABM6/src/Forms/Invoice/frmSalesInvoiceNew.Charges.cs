/*
 * Handles item entry and the charge and tax rows of the sales invoice form, all held in
 * dataGridView1. Item rows carry "I" in column 10, and the last 33 rows are read by
 * SetChargesAndTotal into the invoice's total, charge, tax, round-off and bill-amount fields.
 * AddItem sends a new item to SetAddItem when Flag is "N", or rewrites row Introw when Flag is
 * "E". Both paths write pieces times rate into column 35. SetChargesPerc packs one row into a
 * comma string, and ReversSetChargesPerc unpacks such a string back into a row. Each method
 * catches its own exceptions, shows and logs them, and returns without rethrowing.
 */
using System;
using System.Windows.Forms;

using ObbeNix;

using Weldano;
using ABM6_Invoice;
using ABM6_Item;



namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesInvoiceNew : Form
    {
        /// <summary>
        /// Puts the entry controls back into add mode. Flag "N" makes the next AddItem insert a new
        /// row instead of editing Introw. The group reset uses Items[0], so an empty group list
        /// throws into the catch and leaves the remaining fields uncleared.
        /// </summary>
        public void Clear_GridText()
        {
            try
            {
                this.Flag = "N";

                cmbGroup.Text = cmbGroup.Items[0].ToString();

                txtPcs.Text = "";
                alstItem.Clear();
                txtDesign.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                this.txtOrderqty.Text = "";
                this.txtrcvdqty.Text = "";
                this.txtpendingqty.Text = "";

                // Unlocks the item and group pickers, as AddItem also does when an edit ends.
                alstItem.Enabled = true;
                cmbGroup.Enabled = true;
            }
            catch (Exception ex)
            {
                // The log text joins the form name, the current method name, the exception message
                // and its source. It is shown to the user and then written by objLog, and the
                // method returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Acts only when SaveFlag is "New" or "Edit" and an item is chosen. With Flag "N" the work
        /// goes to SetAddItem. With Flag "E" the cells of row Introw are overwritten from the entry
        /// controls, and then Flag goes back to "N" and the button caption to "&amp;Add", whether
        /// or not the row was written.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // After the message, nothing is added or edited.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("please enter Item...");
                    return;
                }
                if (this.SaveFlag == "New" || this.SaveFlag == "Edit")
                {
                    // "N" is set by Clear_GridText and after each edit. Any value other than "N"
                    // or "E" makes this method do nothing past the item check.
                    if (Flag == "N")
                    {
                        SetAddItem();
                    }
                    else if (Flag == "E")
                    {
                        ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                        // Rows with an index above 22 are refused with a message, yet edit mode
                        // still ends below.
                        int intRow = Introw;
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            
                        }
                        else
                        { 
                        dataGridView1[0, intRow].Value = intRow;
                        // In the edit path column 1 takes GvId, while SetAddItem puts
                        // alstCustomer.SelId in that column for a new row.
                        dataGridView1[1, intRow].Value = GvId;
                        dataGridView1[2, intRow].Value = alstItem.SelGroupId;
                        dataGridView1[3, intRow].Value = alstItem.SelGroup;
                        dataGridView1[4, intRow].Value = alstItem.SelId;
                        dataGridView1[5, intRow].Value = alstItem.SelText;
                         dataGridView1[16, intRow].Value = txtItemRemarks.Text;

                        dataGridView1[7, intRow].Value = txtDesign.Text;

                        
                        
                        dataGridView1[9, intRow].Value = txtBarCode.Text.ToString();

                        // "I" in column 10 marks an item row. SetAddItem counts rows and scans for
                        // duplicates by this marker.
                        dataGridView1[10, intRow].Value = "I";
                       
                      
                        dataGridView1[28, intRow].Value = txtPcs.Text;

                        // Column 31 is the flag that SetChargesPerc reads first. Item rows get
                        // "P".
                        dataGridView1[31,intRow].Value="P";

                        // double.Parse throws on an empty or non-numeric rate. The cells written
                        // above then stay changed, and the Flag reset below is skipped because
                        // control jumps to the catch.
                        dataGridView1[34,intRow].Value=double.Parse(this.txtRate.Text);
                      
                        

                        // The amount is pieces times rate, for example 3 × 12.5 = 37.5 stored in
                        // column 35.
                        double r = ((double.Parse(txtPcs.Text)));
                        double f = (double.Parse(txtRate.Text));
                        double q = r * f;

                        dataGridView1[35, intRow].Value = q;
                        

                        // Column 36 is set to false when column 15 is empty or lacks "T". When
                        // column 15 contains "T", column 36 keeps its current value.
                        if (dataGridView1[15, intRow].Value != null && dataGridView1[15, intRow].Value.ToString() != "")
                        {
                            string s = dataGridView1[15, intRow].Value.ToString();
                            if (!s.Contains("T"))
                            {
                                dataGridView1[36, intRow].Value = false;
                            }
                        }
                        else
                        {
                            dataGridView1[36, intRow].Value = false;
                        }

                      

                        // Both summary boxes read the grid's last row, not the edited row. A null
                        // cell there throws on ToString.
                        txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();

                        txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                    }

                        Flag = "N";
                        btnAdd.Text = "&Add";

                        alstItem.Enabled = true;
                        cmbGroup.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Inserts a new item row. It refuses when cmbOANo shows anything other than "----" and
        /// lets the user stop on a duplicate item. It then places the row just after the counted
        /// item rows and fills it from the entry controls.
        /// </summary>
        public void SetAddItem()
        {
            try
            {

                if (cmbOANo.Text != "----")
                {

                    MessageBox.Show("You Can Not Add This Item ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                 
                }

               
                // Assumes every entry in cmbOANo is a AmisysItem; any other item type makes the
                // cast throw.
                SelectedOrderId = ((AmisysItem)cmbOANo.SelectedItem).Value;

                
                String str = "";

                // irow1 is the row count before the insert. It is reused at the end, when it
                // indexes the new last row.
                int irow1 = dataGridView1.Rows.Count;

                // Every row's column 10 is read with ToString, so each row needs that cell filled,
                // or the scan throws and nothing is added. Duplicates are matched on the item id
                // in column 4, compared as strings.
                for (int z = 0; z < irow1; z++)
                {

                    if (dataGridView1[10, z].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, z].Value.ToString() == this.alstItem.SelId.ToString())
                        {
                            str = "T";
                        }
                    }
                }


                if (str == "T")
                {
                    // Answering No returns focus to the item picker and adds nothing. Answering
                    // Yes continues with the insert.
                    DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        this.alstItem.Focus();
                        return;
                    }
                }






                // The insert position r is one more than the number of item rows. With two rows
                // marked "I", r becomes 3, so the new row goes in at index 3, directly after items
                // that start at index 1.
                int k = 0;

                int r = 1;
                while (k <= dataGridView1.Rows.Count - 1)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        r = r + 1;
                    }
                    k = k + 1;
                }
              

                double q1 = (double.Parse(txtPcs.Text));
                double w1 = (double.Parse(txtRate.Text));

                dataGridView1.Rows.Insert(r, 1);

            
                // Column 0 shows r as the line number, column 6 takes the value from
                // GetMaxNo_srno, and columns 17 to 20 start at zero.
                dataGridView1[0, r].Value = r;
                dataGridView1[1, r].Value = alstCustomer.SelId;
                dataGridView1[2, r].Value = alstItem.SelGroupId;
                dataGridView1[3, r].Value = alstItem.SelGroup;
                dataGridView1[4, r].Value = alstItem.SelId;
                dataGridView1[5, r].Value = alstItem.SelText;
                int i = GetMaxNo_srno();

                dataGridView1[6, r].Value = i.ToString();
                dataGridView1[10, r].Value = "I";
                dataGridView1[7, r].Value = txtDesign.Text;
              dataGridView1[9, r].Value = txtBarCode.Text.ToString();
                dataGridView1[16, r].Value = this.txtItemRemarks.Text;
                dataGridView1[17, r].Value = 0;
                dataGridView1[18, r].Value = 0;
                dataGridView1[19, r].Value = 0;
                dataGridView1[20, r].Value = 0;
                dataGridView1[28, r].Value = txtPcs.Text;
                  if (SelectedOrderId > 0 || SelectedGPId > 0)
                    {
                        dataGridView1[31, r].Value = this.SRFlag;
                        this.SRFlag = this.SRFlag + 1;
                    }


                dataGridView1[31, r].Value = "P";

                dataGridView1[34,r].Value = double.Parse(this.txtRate.Text);

                // Same amount rule as an edit: pieces times rate, for example 2 × 30 = 60. An
                // empty rate or piece count throws before the row is inserted, and the error goes
                // to the catch block.
                double e1 = q1 * w1;

                dataGridView1[35, r].Value = e1;
                dataGridView1[36, r].Value = false;

                // The current cell moves to the last row and then to the new row, so the selection
                // ends on the inserted line.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, r];

                // After one row is inserted, index irow1 is the last row. That is the same row
                // AddItem's edit path reads for these two boxes.
                txtP.Text = dataGridView1[28, irow1].Value.ToString();

                txtTotal.Text = dataGridView1[35, irow1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks whether a duplicate item may be added. Either answer ends the method, and nothing
        /// is stored or returned.
        /// </summary>
        public void Duplicate_ItemEntry()
        {

            //----Check Duplicate Item

            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the last 33 rows into ObjInvoice by fixed offsets from the end, in this order: a
        /// total, five charges, a total, five taxes, a total, five charges, a total, five taxes, a
        /// total, five charges, a total, the round-off and the bill amount. For each charge or tax
        /// row, column 3 gives the description, SetChargesPerc gives the packed string and column
        /// 35 gives the amount. A grid with fewer than 33 rows gives a negative index, which throws
        /// into the catch.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Only some amount cells are checked for null and default to 0. For the others,
                // and for every description in column 3, a null cell throws. The catch then logs
                // it, and every ObjInvoice field after that point keeps its earlier value.
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }

                ObjInvoice.Charges01Desc__IM_Charges01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value.ToString());

                
                ObjInvoice.Charges02Desc__IM_Charges02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 31);

                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 30);

                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 29);

                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value.ToString());
                }


                ObjInvoice.Charges05Desc__IM_Charges05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 28);

                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // Count-27 closes the first block of five charges and becomes TotalAmt02. The next
                // five rows are taxes.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value.ToString());


                ObjInvoice.Tax01Desc__IM_Tax01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 26);

                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value.ToString());
                }


                ObjInvoice.Tax02Desc__IM_Tax02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 25);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjInvoice.Tax03Des__IM_Tax03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 24);

                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value.ToString());
                }

                // From the fourth tax row to the end, descriptions and amounts are read without a
                // null check.
                ObjInvoice.Tax04Desc__IM_Tax04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value.ToString());

                ObjInvoice.Charges06Desc__IM_Charges06Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value.ToString());

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value.ToString());

                ObjInvoice.tax06Desc__IM_Tax06Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value.ToString());
                
                ObjInvoice.tax09Desc__IM_Tax09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value.ToString());

                // Count-9 becomes TotalAmt05, and Count-8 through Count-4 are the last five
                // charges.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value.ToString());

                ObjInvoice.Charges11Desc__IM_Charges11Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value.ToString());

                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value.ToString());

                // The last two rows give the round-off and the bill amount. The bill amount's row
                // is also the one the item summary boxes read.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs row intRow as "flag,percent,amount,column2,calc". The flag is column 31, the
        /// percent is column 5 as a number (0 when null), and amount and calc come from column 34.
        /// A trailing "*", "x", "X", "%" or "=" becomes calc and is cut off the amount; otherwise
        /// calc is "#". For example, "5%" gives 5 and "%", "120" gives 120 and "#", and an empty or
        /// null cell gives 0 and "#".
        /// </summary>
        private String SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read without a null check, so those cells must be filled.
                // On any failure the method logs, shows the message and returns null, and
                // SetChargesAndTotal stores that null in the invoice field.
                string strTaxFlag = this.dataGridView1[31, intRow].Value.ToString();

                double dblPerc;

                if (this.dataGridView1[5, intRow].Value == null)
                {
                    dblPerc = 0;
                }
                else
                {
                    dblPerc = Convert.ToDouble(this.dataGridView1[5, intRow].Value.ToString());
                }

                double dblAmt; 
                string strAmt;
                if (this.dataGridView1[34, intRow].Value == null)
                {
                    strAmt = "";
                    dblAmt = 0;
                }
                else
                {
                    strAmt = this.dataGridView1[34, intRow].Value.ToString();
                }


                string ChargeCalc;
                string ChargeCalc1 = this.dataGridView1[2, intRow].Value.ToString();
               
                ChargeCalc = " ";
                dblAmt = 0;
              

                // A single character takes the length-1 branch and is parsed whole. A lone "%"
                // therefore throws instead of being read as a suffix.
                if (strAmt.Length > 1)
                {
                    string l = strAmt.Substring(strAmt.Length - 1, 1);
                    if (l == "*" | l == "x" | l == "X" | l == "%" | l == "=")
                    {

                        ChargeCalc = l;

                        dblAmt = double.Parse(strAmt.Substring(0, (strAmt.Length - 1)));
                    }
                    else
                    {
                        ChargeCalc = "#";
                        dblAmt = double.Parse(strAmt.ToString());

                    }
                }
                else if (strAmt.Length == 1)
                {
                    dblAmt = double.Parse(strAmt);
                    ChargeCalc = "#";
                }
                else
                {
                    dblAmt = 0;
                    ChargeCalc = "#";
                }

                // ReversSetChargesPerc splits this text on commas in the same order, so none of
                // the five parts may contain a comma itself.
                string ChargetypePerc = strTaxFlag + "," + dblPerc + "," + dblAmt + "," + ChargeCalc1 + "," + ChargeCalc;
                return ChargetypePerc;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Reverses SetChargesPerc for row intRow. It peels the text apart at each comma into flag,
        /// percent, amount, column-2 value and calc, and writes them back to columns 31, 5, 34 and
        /// 2. For "P,18,5,G,%" that gives flag "P", percent "18", amount "5", type "G" and calc
        /// "%", so column 34 becomes "5%". With calc "#" it becomes just "5".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, String strPerc)
        {
            try
            {
                string str = "";

                string str1;
                str = strPerc;

                //find tax flag 
                str1 = str.Substring(0, str.IndexOf(','));
               
                
                // Each step keeps the text after the first comma: Substring starts one past the
                // comma and takes the remaining length, so "P,18,5,G,%" becomes "18,5,G,%". With
                // fewer than four commas, IndexOf returns -1 and Substring throws, which the catch
                // handles.
                str = str.Substring(str.IndexOf(',') + 1, str.Length - str1.Length - 1);


                //find perc
                string strPer = str.Substring(0, str.IndexOf(','));
               
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strPer.Length - 1);

                // The percent is parsed to double and written back with ToString, so "18.0" comes
                // back as "18". Text that is not a number throws here.
                double dblPer = Convert.ToDouble(strPer);


                //find amt
                string strSubAmt = str.Substring(0, str.IndexOf(','));

                
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strSubAmt.Length - 1);

                string x1;
                //find Charge type
                string strtype = str.Substring(0, str.IndexOf(','));

                
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strtype.Length - 1);
                x1 = str;


                //set Tax Flag
                dataGridView1[31, intRow].Value = str1;
              
                dataGridView1[5, intRow].Value = dblPer.ToString();
              
                // Column 34 first takes the bare amount. Below, it is rewritten with the amount
                // plus calc unless calc is "#".
                dataGridView1[34, intRow].Value = strSubAmt;
              
                dataGridView1[2, intRow].Value = strtype;



                if (x1 == "#")
                {
                    dataGridView1[34, intRow].Value = strSubAmt;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strSubAmt + x1;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
      
    }
}
