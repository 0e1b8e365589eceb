/*
 * Validates the item entry fields and writes them into a row of dataGridView1, either a newly
 * inserted row or the row at Introw when Flag is not "N", then resets the entry controls. Blank
 * quantity, rate and metre boxes become "0" before parsing, and zero values, duplicate items and
 * duplicate bales are checked against rows whose column 10 holds "I", excluding the row at Introw.
 * The bale check runs only when the company INI enables it and goes through CheckDuplicate_BaleNo.
 * After the row is written, Flag returns to "N" and the button caption to "&Add".
 */
#region

using System;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System.Reflection;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyFoldNew: Form
    {
        public void  SetAddItemNew()
		{
			try
			{
				
				// Only a missing item stops the method outright; the zero checks that follow ask
				// for confirmation instead.
				if (alstItem.SelText == "")
				{
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					alstItem.Focus();
					return ;
				}
				if (txtQty.Text == "")
				{
					txtQty.Text = "0";
				}
				if (txtRate.Text == "")
				{
					txtRate.Text = "0";
				}
                if (txtMtrs.Text.ToString() == "")
                {
                    txtMtrs.Text = "0";
                }
                // The unit picks which box must be positive: metres when "MTRS" is chosen in any
                // letter case, otherwise pieces.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Only an explicit No aborts; any other dialog result lets the entry
                        // continue.
                        if (result != DialogResult.No)
                        { }
                        else
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.No)
                        { }
                        else
                        {
                            txtQty.Focus();
                            return;
                        }
                    }
                }

                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    { }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // The duplicate-bale rule is opt-in per company and defaults to "F" when the key
                // is absent.
                string all = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "DuplicateBaleFlag", "F");
                if (all == "T")
                {
                    int bBaleCnt = 0;
                    bBaleCnt = CheckDuplicate_BaleNo();
                    if (bBaleCnt > 0)
                    {
                        MessageBox.Show("BaleNo is Already Exits.You Can not Add This Item.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtBale.Focus();
                        return;
                    }
                }


                
				int ROWPOS = 1;
				string ISDUPLICATE = "";
				int bItemCt = dataGridView1.Rows.Count;
				// Every item row other than the one at Introw is compared by item id in column 4,
				// so re-saving the row being edited does not count as a duplicate of itself.
				for (int j = 0; j < bItemCt; j++)
				{
					if (dataGridView1[10, j].Value.ToString() == "I" && j != Introw)
					{
						if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
						{
							ISDUPLICATE = "T";
						}
					}
				}
				if (ISDUPLICATE == "T")
				{
                    DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    { }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
				}
                // In new-entry mode the insert position is one more than the number of existing
                // item rows; for example, three rows with "I" in column 10 give ROWPOS 4.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            ROWPOS += 1;
                        }
                    }
                    dataGridView1.Rows.Insert(ROWPOS, 1);
                }
                else
                {
                    // When Flag is not "N", the existing row at Introw is overwritten in place and
                    // no row is inserted.
                    ROWPOS = Introw;
                }


                // Column 0 receives the row position itself as the serial value.
                dataGridView1[0, ROWPOS].Value = ROWPOS;
                dataGridView1[1, ROWPOS].Value = alstCustParty.SelId;
                // The brand id comes from the selected group entry's Value and the unit text from
                // its Text; a Value that is not an integer makes int.Parse throw into the catch
                // block.
                Weldano.AmisysItem ItemSel = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                int BRAND_ID = int.Parse(ItemSel.Value.ToString());
                string UNIT = ItemSel.Text;
                dataGridView1[2, ROWPOS].Value = BRAND_ID;
                dataGridView1[3, ROWPOS].Value = UNIT;
                dataGridView1[4, ROWPOS].Value = alstItem.SelId;
                dataGridView1[5, ROWPOS].Value = alstItem.SelText;
                dataGridView1[12, ROWPOS].Value = txtItemRemarks.Text;
                dataGridView1[10, ROWPOS].Value = "I";
                dataGridView1[22, ROWPOS].Value = txtBale.Text;
                dataGridView1[23, ROWPOS].Value = txtChartNo.Text;
                dataGridView1[26, ROWPOS].Value = txtCut.Text;
                dataGridView1[27, ROWPOS].Value = txtFold.Text;
                dataGridView1[28, ROWPOS].Value = txtQty.Text;
                dataGridView1[29, ROWPOS].Value = txtMtrs.Text.ToString();


                double QTY = 0.0;
                // This test is case-sensitive, unlike the "MTRS" test above, so a unit other than
                // exactly "PCS" is stored as metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, ROWPOS].Value = "P";
                    dataGridView1[32, ROWPOS].Value = double.Parse(txtQty.Text);
                    dataGridView1[33, ROWPOS].Value = double.Parse(txtQty.Text);
                    QTY = double.Parse(txtQty.Text);
                }
                else
                {
                    dataGridView1[31, ROWPOS].Value = "M";
                    dataGridView1[32, ROWPOS].Value = double.Parse(txtMtrs.Text);
                    dataGridView1[33, ROWPOS].Value = double.Parse(txtMtrs.Text);
                    QTY = double.Parse(txtMtrs.Text);
                }


                double RATE = double.Parse(txtRate.Text);
                // In "SubTotal" mode the entered rate is a line total: column 34 gets total
                // divided by quantity and column 35 the entered value, e.g. 500 over 20 gives 25.
                // A zero quantity stores a unit rate of 0 instead of dividing by zero.
                if (lblrate.Text == "SubTotal")
                {
                    double aQTY = QTY;
                    double aRATE = double.Parse(txtRate.Text);
                    double aNewRate = aQTY != 0 ? aRATE / aQTY : 0;
                    aNewRate = Math.Round(aNewRate, 2);

                    dataGridView1[34, ROWPOS].Value = aNewRate;
                    dataGridView1[35, ROWPOS].Value = RATE;
                }
                else
                {
                    // Otherwise the entered value is a unit rate and column 35 gets quantity times
                    // rate rounded to two places, e.g. 20 times 12.5 gives 250.
                    double aQTY = QTY;
                    double aRATE = double.Parse(txtRate.Text);
                    double aNewRate = aQTY * aRATE;
                    aNewRate = Math.Round(aNewRate, 2);

                    dataGridView1[34, ROWPOS].Value = RATE;
                    dataGridView1[35, ROWPOS].Value = aNewRate;
                }

                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, ROWPOS];
                // These two boxes are filled from the grid's last row, columns 28 and 35, not from
                // the row just written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                alstHSNCode_SelIndexChanged();
                Flag = "N";
                btnAdd.Text = "&Add";
                // Resetting Flag and the caption before clearing the inputs returns the form to
                // add mode for the next entry.
                Clear_GridTextBoxes();

			}
			catch (Exception exc)
			{
                // The log text combines the form name, the running method name, the exception
                // message and its source; it is shown to the user and also written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
        /// <summary>
        /// Counts item rows other than the one at Introw whose bale number in column 22 equals
        /// txtBale exactly; the comparison is case-sensitive and untrimmed.
        /// </summary>
        public int CheckDuplicate_BaleNo()
         {
            try
            { 
                string BaleNo = txtBale.Text;
                int dupCt = 0;
                // A blank bale number is never treated as a duplicate, so this returns 0.
                if (BaleNo.ToString().Trim() != "")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            if (i != Introw)
                            {
                                // Rows with an empty or null bale cell are skipped before
                                // comparing.
                                if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                                {
                                    if (dataGridView1[22, i].Value.ToString() == BaleNo)
                                    {
                                        dupCt += 1;
                                    }
                                }
                            }
                        }
                    }
                }
                return dupCt;
            }
            catch (Exception )
            {
                // Any exception is reported as one duplicate, so the caller refuses the item
                // rather than adding it unchecked.
                return 1;
            }
        }
	}
}
