/*
 * Handles the invoice list form's user events: filling the user combo, reacting to the filter and
 * period controls, toggling the grid's tick column, opening lookup and LR-update dialogs, and
 * running the print, e-invoice and e-way-bill actions. Most actions read the tick in column 0 of
 * dataGridView1 together with columns such as IM_Id, IM_InvoiceNo, IM_EInvoiceIRN and
 * IM_EwayBillNo. They build a comma-separated id string and hand it to Program.ObjInvoiceDL or to
 * a report viewer. The text of cmbPrintList decides which branch of Generate_EInvoice and
 * Generate_EwayBill runs and which report Print_EwayBill_Einvoice opens. After a data call,
 * FillGV(ObjInvoiceFilter) reloads the grid, and after printing the button handlers clear the
 * ticks. Nearly every handler catches exceptions, puts the form name, method name, message and
 * source into the shared LogMessage field, shows it and writes it to Program.oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Weldano;
using ABM6_Item;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using ObbeNix;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceTMTList : Form
    {
        /// <summary>
        /// Rebuilds CmbUser with a leading "User" entry of id 0, followed by one AmisysItem per
        /// entry in Program.lstUser that pairs the user name with its id. The text is then set to
        /// the first item, so an empty user list still leaves the "User" placeholder showing.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                // Clearing first keeps repeated calls from stacking duplicate entries.
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }

            catch (Exception Ex)
            {

                // Same error pattern as the rest of the form: LogMessage is overwritten, shown in
                // a message box and then written to the exception log, and the handler does not
                // rethrow.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Changing the filter type resets alstFilter's selection to id 0 and empty text, so a
        /// value picked under the previous filter does not carry over.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        { 
          
        }

        /// <summary>
        /// Positions the alstFilter list relative to gbWork, 430 to the right of and 96 below its
        /// top-left corner. For example, with gbWork at (10, 50) the list opens at (440, 146). It
        /// then points the list at Program.MyCmp2, the "UserAccountList12" section and the customer
        /// group number, which is passed as a string.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;


                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();

               
            }

            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           
        }

        /// <summary>
        /// A pick in the filter list reloads the grid at once through Fill_InviceGridView.
        /// </summary>
        private void alstFilter_SelIndexChanged()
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
        /// While chkshowLastyer is ticked, every period change is set back to "MONTHWISE". With it
        /// unticked, the period the user chose is left alone.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints the ticked rows as a packing slip through Read_InvoiceData_ToPrintNew. It then
        /// unticks chkSelectAll and writes 0 into column 0 of every row, so the next action starts
        /// with nothing selected.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {

                // The print call reads the ticks, so the clearing has to come after it.
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int RowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Same flow as the packing-slip button, with "Challan" passed as the print mode.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {

                Read_InvoiceData_ToPrintNew("Challan");
                int RowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
           
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
           
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes 1 or 0 into column 0 to match the check box, for rows 0 through Count-2. The
        /// final row is left unchanged: with 5 rows, only rows 0 to 3 are set.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int count;
                if (chkSelectAll.Checked)
                {
                    count = dataGridView1.Rows.Count;
                    for (int i = 0; i < count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    count = dataGridView1.Rows.Count;
                    for (int i = 0; i < count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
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
        /// Opens frmUpdateLRNo in edit mode for the invoice under the grid's current row. It then
        /// reloads the grid with Update_FillGV and resets GvId to 0 so the next click starts from
        /// no id.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // The id is read only when the current row is not the grid's last row. On the last
                // row GvId keeps its current value, which is 0 after an earlier click has finished
                // normally.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                frmUpdateLRNo frmLr = new frmUpdateLRNo();
                frmLr.SaveFlag = "Edit";
                frmLr.Flag = "N";
                frmLr.MultiLrUpdate = "T";
                // ItemId receives GvId converted through a string. ShowDialog is modal, so the
                // grid reload below runs only after the dialog closes.
                frmLr.ItemId = Convert.ToInt64(GvId.ToString());


                frmLr.ShowDialog();
                Update_FillGV();
                GvId = 0;
            }
          
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter (character 13) is turned into a Tab key press, so focus moves on to the next
        /// control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(13))
                {
                    SendKeys.Send("{TAB}");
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
        /// A key press in txtTransport opens a modal frmList lookup of transport entries from
        /// keyword group 12, placed relative to gbWork and sized 300 by 350. The picked item's text
        /// replaces the box's text, and focus then moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string txtSearchTextOld;

                txtSearchTextOld = txtTransport.Text.ToString();
                AmisysItem SelItem;



                frmList frmL = new frmList();
                frmL.strKeyCode = "Transport";
                frmL.Text = "Transport";
                frmL.intKeyNo = 12;
                // Letter keys A to Z (key values 65 to 90) seed the lookup with that letter, so
                // pressing B starts it with "B". Other keys open it with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmL.InputText = e.KeyCode.ToString();
                }
                List<Keyword> LstMyLength = new List<Keyword>();
                // Each keyword becomes an AmisysItem with its key value as the text and its group
                // number, cast to long, as the id.
                LstMyLength = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < LstMyLength.Count; i++)
                {
                    Myitems.Add(new AmisysItem(LstMyLength[i].KeyValue__Z_KeyValue, (long)LstMyLength[i].GrpNo__Z_GrpNo));
                }
                frmL.Myitems = Myitems;
                frmL.X_Axis = gbWork.Location.X + 225;
                frmL.Y_Axis = gbWork.Location.Y - 5;
                frmL.W_Width = 300;
                frmL.H_Height = 350;
                // EnterKeyPressed tells the lookup whether it was opened with the Return key.
                if (e.KeyCode == Keys.Return)
                    frmL.EnterKeyPressed = true;
                else
                    frmL.EnterKeyPressed = false;

                frmL.ShowDialog();

                // SelItem is read only after the modal dialog has closed, and its Text overwrites
                // whatever was in txtTransport.
                SelItem = frmL.SelItem;
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
           
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Pressing Enter while the form handles the key press reloads the grid through
        /// Fill_InviceGridView.
        /// </summary>
        private void frmGInvoiceTMTList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(13))
                {
                    Fill_InviceGridView();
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
        /// Uses Read_InvoiceData_ToPrint with the "InvoiceList" mode, not the ...New variant the
        /// packing-slip and challan buttons call, and then clears every tick.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int RowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints the ticked invoices as InvoiceListNew.rpt. Get_Selected_Invoices returns the id
        /// string and sets the count by ref. Program.ObjInvoiceDL then deletes with 0 and inserts
        /// the selected ids. The report is either sent straight to the printer or shown in
        /// rptViewerCustomer, depending on chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string Strpath = "";
                List<long> Ids = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string StrInvoiceIds = "";
                int invoicecnt = 0;
                StrInvoiceIds = Get_Selected_Invoices(ref invoicecnt);
                // A count of zero or less shows a warning and returns before any data call is
                // made.
                if (!(invoicecnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Delete_rpt_invoice(0) runs before Insert_Data_In_RptInvoice with the selected
                // ids, and the report is opened only after both calls.
                int SatRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                SatRes = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(StrInvoiceIds);
                rptViewerCustomer msform = new rptViewerCustomer();
                msform.ReportName = "InvoiceListNew.rpt";
                Strpath = "InvoiceListNew.rpt";
                msform.ReportPath = Program.oGlobal.RptPath;
                msform.ParameterFieldCount = 3;
                // Only item[0] is filled, with Program.oGlobal.MacId. The array has ten slots,
                // while the parameter count is set to 3.
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    // The static direct-print call takes the report file name, the report folder,
                    // the parameter count 3 and the item array.
                    rptViewerCustomer.MyDirect_PrintToPrinter(Strpath, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    msform.item[0] = Program.oGlobal.MacId.ToString();
                    msform.Show();
                }
                // Ticks are cleared after printing, as in the button handlers.
                int RowCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RowCount1; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Collects the ticked, visible rows into a comma-separated IM_Id list. Then, depending on
        /// cmbPrintList's text, it generates e-invoices, cancels one, or prints them. Nothing runs
        /// unless Program.oGlobal.GSTId is non-empty. Rows in the wrong state for the chosen mode
        /// are unticked. There is no try/catch here, so exceptions reach the caller.
        /// </summary>
        public void Generate_EInvoice()
        {
            int Res = 0;

            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string Path = Program.oGlobal.EwayPath;
            int recount = 0;
            string strids = "";
            string strEInvoiceIRN = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                Path = Program.oGlobal.EwayPath;
                // Convert.ToBoolean treats the 1 written by chkSelectAll as true and 0 as false,
                // and a null cell counts as unticked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long RefId = 0;
                    // Hidden rows are skipped even when they are ticked.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        string strbillno = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        // An empty IM_EInvoiceIRN marks a row as having no e-invoice yet, and each
                        // mode branches on that.
                        strEInvoiceIRN = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                        string strFile = strbillno + "_" + strEInvoiceIRN;
                        Path = Path + strFile + ".pdf";
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // Generate mode: a row that already has an IRN is reported and
                            // unticked, and the loop carries on with the remaining rows.
                            if (strEInvoiceIRN != "")
                            {
                                System.Windows.Forms.MessageBox.Show("E-Invoice already Generate for bill no : " + strbillno + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;

                            }
                            else
                            {
                                RefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                // Ids are appended with a trailing comma, so rows with ids 12 and
                                // 15 give "12,15,". The comma is trimmed after the loop.
                                strids = strids + RefId.ToString() + ",";
                                recount++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // Cancel mode: the first ticked row without an IRN is reported and
                            // unticked, and the method returns, so no cancel call is made for any
                            // row.
                            if (strEInvoiceIRN == "")
                            {
                                System.Windows.Forms.MessageBox.Show("E-Invoice not Generated for bill no : " + strbillno + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            RefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strids = strids + RefId.ToString() + ",";
                            recount++;
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // Print mode: rows without an IRN are silently unticked and left out
                            // of the list.
                            if (strEInvoiceIRN == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                RefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strids = strids + RefId.ToString() + ",";
                                recount++;
                            }
                        }
                    }
                }
            }
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (strids.Length > 0)
                {
                    // Trims the last comma, so "12,15," becomes "12,15". An empty list shows a
                    // warning and returns before any call.
                    strids = strids.Substring(0, strids.Length - 1);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // The generate call gets the trimmed list. The grid reloads from ObjInvoiceFilter
                // whatever the result, and only a result above zero shows the message.
                Res = Program.ObjInvoiceDL.Generate_EInvoice_Http(strids);
                FillGV(ObjInvoiceFilter);
                if (Res > 0)
                {
                    System.Windows.Forms.MessageBox.Show("E-Invoice Generation Process Completed");
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // Cancel asks for confirmation first, and answering No returns without any call.
                if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Only one row can be cancelled at a time: with two ticked rows that both have
                    // an IRN, recount is 2 and only the warning is shown.
                    if (recount > 1)
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (strids.Length > 0)
                        {
                            strids = strids.Substring(0, strids.Length - 1);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            return;
                        }
                        // The single trimmed id goes to Cancel_EInvoiceBill_Http together with
                        // "I", and the grid reloads afterwards.
                        Res = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strids, "I");
                        FillGV(ObjInvoiceFilter);
                        if (Res > 0)
                        {
                            System.Windows.Forms.MessageBox.Show("E-Invoice Generation Process Completed");
                        }
                    }
                }
                else { return; }
            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                // Print mode with no qualifying rows returns quietly. Otherwise the list goes to
                // Print_EwayBill_Einvoice, which picks the e-invoice report from the same combo
                // text.
                if (strids.Length > 0)
                {
                    strids = strids.Substring(0, strids.Length - 1);
                }
                else
                {
                    return;
                }
                Print_EwayBill_Einvoice(strids, "0");
            }

        }
        /// <summary>
        /// Follows the same collect-then-act pattern as Generate_EInvoice, but keys on
        /// IM_EwayBillNo, uses IM_StrInvno as the bill number, and has five modes: generate,
        /// cancel, generate PDF, and two print layouts. It has the same GSTId guard and also has no
        /// try/catch.
        /// </summary>
        public void Generate_EwayBill()
        {
            int Res = 0;

            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string Path = Program.oGlobal.EwayPath;
            int recount = 0;
            string strids = "";
            string strEwayBillNo = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Path is reset to EwayPath for each row so that one row's file name is not
                // appended to the next. It is then extended to "<bill no>_<e-way bill no>.pdf": a
                // folder "D:\Eway\", bill "INV5" and number "1234" give "D:\Eway\INV5_1234.pdf".
                Path = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long RefId = 0;
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        string strbillno = dataGridView1["IM_StrInvno", i].Value.ToString();
                        strEwayBillNo = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                        string strFile = strbillno + "_" + strEwayBillNo;
                        Path = Path + strFile + ".pdf";
                        // Generate mode: rows that already have an e-way bill number are reported
                        // and unticked, and the rest are queued.
                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            if (strEwayBillNo != "")
                            {
                                System.Windows.Forms.MessageBox.Show("E-WayBill already Generate for bill no : " + strbillno + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;

                            }
                            else
                            {
                                RefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strids = strids + RefId.ToString() + ",";
                                recount++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // Cancel mode: the first ticked row without a number is reported and
                            // unticked, and the method returns with no cancel call.
                            if (strEwayBillNo == "")
                            {
                                System.Windows.Forms.MessageBox.Show("E-WayBill not Generated for bill no : " + strbillno + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            RefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strids = strids + RefId.ToString() + ",";
                            recount++;
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // PDF mode: if the row's file already exists, it is opened through
                            // Process.Start and the row is not queued. Otherwise a row with a
                            // number is queued for PDF generation, and a row without one is
                            // reported and unticked.
                            if (System.IO.File.Exists(Path))
                            {
                                // If file found, open it
                                System.Diagnostics.Process.Start(Path);
                            }
                            else
                            {
                                if (strEwayBillNo == "")
                                {
                                    System.Windows.Forms.MessageBox.Show("E-WayBill not Generate for bill no : " + strbillno + " ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                     dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    RefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strids = strids + RefId.ToString() + ",";
                                    recount++;
                                }
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Both print layouts queue only rows that have an e-way bill number
                            // and silently untick the others.
                            if (strEwayBillNo == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                RefId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strids = strids + RefId.ToString() + ",";
                                recount++;
                            }
                        }
                    }
                }
            }
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (strids.Length > 0)
                {
                    strids = strids.Substring(0, strids.Length - 1);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // The grid reloads either way, and "Done" is shown only when the result is above
                // zero.
                Res = Program.ObjInvoiceDL.Generate_EwayBill_Http(strids);
                FillGV(ObjInvoiceFilter);
                if (Res > 0)
                {
                    System.Windows.Forms.MessageBox.Show("Done");
                }

            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // Unlike the e-invoice cancel there is no confirmation here, and more than one
                // queued row shows only a warning.
                if (recount > 1)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else
                {
                    if (strids.Length > 0)
                    {
                        strids = strids.Substring(0, strids.Length - 1);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }
                    // Cancel mode either returns or queues every ticked visible row. So arriving
                    // here with one queued id means strEwayBillNo still holds that same row's
                    // number, which is passed along with the id.
                    Res = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strids, strEwayBillNo);
                    FillGV(ObjInvoiceFilter);
                    if (Res > 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Done");
                    }
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                if (strids.Length > 0)
                {
                    strids = strids.Substring(0, strids.Length - 1);
                }
                else
                {
                    return;
                }
                // The grid reloads after the PDF request, and no message is shown.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strids);
                FillGV(ObjInvoiceFilter);
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (strids.Length > 0)
                {
                    strids = strids.Substring(0, strids.Length - 1);
                }
                else
                {
                    return;
                }
                // The layout comes from cmbPrintList inside Print_EwayBill_Einvoice:
                // "E-WayBill-Print" falls through to rptEwaybill.rpt, and the ship-to option
                // selects its own report.
                Print_EwayBill_Einvoice(strids, "0");
            }

        }

        /// <summary>
        /// Picks the report from cmbPrintList's text: rptEwaybill_shipto.rpt for the ship-to print,
        /// rptEInvoicebill.rpt for the e-invoice print, and otherwise rptEwaybill.rpt. It passes
        /// four named parameters: the id list, Program.oGlobal.GSTNo, FormName and a place string.
        /// With chkEmail ticked, the viewer is put in mail mode with this.MailId and Load_Function
        /// is called instead of showing it.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string PrtPath = "rptEwaybill.rpt";
                // The layout depends on the combo text at the moment of the call, not on strtype,
                // so callers must leave cmbPrintList set to the mode they ran.
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    PrtPath = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    PrtPath = "rptEInvoicebill.rpt";
                }
                rptViewer frm = new rptViewer();
                List<AmisysItem> items = new List<AmisysItem>();
                frm.ReportName = PrtPath;
                frm.ReportPath = Program.oGlobal.RptPath;
                // Place is built as "city,state-pincode", so city "Pune", state "Maharashtra" and
                // pincode "411001" give "Pune,Maharashtra-411001".
                string strplace = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // Each parameter is an AmisysItem carrying its name, a 0 id, its string value and
                // a trailing 0. The report receives them as the viewer's ParameterList.
                items.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                items.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                items.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                items.Add(new AmisysItem("Place", 0, strplace, 0));
                frm.ParameterList = items;
                // The mail path calls Load_Function directly and never calls Show, so no viewer
                // window is opened on this form's side.
                if (chkEmail.Checked)
                {
                    frm.blnmail = true;
                    frm.ToEmail = this.MailId;
                    frm.Load_Function();
                }
                else
                {
                    frm.Show();
                }
            }
           
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
