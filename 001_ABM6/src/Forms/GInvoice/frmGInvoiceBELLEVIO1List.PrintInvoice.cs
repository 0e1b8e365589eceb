/*
 * Lets the user tick invoice rows in a grid and print them through report viewers, and also
 * refreshes the grid and opens an invoice's transactions. Ticks live in column 0 of dataGridView1,
 * and each selected row gives its IM_Id value. btnPrintNew_Click reads the print-type combo and
 * passes control to one print routine. Each routine gathers the ticked IDs, reads a counter from
 * the company INI file, builds a named parameter list, and hands it to one or two rptViewer
 * windows. The methods share form state: the LogMessage, itemType, ReportNameInvoice and intRow
 * fields, the checkboxes that set preview and address options, and the global Program.oGlobal
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIO1List : Form
    {
        /// <summary>
        /// Re-runs the grid fill when the reference checkbox changes. Any exception is turned into
        /// a message box and a log entry, so it does not escape the event.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();               
            }
            catch (Exception ex)
            {
                // Builds the error text as "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". GetCurrentMethod names this handler, so the log shows which event
                // failed.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {}
        }

        /// <summary>
        /// Opens the transaction dialog for the invoice under the cursor, filled with that row's
        /// ID, number, date, customer name and bill amount.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
               
                ABM_6.Forms.Invoice.frmTranaction frmTrans = new Forms.Invoice.frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int rowindex = dr.Index;

                // The grid's last row is never treated as an invoice, in this handler and in the
                // print loops below. Double-clicking it does nothing, so no empty cells are
                // converted.
                if (dataGridView1.Rows.Count - 1 == rowindex)
                {
                    return;
                }

                // The IM_Id cell is turned into text and then into a long. A null or non-numeric
                // cell throws, and the catch below reports it.
                long id = Convert.ToInt64(dataGridView1["IM_Id", rowindex].Value.ToString());
                frmTrans.Id = id;
                frmTrans.InvoiceNum = dataGridView1["IM_StrInvNo", rowindex].Value.ToString();
                frmTrans.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", rowindex].Value.ToString());
                frmTrans.AccName = dataGridView1["CustName", rowindex].Value.ToString();
                frmTrans.Amt = dataGridView1["IM_BillAmt", rowindex].Value.ToString();
                // Tells the dialog which table its transactions belong to. The dialog is modal, so
                // this handler waits until it closes.
                frmTrans.TableName = "invoice_transaction";

                frmTrans.StartPosition = FormStartPosition.CenterParent;
                frmTrans.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            { }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }
       
        /// <summary>
        /// Refills the grid when the agent list selection changes, with the same catch-and-log
        /// handling as the other handlers.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            { }
        }

        /// <summary>
        /// Places the agent pop-up list relative to the gbWork group box, offset 430 across and 96
        /// down, and sets it to 420 by 350. It also gives the list its company object, settings
        /// section and the agent group number from the global settings. Only properties are set
        /// here; nothing is shown or loaded in this method.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            { }
        }

        /// <summary>
        /// Prints the ticked invoices by passing an array of IDs to one or two viewers. Report
        /// names and report IDs come from the multi-type dialog. No catch is local, so an exception
        /// from the grid or the dialog reaches the caller.
        /// </summary>
        public void Print_Invoice()
        {
            int intTotalRows = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            // The array has one slot per invoice row, but only its first intSelRecs slots get IDs.
            // The rest stay 0, and the whole array goes to the viewer. For example, 10 rows with 3
            // ticked gives {id1, id2, id3, 0, 0, 0, 0, 0, 0, 0}.
            long[] id = new long[intTotalRows];
            List<long> strIds = new List<long>();
            for (int row = 0; row < intTotalRows; row++)
            {
                long lngId = 0;
                // Column 0 is the tick box. A null value converts to false, so unticked rows are
                // skipped.
                if (Convert.ToBoolean(dataGridView1[0, row].Value))
                {                    
                    lngId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                    id[intSelRecs] = lngId;
                    intSelRecs++;
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                     
                // The dialog lets the user pick report types. After it closes, its item, itemid
                // and ReportNameInvoice arrays drive what is printed, and an empty item array
                // cancels the print.
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew Minvoice = new Forms.Invoice.frmInvoiceMultiTypeNew();
                Minvoice.ShowDialog();
                itemType = Minvoice.item;
                ReportNameInvoice = Minvoice.ReportNameInvoice;
                if (itemType.Length == 0)
                {
                    return;
                }
                int itemCount = itemType.Length;
                long[] Rptid = new long[itemCount];
                Rptid = Minvoice.itemid;

                string strWithAddress = "N";
                // The address checkbox becomes the "Y"/"N" HeaderVisible parameter that every
                // viewer in this file receives.
                if (ChkWithAddress.Checked == true)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }
            
            ABM_6.Reports.Master.rptViewer objrptviewer = new Reports.Master.rptViewer();
            objrptviewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            // When the dialog returns fewer than two report names, the second name equals the
            // first, so the single-viewer branch runs.
            string strReportName2 = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                strReportName2 = ReportNameInvoice[1].ToString() + ".rpt";
            }

            // If both names match, one viewer gets every report ID. Otherwise the first report
            // gets only the first ID and a second viewer gets the rest.
            if (strReportName2 == objrptviewer.ReportName)
            {
                objrptviewer.ReportPath = Program.oGlobal.RptPath;
                // An unticked preview box sets DirectPrint to "T". A ticked box leaves the
                // viewer's default, which shows the report first.
                if (chkPrintPreview.Checked == false)
                {
                    objrptviewer.DirectPrint = "T";
                }
                // DMFactor comes from the MaxCounter1 key of the DBSalesGInvoiceList section. If
                // the key is missing, the string "20" is used.
                string MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> objparam = new List<AmisysItem>();                
                objparam.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                objparam.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                objparam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objrptviewer.ParameterList = objparam;
                objrptviewer.intid = id;
                objrptviewer.Rptid = Rptid;
                objrptviewer.Show();
            }
            else
            {
                objrptviewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objrptviewer.DirectPrint = "T";
                }
                string MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> objparam = new List<AmisysItem>();               
                    objparam.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    objparam.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                    objparam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    objrptviewer.ParameterList = objparam;                
                objrptviewer.intid = id;

                // The first viewer gets only the first selected report ID as a one-element array.
                long[] Rptid1 = new long[1];
                Rptid1[0] = Rptid[0];                
                objrptviewer.Rptid = Rptid1;
                objrptviewer.Show();

                objrptviewer = new Reports.Master.rptViewer();
                objrptviewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                objrptviewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objrptviewer.DirectPrint = "T";
                }
                MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                objparam = new List<AmisysItem>();           
                    objparam.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    objparam.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                    objparam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    objrptviewer.ParameterList = objparam;
                objrptviewer.intid = id;

                // The second viewer gets the remaining IDs, shifted down by one. With report IDs
                // {7, 8, 9}, itemCount is 3, the first viewer gets {7} and this one gets {8, 9}.
                long[] Rptid2 = new long[itemCount - 1];
                for (int i = 0; i < itemCount - 1; i++)
                {
                    Rptid2[i] = Rptid[i + 1];
                }
                objrptviewer.Rptid = Rptid2;
                objrptviewer.Show();
            }
        }
        /// <summary>
        /// Prints the ticked invoices like Print_Invoice, but passes the IDs as a comma-joined
        /// string parameter, together with GST, state and charges-group parameters. strFlag is the
        /// combo text chosen in btnPrintNew_Click.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int intTotalRows = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            string strID = "";
            string strID2 = "";
            List<long> strIds = new List<long>();
            
            for (int row = 0; row < intTotalRows; row++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, row].Value))
                {
                    lngId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                    // Each ID is added with a trailing comma, so ticking IDs 12 and 15 builds
                    // "12,15," here.
                    strID = strID + lngId.ToString() + ",";
                    intSelRecs++;
                }

            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Runs only when at least one row was ticked, so the string is never empty here.
            // Removing the last comma turns "12,15," into "12,15".
            strID = strID.Substring(0, strID.Length - 1);            

            string flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew Minvoice = new Forms.Invoice.frmInvoiceMultiTypeNew();
            Minvoice.SectionName = "DBSalesGInvoiceList";
            // "Invoice" maps to flag "0". Any other type passes its last character, so "Invoice3"
            // gives "3" and "Invoice2" gives "2".
            if (strFlag == "Invoice")
            {
                Minvoice.InvoiceFlag = "0";
            }
            else
            {
                Minvoice.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
            }
            
            Minvoice.ShowDialog();
            itemType = Minvoice.item;
            // strID2 holds the ID list returned by the dialog. Each viewer gets it as strIds2,
            // next to the invoice IDs in strIds1.
            strID2 = Minvoice.Ids;
            ReportNameInvoice = Minvoice.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            int itemCount = itemType.Length;            

            string strWithAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                strWithAddress = "Y";
            }
            else
            {
                strWithAddress = "N";
            }

            ABM_6.Reports.Master.rptViewer objrptviewer = new Reports.Master.rptViewer();
            objrptviewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            string strReportName2 = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                strReportName2 = ReportNameInvoice[1].ToString() + ".rpt";
            }

            // Both branches build the same parameter list. The else branch also opens a second
            // viewer for the second report name, with an identical parameter list.
            if (strReportName2 == objrptviewer.ReportName)
            {
                objrptviewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objrptviewer.DirectPrint = "T";
                }
                
                string MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> objparam = new List<AmisysItem>();
                objparam.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                // Invoice selection reaches the report through this string parameter. Unlike
                // Print_Invoice, no intid or Rptid arrays are set.
                objparam.Add(new AmisysItem("strIds1", 0, strID, 0));
                objparam.Add(new AmisysItem("strIds2", 0, strID2, 0));
                objparam.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                objparam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objparam.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                objparam.Add(new AmisysItem("State", 0, "Gujarat", 0));
                objparam.Add(new AmisysItem("StateCode", 0, "24", 0));
                // The remaining parameters come from the GST number and charges group in the
                // global settings, and from fixed state text and code.
                objparam.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                objrptviewer.ParameterList = objparam;
                objrptviewer.Show();
            }
            else
            {
                objrptviewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objrptviewer.DirectPrint = "T";
                }

                string MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> objparam = new List<AmisysItem>();
                objparam.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                objparam.Add(new AmisysItem("strIds1", 0, strID, 0));
                objparam.Add(new AmisysItem("strIds2", 0, strID2, 0));
                objparam.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                objparam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objparam.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                objparam.Add(new AmisysItem("State", 0, "Gujarat", 0));
                objparam.Add(new AmisysItem("StateCode", 0, "24", 0));
                objparam.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objrptviewer.ParameterList = objparam;
                objrptviewer.Show();

                objrptviewer = new Reports.Master.rptViewer();
                objrptviewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                objrptviewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objrptviewer.DirectPrint = "T";
                }

                MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                objparam = new List<AmisysItem>();
                objparam.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                objparam.Add(new AmisysItem("strIds1", 0, strID, 0));
                objparam.Add(new AmisysItem("strIds2", 0, strID2, 0));
                objparam.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                objparam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objparam.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                objparam.Add(new AmisysItem("State", 0, "Gujarat", 0));
                objparam.Add(new AmisysItem("StateCode", 0, "24", 0));
                objparam.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                objrptviewer.ParameterList = objparam;
                objrptviewer.Show();
            }
        }
        /// <summary>
        /// Prints a packing slip for the ticked, visible rows. The layout is double or single
        /// depending on the print-list text.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int intTotalRows = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            List<long> strIds = new List<long>();
            string strID = "";
            for (int row = 0; row < intTotalRows; row++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, row].Value))
                {
                    // Rows hidden by the current filter are skipped even when ticked, so only what
                    // the user can see is printed.
                    if (dataGridView1.Rows[row].Visible == true)
                    {
                        // A ticked visible row must have a non-null column 5 that is not
                        // "reference". One such row stops the whole print with a message, and
                        // nothing is printed.
                        if (dataGridView1[5, row].Value != null && dataGridView1[5, row].Value.ToString() != "reference")
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                            strID = strID + lngId.ToString() + ",";
                            intSelRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // At least one ID was added, so the trailing comma is present and can be cut.
            strID = strID.Substring(0, strID.Length - 1);
           
            string strWithAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                strWithAddress = "Y";
            }
            else
            {
                strWithAddress = "N";
            }
            // The header text is fixed with spaced letters and sent as the Header parameter.
            string header = "P A C K I N G   S L I P";           
            ABM_6.Reports.Master.rptViewer objrptviewer = new Reports.Master.rptViewer();
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                objrptviewer.ReportName = "rptPackingSlipDouble.Rpt";
            }            
            else
            {
                objrptviewer.ReportName = "rptPackingSlip.Rpt";
            }
            objrptviewer.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                objrptviewer.DirectPrint = "T";
            }
            // This routine reads its counter from the ChallanList section, key MaxCounter1, with
            // "20" as the default.
            string MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> objparam = new List<AmisysItem>();
            objparam.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
            objparam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            objparam.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
            objparam.Add(new AmisysItem("Header", 0, header, 0));
            objparam.Add(new AmisysItem("strIds1", 0, strID, 0));

            objrptviewer.ParameterList = objparam;
            objrptviewer.Show();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Chooses a print routine from the exact text of cmbPrintList. Each group of names goes to
        /// one method, and any text not listed falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string PrintType = cmbPrintList.Text;
                // These four types go to Print_Invoice1, which gets the type name so it can derive
                // the dialog's invoice flag.
                if ((PrintType == "Invoice") || (PrintType == "Invoice2") || (PrintType == "Invoice3") || (PrintType == "Invoice4"))
                {
                    Print_Invoice1(PrintType);
                }
                else if ((PrintType == "Invoice1") || (PrintType == "Invoice5") || (PrintType == "Invoice9"))
                {
                    Print_Invoice2();
                }
                else if ((PrintType == "GST Summary") || (PrintType == "TCS Summary") || (PrintType == "GST Summary-HSNDetails") || (PrintType == "GST Summary-Details") || (PrintType == "CustWise GST Summary") || (PrintType == "CustWise GST Summary-Details"))
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if ((PrintType == "Challan") || (PrintType == "Challan(Gujarati)") || (PrintType == "Challan Trasport")
                    || (PrintType == "Challan-Double") || (PrintType == "Packing Slip") || (PrintType == "Transport"))
                {
                    Print_DelivaryChallan_Double();
                }
                else if (PrintType == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {               
                    Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            { }
        }

        /// <summary>
        /// Prints a GST or TCS summary for the ticked, visible invoices. The header holds the
        /// period's from and to dates, and the report file comes from the print-list text.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strSelectedId = "";
                int intTotalRows = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int intSelRecs = 0;

                // This loop runs to Rows.Count, so unlike the other print loops it also checks the
                // grid's last row.
                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        long lngId = 0;
                        //row Is Visible Display when Show Without Reference is Checked. 
                        if (dataGridView1.Rows[row].Visible == true)
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                            strSelectedId = strSelectedId + lngId.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }

                // Stops with a message when nothing is ticked. In that case strSelectedId is still
                // empty.
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strSelectedId.Length > 0)
                {
                    strSelectedId = strSelectedId.Substring(0, strSelectedId.Length - 1);
                }

                string strWithAddress = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strWithAddress = "Y";
                }
                else
                {
                    strWithAddress = "N";
                }

                ABM_6.Reports.Master.rptViewer objrptviewer = new Reports.Master.rptViewer();
                // Each summary name maps to its own report file. Text that matches no case leaves
                // ReportName unset before the viewer is shown.
                if (cmbPrintList.Text == "GST Summary")
                {
                    objrptviewer.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    objrptviewer.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    objrptviewer.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    objrptviewer.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    objrptviewer.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    objrptviewer.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    objrptviewer.ReportName = "rptSalesGSTSummary1.rpt";
                }
                // Dates use the short date format of the current culture, for example "From :
                // 01/04/2024   To :  31/03/2025" under a dd/MM/yyyy culture.
                string gstSummary = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                objrptviewer.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> objparam = new List<AmisysItem>();
                objparam.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                objparam.Add(new AmisysItem("strIds1", 0, strSelectedId, 0));
                objparam.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear,0));
                objparam.Add(new AmisysItem("Header", 0, gstSummary, 0));
                objparam.Add(new AmisysItem("FromDate", 0, FromDate.ToShortDateString(), 0));
                objparam.Add(new AmisysItem("ToDate", 0, ToDate.ToShortDateString(), 0));
                // "--ALL--" is sent as an empty SubHeader. Any other registered-type choice is
                // sent as its own text.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    objparam.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    objparam.Add(new AmisysItem("SubHeader", 0, "", 0));
                }
                objrptviewer.ParameterList = objparam;
                objrptviewer.Show();

                // After the viewer opens, the select-all box and every row's tick are cleared, so
                // the next print starts with nothing selected.
                chkSelectAll.Checked = false;
                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                {
                    dataGridView1[0, row].Value = 0;
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            { }
        }

        /// <summary>
        /// Prints the invoice challan report for the ticked, visible rows, using the same column 5
        /// "reference" rule as the packing slip.
        /// </summary>
        public void Print_Challan()
        {
            int intTotalRows = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            List<long> strIds = new List<long>();
            string strID = "";
            for (int row = 0; row < intTotalRows; row++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, row].Value))
                {
                    if (dataGridView1.Rows[row].Visible == true)
                    {
                        if (dataGridView1[5, row].Value != null && dataGridView1[5, row].Value.ToString() != "reference")
                        {
                            lngId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                            strID = strID + lngId.ToString() + ",";
                            intSelRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            strID = strID.Substring(0, strID.Length - 1);

            string strWithAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                strWithAddress = "Y";
            }
            else
            {
                strWithAddress = "N";
            }

            ABM_6.Reports.Master.rptViewer objrptviewer = new Reports.Master.rptViewer();
            objrptviewer.ReportName = "rptInvoiceChallan.Rpt";
            objrptviewer.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                objrptviewer.DirectPrint = "T";
            }
            // Unlike the packing slip, this reads the MaxCounter key, not MaxCounter1, from
            // ChallanList. The Header parameter is the print-list text itself.
            string MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<AmisysItem> objparam = new List<AmisysItem>();
            objparam.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
            objparam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            objparam.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
            objparam.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            objparam.Add(new AmisysItem("strIds1", 0, strID, 0));

            objrptviewer.ParameterList = objparam;
            objrptviewer.Show();
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections when the form closes. It
        /// then puts a new form instance in Program.frmZGInvoiceList, so the shared reference no
        /// longer points at the closed form.
        /// </summary>
        private void frmGInvoiceBELLEVIO1List_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new Forms.GInvoice.frmGInvoiceBELLEVIO1List();
        }

        /// <summary>
        /// Counts ticked rows but stops at the second one, so intSelRecs comes back as 0, 1 or 2.
        /// intID holds the ID of the last ticked row reached, and intRow records that row's index.
        /// With rows 2 and 5 ticked, intSelRecs is 2, intID is row 5's ID and intRow is 5. With
        /// nothing ticked, intID and intRow keep their earlier values.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int row = 0; row < rows - 1; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", row].Value.ToString());                      
                        intSelRecs = intSelRecs + 1;
                        intRow = row;
                        if (intSelRecs > 1)
                        {
                            // Callers only need to know "none, one or more than one", so the scan
                            // stops as soon as a second selection is found.
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            { }
        }

        /// <summary>
        /// Prints the ticked invoices with the fixed HD invoice report. The IDs go in as a
        /// comma-joined strIds1, and strIds2 is always "1".
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intTotalRows = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            long[] id = new long[intTotalRows];
            List<long> strIds = new List<long>();
            string strID = "";

            string strID2 = "";
            for (int row = 0; row < intTotalRows; row++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, row].Value))
                {
                    lngId = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                    id[intSelRecs] = lngId;
                    strID = strID + lngId.ToString() + ",";
                    intSelRecs++;
                }

            }
            if (intSelRecs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // At least one row was ticked, so the trailing comma exists and is removed.
            strID = strID.Substring(0, strID.Length - 1);

            int itemCount = 1;
            
            long[] Rptid = new long[itemCount];
            Rptid[0] = 1;
            strID2 = "1";
            
            string strWithAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                strWithAddress = "Y";
            }
            else
            {
                strWithAddress = "N";
            }
           
            ABM_6.Reports.Master.rptViewer objrptviewer = new Reports.Master.rptViewer();
            objrptviewer.ReportName = "rptInvoiceHDReport.rpt";
            objrptviewer.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                objrptviewer.DirectPrint = "T";
            }
            // The counter comes from the same DBSalesGInvoiceList MaxCounter1 key as the invoice
            // prints, with "20" as the default.
            string MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> objparam = new List<AmisysItem>();
            objparam.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
            objparam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            objparam.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
            objparam.Add(new AmisysItem("strIds1", 0, strID, 0));
            objparam.Add(new AmisysItem("strIds2", 0, strID2, 0));

            objrptviewer.ParameterList = objparam;
            objrptviewer.Show();

        }

        /// <summary>
        /// Refills the grid when the payment-days checkbox is clicked. Unlike the other refresh
        /// handlers it has no local catch, so any exception from the fill leaves the handler.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
    }

}
