/*
 * Partial of the invoice list form that turns the rows ticked in dataGridView1 into printed
 * reports. Column 0 holds the tick, column 2 the numeric id, and column 5 a marker that the
 * challan prints check. btnPrintNew_Click picks a print method from the cmbPrintList text. Each
 * print method collects the ids, either as a comma-joined string or as an array. It then opens a
 * Reports.Master.rptViewer with a report file, Program.oGlobal.RptPath and a parameter list built
 * from shared inputs: ChkWithAddress gives HeaderVisible "Y"/"N", an unticked chkPrintPreview sets
 * DirectPrint "T", and the INI key MaxCounter1 (default "20") gives DMFactor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMATList : Form
    {
        //============================================================
        // Function:           Print_Invoice1
        // Parameters:         None
        // Return value:       None
        // Description:        This Function is Used To Print Invoice With One ID Details
        // Purpose:  To Select The Invoice(s) And Send To CrystalReports
        //         1. Populate A String Of All The Selected Records In dataGridView1
        //         2. Checks For Records Are Selected And Shows
        //             Error Message If No Records Are Selected
        //         3. Calls rptViewer And Shows The Selected Invoice(s)
        //=============================================================
        public void Print_Invoice1()
        {
            int intColCnt;
            int intSelCnt = 0;
            string strIds;
            string strIds1 = "";

            // The loop stops one short of Rows.Count, so the last grid row is never examined.
            intColCnt = dataGridView1.Rows.Count - 1;
            intSelCnt = 0;
            strIds = "";
            long sId = 0;
            List<long> iFId = new List<long>();

            for (int iRowCnt = 0; iRowCnt < intColCnt; iRowCnt++)
            {
                sId = 0;
                // A row counts as selected when Convert.ToBoolean of its column 0 value is true,
                // and its id is parsed from column 2. A non-numeric id makes long.Parse throw, and
                // that exception reaches the caller.
                if (Convert.ToBoolean(dataGridView1[0, iRowCnt].Value))
                {
                    sId = long.Parse(dataGridView1[2, iRowCnt].Value.ToString());
                    // Each id is followed by a comma, so ticked ids 12 and 15 build "12,15,".
                    strIds = strIds + sId + ",";
                    intSelCnt = intSelCnt + 1;
                }
            }

            if (intSelCnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Drops the trailing comma, turning "12,15," into "12,15". This runs only when at
                // least one id was appended, so the string is never empty here.
                strIds = strIds.Substring(0, strIds.Length - 1);

                // To Get Invoice Type List
                string InvTyType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                // The modal dialog fills its item, Ids and ReportNameInvoice members, which are
                // copied into this form's fields once ShowDialog returns. An empty item array
                // means nothing was chosen, and the method stops without printing.
                frmInvoiceMultiTypeNew frmMT = new frmInvoiceMultiTypeNew();
                frmMT.InvoiceFlag = "New";
                frmMT.ShowDialog();
                itemType = frmMT.item;
                strIds1 = frmMT.Ids;
                ReportNameInvoice = frmMT.ReportNameInvoice;
                if (itemType.Length == 0) return;

                int intArrCnt = itemType.Length;
                // For Display HeaderVisible or Not
                string HeaderVisible = "N";
                // HeaderVisible is sent to the report as "Y" when ChkWithAddress is ticked and "N"
                // otherwise. The same rule is used in every print method here.
                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }
                // invoice
                Reports.Master.rptViewer fForm = new Reports.Master.rptViewer();
                // The first report name always gets a viewer. rptName starts as that same file and
                // switches to the second entry only when the dialog returned more than one name.
                // For names {"A"} or {"A","A"}, rptName equals "A.rpt" and one viewer opens. For
                // {"A","B"}, they differ and two viewers open.
                fForm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string rptName = ReportNameInvoice[0].ToString() + ".rpt";
                if(ReportNameInvoice.Length > 1)
                {
                    rptName = ReportNameInvoice[1].ToString() + ".rpt";
                }
                if (rptName == fForm.ReportName)
                {
                        fForm.ReportPath = Program.oGlobal.RptPath;
                        // With preview unticked, the viewer is given DirectPrint "T"; with preview
                        // ticked the property is left unset.
                        if (!(chkPrintPreview.Checked)) fForm.DirectPrint = "T";

                        // Reads MaxCounter1 from the SalesInvoiceList section of the company INI
                        // file, falling back to "20", and passes it as DMFactor.
                        string _DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                        List<AmisysItem> ParamList = new List<AmisysItem>();
                        ParamList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                        ParamList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                        ParamList.Add(new AmisysItem("strIds2", 0, strIds1, 0));  //=========invoice ID
                        ParamList.Add(new AmisysItem("DMFactor", 0, _DMFactor, 0));
                        ParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                        fForm.ParameterList = ParamList;
                        fForm.Show();
                    }
                    else
                    {
                        //-----first
                        fForm.ReportPath = Program.oGlobal.RptPath;
                        // Two-report branch: the first viewer gets ReportNameInvoice[0] and the
                        // second ReportNameInvoice[1]. Both receive identical parameter lists,
                        // including the grid ids in strIds1 and the dialog ids in strIds2.
                        if (!(chkPrintPreview.Checked)) fForm.DirectPrint = "T";

                        string _DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                        List<AmisysItem> ParamList = new List<AmisysItem>();
                        ParamList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                        ParamList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                        ParamList.Add(new AmisysItem("strIds2", 0, strIds1, 0));  //=========invoice ID
                        ParamList.Add(new AmisysItem("DMFactor", 0, _DMFactor, 0));
                        ParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                        fForm.ParameterList = ParamList;
                        fForm.Show();
                        //------first end
                        fForm = new Reports.Master.rptViewer();
                        fForm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                        fForm.ReportPath = Program.oGlobal.RptPath;
                        if (!(chkPrintPreview.Checked)) fForm.DirectPrint = "T";

                        _DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                        ParamList = new List<AmisysItem>();
                        ParamList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                        ParamList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                        ParamList.Add(new AmisysItem("strIds2", 0, strIds1, 0));  //=========invoice ID
                        ParamList.Add(new AmisysItem("DMFactor", 0, _DMFactor, 0));
                        ParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                        fForm.ParameterList = ParamList;
                        fForm.Show();
                    }
            }
        }

        //============================================================
        // Function:            Print_DelivaryChallan
        // Parameters:          None
        // Return value:        None
        // Description:         This Function Is Used To Print delivery challan Details
        // Purpose: To Select The Challan(s) And Send To CrystalReports
        //=============================================================
        public void Print_DelivaryChallan()
        {
            //deliverychallan

            int intColCnt;
            int intSelCnt = 0;

            intColCnt = dataGridView1.Rows.Count - 1;
            intSelCnt = 0;
            // Both arrays are sized to the number of scanned rows. arrChalIds is filled from index
            // 0 with the selected ids, so any slots after the last selection stay 0 and are still
            // handed to the viewer.
            long[] arrChalIds = new long[intColCnt];

            long chalID = 0;

            List<long> iFId = new List<long>();
            long[] RptId = new long[intColCnt];


            for (int iRowCnt = 0; iRowCnt < intColCnt; iRowCnt++)
            {
                chalID = 0;
                if (Convert.ToBoolean(dataGridView1[0, iRowCnt].Value))
                {
                    // Ticked rows that are hidden are skipped silently and do not count as
                    // selected.
                    if (dataGridView1.Rows[iRowCnt].Visible == true)
                    {
                        // A visible ticked row whose column 5 is null or equals "reference" aborts
                        // the whole print with a warning, even if other ticked rows are valid.
                        if (dataGridView1[5, iRowCnt].Value != null && dataGridView1[5, iRowCnt].Value.ToString() != "reference")
                        {
                            chalID = long.Parse(dataGridView1[2, iRowCnt].Value.ToString());
                            arrChalIds[intSelCnt] = chalID;
                            intSelCnt = intSelCnt + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }
                }
            }

            if (intSelCnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {

                string headervisible = "N";
                if (ChkWithAddress.Checked)
                {
                    headervisible = "Y";
                }
                else
                {
                    headervisible = "N";
                }

                // Only the first element of RptId is set, to 1; the rest stay 0.
                RptId[0] = 1;



                Reports.Master.rptViewer fForm = new Reports.Master.rptViewer();
                fForm.ReportName = "DeliveryChallanReport.Rpt";
                fForm.ReportPath = Program.oGlobal.RptPath;
                if (!(chkPrintPreview.Checked)) fForm.DirectPrint = "T";

                string _DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                List<AmisysItem> ParamList = new List<AmisysItem>();
                ParamList.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                ParamList.Add(new AmisysItem("DMFactor", 0, _DMFactor, 0));
                // The report header is the text chosen in cmbPrintList, for example "Packing Slip
                // New" or "Delivery Challan New".
                ParamList.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                ParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                fForm.ParameterList = ParamList;
                // Unlike the other prints, this one passes the ids as arrays through intid and
                // Rptid rather than as a comma-joined string parameter.
                fForm.intid = arrChalIds;
                fForm.Rptid = RptId;
                fForm.Show();
            }

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        //====================================================================================
        // Event:           btnPrintNew_Click
        // Parameters:      senders
        // Description:     This Event Is Fired When The Print Is Clicked
        // Purpose:For Send In CrystalReports
        //=====================================================================================
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // When Program.OSFlag is "XP", printing goes entirely to btnPrint_Click, and the
                // list type is not consulted here.
                if (Program.OSFlag == "XP")
                {
                    btnPrint_Click(sender, e);
                }
                else
                {
                    string listType = cmbPrintList.Text;
                    if (listType == "Invoice")
                    {
                        // "Invoice" and "InvoiceNew" both go to Print_Invoice.
                        Print_Invoice();
                    }
                    else if (listType == "Invoice1")
                    {
                        Print_Invoice1();
                    }
                    else if (cmbPrintList.Text == "InvoiceNew")
                    {
                        Print_Invoice();
                    }
                    else if (cmbPrintList.Text == "Haste Invoice")
                    {
                        Print_HasteInvoice();
                    }
                    else if (listType == "Delivery Challan New" || listType == "Packing Slip New")
                    {
                        // The two "New" challan and packing slip choices share the array-based
                        // Print_DelivaryChallan. The older "Delivery Challan" choice uses the
                        // string-based Print_Challan further down.
                        Print_DelivaryChallan();
                    }
                    else if (listType == "InvoiceDetail")
                    {
                        Print_InvoiceListdetailNew();
                    }
                    else if (listType == "Delivery Challan")
                    {
                        Print_Challan();
                    }
                    else if (listType == "Transport")
                    {
                        btnTransport_Click(sender, e);
                    }
                    else if (listType == "Packing Slip")
                    {
                        btnPackingSlip_Click(sender, e);
                    }
                    else
                    {
                        // Any list text not matched above, including an empty selection, falls
                        // through to Print_InvoiceListNew.
                        Print_InvoiceListNew();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the called print methods also land here, so the logged
                // method name is btnPrintNew_Click and not the method that failed. The message is
                // shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Print_Challan()
        {
            //deliverychallan

            int intColCnt;
            int intSelCnt = 0;
            List<long> arrChalIds = new List<long>();

            long chalID = 0;

            string strIds = "";

            intColCnt = dataGridView1.Rows.Count - 1;
            intSelCnt = 0;


            // Same row rules as Print_DelivaryChallan: ticked, visible, and a column 5 value that
            // is neither null nor "reference". The difference is that the ids are joined into a
            // comma string.
            for (int iRowCnt = 0; iRowCnt < intColCnt; iRowCnt++)
            {
                chalID = 0;
                if (Convert.ToBoolean(dataGridView1[0, iRowCnt].Value))
                {
                    if (dataGridView1.Rows[iRowCnt].Visible == true)
                    {
                        if (dataGridView1[5, iRowCnt].Value != null && dataGridView1[5, iRowCnt].Value.ToString() != "reference")
                        {
                            chalID = long.Parse(dataGridView1[2, iRowCnt].Value.ToString());
                            strIds = strIds + chalID + ",";
                            intSelCnt = intSelCnt + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }
                }
            }

            if (intSelCnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Removes the trailing comma, so ids 7 and 9 become "7,9" for the strIds1
                // parameter.
                strIds = strIds.Substring(0, strIds.Length - 1);

                string headervisible = "N";
                if (ChkWithAddress.Checked)
                {
                    headervisible = "Y";
                }
                else
                {
                    headervisible = "N";
                }

                Reports.Master.rptViewer fForm = new Reports.Master.rptViewer();
                // Prints through rptInvoiceChallan.Rpt and reads DMFactor from the ChallanList INI
                // section, the same section used by Print_DelivaryChallan.
                fForm.ReportName = "rptInvoiceChallan.Rpt";
                fForm.ReportPath = Program.oGlobal.RptPath;
                if (!(chkPrintPreview.Checked)) fForm.DirectPrint = "T";

                string _DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                List<AmisysItem> ParamList = new List<AmisysItem>();

                ParamList.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                ParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                ParamList.Add(new AmisysItem("DMFactor", 0, _DMFactor, 0));
                ParamList.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                ParamList.Add(new AmisysItem("strIds1", 0, strIds, 0));

                fForm.ParameterList = ParamList;
                fForm.Show();
            }

        }
        private void frmInvoiceMATList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the customer, item, supplier and agent ids held in the shared global object,
            // so the next screen does not start with this form's selection.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Replaces the shared form reference with a new, unshown instance, so later uses of
            // Program.frmZInvoiceList get a form that has not been closed.
            Program.frmZInvoiceList = new frmInvoiceMATList();
        }
        /// <summary>
        /// Counts ticked rows, but stops as soon as a second one is found, so intSelRecs ends as 0,
        /// 1 or 2, where 2 means "more than one". intID and the intRow field take the id and index
        /// of the last ticked row reached. For ticked rows 1, 3 and 4, the scan stops at row 3 with
        /// intSelRecs 2. If no row is ticked, intID keeps the value the caller passed in.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRecCnt;

                intSelRecs = 0;
                // Loping To Find Any Records Selected

                intRecCnt = dataGridView1.Rows.Count;
                intSelRecs = 0;


                // Like the print loops, this skips the last grid row.
                for (int iSelCnt = 0; iSelCnt < intRecCnt - 1; iSelCnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iSelCnt].Value) == true)
                    {
                        intID = long.Parse(dataGridView1[2, iSelCnt].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = iSelCnt;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // On an exception the error is shown and logged, and the ref values keep whatever
                // they had reached before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Print_HasteInvoice()
        {
            int intColCnt;
            int intSelCnt = 0;

            intColCnt = dataGridView1.Rows.Count - 1;
            intSelCnt = 0;
            long[] arrInvIds = new long[intColCnt];

            long invID = 0;

            string strIds = "";
            string strType = "";
            List<long> iFId = new List<long>();


            // Unlike the challan prints, this loop does not check row visibility or column 5, so
            // hidden ticked rows are included.
            for (int iRowCnt = 0; iRowCnt < intColCnt; iRowCnt++)
            {
                invID = 0;
                if (Convert.ToBoolean(dataGridView1[0, iRowCnt].Value))
                {

                    invID = long.Parse(dataGridView1[2, iRowCnt].Value.ToString());
                    arrInvIds[intSelCnt] = invID;
                    strIds = strIds + invID + ",";
                    intSelCnt = intSelCnt + 1;

                }


            }

            if (intSelCnt > 0)
            {
                // Drops the trailing comma from the joined id list before it is passed as strIds1.
                strIds = strIds.Substring(0, strIds.Length - 1);


                int arrCnt = 1;
                long[] RepIds = new long[arrCnt];
                RepIds[0] = 1;
                // strIds2 is fixed at "1" for this report rather than coming from a dialog.
                strType = "1";

                string headervisible = "N";
                if (ChkWithAddress.Checked)
                {
                    headervisible = "Y";
                }
                else
                {
                    headervisible = "N";
                }

                Reports.Master.rptViewer fForm = new Reports.Master.rptViewer();
                // Uses InvoiceHDReport.rpt with the SalesInvoiceList MaxCounter1 setting. The
                // parameter list follows the same HeaderVisible, FooterName and DMFactor pattern
                // as the other prints.
                fForm.ReportName = "InvoiceHDReport.rpt";
                fForm.ReportPath = Program.oGlobal.RptPath;
                if (!(chkPrintPreview.Checked)) fForm.DirectPrint = "T";


                string _DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> ParamList = new List<AmisysItem>();

                ParamList.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                ParamList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                ParamList.Add(new AmisysItem("DMFactor", 0, _DMFactor, 0));
                ParamList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                ParamList.Add(new AmisysItem("strIds2", 0, strType, 0));

                fForm.ParameterList = ParamList;
                fForm.Show();

            }
            else
            {
                // With no ticked rows, only a warning is shown and no viewer is created.
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // Clicking the payment-days box reloads the grid through Fill_InviceGridView, so any
            // ticks on the rows shown before may not carry over.
            Fill_InviceGridView();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container only on an explicit dispose, not during
            // finalization. The base Form then releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
