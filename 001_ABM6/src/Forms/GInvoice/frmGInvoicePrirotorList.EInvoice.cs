/*
 * Turns the rows ticked in column 0 of dataGridView1 into comma-separated IM_Id lists and hands
 * them to Program.ObjInvoiceDL to generate, cancel or print e-invoices and e-way bills, or to the
 * report viewers to print invoice lists, e-way bills and e-invoices. The action comes from
 * cmbPrintList.Text and is compared by exact string, so a mode name the methods do not list queues
 * nothing. Generate_EInvoice and Generate_EwayBill first scan the grid, unticking or rejecting
 * rows that do not fit the mode, then make one call with the collected ids. After each generate or
 * cancel call they reload the grid through FillGV(ObjInvoiceFilter). The remaining handlers fill
 * the user combo, position and reset the alstFilter popup, pick a transport from a keyword list
 * and open the LR number editor, and most of them report errors through the shared LogMessage
 * field.
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Complaint;
using ABM_6.Reports.Master;
using ABM6_Item;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using ABM_6.Forms.Invoice;
using ABM_6.MDI;
using LorraTor;
using ABM6_Account;
using Weldano;
using ObbeNix;
using ABM6_Quote;
using IxveRix;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePrirotorList : Form
    {
        /// <summary>
        /// Builds a comma-separated list of IM_Id values for every visible row whose column 0 is
        /// ticked, and returns the number of such rows through intSelRecs; for example, ticked rows
        /// with IM_Id 5 and 9 give "5,9" and 2. Result is only ever set to true here, never to
        /// false, so the caller must set it to false beforehand and read it afterwards as "at least
        /// one chosen row has a Flag other than C or a YellowGreen agent cell". On any exception it
        /// logs the error and returns null, not an empty string.
        /// </summary>
        public String Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {

                int k = dataGridView1.Rows.Count;

                String strInvIds = "";
                intSelRecs = 0;
                for (int i = 0; i < k; i++)
                {
                    // Convert.ToBoolean accepts the 1/0 integers written by the select-all and
                    // reset loops as well as the false written by the e-invoice code; a cell that
                    // was never set holds null, which converts to false, so it counts as not
                    // selected.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long InvoiceId = 0;
                        // A ticked row that is hidden, for example one filtered out of view, is
                        // left out of both the id list and the count.
                        if (dataGridView1.Rows[i].Visible)
                        {

                            // The flag is raised when the row's Flag cell is anything other than
                            // "C", or when its AgentName cell has been coloured YellowGreen. A row
                            // with Flag "C" and any other agent colour leaves Result as it was.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            // An empty or non-numeric IM_Id makes long.Parse throw, and the catch
                            // below then returns null for the whole selection.
                            InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            strInvIds = strInvIds + InvoiceId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;

                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Every id was appended with a trailing comma, so the last character is
                    // removed; "5,9," becomes "5,9". The count check guards Substring against
                    // being called on an empty string.
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }
                else
                {
                    strInvIds = "";
                }

                return strInvIds;
            }
            catch (Exception ex)
            {
                // Every catch in this form builds the same text, "Err ~ form name ~ method name()
                // :   message Source : source", shows it in a message box and writes it to the
                // exception log kept in Program.oGlobal. The handler then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null tells the caller that the list could not be built, which is
                // different from an empty selection.
                return null;
            }
        }
        

        #region "Event Functions"
      

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        /// <summary>
        /// Passes the mode name "Transport" to Read_InvoiceData_ToPrint and then clears every tick,
        /// so the next print starts with no rows chosen.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int k = dataGridView1.Rows.Count;
                // Setting Checked from code does not raise the CheckBox Click event, so
                // chkSelectAll_Click does not run here. That is why the loop below has to clear
                // the cells itself.
                chkSelectAll.Checked = false;
                for (int i = 0; i < k; i++)
                {
                    // Writing 0 rather than false still reads back as unticked, because the
                    // selection checks go through Convert.ToBoolean.
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid with the current filter settings through Fill_InviceGridView.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills CmbUser with a leading "User" entry carrying id 0, followed by one entry per
        /// Program.lstUser item that holds its user name and UM id. With an empty user list only
        /// the placeholder remains.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // Id 0 marks "no particular user" and always sits at index 0, so the combo always
                // has at least one item and the read of Items[0] below cannot go out of range.
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int j = 0; j < Program.lstUser.Count; j++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[j].User__UM_User.ToString(), Program.lstUser[j].ID__UM_Id));
                    }
                }
                // Assigning the placeholder's text selects it, so the combo starts on "User" after
                // every refill.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Changing the filter type clears alstFilter's selected id and text, so a customer, agent
        /// or Haste chosen under the previous type is not carried over to the new one.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Prepares the alstFilter popup before it is shown: it places the popup at a fixed offset
        /// from gbWork, points it at Program.MyCmp2 and the "UserAccountList12" section, and picks
        /// the account group that matches cmbFilter.
        /// </summary>
        void alstFilter_ShowList()
        {
            try
            {
                // The offsets, 430 to the right and 96 down from gbWork's top-left corner, place
                // the list near the filter controls inside the group box.
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y+96;

                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.strSectionName = "UserAccountList12";

                // Only the texts "Customer", "Agent" and "Haste" set GrpNo. Any other filter text
                // leaves the group number from the previous call in place.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an entry in the filter list reloads the grid straight away, without waiting for
        /// the Filter button.
        /// </summary>
        void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While chkshowLastyer is ticked, any period change is overridden and the period is forced
        /// back to "MONTHWISE".
        /// </summary>
        void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same pattern as the Transport button, but uses Read_InvoiceData_ToPrintNew with the
        /// "Packing Slip" mode and then clears all ticks.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int k = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < k; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs Read_InvoiceData_ToPrintNew in "Challan" mode, then clears all ticks and the
        /// select-all box.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int k = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < k; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }




        /// <summary>
        /// Ticks or unticks column 0 on all rows except the last one, following the check box's new
        /// state.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int InvoiceCount = dataGridView1.Rows.Count;
                    // The loop stops before the final row, which the form treats as the blank
                    // new-row, so that row never becomes selected. With 6 rows, indexes 0 to 4 are
                    // set.
                    for (int i = 0; i < InvoiceCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int InvoiceCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < InvoiceCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR number editor for the invoice in the current grid row, then refreshes the
        /// grid and clears GvId.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow rw = new DataGridViewRow();
                // The new DataGridViewRow created above is replaced at once. If no row is current,
                // reading Index throws and the catch reports the error.
                rw = dataGridView1.CurrentRow;
                intRow = rw.Index;
                // The last row is treated as the blank new-row, so selecting it opens nothing.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // The editor gets the invoice id through ItemId, together with SaveFlag "Edit" and
                // Flag "N". ShowDialog blocks until it is closed.
                frmUpdateLRNo obj = new frmUpdateLRNo();
                obj.SaveFlag = "Edit";
                obj.Flag = "N";
                obj.ItemId = Convert.ToInt64(GvId.ToString());
                obj.ShowDialog();
                // The refresh runs only after the modal editor has closed, so it shows whatever
                // the editor saved.
                Update_FillGV();
                // GvId is a form-level field, so it is reset to 0 so that no stale invoice id is
                // left for other code on the form.
                GvId = 0;
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter, character 13, is turned into a Tab key press so that focus moves on to the next
        /// control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in txtTransport opens a modal picker filled with keyword group 12. The
        /// chosen item's text is written into the box and focus moves to the next control.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strText = txtTransport.Text.ToString();
                AmisysItem item;
                frmList ofrm = new frmList();
                ofrm.strKeyCode = "Transport";
                ofrm.Text = "Transport";
                ofrm.intKeyNo = 12;
                // For letter keys A to Z, key values 65 to 90, the key name is passed in as the
                // starting search text; pressing T starts the list filtered by "T". Other keys
                // open the list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstCommon = new List<Keyword>();
                // The group number 12 passed to FillList matches the intKeyNo given to the picker
                // above.
                lstCommon = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lstA = new List<AmisysItem>();
                for (int i = 0; i < lstCommon.Count; i++)
                {
                    // Each keyword becomes a list item whose text is its key value and whose
                    // number is its group number.
                    lstA.Add(new AmisysItem(lstCommon[i].KeyValue__Z_KeyValue, lstCommon[i].GrpNo__Z_GrpNo));
                }


                ofrm.Myitems = lstA;
                // The picker is placed relative to gbWork, 225 to the right and 5 above its
                // corner, with a fixed size of 300 by 350.
                ofrm.X_Axis = gbWork.Location.X + 225;
                ofrm.Y_Axis = gbWork.Location.Y-5;
                ofrm.W_Width = 300;
                ofrm.H_Height = 350;
                // The picker is told whether it was opened with Enter, so it can behave
                // differently from a typed letter.
                if (e.KeyCode == Keys.Return) ofrm.EnterKeyPressed = true;
                else ofrm.EnterKeyPressed = false;
                // The selected item is read after the modal dialog returns and before the form is
                // disposed.
                ofrm.ShowDialog();
                item = ofrm.SelItem;
                ofrm.Dispose();
                txtTransport.Text = item.Text;
                // Sending Tab moves focus past the transport box once a value has been filled in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the form receives an Enter key press, it reloads the grid with the current filter.
        /// </summary>
        private void frmGInvoicePrirotorList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs Read_InvoiceData_ToPrint in "InvoiceList" mode and then clears every tick.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int k = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < k; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the invoice list report "InvoiceListNew.rpt" for the ticked invoices, either
        /// straight to the printer or in a preview window depending on chkPrintPreview, and then
        /// clears all ticks.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int k = dataGridView1.Rows.Count;
                string filename = "";
                List<long> InvoiceIds = new List<long>();

                DataGridViewRow rw = new DataGridViewRow();
                // Reads the current row's index into intRow. This throws into the catch if no row
                // is current, even though the print itself only uses the ticked rows.
                rw = dataGridView1.CurrentRow;
                intRow = rw.Index;

                string SelInvoiceIds = "";
                int PrintCount = 0;
                SelInvoiceIds = Get_Selected_Invoices(ref PrintCount);

                // The branch depends on the PrintCount returned through ref; a value of zero or
                // less shows a warning and prints nothing.
                if (PrintCount <= 0)
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
                else
                {
                    // Delete_rpt_invoice(0) runs before Insert_Data_In_RptInvoice, which receives
                    // the selected id list. The report is opened only after both calls.
                    int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(SelInvoiceIds);

                    rptViewerCustomer rpt = new rptViewerCustomer();
                    rpt.ReportName = "InvoiceListNew.rpt";


                    filename = "InvoiceListNew.rpt";
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    // The report is declared with three parameter fields, but only the first slot
                    // of the ten-element array, the machine id, is filled.
                    rpt.ParameterFieldCount = 3;
                    string[] param = new string[10];
                    param[0] = Program.oGlobal.MacId.ToString();

                    // With preview off, MyDirect_PrintToPrinter sends the report straight to the
                    // printer. With preview on, the machine id is passed through rpt.item[0] and
                    // the viewer is shown instead.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(filename, Program.oGlobal.RptPath, 3, param);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();

                    }

                    // This reset covers every row, including the last one that select-all skips.
                    int InvoiceCount = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < InvoiceCount; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the e-invoice action named by cmbPrintList.Text on the ticked, visible rows.
        /// "E-Invoice-Gen" sends rows without an IRN for generation, "E-Invoice-Cancel" cancels
        /// exactly one row that has an IRN, and "E-Invoice-Print" prints rows that have an IRN.
        /// This method has no try/catch, so exceptions reach the caller.
        /// </summary>
        public void Generate_EInvoice()
        {
            int res = 0;
            // Without a configured GSTId, the method only shows a settings warning and touches
            // neither the grid nor the service.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            else
            {
                string Pdffilename = Program.oGlobal.EwayPath;

                int k = dataGridView1.Rows.Count;

                int Cnt = 0;
                String strInvoiceIds = "";
                String EInvIRN = "";
                for (int i = 0; i < k; i++)
                {
                    Pdffilename = Program.oGlobal.EwayPath;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long InvoiceId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            string InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                            // An empty IM_EInvoiceIRN means no e-invoice exists yet for that row,
                            // and each mode below decides what to do with the row from that.
                            EInvIRN = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                            string strfilename = InvoiceNo + "_" + EInvIRN;
                            Pdffilename = Pdffilename + strfilename + ".pdf";
                            if (cmbPrintList.Text == "E-Invoice-Gen")
                            {
                                // In generate mode a row that already has an IRN gets a message,
                                // is unticked and skipped, while the other rows are still
                                // collected.
                                if (EInvIRN != "")
                                {
                                    MessageBox.Show("E-Invoice already Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    continue;
                                }
                                else
                                {
                                    InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvoiceIds = strInvoiceIds + InvoiceId.ToString() + ",";
                                    Cnt = Cnt + 1;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Cancel")
                            {
                                // In cancel mode a single ticked row without an IRN stops the
                                // whole action: it is unticked, and the method returns before any
                                // id is sent.
                                if (EInvIRN == "")
                                {
                                    MessageBox.Show("E-Invoice not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    return;
                                }
                                else
                                {
                                    InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvoiceIds = strInvoiceIds + InvoiceId.ToString() + ",";
                                    Cnt = Cnt + 1;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Print")
                            {
                                // In print mode rows without an IRN are unticked quietly, with no
                                // message.
                                if (EInvIRN == "")
                                {
                                    dataGridView1[0, i].Value = false;
                                    continue;
                                }
                                else
                                {
                                    InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvoiceIds = strInvoiceIds + InvoiceId.ToString() + ",";
                                    Cnt = Cnt + 1;
                                }
                            }
                        }
                    }
                }
                if (cmbPrintList.Text == "E-Invoice-Gen")
                {
                    if (strInvoiceIds.Length > 0)
                    {
                        // The trailing comma is removed; if nothing was collected, the user is
                        // told to select a record and nothing is sent.
                        strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;

                    }
                    // The grid is reloaded after the service call whatever its result, so the IRN
                    // column shows the new state; the completion message appears only when res is
                    // greater than zero.
                    res = Program.ObjInvoiceDL.Generate_EInvoice_Http(strInvoiceIds);
                    FillGV(ObjInvoiceFilter);
                    if (res > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else if (cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Cancellation runs only after a Yes answer and only for exactly one
                        // collected row; two or more rows get a warning and nothing is cancelled.
                        if (Cnt > 1)
                        {
                            MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            if (strInvoiceIds.Length > 0)
                            {
                                strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                            }
                            else
                            {
                                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;

                            }

                            // The id of the single row is sent with the type "I".
                            res = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strInvoiceIds, "I");
                            FillGV(ObjInvoiceFilter);
                            if (res > 0)
                            {
                                MessageBox.Show("E-Invoice Generation Process Completed");
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                    
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    if (strInvoiceIds.Length > 0)
                    {
                        strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                    }
                    else
                    {
                        return;

                    }
                    // In print mode the joined ids go to Print_EwayBill_Einvoice, which picks the
                    // e-invoice report because cmbPrintList.Text is "E-Invoice-Print".
                    Print_EwayBill_Einvoice(strInvoiceIds,"0");
                }
            }
        }

        /// <summary>
        /// E-way bill counterpart of Generate_EInvoice, driven by cmbPrintList.Text:
        /// "E-WayBill-Gen", "E-WayBill-Cancel", "E-WayBill-GeneratePDF", and "E-WayBill-Print" or
        /// "E-WayBill(ShipTo)-Print". It also has no try/catch, and nothing happens when the GSTId
        /// setting is empty.
        /// </summary>
        public void Generate_EwayBill()
        {
            int res = 0;
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            else
            {
                string Pdffilename = Program.oGlobal.EwayPath;

                int k = dataGridView1.Rows.Count;

                int Cnt = 0;
                String strInvoiceIds = "";
                String EwayBillNo = "";
                for (int i = 0; i < k; i++)
                {
                    // The PDF path is rebuilt from EwayPath for each row, so file names from
                    // earlier rows do not pile up on it.
                    Pdffilename = Program.oGlobal.EwayPath;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long InvoiceId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The file name here uses IM_StrInvno, while the e-invoice method uses
                            // IM_InvoiceNo.
                            string InvoiceNo = dataGridView1["IM_StrInvno", i].Value.ToString();
                            EwayBillNo = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                            string strfilename = InvoiceNo + "_" + EwayBillNo;
                            // For invoice "INV12" with e-way bill "3456" the path is EwayPath
                            // followed by "INV12_3456.pdf". The parts are joined by plain
                            // concatenation, so EwayPath must already end with a directory
                            // separator for the file to sit inside that folder.
                            Pdffilename = Pdffilename + strfilename + ".pdf";
                            if (cmbPrintList.Text == "E-WayBill-Gen")
                            {
                                // In generate mode rows that already have an e-way bill number are
                                // reported, unticked and skipped, and the remaining rows are still
                                // collected.
                                if (EwayBillNo != "")
                                {
                                    MessageBox.Show("E-WayBill already Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    continue;
                                }
                                else
                                {
                                    InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvoiceIds = strInvoiceIds + InvoiceId.ToString() + ",";
                                    Cnt = Cnt + 1;
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Cancel")
                            {
                                // In cancel mode any ticked row without an e-way bill number
                                // aborts the whole action before anything is sent.
                                if (EwayBillNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    return;
                                }
                                else
                                {
                                    InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvoiceIds = strInvoiceIds + InvoiceId.ToString() + ",";
                                    Cnt = Cnt + 1;
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                            {
                                // When the PDF already exists, its path is handed to Process.Start
                                // for each such row and the row is not queued. Otherwise a row
                                // with an e-way bill number is queued for PDF generation, and a
                                // row without one is unticked with a message.
                                if (File.Exists(Pdffilename))
                                {
                                    System.Diagnostics.Process.Start(Pdffilename);
                                }
                                else
                                {
                                    if (EwayBillNo == "")
                                    {
                                        MessageBox.Show("E-WayBill not Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        dataGridView1[0, i].Value = false;
                                        continue;
                                    }
                                    else
                                    {
                                        InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                        strInvoiceIds = strInvoiceIds + InvoiceId.ToString() + ",";
                                        Cnt = Cnt + 1;
                                    }
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                            {
                                // Both print modes quietly untick rows that have no e-way bill
                                // number and collect the rest.
                                if (EwayBillNo == "")
                                {
                                    dataGridView1[0, i].Value = false;
                                    continue;
                                }
                                else
                                {
                                    InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvoiceIds = strInvoiceIds + InvoiceId.ToString() + ",";
                                    Cnt = Cnt + 1;
                                }
                            }
                        }
                    }
                }
                if (cmbPrintList.Text == "E-WayBill-Gen")
                {
                    if (strInvoiceIds.Length > 0)
                    {
                        strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;

                    }
                    // Generation is sent as one call, the grid is reloaded whatever the result,
                    // and "Done" appears only when res is greater than zero.
                    res = Program.ObjInvoiceDL.Generate_EwayBill_Http(strInvoiceIds);
                    FillGV(ObjInvoiceFilter);
                    if (res > 0)
                    {
                        MessageBox.Show("Done");
                    }

                }
                else if (cmbPrintList.Text == "E-WayBill-Cancel")
                {
                    // Cancellation needs exactly one collected row. Unlike the e-invoice cancel,
                    // no confirmation is asked for.
                    if (Cnt > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (strInvoiceIds.Length > 0)
                        {
                            strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;

                        }

                        // EwayBillNo still holds the value read from the last visible ticked row.
                        // Because exactly one row was collected and any row with an empty number
                        // has already aborted, that value is the one cancelled row's number.
                        res = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strInvoiceIds, EwayBillNo);
                        FillGV(ObjInvoiceFilter);
                        if (res > 0)
                        {
                            MessageBox.Show("Done");
                        }
                    }
                }
                else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    if (strInvoiceIds.Length > 0)
                    {
                        strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                    }
                    else
                    {
                        return;

                    }
                    // Sends the ids of rows whose PDF file was not found and reloads the grid;
                    // with nothing collected it returns quietly.
                    Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strInvoiceIds);
                    FillGV(ObjInvoiceFilter);
                }
                else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    if (strInvoiceIds.Length > 0)
                    {
                        strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                    }
                    else
                    {
                        return;

                    }
                    // The ids go to Print_EwayBill_Einvoice, which picks the plain or ship-to
                    // report from the same cmbPrintList.Text.
                    Print_EwayBill_Einvoice(strInvoiceIds,"0");
                }
            }
        }
        /// <summary>
        /// Opens an e-way bill or e-invoice report for the comma-separated ids in StrRefIds, or
        /// mails it when chkEmail is ticked. The report file follows cmbPrintList.Text: the ship-to
        /// and e-invoice print modes get their own files, and any other text uses the default
        /// "rptEwaybill.rpt".
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds,string strtype)
        {
            string ReportName = "";
            try
            {
                ReportName = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    ReportName = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    ReportName = "rptEInvoicebill.rpt";
                }      
                rptViewer rpt = new rptViewer();
                List<AmisysItem> items = new List<AmisysItem>();

                rpt.ReportName = ReportName;
                rpt.ReportPath = Program.oGlobal.RptPath;
                // Place is written as "city,state-pincode", so city A, state B and pincode 123456
                // give "A,B-123456".
                string place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // The report receives four named parameters: the id list as strIds1, the GST
                // number, the firm name as GSTName, and the place string built above.
                items.Add(new AmisysItem("strIds1", 0, StrRefIds, 0d));
                items.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0d));
                items.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0d));
                items.Add(new AmisysItem("Place", 0, place, 0d));
                rpt.ParameterList = items;
                // When email is ticked, the viewer is given the MailId address and Load_Function
                // runs instead of showing the window. Otherwise the report is only shown on
                // screen.
                if (chkEmail.Checked == true)
                {
                    rpt.blnmail = true;
                    rpt.ToEmail = MailId;
                    rpt.Load_Function();
                }
                else
                {
                    rpt.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }     
    }

}
