/*
 * Event handlers and one loader for the jobwork-out form. Numeric text boxes pass each key press
 * to the shared KeyPressValidation routine. A double-click on dg2 copies that row back into the
 * manual-entry controls. Closing the form clears the global selection ids and replaces the global
 * form instance. Fillgv_Pcs appends piece transactions to dataGridView6 and then recalculates it,
 * and each group-item list unlocks its piece and remark boxes only for the default new item. State
 * shared across calls is held in the form fields introwdg, Flagdg and blnGridChanged6.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutNewForBELSAREX : Form
    {
        private void txtEXRate6_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The text box field is passed by reference together with the event args, and the
            // shared validator decides whether the key is accepted; every KeyPress handler in this
            // file follows this one-line pattern.
            KeyPressValidation(ref txtEXRate6, e);
        }

        private void txtEXRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtEXRate, e);
        }

        private void dg2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void alstManual_Load(object sender, EventArgs e)
        {
        }

        private void txtExtraRemarks_TextChanged(object sender, EventArgs e)
        {
        }

        private void dg2_DoubleClick(object sender, EventArgs e)
        {
            // The chosen index is kept in the form field introwdg, so it is still known after this
            // handler returns.
            introwdg = dg2.CurrentRow.Index;
            // The bottom grid row is ignored: with 4 rows, Rows.Count - 1 is 3, so double-clicking
            // row 3 does nothing while rows 0 to 2 are loaded.
            if (dg2.Rows.Count - 1 != introwdg) 
            {
                // Flagdg becomes "E" only when a row was actually loaded, so code that checks it
                // together with introwdg refers to a real row.
                Flagdg = "E";
                int intrel = introwdg;
                // Column map: 7 goes to the manual combo text, 8 and 9 to the list's id and text,
                // and 14 to 17 to supplied-by, remarks, metres and rate. int.Parse throws a
                // FormatException if column 8 does not hold an integer, and a null cell value
                // throws on ToString.
                this.cmbManual.Text = dg2[7, intrel].Value.ToString();
                this.alstManual.SelId = int.Parse(dg2[8, intrel].Value.ToString());
                this.alstManual.SelText = dg2[9, intrel].Value.ToString();
                this.cmbSuppliedby.Text = dg2[14, intrel].Value.ToString();
                this.txtExtraRemarks.Text = dg2[15, intrel].Value.ToString();
                this.txtManualMtrs.Text = dg2[16, intrel].Value.ToString();
                this.txtManualRate.Text = dg2[17, intrel].Value.ToString();
            }
        }

        private void dg1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void txtManualMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtManualMtrs, e);
        }

        private void txtManualRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtManualRate, e);
        }

        private void txtrequiredPcs1_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtrequiredPcs1, e);
        }

        private void txtrequiredPcs2_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtrequiredPcs2, e);
        }

        private void txtrequiredPcs4_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtrequiredPcs4, e);
        }

        private void txtrequiredPcs5_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtrequiredPcs5, e);
        }

        private void txtRate5_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRate5, e);
        }

        private void txtrequiredPcs6_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtrequiredPcs6, e);
        }

        private void txtRate6_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRate6, e);
        }

        private void frmJobworkOutNewForBELSAREX_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Zeroing these four global ids stops the next form that reads them from starting with
            // this form's customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A fresh, unshown instance is stored in Program.frmZJobworkOutNew, so later code that
            // reaches the form through that field gets a new one instead of the closed one.
            Program.frmZJobworkOutNew = new frmJobworkOutNewForBELSAREX ();
        }

        /// <summary>
        /// Reads the piece transactions for Id through ObjJobworkDL and inserts one dataGridView6
        /// row per item. Rows are added to what the grid already holds; nothing is cleared first.
        /// </summary>
        public void Fillgv_Pcs(long Id)
        {
            //dataGridView6
            try
            {
                // The empty list created here is replaced at once by the data-layer result.
                List<ABM6_Invoice.Defination.JobworkTransaction> ItemsList = new List<ABM6_Invoice.Defination.JobworkTransaction>();
                ItemsList = ObjJobworkDL.Read_Transaction_For_JobOut_Pcs_BELSAREX(Id);
                // The flag stays false while rows are inserted and is set true just before
                // Grig_Calculat runs; keep this pair around any bulk insert into dataGridView6.
                blnGridChanged6 = false;
                for (int i = 0; i < ItemsList.Count; i++)
                {
                    // Inserting at Count - 1 puts each new row just above the bottom row, which
                    // stays last. With 1 row the first item goes to index 0 and the next to index
                    // 1, so items keep their list order.
                    int n = dataGridView6.Rows.Count - 1;
                    dataGridView6.Rows.Insert(n, 1);

                    // Only the serial number, item id, item name, metres and remark come from the
                    // transaction. The other columns get fixed values, for example "I" in column
                    // 10 and "1" in column 18.
                    dataGridView6[0, n].Value = ItemsList[i].SrNo__IT_SrNo.ToString();
                    dataGridView6[1, n].Value = "0";
                    dataGridView6[4, n].Value = "";
                    dataGridView6[5, n].Value = "";
                    dataGridView6[6, n].Value = ItemsList[i].ItemId__IT_ItemId.ToString();
                    dataGridView6[7, n].Value = ItemsList[i].ItemName.ToString();
                    dataGridView6[8, n].Value = "";
                    dataGridView6[9, n].Value = "";
                    dataGridView6[10, n].Value = "I";
                    dataGridView6[11, n].Value = "";
                    dataGridView6[12, n].Value = "";
                    dataGridView6[13, n].Value = "";
                    dataGridView6[16, n].Value = "0";
                    dataGridView6[17, n].Value = "0";
                    dataGridView6[18, n].Value = "1";
                    dataGridView6[19, n].Value = "0";
                    dataGridView6[16, n].Value = "0";
                    dataGridView6[18, n].Value = "1";
                    dataGridView6[20, n].Value = ItemsList[i].Mtrs__IT_Mtrs;
                    dataGridView6[22, n].Value = ItemsList[i].Remark1__IT_Remark1;
                }
                blnGridChanged6 = true;
                // The totals are recalculated once, after every row is in place, rather than once
                // per inserted row.
                Grig_Calculat(ref dataGridView6);
            }
            catch (Exception ex)
            {
                // The message holds the form name, the method name, the exception text and its
                // source; it is shown to the user and written to the exception log. If the failure
                // comes mid-loop, rows already inserted stay in the grid and blnGridChanged6 stays
                // false.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstGrpItem_SelIndexChanged()
        {
            // The piece count and remark boxes are editable only while the selected id equals
            // Program.oGlobal.DefaultNewItem; any other selection disables both.
            if (alstGrpItem.SelId == Program.oGlobal.DefaultNewItem)
            {
                this.txttPc.Enabled = true;
                this.txtTremarks.Enabled = true;
            }
            else
            {
                this.txttPc.Enabled = false;
                this.txtTremarks.Enabled = false;
            }
        }

        private void txttPc_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txttPc, e);
        }

        private void alstGrpItem1_SelIndexChanged()
        {
            // Same rule as alstGrpItem, applied to the set ending in 1; sets 2, 4, 5 and 6 below
            // repeat it with their own controls.
            if (alstGrpItem1.SelId == Program.oGlobal.DefaultNewItem)
            {
                this.txttPc1.Enabled = true;
                this.txtTremarks1.Enabled = true;
            }
            else
            {
                this.txttPc1.Enabled = false;
                this.txtTremarks1.Enabled = false;
            }
        }

        private void txttPc1_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txttPc1, e);
        }

        private void alstGrpItem2_SelIndexChanged()
        {
            if (alstGrpItem2.SelId == Program.oGlobal.DefaultNewItem)
            {
                this.txttPc2.Enabled = true;
                this.txtTremarks2.Enabled = true;
            }
            else
            {
                this.txttPc2.Enabled = false;
                this.txtTremarks2.Enabled = false;
            }
        }

        private void txttPc2_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txttPc2, e);
        }

        private void alstGrpItem4_SelIndexChanged()
        {
            if (alstGrpItem4.SelId == Program.oGlobal.DefaultNewItem)
            {
                this.txttPc4.Enabled = true;
                this.txtTremarks4.Enabled = true;
            }
            else
            {
                this.txttPc4.Enabled = false;
                this.txtTremarks4.Enabled = false;
            }
        }

        private void txttPc4_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txttPc4, e);
        }

        private void alstGrpItem5_SelIndexChanged()
        {
            if (alstGrpItem5.SelId == Program.oGlobal.DefaultNewItem)
            {
                this.txttPc5.Enabled = true;
                this.txtTremarks5.Enabled = true;
            }
            else
            {
                this.txttPc5.Enabled = false;
                this.txtTremarks5.Enabled = false;
            }
        }

        private void txttPc5_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txttPc5, e);
        }

        private void alstGrpItem6_SelIndexChanged()
        {
            if (alstGrpItem6.SelId == Program.oGlobal.DefaultNewItem)
            {
                this.txttPc6.Enabled = true;
                this.txtTremarks6.Enabled = true;
            }
            else
            {
                this.txttPc6.Enabled = false;
                this.txtTremarks6.Enabled = false;
            }
        }

        /// <summary>
        /// Like the other piece boxes, txttPc6 uses the shared key validation.
        /// </summary>
        private void txttPc6_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txttPc6, e);
        }
    }
}
