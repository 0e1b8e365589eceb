/*
 * Prints the invoice rows checked in the form's grid through a report viewer, and sends the new
 * print button to one of several print methods. Print_DelivaryChallan and Print_HasteInvoice walk
 * the grid's checked rows and join the column 2 values into a comma-separated ID string. They read
 * a counter from the company INI file and pass both, along with header and footer settings, to a
 * rptViewer as named parameters. Get_Selected_Invoices counts checked rows, stopping once a second
 * one is found, and records the last ID and row index it saw. Closing the form clears the global
 * selected IDs and replaces the global list form with a new instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

using ClassLibrary1;

using MySql.Data;




using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using ABM_6.Reports.Master;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMDSList : Form
    {
        /// <summary>
        /// Column 0 holds the check state, column 2 the numeric ID, and column 5 a value where null
        /// or "reference" blocks printing. One checked, visible row with such a column 5 value
        /// stops the whole print with a warning, even when other checked rows are valid.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            // Bellow You will get total rows count of grid (Extra one row alos added in this count)
            int tmpRows = this.dataGridView1.Rows.Count - 1;
            int tmpCntr = 0;

            Int64[] lngAutoID = new Int64[tmpRows];
            List<Int64> lstParam = new List<Int64>();
            string strIDs = "";

            Int64[] lngIsSales = new Int64[tmpRows];

            for (int tmpI = 0; tmpI < tmpRows; tmpI++)
            {
                Int64 lngifSales = 0;

                if (Convert.ToBoolean(this.dataGridView1[0, tmpI].Value))
                {
                    // Hidden rows are skipped even when checked, so a row filtered out of view
                    // never reaches the report.
                    if (this.dataGridView1.Rows[tmpI].Visible)
                    {
                        if ((this.dataGridView1[5, tmpI].Value != null) && (this.dataGridView1[5, tmpI].Value.ToString() != "reference"))
                        {
                            // Int64.Parse throws if column 2 is empty or not numeric; this method
                            // has no catch of its own, so btnPrintNew_Click's handler reports the
                            // error.
                            lngifSales = Int64.Parse(this.dataGridView1[2, tmpI].Value.ToString());
                                                        
                            strIDs = strIDs + lngifSales.ToString() + ",";
                            // tmpCntr can never pass tmpRows, because each row adds at most one
                            // ID.
                            lngAutoID[tmpCntr] = lngifSales;                            
                            tmpCntr = tmpCntr + 1;

                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK,
                                           MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
          
            if (tmpCntr == 0)
            {
                 MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Drops the trailing comma, e.g. IDs 12 and 15 build "12,15," and become "12,15";
                // tmpCntr above zero means at least one ID and comma were appended, so the string
                // is not empty here.
                strIDs = strIDs.Substring(0, strIDs.Length - 1);

                string strMRP = "N";
                // The checkbox becomes the report's HeaderVisible parameter as "Y" or "N".
                if (ChkWithAddress.Checked)
                { strMRP = "Y"; }
                else
                { strMRP = "N"; }               

                lngIsSales[0] = 1;

                rptViewer _rptviwer = new rptViewer();
                _rptviwer.ReportName = "DeliveryChallanReport.Rpt";
                _rptviwer.ReportPath = Program.oGlobal.RptPath;

                // Only the no-preview case sets DirectPrint to "T"; with preview checked the
                // property is left unassigned.
                if (!chkPrintPreview.Checked)
                { _rptviwer.DirectPrint = "T"; }
                
                // MaxCounter1 is read from the ChallanList section of the company INI, falling
                // back to "20", and passed on as the DMFactor string.
                string strMax=INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> li2 = new List<AmisysItem>();
                li2.Add(new AmisysItem("HeaderVisible", 0, strMRP, 0));
                li2.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                li2.Add(new AmisysItem("DMFactor", 0, strMax, 0));
                // The Header parameter takes the print list text, so "Delivery Challan New" and
                // "Packing Slip New" share this report and differ only in that header.
                li2.Add(new AmisysItem("Header", 0, cmbPrintList.Text , 0));
                li2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                _rptviwer.ParameterList = li2;
                _rptviwer.Show();
            }

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // When OSFlag is "XP", btnPrint_Click does the printing; otherwise the print list
                // text picks the method, and any text not matched falls to Print_InvoiceListNew.
                if (Program.OSFlag == "XP")
                {
                    btnPrint_Click(sender, e);
                }
                else
                {
                    string strPrint = cmbPrintList.Text;

                    if (strPrint == "Invoice")
                    {
                        Print_Invoice1();
                    }
                    else if (strPrint == "Delivery Challan New" || strPrint == "Packing Slip New")
                    {
                        Print_DelivaryChallan();
                    }
                    else if (strPrint == "InvoiceDetail")
                    {
                        Print_InvoiceListdetailNew();
                    }
                    else
                    {
                        Print_InvoiceListNew();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any print path, including parse failures in the print methods,
                // are shown to the user and written to the exception log instead of being
                // rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceMDSList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resets the shared selection IDs to zero so later screens do not pick up this form's
            // choices.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Not detach because it creates problem at invoice editing
            Program.frmZInvoiceList = new frmInvoiceMDSList();

        }

        /// <summary>
        /// intSelRecs is reset to zero and then counts checked rows, but the loop stops at the
        /// second match, so callers can only tell none, one or more than one. intID and intRow hold
        /// the last checked row seen. For example, rows 1 and 4 checked with IDs 30 and 41 give
        /// intSelRecs 2, intID 41 and intRow 4. With nothing checked, intID keeps its incoming
        /// value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                const int selCol = 0;
                const int tmpCol = 2;
                int iter = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // Stopping at iter - 1 leaves out the grid's extra last row.
                for (int i = 0; i < iter - 1; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[selCol, i].Value))
                    {
                        intID = Int64.Parse(this.dataGridView1[tmpCol, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        { break; }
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

        /// <summary>
        /// Works like Print_DelivaryChallan, but takes every checked row whatever its visibility or
        /// column 5 value. It uses InvoiceHDReport.rpt, reads its counter from the SalesInvoiceList
        /// INI section, and adds a strIds2 parameter.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int tmpRows = this.dataGridView1.Rows.Count - 1;
            int tmpCntr = 0;

            Int64[] lngAutoID = new Int64[tmpRows];
            List<Int64> lstParam = new List<Int64>();
            string strIDs = "";

            string strIsSales = "";

            //*************** Bellow code select all selected record for print new we used.
            for (int tmpI = 0; tmpI < tmpRows; tmpI++)
            {
                Int64 lngifSales = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, tmpI].Value))
                {
                    // A non-numeric column 2 value throws here, and nothing in this method catches
                    // it.
                    lngifSales = Int64.Parse(this.dataGridView1[2, tmpI].Value.ToString());
                    lngAutoID[tmpCntr] = lngifSales;
                    strIDs = strIDs + lngifSales.ToString() + ",";
                    tmpCntr = tmpCntr + 1;
                }
            }

            if (tmpCntr == 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                                          MessageBoxIcon.Warning);
            }
            else
            {
                //*************** Bellow code separate ids with comma.
                strIDs = strIDs.Substring(0, strIDs.Length - 1);


                int tmpArr = 1;
                Int64[] lngCompanyParameters = new Int64[tmpArr];

                lngCompanyParameters[0] = 1;

                strIsSales = "1";
                string strMRP = "N";

                if (ChkWithAddress.Checked)
                { strMRP = "Y"; }
                else
                { strMRP = "N"; }
                    

                rptViewer _rptviwer = new rptViewer();
                _rptviwer.ReportName = "InvoiceHDReport.rpt";
                _rptviwer.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                { _rptviwer.DirectPrint = "T"; }

                // Falls back to "20" when the SalesInvoiceList section has no MaxCounter1 entry.
                string strMax = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> li2 = new List<AmisysItem>();
                li2.Add(new AmisysItem("HeaderVisible", 0, strMRP, 0));
                li2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                li2.Add(new AmisysItem("DMFactor", 0, strMax, 0));
                li2.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                // strIds2 is always "1" in this method.
                li2.Add(new AmisysItem("strIds2", 0, strIsSales, 0));
                
                _rptviwer.ParameterList = li2;
                
                _rptviwer.Show();
            }
        }

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // Runs on every click, whether the box ends up checked or unchecked.
            Fill_InviceGridView();
        }
    }
}
