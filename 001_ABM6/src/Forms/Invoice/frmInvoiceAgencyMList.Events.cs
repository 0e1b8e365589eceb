/*
 * Event handlers and print routines for an agency invoice list form. Filter controls (city,
 * transport, paid type, user, the last-year check box and the Enter key) reload the grid through
 * Fill_InviceGridView, and key handlers limit what can be typed into the numeric boxes. The print
 * button dispatches on the exact text of cmbPrintList to one of several report routines. Those
 * routines read the ticks in column 0 of dataGridView1, either building a comma-joined IM_Id list
 * that goes straight to a viewer as a parameter, or calling Get_Selected_Invoices and then
 * clearing and refilling the rpt_invoice staging data before a viewer opens with the machine id.
 * Form-level state such as intRow, GvId, dt, FilterFlag and LogMessage is shared across handlers,
 * and most handlers show and log exceptions in one "Err ~ form ~ method()" format.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using AmisysPeriodL;
using ABM_6.Reports;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyMList : Form
    {
        /// <summary>
        /// Builds the supplier due list. The selection string comes from Get_Selected_Invoices, the
        /// staging data is cleared and refilled for the chosen supplier, customer, agent and
        /// period, and then SuppDueListNew.rpt is opened non-modally. CustGrpIDs stays empty and
        /// the type code is always "IS".
        /// </summary>
        private void btnSuppDueList_Click(object sender, EventArgs e)
        {
            try
            {
                Int64 CustId = 0;
                Int64 SuppId = 0;
                string CustGrpIDs = "";
                string StrType = "";
                int RowCnt = 0;

                // Only the returned string is checked: an empty string means nothing usable was
                // selected, and RowCnt is not read afterwards.
                StrType = Get_Selected_Invoices(ref RowCnt);
                if (StrType == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }

                 // Clears the staging data before the insert below so the report is built from
                 // this run only; the returned count n is not used.
                 int n = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

              

                // The party picker takes precedence over alstSupplier1 when both have a positive
                // SelId; with neither set, SuppId stays 0.
                if (alstSupplierParty.SelId > 0)
                {
                    SuppId = alstSupplierParty.SelId;
                }
                else if (alstSupplier1.SelId > 0)
                {
                    SuppId = alstSupplier1.SelId;
                }

                // Same precedence for the customer: alstCustParty first, then alstCustomer,
                // otherwise 0.
                if (alstCustParty.SelId > 0)
                {
                    CustId = alstCustParty.SelId;
                }
                else if (alstCustomer.SelId > 0)
                {
                    CustId = alstCustomer.SelId;
                }
                // The agent SelId is passed as it stands, so with no agent picked the value the
                // picker holds for "none" goes to the insert.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(SuppId, CustId, CustGrpIDs, "IS", amPeriod.FromDate, amPeriod.ToDate, StrType, alstAgent.SelId); 

                rptViewerCustomer obj = new rptViewerCustomer();
                obj.ReportName = "SuppDueListNew.rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                // Only item[0] is filled and it carries the machine id as text; the report name
                // and path are set before Show.
                obj.item[0] = Program.oGlobal.MacId.ToString();
                obj.Show();
            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {
        }
 
        /// <summary>
        /// Opens the frmList picker over the city keywords and copies the chosen text into txtCity.
        /// Any key triggers it, and a letter key also seeds the picker's search text.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem AmisysItem;
                frmList ofrmList = new frmList();
                ofrmList.strKeyCode = "City";
                ofrmList.Text = "City";
                ofrmList.intKeyNo = 2;
                // KeyValue 65 to 90 are the letter keys A to Z, so pressing C sets InputText to
                // "C"; digits or function keys open the picker with no seed text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> ObjList = new List<ABM6_Item.Keyword>();
                ObjList = Program.ObjKeywordDL.FillList(2);

                List<Weldano.AmisysItem> MyItem = new List<Weldano.AmisysItem>();
                // Each keyword becomes an AmisysItem of its KeyValue text and GrpNo, in the order
                // FillList returned them.
                for (int counter = 0; counter < ObjList.Count; counter++)
                {
                    MyItem.Add(new Weldano.AmisysItem(ObjList[counter].KeyValue__Z_KeyValue, ObjList[counter].GrpNo__Z_GrpNo));
                }

                ofrmList.Myitems = MyItem;
                // The popup is placed relative to gbWork's location: 680 pixels to the right and
                // 35 up, with a size of 300 by 350.
                ofrmList.X_Axis = gbWork.Location.X + 680;
                ofrmList.Y_Axis = gbWork.Location.Y - 35;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;
                ofrmList.ShowDialog();
                AmisysItem = ofrmList.SelItem;
                // SelItem is read before Dispose so the chosen item survives the form being
                // released.
                ofrmList.Dispose();

                // Changing the text raises txtCity_TextChanged, which reloads the grid, and then
                // the TAB keystroke moves focus on to the next control.
                txtCity.Text = AmisysItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }


        private void amPeriod_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pressing Enter anywhere this handler receives keys reloads the grid with the current
        /// filters.
        /// </summary>
        private void frmInvoiceAgencyMList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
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
        /// <summary>
        /// Lets through digits '0' to '9' (48 to 57) and backspace (8), and lets through a single
        /// '.' only while the text has none. For example, typing '.' after "12" is accepted, but
        /// typing it after "12.5" is blocked. Only the current Text is checked, so caret position,
        /// selection and pasted text are not considered, and a minus sign is always refused.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else {
                        e.Handled = false;
                    }
                }
                else 
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else 
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }
        /// <summary>
        /// Both amount boxes share one rule through KeyPressValidation; the ref argument is only
        /// read there.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

        /// <summary>
        /// Ticks or clears column 0 on every row except the last one, with 1 and 0 as the cell
        /// values. Because this is the Click handler, Checked already holds the new state when it
        /// is read.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int Rowcounter = dataGridView1.Rows.Count;
                    for (int counter = 0; counter < Rowcounter - 1; counter++)
                    {
                        dataGridView1[0, counter].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int Rowcounter = dataGridView1.Rows.Count;
                    for (int counter = 0; counter < Rowcounter - 1; counter++)
                    {
                        dataGridView1[0, counter].Value = 0;
                    }
                }
            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

        private void label12_Click(object sender, EventArgs e)
        {
        }

        private void txtCustRefNo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each keystroke in the transport box reloads the grid, with no FilterFlag check, unlike
        /// the combo handlers.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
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
        /// Records the current row index in intRow and then runs the routine that matches
        /// cmbPrintList.Text exactly; text that matches no option does nothing. With no current
        /// row, dr.Index throws and the catch below shows the error.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = this.dataGridView1.CurrentRow;
                intRow = dr.Index;

                if (cmbPrintList.Text == "Invoice")
                {
                    Print_Invoice1();
                }
                else if (cmbPrintList.Text == "InvoiceList")
                {
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "InvoiceListDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    // Either customer picker satisfies this check; only when both have empty
                    // SelText is the user sent back.
                    if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstCustParty.Focus();
                        return;
                    }
                    Invoice_List();

                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstAgent.Focus();
                        return;
                    }
                    Invoice_List();

                }
                else if (cmbPrintList.Text == "Transport")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtTransport.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Supp-DueList")
                {
                    // The click handlers are called directly with this handler's own sender and
                    // event args.
                    btnSuppDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Cust-dueList")
                {
                    btnDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Agent-dueList")
                {
                    AgentDueList();
                }
                else if (cmbPrintList.Text == "Bills & Payments"){
                    Print_BillPaymentDetails();
                }

            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloads only when FilterFlag is "T"; with any other value, changes to the combo leave
        /// the grid as it is.
        /// </summary>
        private void CmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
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

        /// <summary>
        /// After a header click sorts the grid, the row colouring and totals are recomputed for the
        /// new order.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// When the search box is left empty, the placeholder text is restored and the grid is
        /// rebound to a fresh DataView over the full dt, which drops any search filtering. Setting
        /// the placeholder raises txtSerch_TextChanged, which skips searching because of its
        /// placeholder check.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                DataView dv;
                if (txtSerch.Text.Length == 0)
                {
                    txtSerch.Text = "type what you looking";
                    dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder text is compared literally, so it must stay identical to the string
            // set in txtSerch_Leave.
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Digits and backspace only; unlike KeyPressValidation, no decimal point is allowed.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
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

        /// <summary>
        /// Opens frmUpdateCommForAgency for exactly one invoice. When CurrentRowFlag is "T", that
        /// invoice is the single ticked row found through Get_Selected_Invoices, which also fills
        /// GvId. Otherwise it is the grid's current row.
        /// </summary>
        private void btnUpdateComm_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCnt = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref RowCnt, ref GvId);
                    // Zero or several ticked rows are refused: every tick is cleared, including on
                    // the last row, and the current cell is moved to column 0 of the current row.
                    if (RowCnt > 1 || RowCnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int counter = 0; counter < dataGridView1.Rows.Count; counter++)
                        {
                            dataGridView1[0, counter].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last grid row is ignored, so a click there does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // IM_Id is parsed from the cell text; an empty or non-numeric value throws
                        // and ends up in the catch below.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                frmUpdateCommForAgency ofrmComm = new frmUpdateCommForAgency();
                ofrmComm.SaveFlag = "Edit";
                ofrmComm.Flag = "N";
                ofrmComm.ItemId = Convert.ToInt64(GvId.ToString());
                ofrmComm.ShowDialog();

                // Runs after the modal dialog closes, so the grid reloads with the edited data.
                // Setting Checked in code does not raise chkSelectAll_Click, so the loop clears
                // every tick itself.
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                for (int counter = 0; counter < dataGridView1.Rows.Count; counter++)
                {
                    dataGridView1[0, counter].Value = 0;
                }
            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

        /// <summary>
        /// Opens frmTranaction for the current row, copying its id, reference, date, customer,
        /// supplier, amount and invoice number from named grid columns. The last row is skipped. A
        /// null or unparsable cell value throws and is caught below.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction ofrmTran = new frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = this.dataGridView1.CurrentRow;
                int RowIndex = dr.Index;
                if (dataGridView1.Rows.Count - 1 == RowIndex)
                {
                    return;
                }
                long Id = Convert.ToInt64(dataGridView1["IM_Id", RowIndex].Value.ToString());
                ofrmTran.Id = Id;
                ofrmTran.InvoiceNum = dataGridView1["IM_CustRefNo", RowIndex].Value.ToString();
                // The date is converted from the cell's text, so parsing follows the current
                // culture's date format.
                ofrmTran.InvDate = Convert.ToDateTime(dataGridView1["Im_Date", RowIndex].Value.ToString());
                ofrmTran.AccName = dataGridView1["CustomerName", RowIndex].Value.ToString();
                ofrmTran.AccName2 = dataGridView1["SupplierName", RowIndex].Value.ToString();
                ofrmTran.Amt = dataGridView1["IM_BillAmt", RowIndex].Value.ToString();
                ofrmTran.EntNo = dataGridView1["IM_InvoiceNo", RowIndex].Value.ToString();
                // Fixed values passed to frmTranaction for every row opened from this list.
                ofrmTran.TableName = "invoice_transaction";
                ofrmTran.TypeFlag = "Agency";
                ofrmTran.SectionName = "SalesInvoiceTransactionList";
                ofrmTran.StartPosition = FormStartPosition.CenterParent;
                ofrmTran.ShowDialog();
            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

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

        /// <summary>
        /// Prints the ticked invoices through one or two rptViewer windows. It has no try block, so
        /// errors reach btnPrint_Click's catch. The ticked IM_Ids are joined as "12,15,". The
        /// trailing comma is removed. frmInvoiceMultiTypeNew then supplies the item types, type ids
        /// and report names, and the reports open non-modally with the same five parameters.
        /// </summary>
        public void Print_Invoice1()
        {
            #region Invoice
            int rowCnt = this.dataGridView1.Rows.Count-1;
            int cnt = 0;
           
            String InvIds = "";
            String InvTypeIds = "";

            #region

            // The loop leaves out the last grid row and does not check visibility, unlike the bill
            // payment routine.
            for (int counter = 0; counter < rowCnt; counter++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, counter].Value) == true)
                {
                    id = long.Parse(dataGridView1["IM_Id", counter].Value.ToString());
                    InvIds = InvIds + id.ToString() + ",";
                    cnt = cnt + 1;
                }

            }
            #endregion

            if (cnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

                // Safe to trim because cnt is at least 1 here; "12,15," becomes "12,15".
                InvIds = InvIds.Substring(0, InvIds.Length - 1);
                string InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBInvoiceAgencyList", "InvTypeOption", "");

            frmInvoiceMultiTypeNew oInv1 = new frmInvoiceMultiTypeNew();
                oInv1.InvoiceFlag = "New";
                oInv1.SectionName = "DBInvoiceAgencyList";
                oInv1.ShowDialog();
                itemType = oInv1.item;
                InvTypeIds = oInv1.Ids;
                ReportNameInvoice = oInv1.ReportNameInvoice;

                // If the type dialog returns no item types, nothing is printed.
                if (itemType.Length == 0)
                {
                    return;
                }

                int arrl = itemType.Length;

            string HeaderVisible = "N";
                if (rbtnWithAdd.Checked)//rbtnWithAdd Radio Button With Adress
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                rptViewer obj = new rptViewer();
                obj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string a = ReportNameInvoice[0].ToString() + ".rpt";
                

                // a starts as the first report name and is replaced by the second name when one
                // exists. With names {"InvA"}, or {"InvA","InvA"}, a equals obj.ReportName and one
                // report prints. With {"InvA","InvB"}, a is "InvB.rpt", so two reports print.
                if (ReportNameInvoice.Length > 1)
                {
                    a = ReportNameInvoice[1].ToString() + ".rpt";
                }
                
                if (a == obj.ReportName) //only 1 Report
                {
                    obj.ReportPath = Program.oGlobal.RptPath;
                    
                    // DMFactor is read from the company INI section DBInvoiceAgencyList and is
                    // "20" when the key is missing.
                    string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBInvoiceAgencyList", "MaxCounter1", "20");

                    List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                    MyItems.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    MyItems.Add(new Weldano.AmisysItem("strIds1", 0, InvIds, 0));
                    MyItems.Add(new Weldano.AmisysItem("strIds2", 0, InvTypeIds, 0));
                    MyItems.Add(new Weldano.AmisysItem("DMFactor", 0, MaxCounter1, 0));
                    MyItems.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    obj.ParameterList = MyItems;
                    obj.Show();
                }
                else  // two Report
                {
                    obj.ReportPath = Program.oGlobal.RptPath;

                    string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBInvoiceAgencyList", "MaxCounter1", "20");

                    List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                    MyItems.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    MyItems.Add(new Weldano.AmisysItem("strIds1", 0, InvIds, 0));
                    MyItems.Add(new Weldano.AmisysItem("strIds2", 0, InvTypeIds, 0));
                    MyItems.Add(new Weldano.AmisysItem("DMFactor", 0, MaxCounter1, 0));
                    MyItems.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    obj.ParameterList = MyItems;

                    obj.Show();

                    #region Second Report
                    // The second report uses a new viewer with the same ids, header flag, DMFactor
                    // and footer, so both windows stay open side by side.
                    obj = new rptViewer();
                    obj.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    obj.ReportPath = Program.oGlobal.RptPath;

                    MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBInvoiceAgencyList", "MaxCounter1", "20");

                    MyItems = new List<Weldano.AmisysItem>();
                    MyItems.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    MyItems.Add(new Weldano.AmisysItem("strIds1", 0, InvIds, 0));
                    MyItems.Add(new Weldano.AmisysItem("strIds2", 0, InvTypeIds, 0));
                    MyItems.Add(new Weldano.AmisysItem("DMFactor", 0, MaxCounter1, 0));
                    MyItems.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    obj.ParameterList = MyItems;

                    obj.Show();
                    #endregion
                }

            

            #endregion
        }
        /// <summary>
        /// Checking the box switches amPeriod to "MONTHWISE" before the reload. Unchecking does not
        /// change the period back, but it still reloads the grid.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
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
        /// Same staging flow as the supplier due list, but SuppId and CustId stay 0, so only the
        /// agent, the period and the selection reach the insert. The result is shown with
        /// AgentDueListNew.rpt.
        /// </summary>
        public void AgentDueList()
        {
            try
            {
            Int64 CustId = 0;
            Int64 SuppId = 0;
            string CustGrpIDs = "";
            string StrType = "";
            int RowCnt = 0;

            StrType = Get_Selected_Invoices(ref RowCnt);
            if (StrType == "")
            {
                MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                dataGridView1.Focus();
                return;
            }

            int n = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

             Int64 AgentId = 0;

                if (alstAgent.SelId > 0)
                {
                    AgentId = alstAgent.SelId;
                }
                
                // The agent is passed as alstAgent.SelId directly, the same value the earlier
                // check reads.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(SuppId, CustId, CustGrpIDs, "IS", amPeriod.FromDate, amPeriod.ToDate, StrType, alstAgent.SelId);

            rptViewerCustomer obj = new rptViewerCustomer();
            obj.ReportName = "AgentDueListNew.rpt";
            obj.ReportPath = Program.oGlobal.RptPath;
            obj.ParameterFieldCount = 3;
            obj.item[0] = Program.oGlobal.MacId.ToString();
            obj.Show();
            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }

        }
       
        /// <summary>
        /// Prints the invoice list in detail. First, any ticked and visible row whose column 5
        /// holds "reference" stops the whole print. Next, the selection goes through
        /// Get_Selected_Invoices into the staging data. Finally, a customer-wise, supplier-wise or
        /// plain report opens and all ticks are cleared.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
               
                int n = dataGridView1.Rows.Count;
                List<long> MyItems = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = this.dataGridView1.CurrentRow;
                intRow = dr.Index;
                string strAccId = "";
                int Rowcnt = 0;

                for (int i = 0; i < n; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Column 5 is addressed by position, not by name, so reordering the
                            // grid's columns changes what is checked. The null test keeps ToString
                            // from throwing on empty cells.
                            if (dataGridView1[5,i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }

                strAccId = Get_Selected_Invoices(ref Rowcnt);
                // A count of zero or less means nothing was selected, and the staging data is left
                // untouched.
                if (Rowcnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int temp = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                temp = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_DetailsAgency(strAccId);

                rptViewerCustomer obj = new rptViewerCustomer();

                // Only the party pickers decide the layout, with customer first. alstCustomer and
                // alstSupplier1 are not consulted, so they give the plain InvoiceListDetail.rpt.
                // The ReportName field is set to the same name.
                if (alstCustParty.SelId > 0)
                {
                    obj.ReportName = "InvoiceListDetailCustWise.rpt";
                    ReportName = "InvoiceListDetailCustWise.rpt";
                }
                else if (alstSupplierParty.SelId > 0)
                {
                    obj.ReportName = "InvoiceListDetailSuppWise.rpt";
                    ReportName = "InvoiceListDetailSuppWise.rpt";
                }
                else {
                    obj.ReportName = "InvoiceListDetail.rpt";
                    ReportName = "InvoiceListDetail.rpt";
                }
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                obj.item[0] = Program.oGlobal.MacId.ToString();
                obj.Show();
                // Ticks are cleared on every row after the viewer opens, and chkSelectAll is
                // unchecked without raising its Click handler.
                int countRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int counter = 0; counter < countRow; counter++)
                {
                    dataGridView1[0, counter].Value = 0;
                }
            }
            catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }
        /// <summary>
        /// Prints bills against payments for the ticked rows that are still visible, as the
        /// comma-joined list rpId. The report is BillAgainPayment1.rpt with a date-range header, an
        /// agent sub-header when an agent is picked, and account ids from the bank group.
        /// DirectPrint "F" is passed to the viewer.
        /// </summary>
        private void Print_BillWisepayment()
        {
            try
            {
                int rowCnt = this.dataGridView1.Rows.Count - 1;
                DateTime d1 = amPeriod.FromDate;
                DateTime d2 = amPeriod.ToDate;
                int CheckCount = 0;//for no of check box checked
                long[] BankPmtId = new long[rowCnt];
                string rpId = "";


                // This loop covers every row, including the last. Rows hidden by filtering are
                // skipped even when ticked.
                for (int counter = 0; counter < dataGridView1.Rows.Count; counter++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, counter].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[counter].Visible == true)
                        {
                            id = long.Parse(dataGridView1["IM_Id", counter].Value.ToString());
                            BankPmtId[CheckCount] = id;
                            rpId = rpId + id.ToString() + ",";
                            CheckCount = CheckCount + 1;
                        }
                    }
                }

                if (CheckCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // CheckCount is at least 1 here, so trimming the trailing comma always leaves at
                // least one id.
                rpId = rpId.Substring(0, rpId.Length - 1);
                string Show = "Y";
                    Show = "Y";
                string CashIds = "";
                // GetIds is given the bank group number as text and returns the account id string
                // passed to the report as BankAccIds.
                CashIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString());
                
                rptViewer obj = new rptViewer();

                string subHeader = "";
                if (alstAgent.SelId > 0)
                {
                    subHeader = "Agent : " + alstAgent.SelText;
                }
                
                obj.ReportName = "BillAgainPayment1.rpt";

                string Header = "";

                // The header is "From :  " and "   To :  " around the period bounds, formatted
                // with ToShortDateString, so the current culture sets the date format.
                Header = "From :  " + d1.ToShortDateString() + "   To :  " + d2.ToShortDateString();

                obj.ReportPath = Program.oGlobal.RptPath;
                obj.DirectPrint = "F";
                List<Weldano.AmisysItem> MyItems = new List<Weldano.AmisysItem>();
                MyItems.Add(new Weldano.AmisysItem("HeaderVisible", 0, Show, 0));
                MyItems.Add(new Weldano.AmisysItem("strIds1", 0, rpId, 0));
                MyItems.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                MyItems.Add(new Weldano.AmisysItem("subHeader", 0, subHeader, 0));
                MyItems.Add(new Weldano.AmisysItem("BankAccIds", 0, CashIds, 0));
                obj.ParameterList = MyItems;

                obj.Show();
                // After the viewer is shown, every tick is cleared and the select-all box is
                // unchecked, the same reset the detail list routine uses.
                int countRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int counter = 0; counter < countRow; counter++)
                {
                    dataGridView1[0, counter].Value = 0;
                }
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
