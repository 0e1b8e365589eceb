/*
 * Drives the filter and print side of the agency invoice list form: each handler reads the form's
 * pickers, combo boxes and grid and either refills the invoice grid or fills a report table and
 * opens a Crystal Reports viewer. The Activated handler builds the combo lists and context menu,
 * then loads the grid. Picker selections and the Filter button all go through Fill_InviceGridView.
 * Each print path first gathers the checked visible invoice ids from the grid through
 * Get_Selected_Invoices, then clears the report table with Delete_rpt_invoice, inserts fresh rows
 * through Program.ObjInvoiceDL, and opens a viewer passing Program.oGlobal.MacId as its first
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ABM_6.Reports.Master;
using ABM6_Reference.Defination;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyMList1 : Form
    {
        #region ' Events '
        /// <summary>
        /// Runs each time the form gains focus, not only on first load. It has two paths. When
        /// intRow and GvId show a return from another screen, it only refreshes the grid and keeps
        /// the user's filter choices. Otherwise it rebuilds every combo list, resets the period to
        /// today and reloads the grid. All errors are shown to the user and written to the
        /// exception log, not rethrown.
        /// </summary>
        private void frmInvoiceAgencyMList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme and user rights are applied before the early return, so they are reapplied
                // on every activation.
                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                AcceptButton = btnFilter;
                CancelButton = btnCancel;

                // Resetting GvId to 0 makes this test fail on the next activation, so only one
                // refresh-only activation happens per return from another screen. The following
                // activation rebuilds the filters in full.
                if (intRow >= 0 && GvId > 0)
                {
                    Fill_InviceGridView();
                    intRow = 0;
                    GvId = 0;
                    return;
                }

                // FilterFlag stays "F" while the combos are filled. Setting cmbDate.Text below
                // raises cmbDate_SelectedIndexChanged, which refills the grid only when the flag
                // is "T". This avoids reloading the grid before the other filters have values.
                FilterFlag = "F";
                AddColumns();
                cmbStation.Items.Clear();
                cmbStation.Items.Add("--All--");
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");

                cmbComm.Items.Clear();
                cmbComm.Items.Add("----All---");
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();

                cmbDate.Items.Clear();
                cmbDate.Items.Add("InvoiceDate");
                cmbDate.Items.Add("EntryDate");
                // The INI default is "EntNo", so a missing key selects EntryDate. Only a stored
                // value other than "EntNo" selects InvoiceDate.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo") == "EntNo")
                {
                    cmbDate.Text = cmbDate.Items[1].ToString();
                }
                else
                {
                    cmbDate.Text = cmbDate.Items[0].ToString();
                }

                // The texts added here must match, character for character, the strings that
                // btnInvoiceagencyList_Click and Invoice_List compare against to choose a print
                // path and report file. Any text with no matching branch prints nothing.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceList-Signature");
                cmbPrintList.Items.Add("InvoiceListDetail");
                cmbPrintList.Items.Add("Coverting Letter");
                cmbPrintList.Items.Add("Agentwise List");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Supp-DueListNew");
                cmbPrintList.Items.Add("Cust-dueListNew");
                cmbPrintList.Items.Add("Agent-dueListNew");
                cmbPrintList.Items.Add("Bills & Payments");

                Fill_ComboUser();

                cmbStation.Text = cmbStation.Items[0].ToString();
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                CmbPaidType.Items.Clear();
                CmbPaidType.Items.Add("----All Bills----");
                CmbPaidType.Items.Add("Paid Bills");
                CmbPaidType.Items.Add("UnPaid Bills");
                CmbPaidType.Items.Add("Due Bills");
                CmbPaidType.Items.Add("G.R.Bills");
                CmbPaidType.Text = CmbPaidType.Items[0].ToString();

                // The period control is set to date-wise mode with both ends on today. A fresh
                // activation therefore lists only today's invoices until the user changes the
                // range.
                amPeriod.Period = "DATEWISE";

                string strMonth1 = System.DateTime.Now.Month.ToString();
                string strYear1 = System.DateTime.Now.Year.ToString();
                string strFromDate = "01/" + strMonth1 + "/" + Program.Year1;
                amPeriod.FromDate = System.DateTime.Now;
                amPeriod.ToDate = System.DateTime.Now;

                // The flag turns "T" only after all combos hold values. From here on, a change of
                // date type refills the grid straight away.
                FilterFlag = "T";
                Fill_InviceGridView();

                // CMenuStrip is a single shared menu on Program.oGlobal, so it is cleared before
                // the items are added. Without the clear, each full activation would append
                // another set of the same six commands.
                Program.oGlobal.CMenuStrip.Items.Clear();

                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, btnUpdateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, btnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                dataGridView1.RowHeadersVisible = true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpFromDate_ValueChanged(object sender, EventArgs e)
        {
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sets up the main-customer picker before it opens: it places the popup relative to gbWork
        /// and limits it to the customer account group. MainPartyFlag "Y" with MainPartyId 0 marks
        /// it as the unfiltered top-level list.
        /// </summary>
        void alstCustParty_ShowList()
        {
            try
            {
                alstCustParty.X_Axis = gbWork.Location.X + 400;
                alstCustParty.Y_Axis = gbWork.Location.Y + 90;
                alstCustParty.W_Width = 400;
                alstCustParty.H_Height = 350;
                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;
                alstCustParty.objCmp = Program.MyCmp2;
                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the customer sub-list picker, placed to the right of the main-customer picker.
        /// When a main customer is chosen (SelId &gt; 0), flag "S" and that id narrow the list to
        /// it. Otherwise flag "" and id 0 leave it unnarrowed.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 530;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.W_Width = 400;
                alstCustomer.H_Height = 350;
                if (alstCustParty.SelId > 0)
                {
                    alstCustomer.MainPartyFlag = "S";
                    alstCustomer.MainPartyId = alstCustParty.SelId;
                }
                else
                {
                    alstCustomer.MainPartyFlag = "";
                    alstCustomer.MainPartyId = 0;
                }
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the main-supplier picker the same way as the main-customer one, one row lower,
        /// but limited to the supplier account group.
        /// </summary>
        void alstSupplierParty_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = gbWork.Location.X + 400;
                alstSupplierParty.Y_Axis = gbWork.Location.Y + 120;
                alstSupplierParty.W_Width = 400;
                alstSupplierParty.H_Height = 350;
                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;
                alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the supplier sub-list picker. It is narrowed by the selected main supplier's id
        /// with flag "S", or left unnarrowed with flag "" and id 0 when none is chosen.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = gbWork.Location.X + 530;
                alstSupplier1.Y_Axis = gbWork.Location.Y + 120;
                alstSupplier1.W_Width = 400;
                alstSupplier1.H_Height = 350;
                if (alstSupplierParty.SelId > 0)
                {
                    alstSupplier1.MainPartyFlag = "S";
                    alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                }
                else
                {
                    alstSupplier1.MainPartyFlag = "";
                    alstSupplier1.MainPartyId = 0;
                }
                alstSupplier1.objCmp = Program.MyCmp2;
                alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each of the five picker selection handlers below refills the grid at once, so the list
        /// always reflects the current party and agent choices without pressing Filter.
        /// </summary>
        void alstCustomer_SelIndexChanged()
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
        private void alstSupplier1_SelIndexChanged()
        {try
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
        void alstSupplierParty_SelIndexChanged()
        {try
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
        void alstCustParty_SelIndexChanged()
        {try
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
        void alstAgent_SelIndexChanged()
        {try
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

        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {try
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
        /// Fills the user combo with a "User" entry of value 0 as the first item, followed by one
        /// entry per user in Program.lstUser with that user's id as its value. Item 0 always exists
        /// because it is added before the loop, so the text can be set even when the list is empty.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }

                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The agent list is reloaded from the agent account group each time the picker opens, so
        /// accounts added elsewhere appear without reopening the form.
        /// </summary>
        void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 220;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key press in the transport box opens a modal picker of keyword group 12 entries in
        /// place of typing. For a letter key, A to Z with key values 65 to 90, the key name is
        /// passed as the starting search text, so pressing "R" opens the list searching for "R".
        /// Other keys open the list with no starting text.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strText = txtTransport.Text.ToString();

                Weldano.AmisysItem SelectedItems;

                MDI.frmList obj = new MDI.frmList();
                obj.strKeyCode = "Transport";
                obj.Text = "Transport";
                obj.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obj.InputText = ((Keys)e.KeyCode).ToString();
                }
                List<ABM6_Item.Keyword> Items = new List<ABM6_Item.Keyword>();

                Items = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> ListItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Items.Count; i++)
                {
                    ListItem.Add(new Weldano.AmisysItem(Items[i].KeyValue__Z_KeyValue.ToString(), Items[i].GrpNo__Z_GrpNo));
                }
                obj.Myitems = ListItem;
                obj.X_Axis = gbWork.Location.X + 160;
                obj.Y_Axis = gbWork.Location.Y + 515;
                obj.W_Width = 300;
                obj.H_Height = 350;
                // The picker is told whether Enter opened it, so it can react to that key.
                if (e.KeyCode == Keys.Return)
                    obj.EnterKeyPressed = true;
                else
                    obj.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes. SelItem is read before Dispose
                // because the picker object cannot be used after disposal.
                obj.ShowDialog();
                SelectedItems = obj.SelItem;
                obj.Dispose();
                txtTransport.Text = SelectedItems.Text;

                // The simulated Tab moves focus to the next control after a transport is chosen.
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void amPeriod_PeriodChanged()
        {

        }

        /// <summary>
        /// Prints the agency invoice list for every checked row, shown or hidden. Column 0 is read
        /// as the check box and column 1 as the invoice id. This differs from
        /// Get_Selected_Invoices, which skips hidden rows and reads the "IM_Id" column. The current
        /// row index is stored in intRow for use when the form is next activated.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                int rn = dataGridView1.Rows.Count;
                List<long> IMId = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                for (int j = 0; j < rn; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        IMId.Add(long.Parse(dataGridView1[1, j].Value.ToString()));
                    }
                }
                if (IMId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int num;
                num = Program.oGlobal.MacId;
                // Clears the report rows for this machine's id before new rows are written. This
                // keeps the report from showing rows left over from an earlier print on the same
                // machine.
                Program.ObjInvoiceDL.Delete_rpt_invoice(num);

                ABM6_Invoice.Defination.Invoice InvDtl = new ABM6_Invoice.Defination.Invoice();

                // Each invoice is read in full and written into the report table one at a time. A
                // list of ten checked invoices means ten read and write round trips.
                for (int j = 0; j < IMId.Count; j++)
                {
                    long Id = Convert.ToInt64(IMId[j].ToString());

                    InvDtl = Program.ObjInvoiceDL.Read_Invoice_Agency(Id);
                    Program.ObjInvoiceDL.Print_InvoiceList(InvDtl, "", 'Y', "");
                }

                ReportName = "InvoiceListAgency.rpt";

                Reports.Master.rptViewerCustomer _rptViewerCustomer = new Reports.Master.rptViewerCustomer();

                _rptViewerCustomer.ReportName = "InvoiceListAgency.rpt";
                _rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                _rptViewerCustomer.ParameterFieldCount = 1;
                int MacId;
                MacId = Program.oGlobal.MacId;
                // The report's single parameter is the machine id, which selects this machine's
                // rows in the shared report table.
                _rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                _rptViewerCustomer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Dispatches the print button on the chosen print type. Letter, agent-wise and transport
        /// prints first require a customer, an agent or a transport choice, and move focus to the
        /// empty field when it is missing. For the covering letter, either the main customer or the
        /// customer sub-list is enough.
        /// </summary>
        private void btnInvoiceagencyList_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "InvoiceList")
                {
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstCustParty.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstAgent.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtTransport.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Supp-DueList")
                {
                    btnSuppDueList_Click(sender, e);

                }
                else if (cmbPrintList.Text == "Cust-dueList")
                {
                    btnDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Bills & Payments")
                {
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

        /// <summary>
        /// Prints bills with their payments for the checked invoices over the selected period. For
        /// each side the sub-list choice wins over the main party: customer sub-list id 12 with
        /// main customer 4 sends 12. When neither is set, the main party's SelId is passed as it
        /// stands.
        /// </summary>
        public void Print_BillPaymentDetails()
        {
            try
            {
                int rn = dataGridView1.Rows.Count;
                string ReportName = "";
                List<long> IMId = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                string strInvoiceList = "";
                int intSelRecs = 0;
                strInvoiceList = Get_Selected_Invoices(ref intSelRecs);
                if (strInvoiceList == "")
                {
                    MessageBox.Show("Select record to Print....");
                    return;
                }

                // Delete_rpt_invoice is called with 0 here, unlike the MacId passed by
                // btnInvoiceList_Click.
                int _m = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strFDate = amPeriod.FromDate.ToShortDateString();
                string strTDate = amPeriod.ToDate.ToShortDateString();
                long intcustomerId = 0;
                if (alstCustomer.SelId > 0)
                {   
                    intcustomerId = alstCustomer.SelId;
                }
                else
                {
                    intcustomerId = alstCustParty.SelId;
                }
                long intsupplierId = 0;
                if (alstSupplier1.SelId > 0)
                {
                    intsupplierId = alstSupplier1.SelId;
                }
                else
                {
                    intsupplierId = alstSupplierParty.SelId;
                }
                long intagentId = 0;
                intagentId = alstAgent.SelId;

                List<Weldano.AmisysItem> lstitems2 = new List<Weldano.AmisysItem>();
                lstitems2 = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());

                // The first account of the bank group is always the one used. At least one bank
                // account must exist, because an empty list makes the [0] access throw and the
                // handler reports the error without printing.
                string strBankAccId = lstitems2[0].Value.ToString();

                _m = Program.ObjInvoiceDL.InsertData_IntoRPTInvoiceForBillWisePaymentDetails(strInvoiceList, strBankAccId, 'Y', strFDate, strTDate, intsupplierId, intcustomerId, intagentId);
                ReportName = "BillAgainPayment.rpt";

                Reports.Master.rptViewerCustomer _rptViewerCustomer = new Reports.Master.rptViewerCustomer();
                _rptViewerCustomer.ReportName = ReportName.ToString();
                _rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                // Three parameters are declared, but only the first, the machine id, is filled in
                // here. The same holds for the due-list and Invoice_List viewers.
                _rptViewerCustomer.ParameterFieldCount = 3;
                _rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                _rptViewerCustomer.Show();
                 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds a comma-separated list of the invoice ids from rows that are both visible and
        /// checked, and counts them in intSelRecs. For example, visible checked rows with IM_Id 15
        /// and 22 build "15,22," and the last comma is cut to give "15,22", with intSelRecs set to
        /// 2. The result is "" when nothing is checked and null when reading a cell throws. Rows
        /// hidden by a filter are never included, even if they are still checked.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int rn = dataGridView1.Rows.Count;
                string strInvoiceList = "";
                intSelRecs = 0;
                for (int j = 0; j < rn; j++)
                {
                    if (dataGridView1.Rows[j].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value))
                        {
                            long intID = 0;
                            intID = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strInvoiceList = strInvoiceList + intID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Removing the last character is valid only because at least one id, and so at
                    // least one comma, was appended when intSelRecs is above 0.
                    strInvoiceList = strInvoiceList.Substring(0, strInvoiceList.Length - 1);
                }
                else
                {
                    strInvoiceList = "";
                }
                return strInvoiceList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// The FilterFlag check stops a grid reload while Activated is still filling the combos.
        /// Once setup is complete, changing the date type reloads the grid.
        /// </summary>
        private void cmbDate_SelectedIndexChanged(object sender, EventArgs e)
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
        /// Prints the customer due list for the checked invoices. Here the main party wins over the
        /// sub-list on both sides, the reverse of Print_BillPaymentDetails. The customer id goes in
        /// the first id argument and the supplier id in the second, with mode "IC", together with
        /// the period and the selected agent id.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strOpt = "";

                long intCusPartId = 0;
                long intSupPartId = 0;

                string strInvoiceList = "";
                int intSelRecs = 0;
                strInvoiceList = Get_Selected_Invoices(ref intSelRecs);
                if (strInvoiceList == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }


                int _m = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (alstSupplierParty.SelId > 0)
                {
                    intSupPartId = alstSupplierParty.SelId;
                }
                else if (alstSupplier1.SelId > 0)
                {
                    intSupPartId = alstSupplier1.SelId;
                }
                if (alstCustParty.SelId > 0)
                {
                    intCusPartId = alstCustParty.SelId;
                }
                else if (alstCustomer.SelId > 0)
                {
                    intCusPartId = alstCustomer.SelId;
                }
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(intCusPartId, intSupPartId, strOpt, "IC", amPeriod.FromDate, amPeriod.ToDate, strInvoiceList, alstAgent.SelId);

                Reports.Master.rptViewerCustomer _rptViewerCustomer = new Reports.Master.rptViewerCustomer();

                _rptViewerCustomer.ReportName = "CustomerDueListNew.rpt";
                _rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                _rptViewerCustomer.ParameterFieldCount = 3;
               
                _rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                _rptViewerCustomer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region ' Function '

        /// <summary>
        /// Shared print routine for the invoice list, covering letter, agent-wise list and
        /// transport prints. It fills the agency report table from the checked invoices and a party
        /// option code, then chooses the report file from cmbPrintList. At the end it unchecks
        /// every row so the next print starts with no rows selected.
        /// </summary>
        public void Invoice_List()
        {

            try
            {
                int rn = dataGridView1.Rows.Count;
                string strOpt = "";
                String ReportName = "";
                List<long> listId = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();

                string strInvoiceList = "";
                int intSelRecs = 0;
                strInvoiceList = Get_Selected_Invoices(ref intSelRecs);
                if (strInvoiceList == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                int _m = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                System.DateTime strDate1 = amPeriod.FromDate;
                System.DateTime strDate2 = amPeriod.ToDate;
                // The option starts as 'Y'. It becomes 'N' only when rbtnWithoutAdd is checked,
                // and stays 'Y' when neither radio button is checked.
                char strOption = 'Y';
                if (rbtnWithAdd.Checked == true)
                {
                    strOption = 'Y';
                }
                if (rbtnWithoutAdd.Checked == true)
                {
                    strOption = 'N';
                }


                // Each later test overwrites the code set by an earlier one, so the order gives
                // priority: supplier sub-list "SP", then main supplier "SM", then main customer
                // "CM", then customer sub-list "CP". For example, with a customer sub-list choice
                // and a main supplier both set, the code is "SM". With nothing chosen, the code
                // stays "".
                if (alstCustomer.SelId > 0)
                {
                    strOpt = "CP";
                }
                if (alstCustParty.SelId > 0)
                {
                    strOpt = "CM";
                }
                if (alstSupplierParty.SelId > 0)
                {
                    strOpt = "SM";
                }
                if (alstSupplier1.SelId > 0)
                {
                    strOpt = "SP";
                }   

                _m = Program.ObjInvoiceDL.Insert_Data_In_RptInvoiceAgency(strInvoiceList, strDate1, strDate2, strOption, "", strOpt);

                if (cmbPrintList.Text == "InvoiceList")
                {
                    ReportName = "InvoiceAgencyList.Rpt";
                    // The InvoiceList type starts from the general agency list and changes only
                    // when some party is chosen. Because && binds tighter than ||, the customer
                    // test passes when a main customer is set, or when a customer sub-list choice
                    // is set with no supplier. The supplier test runs second and is built the same
                    // way, so when it passes its report name replaces the customer one. For
                    // example, main customer 5 with main supplier 7 ends with the Supp report.
                    if (alstCustParty.SelId != 0 || alstSupplierParty.SelId != 0 || alstCustomer.SelId != 0 || alstSupplier1.SelId != 0)
                    {
                        if (alstCustParty.SelId != 0 || alstCustomer.SelId != 0 && alstSupplierParty.SelId == 0 && alstSupplier1.SelId == 0)
                        {
                            ReportName = "InvoiceAgencyListCust.Rpt";
                        }
                        if (alstSupplierParty.SelId != 0 || alstSupplier1.SelId != 0 && alstCustParty.SelId == 0 && alstCustomer.SelId == 0)
                        {
                            ReportName = "InvoiceAgencyListSupp.Rpt";
                        }
                    }
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    ReportName = "Coverting Letter.rpt";
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    ReportName = "LetterForLR.rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    ReportName = "TransportStatementList.rpt";
                }

              
                Reports.Master.rptViewerCustomer _rptViewerCustomer = new Reports.Master.rptViewerCustomer();

                _rptViewerCustomer.ReportName = ReportName.ToString();
                _rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                _rptViewerCustomer.ParameterFieldCount = 3;
               
                _rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                _rptViewerCustomer.Show();

                // Rows are cleared by setting cell 0 to 0, which the Convert.ToBoolean checks in
                // the selection methods read as unchecked.
                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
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
        /// Prints the supplier due list. The party choices are the same as in btnDueList_Click,
        /// main party before sub-list. The supplier id is passed in the first id argument and the
        /// customer id in the second, with mode "IS", so the same insert method fills supplier-side
        /// due rows.
        /// </summary>
        private void btnSuppDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strOpt = "";
                long intCusPartId = 0;
                long intSupPartId = 0;

                string strInvoiceList = "";
                int intSelRecs = 0;
                strInvoiceList = Get_Selected_Invoices(ref intSelRecs);
                if (strInvoiceList == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }


                int _m = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (alstSupplierParty.SelId > 0)
                {
                    intSupPartId = alstSupplierParty.SelId;
                }
                else if (alstSupplier1.SelId > 0)
                {
                    intSupPartId = alstSupplier1.SelId;
                }
                if (alstCustParty.SelId > 0)
                {
                    intCusPartId = alstCustParty.SelId;
                }
                else if (alstCustomer.SelId > 0)
                {
                    intCusPartId = alstCustomer.SelId;
                }
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(intSupPartId, intCusPartId, strOpt, "IS", amPeriod.FromDate, amPeriod.ToDate, strInvoiceList, alstAgent.SelId);

                Reports.Master.rptViewerCustomer _rptViewerCustomer = new Reports.Master.rptViewerCustomer();

            
                _rptViewerCustomer.ReportName = "SuppDueListNew.rpt";
                _rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                _rptViewerCustomer.ParameterFieldCount = 3;
               
                _rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                _rptViewerCustomer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

    }
}
