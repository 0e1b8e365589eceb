/*
 * Prints invoices, delivery challans, packing slips and transport copies for the rows ticked in
 * the invoice list grid, and handles grid events that refill the grid, open an invoice's
 * transactions or manually clear a bill. Every print routine walks the grid rows except the last
 * one. It collects the IM_Id of each row whose first column is ticked and hands the ids to an
 * rptViewer, either as Int64 arrays or as a comma-separated strIds1 parameter, along with
 * HeaderVisible, DMFactor and FooterName values. btnPrintNew_Click picks the print routine from
 * the text of cmbPrintList. Manual clearing sets the shared GvId and intRow fields, and
 * Update_FillGV then uses them to reload that one invoice into dt and re-sort it before GvId is
 * reset to 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using ABM_6.Reports.Master;
using Weldano;
using ObbeNix;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDRARALIOList : Form
    {
        /// <summary>
        /// Refills the invoice grid whenever the reference checkbox changes; any exception is shown
        /// to the user and written to the exception log instead of propagating.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                // The message carries the form name and the running method's name, read by
                // reflection, so each log entry shows where the failure happened; this same
                // show-and-log block repeats in each handler in this form.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction form modally for the invoice on the current row, passing its id,
        /// number, date, customer name and bill amount as read from the named grid columns.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int row = dr.Index;

                // The last grid row is skipped here, as in every row loop in this file, so it
                // never yields an invoice id.
                if (dataGridView1.Rows.Count - 1 == row)
                    return;

                // The id is converted through its string form, so an empty or non-numeric IM_Id
                // cell throws and ends in the catch below.
                Int64 Inv_ID = Convert.ToInt64(dataGridView1["IM_Id", row].Value.ToString());

                frmTranaction frm = new frmTranaction();
                frm.Id = Inv_ID;
                frm.InvoiceNum = dataGridView1["IM_InvoiceNo", row].Value.ToString();
                // IM_Date is parsed from its text using the current culture's date format.
                frm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", row].Value.ToString());
                frm.AccName = dataGridView1["CustName", row].Value.ToString();
                frm.Amt = dataGridView1["IM_BillAmt", row].Value.ToString();

                frm.TableName = "invoice_transaction";
                frm.StartPosition = FormStartPosition.CenterParent;

                // ShowDialog blocks this handler until the transaction form closes.
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refills the grid when the agent list selection changes, with the same show-and-log error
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent list 430 pixels right of and 96 pixels below gbWork's location, sizes
        /// it to 420 by 350, and sets its company object, INI section name and the agent group
        /// number from global settings; nothing is filled or shown here.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices using the report names and item ids chosen in the multi-type
        /// dialog, with one viewer when a single report applies and two viewers when the dialog
        /// returns two different report names.
        /// </summary>
        public void Print_Invoice()
        {
            int introw = dataGridView1.Rows.Count - 1;
            Int32 selRow = 0;
            // The array is sized to every candidate row, but only the first selRow slots are
            // filled; the remaining slots stay 0 and are passed to the viewer as they are.
            Int64[] invoiceId = new Int64[introw];
            List<Int64> TotInvoiceSelId = new List<Int64>();
            for (int i = 0; i < introw; i++)
            {
                Int64 intMRow = 0;
                // Convert.ToBoolean returns false for a null cell, so rows whose check cell was
                // never touched count as unticked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intMRow = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    invoiceId[selRow] = intMRow;
                    selRow++;
                }
            }
            if (selRow == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

            // The dialog supplies the chosen items, their ids in itemid and one or two report
            // names, which are read back after it closes.
            Invoice.frmInvoiceMultiTypeNew frmgg = new Invoice.frmInvoiceMultiTypeNew();
            frmgg.ShowDialog();

            itemType = frmgg.item;
            ReportNameInvoice = frmgg.ReportNameInvoice;
            // An empty item list is taken as cancel, and nothing is printed.
            if (itemType.Length == 0)// that means its canceled
                return;

            int j = itemType.Length;
            Int64[] invoiceIdMulti = new Int64[j];
            invoiceIdMulti = frmgg.itemid;
            string intValue;
            string strWithAddress = "N";
            // HeaderVisible is sent to the report as "Y" when ChkWithAddress is ticked and "N"
            // otherwise.
            if (ChkWithAddress.Checked)
                strWithAddress = "Y";
            else
                strWithAddress = "N";

            rptViewer frmRptViewer = new rptViewer();

            frmRptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string rptname = ReportNameInvoice[0].ToString() + ".rpt";
            // rptname starts as the first report name and changes only when a second name exists,
            // so the test below is true when there is one name or when both names are equal.
            if (ReportNameInvoice.Length > 1)
            {
                rptname = ReportNameInvoice[1].ToString() + ".rpt";
            }


            // Example: names {"A"} or {"A","A"} with itemid {5,7,9} give one viewer for A.rpt with
            // Rptid {5,7,9}; names {"A","B"} take the else branch, giving A.rpt with {5} and B.rpt
            // with {7,9}.
            if (rptname == frmRptViewer.ReportName)
            {
                frmRptViewer.ReportPath = Program.oGlobal.RptPath;

                // DirectPrint is set to "T" only when preview is off; with preview on, it is left
                // at the viewer's own default.
                if (chkPrintPreview.Checked == false)
                    frmRptViewer.DirectPrint = "T";



                // DMFactor comes from MaxCounter1 in the DBSalesInvoiceList section of the company
                // INI, and falls back to "20" when the key is absent.
                intValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> aiParaletter = new List<AmisysItem>();
                aiParaletter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                aiParaletter.Add(new AmisysItem("DMFactor", 0, intValue, 0));
                aiParaletter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                frmRptViewer.ParameterList = aiParaletter;
                // intid receives the full grid id array, including any trailing 0 slots, and Rptid
                // receives every item id the dialog returned.
                frmRptViewer.intid = invoiceId;
                frmRptViewer.Rptid = invoiceIdMulti;
                frmRptViewer.Show();
            }
            else
            {
                frmRptViewer.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                    frmRptViewer.DirectPrint = "T";



                intValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> aiParaletter = new List<AmisysItem>();
                aiParaletter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                aiParaletter.Add(new AmisysItem("DMFactor", 0, intValue, 0));
                aiParaletter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                frmRptViewer.ParameterList = aiParaletter;
                frmRptViewer.intid = invoiceId;
                // The first viewer is limited to the first chosen item id.
                long[] a = new long[1];
                a[0] = invoiceIdMulti[0];
                frmRptViewer.Rptid = a;
                frmRptViewer.Show();

                // A second viewer instance is built for the second report name, with the same
                // three parameters and the same invoice ids.
                frmRptViewer = new rptViewer();

                frmRptViewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                frmRptViewer.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                    frmRptViewer.DirectPrint = "T";



                intValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                aiParaletter = new List<AmisysItem>();
                aiParaletter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                aiParaletter.Add(new AmisysItem("DMFactor", 0, intValue, 0));
                aiParaletter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                frmRptViewer.ParameterList = aiParaletter;
                frmRptViewer.intid = invoiceId;
                // The second viewer gets the remaining item ids: itemid {5,7,9} gives b = {7,9},
                // and a single item gives an empty b.
                long[] b = new long[j - 1];

                for (int ii = 0; ii < j - 1; ii++)
                {
                    b[ii] = invoiceIdMulti[ii + 1];
                }

                frmRptViewer.Rptid = b;
                frmRptViewer.Show();
            }
        }

        /// <summary>
        /// Prints the ticked invoices like Print_Invoice, but sends the invoice ids and the
        /// dialog's type ids to the report as comma-separated strIds1 and strIds2 parameters
        /// instead of id arrays; the dialog is opened with the DBSalesInvoiceList section and the
        /// "OLD" flag.
        /// </summary>
        public void Print_Invoice1()
        {
            int introw = dataGridView1.Rows.Count - 1;
            Int32 selRow = 0;
            string strInvoiceId ="";
            string strtype = "";
            List<Int64> TotInvoiceSelId = new List<Int64>();
            for (int i = 0; i < introw; i++)
            {
                Int64 intMRow = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intMRow = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Ticked ids 12, 15 and 20 build "12,15,20,", and the trailing comma is cut
                    // after the loop.
                    strInvoiceId = strInvoiceId +  intMRow.ToString() + ",";
                    selRow++;
                }
            }
            
            if (selRow == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // selRow is above zero here, so the string holds at least one id and one trailing
            // comma to drop.
            strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length-1);
            string strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

            Invoice.frmInvoiceMultiTypeNew frmgg = new Invoice.frmInvoiceMultiTypeNew();
            frmgg.SectionName = "DBSalesInvoiceList";
            frmgg.InvoiceFlag = "OLD";
            frmgg.ShowDialog();

            itemType = frmgg.item;
            // Ids is the dialog's id list in text form, and it is passed unchanged as strIds2.
            strtype = frmgg.Ids;
            ReportNameInvoice = frmgg.ReportNameInvoice;
            if (itemType.Length == 0)// that means its canceled
                return;

            int j = itemType.Length;
            
            string strWithAddress = "N";
            if (ChkWithAddress.Checked)
                strWithAddress = "Y";
            else
                strWithAddress = "N";

            rptViewer frmRptViewer = new rptViewer();

            frmRptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string rptname = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                rptname = ReportNameInvoice[1].ToString() + ".rpt";
            }


            // This uses the same one-or-two-viewer rule as Print_Invoice, but here both viewers
            // get identical parameters, and only the report name differs between them.
            if (rptname == frmRptViewer.ReportName)
            {
                frmRptViewer.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                    frmRptViewer.DirectPrint = "T";



                string intValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> aiParaletter = new List<AmisysItem>();
                aiParaletter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                aiParaletter.Add(new AmisysItem("strIds1", 0, strInvoiceId, 0));
                aiParaletter.Add(new AmisysItem("strIds2", 0, strtype, 0));
                aiParaletter.Add(new AmisysItem("DMFactor", 0, intValue, 0));
                aiParaletter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                frmRptViewer.ParameterList = aiParaletter;
                frmRptViewer.Show();
            }
            else
            {
                frmRptViewer.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                    frmRptViewer.DirectPrint = "T";



                string intValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> aiParaletter = new List<AmisysItem>();
                aiParaletter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                aiParaletter.Add(new AmisysItem("strIds1", 0, strInvoiceId, 0));
                aiParaletter.Add(new AmisysItem("strIds2", 0, strtype, 0));
                aiParaletter.Add(new AmisysItem("DMFactor", 0, intValue, 0));
                aiParaletter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                frmRptViewer.ParameterList = aiParaletter;
                frmRptViewer.Show();

                // The second viewer uses the second report name with the same five parameters,
                // including both id strings.
                frmRptViewer = new rptViewer();

                frmRptViewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                frmRptViewer.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                    frmRptViewer.DirectPrint = "T";



                intValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                aiParaletter = new List<AmisysItem>();
                aiParaletter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                aiParaletter.Add(new AmisysItem("strIds1", 0, strInvoiceId, 0));
                aiParaletter.Add(new AmisysItem("strIds2", 0, strtype, 0));
                aiParaletter.Add(new AmisysItem("DMFactor", 0, intValue, 0));
                aiParaletter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                frmRptViewer.ParameterList = aiParaletter;
                frmRptViewer.Show();
            }
        }

        /// <summary>
        /// Prints a packing slip for the ticked, visible rows, using the double or single layout
        /// depending on the print list text.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int introw = dataGridView1.Rows.Count - 1;
            Int32 selRow = 0;
            List<Int64> TotChallanId = new List<Int64>();
            string strIDs = "";
            for (int i = 0; i < introw; i++)
            {
                Int64 intMRow = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Ticked rows that are hidden are ignored without any message.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // A ticked visible row with a null column 5 or the value "reference" stops
                        // the whole print with a message, even when the other ticked rows are
                        // valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intMRow = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIDs = strIDs + intMRow.ToString() + ",";
                            selRow++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }


                }
            }

            if (selRow == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            strIDs = strIDs.Substring(0, strIDs.Length - 1);

            string strWithAddress = "N";
            if (ChkWithAddress.Checked)
                strWithAddress = "Y";
            else
                strWithAddress = "N";
            // In this method the header is always the packing slip text, whichever layout is
            // chosen.
            string strHeader = "P A C K I N G   S L I P";
            rptViewer frmRptViewer = new rptViewer();

            // Only the exact text "Packing Slip-Double" selects the double layout; any other text
            // prints the single layout.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                frmRptViewer.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else
            {
                
                frmRptViewer.ReportName = "rptPackingSlip.Rpt";
                            

            }
            frmRptViewer.ReportPath = Program.oGlobal.RptPath;

            if (chkPrintPreview.Checked == false)
                frmRptViewer.DirectPrint = "T";

            // DMFactor is read from MaxCounter1 in the ChallanList INI section, not in the invoice
            // section.
            string intValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> aiParaletter = new List<AmisysItem>();
            aiParaletter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
            aiParaletter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            aiParaletter.Add(new AmisysItem("DMFactor", 0, intValue, 0));
            aiParaletter.Add(new AmisysItem("Header", 0, strHeader, 0));
            aiParaletter.Add(new AmisysItem("strIds1", 0, strIDs, 0));
            frmRptViewer.ParameterList = aiParaletter;
            frmRptViewer.Show();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Sends the print request to a routine chosen by the exact text of cmbPrintList, and any
        /// exception thrown inside that routine is shown and logged here.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string strPrinttype = cmbPrintList.Text;
                if (strPrinttype == "Invoice")
                {
                    Print_Invoice1();
                }
                else if (strPrinttype == "Challan" || strPrinttype == "Packing Slip" ||strPrinttype=="Transport")
                {
                    // "Challan", "Packing Slip" and "Transport" all go to one routine, which picks
                    // the header and report from the same text.
                    Print_DelivaryChallan_Double();
                }
                else if (strPrinttype == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    // Any other text, including an empty selection, prints through
                    // Print_InvoiceListNew.
                    Print_InvoiceListNew();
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
        /// Prints ticked, visible rows through rptInvoiceChallan, using the same row rules as the
        /// packing slip routine, with the print list text itself as the report header.
        /// </summary>
        public void Print_Challan()
        {
            int introw = dataGridView1.Rows.Count - 1;
            Int32 selRow = 0;
            List<Int64> TotChallanId = new List<Int64>();
            string strIDs = "";
            for (int i = 0; i < introw; i++)
            {
                Int64 intMRow = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intMRow = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIDs = strIDs + intMRow.ToString() + ",";
                            selRow++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }


                }
            }

            if (selRow == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            strIDs = strIDs.Substring(0, strIDs.Length - 1);


            string strWithAddress = "N";
            if (ChkWithAddress.Checked)
                strWithAddress = "Y";
            else
                strWithAddress = "N";


            rptViewer frmRptViewer = new rptViewer();
            frmRptViewer.ReportName = "rptInvoiceChallan.Rpt";
            frmRptViewer.ReportPath = Program.oGlobal.RptPath;

            if (chkPrintPreview.Checked == false)
                frmRptViewer.DirectPrint = "T";

            // Unlike the other challan routines, this one reads the MaxCounter key rather than
            // MaxCounter1 from the ChallanList section.
            string intValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<AmisysItem> aiParaletter = new List<AmisysItem>();
            aiParaletter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
            aiParaletter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            aiParaletter.Add(new AmisysItem("DMFactor", 0, intValue, 0));
            aiParaletter.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            aiParaletter.Add(new AmisysItem("strIds1", 0, strIDs, 0));
            frmRptViewer.ParameterList = aiParaletter;
            frmRptViewer.Show();
        }

        /// <summary>
        /// On close, clears the global customer, item, supplier and agent selections so that later
        /// forms do not start with this form's choices.
        /// </summary>
        private void frmInvoiceDRARALIOList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Program.frmZInvoiceList is replaced by a fresh instance, so later use of that global
            // gets a new form and not this closed one.
            Program.frmZInvoiceList = new frmInvoiceDRARALIOList();
        }

        /// <summary>
        /// Reports through intSelRecs whether zero, one or more than one row is ticked, and through
        /// intID the id of the last ticked row it reached.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs,ref Int64 intID)
        {
            try
            {

                //chk selected nos of row 

                int intRow = dataGridView1.Rows.Count;
                // intID is not reset, so when no row is ticked it keeps the value the caller
                // passed in.
                intSelRecs = 0;

                for (int i = 0; i < intRow - 1; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs++;  // to take count of how many are chked
                        // The local intRow holds the row count, while this.intRow is the form
                        // field, which receives the index of the ticked row.
                        this.intRow = i;
                        // The scan stops at the second ticked row: with rows 1, 4 and 6 ticked it
                        // returns 2, with intID and this.intRow taken from row 4, so callers see
                        // at most 2.
                        if (intSelRecs > 1)  //as we are taking only one row at a time so come out
                            return;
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
        /// Prints the ticked invoices through InvoiceHDReport.rpt, passing their ids as a comma
        /// list in strIds1 and the fixed value "1" in strIds2.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int introw = dataGridView1.Rows.Count - 1;
            Int32 selRow = 0;
            Int64[] invoiceId = new Int64[introw];
            List<Int64> TotInvoiceSelId = new List<Int64>();
            string strIDs="";

            for (int i = 0; i < introw; i++)
            {
                Int64 intMRow = 0;

                // Unlike the challan routines, this one has no visibility or column 5 check, so
                // hidden and reference rows are included when they are ticked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intMRow = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    invoiceId[selRow] = intMRow;
                    strIDs = strIDs + intMRow.ToString() + ",";

                    selRow++;
                   
                    
                }
            }

            // With nothing ticked, the user gets a different prompt from the other routines and
            // nothing is printed.
            if (selRow <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            
            strIDs = strIDs.Substring(0, strIDs.Length - 1);
            Int32 intRpt = 1;
            Int64[] Rptid = new Int64[intRpt];
            Rptid[0] = 1;            
            // strView is the fixed "1" passed as strIds2.
            string strView = "1";
            
            string strWithAddress;
            if (ChkWithAddress.Checked)
                strWithAddress = "Y";
            else
                strWithAddress = "N";



                rptViewer frmRptViewer = new rptViewer();
                frmRptViewer.ReportName = "InvoiceHDReport.rpt";
                
                frmRptViewer.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                    frmRptViewer.DirectPrint = "T";



                string intValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> aiParaletter = new List<AmisysItem>();
                aiParaletter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                aiParaletter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                aiParaletter.Add(new AmisysItem("DMFactor", 0, intValue, 0));
                aiParaletter.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                aiParaletter.Add(new AmisysItem("strIds2", 0, strView, 0));

                frmRptViewer.ParameterList = aiParaletter;
                frmRptViewer.Show();
           
        }

        /// <summary>
        /// Refills the grid each time the payment-days checkbox is clicked.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual clear flag of the invoice on the current row after the user confirms,
        /// then reloads just that row in the grid.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                    return;

                // intRow and GvId are form fields; GvId must be set here because Update_FillGV
                // reads it below.
                if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                    return;


                // The colours are compared through their string forms; a LightYellow background in
                // column 3 marks a row that may not be cleared.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                string m_IsClear;
                // A missing or empty IM_RMClear is treated as "F".
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                    m_IsClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                else
                    m_IsClear = "F";

                string Mflag;
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                    Mflag = dataGridView1["Flag", intRow].Value.ToString();
                else
                    Mflag = "F";

                // A bill whose Flag is "C" and that was not cleared manually is refused as already
                // clear, so only manually cleared bills can be uncleared.
                if (Mflag == "C" && m_IsClear == "F")
                {

                    MessageBox.Show("This bill is already Clear");
                    return;
                }


                // A bill that was manually cleared ("T") is offered for unclearing, which writes
                // "F".
                if (m_IsClear == "T")//check if record is PREVIOUSLY CLEAR than
                {
                    switch (MessageBox.Show("Record is Already " + " Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // The GvId > 0 guard skips the database call when no valid id was
                            // read.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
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
                    // Any other IM_RMClear value is offered for clearing, which writes "T".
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
                // The row is reloaded after either answer, including No, and GvId is reset to 0
                // only afterwards because Update_FillGV reads it.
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

        /// <summary>
        /// Shows the period selector only while checkBox1 is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
                amisysPeriod1.Visible = true;
            else
                amisysPeriod1.Visible = false;
        }
        /// <summary>
        /// Reloads the single invoice GvId under the current filter, swaps it into dt, re-sorts the
        /// table and rebinds the grid.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable MyTable = new DataTable();
            // Only the invoice with id GvId is read, so MyTable holds at most that invoice's row
            // when the filter still matches it.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref MyTable, ObjInvoiceFilter,GvId);
            if(MyTable.Rows.Count>0)
            {
                DataRow[] foundRows;
                // The old copy of the row is located by IM_Id and removed, and ImportRow adds the
                // fresh copy at the end of dt.
                foundRows = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(foundRows[0]);
                dt.Rows.RemoveAt(index);
                dt.ImportRow(MyTable.Rows[0]);

            }
            // Sorting by date and then invoice number moves the imported row back to its place; dt
            // is replaced by the new sorted table, which also happens when nothing was reloaded.
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            // Row colours and totals are recalculated after rebinding, because the grid now holds
            // new rows.
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Refills the grid only while FilterFlag is "T"; any other value leaves the grid as it is.
        /// </summary>
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if(FilterFlag=="T")
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// After each column header click, which can re-sort the grid, row colours and totals are
        /// recalculated.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Prints delivery challans, packing slips or transport copies for the ticked, visible
        /// rows, choosing the header and the report from the print list text.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int introw = dataGridView1.Rows.Count - 1;
            Int32 selRow = 0;
            List<Int64> TotChallanId = new List<Int64>();
            string strIDs = "";
            for (int i = 0; i < introw; i++)
            {
                Int64 intMRow = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            intMRow = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIDs = strIDs + intMRow.ToString() + ",";
                            selRow++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }


                }
            }

            if (selRow == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            strIDs = strIDs.Substring(0, strIDs.Length - 1);

            string strWithAddress = "N";
            if (ChkWithAddress.Checked)
                strWithAddress = "Y";
            else
                strWithAddress = "N";
            string strHeader = "P A C K I N G   S L I P";
            // "Challan" gets the delivery challan header, and every other text, including "Packing
            // Slip" and "Transport", gets the packing slip header.
            if(cmbPrintList.Text== "Challan")
                strHeader = "D E L I V E R Y  C H A L L A N";
            else
            {
                strHeader = "P A C K I N G   S L I P";                
            }
            rptViewer frmRptViewer = new rptViewer();
            frmRptViewer.ReportPath = Program.oGlobal.RptPath;
            // The report is DeliveryChallanReport unless the text is "Transport"; for example,
            // "Transport" prints rptTransportCopy with the packing slip header.
            frmRptViewer.ReportName = "DeliveryChallanReport.Rpt";
            if(cmbPrintList.Text== "Transport")
                frmRptViewer.ReportName = "rptTransportCopy.Rpt";

            if (chkPrintPreview.Checked == false)
                frmRptViewer.DirectPrint = "T";
            string intValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> aiParaletter = new List<AmisysItem>();
            aiParaletter.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
            aiParaletter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            aiParaletter.Add(new AmisysItem("DMFactor", 0, intValue, 0));
            aiParaletter.Add(new AmisysItem("Header", 0, strHeader, 0));
            aiParaletter.Add(new AmisysItem("strIds1", 0, strIDs, 0));
            
            frmRptViewer.ParameterList = aiParaletter;
            frmRptViewer.Show();
        }
    }
}
