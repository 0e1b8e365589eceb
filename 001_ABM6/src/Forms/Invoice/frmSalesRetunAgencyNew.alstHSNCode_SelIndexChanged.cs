/*
 * When an HSN code is picked, this decides between IGST and CGST plus SGST by comparing the
 * customer and supplier GST state codes. It then loads that code's rate slabs through
 * Program.ObjItemDL and writes the matching percentages into fixed cells of column 34. Those cells
 * are counted back from the grid's last row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ObbeNix;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyNew : Form
    {
        /// <summary>
        /// Fills the GST percentage cells in column 34 for the picked HSN code, using the slab
        /// whose rate range holds the rate in txtRate. Any exception, such as a bad rate or
        /// a grid with fewer than 12 rows, is reported to the user in a message box.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // A SelId of zero or less leaves the grid unchanged.
                if (alstHSNCode.SelId > 0)
                {
                    bool IsIGST = false;

                    // The state codes are compared as exact strings, so differing codes select
                    // IGST only and equal codes select the CGST and SGST pair.
                    if (txtCustGStateCode.Text.ToString() != txtSuppGStateCode.Text.ToString())
                    {
                        IsIGST = true;
                    }

                    System.Data.DataTable DtTransaction = new System.Data.DataTable();

                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref DtTransaction, alstHSNCode.SelId);

                    // All three cells are cleared first so that values from an earlier pick do not
                    // stay when no slab fits. In a 20-row grid, IGST goes to row 10, SGST to row 9
                    // and CGST to row 8.
                    dataGridView1[34, dataGridView1.Rows.Count - 10].Value = "";     // IGST
                    dataGridView1[34, dataGridView1.Rows.Count - 11].Value = "";      //SGST
                    dataGridView1[34, dataGridView1.Rows.Count - 12].Value = "";      //CGST

                    for (int i = 0; i < DtTransaction.Rows.Count; i++)
                    {
                        double StartRate = 0.0;
                        double EndRate = 0.0;

                        double DN_Rate = 0;
                        // An empty txtRate counts as a rate of 0.
                        if (txtRate.Text != "")
                        {
                            DN_Rate = System.Convert.ToDouble(txtRate.Text.ToString());
                        }
                        StartRate = double.Parse(DtTransaction.Rows[i]["HT_StartRate"].ToString());
                        EndRate = double.Parse(DtTransaction.Rows[i]["HT_EndRate"].ToString());
                        // Both bounds are inclusive, so a rate of 1000 fits a 0–1000 slab, and the
                        // first fitting slab ends the scan.
                        if (StartRate <= DN_Rate && EndRate >= DN_Rate)
                        {
                            if (!IsIGST)
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 12].Value = DtTransaction.Rows[i]["HT_CGST"].ToString();      //CGST
                                dataGridView1[34, dataGridView1.Rows.Count - 11].Value = DtTransaction.Rows[i]["HT_SGST"].ToString();     // SGST
                            }
                            else
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 10].Value = DtTransaction.Rows[i]["HT_IGST"].ToString();     // IGST
                            }
                            break;
                        }
                        else
                        {
                            // A slab with an EndRate of 0 and no range match is written without
                            // stopping the scan, so a later fitting slab can still overwrite its
                            // values.
                            if (EndRate == 0)
                            {
                                if (!IsIGST)
                                {
                                    dataGridView1[34, dataGridView1.Rows.Count - 12].Value = DtTransaction.Rows[i]["HT_CGST"].ToString();     // CGST
                                    dataGridView1[34, dataGridView1.Rows.Count - 11].Value = DtTransaction.Rows[i]["HT_SGST"].ToString();   // SGST
                                }
                                else
                                {
                                    dataGridView1[34, dataGridView1.Rows.Count - 10].Value = DtTransaction.Rows[i]["HT_IGST"].ToString();   // IGST
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only shown to the user, and any cells already cleared or
                // written stay as they are.
                MessageBox.Show("GST could not be filled for the selected HSN code: " + ex.Message, "HSN Code", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
