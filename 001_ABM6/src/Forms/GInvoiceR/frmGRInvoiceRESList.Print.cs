/*
 * Builds printed reports from the invoice grid on this form. Most print methods walk dataGridView1
 * and collect the IM_Id of each row whose column 0 checkbox is ticked. Depending on the method, a
 * row must also be visible, must not have a LightYellow column 1, or must not read "reference" in
 * column 5. The ids are joined into a comma list or array and handed, with header, footer and
 * counter parameters, to a report viewer form. Some methods first fill a report table through
 * Program.ObjInvoiceDL, and btnPrintNew_Click picks the print path from cmbPrintList's text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.OleDb;
using Weldano;
using ClassLibrary1;
using ObbeNix;
using AmisysPeriodL;
using ABM_6;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRInvoiceRESList : Form
    {
        /// <summary>
        /// Prints rptAgentWiseDueList.rpt for the ticked rows that are visible and not shaded
        /// LightYellow in column 1. The ids are passed as the comma list strIds1 and HeaderVisible
        /// is taken from ChkWithAddress. For example, ticked rows with ids 12 and 15 build "12,15,"
        /// and then "12,15". After the viewer opens, every tick is cleared so the next print starts
        /// with nothing selected.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                DateTime oFromDate;
                DateTime oToDate;

                // The period comes from the amPeriod control as it stands when the print starts.
                oFromDate = amPeriod.FromDate;
                oToDate = amPeriod.ToDate;

                int intCnt = 0;
                // Count Total  Checked Items

                intCnt = 0;
                long[] InID = new long[dataGridView1.Rows.Count - 1];
              string  strIds = "";

                for (int myRow = 0; myRow < dataGridView1.Rows.Count; myRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, myRow].Value) == true)
                    {
                        long Id = 0;
                            // The colours are compared by their ToString text, so only a colour
                            // set as the named LightYellow matches. A colour with the same ARGB
                            // values but no name prints different text and counts as not shaded.
                            if (dataGridView1[1, myRow].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        
                        {
                            if (dataGridView1.Rows[myRow].Visible == true)
                            {
                                Id = long.Parse(dataGridView1["IM_Id", myRow].Value.ToString());
                                InID[intCnt] = Id;
                                strIds = strIds + Id.ToString() + ",";
                                intCnt++;

                            }
                            

                        }
                    }
                }

                // With no id collected, strIds is empty and the Substring below would get a length
                // of -1 and throw, so the method warns and stops first.
                if ( intCnt == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);   
                    return;
                }

                // Drops the trailing comma left by the loop, which appends one after every id.
                strIds = strIds.Substring(0, strIds.Length - 1);
                // The report receives "Y" when ChkWithAddress is ticked and "N" otherwise; the
                // initial "Y" is always overwritten by one branch.
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                        Reports.Master.rptViewer Objfrm = new ABM_6.Reports.Master.rptViewer();
                        Objfrm.ReportName = "rptAgentWiseDueList.rpt";
                        string strPeriod = "From :  " + oFromDate.ToShortDateString() + "   To :  " + oToDate.ToShortDateString();
                        Objfrm.ReportPath = Program.oGlobal.RptPath;
                        List<AmisysItem> lst = new List<AmisysItem>();
                        lst.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                        lst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                        Objfrm.ParameterList = lst;
                        // Show opens the viewer without blocking, so the selection reset below
                        // runs while the report is still open.
                        Objfrm.Show();
                        chkSelectAll.Checked = false;

                        // Writes 0 into column 0 of every row, including the last one, which
                        // untick all checkboxes after the print.
                        for (int myRow = 0; myRow < dataGridView1.Rows.Count; myRow++)
                        {
                            dataGridView1[0, myRow].Value = 0;
                        }
            }
            catch (Exception Ex)
            {
                // Any exception is turned into one line holding the form name, method name,
                // message and source. That line is shown to the user and written to the exception
                // log, and the method then ends without printing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills a report table and then opens rptViewerCustomer. The table is first emptied. When
        /// chkShowreference is ticked, the ticked, visible LightYellow rows are copied into it by
        /// Insert_DataFromReference_In_RptInvoice. Then the ticked, visible rows without
        /// LightYellow are added by Insert_AgentCustList_In_RptInvoiceNew. The table must be
        /// emptied before either insert, or rows from an earlier print would still be there when
        /// the report reads it.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strPrint;
                strPrint = cmbPrintList.Text.ToString();
                string strIds = "";
                int myCnt = 0;
                 // Empties the report table before any insert; the argument 0 is passed as given.
                 int intCnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                 strIds = "";
                 // Both loops stop one short of Rows.Count, so the grid's last row is never read.
                 // The double-click handler also refuses to open that row.
                 int rowCOunts = dataGridView1.Rows.Count - 1;
                 if (chkShowreference.Checked == true)
                 {
                     for (int myRow = 0; myRow < rowCOunts; myRow++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, myRow].Value) == true)
                        {
                            long Id = 0;
                            if (dataGridView1[1, myRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[myRow].Visible == true)
                                {
                                    // Under "Agent Summary", a ticked LightYellow row marked
                                    // "reference" in column 5 stops the whole print. The report
                                    // table has already been emptied at this point, so the viewer
                                    // is never opened.
                                    if (strPrint == "Agent Summary" && dataGridView1[5, myRow].Value != null && dataGridView1[5, myRow].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }

                                    Id = long.Parse(dataGridView1["IM_Id", myRow].Value.ToString());
                                    strIds = strIds + Id.ToString() + ",";
                                    myCnt = myCnt + 1;
                                }
                            }
                        }
                    }
                    // myCnt counts the reference rows found. Only when there is at least one is
                    // the list trimmed and copied into the report table.
                    if (myCnt > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        intCnt = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                 }
                 // strIds is cleared for the second pass but myCnt is not. Reference rows found
                 // above therefore count toward the "Please Select" check below.
                 strIds = "";

                 for (int myRow = 0; myRow < rowCOunts; myRow++)
                 {
                     if (Convert.ToBoolean(dataGridView1[0, myRow].Value) == true)
                     {
                         long Id = 0;
                             if (dataGridView1[1, myRow].Style.BackColor.ToString() != Color.LightYellow.ToString())
                         {
                             if (dataGridView1.Rows[myRow].Visible == true)
                             {
                                 Id = long.Parse(dataGridView1["IM_Id", myRow].Value.ToString());
                                 strIds = strIds + Id.ToString() + ",";
                                 myCnt = myCnt + 1;

                             }



                         }
                     }
                 }
                 // For example, if one reference row is ticked and nothing else, myCnt is 1 and
                 // strIds stays empty. No warning appears, the second insert is skipped, and the
                 // viewer opens on the reference data alone.
                 if (myCnt == 0)
                 {
                     MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                     return;
                 }
                 // Guards the Substring, because strIds can be empty here when only reference rows
                 // were ticked.
                 if (strIds.Length > 0)
                 {
                     strIds = strIds.Substring(0, strIds.Length - 1);
                     // The "C" flag is sent only for "AgentWise CustList"; every other choice
                     // sends an empty flag. The same text picks the report file below.
                     if (cmbPrintList.Text == "AgentWise CustList")
                     {
                         Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                     }
                     else
                     {
                         Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, ""); 
                     }
 
                 }
                 else
                 {
                     strIds = "";
                 }
                 Reports.Master.rptViewerCustomer Objfrm = new ABM_6.Reports.Master.rptViewerCustomer();
                 if (cmbPrintList.Text == "AgentWise CustList")
                 {
                     Objfrm.ReportName = "AgentCustSummary.rpt";
                 }
                 else
                 {
                     Objfrm.ReportName = "AgentSummary.rpt";
                 }
                 Objfrm.ReportPath = Program.oGlobal.RptPath;
                 // Declares three parameter fields for the viewer and fills only the first item,
                 // with Program.oGlobal.MacId.
                 Objfrm.ParameterFieldCount = 3;
                 Objfrm.item[0] = Program.oGlobal.MacId.ToString();
                 Objfrm.Show(); 
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same selection rules and parameters as Print_AgentWiseOutstandingNew, but it picks
        /// AgentSummary1.rpt or AgentCustSummary1.rpt. Unlike Print_AgentWiseCustSumary, it fills
        /// no report table: the ids go straight to the viewer as strIds1. LightYellow rows are
        /// skipped in the id pass, so reference rows never reach this report even when they are
        /// shown.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strPrint;
                strPrint = cmbPrintList.Text.ToString();
                int rowCOunts = dataGridView1.Rows.Count - 1;
                // When reference rows are shown, any checked, visible row whose column 5 reads
                // "reference" blocks the print under "Agent Summary". This check runs before
                // any ids are collected.
                if (chkShowreference.Checked == true)
                {
                    for (int myRow = 0; myRow < rowCOunts; myRow++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, myRow].Value) == true)
                        {
                            if (dataGridView1.Rows[myRow].Visible == true)
                            {
                                if (strPrint == "Agent Summary" && dataGridView1[5, myRow].Value != null && dataGridView1[5, myRow].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime oFromDate;
                DateTime oToDate;

                oFromDate = amPeriod.FromDate;
                oToDate = amPeriod.ToDate;

                int intCnt = 0;
                string strIds = "";
                // Count Total  Checked Items

                intCnt = 0;
                long[] InID = new long[dataGridView1.Rows.Count - 1];
                strIds = "";

                for (int myRow = 0; myRow < dataGridView1.Rows.Count; myRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, myRow].Value) == true)
                    {
                        long Id = 0;
                        
                        // Rows shaded LightYellow in column 1 are left out here, whether or not
                        // chkShowreference is ticked.
                        if (dataGridView1[1, myRow].Style.BackColor.ToString() != Color.LightYellow.ToString())

                        {

                        if (dataGridView1.Rows[myRow].Visible == true)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", myRow].Value.ToString());
                            InID[intCnt] = Id;
                            strIds = strIds + Id.ToString() + ",";
                            intCnt++;
                        }
                        }
                    }
                }
                // Stops before the Substring below, which would throw on an empty strIds.
                if (intCnt == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                Reports.Master.rptViewer Objfrm = new ABM_6.Reports.Master.rptViewer();
                // Only the exact text "Agent Summary" selects AgentSummary1.rpt; any other text in
                // cmbPrintList selects AgentCustSummary1.rpt.
                if (strPrint == "Agent Summary")
                {
                    Objfrm.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    Objfrm.ReportName = "AgentCustSummary1.rpt";
                }
                string strPeriod = "From :  " + oFromDate.ToShortDateString() + "   To :  " + oToDate.ToShortDateString();
                Objfrm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lst = new List<AmisysItem>();
                lst.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                lst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                Objfrm.ParameterList = lst;
                Objfrm.Show();
                // Unticks select-all and then every row, so a repeated click doesn't reprint the
                // same records by accident.
                chkSelectAll.Checked = false;

                for (int myRow = 0; myRow < dataGridView1.Rows.Count; myRow++)
                {
                    dataGridView1[0, myRow].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Any change to this checkbox, ticked or cleared, sets amPeriod to month-wise with the
        /// all-months entry and then reloads the grid. The refill therefore runs on that period,
        /// not on whatever was chosen before.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
          
        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            
         
        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid on every change of chkShowreference. The print methods read the same
        /// checkbox again when they run, so its state at print time decides whether reference rows
        /// are handled.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction as a modal dialog for the current row. It passes the row's id,
        /// invoice number, date, customer name and bill amount, and the table name
        /// "invoice_transaction". The grid's last row is ignored, matching the print loops that
        /// also stop before it.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
             ABM_6.Forms.Invoice.frmTranaction ObjTran = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow myrow = new DataGridViewRow();

                myrow = dataGridView1.CurrentRow;
                int myRowIndex = myrow.Index;

                // When the current row is the last one in the grid, nothing opens.
                if (dataGridView1.Rows.Count - 1 == myRowIndex)
                {
                    return;
                }
                long Id = System.Convert.ToInt64(dataGridView1["IM_Id", myRowIndex].Value.ToString());
                ObjTran.Id = Id;


                ObjTran.InvoiceNum = dataGridView1["IM_InvoiceNo", myRowIndex].Value.ToString();
                // The date cell is converted from its text with Convert.ToDateTime, which follows
                // the current culture. Text it cannot parse throws, the catch below reports it,
                // and the dialog never opens.
                ObjTran.InvDate = System.Convert.ToDateTime(dataGridView1["IM_Date", myRowIndex].Value.ToString());
                ObjTran.AccName = dataGridView1["CustName", myRowIndex].Value.ToString();
                ObjTran.Amt = dataGridView1["IM_BillAmt", myRowIndex].Value.ToString();
                ObjTran.TableName = "invoice_transaction";
                ObjTran.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks this form until the transaction dialog is closed.
                ObjTran.ShowDialog();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid whenever the agent list selection changes, so the rows shown follow the
        /// chosen agent.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the agent picker before it is shown. It is placed at fixed offsets from gbWork's
        /// location and given a fixed width and height. It also gets a company object, the section
        /// name "UserAccountList12" and the agent group number from Program.oGlobal.GrpAgent.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X +430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints invoices by id array and has no try/catch, so any exception goes to the caller.
        /// Every ticked row before the last one is collected, with no visibility or colour check.
        /// frmInvoiceMultiTypeNew is then shown modally to choose copy types and report names. The
        /// dialog's results are stored in the form fields itemType and ReportNameInvoice, which
        /// Print_Invoice1 also writes.
        /// </summary>
        public void Print_Invoice()
        {
            int rows = dataGridView1.Rows.Count - 1;
            int myCnt = 0;
            long[] InID = new long[rows];

            List<long> ListId = new List<long>();

            for (int myRow = 0; myRow < rows; myRow++)
            {
                long Id = 0;
                // Only the checkbox is tested here; hidden or LightYellow rows that are ticked are
                // printed too.
                if (Convert.ToBoolean(dataGridView1[0, myRow].Value) == true)
                {
                    Id = long.Parse(dataGridView1["IM_Id", myRow].Value.ToString());
                    InID[myCnt] = Id;
                    myCnt = myCnt + 1;
                }

            }
            if (myCnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");
            
            
            
            {
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew Objfrm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                Objfrm.ShowDialog();
                itemType = Objfrm.item;
                ReportNameInvoice = Objfrm.ReportNameInvoice;
                // If no copy type is chosen in the dialog, nothing is printed.
                if (itemType.Length == 0)
                {
                    return;
                }
                int MyCarbonCnt = itemType.Length;
                long[] rptid = new long[MyCarbonCnt];
                // rptid is replaced by the dialog's itemid array, so the array allocated above is
                // not the one that is used.
                rptid = Objfrm.itemid;
                String HeaderVisible = "N";

                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                Reports.Master.rptViewer Objfrm2 = new ABM_6.Reports.Master.rptViewer();
                Objfrm2.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                String Rptname = ReportNameInvoice[0].ToString() + ".rpt"; ;
                // Rptname stays equal to the first report name unless a second name exists. The
                // comparison below then decides whether one viewer or two are opened.
                if (ReportNameInvoice.Length > 1)
                {
                    Rptname = ReportNameInvoice[1].ToString() + ".rpt";
                }
                String DMFactorX;
                List<AmisysItem> lst;
                if (Rptname == Objfrm2.ReportName)
                {
                    Objfrm2.ReportPath = Program.oGlobal.RptPath;
                    // With preview off, DirectPrint "T" is set on the viewer; with preview on, the
                    // property is left unset.
                    if (chkPrintPreview.Checked == false)
                    {
                        Objfrm2.DirectPrint = "T";
                    }
                    // DMFactor comes from MaxCounter1 in the DBSalesRGInvoiceList section of the
                    // company INI file, and falls back to "20" when the key is absent.
                    DMFactorX = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                    lst =new List<AmisysItem>();
                    lst.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lst.Add(new AmisysItem("DMFactor", 0, DMFactorX, 0));
                    lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Objfrm2.ParameterList = lst;
                    // A single viewer receives all selected invoice ids and all copy ids chosen in
                    // the dialog.
                    Objfrm2.intid = InID;
                    Objfrm2.Rptid = rptid;
                    Objfrm2.Show();

                }
                else
                {
                    // When two different report names are chosen, the first copy id goes to the
                    // first report and all remaining copy ids go to the second. For example, three
                    // copies with names {A, B} give A the copy id rptid[0] and give B rptid[1] and
                    // rptid[2].
                    Objfrm2.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        Objfrm2.DirectPrint = "T";
                    }
                    DMFactorX = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                    lst = new List<AmisysItem>();
                    lst.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lst.Add(new AmisysItem("DMFactor", 0, DMFactorX, 0));
                    lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Objfrm2.ParameterList = lst;
                    Objfrm2.intid = InID;
                    long[] rtpidx = new long[1];
                    rtpidx[0] = rptid[0];
                    Objfrm2.Rptid = rtpidx;
                    Objfrm2.Show();
                    // A new viewer instance is needed, because the first one is already showing
                    // the first report.
                    Objfrm2 = new ABM_6.Reports.Master.rptViewer();
                    Objfrm2.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    Objfrm2.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        Objfrm2.DirectPrint = "T";
                    }
                    DMFactorX = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                    lst = new List<AmisysItem>();
                    lst.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lst.Add(new AmisysItem("DMFactor", 0, DMFactorX, 0));
                    lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Objfrm2.ParameterList = lst;
                    Objfrm2.intid = InID;
                    // Holds every copy id after the first. With only one copy chosen this array
                    // has length 0.
                    long[] rtpidy = new long[MyCarbonCnt - 1];
                    for (int myXxx = 0; myXxx < MyCarbonCnt - 1; myXxx++)
                    {
                        rtpidy[myXxx] = rptid[myXxx + 1];
                    }
                    Objfrm2.Rptid = rtpidy;
                    Objfrm2.Show();
                }
            
            }
        }

        /// <summary>
        /// Prints invoices by comma-separated id strings rather than by arrays. strFlag "Invoice"
        /// sets InvoiceFlag "0"; any other value passes its last character, so "Invoice2" gives
        /// "2". The copy dialog supplies a second id list, strIds2. Both viewers receive the same
        /// parameter list, including GST number, state, state code and charges group, and differ
        /// only in report name.
        /// </summary>
        public void Print_Invoice1(String strFlag)
        {
            int rows = dataGridView1.Rows.Count - 1;
            int myCnt = 0;
            string strIds = "";
            string strIds2 = "";

            List<long> ListId = new List<long>();

            for (int myRow = 0; myRow < rows; myRow++)
            {
                long Id = 0;
                
                // As in Print_Invoice, only the tick is checked, and the grid's last row is never
                // read.
                if (Convert.ToBoolean(dataGridView1[0, myRow].Value) == true)
                {
                    Id = long.Parse(dataGridView1["IM_Id", myRow].Value.ToString());
                    strIds = strIds + Id.ToString() + ",";
                    myCnt = myCnt + 1;
                }

            }
            if (myCnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Safe to trim here because the check above guarantees at least one id and so a
            // trailing comma.
            strIds = strIds.Substring(0, strIds.Length - 1);
            string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");            
            {
                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew Objfrm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                // Points the copy dialog at the same INI section used for DMFactor below.
                Objfrm.SectionName = "DBSalesRGInvoiceList";
                if (strFlag == "Invoice")
                {
                    Objfrm.InvoiceFlag = "0";
                }
                else
                {
                    // Takes only the final character of strFlag, so the values sent by
                    // btnPrintNew_Click ("Invoice1" to "Invoice3") map to "1" to "3".
                    Objfrm.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }
                Objfrm.ShowDialog();
                itemType = Objfrm.item;
                // strIds2 is whatever id text the dialog returns; it is passed to the report
                // unchanged as strIds2.
                strIds2 = Objfrm.Ids;
                ReportNameInvoice = Objfrm.ReportNameInvoice;
                // A dialog closed without any copy type chosen ends the print here.
                if (itemType.Length == 0)
                {
                    return;
                }
                int MyCarbonCnt = itemType.Length;
                String HeaderVisible = "N";

                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                Reports.Master.rptViewer Objfrm2 = new ABM_6.Reports.Master.rptViewer();
                Objfrm2.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                String Rptname = ReportNameInvoice[0].ToString() + ".rpt"; ;
                if (ReportNameInvoice.Length > 1)
                {
                    Rptname = ReportNameInvoice[1].ToString() + ".rpt";
                }
                String DMFactorX = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> lst = new List<AmisysItem>();
                // Same as in Print_Invoice: matching names open one viewer, and two different
                // names open one viewer per name.
                if (Rptname == Objfrm2.ReportName)
                {
                    Objfrm2.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        Objfrm2.DirectPrint = "T";
                    }
                    
                    lst.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    lst.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    lst.Add(new AmisysItem("DMFactor", 0, DMFactorX, 0));
                    lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lst.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are fixed literals sent with every invoice print from
                    // this method.
                    lst.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    lst.Add(new AmisysItem("StateCode", 0, "24", 0));
                    // ChargesGroup is the global GST charges group turned into text.
                    lst.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    Objfrm2.ParameterList = lst;
                    Objfrm2.Show();
                }
                else
                {
                    Objfrm2.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        Objfrm2.DirectPrint = "T";
                    }
                    DMFactorX = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                    lst = new List<AmisysItem>();
                    lst.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    lst.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    lst.Add(new AmisysItem("DMFactor", 0, DMFactorX, 0));
                    lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lst.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    lst.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    lst.Add(new AmisysItem("StateCode", 0, "24", 0));
                    lst.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                    Objfrm2.ParameterList = lst;
                    Objfrm2.Show();
                    // The second viewer is a new instance for the second report name, with a
                    // freshly built but identical parameter list.
                    Objfrm2 = new ABM_6.Reports.Master.rptViewer();
                    Objfrm2.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    Objfrm2.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        Objfrm2.DirectPrint = "T";
                    }
                    DMFactorX = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                    lst = new List<AmisysItem>();
                    lst.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    lst.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    lst.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    lst.Add(new AmisysItem("DMFactor", 0, DMFactorX, 0));
                    lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lst.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    lst.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    lst.Add(new AmisysItem("StateCode", 0, "24", 0));
                    lst.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));


                    Objfrm2.ParameterList = lst;
                    Objfrm2.Show();
                }
            }
        }

        /// <summary>
        /// Prints a packing slip for the ticked, visible rows before the last one. Any ticked,
        /// visible row whose column 5 is empty or reads "reference" stops the whole print with a
        /// warning. The double or single slip report is chosen from cmbPrintList. The header text
        /// is fixed, and DMFactor comes from MaxCounter1 in the ChallanList section.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int rows = dataGridView1.Rows.Count - 1;
            int myCnt = 0;
            List<long> ListId = new List<long>();
            string strIds = "";

            for (int myRow = 0; myRow < rows; myRow++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, myRow].Value) == true)
                {
                    if (dataGridView1.Rows[myRow].Visible == true)
                    {
                        // A null column 5 also falls to the else branch, so such a row blocks the
                        // print just like a "reference" row.
                        if (dataGridView1[5, myRow].Value != null && dataGridView1[5, myRow].Value.ToString() != "reference")
                        {
                            Id = long.Parse(dataGridView1["IM_Id", myRow].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";
                            myCnt = myCnt + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (myCnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strIds = strIds.Substring(0, strIds.Length - 1);
            String HeaderVisible = "N";

            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            string Header = "P A C K I N G   S L I P";

            Reports.Master.rptViewer Objfrm2 = new ABM_6.Reports.Master.rptViewer();
            
            // Only the exact text "Packing Slip-Double" selects the double report; any other text
            // gives the single one.
            if (cmbPrintList.Text == "Packing Slip-Double")
                Objfrm2.ReportName = "rptPackingSlipDouble.Rpt";
            else
                Objfrm2.ReportName = "rptPackingSlip.Rpt";
            
            Objfrm2.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                Objfrm2.DirectPrint = "T";
            }

            string DMFactorX = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> lst = new List<AmisysItem>();
            lst.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lst.Add(new AmisysItem("DMFactor", 0, DMFactorX, 0));
            lst.Add(new AmisysItem("Header", 0, Header, 0));
            lst.Add(new AmisysItem("strIds1", 0, strIds, 0));

            Objfrm2.ParameterList = lst;
            Objfrm2.Show();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Routes the print button by the text in cmbPrintList. The four invoice choices call
        /// Print_Invoice1 with that text as the flag. The six named GST, TCS and customer-wise
        /// summaries call Print_GSTSummary. Any other text calls Print_InvoiceListNew.
        /// Print_Invoice1 has no handler of its own, so its exceptions are caught and logged here.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string strX;

                strX = cmbPrintList.Text;

                if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1" || cmbPrintList.Text == "Invoice2" || cmbPrintList.Text == "Invoice3")
                {
                    Print_Invoice1(cmbPrintList.Text);
                }
                else if (strX == "GST Summary" || strX == "TCS Summary" || strX == "GST Summary-HSNDetails" || strX == "GST Summary-Details" || strX == "CustWise GST Summary" || strX == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else
                {
                    Print_InvoiceListNew();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints rptInvoiceChallan.Rpt with the same selection and blocking rules as
        /// Print_DelivaryChallan. The header parameter is the current cmbPrintList text, and
        /// DMFactor is read from the MaxCounter key rather than MaxCounter1, still defaulting to
        /// "20".
        /// </summary>
        public void Print_Challan()
        {
            int rows = dataGridView1.Rows.Count - 1;
            int myCnt = 0;
            List<long> ListId = new List<long>();
            string strIds = "";

            for (int myRow = 0; myRow < rows; myRow++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, myRow].Value) == true)
                {
                    if (dataGridView1.Rows[myRow].Visible == true)
                    {
                        // A ticked, visible row with an empty or "reference" column 5 aborts the
                        // whole print, even when other valid rows are ticked.
                        if (dataGridView1[5, myRow].Value != null && dataGridView1[5, myRow].Value.ToString() != "reference")
                        {

                            Id = long.Parse(dataGridView1["IM_Id", myRow].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";
                            myCnt = myCnt + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (myCnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strIds = strIds.Substring(0, strIds.Length - 1);
            String HeaderVisible = "N";

            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
                
            }
            else
            {
                HeaderVisible = "N";
            }

            Reports.Master.rptViewer Objfrm2 = new ABM_6.Reports.Master.rptViewer();

            {
                Objfrm2.ReportName = "rptInvoiceChallan.Rpt";
            }
            Objfrm2.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                Objfrm2.DirectPrint = "T";
            }
            // The key here is MaxCounter in ChallanList, not the MaxCounter1 key that the packing
            // slip reads.
            string DMFactorX = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<AmisysItem> lst = new List<AmisysItem>();
            lst.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            lst.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lst.Add(new AmisysItem("DMFactor", 0, DMFactorX, 0));
            // The report header is whatever text is showing in cmbPrintList when the print runs.
            lst.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            lst.Add(new AmisysItem("strIds1", 0, strIds, 0));
            Objfrm2.ParameterList = lst;
            
            Objfrm2.Show();

        }

        /// <summary>
        /// On close, clears the customer, item, supplier and agent selections held in
        /// Program.oGlobal, so other forms don't inherit them. It also puts a new instance into
        /// Program.frmZGSalesReturnList, so later code using that reference gets a form that has
        /// not been closed.
        /// </summary>
        private void frmGRInvoiceRESList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGSalesReturnList = new frmGRInvoiceRESList();
        }

    }
}
