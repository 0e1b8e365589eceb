/*
 * These members of the invoice list form turn ticked grid rows into report runs and let the user
 * clear or unclear one bill by hand. Each print method walks every grid row but the final one,
 * joins the IM_Id of ticked rows into a comma-separated string, then fills an rptViewer with a
 * report name, path, direct-print flag and a list of named AmisysItem parameters built from
 * checkboxes, the print combo and the company INI file. The clear button flips a bill's IM_RMClear
 * state through Program.ObjInvoiceDL. Update_FillGV then reloads just that invoice by GvId, swaps
 * it into the shared table dt, re-sorts and rebinds the grid. The form fields dt, GvId, intRow,
 * LogMessage and FilterFlag are shared between these handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ABM_6.Reports.Master;
using ObbeNix;
 using System.Reflection; 


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceEVRARAList : Form
    {
        /// <summary>
        /// Prints the ticked invoices as a challan, double challan, transport copy or packing slip,
        /// chosen by the text of cmbPrintList; for example, ticked rows with IM_Id 12 and 40 send
        /// "12,40" as strIds1.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {

            int NoOfRow;
            // The loop bound stops one short of Rows.Count, so the grid's last row is never read.
            NoOfRow = (dataGridView1.Rows.Count - 1);
            int i, Selected = 0;
            List<long> ListofID = new List<long>();
            string strID1 = "";

            for (i = 0; i < NoOfRow; i++)
            {
                long lngid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    
                    // Ticked rows that are hidden are skipped without any message.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A ticked visible row whose column 5 is null or reads "reference" cancels
                        // the whole print, even when other ticked rows are valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            // long.Parse throws on a non-numeric IM_Id, and this method has no
                            // catch.
                            lngid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strID1 = strID1 + lngid + ",";

                            Selected = Selected + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (Selected == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Selected > 0 guarantees that at least one "id," was appended, so dropping the
                // last character only removes the trailing comma: "12,40," becomes "12,40".
                strID1 = strID1.Substring(0, strID1.Length - 1);
            }


            string HeaderFlag = "N";
            if (ChkWithAddress.Checked)
                HeaderFlag = "Y";
            else
                HeaderFlag = "N";

            // These report switches are passed as the strings "T" or "F", not as booleans.
            string chkcustomer = "F";
            string chkself = "F";
            string strInsurance = "F";
            string Rate = "T";

            if (chkcustAdd.Checked)
                chkcustomer = "T";
            if (chkInsurance.Checked)
                strInsurance = "T";
            if (chkSelf.Checked)
                chkself = "T";
            // Rate stays "T" only while chkWithOutrate is ticked; otherwise WithRate goes out as
            // "F".
            if (!(chkWithOutrate.Checked))
                Rate = "F";
            string strHeader = "D E L I V E R Y  C H A L L A N";
            rptViewer objrptViewer = new rptViewer();
            // This is the default report name; the double and transport choices overwrite it
            // below.
            objrptViewer.ReportName = "rptDeliveryChallanReport.Rpt";
      
            // Any combo text other than the three challan choices keeps the default report name
            // but switches the header to the packing slip text.
            if (cmbPrintList.Text == "Challan" || cmbPrintList.Text == "Transport")
            {
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                objrptViewer.ReportName = "DeliveryChallanReportDouble.Rpt";
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else{
                strHeader = "P A C K I N G   S L I P";
            }

            objrptViewer.ReportPath = Program.oGlobal.RptPath;
            // This check runs after the header branch, so Transport replaces the report name while
            // keeping the delivery challan header.
            if (cmbPrintList.Text == "Transport")
            {
                objrptViewer.ReportName = "rptTransportCopy.Rpt";
            }

            // DirectPrint is set to "T" only when preview is unticked; otherwise the viewer keeps
            // its own default.
            if (chkPrintPreview.Checked == false)
            {
                objrptViewer.DirectPrint = "T";
            }
         

            // Reads MaxCounter1 from the ChallanList section, falling back to "20", and passes it
            // as DMFactor.
            string strMax = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            // Parameters are handed to the viewer by name, each with zero in both numeric slots.
            List<AmisysItem> objParameters = new List<AmisysItem>();
            objParameters.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
            objParameters.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            objParameters.Add(new AmisysItem("DMFactor", 0, strMax, 0));
            objParameters.Add(new AmisysItem("Header", 0, strHeader, 0));
            objParameters.Add(new AmisysItem("strIds1", 0, strID1, 0));
            objParameters.Add(new AmisysItem("CustAdd", 0, chkcustomer, 0));
            objParameters.Add(new AmisysItem("Insurance", 0, strInsurance, 0));
            objParameters.Add(new AmisysItem("Self", 0, chkself, 0));
            objParameters.Add(new AmisysItem("WithRate", 0, Rate, 0));
            objrptViewer.ParameterList = objParameters;
            objrptViewer.Show();
        }

        /// <summary>
        /// Applies the same row-selection rules as the challan method above, but always uses
        /// rptInvoiceChallan.Rpt and sends only five parameters.
        /// </summary>
        public void Print_Challan()
        {

                int NoOfRow;
                NoOfRow = (dataGridView1.Rows.Count - 1);
                int i, Selected = 0;
                List<long> ListofID = new List<long>();
                string strID1 = "";

                for (i = 0; i < NoOfRow; i++)
                {
                    long lngid = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                            {
                                lngid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strID1 = strID1 + lngid + ",";
                                Selected = Selected + 1;
                            }
                            else
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                if (Selected == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    strID1 = strID1.Substring(0, strID1.Length - 1);
                }
                string HeaderFlag = "N";
                if (ChkWithAddress.Checked)
                    HeaderFlag = "Y";
                else
                    HeaderFlag = "N";

      
                rptViewer objrptViewer = new rptViewer();
                objrptViewer.ReportName = "rptInvoiceChallan.Rpt";
                objrptViewer.ReportPath = Program.oGlobal.RptPath; 
                if (chkPrintPreview.Checked == false)
                {
                    objrptViewer.DirectPrint = "T";
                }

                // Unlike the challan method above, this reads the MaxCounter key rather than
                // MaxCounter1, with the same "20" fallback.
                string strMax = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

                List<AmisysItem> objParameters = new List<AmisysItem>();
                objParameters.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                objParameters.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objParameters.Add(new AmisysItem("DMFactor", 0, strMax, 0));
                // The raw combo text itself is passed as the report header.
                objParameters.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                objParameters.Add(new AmisysItem("strIds1", 0, strID1, 0));
                objrptViewer.ParameterList = objParameters;
                objrptViewer.Show();

        }

        #region [Form Clocing Event]
        /// <summary>
        /// Resets the shared selection ids when the form closes and puts a new, unopened instance
        /// in Program.frmZInvoiceList for the next time the list is shown.
        /// </summary>
        private void frmInvoiceEVRARAList_FormClosed(object sender, FormClosedEventArgs e)
        {
            //CleaR Global Variable
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmInvoiceEVRARAList();
        }
        #endregion
        #region [ Manual Methods ]
        /// <summary>
        /// Counts ticked rows and stops as soon as a second one is found, so intSelRecs ends as 0,
        /// 1 or 2, letting the caller tell none, exactly one and several apart. intID and intRow
        /// hold the last ticked row seen; with rows 3 and 7 ticked it returns 2, row 7's IM_Id and
        /// intRow 7. Row visibility and the reference column are not checked here.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {

                int gCnt = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < gCnt - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure, the error is both shown and written to the exception log; the ref
                // values keep whatever was set before the exception.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region [Print Haste Invoice]
        /// <summary>
        /// Prints ticked invoices with rptInvoiceHDReport.rpt. Unlike the challan methods, hidden
        /// and reference rows are included with no checks.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int NoOfRow;
            NoOfRow = (dataGridView1.Rows.Count - 1);
            int i, Selected = 0;
            // The array is sized to the number of rows scanned, and Selected cannot exceed that
            // count, so the index stays in range.
            long[] ListofID = new long[NoOfRow];
            List<long> ListofID1 = new List<long>();
            string strID1 = "";
            string strChoice1 = "";
            for (i = 0; i < NoOfRow; i++)
            {
                long lngid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    lngid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    ListofID[Selected] = lngid;
                    strID1 = strID1 + lngid + ",";
                    Selected = Selected + 1;
                }
            }
            if (Selected <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                strID1 = strID1.Substring(0, strID1.Length - 1);
            }
            // strIds2 is always sent as "1", whatever the selection.
            int Cfactor = 1;
            Int64[] Factorlist = new Int64[Cfactor];
            Factorlist[0] = 1;
            strChoice1 = "1";
            string HeaderFlag = "N";
            if (ChkWithAddress.Checked)
                HeaderFlag = "Y";
            else
                HeaderFlag = "N";
            rptViewer objrptViewer = new rptViewer();
            
            objrptViewer.ReportName = "rptInvoiceHDReport.rpt";
            
            objrptViewer.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                objrptViewer.DirectPrint = "T";
            }


            // This report takes its DMFactor from the DBSalesInvoiceList section instead of
            // ChallanList.
            string strMax =  ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

            List<AmisysItem> objParameters = new List<AmisysItem>();
            objParameters.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
            objParameters.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            objParameters.Add(new AmisysItem("DMFactor", 0, strMax, 0));
            objParameters.Add(new AmisysItem("strIds1", 0, strID1, 0));
            objParameters.Add(new AmisysItem("strIds2", 0, strChoice1, 0));


            objrptViewer.ParameterList = objParameters;
            objrptViewer.Show();



        }
        #endregion

        #region  [chkWithPymtDays_Click]
        /// <summary>
        /// Reloads the whole grid each time the payment-days box is clicked.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        #endregion

        #region [Manual-Clear_Click] 

        /// <summary>
        /// Clears or unclears the bill in the current grid row, depending on its IM_RMClear value,
        /// after a Yes/No confirmation.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                    return;
                // The grid's last row carries no bill, so selecting it does nothing.
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                else
                {
                    // intRow and GvId are form fields, and Update_FillGV later reads GvId to find
                    // the row to refresh.
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                // Rows whose column 3 is painted LightYellow are refused; the colours are compared
                // through their string form.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                string IM_RMClear = "F";
                // A missing or empty IM_RMClear is treated as "F", and the same holds for Flag
                // just below.
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                    IM_RMClear = dataGridView1["IM_RMClear", intRow].Value.ToString();

                string strFlag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                    strFlag = dataGridView1["Flag", intRow].Value.ToString();

                // Flag "C" with IM_RMClear "F" means the bill is already clear without a manual
                // clear, so neither action is offered.
                if (strFlag == "C" && IM_RMClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }


                if (IM_RMClear == "T")// if bill already clear then unclear bill
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // An id of zero or less skips the data call, but the grid refresh
                            // below still runs.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId,"F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
              
                // The refresh runs whichever answer was chosen, and GvId is reset afterwards so a
                // later refresh does not target this bill.
                Update_FillGV();
                GvId = 0;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion 
        #region[checkBox1_CheckedChanged]
        /// <summary>
        /// Shows the period picker only while checkBox1 is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                weldanoPeriod1.Visible = true;
            }
            else
                weldanoPeriod1.Visible = false;

        }
        #endregion


        #region [Methods]
        /// <summary>
        /// Refreshes one invoice in place instead of reloading the whole list. It fetches the row
        /// for GvId into dt2; if that row exists, the old copy in dt is removed and the new one
        /// imported. ImportRow appends at the end, so the sort by IM_date and IM_InvoiceNo puts it
        /// back in order. ToTable builds a new table that replaces dt and becomes the grid's
        /// source.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt2 = new DataTable();
           
            Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref dt2, ObjInvoiceFilter, GvId);
            if (dt2.Rows.Count > 0)
            {
                // The id is quoted inside the filter expression, so the match is made against the
                // string form of the id.
                DataRow[] orderRows = dt.Select("IM_Id='" + GvId + "'");
                int dataindex = dt.Rows.IndexOf(orderRows[0]);
                dt.Rows.RemoveAt(dataindex);
                dt.ImportRow(dt2.Rows[0]);
            }
            DataView lDataView = new DataView(dt);
            lDataView.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = lDataView.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource =dt;

           // Colours and totals are recomputed because rebinding the DataSource rebuilds the grid
           // rows.
           Set_Color_CalculateTotal();

        }
        #endregion

        #region []cmbCommission_SelectedIndexChanged]
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            try
            {
                // The grid is reloaded only while FilterFlag is "T", so changes to the commission
                // choice before then do nothing.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region[groupBox1_Enter]
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        #endregion 

        #region[dataGridView1_ColumnHeaderMouseClick]
        /// <summary>
        /// Sorting by a header click reorders the rows, so the colouring and totals are applied
        /// again.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
        #endregion
    }
}
