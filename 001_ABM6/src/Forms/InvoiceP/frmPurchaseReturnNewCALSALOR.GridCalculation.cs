/*
 * Recalculates a return grid row by row, writes column totals into its last row, and copies the
 * grid rows marked "I" into a new list of InvoiceTransaction objects. Grig_Calculat works on the
 * grid passed by reference. It numbers the rows and derives metres or per-unit figures from
 * columns 17 to 19. It also caps column 20 at column 15 and fills the balance in column 21 and a
 * product in column 24. Set_Existing_Value reads dataGridView1 with the same column layout and
 * takes column 20 as it stands, including any value capped by Grig_Calculat.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using Microsoft.Office.Interop.Excel;
using ABM6_Utilites;
using IxveRix.Defination;
using System.Windows.Forms.DataVisualization.Charting;

namespace ABM_6.Forms.InvoiceP {
    public partial class frmPurchaseReturnNewCALSALOR : Form {
        /// <summary>
        /// The last row (index Rows.Count - 1) is left out of the loop and receives the totals, so
        /// the grid needs at least one row for the total writes to have a target.
        /// </summary>
        public void Grig_Calculat(ref DataGridView dg) {
            int rcount = dg.Rows.Count - 1;
            double TotalShortAlo = 0;
            double TotalBudal = 0;
            double TotalBuda = 0;
            double TotalPcs = 0;
            double totmtrs = 0;
            double totmtrs1 = 0;
            double totmtrs2 = 0;
            double totmtrs3 = 0;
            for (int j = 0; j < rcount; j++) {
                // Column 0 is rewritten with a 1-based serial on every pass, so inserted or
                // deleted rows are renumbered.
                dg[0, j].Value = j + 1;
                double budal = 0;
                double buda = 0;
                double mtrs = 0;
                double mtrs1 = 0;
                double mtrs2 = 0;
                double mtrs3 = 0;
                double mtrs5 = 0;
                double mtrs6 = 0;

                //Extra5  Budal
                if (dg[17, j].Value != null && dg[17, j].Value.ToString() != "") {
                    budal = Convert.ToDouble(dg[17, j].Value.ToString());
                } else {
                    dg[17, j].Value = "0";
                }
                //Extra6  Short
                if (dg[18, j].Value != null && dg[18, j].Value.ToString() != "") {
                    buda = Convert.ToDouble(dg[18, j].Value.ToString());

                } else {
                    dg[18, j].Value = "0";
                }
                if (dg[19, j].Value != null && dg[19, j].Value.ToString() != "") {
                    mtrs = Convert.ToDouble(dg[19, j].Value.ToString());
                } else {
                    dg[19, j].Value = "0";
                }
                // Metres take priority. With column 19 at 100 and column 17 at 4, column 18
                // becomes 25. If either value is zero, column 19 is rebuilt as column 18 times
                // column 17, e.g. 2.5 × 4 = 10, or 0 when column 17 is 0.
                if (mtrs > 0 && budal > 0) {
                    buda = mtrs / budal;
                } else {
                    mtrs = buda * budal;
                }
                // Column 15 is parsed with no blank check, so every data row must already hold a
                // number there or Convert throws.
                mtrs1 = Convert.ToDouble(dg[15, j].Value.ToString()); // Total Mtr


                // Only column 18 is rounded to two places; column 19 keeps the unrounded product.
                buda = Math.Round(buda, 2);
                dg[18, j].Value = buda;
                dg[19, j].Value = mtrs;

                // Column 20 is read only when it holds a value; a blank cell leaves mtrs3 at 0.
                if (dg[20, j].Value != null && dg[20, j].Value.ToString() != "") {
                    mtrs3 = Convert.ToDouble(dg[20, j].Value.ToString());
                }

                // When returned quantity exceeds the available quantity, a message is shown and
                // the cell and the mtrs3 value used just below are clamped to the available quantity.
                if (mtrs3 > mtrs1) {
                    // The modal message appears once for each offending row and stops the
                    // calculation until it is dismissed.
                    MessageBox.Show("You can not Issued qty Greater Than Available Qty.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    dg[20, j].Value = mtrs1;
                    mtrs3 = mtrs1;
                }

                totmtrs += mtrs;

                // With 40 in column 20 and 25 in column 19, the balance is 15.
                mtrs2 = mtrs3 - mtrs;
                mtrs2 = Math.Round(mtrs2, 2);

                dg[21, j].Value = mtrs2.ToString(); //Balance Mtrs

                if (dg[23, j].Value != null && dg[23, j].Value.ToString() != "") {
                    mtrs5 = Convert.ToDouble(dg[23, j].Value.ToString());
                }
                // mtrs is reused here: once the balance is computed, a non-blank column 20
                // replaces it, and that value times column 23 goes to column 24.
                if (dg[20, j].Value != null && dg[20, j].Value.ToString() != "") {
                    mtrs = Convert.ToDouble(dg[20, j].Value.ToString());
                }
                mtrs6 = mtrs * mtrs5;
                dg[24, j].Value = mtrs6;

                // TotalBudal totals column 15 and TotalBuda totals column 17, while TotalShortAlo
                // sums the rounded column 18 values.
                TotalBudal += mtrs1;
                TotalBuda += budal;
                TotalShortAlo += buda;
                TotalPcs += mtrs;
                totmtrs1 += mtrs2;
                totmtrs2 += mtrs6;
                totmtrs3 += mtrs5;
            }

            dg[15, rcount].Value = TotalBudal;
            dg[17, rcount].Value = TotalBuda;
            dg[18, rcount].Value = TotalShortAlo;
            dg[19, rcount].Value = totmtrs;
            // Column 19 receives the metres total and column 20 the returned-quantity total.
            dg[20, rcount].Value = TotalPcs;
            dg[21, rcount].Value = totmtrs1;
            dg[23, rcount].Value = totmtrs3;
            dg[24, rcount].Value = totmtrs2;
        }


        /// <summary>
        /// Each call replaces TemplstPendingInvoiceTran with a new list, so earlier entries are
        /// dropped. The last grid row is skipped, as in Grig_Calculat.
        /// </summary>
        public void Set_Existing_Value() {
            TemplstPendingInvoiceTran = new List<InvoiceTransaction>();
            for (int I = 0; I < dataGridView1.Rows.Count - 1; I++) {
                // Column 10 is read without a null check, so every data row must hold a value
                // there.
                if ((dataGridView1[10, I].Value.ToString() == "I")) {
                    InvoiceTransaction o = new InvoiceTransaction();
                    o.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[16, I].Value.ToString());
                    // Id and RefId are both taken from column 1.
                    o.Id__IT_Id = Convert.ToInt64(dataGridView1[1, I].Value.ToString());
                    if (dataGridView1[5, I].Value != null && dataGridView1[5, I].Value.ToString() != "") {
                        o.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[5, I].Value.ToString());
                    }

                    o.Desc1__IT_Desc1 = dataGridView1[12, I].Value.ToString();
                    o.Extra3__IT_Extra3 = dataGridView1[4, I].Value.ToString();
                    if (dataGridView1[13, I].Value != null) {
                        o.Desc4__IT_Desc4 = dataGridView1[13, I].Value.ToString();
                    }

                    o.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[6, I].Value.ToString());
                    o.ItemName = dataGridView1[9, I].Value.ToString();
                    o.RefId__IT_refId = Convert.ToInt64(dataGridView1[1, I].Value.ToString());
                    o.RefType__IT_RefType = (dataGridView1[11, I].Value.ToString());

                    // Mtrs is assigned only when column 20 is non-blank; MfgDate and Desc4 are
                    // likewise guarded, while the other columns must hold parsable values.
                    if (dataGridView1[20, I].Value != null && dataGridView1[20, I].Value.ToString() != "") {
                        o.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[20, I].Value.ToString());
                    }
                    
                    TemplstPendingInvoiceTran.Add(o);
                }


            }
        }

        protected override void Dispose(bool disposing) {
            // Owned components are released only when disposing is true, before the base form
            // disposes itself.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
