/*
 * Lets the user tick invoice rows in a grid, then prints, previews or mails invoice-list reports
 * for the visible ticked rows, and refills the grid when filter controls change. Ticks live in
 * grid column 0 and are read back with Convert.ToBoolean. Some print handlers pass the picked
 * IM_Id values straight to an rptViewer as the comma-joined strIds1 parameter. Others call
 * Delete_rpt_invoice(0), then stage the IDs through an Insert_* call, and open rptViewerCustomer
 * or print directly, passing only the MacId. After a print, most handlers untick chkSelectAll and
 * set every column-0 cell to 0. Each handler catches its own exceptions, shows the message and
 * writes it to the global log, using the shared form fields LogMessage, intRow and GvId.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Net.Mail;
using Microsoft.Office.Interop.Excel;
using _Excel = Microsoft.Office.Interop.Excel;


using System.Data.SqlClient;
using System.Xml.Xsl;

using System.Net.NetworkInformation;




namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList1 : Form
    {
        #region chkSelectAll_Click
        /// <summary>
        /// Writes 1 into the selection cell of every grid row except the last when the box is
        /// ticked, and 0 when it is cleared. The print handlers read this column with
        /// Convert.ToBoolean, so the rows count as all picked or none picked. Example: with 5 rows,
        /// rows 0 to 3 change and row 4 keeps its value.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int intRow, I;

                if (chkSelectAll.Checked == true)
                {
                    intRow = dataGridView1.Rows.Count;

                    // The bound intRow - 1 leaves the final row alone. With 0 or 1 rows the bound
                    // is -1 or 0, so the body never runs.
                    for (I = 0; I < (intRow - 1); I++)
                    {
                        dataGridView1[0, I].Value = 1;

                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    // Checked is a bool, so this branch runs whenever the box is unticked. The
                    // loop mirrors the one above but writes 0, again skipping the last row.
                    intRow = dataGridView1.Rows.Count;
                    for (I = 0; I < (intRow - 1); I++)
                    {
                        dataGridView1[0, I].Value = 0;

                    }
                }
            }
            catch (Exception ex)
            {
                // Every handler in this class ends with this same catch block. It builds one
                // message from the form name, the running method's name, the exception message and
                // its source, shows it and logs it, so no exception leaves the handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnUpdateLRNo_Click
        /// <summary>
        /// Opens frmUpdateLRNo in edit mode for the invoice in the current grid row, then reloads
        /// the grid with Update_FillGV so the change shows. The invoice ID travels through the form
        /// field GvId, which is reset to 0 at the end.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // Stores the row index in the form-level intRow field, not a local, so other code
                // that reads intRow later sees this index. If the grid has no current row, dr is
                // null, dr.Index throws, and the catch block reports it.
                intRow = dr.Index;
                // When the current row is the last row, GvId is not read from the grid. It keeps
                // its old value, which is 0 after any earlier run of this handler because of the
                // reset below.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    // The IM_Id cell text goes through long.Parse. An empty or non-numeric cell
                    // throws, the catch block reports it, and the dialog never opens.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                // SaveFlag and Flag are set in the object initializer, so they are in place before
                // ShowDialog loads the dialog.
                ABM_6.Forms.Invoice.frmUpdateLRNo f = new Invoice.frmUpdateLRNo() { SaveFlag="Edit",Flag="N" };
                f.ItemId = Convert.ToInt64(GvId.ToString());
                // ShowDialog blocks until the dialog closes, so the grid refill only runs after
                // the user finishes or leaves the dialog.
                f.ShowDialog();
                Update_FillGV();
                // Clearing GvId means that a later click with the last row current passes 0 rather
                // than this invoice's ID.
                GvId = 0;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstFilter_KeyPress
        /// <summary>
        /// Turns Enter (character 13) into a Tab keystroke, so pressing Enter in the filter list
        /// moves focus to the next control in tab order.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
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

        #region txtTransport_KeyDown
        /// <summary>
        /// On every key down in the transport box, opens the frmList pick list filled with keyword
        /// group 12 and placed relative to gbWork. After the dialog closes, it writes the chosen
        /// item's Text back into the box and tabs on. Any key opens the list, not only letters.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str;
                str = txtTransport.Text.ToString();
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                Weldano.AmisysItem itemNew;
                f.strKeyCode = "Transport";
                f.Text = "Patient";
                // The same value, 12, is passed to FillList below. The dialog's key number and the
                // list it shows both use it.
                f.intKeyNo = 12;

                // Key values 65 to 90 are the letter keys A to Z. For those, the key's name, such
                // as "A", becomes the dialog's starting input text. Other keys open the list with
                // no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = ((Keys)e.KeyCode).ToString();
                }

                List<ABM6_Item.Keyword> myKeys = new List<ABM6_Item.Keyword>();
                myKeys = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                for (int I = 0; I < myKeys.Count; I++)
                {
                    // Each keyword becomes an AmisysItem built from its KeyValue__Z_KeyValue and
                    // GrpNo__Z_GrpNo fields, in the order FillList returns them.
                    myItems.Add(new Weldano.AmisysItem(myKeys[I].KeyValue__Z_KeyValue, myKeys[I].GrpNo__Z_GrpNo));
                }
                f.Myitems = myItems;
                // The dialog sits at gbWork's location offset by +225 in X and -5 in Y, with a
                // fixed size of 300 by 350. Example: gbWork at (10, 40) places the dialog at (235,
                // 35).
                f.X_Axis = gbWork.Location.X + 225;
                f.Y_Axis = gbWork.Location.Y - 5;
                f.W_Width = 300;
                f.H_Height = 350;

                // Tells the dialog whether it was opened by the Return key or by some other key.
                if (e.KeyCode == Keys.Return)
                    f.EnterKeyPressed = true;
                else
                    f.EnterKeyPressed = false;

                f.ShowDialog();
                // SelItem is read before Dispose so the selection is kept. If SelItem is null,
                // reading its Text throws a NullReferenceException, which the catch block reports.
                itemNew = f.SelItem;
                f.Dispose();

                txtTransport.Text = itemNew.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region frmGInvoicePharmaList1_KeyPress
        /// <summary>
        /// Pressing Enter (character 13) anywhere this handler receives a key press reloads the
        /// grid through Fill_InviceGridView.
        /// </summary>
        private void frmGInvoicePharmaList1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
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

        #region btnInvoiceList_Click
        /// <summary>
        /// Hands printing to Read_InvoiceData_ToPrint with the "InvoiceList" mode, then clears
        /// every tick. Unlike chkSelectAll_Click, this loop covers all rows, including the last.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");

                int intRow = dataGridView1.Rows.Count;

                // Setting Checked in code raises CheckedChanged, not Click, so chkSelectAll_Click
                // does not run. That is why the loop below clears the cells itself.
                chkSelectAll.Checked = false;
                for (int I = 0; I < (intRow); I++)
                {
                    dataGridView1[0, I].Value = 0;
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

        #region Print_InvoiceListOld
        /// <summary>
        /// Gets the selected invoice IDs and their count from Get_Selected_Invoices, stages them
        /// with Delete_rpt_invoice(0) followed by Insert_Data_In_RptInvoice, then prints
        /// InvoiceListNew.rpt. It either sends the report straight to the printer or opens a
        /// preview window; in both cases only the MacId goes to the report.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                string Str_Ids1 = "";

                List<long> arlistInv = new List<long>();

                int intRow = dataGridView1.Rows.Count;

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                this.intRow = dr.Index;

                string InvIds = "";
                int Cnt = 0;

                InvIds = Get_Selected_Invoices(ref Cnt);

                // This check runs before the staging calls, so an empty selection shows the
                // warning and leaves any previously staged rows as they were.
                if (Cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int I;
                // The clear comes before the insert. Every staging handler in this class keeps
                // that order.
                I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                I = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvIds);


                ABM_6.Reports.Master.rptViewerCustomer f = new ABM_6.Reports.Master.rptViewerCustomer();
                f.ReportName = "InvoiceListNew.rpt";
                Str_Ids1 = "InvoiceListNew.rpt";
                f.ReportPath = Program.oGlobal.RptPath;

                // The 3 here matches the 3 passed to MyDirect_PrintToPrinter. Only ar[0] of the
                // ten slots is filled, with the MacId.
                f.ParameterFieldCount = 3;  //As Integer
                string[] ar = new string[10];

                ar[0] = Program.oGlobal.MacId.ToString();

                // With preview off, the static MyDirect_PrintToPrinter prints the report using ar,
                // and the viewer f is created but never shown. With preview on, the MacId goes
                // into f.item[0] and the window opens.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Str_Ids1, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    f.item[0] = Program.oGlobal.MacId.ToString();
                    f.Show();
                }

                int intRow1 = dataGridView1.Rows.Count;

                // Clears the ticks on every row after printing, as the other print handlers do.
                chkSelectAll.Checked = false;
                for (int K = 0; K < (intRow1); K++)
                {
                    dataGridView1[0, K].Value = 0;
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

        #region Print_InvoiceListNew
        /// <summary>
        /// Splits the visible ticked rows into two ID lists by whether column 5 reads "reference".
        /// It picks a pair of report files from cmbPrintList.Text and opens up to two rptViewer
        /// windows, or mails them when blnMailFlag is set. The ordinary-invoice report gets a long
        /// parameter list; the reference report gets three parameters. IDs go in as the strIds1
        /// parameter, not through the staging table.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string Str_Ids1 = "";
                string Str_IdsWithRef = "";
                DateTime dt_FDate= amPeriod.FromDate;
                DateTime dt_TDate=amPeriod.ToDate;  
                int intRows = dataGridView1.Rows.Count - 1;
                int wid = 0;
                int widWithref = 0;

                long[] arListInv = new long[intRows];
                long[] arListInvWithRef = new long[intRows];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean accepts the int 1 and 0 written by chkSelectAll_Click as
                    // well as bool cell values. A null cell gives false, so that row is not
                    // picked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long a = 0;

                        // A ticked row that is hidden is skipped, so only rows still shown after
                        // filtering are printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The null test comes first, so a blank column-5 cell falls into the
                            // ordinary list instead of throwing. Example: ticked rows reading
                            // "reference", blank and "x" give one reference ID and two ordinary
                            // IDs.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                a = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                // Each ID is appended with a trailing comma, which the code below
                                // trims. Example: IDs 12 and 15 build "12,15," and then "12,15".
                                Str_IdsWithRef = Str_IdsWithRef + a.ToString() + ",";

                                arListInvWithRef[widWithref] = a;
                                widWithref = widWithref + 1;

                            }
                            else
                            {
                                a = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                Str_Ids1 = Str_Ids1 + a.ToString() + ",";

                                arListInv[wid] = a;
                                wid = wid + 1;

                            }
                        }

                    }
                }

                // The empty branch lets execution go on when either list has an ID. Otherwise a
                // warning shows, and nothing is printed and no ticks are cleared.
                if (wid > 0 || widWithref>0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                

                // Drops the last character, the trailing comma, only when the list is not empty.
                // An empty list stays empty, and its report is skipped below.
                if (Str_IdsWithRef.Length > 0)
                {
                    Str_IdsWithRef = Str_IdsWithRef.Substring(0, Str_IdsWithRef.Length - 1);


                }
                if (Str_Ids1.Length > 0)
                {
                    Str_Ids1 = Str_Ids1.Substring(0, Str_Ids1.Length - 1);


                }


                // WithAdd ("Y" or "N", from ChkWithAddress) feeds the HeaderVisible parameter of
                // both reports.
                string WithAdd = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    WithAdd = "Y";
                }
                else
                {
                    WithAdd = "N";
                }

                // WithDaysRow (from chkWithPymtDays) feeds the PymtDaysFlag parameter of the
                // ordinary report only.
                string WithDaysRow = "N";

                if (chkWithPymtDays.Checked==true)
                {
                    WithDaysRow = "Y";
                }
                else
                {
                    WithDaysRow = "N";
                }

                string RptStr = "";
                string RptStrWithRef="";

                // These two files are used when cmbPrintList.Text matches none of the names below;
                // the match is exact and case-sensitive. Choices that set only RptStr, such as
                // "OutStanding", still use OPReferenceList1.rpt for reference rows.
                RptStr = "rptInvoiceList.rpt";
                RptStrWithRef = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    RptStr = "rptCustomerWiseSummary.rpt";
                    RptStrWithRef = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    RptStr = "rptAgentWiseSummary.rpt";
                    RptStrWithRef = "OPAgentWiseSummary1.rpt";

                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    RptStr = "rptCustDueList.rpt";
                    RptStrWithRef = "OPInvoiceList1.rpt";

                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    RptStr = "rptTillDateCustomerDueList.rpt";

                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    RptStr = "rptCustDueListL.rpt";
                    RptStrWithRef = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    RptStr = "rptAgentWiseDueList.rpt";
                    RptStrWithRef = "OPrptAgentWiseDueList.rpt";

                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    RptStr = "AgentCustSummary1.rpt";
                    RptStrWithRef = "OPAgentCustSummary1.rpt";

                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    RptStr = "AgentSummary1.rpt";
                    RptStrWithRef = "OPAgentSummary1.rpt";

                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    RptStr = "GSTCommissionBillList.rpt";
                    RptStrWithRef = "GSTCommissionBillList.rpt";

                }else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    RptStr = "GSTCommissionBillSummary.rpt";
                    RptStrWithRef = "GSTCommissionBillSummary.rpt";

                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    // Both "Agent OutStanding Detail" and "OutStandingDetail" select the same
                    // report file.
                    RptStr = "rptAgentWiseDueDetailList.rpt";
                }else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    RptStr = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    RptStr = "rptOutstandingCust.rpt";
                } else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    RptStr = "rptCustDueListDetail.rpt";
                }

                // ToShortDateString follows the current culture, so the header's date format
                // depends on the machine's settings.
                string strHeader = "From :  " + dt_FDate.ToShortDateString() + "   To :  " + dt_TDate.ToShortDateString();

                // One variable f serves both reports. It is replaced with a new viewer before the
                // reference report, so the first window keeps its own report name and parameters.
                ABM_6.Reports.Master.rptViewer f = new ABM_6.Reports.Master.rptViewer();
                
                List<Weldano.AmisysItem> myList2 = new List<Weldano.AmisysItem>();
                // The ordinary-invoice report is built only when at least one non-reference ID was
                // picked.
                if (Str_Ids1.Length > 0)
                {
                    f.ReportName = RptStr;
                    f.ReportPath = Program.oGlobal.RptPath;
                    myList2.Add(new Weldano.AmisysItem("HeaderVisible", 0, WithAdd));
                    myList2.Add(new Weldano.AmisysItem("strIds1", 0, Str_Ids1));
                    myList2.Add(new Weldano.AmisysItem("PymtDaysFlag",0,WithDaysRow));
                    myList2.Add(new Weldano.AmisysItem("OrderBy", 0, "D"));
                    myList2.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear));
                    myList2.Add(new Weldano.AmisysItem("Header", 0, strHeader));

                    // Todate uses the fixed yyyy-MM-dd pattern, so this parameter does not depend
                    // on culture, unlike Header.
                    string todateval = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    myList2.Add(new Weldano.AmisysItem("Todate", 0, todateval.ToString()));


                    // HeaderName is the same text for every cmbPrintList choice.
                    string HeaderName = "CUSTOMER DUE LIST";

                    myList2.Add(new Weldano.AmisysItem("HeaderName", 0, HeaderName));
                    string BankIds = "";
                    // GetIds receives the bank group and cash group IDs joined by a comma, and its
                    // result string becomes BankAccIds. The account parameters that follow come
                    // straight from Program.oGlobal settings converted to text.
                    BankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString()  + "," + Program.oGlobal.GrpCash.ToString()); 
                    myList2.Add(new Weldano.AmisysItem("BankAccIds", 0, BankIds));
                    myList2.Add(new Weldano.AmisysItem("CommIds",0,Program.oGlobal.CommissionAcc.ToString()));
                    myList2.Add(new Weldano.AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString()));
                    myList2.Add(new Weldano.AmisysItem("CashId", 0,Program.oGlobal.GrpCash.ToString()));
                    myList2.Add(new Weldano.AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString()));
                    myList2.Add(new Weldano.AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString()));
                    myList2.Add(new Weldano.AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString()));
                    f.ParameterList = myList2;
                    // When blnMailFlag is set, the viewer is marked for mail, given MailId as the
                    // recipient and run through Load_Function instead of Show. blnMailFlag and
                    // MailId are form fields set outside this method.
                    if (blnMailFlag == true)
                    {
                        f.blnmail = true;
                        f.ToEmail = MailId;
                        f.Load_Function();
                    }
                    else
                    {
                        f.Show();
                    }
                }

                // The reference report receives only HeaderVisible, strIds1 and CurrentYear, with
                // none of the account or date parameters.
                if (Str_IdsWithRef.Length>0)
                {
                    f = new ABM_6.Reports.Master.rptViewer();

                    f.ReportName = RptStrWithRef;
                f.ReportPath = Program.oGlobal.RptPath;
                    myList2 = new List<Weldano.AmisysItem>();
                    myList2.Add(new Weldano.AmisysItem("HeaderVisible", 0, WithAdd));
                    myList2.Add(new Weldano.AmisysItem("strIds1", 0, Str_IdsWithRef));
                    myList2.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear));
                    f.ParameterList = myList2;
                    if (blnMailFlag == true)
                    {
                        f.blnmail = true;
                        f.ToEmail = MailId;
                        f.Load_Function();
                    }
                    else
                    {
                        f.Show();
                    }
                }

                // Clears every row's tick, including the last, once both reports have been
                // handled.
                chkSelectAll.Checked = false;
                for (int K = 0; K < dataGridView1.Rows.Count; K++)
                {
                    dataGridView1[0, K].Value = 0;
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

        #region Print_InvoiceListWithRefrence
        /// <summary>
        /// Runs the same selection pass as Print_InvoiceListNew but opens a single viewer, with no
        /// mail path. The strIds1 parameter gets the list held in Str_Ids1, or "0" when it is
        /// empty. Both long arrays are handed to the viewer through intid and intRefid. The report
        /// is rptInvoiceList.rpt unless cmbPrintList reads CustomerWiseSummary or AgentWiseSummary.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string Str_Ids1 = "";
                string Str_IdsWithRef = "";
                DateTime dt_FDate = amPeriod.FromDate;
                DateTime dt_TDate = amPeriod.ToDate;
                int intRows = dataGridView1.Rows.Count - 1;
                int wid = 0;
                int widWithref = 0;

                // new long[] starts every slot at 0. IDs fill the slots from index 0 in selection
                // order, and wid and widWithref count the filled slots. Example: 10 grid rows with
                // 3 ordinary picks give arListInv length 9, with slots 3 to 8 still 0.
                long[] arListInv = new long[intRows];
                long[] arListInvWithRef = new long[intRows];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long a = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                a = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                arListInvWithRef[widWithref] = a;
                                Str_Ids1 = Str_Ids1 + a.ToString() + ",";
                                widWithref = widWithref + 1;

                            }
                            else
                            {
                                a = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                arListInv[wid] = a;
                                Str_IdsWithRef = Str_IdsWithRef + a.ToString() + ",";
                                
                                wid = wid + 1;

                            }
                        }

                    }
                }

                if (wid > 0 || widWithref > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


               if (Str_IdsWithRef.Length > 0)
                {
                    Str_IdsWithRef = Str_IdsWithRef.Substring(0, Str_IdsWithRef.Length - 1);


                }
               else
                {
                    // Putting "0" in place of an empty list means each list always carries at
                    // least one value.
                    Str_IdsWithRef = "0";
                }
               
                if (Str_Ids1.Length > 0)
                {
                    Str_Ids1 = Str_Ids1.Substring(0, Str_Ids1.Length - 1);


                }
                else
                {
                    // Str_Ids1 gets the same "0" substitute, so the strIds1 parameter is never
                    // empty.
                    Str_Ids1 = "0";
                }


                string WithAdd = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    WithAdd = "Y";
                }
                else
                {
                    WithAdd = "N";
                }


                string WithDaysRow = "N";

                if (chkWithPymtDays.Checked == true)
                {
                    WithDaysRow = "Y";
                }
                else
                {
                    WithDaysRow = "N";
                }

                ABM_6.Reports.Master.rptViewer f = new ABM_6.Reports.Master.rptViewer();

                // Starts with the default report; only the two summary choices change it. Every
                // other cmbPrintList entry prints rptInvoiceList.rpt.
                f.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    f.ReportName = "rptCustomerWiseSummary.rpt"; 
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    f.ReportName = "rptAgentWiseSummary.rpt";
                }

                string strHeader = "From :  " + dt_FDate.ToShortDateString() + "   To :  " + dt_TDate.ToShortDateString();

                f.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> myList2 = new List<Weldano.AmisysItem>();
                myList2.Add(new Weldano.AmisysItem("HeaderVisible", 0, WithAdd));
                myList2.Add(new Weldano.AmisysItem("strIds1", 0, Str_Ids1));
                myList2.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, WithDaysRow));
                myList2.Add(new Weldano.AmisysItem("OrderBy", 0, "D"));
                myList2.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear));
                myList2.Add(new Weldano.AmisysItem("Header", 0, strHeader));
                f.ParameterList = myList2;

                // The full fixed-length arrays, including any trailing zero slots, are handed to
                // the viewer.
                f.intid = arListInv;
                f.intRefid = arListInvWithRef;
                f.Show();

                chkSelectAll.Checked = false;
                for (int K = 0; K < dataGridView1.Rows.Count; K++)
                {
                    dataGridView1[0, K].Value = 0;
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

        #region btnInvoiceList1_Click
        /// <summary>
        /// Stages the selected invoices in two passes and then prints. When chkShowreference is
        /// ticked, rows whose column-1 cell is LightYellow go through
        /// Insert_DataFromReference_In_RptInvoice. Rows of any other colour go through
        /// Insert_Data_In_RptInvoice. The report is then printed or previewed as InvoiceList.rpt or
        /// CustWiseInvoiceList.rpt.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intRow = dataGridView1.Rows.Count;
                string Str_Ids1 = "";
                

                List<long> arlistInv = new List<long>();

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // The field is written through this.intRow because the local intRow declared above
                // hides it. The loops below use the local as their row index.
                this.intRow = dr.Index;

                int I;

                // Staging is cleared before any selection check. If nothing is picked, the staging
                // is already empty by the time the warning shows.
                I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string InvIds = "";
                int Cnt = 0;

                InvIds = "";

                Cnt = 0;

                if (chkShowreference.Checked == true)
                {
                    for (intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                    {
                        
                        if (Convert.ToBoolean(dataGridView1[0, intRow].Value) == true)
                        {

                            long ID = 0;
                            // The colours are compared as strings. A BackColor set from
                            // Color.LightYellow prints as "Color [LightYellow]" and matches. An
                            // equal colour built with Color.FromArgb prints its A, R, G, B values
                            // instead and does not match.
                            if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[intRow].Visible == true)
                                {
                                    ID = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                                    InvIds = InvIds + ID.ToString() + ",";
                                    Cnt = Cnt + 1;
                                }
                            }
                        }
                    }

                    // Cnt is not reset before the second pass, so its final value is the total
                    // picked across both passes.
                    if (Cnt > 0)
                    {
                        InvIds = InvIds.Substring(0, InvIds.Length - 1);

                        I = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(InvIds);
                    }
                    else
                    {
                        InvIds = "";
                    }

                }

                // Reset so the second list holds only rows that are not LightYellow.
                InvIds = "";

                for (intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value) == true)
                    {
                        long ID = 0;
                        // When chkShowreference is unticked, the first pass is skipped, so
                        // LightYellow rows are never staged.
                        if (dataGridView1[1, intRow].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[intRow].Visible == true)
                            {
                                ID = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                                InvIds = InvIds + ID.ToString() + ",";
                                Cnt = Cnt + 1;
                            }
                        }
                    }
                }

                if (InvIds.Length > 0)
                {
                    InvIds = InvIds.Substring(0, InvIds.Length - 1);

                    I = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvIds);
                }
                else
                {
                    InvIds = "";
                }

                

                // The empty check comes after the insert calls. Those calls only run when their
                // list is non-empty, so an empty selection stages nothing.
                if (Cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ABM_6.Reports.Master.rptViewerCustomer f = new ABM_6.Reports.Master.rptViewerCustomer();
                // Only the exact text "Cust Due List" picks InvoiceList.rpt; every other choice
                // prints CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    f.ReportName = "InvoiceList.rpt";
                    Str_Ids1 = "InvoiceList.rpt";
                }
                else
                {
                    f.ReportName = "CustWiseInvoiceList.rpt";
                    Str_Ids1 = "CustWiseInvoiceList.rpt";
                }

                f.ReportPath = Program.oGlobal.RptPath;

                f.ParameterFieldCount = 3;  //As Integer
                string[] ar = new string[10];
                ar[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Str_Ids1, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    f.item[0] = Program.oGlobal.MacId.ToString();

                    f.Show();
                }
                
                int intRow1 = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int K = 0; K < (intRow1); K++)
                {
                    dataGridView1[0, K].Value = 0;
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

        #region btnsalesRegister_Click
        /// <summary>
        /// Follows the same select, clear, stage and print flow as Print_InvoiceListOld, using
        /// SalesRegister.rpt.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {

                int intRow = dataGridView1.Rows.Count;
                string Str_Ids1 = "";
                string BillTyp = "";

                List<long> arlistInv = new List<long>();


                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                this.intRow = dr.Index;

                string InvIds = "";
                int Cnt = 0;

                InvIds = Get_Selected_Invoices(ref Cnt);

                if (Cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int I;

                I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice myDefinition = new ABM6_Invoice.Defination.Invoice();

                Str_Ids1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // Sets the form field Originaldup to "Original" before printing. The report file
                // passed to the printer comes from BillTyp.
                Originaldup = "Original";

                I = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvIds);
                ABM_6.Reports.Master.rptViewerCustomer f = new ABM_6.Reports.Master.rptViewerCustomer();
                f.ReportName = "SalesRegister.rpt";
                BillTyp = "SalesRegister.rpt";
                f.ReportPath = Program.oGlobal.RptPath;

                f.ParameterFieldCount = 3;  //As Integer
                string[] ar = new string[10];

                ar[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(BillTyp, Program.oGlobal.RptPath, 3, ar);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    f.item[0] = Program.oGlobal.MacId.ToString();
                    f.Show();
                }

                int intRow1 = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int K = 0; K < (intRow1); K++)
                {
                    dataGridView1[0, K].Value = 0;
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

        #region  cmbSales_SelectedIndexChanged
        /// <summary>
        /// Reloads the grid only while the form field FilterFlag is "T"; any other value leaves the
        /// grid as it is when the sales combo changes.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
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

        #region  btnDueList_Click
        /// <summary>
        /// Uses the filter and the period instead of the grid selection. It clears the staging and
        /// stages due data for amPeriod, then opens CustomerDueList.rpt in a preview window; there
        /// is no direct-print branch. When cmbFilter reads "Customer", the ledger type is "C" and
        /// the ID is alstFilter.SelId. Otherwise the type is "A" and the ID stays 0.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string Ledtype = "";
                long ID = 0;

                int I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                
                if (cmbFilter.Text == "Customer")
                {
                    Ledtype = "C";
                    ID = alstFilter.SelId;
                }
                else
                {
                    Ledtype = "A";
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(ID, Ledtype, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer f = new ABM_6.Reports.Master.rptViewerCustomer();
                f.ReportName = "CustomerDueList.rpt";
                f.ReportPath = Program.oGlobal.RptPath;

                f.ParameterFieldCount = 3;  //As Integer

                f.item[0] = Program.oGlobal.MacId.ToString();

                f.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region cmbPaidType_SelectedIndexChanged
        /// <summary>
        /// Reloads the grid on a paid-type change only while FilterFlag is "T", the same guard as
        /// the sales combo uses.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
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

        #region btnAgenDuelist_Click
        /// <summary>
        /// Stages due data exactly as btnDueList_Click does, with the same "C" or "A" rule, but
        /// opens AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string Ledtype = "";
                long ID = 0;

                int I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    Ledtype = "C";
                    ID = alstFilter.SelId;
                }
                else
                {
                    Ledtype = "A";
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(ID, Ledtype, amPeriod.FromDate, amPeriod.ToDate);


                ABM_6.Reports.Master.rptViewerCustomer f = new ABM_6.Reports.Master.rptViewerCustomer();
                f.ReportName = "AgentDueList.rpt";
                f.ReportPath = Program.oGlobal.RptPath;

                f.ParameterFieldCount = 3;  //As Integer


                f.item[0] = Program.oGlobal.MacId.ToString();

                f.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region label14_Click
        /// <summary>
        /// Empty handler; clicking label14 does nothing.
        /// </summary>
        private void label14_Click(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Reloads the grid on every change to the city text, with no FilterFlag check. Each typed
        /// or deleted character runs a full Fill_InviceGridView.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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

    }
}
