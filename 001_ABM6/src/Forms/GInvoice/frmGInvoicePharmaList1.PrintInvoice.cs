/*
 * Prints, previews or mails sales invoice documents for the rows ticked in the invoice list grid,
 * and handles a few list-screen events. Print reads cmbPrintList.Text and hands off to one routine
 * per document family. Each routine joins the IM_Id values of ticked rows (checkbox in column 0)
 * into a comma-separated string and pairs field names with values by index. It turns those pairs
 * into an AmisysItem parameter list for an rptViewer. In the routines that read them, the shared
 * blnMailFlag and MailId fields decide whether the viewer mails through Load_Function or is shown.
 * btnManualClear_Click switches the manual-clear mark of the current bill through
 * Program.ObjInvoiceDL and then refills the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;

using System.Reflection;

using ABM_6.Reports.Master;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Prints one or two invoice reports for the ticked rows. strFlag is the print-list text:
        /// "Invoice" maps to invoice flag "0", and any other value passes its last character, so
        /// "Invoice3" gives "3". A frmInvoiceMultiTypeNew dialog then supplies the item types, a
        /// second id list and one or two report names. When it returns no item types, nothing is
        /// printed.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            long Id = 0;
            int intSelRecs = 0;
            int intIndex = 0;
            // Subtracting one keeps the last grid row out of the scan below.
            int intCount = dataGridView1.Rows.Count - 1;
            int SRecs = 0;

            // strIds gathers the selected IM_Id values, and strIds1 later receives the id list
            // returned by the type dialog.
            string strIds = "";
            string strIds1 = "";

            List<long> lIM_ID = new List<long>();

            for (int i = 0; i < intCount; i++)
            {
                Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    // A ticked row must carry a whole-number IM_Id, since long.Parse throws on
                    // anything else.
                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strIds = strIds + Id.ToString() + ",";

                    intSelRecs = intSelRecs + 1;
                    SRecs++;
                }
            }

            // With no ticked row the method stops before the type dialog is opened.
            if (SRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Drops the trailing comma left by the loop: ticked ids 12 and 15 build "12,15," and
            // become "12,15". SRecs is at least one here, so the string is never empty when
            // trimmed.
            strIds = strIds.Substring(0, strIds.Length - 1);

            string ChargesType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew ofrm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            ofrm.SectionName = "DBSalesGInvoiceList";
            if (strFlag == "Invoice")
            {
                ofrm.InvoiceFlag = "0";
            }
            else
            {
                ofrm.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
            }

            // ShowDialog blocks until the type dialog closes, and its item, Ids and
            // ReportNameInvoice values are read only after that.
            ofrm.ShowDialog();

            this.itemType = ofrm.item;
            strIds1 = ofrm.Ids;
            this.ReportNameInvoice = ofrm.ReportNameInvoice;

            // An empty item array ends the method before any viewer is built.
            if (itemType.Length == 0)
            {
                return;
            }

            int NoOfItemType = itemType.Length;

            // HeaderVisible is sent as "Y" when the with-address box is ticked and as "N"
            // otherwise.
            string Hd = "N";
            if (ChkWithAddress.Checked)
                Hd = "Y";
            else
                Hd = "N";

            ABM_6.Reports.Master.rptViewer ofrm1 = new ABM_6.Reports.Master.rptViewer();

            // ".rpt" is appended to each name taken from ReportNameInvoice to form the report file
            // name.
            ofrm1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            {
                {
                    // abc ends up equal to the first name when only one name was returned or both
                    // names are the same, and then a single report is printed. Otherwise both are
                    // printed one after the other. For example, names {"A","B"} print A.rpt then
                    // B.rpt, while {"A","A"} or {"A"} print only A.rpt.
                    string abc= ReportNameInvoice[0].ToString() + ".rpt";
                    if (ReportNameInvoice.Length > 1)
                    {
                        abc = ReportNameInvoice[1].ToString() + ".rpt";
                    }

                    if (abc == ReportNameInvoice[0].ToString() + ".rpt")
                    {
                        ofrm1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ofrm1.ReportPath = Program.oGlobal.RptPath;

                        // Without print preview the viewer is told to print directly ("T").
                        if (!chkPrintPreview.Checked)
                        {
                            ofrm1.DirectPrint = "T";
                        }

                        // DMFactor comes from MaxCounter1 in the DBSalesGInvoiceList section of
                        // the company INI, with "20" as the default value.
                        String MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                        // pField and pData are paired by index, so an entry added to one array
                        // must go at the same position in the other. strIds1 carries the grid
                        // selection and strIds2 the dialog's id list, while State and StateCode
                        // are fixed literals.
                        string[] pField = new string[] { "HeaderVisible", "strIds1", "strIds2", "DMFactor", "FooterName", "strGSTNo", "State", "StateCode", "ChargesGroup" };
                        object[] pData = new object[] { Hd, strIds, strIds1, MaxCounter, Program.CmpName,
                        Program.oGlobal.GSTNo,"Gujarat","24",Program.oGlobal.GSTChargesGroup};

                        List<Weldano.AmisysItem> objRptParameter = new List<AmisysItem>();

                        for (int m = 0; m < pField.Length; m++)
                        {
                            // Each value is sent as text through ToString, so every pData entry
                            // must be non-null or this throws.
                            objRptParameter.Add(new AmisysItem(pField[m], 0, pData[m].ToString(), 0));
                        }

                        ofrm1.ParameterList = objRptParameter;

                        // In mail mode the recipient is set in ToEmail and Load_Function is called
                        // instead of showing the viewer form.
                        if (blnMailFlag)
                        {
                            ofrm1.blnmail = true;
                            ofrm1.ToEmail = MailId;
                            ofrm1.Load_Function();
                        }
                        else
                        {
                            ofrm1.Show();
                        }
                    }
                    else
                    {
                        // The first of the two reports gets the same parameters as in the
                        // single-report branch.
                        ofrm1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ofrm1.ReportPath = Program.oGlobal.RptPath;

                        if (!chkPrintPreview.Checked)
                        {
                            ofrm1.DirectPrint = "T";
                        }

                        String MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                        string[] pField = new string[] { "HeaderVisible", "strIds1", "strIds2", "DMFactor", "FooterName", "strGSTNo", "State", "StateCode", "ChargesGroup" };
                        object[] pData = new object[] { Hd, strIds, strIds1, MaxCounter, Program.CmpName,
             
                        Program.oGlobal.GSTNo,"Gujarat","24",
                        Program.oGlobal.GSTChargesGroup
                        };

                        List<Weldano.AmisysItem> objRptParameter = new List<AmisysItem>();

                        for (int m = 0; m < pField.Length; m++)
                        {
                            objRptParameter.Add(new AmisysItem(pField[m], 0, pData[m].ToString(), 0));
                        }

                        ofrm1.ParameterList = objRptParameter;

                        if (blnMailFlag)
                        {
                            ofrm1.blnmail = true;
                            ofrm1.ToEmail = MailId;
                            ofrm1.Load_Function();
                        }
                        else
                        {
                            ofrm1.Show();
                        }

                        // A second rptViewer instance is created for the second report name, and
                        // the first viewer keeps its own settings.
                        ofrm1 = new rptViewer();
                        ofrm1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                        ofrm1.ReportPath = Program.oGlobal.RptPath;

                        if (!chkPrintPreview.Checked)
                        {
                            ofrm1.DirectPrint = "T";
                        }

                        // MaxCounter is read again with the same section, key and default, so both
                        // reports get the same DMFactor.
                        MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                        string[] pField1 = new string[] { "HeaderVisible", "strIds1", "strIds2", "DMFactor", "FooterName", "strGSTNo", "State", "StateCode", "ChargesGroup" };
                        object[] pData1 = new object[] { Hd, strIds, strIds1, MaxCounter, Program.CmpName, 
                            Program.oGlobal.GSTNo,"Gujarat","24",Program.oGlobal.GSTChargesGroup };

                        objRptParameter = new List<AmisysItem>();

                        for (int m = 0; m < pField1.Length; m++)
                        {
                            objRptParameter.Add(new AmisysItem(pField1[m], 0, pData1[m].ToString(), 0));
                        }

                        ofrm1.ParameterList = objRptParameter;

                        if (blnMailFlag)
                        {
                            ofrm1.blnmail = true;
                            ofrm1.ToEmail = MailId;
                            ofrm1.Load_Function();
                        }
                        else
                        {
                            ofrm1.Show();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prints a packing slip for ticked, visible rows; ticked rows that are hidden are skipped
        /// silently. The viewer is always opened with Show, whatever blnMailFlag holds.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            long Id = 0;
            int intSelRecs = 0;
            int intIndex = 0;
            int intCount = dataGridView1.Rows.Count - 1;
            int SRecs = 0;
            string strIds = "";

            List<long> lIM_ID = new List<long>();

            for (int i = 0; i < intCount; i++)
            {
                Id = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Column 5 must be non-null and not the text "reference". A failing row
                        // ends the method at once with a warning, so valid rows ticked before it
                        // are not printed either.
                        if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() != "reference"))
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";

                            intSelRecs = intSelRecs + 1;
                            SRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (SRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            else
            {
                // Trims the trailing comma; the else branch is reached only when at least one id
                // was added.
                strIds = strIds.Substring(0, strIds.Length - 1);

                string Hd = "N";
                if (ChkWithAddress.Checked)
                    Hd = "Y";
                else
                    Hd = "N";

                string strHeader = "P A C K I N G   S L I P"; ;


                ABM_6.Reports.Master.rptViewer ofrm1 = new ABM_6.Reports.Master.rptViewer();

                // "Packing Slip-Double" selects the double layout, and any other print-list text
                // gets the single packing slip report.
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    ofrm1.ReportName = "rptPackingSlipDouble.Rpt";
                }

                else
                {
                    ofrm1.ReportName = "rptPackingSlip.Rpt";
                }
                ofrm1.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    ofrm1.DirectPrint = "T";
                }

                // The challan reports read MaxCounter1 from the ChallanList section, not from
                // DBSalesGInvoiceList.
                String MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                // Names and values pair by position: HeaderVisible, FooterName (the company name),
                // DMFactor, Header and strIds1.
                string[] pField = new string[] { "HeaderVisible", "FooterName", "DMFactor", "Header", "strIds1" };
                object[] pData = new object[] { Hd, Program.CmpName, MaxCounter, strHeader, strIds };

                List<Weldano.AmisysItem> objRptParameter = new List<AmisysItem>();

                for (int m = 0; m < pField.Length; m++)
                {
                    objRptParameter.Add(new AmisysItem(pField[m], 0, pData[m].ToString(), 0));
                }

                ofrm1.ParameterList = objRptParameter;

                ofrm1.Show();
            }
        }

        #region "BUTTON CLICK"

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// blnMailFlag is cleared first so the print routines show the viewer instead of mailing.
        /// Any exception is shown and written to the exception log, and the logged method name is
        /// this handler's, not that of the routine that failed.
        /// </summary>
        private void btnPrintNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                blnMailFlag = false;
                Print();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Routes on the exact print-list text. Any text not listed in these conditions falls
        /// through to Print_InvoiceListNew, so a new list entry needs its text added here to reach
        /// another routine. Entries such as "Invoice Trasport" must match character for character.
        /// </summary>
        public void Print()
        {
            string strselectedPrintType = cmbPrintList.Text;

            if (strselectedPrintType == "Invoice" || strselectedPrintType == "Invoice1" || strselectedPrintType == "Invoice2" || strselectedPrintType == "Invoice3")
            {
                Print_Invoice1(strselectedPrintType);
            }

            else if (cmbPrintList.Text == "Invoice Trasport")
            {
                Print_HasteInvoice();
            }

            else if (strselectedPrintType == "Challan" || strselectedPrintType == "Challan Trasport" || strselectedPrintType == "Challan-Double" ||
                     strselectedPrintType == "Packing Slip-Double" || strselectedPrintType == "Packing Slip-Triplicate" || strselectedPrintType == "Packing Slip" ||
                     strselectedPrintType == "Transport")
            {
                // All seven challan, packing-slip and transport texts share one routine, which
                // picks the report layout from the same text.
                Print_DelivaryChallan_Double();
            }
            else if (strselectedPrintType == "GST Summary" || strselectedPrintType == "TCS Summary" || strselectedPrintType == "GST Summary-HSNDetails" ||
                      strselectedPrintType == "GST Summary-Details" || strselectedPrintType == "CustWise GST Summary" || strselectedPrintType == "CustWise GST Summary-Details")
            {
                Print_GSTSummary();
            }
            else if (strselectedPrintType == "InvoiceDetail")
            {
                Print_InvoiceListdetailNew();
            }

            else
            {
                Print_InvoiceListNew();
            }
        }

        /// <summary>
        /// Prints a GST or TCS summary for the ticked visible rows over the period in amPeriod,
        /// then unticks every row. Unlike the invoice routines it scans every grid row, the last
        /// one included, and does not check column 5. Exceptions are caught, shown and logged.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int NumberOfRecordToBeSelected = dataGridView1.Rows.Count - 1;
                System.DateTime FromDate = amPeriod.FromDate;
                System.DateTime ToDate = amPeriod.ToDate;
                int intSelRecs = 0;
                int k = 0;

                for (k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    // Hidden rows are skipped even when ticked, so the summary follows the rows
                    // the user can see.
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[k].Visible)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }

                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The guard above makes sure at least one id exists, so this only removes the
                // trailing comma.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                string Hd = "Y";
                if (ChkWithAddress.Checked)
                    Hd = "Y";
                else
                    Hd = "N";

                ABM_6.Reports.Master.rptViewer ofrm1 = new ABM_6.Reports.Master.rptViewer();

                // Each summary text maps to its own report file name.
                if (cmbPrintList.Text == "GST Summary")
                {
                    ofrm1.ReportName = "rptSalesGSTSummary.rpt";
                }

                else if (cmbPrintList.Text == "TCS Summary")
                {
                    ofrm1.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    ofrm1.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }

                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    ofrm1.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }


                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    ofrm1.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    ofrm1.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    ofrm1.ReportName = "rptSalesGSTSummary1.rpt";
                }


                // The header joins the two period dates, in the current culture's short date
                // format, between fixed From/To labels.
                string header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                ofrm1.ReportPath = Program.oGlobal.RptPath;

                // pField has seven names but pData only six values. The loop below stops one short
                // to pair the first six, and the last name, SubHeader, is filled separately from
                // cmbRegisterd.
                string[] pField = new string[] { "HeaderVisible", "strIds1", "CurrentYear", "Header", "FromDate", "ToDate", "SubHeader" };
                object[] pData = new object[] { Hd, strIds,Program.CurrentYear, header, FromDate.ToShortDateString(), ToDate.ToShortDateString() };

                List<Weldano.AmisysItem> objRptParameter = new List<AmisysItem>();

                for (int m = 0; m < pField.Length - 1; m++)
                {
                    objRptParameter.Add(new AmisysItem(pField[m], 0, pData[m].ToString(), 0));
                }

                // "--ALL--" sends an empty SubHeader, and any other registered-type choice is
                // passed as its text.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    objRptParameter.Add(new AmisysItem(pField[pField.Length - 1], 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    objRptParameter.Add(new AmisysItem(pField[pField.Length - 1], 0, "", 0));
                }

                ofrm1.ParameterList = objRptParameter;


                if (blnMailFlag)
                {
                    ofrm1.blnmail = true;
                    ofrm1.ToEmail = MailId;
                    ofrm1.Load_Function();
                }
                else
                {
                    ofrm1.Show();
                }

                // After the report is handed on, the select-all box and every row's tick are
                // cleared, so the next print starts with no selection. The value 0 reads as false
                // through Convert.ToBoolean in the selection loops.
                chkSelectAll.Checked = false;

                for (k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    {
                        dataGridView1[0, k].Value = 0;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints the invoice challan layout for ticked visible rows, with the same column 5 rule
        /// as the packing slip routine. It reads the MaxCounter key of ChallanList, not
        /// MaxCounter1, and passes the print-list text itself as Header. The viewer is always
        /// shown.
        /// </summary>
        public void Print_Challan()
        {
            long Id = 0;
            int intSelRecs = 0;
            int intIndex = 0;
            int intCount = dataGridView1.Rows.Count - 1;
            int SRecs = 0;
            string strIds = "";

            List<long> lIM_ID = new List<long>();

            for (int i = 0; i < intCount; i++)
            {
                Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // A ticked visible row with an empty or "reference" column 5 aborts the
                        // whole print.
                        if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() != "reference"))
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";

                            intSelRecs = intSelRecs + 1;
                            SRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (SRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            else
            {

                strIds = strIds.Substring(0, strIds.Length - 1);

                string Hd = "N";
                if (ChkWithAddress.Checked)
                    Hd = "Y";
                else
                    Hd = "N";

                ABM_6.Reports.Master.rptViewer ofrm1 = new ABM_6.Reports.Master.rptViewer();

                ofrm1.ReportName = "rptInvoiceChallan.Rpt";

                ofrm1.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    ofrm1.DirectPrint = "T";
                }

                String MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

                string[] pField = new string[] { "HeaderVisible", "FooterName", "DMFactor", "Header", "strIds1" };
                object[] pData = new object[] { Hd, Program.CmpName, MaxCounter, cmbPrintList.Text, strIds };

                List<Weldano.AmisysItem> objRptParameter = new List<AmisysItem>();

                for (int m = 0; m < pField.Length; m++)
                {
                    objRptParameter.Add(new AmisysItem(pField[m], 0, pData[m].ToString(), 0));
                }

                ofrm1.ParameterList = objRptParameter;

                ofrm1.Show();
            }
        }



        /// <summary>
        /// On close, the shared customer, item, supplier and agent selections in Program.oGlobal
        /// are zeroed. Program.frmZGInvoiceList is replaced with a new instance, so later code
        /// using that reference gets a fresh form instead of this closed one.
        /// </summary>
        private void frmGInvoicePharmaList1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoicePharmaList1();
        }

        /// <summary>
        /// Reports how many rows are ticked, counting at most two, because the loop stops at the
        /// second ticked row; intSelRecs is therefore 0, 1 or 2. intID and the field intRow hold
        /// the last ticked row read: the only one when the count is 1, the second when it is 2.
        /// When nothing is ticked, intID keeps the caller's value, and the last grid row is not
        /// scanned.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int RowsCount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < RowsCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                            break;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Prints the transport invoice report for the ticked rows; hidden rows are not excluded
        /// here. i counts the ticked rows and also indexes IDs.
        /// </summary>
        public void Print_HasteInvoice()
        {
            long Id = 0;
            int intSelRecs = 0;
            int k = 0;
            int i = 0;
            int intIndex = 0;
            int intCount = dataGridView1.Rows.Count - 1;
            int SRecs = 0;
            // IDs is sized to the scanned row count, which bounds i, since at most one entry is
            // written per row.
            long[] IDs = new long[intCount];

            List<long> lIM_ID = new List<long>();

            string strIds = "";
            string strTransport = "";

            for (int y = 0; y < intCount; y++)
            {
                Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, y].Value) == true)
                {
                    Id = long.Parse(dataGridView1["IM_Id", y].Value.ToString());
                    IDs[i] = Id;
                    strIds = strIds + Id.ToString() + ",";

                    i = i + 1;
                }
            }

            // A zero count means no row was ticked, so the method warns and stops.
            if (i <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            strIds = strIds.Substring(0, strIds.Length - 1);

            long[] transportId = new long[1];
            for (k = 0; k < 1; k++)
            {
                transportId[k] = (long)1;
            }

            // strIds2 is always "1" for this report.
            strTransport = "1";

            string Hd = "N";
            if (ChkWithAddress.Checked)
                Hd = "Y";
            else
                Hd = "N";
                    ABM_6.Reports.Master.rptViewer ofrm1 = new ABM_6.Reports.Master.rptViewer();

                    ofrm1.ReportName = "rptGInvoiceHDReport.rpt";

                    ofrm1.ReportPath = Program.oGlobal.RptPath;

                    if (!chkPrintPreview.Checked)
	                {
		                ofrm1.DirectPrint = "T";
	                }

                    // DMFactor uses the invoice list's MaxCounter1 setting, with "20" as the
                    // default.
                    String MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    // Six names pair by position with the six values below, and ChargesGroup comes
                    // from the global GST charges group.
                    string[] pField = new string[] { "HeaderVisible", "FooterName", "DMFactor", "strIds1", 
                                       "strIds2","ChargesGroup"};
                    object[] pData = new object[] { Hd, Program.CmpName, 
               MaxCounter, strIds,strTransport,Program.oGlobal.GSTChargesGroup };

                    List<Weldano.AmisysItem> objRptParameter = new List<AmisysItem>();

                    for (int m = 0; m < pField.Length; m++)
                    {
                        objRptParameter.Add(new AmisysItem(pField[m], 0, pData[m].ToString(), 0));
                    }
                    ofrm1.ParameterList = objRptParameter;

                    if (blnMailFlag)
                    {
                        ofrm1.blnmail = true;
                        ofrm1.ToEmail = MailId;
                        ofrm1.Load_Function();
                    }
                    else
                    {
                        ofrm1.Show();
                    }
        }

        /// <summary>
        /// Refills the grid each time the payment-days box is clicked.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            this.Fill_InviceGridView();
        }

        /// <summary>
        /// Switches the manual-clear mark of the bill in the current grid row. The row index goes
        /// into intRow and the id into GvId. The grid is refilled through Update_FillGV after
        /// either answer to the prompt, and GvId is then set back to 0. Exceptions are shown and
        /// logged.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {

                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }

                // A current row at the last index ends the handler, matching the print loops that
                // never read that row.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else return;


                // Rows whose column 3 is painted LightYellow cannot be cleared, and the colours
                // are compared through their ToString text.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }


                Boolean bCheckedOrNot;
                // IM_RMClear and Flag default to "F" when the cell is null or empty, so a blank
                // cell behaves like an unmarked bill.
                string flagRMClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    flagRMClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }

                string flag = "F";

                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    flag = dataGridView1["Flag", intRow].Value.ToString();
                }

                // Traces: Flag "C" with IM_RMClear "F" is refused; Flag "C" with IM_RMClear "T"
                // goes on to the unclear prompt; Flag "F" with IM_RMClear "F" gets the clear
                // prompt.
                if (flag == "C" && flagRMClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if (flagRMClear == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                // "F" removes the manual-clear mark, and the clear branch below
                                // sends "T". The call runs only when a positive id was parsed from
                                // the row.
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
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
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }

                // The grid is refilled whichever button was chosen, so it shows the mark as now
                // stored.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the second period picker only while checkBox1 is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

            if (checkBox1.Checked)
            {
                amisysPeriod1.Visible = true;
            }
            else
            {
                amisysPeriod1.Visible = false;
            }
        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Refills the grid only when FilterFlag is "T"; otherwise changing the commission
                // choice has no immediate effect.
                if (this.FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recomputes row colours and totals whenever a column header is clicked.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Prints the challan, packing slip or transport copy chosen in the print list for the
        /// ticked visible rows. A ticked visible row with an empty or "reference" column 5 stops
        /// the whole print. The report file and header text come from the print-list text, then the
        /// same five parameters are sent, and mail mode is honoured here.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            long Id = 0;
            int intSelRecs = 0;
            int intIndex = 0;
            int intCount = dataGridView1.Rows.Count - 1;
            int SRecs = 0;
            string strIds = "";

            List<long> lIM_ID = new List<long>();

            for (int i = 0; i < intCount; i++)
            {
                Id = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // The column 5 check runs only on ticked visible rows, and the first
                        // failing row ends the method with a warning.
                        if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() != "reference"))
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";

                            intSelRecs = intSelRecs + 1;
                            SRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (SRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            else
            {
                strIds = strIds.Substring(0, strIds.Length - 1);

                string Hd = "N";
                if (ChkWithAddress.Checked)
                    Hd = "Y";
                else
                    Hd = "N";

                string strHeader = "D E L I V E R Y  C H A L L A N"; 
               

                ABM_6.Reports.Master.rptViewer ofrm1 = new ABM_6.Reports.Master.rptViewer();

                // Default layout, kept only when the text matches none of the branches below.
                ofrm1.ReportName = "DeliveryChallanReport.Rpt";
               

                // Trace: "Packing Slip-Triplicate" gives rptPackingSlipTriplicate.Rpt with a
                // packing-slip header. "Transport" falls to the else branch, takes the
                // packing-slip header and gets its report name further down.
                if (cmbPrintList.Text == "Challan")
                {
                    strHeader = "D E L I V E R Y  C H A L L A N"; 
                    ofrm1.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    ofrm1.ReportName = "DeliveryChallanReport.Rpt";
                    strHeader = "D E L I V E R Y  C H A L L A N"; 
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    ofrm1.ReportName = "rptPackingSlipDouble.Rpt";
                    strHeader = "P A C K I N G   S L I P"; 
                }
                 else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                 {
                    ofrm1.ReportName = "rptPackingSlipTriplicate.Rpt";
                    strHeader = "P A C K I N G   S L I P"; 
                }
                 else if (cmbPrintList.Text == "Packing Slip" )
                 {
                    ofrm1.ReportName = "rptInvoiceChallan.Rpt";
                    strHeader = "P A C K I N G   S L I P"; 
                }
                  else if (cmbPrintList.Text == "Challan Trasport")
                 {
                    ofrm1.ReportName = "rptHasteChallan.Rpt";
                    strHeader = "D E L I V E R Y  C H A L L A N"; 
                }
                else
                {
                    strHeader = "P A C K I N G   S L I P"; 

                }

                ofrm1.ReportPath = Program.oGlobal.RptPath;

                // "Transport" replaces the default DeliveryChallanReport.Rpt with the transport
                // copy layout, and its header stays the packing-slip text set in the else branch.
                if (cmbPrintList.Text == "Transport") {
                    ofrm1.ReportName = "rptTransportCopy.Rpt";
                }



                if (!chkPrintPreview.Checked)
                {
                    ofrm1.DirectPrint = "T";
                }

                // ChallanList's MaxCounter1, default "20", becomes DMFactor.
                String MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                // Five names pair by position with the five values: HeaderVisible, company name as
                // FooterName, DMFactor, the chosen header and the selected ids.
                string[] pField = new string[] { "HeaderVisible", "FooterName", "DMFactor", "Header", "strIds1" };
                object[] pData = new object[] { Hd, Program.CmpName, MaxCounter, strHeader, strIds };

                List<Weldano.AmisysItem> objRptParameter = new List<AmisysItem>();

                for (int m = 0; m < pField.Length; m++)
                {
                    objRptParameter.Add(new AmisysItem(pField[m], 0, pData[m].ToString(), 0));
                }

                ofrm1.ParameterList = objRptParameter;

                // In mail mode the viewer mails to MailId through Load_Function instead of being
                // shown.
                if (blnMailFlag)
                {
                    ofrm1.blnmail = true;
                    ofrm1.ToEmail = MailId;
                    ofrm1.Load_Function();
                }
                else
                {
                    ofrm1.Show();
                }
            }
        }

    }
}
