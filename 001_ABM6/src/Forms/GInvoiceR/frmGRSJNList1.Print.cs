/*
 * Prints reports and handles grid events for a sales-return list form. Most print methods read the
 * ticked rows of dataGridView1 and turn their IM_Id values into a comma-separated string or a long
 * array. They then choose report file names from cmbPrintList and the ChkWithAddress and
 * chkPrintPreview checkboxes, and open rptViewer forms with named AmisysItem parameters. Rows are
 * selected by four tests: the column 0 checkbox, the column 1 back colour (LightYellow), the
 * column 5 text "reference" and row visibility. The form fields itemType, ReportNameInvoice and
 * LogMessage are shared across methods, and Program.oGlobal supplies the report path, the INI
 * file, the log and the selection ids that are cleared on close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Reflection;

using ClassLibrary1;
using ABM_6.Forms.Invoice;
using ABM_6.Reports.Master;

using Weldano;
using ObbeNix;




namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRSJNList1 : Form
    {
        #region Print_AgentWiseOutstanding()
        /// <summary>
        /// Opens the agent-wise due list. It takes the ticked, visible rows whose column 1 cell is
        /// not LightYellow, joins their IM_Id values into a string such as "5,9,12", and passes
        /// that string with the Y/N header flag to rptAgentWiseDueList.rpt. It then unticks every
        /// row. Exceptions are caught, shown and logged here, so none reach the caller.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                // intGrid only sizes intId. The loop below runs over every row, the last one
                // included.
                int intGrid = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intItemNo = 0;
                long[] intId = new long[intGrid];
                string strIds1 = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    // Column 0 holds the tick. Convert.ToBoolean returns false for a null value
                    // and for the 0 written by the reset loop, so those rows are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long TaxId = 0;

                        // Colours are compared by their ToString text. LightYellow rows are the
                        // ones Print_AgentWiseCustSumary sends to the reference insert; this
                        // report leaves them out.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {

                                TaxId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intId[intItemNo] = TaxId;
                                strIds1 = strIds1 + TaxId.ToString() + ",";
                                intItemNo++;

                            }
                        }

                    }

                }
                // If no row passed all three tests, the method warns and returns before any report
                // viewer is created.
                if (!(intItemNo > 0))
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Because intItemNo > 0 here, the string holds at least one id and ends with a
                // comma, so cutting one character always removes exactly that comma.
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                // The starting "Y" is overwritten in both branches, so only ChkWithAddress decides
                // the flag.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }



                rptViewer ReportViewer = new rptViewer();
                ReportViewer.ReportName = "rptAgentWiseDueList.rpt";
                string StrDate = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                ReportViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> Items = new List<AmisysItem>();
                // The report gets two named parameters: the header flag and the comma-separated id
                // list.
                Items.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                Items.Add(new AmisysItem("strIds1", 0, strIds1, 0));
               
                ReportViewer.ParameterList = Items;
                ReportViewer.Show();
                // Runs after Show, so the viewer already holds its parameters. Each tick is set to
                // 0, which Convert.ToBoolean reads as false, so the next print starts with nothing
                // selected.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }

            catch (Exception ex)
            {


                // The message reads "Err ~ form name ~ method()  : exception text Source :
                // source". It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion




        #region Print_AgentWiseCustSumary()
        /// <summary>
        /// Builds the agent summary through a staging table instead of passing ids to the report.
        /// It first calls Delete_rpt_invoice(0). When chkShowreference is on, it inserts the ticked
        /// LightYellow rows through Insert_DataFromReference_In_RptInvoice, then inserts the other
        /// ticked rows through Insert_AgentCustList_In_RptInvoiceNew. Finally it opens
        /// rptViewerCustomer with only the machine id as its first item.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string PrintDesing = cmbPrintList.Text.ToString();


                string strIds1 = "";
                int intItemNo = 0;

                // The delete runs before any check, so it also happens when the method later
                // returns with a warning.
                int CountId = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strIds1 = "";
                // Both loops stop at Rows.Count - 1, so the last grid row is never read here.
                int intGrid = dataGridView1.Rows.Count - 1;

                // The first pass, run only with the reference checkbox on, takes the ticked,
                // visible rows whose column 1 cell is LightYellow.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < intGrid; i++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long TaxId = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // With "Agent Summary" chosen, one such row whose column 5
                                    // reads "reference" stops the whole print. Staging has already
                                    // been cleared by then, and nothing has been inserted.
                                    if (PrintDesing == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    
                                    TaxId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds1 = strIds1 + TaxId.ToString() + ",";
                                    intItemNo++;

                                }
                            }

                        }

                    }
                    // The reference insert is called only when this pass found at least one id;
                    // its trailing comma is trimmed first.
                    if (intItemNo > 0)
                    {
                        strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                        CountId = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds1);
                    }
                    else
                    {
                        strIds1 = "";
                    }

                }



                // strIds1 is reset but intItemNo is not, so reference rows still count toward the
                // check at 192. For example, two reference rows and no normal rows give intItemNo
                // 2 and an empty strIds1. The check passes, the insert at 203 is skipped, and the
                // report still opens.
                strIds1 = "";
                for (int i = 0; i < intGrid; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long TaxId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {

                                TaxId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds1 = strIds1 + TaxId.ToString() + ",";
                                intItemNo++;

                            }
                        }

                    }

                }
                if (!(intItemNo > 0))
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This length test is needed because intItemNo can be above zero from the
                // reference pass alone.
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                    // "AgentWise CustList" passes the flag "C" to the insert; every other choice
                    // passes an empty flag.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds1, "C");
                    }
                    else
                    { Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds1, ""); }
                }
                else
                {
                    strIds1 = "";
                }


                // The report name follows the same combo text: AgentCustSummary.rpt for "AgentWise
                // CustList", otherwise AgentSummary.rpt.
                ABM_6.Reports.Master.rptViewerCustomer Ord = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    Ord.ReportName = "AgentCustSummary.rpt";
                }
                else { Ord.ReportName = "AgentSummary.rpt"; }
                Ord.ReportPath = Program.oGlobal.RptPath;

                // ParameterFieldCount is set to 3, but only item[0] is filled here, with
                // Program.oGlobal.MacId.
                Ord.ParameterFieldCount = 3;
                Ord.item[0] = Program.oGlobal.MacId.ToString();
                Ord.Show();

            }
            catch (Exception ex)
            {


                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion
        #region Print_AgentWiseCustSumaryNew()
        /// <summary>
        /// Passes ids straight to the report instead of using staging. It first runs the reference
        /// check and then gathers non-LightYellow ids in the same way as
        /// Print_AgentWiseOutstandingNew. It shows AgentSummary1.rpt or AgentCustSummary1.rpt and
        /// unticks all rows afterwards.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string PrintDesing = cmbPrintList.Text.ToString();

                int intGrid = dataGridView1.Rows.Count - 1;
                // This pre-check tests every ticked, visible row whatever its colour. The older
                // method tests only LightYellow rows.
                if (chkShowreference.Checked == true)
                {
                    for (int i = 0; i < intGrid; i++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // The check uses "Agent Summary", the same text as the report
                                // choice below. The block only stops the print when the
                                // combo text matches exactly.
                                if (PrintDesing == "Agent Summary" && dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intItemNo = 0;
                long[] intId = new long[intGrid];
                string strIds1 = "";

                // Runs over every row, the last one included. LightYellow rows pass the reference
                // check above but are not added to this list.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long TaxId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {

                                TaxId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                intId[intItemNo] = TaxId;
                                strIds1 = strIds1 + TaxId.ToString() + ",";
                                intItemNo++;

                            }
                        }

                    }

                }
                // If the only ticked rows are LightYellow, intItemNo stays 0 and the user gets the
                // warning.
                if (!(intItemNo > 0))
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                
                
                rptViewer ReportViewer= new rptViewer();
                // Any combo text other than "Agent Summary", including "AgentWise CustList",
                // selects AgentCustSummary1.rpt.
                if (PrintDesing == "Agent Summary")
                {
                    ReportViewer.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    ReportViewer.ReportName = "AgentCustSummary1.rpt"; 
                }
                string StrDate = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                ReportViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> Items = new List<AmisysItem>();
                Items.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                Items.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                
                ReportViewer.ParameterList = Items;
                ReportViewer.Show();
                // Unticks every row after Show, the same way Print_AgentWiseOutstandingNew does.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }

            catch (Exception ex)
            {


                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion

        /// <summary>
        /// Checking and unchecking do the same thing. The period control is set to month-wise with
        /// the all-months entry, and the grid is then refilled.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {


                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Each change of the reference checkbox refills the grid. Errors are shown and logged
        /// instead of thrown.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {


                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Double-clicking a row opens frmTranaction as a modal dialog centred on this form. It is
        /// given the row's id, invoice number, date, customer name, bill amount and the table name
        /// "invoice_transaction".
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction ofrm = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                int dr = Row.Index;

                // The last grid row is ignored, as in the print loops. If there is no current row,
                // Row.Index throws, and the catch below logs the error.
                if (dataGridView1.Rows.Count - 1 == dr) { return; }
                long ID = Convert.ToInt64(dataGridView1["IM_Id", dr].Value.ToString());
                ofrm.Id = ID;
                ofrm.InvoiceNum = dataGridView1["IM_InvoiceNo", dr].Value.ToString();
                // The date is turned to text and parsed back with Convert.ToDateTime, which uses
                // the current culture.
                ofrm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", dr].Value.ToString());
                ofrm.AccName = (dataGridView1["CustName", dr].Value.ToString());
                ofrm.Amt = (dataGridView1["IM_BillAmt", dr].Value.ToString());
                ofrm.TableName = "invoice_transaction";
                ofrm.StartPosition = FormStartPosition.CenterParent;
                ofrm.ShowDialog();
            }

            catch (Exception ex)
            {


                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// A change of selection in the agent list refills the grid.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {


                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Sets up the agent list popup before it is shown. It is placed 430 and 96 pixels from
        /// gbWork's location, sized 420 by 350, and given a section name and the agent group number
        /// from Program.oGlobal.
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


                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #region Print_Invoice()Invoice

        /// <summary>
        /// Prints invoices by id array and has no try/catch, so exceptions go to the caller. It
        /// takes ids from every ticked row, with no colour or visibility test, then lets
        /// frmInvoiceMultiTypeNew pick print types and report names. With one name, or two equal
        /// ones, a single viewer gets every type id. Otherwise the first report gets the first type
        /// id and the second report gets the rest.
        /// </summary>
        public void Print_Invoice()
        {
            int intGrid = dataGridView1.Rows.Count - 1;
            int intItemNo = 0;
            // The array holds Rows.Count - 1 slots, and the whole array goes to Ord.intid. With 10
            // rows and 2 ticked, it carries 2 ids followed by 7 zeros.
            long[] intId = new long[intGrid];
            List<long> item = new List<long>();
            for (int i = 0; i < intGrid; i++)
            {
                long TaxId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    TaxId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intId[intItemNo] = TaxId;
                    intItemNo++;

                }

            }
            if (intItemNo == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string strPrintOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew ofrmMultiTypePrint = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            // ShowDialog blocks until the picker closes, and its item, ReportNameInvoice and
            // itemid results are read afterwards. itemType and ReportNameInvoice are form fields,
            // so they keep these values after the method ends.
            ofrmMultiTypePrint.ShowDialog();
            itemType = ofrmMultiTypePrint.item;
            ReportNameInvoice = ofrmMultiTypePrint.ReportNameInvoice;
            // An empty item array ends the method without printing.
            if (itemType.Length == 0) return;
            int len = itemType.Length;
            long[] itemid = new long[len];
            // The new array is replaced at once by the dialog's array. The split below reads up to
            // itemid[len - 1], so the dialog must return at least len ids.
            itemid = ofrmMultiTypePrint.itemid;

            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }

            rptViewer Ord = new rptViewer();
           
            Ord.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            // StrMax equals the first report name when only one name exists or both names match,
            // and that case takes the single-viewer branch.
            string StrMax = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                StrMax = ReportNameInvoice[1].ToString() + ".rpt";
            }
            if (StrMax == Ord.ReportName)
            {
                Ord.ReportPath = Program.oGlobal.RptPath;
                // With preview off, DirectPrint is set to "T"; with preview on, it is left unset.
                if (chkPrintPreview.Checked == false) Ord.DirectPrint = "T";
                // MaxCounter1 is read from the DBSalesRGInvoiceList section, defaults to "20", and
                // is passed as DMFactor.
                string MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> Items = new List<AmisysItem>();
                Items.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));

                Items.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                Items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                Ord.ParameterList = Items;
                Ord.intid = intId;
                Ord.Rptid = itemid;
                Ord.Show();
            }
            else
            {
                Ord.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) Ord.DirectPrint = "T";
                string MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> Items = new List<AmisysItem>();
                Items.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));

                Items.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                Items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                Ord.ParameterList = Items;
                Ord.intid = intId;
                // The first viewer gets only the first type id.
                long[] itemidO = new long[1];
                itemidO[0] = itemid[0];
                Ord.Rptid = itemidO;
                Ord.Show();

                Ord = new rptViewer();
                Ord.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                Ord.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) Ord.DirectPrint = "T";
                MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                Items = new List<AmisysItem>();
                Items.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));

                Items.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                Items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                Ord.ParameterList = Items;
                Ord.intid = intId;
                // The second viewer gets the remaining type ids. With itemid {3,7,8}, the first
                // report gets {3} and the second gets {7,8}. Both viewers receive the same intId.
                long[] Rptid = new long[len - 1];
                for (int j = 0; j < len - 1; j++)
                {
                    Rptid[j] = itemid[j + 1];
                }
                Ord.Rptid = Rptid;
                Ord.Show();
            }
        }
        #endregion
        #region Print_Invoice1()
        /// <summary>
        /// String-based invoice print. Ticked ids become StrInvoiceNo, and the type picker gets
        /// this list's section name and an invoice flag. Its Ids result is passed as strIds2 along
        /// with the GST number, fixed state text and the charges group. There is no try/catch here;
        /// btnPrintNew_Click catches for it.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int intGrid = dataGridView1.Rows.Count - 1;
            int intItemNo = 0;
            string StrInvoiceNo = "";
            string StrInvoiceNo1 = "";
            List<long> item = new List<long>();
            for (int i = 0; i < intGrid; i++)
            {
                long TaxId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    TaxId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    StrInvoiceNo = StrInvoiceNo + TaxId.ToString() + ",";
                    intItemNo++;
                }
            }
            if (intItemNo == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // At least one id was added, so the string ends with a comma that this step removes.
            StrInvoiceNo = StrInvoiceNo.Substring(0, StrInvoiceNo.Length - 1);
            string strPrintOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", "");

            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew ofrmMultiTypePrint = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();

            ofrmMultiTypePrint.SectionName = "DBSalesRGInvoiceList";
            // "Invoice" sends flag "0". Any other value sends its last character, so "Invoice1"
            // sends "1".
            if (strFlag == "Invoice")
            {
                ofrmMultiTypePrint.InvoiceFlag = "0";
            }
            else
            {
                ofrmMultiTypePrint.InvoiceFlag = strFlag.Substring((strFlag.Length - 1));
            }
            ofrmMultiTypePrint.ShowDialog();
            itemType = ofrmMultiTypePrint.item;
            StrInvoiceNo1 = ofrmMultiTypePrint.Ids;
            ReportNameInvoice = ofrmMultiTypePrint.ReportNameInvoice;
            // An empty type selection ends the method before any viewer opens.
            if (itemType.Length == 0) return;


            int len = itemType.Length;
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }

            



            rptViewer Ord = new rptViewer();

            Ord.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            string StrMax = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                StrMax = ReportNameInvoice[1].ToString() + ".rpt";
            }

             string MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

             List<AmisysItem> Items = new List<AmisysItem>();
            // The branch choice matches Print_Invoice: one distinct report name means one viewer.
            if (StrMax == Ord.ReportName)
            {
                Ord.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) Ord.DirectPrint = "T";
                
                  Items.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                Items.Add(new AmisysItem("strIds1", 0, StrInvoiceNo, 0));
                Items.Add(new AmisysItem("strIds2", 0, StrInvoiceNo1, 0));
                Items.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                Items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Items.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo,0));
                Items.Add(new AmisysItem("State", 0, "Gujarat", 0));
                Items.Add(new AmisysItem("StateCode", 0, "24", 0));
                Items.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                Ord.ParameterList = Items;
          
                Ord.Show();
            }
            else
            {
                Ord.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) Ord.DirectPrint = "T";
                
                MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                 Items = new List<AmisysItem>();
                  Items.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                Items.Add(new AmisysItem("strIds1", 0, StrInvoiceNo, 0));
                Items.Add(new AmisysItem("strIds2", 0, StrInvoiceNo1, 0));
                Items.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                Items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                Items.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                Items.Add(new AmisysItem("State", 0, "Gujarat", 0));
                Items.Add(new AmisysItem("StateCode", 0, "24", 0));
                Items.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                Ord.ParameterList = Items;
                
                Ord.Show();

                Ord = new rptViewer();
                Ord.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                Ord.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false) Ord.DirectPrint = "T";
                MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

                Items = new List<AmisysItem>();
                Items.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                Items.Add(new AmisysItem("strIds1", 0, StrInvoiceNo, 0));
                Items.Add(new AmisysItem("strIds2", 0, StrInvoiceNo1, 0));
                Items.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                Items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Items.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                Items.Add(new AmisysItem("State", 0, "Gujarat", 0));
                Items.Add(new AmisysItem("StateCode", 0, "24", 0));
                Items.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                Ord.ParameterList = Items;
              
                Ord.Show();
            }
        }
        #endregion

        #region Print_DelivaryChallan
        /// <summary>
        /// Prints a packing slip for ticked, visible rows. Each such row must have a non-null
        /// column 5 value other than "reference", or the whole print stops at that row with a
        /// warning. "Packing Slip-Double" picks the double report, and any other text picks the
        /// single one. A fixed spaced-out header and MaxCounter1 from the ChallanList section are
        /// passed along with the ids.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int intGrid = dataGridView1.Rows.Count - 1;
            int intItemNo = 0;
            List<long> item = new List<long>();
            string StrInvoiceNo = "";
            for (int i = 0; i < intGrid; i++)
            {
                long TaxId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                    // A null column 5 also takes the else branch, so an empty cell blocks the
                    // print the same way "reference" does.
                    if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                    {
                        TaxId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        StrInvoiceNo = StrInvoiceNo + TaxId.ToString() + ",";
                        intItemNo++;
                    }
                    else
                    {
                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    }

                }
            }
            if (intItemNo == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The check above guarantees at least one id, so the trailing comma is always present
            // to remove.
            StrInvoiceNo = StrInvoiceNo.Substring(0, StrInvoiceNo.Length - 1);
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            string Header = "P A C K I N G   S L I P";
            rptViewer Ord = new rptViewer();
            if (cmbPrintList.Text == "Packing Slip-Double")
                Ord.ReportName = "rptPackingSlipDouble.Rpt";
            else Ord.ReportName = "rptPackingSlip.Rpt";

            Ord.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false) Ord.DirectPrint = "T";
            string MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> Items = new List<AmisysItem>();
            Items.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            Items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            Items.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
            Items.Add(new AmisysItem("Header", 0, Header, 0));
            Items.Add(new AmisysItem("strIds1", 0, StrInvoiceNo, 0));
            Ord.ParameterList = Items;
            Ord.Show();

        }
        #endregion
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Chooses the print routine from the combo text. "Invoice" or "Invoice1" go to
        /// Print_Invoice1, the six GST and TCS summary names go to Print_GSTSummary, and any other
        /// text goes to Print_InvoiceListNew. The catch here also covers Print_Invoice1, which has
        /// no handler of its own.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string Option = cmbPrintList.Text;
                if (cmbPrintList.Text == "Invoice" || cmbPrintList.Text == "Invoice1")
                {
                    Print_Invoice1(cmbPrintList.Text);
                }
                else if (Option == "GST Summary" || Option == "TCS Summary" || Option == "GST Summary-HSNDetails" || Option == "GST Summary-Details"
                || Option == "CustWise GST Summary" || Option == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else
                    Print_InvoiceListNew();
            }

            catch (Exception ex)
            {


                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #region Print_Challan()
        /// <summary>
        /// Prints rptInvoiceChallan.Rpt with the same row checks as Print_DelivaryChallan. It
        /// differs in reading the MaxCounter key rather than MaxCounter1, and in using the combo
        /// text as the Header parameter.
        /// </summary>
        public void Print_Challan()
        {
            int intGrid = dataGridView1.Rows.Count - 1;
            int intItemNo = 0;

            List<long> item = new List<long>();
            string StrInvoiceNo = "";
            for (int i = 0; i < intGrid; i++)
            {
                long TaxId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                    if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                    {
                        TaxId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        StrInvoiceNo = StrInvoiceNo + TaxId.ToString() + ",";
                        intItemNo++;
                    }
                    else
                    {
                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    }
                }
            }
            if (intItemNo == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            StrInvoiceNo = StrInvoiceNo.Substring(0, StrInvoiceNo.Length - 1);
            string HeaderVisible = "N";
            if (ChkWithAddress.Checked == true)
            {
                HeaderVisible = "Y";
            }
            else
            {
                HeaderVisible = "N";
            }
            rptViewer Ord = new rptViewer();
            Ord.ReportName = "rptInvoiceChallan.Rpt";
            Ord.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false) Ord.DirectPrint = "T";
            // This key is MaxCounter in the ChallanList section; the packing slip reads
            // MaxCounter1. Both default to "20".
            string MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<AmisysItem> Items = new List<AmisysItem>();
            Items.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            Items.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            Items.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
            Items.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            Items.Add(new AmisysItem("strIds1", 0, StrInvoiceNo, 0));
            Ord.ParameterList = Items;
            Ord.Show();
        }
        #endregion


        
        /// <summary>
        /// On close, the four shared selection ids on Program.oGlobal are set to 0. A new instance
        /// of this form is then stored in Program.frmZGSalesReturnList, so that field no longer
        /// refers to the closed form.
        /// </summary>
        private void frmGRSJNList1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGSalesReturnList = new ABM_6.Forms.GInvoiceR.frmGRSJNList1();
        }

    }
}
