/*
 * Turns the rows ticked in the invoice grid into printed reports, and makes several filter
 * controls refill that grid through Fill_InviceGridView. The print routines walk dataGridView1 for
 * rows whose column-0 check cell is true, and most also require the row to be visible. They read
 * each row's IM_Id. The agent reports either hand the ids to Program.ObjInvoiceDL to stage rows
 * and then open rptViewerCustomer with only the machine id, or join them into a comma list passed
 * straight to rptViewer as the strIds1 parameter. Rows whose column-1 cell is LightYellow, or
 * whose column 5 reads "reference", are staged separately, skipped or block the print, depending
 * on the routine. btnPrintNew_Click picks a routine from the text of cmbPrintList. The invoice
 * routines first ask frmInvoiceMultiTypeNew for types and report names, keeping them in the form
 * fields itemType and ReportNameInvoice, and open two viewers when two different report names come
 * back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using ClassLibrary1;



namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceGARRERELList : System.Windows.Forms.Form
    {

        /// <summary>
        /// Refills the grid only while FilterFlag holds "T"; with any other value, a change of
        /// selection leaves the grid as it is.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {

                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                // Every try/catch in this file handles errors the same way: the message joins the
                // form name, the current method's name, the exception text and its Source, is
                // shown to the user and is written to the exception log, and the method then ends
                // without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Stages data for AgentWiseOutstanding.rpt through the data layer and opens it in
        /// rptViewerCustomer. It makes two passes over every grid row. While chkShowreference is
        /// ticked, reference rows (column-1 back colour LightYellow) go to
        /// Insert_DataFromReference_In_RptInvoice. The other ticked, visible rows then go to
        /// Insert_AgentOutsatnding_In_RptInvoiceNew. The report receives only the machine id, so
        /// what it prints depends on what those calls stored.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {

            try
            {
                long Aid = 0;

               

                string SelId = "";
                int Cnt = 0;
                int Rows = dataGridView1.Rows.Count;
                // Delete_rpt_invoice(0) runs before either insert on every run. Its return value
                // is overwritten by the inserts and is not read.
                int cnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                #region Reference Only
                SelId = "";
                if (chkShowreference.Checked)
                {


                    // This pass covers every row, including the last. Each ticked, visible,
                    // LightYellow row appends its id to SelId and raises Cnt.
                    for (int i = 0; i < Rows; i++)
                    {
                        // Convert.ToBoolean reads the check cell in column 0; a cell holding null
                        // converts to false, so never-ticked rows are passed over.
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            Aid = 0;

                            // Colours are compared through Color.ToString, so a row matches when
                            // its cell was styled with the named Color.LightYellow. A colour built
                            // from the same ARGB values prints its components instead and is not
                            // treated as a reference row.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {

                                    // IM_Id is parsed from its text form. A null cell throws here,
                                    // and the catch reports it, so the report is not opened.
                                    Aid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    SelId = SelId + Aid.ToString() + ",";
                                    Cnt++;
                                }
                            }
                        }
                    }

                    // The reference insert runs only when at least one reference row was found.
                    // The trim needs that, because SelId ends in a comma only after an append.
                    if (Cnt > 0)
                    {
                        // Drops the trailing comma; for example, "12,15," becomes "12,15".
                        SelId = SelId.Substring(0, SelId.Length - 1);
                        cnt = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(SelId);

                    }
                    else
                    {
                        SelId = "";
                    }
                }
                #endregion


                // Cnt is not reset here, so after this pass it counts the reference rows from the
                // first pass plus the ordinary rows from this one.
                SelId = "";
                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Aid = 0;

                        // The then-branch is empty, so LightYellow rows are skipped in this pass;
                        // only the reference pass above picks them up.
                        if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString()) { }
                        else
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Aid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                SelId = SelId + Aid.ToString() + ",";
                                Cnt++;
                            }
                        }
                    }
                }

                // Because Cnt spans both passes, the warning appears only when neither pass found
                // a row. If, for example, two reference rows and no ordinary rows were ticked, Cnt
                // is 2 but SelId is empty. The else branch then runs, no outstanding rows are
                // inserted, and the report still opens.
                if (Cnt == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                else if (SelId.Length > 0)
                {

                    // SelId is non-empty only if this pass appended something. Its ids go to
                    // Insert_AgentOutsatnding_In_RptInvoiceNew with an empty second argument.
                    SelId = SelId.Substring(0, SelId.Length - 1);
                    cnt = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(SelId, "");

                }
                else
                {
                    SelId = "";
                }



                // Only item[0] is assigned, holding the machine id, while the viewer is told to
                // expect three parameter fields.
                ABM_6.Reports.Master.rptViewerCustomer ff = new ABM_6.Reports.Master.rptViewerCustomer();
                ff.ReportName = "AgentWiseOutstanding.rpt";
                ff.ReportPath = Program.oGlobal.RptPath;
                ff.ParameterFieldCount = 3;
                ff.item[0] = Program.oGlobal.MacId.ToString();
                ff.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptAgentWiseDueList.rpt in rptViewer without going through the data layer. The
        /// ids of ticked, visible, non-LightYellow rows are joined into a comma list and passed as
        /// strIds1, with HeaderVisible taken from ChkWithAddress. Reference rows are skipped
        /// whatever chkShowreference says. After the viewer opens, every row's tick and
        /// chkSelectAll are cleared.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {

            try
            {


                // rowcount, one less than the grid's row count, only sizes the id array; the
                // selection loop below still walks every row.
                int rowcount = dataGridView1.Rows.Count - 1;
                DateTime _fromdate = amPeriod.FromDate;
                DateTime _todate = amPeriod.ToDate;



                int Cnt = 0;
                long[] id = new long[rowcount];
                string strids = "";

                #region Selected Item
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Aid = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString()) { }
                        else
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Aid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                // id holds the same ids as strids in array form, filled from index
                                // 0 in grid order.
                                id[Cnt] = Aid;
                                strids = strids + Aid.ToString() + ",";
                                Cnt++;
                            }
                        }
                    }
                }
                #endregion

                // In this method Cnt counts only ordinary rows, so ticking nothing but reference
                // rows shows the warning and returns before any viewer opens.
                if (Cnt == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                // This line is reached only with Cnt of at least 1, so strids ends in a comma and
                // the trim is valid; for example, "4,9," becomes "4,9".
                strids = strids.Substring(0, strids.Length - 1);


                // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise; the branch
                // always replaces the initial "Y".
                string HF = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HF = "Y";
                }
                else
                {
                    HF = "N";
                }

                ABM_6.Reports.Master.rptViewer ff = new ABM_6.Reports.Master.rptViewer();
                ff.ReportName = "rptAgentWiseDueList.rpt";
                string _date = "From :  " + _fromdate.ToShortDateString() + "   To :  " + _todate.ToShortDateString();

                ff.ReportPath = Program.oGlobal.RptPath;

                System.Collections.Generic.List<Weldano.AmisysItem> _ParameterList = new System.Collections.Generic.List<Weldano.AmisysItem>();
                // Each AmisysItem carries a parameter name and a string value. Its two numeric
                // arguments are 0 in every call in this file.
                _ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HF, 0));
                _ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strids, 0));
                ff.ParameterList = _ParameterList;

                ff.Show();

                // Unticks select-all and writes 0 into every row's check cell, so the next print
                // starts with nothing selected. Convert.ToBoolean reads 0 back as false.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Uses the same two-pass staging as Print_AgentWiseOutstanding, but both loops stop before
        /// the grid's last row, and cmbPrintList decides the flag and the report. "AgentWise
        /// CustList" stages with flag "C" and opens AgentCustSummary.rpt; any other text stages
        /// with "" and opens AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {

            try
            {
                string printOption = cmbPrintList.Text.ToString();
                long Aid = 0;


                string SelId = "";
                int Cnt = 0;
                int Rows = dataGridView1.Rows.Count;
                int cnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                #region Reference Only
                SelId = "";
                // _rowCunt, one less than the row count, keeps the grid's last row out of both
                // passes.
                int _rowCunt = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {

                    // The reference pass runs only while chkShowreference is ticked, and only for
                    // ticked, visible LightYellow rows.
                    for (int i = 0; i < _rowCunt; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            Aid = 0;

                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // When the print option is exactly "Agent Summary", a ticked
                                    // reference row whose column 5 reads "reference" stops the
                                    // whole print with a warning. This happens after
                                    // Delete_rpt_invoice has run and before any insert.
                                    if (printOption == "Agent Summary" && dataGridView1[5, i].Value != null
                                        && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    Aid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    SelId = SelId + Aid.ToString() + ",";
                                    Cnt++;

                                }

                            }
                        }
                    }

                    if (Cnt > 0)
                    {
                        SelId = SelId.Substring(0, SelId.Length - 1);
                        cnt = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(SelId);


                    }
                    else
                    {
                        SelId = "";
                    }
                }
                #endregion


                // As in Print_AgentWiseOutstanding, Cnt carries over from the reference pass, so
                // ticking only reference rows skips the warning and opens the report on reference
                // data alone.
                SelId = "";
                for (int i = 0; i < _rowCunt ; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Aid = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString()) { }
                        else
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Aid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                SelId = SelId + Aid.ToString() + ",";
                                Cnt++;
                            }
                        }
                    }
                }

                if (Cnt == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                else if (SelId.Length > 0)
                {
                    SelId = SelId.Substring(0, SelId.Length - 1);

                    // The "C" flag is the only difference between the two insert calls. The same
                    // text test picks the report name below.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        cnt = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(SelId, "C");
                    }
                    else
                    {
                        cnt = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(SelId, "");
                    }
                }
                else
                {
                    SelId = "";
                }



                // The viewer gets only the machine id in item[0]; which rows print depends on what
                // the inserts above stored.
                ABM_6.Reports.Master.rptViewerCustomer ff = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ff.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    ff.ReportName = "AgentSummary.rpt";
                }

                ff.ReportPath = Program.oGlobal.RptPath;
                ff.ParameterFieldCount = 3;
                ff.item[0] = Program.oGlobal.MacId.ToString();
                ff.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Parameter-based counterpart of Print_AgentWiseCustSumary. It opens AgentSummary1.rpt or
        /// AgentCustSummary1.rpt in rptViewer with the comma-joined ids of ticked, visible,
        /// non-LightYellow rows. It first runs a blocking check, then collects the ids, and after
        /// the viewer opens it clears every tick.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {

            try
            {
                string printOption = cmbPrintList.Text.ToString();
                int rowcount = dataGridView1.Rows.Count - 1;
                #region Reference Check
                
                // The check runs only while chkShowreference is ticked, and it looks at column 5
                // and visibility, not the back colour. It fires only for the option text "Agent
                // summaryNew". The comparison is case-sensitive, so it does not match "Agent
                // Summary", the text used below to pick the report.
                if (chkShowreference.Checked)
                {

                    for (int i = 0; i < rowcount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                if (printOption == "Agent summaryNew" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                }
                            }
                        }
                    }
                    
                }
                #endregion

                DateTime _fromdate = amPeriod.FromDate;
                DateTime _todate = amPeriod.ToDate;

                int Cnt = 0;
                long[] id = new long[rowcount];
                string strids = "";

                #region Selected Rows
                // This loop walks every row, unlike the check above, which stops before the last
                // row.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Aid = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString()) { }
                        else
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Aid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                id[Cnt] = Aid;
                                strids = strids + Aid.ToString() + ",";
                                Cnt++;
                            }
                        }
                    }
                }
                #endregion
                // Ticking only reference rows leaves Cnt at 0 here, so the user gets the selection
                // warning.
                if (Cnt == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;

                }

                // The trim is reached only with at least one id, so strids always ends in a comma
                // at this point.
                strids = strids.Substring(0, strids.Length - 1);


                string HF = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HF = "Y";
                }
                else
                {
                    HF = "N";
                }

                ABM_6.Reports.Master.rptViewer ff = new ABM_6.Reports.Master.rptViewer();

                // Only the exact text "Agent Summary" selects AgentSummary1.rpt; every other
                // option, including "Agent summaryNew", gets AgentCustSummary1.rpt.
                if (printOption == "Agent Summary")
                {
                    ff.ReportName = "AgentSummary1.rpt";
                }
                else
                {

                    ff.ReportName = "AgentCustSummary1.rpt";
                }

                string _date = "From :  " + _fromdate.ToShortDateString() + "   To :  " + _todate.ToShortDateString();

                ff.ReportPath = Program.oGlobal.RptPath;

                System.Collections.Generic.List<Weldano.AmisysItem> _ParameterList = new System.Collections.Generic.List<Weldano.AmisysItem>();
                _ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HF, 0));
                _ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strids, 0));
                ff.ParameterList = _ParameterList;

                ff.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

   

        /// <summary>
        /// Does not read the new check state: every toggle sets amPeriod to month-wise with the
        /// all-months entry and refills the grid.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
        /// Refills the grid on every toggle; the print routines read chkShowreference again when
        /// they run.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction modally for the invoice in the current row. It passes the row's id,
        /// number, date, customer name and bill amount, and sets TableName to
        /// "invoice_transaction".
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction oAdd = new frmTranaction();
                // The new row is discarded at once and only CurrentRow is used. If no row is
                // current, reading its Index throws and the catch reports it.
                DataGridViewRow r = new DataGridViewRow();
                r = dataGridView1.CurrentRow;

                int _Idx = r.Index;
                // A double-click on the grid's last row does nothing; for example, with 6 rows,
                // index 5 returns here.
                if (dataGridView1.Rows.Count - 1 == _Idx)
                {
                    return;
                }

                // The named columns are read as text. A null cell throws and is reported by the
                // catch before the dialog opens.
                long Id = Convert.ToInt64(dataGridView1["IM_Id", _Idx].Value.ToString());


                oAdd.Id = Id;
                oAdd.InvoiceNum = dataGridView1["IM_InvoiceNo", _Idx].Value.ToString();
                // The date cell is turned into text and parsed back using the current culture's
                // rules.
                oAdd.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", _Idx].Value.ToString());
                oAdd.AccName = dataGridView1["CustName", _Idx].Value.ToString();
                oAdd.Amt = dataGridView1["IM_BillAmt", _Idx].Value.ToString();
                oAdd.TableName = "invoice_transaction";

                oAdd.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                oAdd.ShowDialog();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets alstagent's placement and content. It sits 430 pixels right of and 96 pixels below
        /// gbWork's location, is 420 by 350, reads section "UserAccountList12" with Program.MyCmp2,
        /// and takes GrpNo from Program.oGlobal.GrpAgent.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints the ticked invoices using the report names chosen in frmInvoiceMultiTypeNew. Row
        /// ids go to rptViewer as the intid array and type ids as Rptid. Visibility and reference
        /// markers are not checked. There is no try/catch, so failures reach the caller.
        /// </summary>
        public void Print_Invoice()
        {

            // rowCount leaves out the grid's last row and sizes id, and unfilled slots stay 0. For
            // example, 5 grid rows give rowCount 4, and ticking two rows gives id {a, b, 0, 0},
            // where a and b are their IM_Id values.
            int rowCount = dataGridView1.Rows.Count - 1;
            int Cnt = 0;

            long[] id = new long[rowCount];
            System.Collections.Generic.List<long> typeIds = new System.Collections.Generic.List<long>();
            for (int i = 0; i < rowCount; i++)
            {
                long Aid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    Aid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    id[Cnt] = Aid;
                    Cnt++;
                }
            }

            // With nothing ticked, this warns and returns before the type dialog appears.
            if (Cnt == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }



            string whatsValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                    // The dialog is modal, and its item, ReportNameInvoice and itemid are copied
                    // out before Dispose. itemType and ReportNameInvoice are form fields, so each
                    // call overwrites what the previous print left there.
                    frmInvoiceMultiTypeNew ff = new frmInvoiceMultiTypeNew();
                    ff.ShowDialog();
                    itemType = ff.item; // Get type to print
                    ReportNameInvoice = ff.ReportNameInvoice;
                    long[] ffItemId = ff.itemid;
                    ff.Dispose();
                    // An empty item array means no type was chosen, and the method returns without
                    // opening a viewer.
                    if (itemType.Length == 0)
                    {

                        return;
                    }


            int storecount = itemType.Length;
            // id1 is allocated with itemType's length but is then replaced by the dialog's itemid
            // array. The split below reads id1 at indexes up to storecount - 1, so itemid needs at
            // least as many entries as item.
            long[] id1 = new long[storecount];

            id1 = ffItemId;


            string HF = "N";
            if (ChkWithAddress.Checked == true)
            {
                HF = "Y";
            }
            else
            {
                HF = "N";
            }


            ABM_6.Reports.Master.rptViewer ff1 = new ABM_6.Reports.Master.rptViewer();
            ff1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            // reportOne starts as the first report name and becomes the second only when two or
            // more names came back. If both names match, or only one exists, a single viewer gets
            // every type id; otherwise the types are split across two viewers.
            string reportOne = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                reportOne = ReportNameInvoice[1].ToString() + ".rpt";

            }
            if (reportOne == ff1.ReportName)
            {
            ff1.ReportPath = Program.oGlobal.RptPath;

            // DirectPrint is set to "T" only when print preview is unticked; otherwise the
            // viewer's own default stays.
            if (chkPrintPreview.Checked == false)
            {
                ff1.DirectPrint = "T";
            }

            // DMFactor comes from MaxCounter1 in the DBSalesInvoiceList section of the company
            // INI, with "20" as the default argument.
            string _DmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

            System.Collections.Generic.List<Weldano.AmisysItem> _ParameterList = new System.Collections.Generic.List<Weldano.AmisysItem>();
            _ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HF, 0));
            _ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, _DmFactor, 0));
            _ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
          ff1.ParameterList = _ParameterList;

            // Every viewer in this method gets the full id array, zero-padded slots included.
            ff1.intid = id;
            ff1.Rptid = id1;

            ff1.Show();
            }
            else
            {
                //First invoice
                ff1.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    ff1.DirectPrint = "T";
                }

                string _DmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                System.Collections.Generic.List<Weldano.AmisysItem> _ParameterList = new System.Collections.Generic.List<Weldano.AmisysItem>();
                _ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HF, 0));
                _ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, _DmFactor, 0));
                _ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ff1.ParameterList = _ParameterList;

                ff1.intid = id;
                // In the split case the first viewer gets only the first type id. For example,
                // types {7, 9, 11} with report names A and B print A.rpt with Rptid {7} and B.rpt
                // with Rptid {9, 11}.
                long[] id12 = new long[1]; id12[0] = id1[0];
                ff1.Rptid = id12;

                ff1.Show();

                //Second invoice
                ff1 = new ABM_6.Reports.Master.rptViewer();

                // Only ReportNameInvoice[0] and [1] are used; any further names are not opened.
                ff1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                ff1.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    ff1.DirectPrint = "T";
                }

                _DmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                _ParameterList = new System.Collections.Generic.List<Weldano.AmisysItem>();
                _ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HF, 0));
                _ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, _DmFactor, 0));
                _ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ff1.ParameterList = _ParameterList;

                ff1.intid = id;
                 // The second viewer receives the remaining storecount - 1 type ids, shifted down
                 // by one index.
                 id12 = new long[storecount-1];
                for (int k = 0; k < storecount - 1; k++)
                {
                    id12[k] = id1[k+1]; 
                
                }
                ff1.Rptid = id12;

                ff1.Show();
            }

  
        }
         
        /// <summary>
        /// String-based variant of Print_Invoice. The ticked row ids are joined into strIds1 and
        /// the dialog's Ids string is passed as strIds2. The dialog is opened with SectionName
        /// "DBSalesInvoiceList" and InvoiceFlag "OLD". There is no try/catch.
        /// </summary>
        public void Print_Invoice1()
        {

            int rowCount = dataGridView1.Rows.Count - 1;
            int Cnt = 0;
            string ids="";
            string ids2 = "";

            System.Collections.Generic.List<long> typeIds = new System.Collections.Generic.List<long>();
            // Stops before the last grid row and checks only the tick, not visibility or reference
            // markers.
            for (int i = 0; i < rowCount; i++)
            {
                long Aid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    Aid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    ids = ids + Aid.ToString() + ",";
                    Cnt++;
                }
            }

            if (Cnt == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Trims the trailing comma; for example, "21,34," becomes "21,34".
                ids = ids.Substring(0, ids.Length - 1);
            }

            string whatsValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew ff = new frmInvoiceMultiTypeNew();
                ff.SectionName = "DBSalesInvoiceList";
                ff.InvoiceFlag = "OLD";
                ff.ShowDialog();
                itemType = ff.item; // Get type to print
                // ids2 is the dialog's Ids text, passed to the report as it is.
                ids2 = ff.Ids;        // Get Type Ids to print   
                ReportNameInvoice = ff.ReportNameInvoice;
                ff.Dispose();
                if (itemType.Length == 0)
                {

                    return;
                }


            int storecount = itemType.Length;


            string HF = "N";
            if (ChkWithAddress.Checked == true)
            {
                HF = "Y";
            }
            else
            {
                HF = "N";
            }


            ABM_6.Reports.Master.rptViewer ff1 = new ABM_6.Reports.Master.rptViewer();
            ff1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string reportOne = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                reportOne = ReportNameInvoice[1].ToString() + ".rpt";

            }
            // Makes the same one-or-two viewer choice as Print_Invoice. Here, though, both viewers
            // get identical parameters and differ only in report name, so each report receives
            // every selected type id through strIds2.
            if (reportOne == ff1.ReportName)
            {
                ff1.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    ff1.DirectPrint = "T";
                }

                string _DmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                System.Collections.Generic.List<Weldano.AmisysItem> _ParameterList = new System.Collections.Generic.List<Weldano.AmisysItem>();
                _ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HF, 0));
                _ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, ids, 0));
                _ParameterList.Add(new Weldano.AmisysItem("strIds2", 0, ids2, 0));
                _ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, _DmFactor, 0));
                _ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ff1.ParameterList = _ParameterList;


                ff1.Show();
            }
            else
            {
                //First invoice

                ff1.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    ff1.DirectPrint = "T";
                }

                string _DmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                System.Collections.Generic.List<Weldano.AmisysItem> _ParameterList = new System.Collections.Generic.List<Weldano.AmisysItem>();
                _ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HF, 0));
                _ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, ids, 0));
                _ParameterList.Add(new Weldano.AmisysItem("strIds2", 0, ids2, 0));
                _ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, _DmFactor, 0));
                _ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ff1.ParameterList = _ParameterList;

                ff1.Show();

                //Second invoice
                ff1 = new ABM_6.Reports.Master.rptViewer();

                ff1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                ff1.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    ff1.DirectPrint = "T";
                }

                _DmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                _ParameterList = new System.Collections.Generic.List<Weldano.AmisysItem>();
                _ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HF, 0));
                _ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, ids, 0));
                _ParameterList.Add(new Weldano.AmisysItem("strIds2", 0, ids2, 0));
                _ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, _DmFactor, 0));
                _ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ff1.ParameterList = _ParameterList;

                ff1.Show();
            }


        }
        /// <summary>
        /// Prints a packing slip for the ticked, visible rows through rptViewer, passing the ids as
        /// strIds1 with a fixed spaced-out header text. There is no try/catch.
        /// </summary>
        public void Print_DelivaryChallan()
        {

            int rowcount = dataGridView1.Rows.Count - 1;
            int Cnt = 0;
            System.Collections.Generic.List<long> id = new System.Collections.Generic.List<long>();
            string ids = "";
            // The loop stops before the grid's last row.
            for (int i = 0; i < rowcount; i++)
            {
                long Aid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A ticked, visible row is accepted only if column 5 is non-null and not
                        // "reference"; a null column 5 also triggers the warning. The first such
                        // row aborts the whole print before any viewer opens, even if other rows
                        // were valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {

                            Aid = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ids = ids + Aid.ToString() + ",";
                            Cnt++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                                 
                        }
                    }
                }
            }

            if (Cnt == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // This line is reached only with Cnt of at least 1, so the trailing comma is always
            // present to drop.
            ids = ids.Substring(0, ids.Length - 1);
            string HF = "N";
            if (ChkWithAddress.Checked == true)
            {
                HF = "Y";
            }
            else
            {
                HF = "N";
            }

       

            
            string _Header = "P A C K I N G   S L I P";
            ABM_6.Reports.Master.rptViewer ff = new ABM_6.Reports.Master.rptViewer();
            // Only the exact text "Packing Slip-Double" selects the double layout; "Packing Slip
            // New" and any other text get rptPackingSlip.Rpt.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                ff.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else
            {
                ff.ReportName = "rptPackingSlip.Rpt";
            }
        
        
            ff.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                ff.DirectPrint = "T";
            }
            // DMFactor here reads MaxCounter1 from the ChallanList section rather than
            // DBSalesInvoiceList.
            string _DmFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            
            System.Collections.Generic.List<Weldano.AmisysItem> _ParameterList = new System.Collections.Generic.List<Weldano.AmisysItem>();
            _ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HF, 0));
            _ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            _ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, _DmFactor, 0));
            _ParameterList.Add(new Weldano.AmisysItem("Header", 0, _Header, 0));
            _ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, ids, 0));
            ff.ParameterList = _ParameterList;

            ff.Show();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }




        /// <summary>
        /// Dispatches printing on cmbPrintList's text. When Program.OSFlag is "XP", btnPrint_Click
        /// runs whatever is selected. Otherwise each known text maps to one routine, and unmatched
        /// text falls through to Print_InvoiceListNew. The catch here also covers called routines,
        /// such as Print_Invoice, that have none of their own.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {

                

                if (Program.OSFlag == "XP")
                {
                    btnPrint_Click(sender, e);
                }
                else
                {

                    string _InvType = cmbPrintList.Text;
                    // The tests are exact, case-sensitive matches checked top to bottom. Both
                    // "Packing Slip New" and "Packing Slip-Double" reach Print_DelivaryChallan,
                    // which picks its layout from the same text, while plain "Packing Slip" goes
                    // to btnPackingSlip_Click.
                    if (_InvType == "Invoice")
                    { 
                        btnPrint_Click1(sender, e);
                    }
                    else if (cmbPrintList.Text == "InvoiceNew")
                    {
                        Print_Invoice();
                    }
                    else if (cmbPrintList.Text == "Haste Invoice")
                    {
                        Print_HasteInvoice();
                    }
                    else if (_InvType == "Packing Slip New" || _InvType == "Packing Slip-Double")
                    { Print_DelivaryChallan(); }
                    else if (_InvType == "Delivery Challan-Double")
                    { Print_DelivaryChallan_Double(); }
                    else if (_InvType == "InvoiceDetail")
                    { Print_InvoiceListdetailNew(); }
                    else if (_InvType == "Delivery Challan")
                    { Print_Challan(); }

                    else if (_InvType == "Transport")
                    { btnTransport_Click(sender, e); }

                    else if (_InvType == "Packing Slip")
                    { btnPackingSlip_Click(sender, e); }
                    else
                    {
                        Print_InvoiceListNew();
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




    }
}
