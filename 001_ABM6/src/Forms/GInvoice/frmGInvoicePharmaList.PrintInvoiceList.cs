/*
 * Handles the invoice list screen's user combo, filter popup, period, selection and print events,
 * and builds report requests from the invoices ticked in dataGridView1. Column 0 of the grid holds
 * each row's tick and the IM_Id column holds its invoice id. A row counts as a reference entry
 * when column 5 reads "reference", or, in btnInvoiceList1_Click, when column 1 has a light yellow
 * back color. The print paths either stage the ticked ids through Program.ObjInvoiceDL and print
 * by the MacId value, or pass the ids to a report viewer as comma lists, and after printing they
 * untick every row and chkSelectAll. Each method with a try block catches any exception, shows a
 * message naming the form, the method, the error text and its source, and writes the same text to
 * the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList : Form
    {
        // ------------------------------------------------------------------ //
        //  User combo                                                          //
        // ------------------------------------------------------------------ //
        public void Fill_ComboUser()
        {
            try
            {
                // The list is rebuilt from scratch so repeated calls do not stack duplicates, and
                // entry 0 is a placeholder captioned "User" with value 0, placed ahead of the real
                // users.
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                // With an empty Program.lstUser only the placeholder remains in the combo.
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        // Each entry shows the user name and carries that user's ID__UM_Id as its
                        // value, in lstUser order.
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Sets the displayed text to the first item's string form, which is the
                // placeholder added above, so the combo starts on it after every refill.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // ------------------------------------------------------------------ //
        //  Filter events                                                       //
        // ------------------------------------------------------------------ //
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clears the id and text chosen in the filter list, so a choice made under the
                // previous filter kind is not carried over to the new one.
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        private void alstFilter_ShowList()
        {
            try
            {
                // Places the popup at a fixed offset from gbWork's top-left corner (430 across, 96
                // down) with a 420 by 350 size, so moving gbWork moves the popup with it.
                alstFilter.X_Axis    = gbWork.Location.X + 430;
                alstFilter.Y_Axis    = gbWork.Location.Y + 96;
                alstFilter.objCmp    = Program.MyCmp2;
                alstFilter.W_Width   = 420;
                alstFilter.H_Height  = 350;
                alstFilter.strSectionName = "UserAccountList12";

                // Picks the account group the list draws from by the filter kind. For any text
                // other than the three handled here, GrpNo keeps whatever value it last had.
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // Any new choice in the filter list reloads the invoice grid at once, so the grid
                // follows the current filter choice.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // ------------------------------------------------------------------ //
        //  Period events                                                       //
        // ------------------------------------------------------------------ //
        private void amPeriod_PeriodChanged()
        {
            try
            {
                // While the last-year box is ticked, every period change is forced back to
                // "MONTHWISE", so no other period kind can be kept in that mode.
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {
        }

        // ------------------------------------------------------------------ //
        //  Packing Slip                                                        //
        // ------------------------------------------------------------------ //
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                // Hands the print work to Read_InvoiceData_ToPrintNew with the "Packing Slip"
                // kind. The ticks are cleared only after it returns, so it still sees the rows the
                // user ticked.
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int TotalSelectRec = dataGridView1.Rows.Count;
                // Assigning Checked in code raises CheckedChanged, not Click, so
                // chkSelectAll_Click does not run here. The loop below clears every row's tick
                // itself, the last row included.
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalSelectRec; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // ------------------------------------------------------------------ //
        //  Challan                                                             //
        // ------------------------------------------------------------------ //
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the packing slip button, with the "Challan" kind passed to
                // Read_InvoiceData_ToPrintNew.
                Read_InvoiceData_ToPrintNew("Challan");
                int TotalSelectRec = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalSelectRec; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // ------------------------------------------------------------------ //
        //  Invoice No events                                                   //
        // ------------------------------------------------------------------ //
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {
        }

        // ------------------------------------------------------------------ //
        //  Select All                                                          //
        // ------------------------------------------------------------------ //
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int TotalSelectRec;
                // Ticks (1) or unticks (0) column 0 on every row but the last, because the loop
                // stops at Rows.Count - 1; the clearing loops in the print paths do include the
                // last row. The else-if tests the opposite state, so exactly one branch runs.
                if (chkSelectAll.Checked == true)
                {
                    TotalSelectRec = dataGridView1.Rows.Count;
                    for (int Cnt = 0; Cnt < TotalSelectRec - 1; Cnt++)
                    {
                        dataGridView1[0, Cnt].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    TotalSelectRec = dataGridView1.Rows.Count;
                    for (int Cnt = 0; Cnt < TotalSelectRec - 1; Cnt++)
                    {
                        dataGridView1[0, Cnt].Value = 0;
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

        // ------------------------------------------------------------------ //
        //  Update LR No                                                        //
        // ------------------------------------------------------------------ //
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                // Works on the grid's current row, not on the ticked rows. With no current row,
                // the Index access throws and the catch reports it.
                DataGridViewRow SelGridRow = new DataGridViewRow();
                SelGridRow = dataGridView1.CurrentRow;
                intRow = SelGridRow.Index;

                // The last row's IM_Id is not read. In that case GvId keeps whatever value it
                // already held, and this method sets it back to 0 at the end.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    // IM_Id is parsed as a long, so a blank or non-numeric cell throws and is
                    // reported by the catch.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                // Opens the LR number form in edit mode for the chosen invoice id. ShowDialog
                // blocks, so Update_FillGV refreshes the grid only after that dialog is closed.
                Forms.Invoice.frmUpdateLRNo UpdateForm = new Forms.Invoice.frmUpdateLRNo();
                UpdateForm.SaveFlag = "Edit";
                UpdateForm.Flag     = "N";
                // The id goes through its string form and back to long, which leaves the value
                // unchanged.
                UpdateForm.ItemId   = Convert.ToInt64(GvId.ToString());
                UpdateForm.ShowDialog();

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

        // ------------------------------------------------------------------ //
        //  Filter key press                                                    //
        // ------------------------------------------------------------------ //
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key char 13 is Enter, and sending Tab moves focus to the next control, so Enter
                // steps through the fields the way Tab does.
                if (e.KeyChar == 13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Every key pressed in the transport box opens the keyword pick list. The chosen
                // keyword replaces the box's text and focus then moves on with Tab.
                string Filter = txtTransport.Text.ToString();
                Weldano.AmisysItem TmpItem;
                MDI.frmList Formlist = new MDI.frmList();
                Formlist.strKeyCode  = "Transport";
                Formlist.Text        = "Transport";
                Formlist.intKeyNo    = 12;

                // Key values 65 to 90 are the letter keys A to Z. For those keys the letter
                // (KeyCode's name, such as "A") is passed as the list's starting input; any other
                // key opens the list with no input.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Formlist.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> KeyList = new List<ABM6_Item.Keyword>();
                // Fetches the keyword entries with the same key number 12 set on Formlist.intKeyNo
                // above. Each entry becomes an item showing KeyValue__Z_KeyValue, with
                // GrpNo__Z_GrpNo as its value.
                KeyList = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> tmpList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeyList.Count; i++)
                {
                    tmpList.Add(new Weldano.AmisysItem(KeyList[i].KeyValue__Z_KeyValue, KeyList[i].GrpNo__Z_GrpNo));
                }
                Formlist.Myitems = tmpList;

                // Positions the list relative to gbWork, 225 across and 5 above its top-left
                // corner, with a 300 by 350 size.
                Formlist.X_Axis   = gbWork.Location.X + 225;
                Formlist.Y_Axis   = gbWork.Location.Y - 5;
                Formlist.W_Width  = 300;
                Formlist.H_Height = 350;

                // Tells the list whether it was opened by the Return key rather than by a letter
                // or another key.
                if (e.KeyCode == Keys.Return)
                    Formlist.EnterKeyPressed = true;
                else
                    Formlist.EnterKeyPressed = false;

                Formlist.ShowDialog();
                // SelItem is read before the form is disposed, and the chosen item's Text then
                // replaces whatever had been typed.
                TmpItem = Formlist.SelItem;
                Formlist.Dispose();
                txtTransport.Text = TmpItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoicePharmaList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // An Enter key press that reaches the form's own KeyPress handler reloads the
                // invoice grid.
                if (e.KeyChar == 13)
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

        // ------------------------------------------------------------------ //
        //  Invoice List buttons                                                //
        // ------------------------------------------------------------------ //
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses Read_InvoiceData_ToPrint with the "InvoiceList" kind, not the ...New
                // variant used by the packing slip and challan buttons, and then clears every
                // tick.
                Read_InvoiceData_ToPrint("InvoiceList");
                int TotalSelectRec = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalSelectRec; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Print_InvoiceListOld()
        {
            try
            {
                int TotalSelectRec = dataGridView1.Rows.Count;
                string Strint      = "";
                List<long> Myid    = new List<long>();

                // The current row's index is stored in intRow, while the invoices this method
                // prints are chosen by their ticks.
                DataGridViewRow SelGridRow = new DataGridViewRow();
                SelGridRow = dataGridView1.CurrentRow;
                intRow = SelGridRow.Index;

                string strId  = "";
                int CountTemp = 0;
                // Get_Selected_Invoices returns the ticked ids as one string and reports how many
                // through CountTemp. A count of zero or less stops here with a warning, before the
                // staged rows are touched.
                strId = Get_Selected_Invoices(ref CountTemp);

                if (CountTemp <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Deletes staged report rows through Delete_rpt_invoice(0) and then stages the
                // selected ids. Both calls finish before the report is printed or opened, so it is
                // produced after the staged rows are replaced.
                int i  = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                int hh = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strId);

                Reports.Master.rptViewerCustomer popPrint = new Reports.Master.rptViewerCustomer();
                popPrint.ReportName   = "InvoiceListNew.rpt";
                Strint                = "InvoiceListNew.rpt";
                popPrint.ReportPath   = Program.oGlobal.RptPath;
                popPrint.ParameterFieldCount = 3;

                // Only s[0] is filled, with the MacId value; the array has room for 10 while the
                // print call is told 3 parameters.
                string[] s = new string[10];
                s[0] = Program.oGlobal.MacId.ToString();
                // Without preview, the static MyDirect_PrintToPrinter sends the report straight to
                // the printer. With preview, the viewer window opens with the same MacId value as
                // its first item, and the else-if covers the only other state.
                if (!chkPrintPreview.Checked)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Strint, Program.oGlobal.RptPath, 3, s);
                }
                else if (chkPrintPreview.Checked)
                {
                    popPrint.item[0] = Program.oGlobal.MacId.ToString();
                    popPrint.Show();
                }

                int TotalSelectRec1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int ii = 0; ii < TotalSelectRec1; ii++)
                {
                    dataGridView1[0, ii].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Print_InvoiceListNew()
        {
            try
            {
                // Collects the ticked, visible rows into two comma lists: rows whose column 5
                // reads "reference" go to strRefIds and all others to strIds, with RI and CI
                // counting each.
                string strIds  = "";
                string strRefIds = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate   = amPeriod.ToDate;
                int TotalSelectRec = dataGridView1.Rows.Count - 1;
                int CI = 0, RI = 0;
                // intid and intRefid receive the same ids in the same order as the strings, and
                // positions past CI and RI stay 0.
                long[] intid    = new long[TotalSelectRec];
                long[] intRefid = new long[TotalSelectRec];

                for (int Cnt = 0; Cnt < dataGridView1.Rows.Count; Cnt++)
                {
                    // Convert.ToBoolean reads the 1 and 0 tick values this form writes as true and
                    // false. Hidden rows are skipped even when ticked, so rows filtered out of
                    // view are not printed here.
                    if (Convert.ToBoolean(dataGridView1[0, Cnt].Value) == true)
                    {
                        long Shownid = 0;
                        if (dataGridView1.Rows[Cnt].Visible == true)
                        {
                            // A null column 5 counts as an ordinary invoice; only the exact
                            // lowercase text "reference" marks a reference row.
                            if (dataGridView1[5, Cnt].Value != null && dataGridView1[5, Cnt].Value.ToString() == "reference")
                            {
                                Shownid = long.Parse(dataGridView1["IM_Id", Cnt].Value.ToString());
                                strRefIds   = strRefIds + Shownid.ToString() + ",";
                                intRefid[RI] = Shownid;
                                RI++;
                            }
                            else
                            {
                                Shownid = long.Parse(dataGridView1["IM_Id", Cnt].Value.ToString());
                                strIds  = strIds + Shownid.ToString() + ",";
                                intid[CI] = Shownid;
                                CI++;
                            }
                        }
                    }
                }

                // With nothing both ticked and visible, a warning is shown and no report opens.
                if (CI <= 0 && RI <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the trailing comma, and an empty list stays empty. For example, ticked ids
                // 11 and 13 plus reference id 12 give strIds "11,13" and strRefIds "12".
                if (strIds.Length > 0)
                    strIds = strIds.Substring(0, strIds.Length - 1);
                if (strRefIds.Length > 0)
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);

                // The two ticks become the "Y"/"N" values passed as the HeaderVisible and
                // PymtDaysFlag parameters.
                string HeaderFlag = ChkWithAddress.Checked ? "Y" : "N";
                string PymtDaysFlag = chkWithPymtDays.Checked ? "Y" : "N";

                // Strint names the report for ordinary invoices and Strint1 the one for reference
                // rows. These defaults stay for any cmbPrintList text not matched below.
                string Strint = "rptInvoiceList.rpt";
                string Strint1 = "OPReferenceList1.rpt";

                // Each choice sets the report pair. Choices that set only Strint, such as "Till
                // Date Cust Due List" or "OutStanding", keep "OPReferenceList1.rpt" for Strint1,
                // and "Agent OutStanding Detail" and "OutStandingDetail" name the same file.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    Strint  = "rptCustomerWiseSummary.rpt";
                    Strint1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    Strint  = "rptAgentWiseSummary.rpt";
                    Strint1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    Strint  = "rptCustDueList.rpt";
                    Strint1 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    Strint  = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    Strint  = "rptCustDueListL.rpt";
                    Strint1 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    Strint  = "rptAgentWiseDueList.rpt";
                    Strint1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    Strint  = "AgentCustSummary1.rpt";
                    Strint1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    Strint  = "AgentSummary1.rpt";
                    Strint1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    Strint  = "GSTCommissionBillList.rpt";
                    Strint1 = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    Strint  = "GSTCommissionBillSummary.rpt";
                    Strint1 = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    Strint = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    Strint = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    Strint = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    Strint = "rptCustDueListDetail.rpt";
                }

                // ToShortDateString follows the current culture, so the header's date format
                // depends on regional settings. Todate below is written as yyyy-MM-dd.
                string _Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                Reports.Master.rptViewer popPrint = new Reports.Master.rptViewer();
                List<Weldano.AmisysItem> myParameters = new List<Weldano.AmisysItem>();

                // The ordinary invoices get one viewer with the full parameter set. When both
                // kinds are ticked, two separate reports are produced, one per kind.
                if (CI > 0)
                {
                    popPrint.ReportName = Strint;
                    popPrint.ReportPath = Program.oGlobal.RptPath;
                    myParameters.Add(new Weldano.AmisysItem("HeaderVisible",   0, HeaderFlag,   0));
                    myParameters.Add(new Weldano.AmisysItem("strIds1",         0, strIds,       0));
                    myParameters.Add(new Weldano.AmisysItem("PymtDaysFlag",    0, PymtDaysFlag, 0));
                    myParameters.Add(new Weldano.AmisysItem("OrderBy",         0, "D",          0));
                    myParameters.Add(new Weldano.AmisysItem("CurrentYear",     0, Program.CurrentYear, 0));
                    myParameters.Add(new Weldano.AmisysItem("Header",          0, _Header,      0));
                    string _Todate     = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    myParameters.Add(new Weldano.AmisysItem("Todate",          0, _Todate.ToString(), 0));
                    // The header name is fixed to "CUSTOMER DUE LIST", whichever report Strint
                    // names.
                    string _HeaderName = "CUSTOMER DUE LIST";
                    myParameters.Add(new Weldano.AmisysItem("HeaderName",      0, _HeaderName,  0));

                    // GetIds receives the bank and cash group numbers joined by a comma, and its
                    // result goes to the report as BankAccIds. The entries after it pass the
                    // configured commission, receipt discount, goods return and rate difference
                    // account values.
                    string BankAccs = Program.ObjAccountDL.GetIds(
                        Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    myParameters.Add(new Weldano.AmisysItem("BankAccIds",      0, BankAccs, 0));
                    myParameters.Add(new Weldano.AmisysItem("CommIds",         0, Program.oGlobal.CommissionAcc.ToString(),  0));
                    myParameters.Add(new Weldano.AmisysItem("BankId",          0, Program.oGlobal.GrpBank.ToString(),         0));
                    myParameters.Add(new Weldano.AmisysItem("CashId",          0, Program.oGlobal.GrpCash.ToString(),         0));
                    myParameters.Add(new Weldano.AmisysItem("DiscId",          0, Program.oGlobal.ReceiptDiscAcc.ToString(),  0));
                    myParameters.Add(new Weldano.AmisysItem("GRId",            0, Program.oGlobal.GoodsReturnAcc.ToString(),  0));
                    myParameters.Add(new Weldano.AmisysItem("RDId",            0, Program.oGlobal.RateDiffAcc.ToString(),     0));

                    popPrint.ParameterList = myParameters;

                    // With blnMailFlag set, the viewer is told to mail to MailId, and
                    // Load_Function is called instead of Show.
                    if (blnMailFlag)
                    {
                        popPrint.blnmail  = true;
                        popPrint.ToEmail  = MailId;
                        popPrint.Load_Function();
                    }
                    else
                    {
                        popPrint.Show();
                    }
                }

                if (RI > 0)
                {
                    // A fresh viewer and parameter list are built so nothing set for the ordinary
                    // report carries over. The reference report gets only the header flag, the
                    // reference ids and the current year.
                    popPrint             = new Reports.Master.rptViewer();
                    popPrint.ReportName  = Strint1;
                    popPrint.ReportPath  = Program.oGlobal.RptPath;
                    myParameters         = new List<Weldano.AmisysItem>();
                    myParameters.Add(new Weldano.AmisysItem("HeaderVisible",  0, HeaderFlag,      0));
                    myParameters.Add(new Weldano.AmisysItem("strIds1",        0, strRefIds,       0));
                    myParameters.Add(new Weldano.AmisysItem("CurrentYear",    0, Program.CurrentYear, 0));

                    popPrint.ParameterList = myParameters;

                    if (blnMailFlag)
                    {
                        popPrint.blnmail  = true;
                        popPrint.ToEmail  = MailId;
                        popPrint.Load_Function();
                    }
                    else
                    {
                        popPrint.Show();
                    }
                }

                chkSelectAll.Checked = false;
                for (int Cnt = 0; Cnt < dataGridView1.Rows.Count; Cnt++)
                {
                    dataGridView1[0, Cnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                // Collects ticked, visible rows the same way as Print_InvoiceListNew, but sends
                // both kinds to a single viewer.
                string strIds  = "";
                string strRefIds = "";
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate   = amPeriod.ToDate;
                int TotalSelectRec = dataGridView1.Rows.Count - 1;
                int CI = 0, RI = 0;
                long[] intid    = new long[TotalSelectRec];
                long[] intRefid = new long[TotalSelectRec];

                for (int Cnt = 0; Cnt < dataGridView1.Rows.Count; Cnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, Cnt].Value) == true)
                    {
                        long Shownid = 0;
                        if (dataGridView1.Rows[Cnt].Visible == true)
                        {
                            if (dataGridView1[5, Cnt].Value != null && dataGridView1[5, Cnt].Value.ToString() == "reference")
                            {
                                Shownid = long.Parse(dataGridView1["IM_Id", Cnt].Value.ToString());
                                intRefid[RI] = Shownid;
                                strRefIds   = strRefIds + Shownid.ToString() + ",";
                                RI++;
                            }
                            else
                            {
                                Shownid = long.Parse(dataGridView1["IM_Id", Cnt].Value.ToString());
                                intid[CI] = Shownid;
                                strIds   = strIds + Shownid.ToString() + ",";
                                CI++;
                            }
                        }
                    }
                }

                if (CI <= 0 && RI <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Unlike Print_InvoiceListNew, an empty list becomes "0" rather than staying
                // empty, so the id text is never blank. For example, ticking only reference row 12
                // gives strIds "0" and strRefIds "12".
                if (strIds.Length > 0)
                    strIds = strIds.Substring(0, strIds.Length - 1);
                else
                    strIds = "0";

                if (strRefIds.Length > 0)
                    strRefIds = strRefIds.Substring(0, strRefIds.Length - 1);
                else
                    strRefIds = "0";

                string HeaderFlag   = ChkWithAddress.Checked    ? "Y" : "N";
                string PymtDaysFlag = chkWithPymtDays.Checked   ? "Y" : "N";

                Reports.Master.rptViewer popPrint = new Reports.Master.rptViewer();
                // Only three report choices are honoured here, and every other cmbPrintList text
                // falls back to rptInvoiceList.rpt.
                popPrint.ReportName = "rptInvoiceList.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                    popPrint.ReportName = "rptCustomerWiseSummary.rpt";
                else if (cmbPrintList.Text == "AgentWiseSummary")
                    popPrint.ReportName = "rptAgentWiseSummary.rpt";

                string _Header    = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                popPrint.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> myParameters = new List<Weldano.AmisysItem>();
                myParameters.Add(new Weldano.AmisysItem("HeaderVisible",   0, HeaderFlag,      0));
                myParameters.Add(new Weldano.AmisysItem("strIds1",         0, strIds,          0));
                myParameters.Add(new Weldano.AmisysItem("PymtDaysFlag",    0, PymtDaysFlag,    0));
                myParameters.Add(new Weldano.AmisysItem("OrderBy",         0, "D",             0));
                myParameters.Add(new Weldano.AmisysItem("CurrentYear",     0, Program.CurrentYear, 0));
                myParameters.Add(new Weldano.AmisysItem("Header",          0, _Header,         0));

                popPrint.ParameterList = myParameters;
                // The id arrays go to the viewer whole, so entries past CI and RI are 0 rather
                // than trimmed off.
                popPrint.intid         = intid;
                popPrint.intRefid      = intRefid;
                // There is no mail branch in this method, and the viewer is always shown.
                popPrint.Show();

                chkSelectAll.Checked = false;
                for (int Cnt = 0; Cnt < dataGridView1.Rows.Count; Cnt++)
                {
                    dataGridView1[0, Cnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int TotalSelectRec = dataGridView1.Rows.Count;
                string Strint = "";
                List<long> Myid = new List<long>();

                DataGridViewRow SelGridRow = new DataGridViewRow();
                SelGridRow = dataGridView1.CurrentRow;
                intRow = SelGridRow.Index;

                // Staged report rows are cleared before any selection check, so a run that ends
                // with the warning below has already deleted them.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string xx = "";
                int tot   = 0;
                xx = "";

                // With chkShowreference ticked, the ticked, visible rows whose column 1 back color
                // is light yellow are staged as reference rows through
                // Insert_DataFromReference_In_RptInvoice.
                if (chkShowreference.Checked)
                {
                    for (int Cnt = 0; Cnt < TotalSelectRec; Cnt++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, Cnt].Value) == true)
                        {
                            long Shownid = 0;
                            // Colors are compared by their string forms, so a cell matches only
                            // when its color prints the same as the named Color.LightYellow.
                            if (dataGridView1[1, Cnt].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[Cnt].Visible == true)
                                {
                                    Shownid = long.Parse(dataGridView1["IM_Id", Cnt].Value.ToString());
                                    xx      = xx + Shownid.ToString() + ",";
                                    tot++;
                                }
                            }
                        }
                    }
                    if (tot > 0)
                    {
                        xx = xx.Substring(0, xx.Length - 1);
                        i  = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(xx);
                    }
                    else
                        xx = "";
                }

                // The second pass stages every ticked, visible row not colored light yellow
                // through Insert_Data_In_RptInvoice, whether or not chkShowreference is ticked.
                // Resetting xx keeps the two id lists apart.
                xx = "";
                for (int Cnt = 0; Cnt < TotalSelectRec; Cnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, Cnt].Value) == true)
                    {
                        long Shownid = 0;
                        if (dataGridView1[1, Cnt].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[Cnt].Visible == true)
                            {
                                Shownid = long.Parse(dataGridView1["IM_Id", Cnt].Value.ToString());
                                xx      = xx + Shownid.ToString() + ",";
                                // tot keeps counting from the reference pass, so it holds the
                                // number of rows staged across both passes.
                                tot++;
                            }
                        }
                    }
                }

                if (xx.Length > 0)
                {
                    xx = xx.Substring(0, xx.Length - 1);
                    i  = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(xx);
                }
                else
                    xx = "";

                // The count is checked only after both inserts. With tot at 0 neither insert ran,
                // and only the earlier delete took effect.
                if (tot <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Reports.Master.rptViewerCustomer popPrint = new Reports.Master.rptViewerCustomer();
                // "Cust Due List" selects InvoiceList.rpt, and every other choice prints
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    popPrint.ReportName = "InvoiceList.rpt";
                    Strint              = "InvoiceList.rpt";
                }
                else
                {
                    popPrint.ReportName = "CustWiseInvoiceList.rpt";
                    Strint              = "CustWiseInvoiceList.rpt";
                }

                popPrint.ReportPath          = Program.oGlobal.RptPath;
                popPrint.ParameterFieldCount = 3;

                // As in Print_InvoiceListOld, only s[0] carries the MacId value, and the preview
                // tick decides between direct printing and the viewer window.
                string[] s = new string[10];
                s[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Strint, Program.oGlobal.RptPath, 3, s);
                }
                else if (chkPrintPreview.Checked)
                {
                    popPrint.item[0] = Program.oGlobal.MacId.ToString();
                    popPrint.Show();
                }

                int TotalSelectRec1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int ii = 0; ii < TotalSelectRec1; ii++)
                {
                    dataGridView1[0, ii].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
