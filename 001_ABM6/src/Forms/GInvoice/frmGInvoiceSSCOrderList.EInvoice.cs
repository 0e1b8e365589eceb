/*
 * Part of the order-list form: toolbar and filter handlers, plus the e-invoice and e-way bill
 * actions that run on rows ticked in dataGridView1. Column 0 of the grid is the tick box; the
 * print buttons, Print_InvoiceListOld, Generate_EInvoice and Generate_EwayBill read it, then set
 * it back to 0. The two generate methods turn the ticked, visible rows into a comma-joined list of
 * IM_Id values. cmbPrintList.Text picks what is done with that list: send it to
 * Program.ObjInvoiceDL, or pass it to Print_EwayBill_Einvoice. Each handler catches its own
 * exceptions, shows the message, and writes it through Program.oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;
using ABM_6.MDI;
using Weldano;
using IxveRix;
using System.Diagnostics;
using ABM6_Attendence;
using ABM6_Voucher;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderList : Form
    {
        #region Property ValiDations

        /// <summary>
        /// Prints the ticked rows with the "Transport" layout, then clears every tick so the next
        /// print starts from nothing.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int intRowCount = dataGridView1.Rows.Count;
                // The Select All handler runs on Click, not on CheckedChanged. Setting Checked in
                // code therefore unticks the box without running that handler again.
                chkSelectAll.Checked = false;

                // This loop covers every row, the last one included. The Select All handler stops
                // one row earlier.
                for (int i = 0; i < intRowCount; i++)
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

        /// <summary>
        /// Rebuilds the grid from the current filter controls.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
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
        /// Fills the user combo. The first entry is a placeholder "User" with id 0, followed by one
        /// entry per user in Program.lstUser, which holds the user's name and UM_Id.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // The placeholder is added before the loop, so Items[0] always exists when the
                // default text is set below. The combo therefore starts on "User"/0 even when the
                // user list is empty.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// A change of filter type clears the list's selection. Without this, an account id picked
        /// under, say, Customer would still be applied after switching to Agent.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Positions and sizes the account popup relative to gbWork, then points it at the account
        /// group matching cmbFilter. For example, with "Agent" selected, GrpNo becomes
        /// Program.oGlobal.GrpAgent as text.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";

                // Only the three listed filter texts set GrpNo. Any other text leaves GrpNo as it
                // was from the previous selection.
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

        /// <summary>
        /// Picking an account in the popup refreshes the grid straight away, so no Filter click is
        /// needed.
        /// </summary>
        private void alstFilter_SelIndexChanged()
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
        /// While chkshowLastyer is ticked, any period change is forced back to MONTHWISE.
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

        /// <summary>
        /// Packing Slip and Challan go through Read_InvoiceData_ToPrintNew. Transport and
        /// InvoiceList use Read_InvoiceData_ToPrint. The reset that follows is the same in all
        /// four.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < intRowCount; i++)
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

        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < intRowCount; i++)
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

        /// <summary>
        /// Ticks or unticks column 0 in every row except the last, which the comment in
        /// btnUpdateLRNo_Click calls reserved for adding new. For example, with 6 rows, indexes 0
        /// to 4 change and row 5 is left alone.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int RowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RowCount-1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int RowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RowCount-1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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
        /// Opens the LR number editor for the invoice in the current row, then refreshes the grid
        /// through Update_FillGV.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgw = new DataGridViewRow();

                dgw = dataGridView1.CurrentRow;
                intRow = dgw.Index;

                // The IM_Id is read only when the current row is not the reserved last row. On
                // that row, GvId keeps the value it already holds; the end of this handler leaves
                // it at 0.
                if (intRow != dataGridView1.Rows.Count - 1)//Last Row is Reserved in add new..Please do not change this Dont Modify Here.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                // ShowDialog blocks until the editor closes, so Update_FillGV runs only after any
                // change to the LR number has been made.
                frmUpdateLRNo objLR = new frmUpdateLRNo();
                objLR.SaveFlag = "Edit";
                objLR.Flag = "N";
                objLR.ItemId = Convert.ToInt64(GvId.ToString());
                
                objLR.ShowDialog();

                Update_FillGV();

                // GvId is reset so that the next click on the reserved row does not reuse this
                // invoice's id.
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
        /// Enter in the account popup moves focus to the next control, the same as Tab.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    SendKeys.Send("{TAB}");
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
        /// Any key pressed in txtTransport opens a modal picker. The picker is filled from keyword
        /// group 12, with each keyword's value as the text and its GrpNo as the id. The chosen text
        /// is then written back into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Str = txtTransport.Text.ToString();
                AmisysItem mItem;
                frmList obj = new frmList();
                obj.strKeyCode = "Transport";
                obj.Text = "Transport";
                obj.intKeyNo = 12;
                // KeyValue 65 to 90 are the letter keys A to Z. The typed letter is passed to the
                // picker as its starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obj.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstKeyGrp;
                lstKeyGrp = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lkeywordItem = new List<AmisysItem>();
                for (int i = 0; i < lstKeyGrp.Count; i++)
                {
                    lkeywordItem.Add(new AmisysItem(lstKeyGrp[i].KeyValue__Z_KeyValue,
                                                    (long)lstKeyGrp[i].GrpNo__Z_GrpNo));
                }
                obj.Myitems = lkeywordItem;
                obj.X_Axis = gbWork.Location.X + 225;
                obj.Y_Axis = gbWork.Location.Y - 5;
                obj.W_Width = 300;
                obj.H_Height = 350;
                // Tells the picker whether it was opened by Enter rather than by a typed letter or
                // another key.
                if (e.KeyCode == Keys.Return)
                    obj.EnterKeyPressed = true;
                else
                    obj.EnterKeyPressed = false;
                obj.ShowDialog();

                 // After the dialog closes, the selected item's text replaces the box contents,
                 // and Tab moves focus onward.
                 mItem = obj.SelItem;
                 txtTransport.Text = mItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter pressed on the form refreshes the grid from the current filters.
        /// </summary>
        private void frmGInvoiceSSCOrderList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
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

        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < intRowCount; i++)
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
        /// <summary>
        /// Prints the ticked invoices as InvoiceListNew.rpt. First the report's working table is
        /// emptied, then the selected ids are written into it. The report is then printed directly
        /// or previewed, with this machine's MacId as its parameter.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                string printername = "";
                List<long> lstGridId = new List<long>();
                DataGridViewRow dgw = new DataGridViewRow();

                // This reads CurrentRow's index into intRow. If the grid has no current row, the
                // Index access throws, and the catch below reports it.
                dgw = dataGridView1.CurrentRow;
                intRow = dgw.Index;

                String strIds = "";
                int Leng = 0;
                // Get_Selected_Invoices returns the id list and sets Leng, through ref, to the
                // number of rows selected. Zero selected rows stops the print here.
                strIds = Get_Selected_Invoices(ref Leng);

                if (Leng <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // The delete runs before the insert, so the report shows only this selection and
                // not rows left from an earlier print.
                int intid = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                int intInvoice = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);



                rptViewerCustomer ObjFrm1 = new rptViewerCustomer();
                ObjFrm1.ReportName = "InvoiceListNew.rpt";
                printername = "InvoiceListNew.rpt";
                ObjFrm1.ReportPath = Program.oGlobal.RptPath;
                ObjFrm1.ParameterFieldCount = 3;
                // Of the ten slots in ar1, only the first is filled (the MacId), and it is passed
                // with a parameter count of 3 to the direct-print call.
                string[] ar1 = new string[10];
                ar1[0] = Program.oGlobal.MacId.ToString();
                // With preview unticked, the report goes straight to the printer. With it ticked,
                // the viewer form opens with the MacId set as its first item.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(printername, Program.oGlobal.RptPath, 3, ar1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    ObjFrm1.item[0] = Program.oGlobal.MacId.ToString();
                    ObjFrm1.Show();
                }


                // The ticks are cleared after printing, as the print buttons do.
                int RowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RowCount; i++)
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
        /// <summary>
        /// Runs the e-invoice action named in cmbPrintList on the ticked, visible rows. This method
        /// has no try/catch, so any exception thrown by the data layer or a cell read reaches the
        /// caller.
        /// </summary>
        public void Generate_EInvoice()
        {
            int intInvoice = 0;
            // A missing GSTId stops everything: only the warning is shown and no row is read.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string strpath = Program.oGlobal.EwayPath;
                int Leng = 0;
            

                string StrRefIds = "";
                string strBillCheckIrn = "";

                // A row takes part only if its column 0 converts to true (a tick of 1 or true) and
                // the row is visible. Convert.ToBoolean turns a null cell into false, so such a
                // row is skipped.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    strpath = Program.oGlobal.EwayPath;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long SOId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The IRN column decides each row's fate. An empty string means no
                            // e-invoice exists yet for that invoice.
                            string str = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                            strBillCheckIrn = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();            
                            string Inv = str + "_" + strBillCheckIrn;
                            strpath = strpath + Inv + ".pdf";

                            if (this.cmbPrintList.Text == "E-Invoice-Gen")
                            {
                                // In Gen mode, an invoice that already has an IRN gets a warning
                                // and is unticked. The loop goes on with the other rows.
                                if (strBillCheckIrn != "")
                                {
                                    MessageBox.Show("E-Invoice already Generate for bill no : " + str + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    
                                }
                                else
                                {
                                    SOId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    // The ids build up with a trailing comma. For example, ids 5
                                    // then 9 give "5,9,", which is trimmed to "5,9" before use.
                                    StrRefIds = StrRefIds + SOId.ToString() + ",";
                                    Leng = Leng + 1;
                                }
                            }
                            else if (this.cmbPrintList.Text == "E-Invoice-Cancel")
                            {
                               
                                // In Cancel mode, one ticked invoice without an IRN ends the whole
                                // method at once. Nothing is sent, even for rows that qualified
                                // earlier.
                                if (strBillCheckIrn == "" )
                                {
                                    MessageBox.Show("E-Invoice not Generated for bill no : " + str + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    return;
                                }
                                
                                SOId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                StrRefIds = StrRefIds + SOId.ToString() + ",";
                                Leng = Leng + 1;

                            }
                            else if (this.cmbPrintList.Text == "E-Invoice-Print")
                            {
                                
                                // In Print mode, invoices without an IRN are unticked without any
                                // message and left out of the list.
                                if (strBillCheckIrn == "" )
                                {                                   
                                    dataGridView1[0, i].Value = false;

                                }
                                else
                                {
                                    SOId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    StrRefIds = StrRefIds + SOId.ToString() + ",";
                                    Leng = Leng + 1;
                                }
                            }





                        }
                    }
                }

                if (this.cmbPrintList.Text == "E-Invoice-Gen")
                {
                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The grid is refilled with ObjInvoiceFilter whatever the result, so new IRNs
                    // show up. The completion message appears only when the call returns more than
                    // 0.
                    intInvoice = Program.ObjInvoiceDL.Generate_EInvoice_Http(StrRefIds);
                    FillGV(ObjInvoiceFilter);
                    if (intInvoice > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else if (this.cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    // The confirmation comes first. The one-record and empty-selection checks run
                    // only after the user answers Yes.
                    DialogResult result = MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.Yes)
                    {
                        return;

                    }
                    else
                    {
                        // Leng counts qualifying rows, so ticking two invoices with IRNs stops
                        // here before anything is sent.
                        if (Leng > 1)
                        {
                            MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (StrRefIds.Length > 0)
                        {
                            StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The single id is passed together with the flag "I", and the grid is then
                        // refilled so the cleared IRN shows.
                        intInvoice = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(StrRefIds, "I");
                        FillGV(ObjInvoiceFilter);
                        if (intInvoice > 0)
                        {
                            MessageBox.Show("E-Invoice Generation Process Completed");
                        }
                    }
                }
                else if (this.cmbPrintList.Text == "E-Invoice-Print")
                {
                    // An empty selection in Print mode returns without a message.
                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }

                    Print_EwayBill_Einvoice(StrRefIds, "0");
                }
            }
        }
        /// <summary>
        /// Runs the e-way bill action named in cmbPrintList on the ticked, visible rows. The row
        /// checks and the id-list building follow Generate_EInvoice, using IM_EwayBillNo in place
        /// of the IRN.
        /// </summary>
        public void Generate_EwayBill()
        {
            int intInvoice = 0;
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string strpath = Program.oGlobal.EwayPath;
                int Leng = 0;

                string StrRefIds = "";
                string strBillCheckEwaybill = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // strpath is reset on every row so that each row's file name is added to the
                    // base path only once, and names from earlier rows do not pile up.
                    strpath = Program.oGlobal.EwayPath;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long SOId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            string str = dataGridView1["IM_StrInvno", i].Value.ToString();
                            strBillCheckEwaybill = dataGridView1["IM_EwayBillNo", i].Value.ToString();

                          


                            // The expected PDF name is the invoice number and the e-way bill
                            // number joined by "_". For example, invoice 12 with bill 345 gives
                            // EwayPath + "12_345.pdf". This is plain string joining, so EwayPath
                            // needs its trailing separator.
                            string Inv = str + "_" + strBillCheckEwaybill;
                            strpath = strpath + Inv + ".pdf";

                            if (this.cmbPrintList.Text == "E-WayBill-Gen")
                            {
                                if (strBillCheckEwaybill != "")
                                {
                                    MessageBox.Show("E-WayBill already Generate for bill no : " + str + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;

                                }
                                else
                                {
                                    SOId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    StrRefIds = StrRefIds + SOId.ToString() + ",";
                                    Leng = Leng + 1;
                                }
                            }
                            else if (this.cmbPrintList.Text == "E-WayBill-Cancel")
                            {
                                
                                // As with e-invoice cancel, one ticked row without an e-way bill
                                // number ends the method before anything is sent.
                                if (strBillCheckEwaybill == "" )
                                {
                                    MessageBox.Show("E-WayBill not Generated for bill no : " + str + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    return;
                                }
                                SOId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                StrRefIds = StrRefIds + SOId.ToString() + ",";
                                Leng = Leng + 1;
                            }
                            else if (this.cmbPrintList.Text == "E-WayBill-GeneratePDF")
                            {
                                // In GeneratePDF mode, a PDF that already exists is opened with
                                // the shell's default program. Only rows with a bill number and no
                                // file yet are collected, so their PDFs are generated below.
                                if (File.Exists(strpath))
                                {
                                    System.Diagnostics.Process.Start(strpath);
                                }
                                else
                                {

                                    if (strBillCheckEwaybill == "")
                                    {
                                        MessageBox.Show("E-WayBill not Generate for bill no : " + str + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        dataGridView1[0, i].Value = false;
                                    }
                                    else
                                    {
                                        SOId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                        StrRefIds = StrRefIds + SOId.ToString() + ",";
                                        Leng = Leng + 1;
                                    }
                                }
                            }
                            else if (this.cmbPrintList.Text == "E-WayBill-Print" || this.cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                            {
                                
                                // Both print layouts keep only rows that have an e-way bill
                                // number. The others are unticked without a message.
                                if (strBillCheckEwaybill == "")
                                {

                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    SOId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    StrRefIds = StrRefIds + SOId.ToString() + ",";
                                    Leng = Leng + 1;
                                }
                            }



                        }
                    }
                }

                if (this.cmbPrintList.Text == "E-WayBill-Gen")
                {
                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The grid is refilled after the call. "Done" is shown only when the call
                    // returns more than 0.
                    intInvoice = Program.ObjInvoiceDL.Generate_EwayBill_Http(StrRefIds);
                    FillGV(ObjInvoiceFilter);
                    if(intInvoice > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
                else if (this.cmbPrintList.Text == "E-WayBill-Cancel")
                {
                    // Cancel needs exactly one qualifying row, checked here and by the empty test
                    // below. No confirmation is asked for e-way bills.
                    if (Leng > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Any row without a bill number has already returned, so Leng of 1 means one
                    // ticked, visible row. strBillCheckEwaybill therefore still holds that row's
                    // bill number when it is passed with its id.
                    intInvoice = Program.ObjInvoiceDL.Cancel_EwayBill_Http(StrRefIds, strBillCheckEwaybill);
                    FillGV(ObjInvoiceFilter);
                    if (intInvoice > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
                else if (this.cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }

                    // The data layer's return value is not checked. The grid is refilled
                    // afterwards, and the generated PDF can then be opened through this mode.
                    Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(StrRefIds);
                    FillGV(ObjInvoiceFilter);
                }
                else if (this.cmbPrintList.Text == "E-WayBill-Print" || this.cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }
                    Print_EwayBill_Einvoice(StrRefIds, "0");
                }
            }
        }
        /// <summary>
        /// Opens one report for the given id list, with the company's GST number, name and
        /// "City,State-Pincode" line as parameters. With chkEmail ticked, the report goes to MailId
        /// by email instead of being shown.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds,string strtype)
        {
            try
            {

                string GSTNo = Program.oGlobal.GSTNo;
                string FormName = Program.oGlobal.FormName;
                string FormAdd1 = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;


                // The report file follows cmbPrintList: rptEwaybill.rpt by default, the ship-to
                // layout for "E-WayBill(ShipTo)-Print", and rptEInvoicebill.rpt for
                // "E-Invoice-Print".
                string reportname = "rptEwaybill.rpt";
              
                if (this.cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    reportname = "rptEwaybill_shipto.rpt";
                }
                else if (this.cmbPrintList.Text == "E-Invoice-Print")
                {
                    reportname = "rptEInvoicebill.rpt";
                }


                rptViewer ObjFrm = new rptViewer();
                List<AmisysItem> lstpt = new List<AmisysItem>();
                ObjFrm.ReportName = reportname;
                ObjFrm.ReportPath = Program.oGlobal.RptPath;
                // The id list goes to the report as the strIds1 parameter, in the same
                // comma-joined form the generate methods build.
                lstpt.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                lstpt.Add(new AmisysItem("GSTNo", 0, GSTNo, 0));
                lstpt.Add(new AmisysItem("GSTName", 0, FormName, 0));
                lstpt.Add(new AmisysItem("Place", 0, FormAdd1, 0));

                ObjFrm.ParameterList = lstpt;
                // The email path calls Load_Function with blnmail set and does not open the viewer
                // window. The other path only calls Show.
                if (chkEmail.Checked)
                {
                    ObjFrm.blnmail = true;
                    ObjFrm.ToEmail = MailId;
                    ObjFrm.Load_Function();
                }
                else
                {
                    ObjFrm.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Property ValiDations }
    }
}
