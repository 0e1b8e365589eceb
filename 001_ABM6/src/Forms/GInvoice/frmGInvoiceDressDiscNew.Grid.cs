/*
 * Drives part of an invoice-entry form: printing a delivery challan or packing slip through a
 * report viewer, closing the form, loading a grid item row into the edit controls, writing order
 * charges and totals into fixed footer rows, and working out GST for an item row. The grid is the
 * shared data: column 10 marks item rows with "I", and the last 33 rows hold charges, taxes and
 * totals. The blnGridChanged flag decides whether a cell change reruns
 * AmiGridView.InvoiceGridCalculate_GST over the whole grid; Calculate clears it while it writes
 * cells. Flag "E", set when a row is loaded for editing, blocks row deletion.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

using System.Reflection;
using ABM6_Challan.Defination;
using ABM6_Reference.Defination;
using System.Data.SqlClient;
using ABM6_Invoice.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscNew : Form
    {
        /// <summary>
        /// Opens the report viewer with one of three report files and a heading chosen from Flag,
        /// and passes StrRefIds through as the strIds1 report parameter. "Challan" and "Transport"
        /// get the delivery challan heading, and "Challan-Double" gets the double report file. Any
        /// other value gets the packing slip heading with the default report file.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds,string Flag)
        {
            string withadd = "N";
            // The checkbox becomes the "Y"/"N" text passed as the HeaderVisible report parameter.
            if (ChkWithAddress.Checked == true)
            {
                withadd = "Y";
            }
            else
            {
                withadd = "N";
            }
            string heading = "D E L I V E R Y  C H A L L A N";
            ABM_6.Reports.Master.rptViewer objfrmrptViewer = new ABM_6.Reports.Master.rptViewer();
            objfrmrptViewer.ReportName = "rptDeliveryChallanReport.Rpt";
            if (Flag == "Challan" || Flag=="Transport")
            {
                heading = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                objfrmrptViewer.ReportName = "DeliveryChallanReportDouble.Rpt";
                heading = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                heading = "P A C K I N G   S L I P";
            }
            objfrmrptViewer.ReportPath = Program.oGlobal.RptPath;
            // This check runs after the heading choice, so "Transport" keeps the delivery challan
            // heading but uses the transport copy report file instead of the default one.
            if (Flag == "Transport")
            {
                objfrmrptViewer.ReportName = "rptTransportCopy.Rpt";
            }
            // With preview unchecked, DirectPrint is "T"; otherwise it is not set here and keeps
            // whatever value the viewer starts with.
            if(chkPrintPreview.Checked==false)
            {
                objfrmrptViewer.DirectPrint = "T";
            }
            
            
            //list of parameters               
            string StrValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> objItems1 = new List<AmisysItem>();
            objItems1.Add(new AmisysItem("HeaderVisible", 0, withadd, 0));
            objItems1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            objItems1.Add(new AmisysItem("DMFactor", 0, StrValue, 0));
            objItems1.Add(new AmisysItem("Header", 0, heading, 0));
            objItems1.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            objfrmrptViewer.ParameterList = objItems1;
            objfrmrptViewer.Show();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation prompt is shown only when the INI value CloseWindowProbing is
                // exactly "T", which is also the default when the key is absent. Any other value
                // closes the form at once.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common","CloseWindowProbing","T")=="T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }                
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the invoice, bale and challan number boxes in step with the typed invoice number.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                
                int intInvNo = 0;
                // Empty text becomes 0 and is still sent to GetInvoiceNumber. Text that is not a
                // whole number makes Convert.ToInt32 throw, and the catch block shows and logs the
                // error, leaving the other boxes as they were.
                if (txtInvNo.Text.Length > 0)
                {
                    intInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvNo);
                string StrBaleNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceNew", "BaleNo", "T");
                // The bale number copies the formatted invoice number, while the challan number
                // gets the parsed integer. For example, typing "007" puts "7" in the challan box.
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = intInvNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the current grid row into the edit controls and the item and group pickers. It
        /// acts only when column 10 is "I", so footer and charge rows are ignored.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dgRow = new DataGridViewRow();
                dgRow = dataGridView1.CurrentRow;

                if (dataGridView1[10, dgRow.Index].Value != null)
                {
                    if (dataGridView1[10, dgRow.Index].Value.ToString() != "")
                    {
                        if (dataGridView1[10, dgRow.Index].Value.ToString() == "I")
                        {
                            // IntRow records which row is being edited, and GrpId records the
                            // group id parsed from column 2.
                            IntRow = dgRow.Index;
                            // Columns 2 to 34 used in this block are read without a null check. A
                            // null cell there throws, and the catch block reports it before Flag
                            // is set to "E".
                            GrpId = int.Parse(dataGridView1[2, dgRow.Index].Value.ToString());
                            string strGroup;
                            strGroup = dataGridView1[3, dgRow.Index].Value.ToString();//group
                            cmbGroup.Text = strGroup.ToString();
                            alstItem.SelGroup = strGroup.ToString();
                            alstItem.SelGroupId = GrpId;
                            int IntItemId = int.Parse(dataGridView1[4, dgRow.Index].Value.ToString());
                            string strItemName = dataGridView1[5, dgRow.Index].Value.ToString();
                            alstItem.SelText = strItemName.ToString();
                            alstItem.SelId = IntItemId;
                            txtDesign.Text = dataGridView1[7, dgRow.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, dgRow.Index].Value.ToString();
                            txtTrnasBaleNo.Text = dataGridView1[23, dgRow.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dgRow.Index].Value.ToString();//l cloth Pcs
                            txtMtrs.Text = dataGridView1[29, dgRow.Index].Value.ToString();//l cloth Mtrs
                            // Column 31 holds the unit. Only "P" selects PCS; any other value,
                            // including empty, selects MTRS.
                            if (dataGridView1[31, dgRow.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            txtRate.Text = dataGridView1[34, dgRow.Index].Value.ToString();//l cloth Rate
                            // For the HSN, discount and GST columns, an empty or null cell leaves
                            // the matching control unchanged. The control can therefore still show
                            // a value from a row loaded earlier.
                            if (dataGridView1[12, dgRow.Index].Value != null)
                            {
                                if (dataGridView1[12, dgRow.Index].Value.ToString() != "")
                                {
                                    alstHSNCode.SelId = long.Parse(dataGridView1[12, dgRow.Index].Value.ToString());//l cloth hsn id
                                }
                            }
                            if (dataGridView1[11, dgRow.Index].Value != null)
                            {
                                if (dataGridView1[11, dgRow.Index].Value.ToString() != "")
                                {
                                    alstHSNCode.SelText = dataGridView1[11, dgRow.Index].Value.ToString();//l cloth hsn text
                                }
                            }
                            if (dataGridView1[40, dgRow.Index].Value != null)
                            {
                                if (dataGridView1[40, dgRow.Index].Value.ToString() != "")
                                {
                                    txtDiscper.Text = dataGridView1[40, dgRow.Index].Value.ToString();
                                }
                            }
                            if (dataGridView1[43, dgRow.Index].Value != null)
                            {
                                if (dataGridView1[43, dgRow.Index].Value.ToString() != "")
                                {
                                    txtDiscper1.Text = dataGridView1[43, dgRow.Index].Value.ToString();
                                }
                            }
                            if (dataGridView1[46, dgRow.Index].Value != null)//cgst per
                            {
                                if (dataGridView1[46, dgRow.Index].Value.ToString() != "")
                                {

                                    txtcgstper.Text = dataGridView1[46, dgRow.Index].Value.ToString();
                                }
                            }
                            if (dataGridView1[48, dgRow.Index].Value != null)//sgst
                            {
                                if (dataGridView1[48, dgRow.Index].Value.ToString() != "")
                                {
                                    txtsgstper.Text = dataGridView1[48, dgRow.Index].Value.ToString();
                                }
                            }
                            if (dataGridView1[50, dgRow.Index].Value != null)//igst
                            {
                                if (dataGridView1[50, dgRow.Index].Value.ToString() != "")
                                {
                                    txtIgstPer.Text = dataGridView1[50, dgRow.Index].Value.ToString();

                                }
                            }
                            // Edit mode: while Flag is "E", dataGridView1_UserDeletingRow refuses
                            // to delete any row.
                            Flag = "E";
                        }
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
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The caption changes to "&Edit" (the & makes E the keyboard mnemonic) before the
                // row is checked. It changes even when the clicked row is not an item row and no
                // controls are filled.
                btnAdd.Text = "&Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes the order header values into the last 33 grid rows, counting back from
        /// Rows.Count. Column 3 takes each description and column 35 takes each amount, and
        /// ReversSetChargesPerc is given the row and the percentage. From the top, the block runs:
        /// a total, charges 1 to 5, a total, taxes 1 to 5, a total, charges 6 to 10, a total, taxes
        /// 6 to 10, a total, charges 11 to 15, a total, round-off, and bill amount.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // With 40 rows, this first total goes to index 7 (40 − 33) and the bill amount to
            // index 39. With fewer than 33 rows the index is negative and the grid throws. Nothing
            // here catches that, so the exception reaches the caller.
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

            // Subtotal rows (offsets 27, 21, 15, 9 and 3) get only an amount in column 35, with no
            // description or percentage.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            // The tax rows draw on the order's tax description, percentage and amount fields in
            // the same pattern as the charge rows.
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
            // The last two rows hold the round-off and the final bill amount, so any row added to
            // the layout shifts every offset above.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }

        /// <summary>
        /// Works out one item row from a tax-inclusive amount in column 13. The rate is that amount
        /// divided by 1 plus the summed CGST, SGST and IGST fractions. Each tax is then charged on
        /// quantity × rate. Example: amount 112, CGST 6, SGST 6, IGST 0, quantity 2 gives divisor
        /// 1.12 and rate 100. The taxable amount is 200, with CGST 12 and SGST 12, total tax 24,
        /// and 224 after tax.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null)//itemid
                {
                    if (dataGridView1[10, rowindex].Value.ToString() == "I")
                    {
                        // Cleared while this method writes cells, so
                        // dataGridView1_CellValueChanged, which checks the flag, skips the
                        // grid-wide recalculation for each write. It is set back at the end and in
                        // the catch block.
                        blnGridChanged = false;
                        double dblQty = 0, dblAmt = 0, dblPer = 0, dblTaxAmt = 0, dblCgstPer = 0, dblSgsPer = 0, dblIgstPer = 0;
                        double dblTaxAmt1 = 0, dblIgstTaxAmt = 0, dblAmtAfterTax = 0; ;

                        // When column 28 is null or empty, dblQty stays 0, so the amount and every
                        // tax on this row come out 0.
                        if (dataGridView1[28, rowindex].Value != null)
                        {
                            if (dataGridView1[28, rowindex].Value.ToString() != "")
                            {
                                dblQty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());//l cloth pcs
                                // A zero quantity is replaced by "1" in the cell, and dblQty
                                // follows it in this pass.
                                if (dblQty == 0)
                                {
                                    dataGridView1[28, rowindex].Value = "1";
                                    dblQty = 1;
                                }
                            }
                        }
                        double dblQty1 = 0, dblTotTaxPer = 0, dblTotal = 0, dblTaxPer = 0, dblCgstPer1 = 0, dblSgsPer1 = 0, dblIgstPer1 = 0, dblTaxPerSum = 0;
                        // A null or empty column 13 leaves the inclusive amount at 0, which gives
                        // a rate of 0.
                        if (dataGridView1[13, rowindex].Value != null)
                        {
                            if (dataGridView1[13, rowindex].Value.ToString() != "")
                            {
                                dblQty1 = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());//l cloth Amt
                            }
                        }

                        if (dataGridView1[46, rowindex].Value != null)//cgst per
                        {
                            if (dataGridView1[46, rowindex].Value.ToString() != "")
                            {
                                dblCgstPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                            }
                        }
                        if (dataGridView1[48, rowindex].Value != null)//sgst per
                        {
                            if (dataGridView1[48, rowindex].Value.ToString() != "")
                            {
                                dblSgsPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                            }
                        }
                        if (dataGridView1[50, rowindex].Value != null)//igst per
                        {
                            if (dataGridView1[50, rowindex].Value.ToString() != "")
                            {
                                dblIgstPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                            }
                        }
                        // Percentages are turned into fractions and added to 1. Blank tax columns
                        // count as 0, so with no taxes the rate equals the column 13 value.
                        dblCgstPer1 = dblCgstPer / 100;
                        dblSgsPer1 = dblSgsPer / 100;
                        dblIgstPer1 = dblIgstPer / 100;
                        dblTaxPerSum = dblCgstPer1 + dblSgsPer1 + dblIgstPer1 + 1;
                        dblTotal = dblQty1 / dblTaxPerSum;
                        // Rounding is to 2 places with halves away from zero: 0.125 becomes 0.13.
                        // The rate shown is rounded, but the amount below multiplies the unrounded
                        // dblTotal.
                        dataGridView1[34, rowindex].Value = Math.Round(dblTotal, 2, MidpointRounding.AwayFromZero).ToString();//rate
                        //Amt Calculation
                        dblAmt = Math.Round(dblQty * dblTotal, 2, MidpointRounding.AwayFromZero);
                        if (dataGridView1[46, rowindex].Value != null)//cgst per
                        {
                            if (dataGridView1[46, rowindex].Value.ToString() != "")
                            {
                                dblPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                            }
                        }
                        // CGST amount = taxable amount × CGST percent / 100, rounded to 2 places,
                        // into column 47. SGST and IGST follow the same pattern into columns 49
                        // and 51.
                        dblTaxAmt = dblAmt * dblPer / 100;
                        dblTaxAmt = Math.Round(dblTaxAmt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[47, rowindex].Value = dblTaxAmt.ToString();
                        if (dataGridView1[48, rowindex].Value != null)//sgst
                        {
                            if (dataGridView1[48, rowindex].Value.ToString() != "")
                            {
                                dblSgsPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                            }
                        }
                        dblTaxAmt1 = dblAmt * dblSgsPer / 100;
                        dblTaxAmt1 = Math.Round(dblTaxAmt1, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[49, rowindex].Value = dblTaxAmt1.ToString();
                        if (dataGridView1[50, rowindex].Value != null)//igst
                        {
                            if (dataGridView1[50, rowindex].Value.ToString() != "")
                            {
                                dblIgstPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                            }
                        }
                        dblIgstTaxAmt = dblAmt * dblIgstPer / 100;
                        dblIgstTaxAmt = Math.Round(dblIgstTaxAmt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[51, rowindex].Value = dblIgstTaxAmt.ToString();
                        // The total tax adds the three rounded tax amounts, so it can differ by a
                        // paisa-sized step from taxing the amount at the summed rate.
                        dblTotTaxPer = dblTaxAmt + dblTaxAmt1 + dblIgstTaxAmt;
                        dblTotTaxPer = Math.Round(dblTotTaxPer, 2, MidpointRounding.AwayFromZero);
                        dblAmtAfterTax = (dblAmt + dblTotTaxPer);
                        dblAmtAfterTax = Math.Round(dblAmtAfterTax, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[52, rowindex].Value = dblTotTaxPer.ToString();
                        // Column 55 takes the taxable amount plus the total tax, rounded again to
                        // 2 places.
                        dataGridView1[55, rowindex].Value = dblAmtAfterTax.ToString();
                        blnGridChanged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Restored here too, so a failed calculation does not leave later cell edits
                // without recalculation.
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// On any cell change while blnGridChanged is true, recalculates the whole grid through
        /// AmiGridView.InvoiceGridCalculate_GST. It then copies the last row's column 28 and column
        /// 55 into txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // AmiGridView.BaleNo is set from the bales box only when that box has text. An
                    // empty box leaves the earlier value in place, and non-numeric text throws
                    // into the catch block before any recalculation.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString()!="")
                    {
                        Weldano.AmiGridView.BaleNo=int.Parse(txtNoOfBales.Text.ToString());
                    }
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    int rowcount = dataGridView1.Rows.Count;
                    // The last row is read without a null check, so an empty cell there raises an
                    // exception that the catch block shows and logs.
                    txtP.Text = dataGridView1[28, rowcount - 1].Value.ToString();//lclothfoot
                    txtTotal.Text = dataGridView1[55, rowcount - 1].Value.ToString();//lclothfoot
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
        /// Allows the user to delete only item rows, and only when no row is being edited. All
        /// other cases cancel the delete and make the row visible again.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                // Flag is set to "E" by Fill_Controls_From_GridView. The message tells the user to
                // finish the edit with Add before deleting.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row is the one being deleted, e.Row.
                int ind = e.Row.Index;
                string strDeleted = "";
                // A null column 10 on the deleted row throws here, and the exception is shown and
                // logged without the delete being cancelled.
                if (dataGridView1[10, ind].Value.ToString() == "I")
                {
                    strDeleted = "T";
                }
                if (strDeleted == "T")
                {
                    // The log records the formatted value of the grid's current cell.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // This grid-wide recalculation runs whether the user confirmed or declined in
                // Delete_RowFrom_ItemGridView.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Asks for confirmation of a row delete raised by dataGridView1_UserDeletingRow. On Yes,
        /// e.Cancel stays false so the grid goes on with the delete, and the grid is recalculated
        /// first if blnGridChanged is set. On No, the delete is cancelled and the row is shown
        /// again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult dr = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
