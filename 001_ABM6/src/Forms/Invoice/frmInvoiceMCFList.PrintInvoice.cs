/*
 * Holds the print, double-click, manual-clear and refresh handlers of the invoice list form, all
 * working off the rows of dataGridView1. Each print method here scans the check box in column 0,
 * stops before the grid's last row, and gathers IM_Id values as a long array, a comma-separated
 * string, or both. It then builds one or two rptViewer instances with a report name, the report
 * path, an optional DirectPrint flag and a list of AmisysItem parameters, part of them read from
 * the company INI file. btnPrintNew_Click chooses the print path from Program.OSFlag and the text
 * of cmbPrintList. Manual clearing works through the shared GvId and intRow fields:
 * btnManualClear_Click sets them and calls the data layer, Update_FillGV then refreshes just that
 * invoice, and only after that is GvId reset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ClassLibrary1;
using ABM_6.Reports.Master;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMCFList : Form
    {
        #region dataGridView1_DoubleClick
        /// <summary>
        /// Opens the current invoice's transactions in a modal frmTranaction, passing the id,
        /// number, date, customer name and bill amount read by column name from the current row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The dialog is created before the row check, so the last-row path below has to
                // dispose it before returning.
                frmTranaction Invoice = new frmTranaction();
                DataGridViewRow SelRow = new DataGridViewRow();

                SelRow = dataGridView1.CurrentRow;
                int RowIndx = SelRow.Index;

                // The grid's last row is never treated as an invoice; the loops below follow the
                // same rule by stopping at Rows.Count - 1.
                if (dataGridView1.Rows.Count - 1 == RowIndx)
                {
                    Invoice.Dispose();
                    return;
                }

                long id = Convert.ToInt64(dataGridView1["IM_Id", RowIndx].Value.ToString());
                Invoice.Id = id;
                Invoice.InvoiceNum = dataGridView1["IM_InvoiceNo", RowIndx].Value.ToString();
                // The date goes through its string form, so Convert.ToDateTime parses it with the
                // current culture's date rules.
                Invoice.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", RowIndx].Value.ToString());
                Invoice.AccName = dataGridView1["CustName", RowIndx].Value.ToString();
                Invoice.Amt = dataGridView1["IM_BillAmt", RowIndx].Value.ToString();
                Invoice.TableName = "invoice_transaction";
                Invoice.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks until the transaction form closes; only then is it disposed.
                Invoice.ShowDialog();
                Invoice.Dispose();
            }
            catch (Exception ex)
            {
                // Errors are formatted as Err ~ form name ~ method name(): message plus source,
                // shown to the user and then written to the exception log; the other handlers in
                // this form use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region lblHeader_Click
        private void lblHeader_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region alstagent_SelIndexChanged
        /// <summary>
        /// Refreshes the invoice grid when the agent list selection changes; an exception from the
        /// refill is shown and logged instead of propagating.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstagent_ShowList
        /// <summary>
        /// Sets where and how the agent list appears: offset from gbWork's location, so gbWork at
        /// (10, 20) places it at (440, 116), with a 420 by 350 size, the UserAccountList12 section,
        /// the MyCmp2 company object and the agent group number.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Print_Invoice
        /// <summary>
        /// Prints the checked invoices through report names chosen in frmInvoiceMultiTypeNew,
        /// handing the selected invoice ids to the viewer as intid and the chosen type ids as
        /// Rptid. It has no try block, so its exceptions reach the caller.
        /// </summary>
        public void Print_Invoice()
        {
             int grow = dataGridView1.Rows.Count - 1;
             int ctr = 0;
             Int64 lintid = 0;        
             // Sized to every data row so it can hold any selection; entries from ctr onward stay
             // 0, and the whole array is handed to the viewer.
             long[] intids = new long[grow];
             List<long> sendselectedids1 = new List<long>();
             for (int i = 0; i < grow; i++)
             {
                // A check box cell that was never touched has a null value, which is skipped
                // before conversion.
                if (((DataGridViewCheckBoxCell)dataGridView1[0, i]).Value != null)
                {
                    if (Convert.ToBoolean(((DataGridViewCheckBoxCell)dataGridView1[0, i]).Value) == true)
                    {
                        // Int64.Parse throws on a non-numeric IM_Id, and with no try block here
                        // the exception goes to the caller.
                        lintid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intids[ctr] = lintid;
                        ctr = ctr + 1;
                    }
                }
             }
             // Nothing checked: warn and stop before the type dialog opens.
             if (ctr == 0)
             {
                 MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                 return;
             }

             string InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

             frmInvoiceMultiTypeNew frmInvMulti = new frmInvoiceMultiTypeNew();
             // The modal dialog supplies the item names, their ids and the report names; an empty
             // item array means the user chose nothing and printing is abandoned.
             frmInvMulti.ShowDialog();
             itemType = frmInvMulti.item;
             ReportNameInvoice = frmInvMulti.ReportNameInvoice;
             //****if user do not not sellect Invoice type this block execute***
             if (itemType.Length == 0)
             {
                 frmInvMulti.Dispose();
                 return;
             }
             // vcnt comes from the item names while vid is replaced by the dialog's itemid array,
             // so the split further down expects itemid to hold at least vcnt entries.
             int vcnt = itemType.Length;
             long[] vid=new long[vcnt];         
             vid = frmInvMulti.itemid;
             frmInvMulti.Dispose();
             
             // HeaderVisible is Y when the with-address box is checked and N otherwise.
             string Printheder = "N";
             if (ChkWithAddress.Checked == true)
             {
                 Printheder = "Y";
             }
             else
             {
                 Printheder = "N";
             }
             ABM_6.Reports.Master.rptViewer frminvoice = new ABM_6.Reports.Master.rptViewer();
             // The first report name always drives the first viewer; the second name, when
             // present, decides whether a second viewer is needed.
             frminvoice.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
             string ChkRptName = ReportNameInvoice[0].ToString() + ".rpt";
             if (ReportNameInvoice.Length > 1)
             {
                 ChkRptName = ReportNameInvoice[1].ToString() + ".rpt";
             }

             // Same name, or only one name: a single viewer prints all chosen types. Different
             // names: the first type id goes to the first report and the rest to the second, so
             // vid {4, 7, 9} with names A and B gives Rptid {4} for A.rpt and {7, 9} for B.rpt.
             if (ChkRptName == frminvoice.ReportName)
             {
                 frminvoice.ReportPath = Program.oGlobal.RptPath;
                 if (!chkPrintPreview.Checked)
                 {
                     // DirectPrint is set, to T, only when preview is unchecked; otherwise the
                     // viewer keeps its own value.
                     frminvoice.DirectPrint = "T";
                 }
                 // DMFactor comes from the MaxCounter1 key of the DBSalesInvoiceList section, with
                 // 20 as the fallback.
                 string dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                 List<AmisysItem> pl = new List<AmisysItem>();
                 pl.Add(new AmisysItem("HeaderVisible", 0, Printheder, 0));
                 pl.Add(new AmisysItem("DMFactor", 0, dmFactor, 0));
                 pl.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                 frminvoice.ParameterList = pl;
                 frminvoice.intid = intids;
                 frminvoice.Rptid = vid;
                 // Show is modeless, so this method carries on and returns while the viewer is
                 // still open.
                 frminvoice.Show();
             }
             else
             {
                 frminvoice.ReportPath = Program.oGlobal.RptPath;
                 if (!chkPrintPreview.Checked)
                 {
                     frminvoice.DirectPrint = "T";
                 }
                 string dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                 List<AmisysItem> pl = new List<AmisysItem>();
                 pl.Add(new AmisysItem("HeaderVisible", 0, Printheder, 0));
                 pl.Add(new AmisysItem("DMFactor", 0, dmFactor, 0));
                 pl.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                 frminvoice.ParameterList = pl;
                 frminvoice.intid = intids;
                 //First Selected Invoice Will print in first report
                 long[] fvid = new long[1];
                 fvid[0] = vid[0];
                 frminvoice.Rptid = fvid;
                 frminvoice.Show();

                 // A fresh viewer is built for the second report with the same parameters and
                 // invoice ids; only the report name and Rptid differ.
                 frminvoice = new ABM_6.Reports.Master.rptViewer();
                 frminvoice.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                 frminvoice.ReportPath = Program.oGlobal.RptPath;
                 if (!chkPrintPreview.Checked)
                 {
                     frminvoice.DirectPrint = "T";
                 }
                 dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                 pl = new List<AmisysItem>();
                 pl.Add(new AmisysItem("HeaderVisible", 0, Printheder, 0));
                 pl.Add(new AmisysItem("DMFactor", 0, dmFactor, 0));
                 pl.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                 frminvoice.ParameterList = pl;
                 frminvoice.intid = intids;
                 //Remaining Selected Invoices Will print in second report
                 fvid = new long[vcnt-1];
                 for (int cntrep = 0; cntrep < vcnt-1; cntrep++) {
                     fvid[cntrep] = vid[cntrep+1];
                 }
                 frminvoice.Rptid = fvid;
                 frminvoice.Show();
             }
        }


        #endregion
        #region Print_Invoice1
        /// <summary>
        /// Works like Print_Invoice but passes the selected invoice ids and the dialog's type ids
        /// as comma-separated strings, strIds1 and strIds2, inside the parameter list instead of as
        /// arrays. The dialog is opened for the DBSalesInvoiceList section with the OLD invoice
        /// flag.
        /// </summary>
        public void Print_Invoice1()
        {
            int grow = dataGridView1.Rows.Count - 1;
            int ctr = 0;
            string lintid = "";
            string Ids2 = "";
            List<long> sendselectedids1 = new List<long>();
            for (int i = 0; i < grow; i++)
            {
                if (((DataGridViewCheckBoxCell)dataGridView1[0, i]).Value != null)
                {
                    if (Convert.ToBoolean(((DataGridViewCheckBoxCell)dataGridView1[0, i]).Value) == true)
                    {
                        long Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Each id is followed by a comma, so ids 12 and 15 build 12,15, before the
                        // trailing comma is cut.
                        lintid = lintid + Id.ToString() + ",";
                        ctr = ctr + 1;
                    }
                }
            }
            if (ctr == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Reached only after the ctr check, so the string holds at least one id and its
            // trailing comma; 12,15, becomes 12,15.
            lintid = lintid.Substring(0, lintid.Length - 1);
            string InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

            frmInvoiceMultiTypeNew frmInvMulti = new frmInvoiceMultiTypeNew();
            frmInvMulti.SectionName = "DBSalesInvoiceList";
            frmInvMulti.InvoiceFlag = "OLD";
            frmInvMulti.ShowDialog();
            itemType = frmInvMulti.item;
            // Ids2 is the dialog's type id string, passed unchanged as strIds2.
            Ids2 = frmInvMulti.Ids;
            ReportNameInvoice = frmInvMulti.ReportNameInvoice;
            //****if user do not not sellect Invoice type this block execute***
            if (itemType.Length == 0)
            {
                return;
            }

            int vcnt = itemType.Length;
            string Printheder = "N";
            if (ChkWithAddress.Checked == true)
            {
                Printheder = "Y";
            }
            else
            {
                Printheder = "N";
            }
            ABM_6.Reports.Master.rptViewer frminvoice = new ABM_6.Reports.Master.rptViewer();
            frminvoice.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string ChkRptName = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                ChkRptName = ReportNameInvoice[1].ToString() + ".rpt";
            }
            // One viewer when the report names match or only one exists; otherwise two viewers
            // whose parameter lists are identical and differ only in report name, so both reports
            // receive every selected invoice id and every type id.
            if (ChkRptName == frminvoice.ReportName)
            {
                frminvoice.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    frminvoice.DirectPrint = "T";
                }
                string dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> pl = new List<AmisysItem>();
                pl.Add(new AmisysItem("HeaderVisible", 0, Printheder, 0));
                pl.Add(new AmisysItem("strIds1", 0, lintid, 0));
                pl.Add(new AmisysItem("strIds2", 0, Ids2, 0));
                pl.Add(new AmisysItem("DMFactor", 0, dmFactor, 0));
                pl.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                frminvoice.ParameterList = pl;
                frminvoice.Show();
            }
            else
            {
                frminvoice.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    frminvoice.DirectPrint = "T";
                }
                string dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> pl = new List<AmisysItem>();
                pl.Add(new AmisysItem("HeaderVisible", 0, Printheder, 0));
                pl.Add(new AmisysItem("strIds1", 0, lintid, 0));
                pl.Add(new AmisysItem("strIds2", 0, Ids2, 0));
                pl.Add(new AmisysItem("DMFactor", 0, dmFactor, 0));
                pl.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                frminvoice.ParameterList = pl;
                frminvoice.Show();

                frminvoice = new ABM_6.Reports.Master.rptViewer();
                frminvoice.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                frminvoice.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    frminvoice.DirectPrint = "T";
                }
                dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                pl = new List<AmisysItem>();
                pl.Add(new AmisysItem("HeaderVisible", 0, Printheder, 0));
                pl.Add(new AmisysItem("strIds1", 0, lintid, 0));
                pl.Add(new AmisysItem("strIds2", 0, Ids2, 0));
                pl.Add(new AmisysItem("DMFactor", 0, dmFactor, 0));
                pl.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                frminvoice.ParameterList = pl;
                frminvoice.Show();
            }
        }


        #endregion
        #region Print_DelivaryChallan
        /// <summary>
        /// Prints a packing slip for the checked, visible rows. A checked visible row whose column
        /// 5 is null or equals reference cancels the whole print with a message, even when other
        /// rows were already collected.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int grow = dataGridView1.Rows.Count - 1;
            int ctr = 0;
            List<long> sendselectedids1 = new List<long>();
            string lintid = "";
            for (int i = 0; i < grow; i++)
            {
                if (((DataGridViewCheckBoxCell)dataGridView1[0, i]).Value != null)
                {
                    if (Convert.ToBoolean(((DataGridViewCheckBoxCell)dataGridView1[0, i]).Value) == true)
                    {
                        // Rows hidden in the grid are ignored even when checked.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                            {
                                long Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                lintid = lintid + Id.ToString() + ",";
                                ctr = ctr + 1;
                            }
                            else
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
            }
            if (ctr == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }


            lintid = lintid.Substring(0, lintid.Length - 1);

            string Printheder = "N";
            if (ChkWithAddress.Checked == true)
            {
                Printheder = "Y";
            }
            else
            {
                Printheder = "N";
            }
            string strHeader;
            strHeader = "P A C K I N G   S L I P";
            ABM_6.Reports.Master.rptViewer frmChallan = new ABM_6.Reports.Master.rptViewer();
            // The report file follows the print list text: Double and Triplicate have their own
            // files, and any other text, Packing Slip New included, uses rptPackingSlip.Rpt.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                frmChallan.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                frmChallan.ReportName = "rptPackingSlipTriplicate.Rpt";
            }
            else
            {
                frmChallan.ReportName = "rptPackingSlip.Rpt";
            }
           
            frmChallan.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                frmChallan.DirectPrint = "T";
            }
            // This path reads MaxCounter1 from the ChallanList section rather than from
            // DBSalesInvoiceList.
            string dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> pl = new List<AmisysItem>();
            pl.Add(new AmisysItem("HeaderVisible", 0, Printheder, 0));
            pl.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            pl.Add(new AmisysItem("DMFactor", 0, dmFactor, 0));
            // Header carries the fixed packing slip title and strIds1 the comma-separated invoice
            // ids.
            pl.Add(new AmisysItem("Header", 0, strHeader, 0));
            pl.Add(new AmisysItem("strIds1", 0, lintid, 0));
            frmChallan.ParameterList = pl;
            frmChallan.Show();
        }

        #endregion
        #region dataGridView1_CellContentClick
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion

        #region btnPrintNew_Click
        /// <summary>
        /// Routes the print button. When Program.OSFlag is XP, btnPrint_Click runs whatever is
        /// chosen; otherwise the print list text picks the method, and text not listed falls
        /// through to Print_InvoiceListNew. The print methods in this file have no exception
        /// handling of their own, so this catch is where their errors are shown and logged.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (Program.OSFlag == "XP")
                {
                    btnPrint_Click(sender, e);
                }
                else {
                    string SelectedPrintOption = cmbPrintList.Text;
                    if (SelectedPrintOption == "Invoice")
                    {
                        // Invoice and Invoice-M both go to btnPrint_Click1.
                        btnPrint_Click1(sender, e);
                    }
                    else if (SelectedPrintOption == "Invoice-M")
                    {
                        btnPrint_Click1(sender, e);
                    }
                    else if (cmbPrintList.Text == "Haste Invoice")
                    {
                        Print_HasteInvoice();
                    }
                    else if (SelectedPrintOption == "Packing Slip New" || SelectedPrintOption == "Packing Slip-Double" || SelectedPrintOption == "Packing Slip-Triplicate")
                    {
                        Print_DelivaryChallan();
                    }
                    else if (SelectedPrintOption == "Delivery Challan-Double")
                    {
                        Print_DelivaryChallan_Double();
                    }
                    else if (SelectedPrintOption == "InvoiceDetail")
                    {
                        Print_InvoiceListdetailNew();
                    }
                    else if (SelectedPrintOption == "Delivery Challan")
                    {
                        Print_Challan();
                    }
                    else if (SelectedPrintOption == "Packing Slip")
                    {
                        btnPackingSlip_Click(sender, e);
                    }
                    else
                    {
                        Print_InvoiceListNew();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Print_Challan
        /// <summary>
        /// Prints rptInvoiceChallan.Rpt for the checked, visible rows with the same column 5 rule
        /// as Print_DelivaryChallan. It differs in reading the MaxCounter key instead of
        /// MaxCounter1 and in passing the print list text itself as the Header parameter.
        /// </summary>
        public void Print_Challan()
        {
            int grow = dataGridView1.Rows.Count - 1;
            int ctr = 0;
            List<long> sendselectedids1 = new List<long>();
            string lintid = "";
            for (int i = 0; i < grow; i++)
            {
                if (((DataGridViewCheckBoxCell)dataGridView1[0, i]).Value != null)
                {
                    if (Convert.ToBoolean(((DataGridViewCheckBoxCell)dataGridView1[0, i]).Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                            {
                                long Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                lintid = lintid + Id.ToString() + ",";
                                ctr = ctr + 1;
                            }
                            else
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
            }
            if (ctr == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }


            lintid = lintid.Substring(0, lintid.Length - 1);

            string Printheder = "N";
            if (ChkWithAddress.Checked == true)
            {
                Printheder = "Y";
            }
            else
            {
                Printheder = "N";
            }
            ABM_6.Reports.Master.rptViewer frmChallan = new ABM_6.Reports.Master.rptViewer();
            frmChallan.ReportName = "rptInvoiceChallan.Rpt";
            frmChallan.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                frmChallan.DirectPrint = "T";
            }
            string dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<AmisysItem> pl = new List<AmisysItem>();
            pl.Add(new AmisysItem("HeaderVisible", 0, Printheder, 0));
            pl.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            pl.Add(new AmisysItem("DMFactor", 0, dmFactor, 0));
            pl.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            pl.Add(new AmisysItem("strIds1", 0, lintid, 0));
            frmChallan.ParameterList = pl;
            frmChallan.Show();
        }

        #endregion

        #region frmInvoiceMCFList_FormClosed
        /// <summary>
        /// Clears the four global selection ids, then stores a new frmInvoiceMCFList in
        /// Program.frmZInvoiceList so later uses of that global get an instance that has not been
        /// closed.
        /// </summary>
        private void frmInvoiceMCFList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZInvoiceList = new frmInvoiceMCFList();
        }
        #endregion

        #region Get_Selected_Invoices
        /// <summary>
        /// Counts checked rows but stops at the second, so intSelRecs ends as 0, 1 or 2 and a
        /// caller can test for exactly one. intID and the intRow field hold the last checked row
        /// seen; intID keeps its passed-in value when nothing is checked. Convert.ToBoolean turns a
        /// null cell into false, so untouched rows don't count.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int grow = dataGridView1.Rows.Count;
                intSelRecs = 0;

                for (int i = 0; i < grow - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Print_HasteInvoice
        /// <summary>
        /// Prints InvoiceHDReport.rpt for every checked row without opening the type dialog;
        /// strIds1 is the comma-separated id list and strIds2 is always 1.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int grow = dataGridView1.Rows.Count - 1;
            int ctr = 0;
            Int64 lintid = 0;
            long[] intids = new long[grow];
            List<long> sendselectedids1 = new List<long>();
            string strIds1 = "";
            string strIds2 = "";
            for (int i = 0; i < grow; i++)
            {
                if (((DataGridViewCheckBoxCell)dataGridView1[0, i]).Value != null)
                {

                    if (Convert.ToBoolean(((DataGridViewCheckBoxCell)dataGridView1[0, i]).Value) == true)
                    {
                        lintid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intids[ctr] = lintid;
                        strIds1 = strIds1 + lintid.ToString() + ",";
                        ctr++;
                    }
                }
            }
            if (ctr <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // ctr is at least one here, so strIds1 ends in a comma that is removed, and 3,8,
            // becomes 3,8.
            strIds1 = strIds1.Substring(0, strIds1.Length - 1);

            int vcnt = 1;
            long[] vid = new long[vcnt];
            vid[0] = 1;
            strIds2 = "1";

            string Printheder = "N";
            if (ChkWithAddress.Checked == true)
            {
                Printheder = "Y";
            }
            else
            {
                Printheder = "N";
            }
            ABM_6.Reports.Master.rptViewer frminvoice = new ABM_6.Reports.Master.rptViewer();
            frminvoice.ReportName = "InvoiceHDReport.rpt";
            frminvoice.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                frminvoice.DirectPrint = "T";
            }

            string dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> pl = new List<AmisysItem>();
            pl.Add(new AmisysItem("HeaderVisible", 0, Printheder, 0));
            pl.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            pl.Add(new AmisysItem("DMFactor", 0, dmFactor, 0));
            pl.Add(new AmisysItem("strIds1", 0, strIds1, 0));
            pl.Add(new AmisysItem("strIds2", 0, strIds2, 0));
            frminvoice.ParameterList = pl;
            frminvoice.Show();
        }
        #endregion

        #region chkWithPymtDays_Click
        /// <summary>
        /// Reloads the grid each time the payment-days box is clicked.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        #endregion

        #region btnManualClear_Click
        /// <summary>
        /// Toggles the manual clear state of the current invoice. A row whose column 3 is
        /// LightYellow is refused, a bill flagged C that is not manually cleared is reported as
        /// already clear, a manually cleared bill (IM_RMClear T) can be uncleared, and any other
        /// bill can be cleared. The change goes through ManualClear_Bill with T or F.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                // No current row, or the grid's last row, means there is nothing to clear.
                if (dataGridView1.CurrentRow == null || dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                intRow = dataGridView1.CurrentRow.Index;
                // GvId is a field because Update_FillGV reads it to fetch and replace just this
                // invoice.
                GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                #region conditions To Bill Cant Clear More Than Once 
                // The test compares Color.ToString text, so it matches only a cell colored with
                // the named Color.LightYellow value.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                #endregion
                #region Condition To Manuall Clear Only unClear Data
                // Null or empty cells keep the F defaults, so a missing value counts as not
                // cleared.
                string Manualclear = "F";

                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    Manualclear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string Pclear = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    Pclear = dataGridView1["Flag", intRow].Value.ToString();
                }
                // Flag C with IM_RMClear F marks a bill cleared other than manually, which this
                // button does not change.
                if (Pclear == "C" && Manualclear=="F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                #endregion
                #region Condition To UnClear only Manuall Cleared Bill
                if (Manualclear == "T")
                {
                    // Yes sends F to the data layer, undoing the manual clear; No only writes a
                    // log line.
                    DialogResult result = MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            // The data layer is called only for a positive id.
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
                    // Yes sends T, marking the bill as manually cleared.
                    DialogResult result = MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (result)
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
                #endregion
                // Runs after either answer, Yes or No, and before GvId is reset, because the
                // refresh looks the row up by GvId.
                Update_FillGV();
                GvId = 0;
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region checkBox1_CheckedChanged
        /// <summary>
        /// Shows weldanoPeriod1 only while checkBox1 is checked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                weldanoPeriod1.Visible = true;
            }
            else
            {
                weldanoPeriod1.Visible = false;
            }
        }
        #endregion

        #region  Update_FillGV
        /// <summary>
        /// Refreshes one invoice in the bound table: it fetches the row for GvId with the current
        /// filter and, if one comes back, removes the matching row from dt and imports the new one.
        /// The table is then re-sorted by date and invoice number, so the imported row, which
        /// ImportRow adds at the end, moves back into order before the grid is rebound and colors
        /// and totals are recalculated.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtTemp1 = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref dtTemp1, ObjInvoiceFilter, GvId);

            if (dtTemp1.Rows.Count > 0)
            {
                // Matches IM_Id against the id as a quoted value; the first match is the row that
                // gets replaced.
                DataRow[] dr1 = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(dr1[0]);
                dt.Rows.RemoveAt(index);
                dt.ImportRow(dtTemp1.Rows[0]);
            }
            DataView dv = new DataView(this.dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable builds a new table, so dt now refers to the sorted copy and the grid is
            // bound to that copy.
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;

            Set_Color_CalculateTotal();
        }
        #endregion

        #region cmbCommission_SelectedIndexChanged
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Refills only when FilterFlag is T; with any other value a commission change
                // leaves the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        #endregion

        #region Print_DelivaryChallan_Double
        /// <summary>
        /// Prints DeliveryChallanReport.Rpt with the delivery challan header for checked, visible
        /// rows, using the same column 5 rule as the packing slip path. The report name is set only
        /// when the print list text is Delivery Challan-Double, the text btnPrintNew_Click routes
        /// here.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int grow = dataGridView1.Rows.Count - 1;
            int ctr = 0;
            List<long> sendselectedids1 = new List<long>();
            string lintid = "";
            for (int i = 0; i < grow; i++)
            {
                if (((DataGridViewCheckBoxCell)dataGridView1[0, i]).Value != null)
                {
                    if (Convert.ToBoolean(((DataGridViewCheckBoxCell)dataGridView1[0, i]).Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                            {
                                long Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                lintid = lintid + Id.ToString() + ",";
                                ctr = ctr + 1;
                            }
                            else
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
            }
            if (ctr == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }


            lintid = lintid.Substring(0, lintid.Length - 1);

            string Printheder = "N";
            if (ChkWithAddress.Checked == true)
            {
                Printheder = "Y";
            }
            else
            {
                Printheder = "N";
            }
            string strHeader;
            strHeader = "D E L I V E R Y  C H A L L A N";
            ABM_6.Reports.Master.rptViewer frmChallan = new ABM_6.Reports.Master.rptViewer();
            if (cmbPrintList.Text == "Delivery Challan-Double")
            {
                frmChallan.ReportName = "DeliveryChallanReport.Rpt";
            }
            frmChallan.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                frmChallan.DirectPrint = "T";
            }
            string dmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> pl = new List<AmisysItem>();
            pl.Add(new AmisysItem("HeaderVisible", 0, Printheder, 0));
            pl.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            pl.Add(new AmisysItem("DMFactor", 0, dmFactor, 0));
            pl.Add(new AmisysItem("Header", 0, strHeader, 0));
            pl.Add(new AmisysItem("strIds1", 0, lintid, 0));
            frmChallan.ParameterList = pl;
            frmChallan.Show();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// When called with disposing true, disposes the designer's component container, then lets
        /// Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
