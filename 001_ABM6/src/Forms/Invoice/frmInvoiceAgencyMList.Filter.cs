/*
 * Handles the agency invoice list form's activation, filtering and printing. On a full activation
 * it fills the filter and print combos, sets the period to today and loads dataGridView1 through
 * Fill_InviceGridView. Later changes to the picker lists, the date combo or the filter button
 * reload the grid the same way. Most print paths turn the checked grid rows into a comma-separated
 * id string, clear the report rows with Delete_rpt_invoice, and have the invoice data layer insert
 * fresh rows. They then open rptViewerCustomer with the machine id as its first parameter.
 * FilterFlag, intRow and GvId are form-level fields shared by activation, reloads and printing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using ABM6_Reference;
using ABM6_Invoice;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyMList : Form 
    {
        #region Events

        /// <summary>
        /// Runs every time the form becomes active, not only on first load. When intRow and GvId
        /// both hold values, it only refreshes the grid and resets them. Otherwise it rebuilds
        /// every filter control, loads the grid and attaches the context menu.
        /// </summary>
        private void frmInvoiceAgencyMList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name.ToString() + " ~  " +System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);                
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Enter in the form presses the filter button and Esc presses the cancel button.
                this.AcceptButton = btnFilter;
                this.CancelButton = btnCancel;

                // This is the refresh-only path. It needs GvId above zero and intRow zero or more.
                // For example, intRow 3 with GvId 88 reloads the grid, and both are then zeroed so
                // the next activation does the full setup again. With GvId 0 the full setup always
                // runs.
                if ((intRow >= 0) & (GvId > 0))
                {
                    this.Fill_InviceGridView();
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                // FilterFlag stays "F" while the combos are filled, because
                // cmbDate_SelectedIndexChanged reloads the grid only when the flag is "T". Setting
                // cmbDate.Text below would otherwise query the grid before the period and other
                // filters are set.
                FilterFlag = "F";
                this.AddColumns();

                // Index 0 ("--All--") is selected further down, after the print list is filled.
                cmbStation.Items.Clear();
                cmbStation.Items.Add("--All--");
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");

                // The commission filter starts on its first item, "----All---".
                cmbComm.Items.Clear();
                cmbComm.Items.Add("----All---");
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();


                this.cmbDate.Items.Clear();
                this.cmbDate.Items.Add("InvoiceDate");
                this.cmbDate.Items.Add("EntryDate");
                // Reads the OrderFlag key of the InvoiceAgencyList section in the company INI
                // file. A stored "EntNo" starts the date combo on EntryDate, and any other value
                // starts it on InvoiceDate.
                if ("EntNo" == ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo"))
                {
                    cmbDate.Text = cmbDate.Items[1].ToString();
                }
                else
                {
                    cmbDate.Text = cmbDate.Items[0].ToString();
                }


                // These texts are compared as exact strings in btnInvoiceagencyList_Click and
                // Invoice_List, so renaming an item here means changing those comparisons too.
                this.cmbPrintList.Items.Clear();

                this.cmbPrintList.Items.Add("Invoice");
                this.cmbPrintList.Items.Add("InvoiceList");
                this.cmbPrintList.Items.Add("InvoiceList-Signature");
                this.cmbPrintList.Items.Add("InvoiceListDetail");
                this.cmbPrintList.Items.Add("Coverting Letter");
                this.cmbPrintList.Items.Add("Agentwise List");
                this.cmbPrintList.Items.Add("Transport");
                this.cmbPrintList.Items.Add("Supp-DueListNew");
                this.cmbPrintList.Items.Add("Cust-DueListNew");
                this.cmbPrintList.Items.Add("Agent-DueListNew");
                this.cmbPrintList.Items.Add("Supp-DueListTotal");
                this.cmbPrintList.Items.Add("Cust-DueListTotal");
                this.cmbPrintList.Items.Add("Cust-DueListNew1");
                this.cmbPrintList.Items.Add("Bills & Payments");
                // Fills the user combo, which starts on its placeholder "User" entry with value 0.
                Fill_ComboUser();



                cmbStation.Text = cmbStation.Items[0].ToString();
                this.cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                this.CmbPaidType.Items.Clear();

                // The paid-type filter starts on "----All Bills----".
                this.CmbPaidType.Items.Add("----All Bills----");
                this.CmbPaidType.Items.Add("Paid Bills");
                this.CmbPaidType.Items.Add("UnPaid Bills");
                this.CmbPaidType.Items.Add("Due Bills");
                this.CmbPaidType.Items.Add("G.R.Bills");

                CmbPaidType.Text = CmbPaidType.Items[0].ToString();

                // The period control is switched to date-wise mode, and both ends are set to the
                // current date and time, so the first load shows today's invoices.
                this.amPeriod.Period = "DATEWISE";
                string ss = System.DateTime.Now.Month.ToString();
                string ss2 = System.DateTime.Now.Year.ToString();
                string ss1 = "01/" + ss + "/" + Program.Year1;

                this.amPeriod.FromDate = System.DateTime.Now;
                this.amPeriod.ToDate =  System.DateTime.Now;
                // Only now are date-combo changes allowed to reload the grid. The single explicit
                // load below uses all the values set above.
                FilterFlag = "T";

                this.Fill_InviceGridView();
               
                // The context menu strip is a global object, so it is cleared before this form's
                // six items are added. Each item is wired to a handler of this form and then
                // attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, new EventHandler(btnSMSSeviceNew_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, new EventHandler(btnUpdateComm_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, new EventHandler(btnView_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                amPeriod.Focus();
                dataGridView1.RowHeadersVisible = true;

                Program.oGlobal.objLog.WriteLog(this.Name.ToString() + " ~  " +System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error message carries the form and method names and is shown and written to
                // the exception log. Controls filled before the failing step keep their values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Positions the customer main-party picker relative to gbWork before it opens. It is put
        /// in main-party mode "Y" with no parent id and limited to the customer account group.
        /// </summary>
        private void alstCustParty_ShowList()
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The customer sub-list sits 130 pixels to the right of the main-party picker. Its
        /// contents depend on whether a main party is already chosen.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 530;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.W_Width = 400;
                alstCustomer.H_Height = 350;

                // A chosen main party (SelId above zero) switches the list to flag "S" with that
                // party's id. For example, party 57 gives MainPartyId 57. Otherwise the flag is
                // empty and the id is 0.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same setup as the customer main-party picker, but one row lower (Y + 120) and limited to
        /// the supplier account group.
        /// </summary>
        private void alstSupplierParty_ShowList()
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = gbWork.Location.X + 530;
                alstSupplier1.Y_Axis = gbWork.Location.Y + 120;
                alstSupplier1.W_Width = 400;
                alstSupplier1.H_Height = 350;

                // Supplier counterpart of the customer rule. A selected supplier main party
                // narrows this list through flag "S" and its id.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each picker's selection change reloads the grid at once, so the list follows the current
        /// picks without pressing Filter.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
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
        private void alstSupplier1_SelIndexChanged()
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
        private void alstSupplierParty_SelIndexChanged()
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
        private void alstCustParty_SelIndexChanged()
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
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                this.Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Also runs on Enter, because the Activated handler makes this the form's AcceptButton.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Entry 0 is the placeholder "User" with value 0, so the users from Program.lstUser take
        /// indexes 1 onward, in list order. Each entry carries the user name as text and the user
        /// id as value.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Always selects the placeholder, so a refill resets any earlier user choice.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The agent list is fetched again from the agent account group each time it is about to
        /// show, placed above gbWork at a narrower width of 300.
        /// </summary>
        private void alstAgent_ShowList()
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the transport box opens a modal keyword list, and the choice is
        /// written back into the box. The number 12 is passed both as intKeyNo and to FillList, so
        /// the two must stay equal for the list to match its key.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strpass = txtTransport.Text.ToString();

                AmisysItem SelectedItem;
                ABM_6.MDI.frmList _frmList = new ABM_6.MDI.frmList();

                _frmList.strKeyCode = "Transport";
                _frmList.Text = "Transport";
                _frmList.intKeyNo = 12;
                // Only A to Z are passed on as the list's starting text. For example, pressing K
                // sends "K", while digits and other keys open the list with no text.
                if ((e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z))
                {
                    _frmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstmyitem = new List<ABM6_Item.Keyword>();
                lstmyitem = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> _items = new List<AmisysItem>();
                for (int i = 0; i < lstmyitem.Count; i++)
                {
                    // Each keyword becomes a list item with its KeyValue as the text and its GrpNo
                    // as the value.
                    _items.Add(new AmisysItem(lstmyitem[i].KeyValue__Z_KeyValue, lstmyitem[i].GrpNo__Z_GrpNo));
                }

                _frmList.Myitems = _items;

                _frmList.X_Axis = gbWork.Location.X + 160;
                _frmList.Y_Axis = gbWork.Location.Y + 515;
                _frmList.W_Width = 300;
                _frmList.H_Height = 350;
                // Tells the list whether it was opened by Enter rather than by a typed letter.
                if (e.KeyCode == Keys.Return)
                    _frmList.EnterKeyPressed = true;
                else
                    _frmList.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes. SelItem is read before Dispose, because
                // the form cannot be used after disposal.
                _frmList.ShowDialog();
                SelectedItem = _frmList.SelItem;
                _frmList.Dispose();

                txtTransport.Text = SelectedItem.Text;
                // Sends Tab to move focus to the next control once the transport is filled in.
                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Builds the InvoiceListAgency report from checked rows. Column 0 is the check box and
        /// column 1 the invoice id, and each invoice is read in full and passed to
        /// Print_InvoiceList. The viewer then shows the rows stored under this machine's id.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {

                int RowCount = dataGridView1.Rows.Count;
                List<long> InvIds = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // intRow keeps the current row index. Together with GvId it drives the
                // refresh-only path of the Activated handler.
                intRow = row.Index; 
                int i;
                for (i = 0; i < RowCount; i++)
                {
                    // Convert.ToBoolean turns an empty cell into false, so only ticked rows count.
                    // Unlike Get_Selected_Invoices, hidden rows are included here.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        InvIds.Add(long.Parse(dataGridView1[1, i].Value.ToString()));

                    }
                }
                // With nothing ticked it warns and returns before any report rows are deleted.
                if (InvIds.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int MacId = Program.oGlobal.MacId;
                // The report rows for this machine id are deleted first, so the print does not
                // carry rows from an earlier run.
                int r1 = Program.ObjInvoiceDL.Delete_rpt_invoice(MacId);

                ABM6_Invoice.Defination.Invoice inv = new ABM6_Invoice.Defination.Invoice();

                for (i = 0; i < InvIds.Count; i++)
                {



                    long InvId = Convert.ToInt64(InvIds[i].ToString());
                    // The invoice is read by id and its rows are appended to the report data under
                    // the 'Y' flag, with empty text arguments.
                    inv = Program.ObjInvoiceDL.Read_Invoice_Agency(InvId);


                    Program.ObjInvoiceDL.Print_InvoiceList(inv, "", 'Y', "");

                }
                ReportName = "InvoiceListAgency.rpt";

                ABM_6.Reports.Master.rptViewerCustomer sa = new ABM_6.Reports.Master.rptViewerCustomer();

                sa.ReportName = "InvoiceListAgency.rpt";
                sa.ReportPath = Program.oGlobal.RptPath;
                sa.ParameterFieldCount = 1;
                int macid1 = Program.oGlobal.MacId;
                // Only the first parameter is filled, with the machine id whose report rows were
                // just written.
                sa.item[0] = Program.oGlobal.MacId.ToString();

                sa.Show();
            }




            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Dispatches on the exact text of cmbPrintList. Four choices go through Invoice_List after
        /// their own check, two open the due-list handlers, and "Bills &amp; Payments" prints bill
        /// payments. A text that matches no branch makes the click do nothing.
        /// </summary>
        private void btnInvoiceagencyList_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "InvoiceList")
                {

                    this.Invoice_List();
                   
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    // A covering letter needs a customer, either the main party or the
                    // sub-customer. The cursor goes to the main-party picker if neither is chosen.
                    if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstCustParty.Focus();
                        return;

                    }
                    this.Invoice_List();

                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    // The agent-wise list needs an agent chosen in alstAgent.
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstAgent.Focus();
                        return;

                    }
                    this.Invoice_List();

                }

                else if (cmbPrintList.Text == "Transport")
                {
                    // The transport list needs a transport name, which is normally filled through
                    // the keyword list opened from txtTransport_KeyDown.
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtTransport.Focus();
                        return;
                    }
                    this.Invoice_List();

                }

                else if (cmbPrintList.Text == "Supp-DueList")
                {
                   // Reuses the button handlers directly, passing this click's sender and
                   // arguments.
                   btnSuppDueList_Click(sender,e);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints payments made against the selected bills. It gathers the checked visible invoice
        /// ids and clears the report rows. It then takes the customer, supplier and broker ids from
        /// the pickers and the first bank-group account, has the data layer insert the bill-wise
        /// rows, and opens BillAgainPayment.rpt.
        /// </summary>
        public void Print_BillPaymentDetails()
        {
            try
            {
                #region Declaration
                int RowCount = dataGridView1.Rows.Count;

                string rptName = "";
                List<long> InvIds = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // Saves the current row index for the Activated handler's refresh path.
                intRow = row.Index;

                string Selid = "";
                int intSelRecs = 0;
                // Returns "" when no visible row is ticked, and the count comes back through
                // intSelRecs.
                Selid = Get_Selected_Invoices (ref intSelRecs);
                if (Selid == "")
                {
                    MessageBox.Show("Select record to Print....");
                    return;
                }
                #endregion
                int RowAff = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // The dates go to the data layer as short date strings in the current culture's
                // format, not as DateTime values.
                string fDate = amPeriod.FromDate.ToShortDateString();
                string tDate = amPeriod.ToDate.ToShortDateString();
                long custid = 0;
                // The sub-customer takes priority over the main party here. For example,
                // sub-customer 0 and party 12 give custid 12, and both 0 give 0.
                if (alstCustomer.SelId > 0)
                {
                    custid = alstCustomer.SelId;
                }
                else
                {
                    custid = alstCustParty.SelId;
                }
                long agentid = 0;
                // agentid carries the supplier pick, again preferring the sub-list over the main
                // party.
                if (alstSupplier1.SelId > 0)
                {
                    agentid = alstSupplier1.SelId;
                }
                else
                {
                    agentid = alstSupplierParty.SelId;
                }
                long BrokerId = 0;
                BrokerId = alstAgent.SelId;
                #region billwise payment details
                #region Cash Account
                List<AmisysItem> accounts = new List<AmisysItem>();

                // The first account returned for the bank group supplies the account id as a
                // string.
                accounts = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());
                string accid = accounts[0].Value.ToString();
                RowAff = Program.ObjInvoiceDL.InsertData_IntoRPTInvoiceForBillWisePaymentDetails(Selid, accid, 'Y',fDate,tDate,agentid,custid , BrokerId);
                #endregion


                rptName = "BillAgainPayment.rpt";
                #endregion
                ABM_6.Reports.Master.rptViewerCustomer v = new global::ABM_6.Reports.Master.rptViewerCustomer();
                v.ReportName = rptName.ToString();
                v.ReportPath = Program.oGlobal.RptPath;
                v.ParameterFieldCount = 3;
                v.item[0] = Program.oGlobal.MacId.ToString();

                v.Show();


            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
         /// <summary>
         /// Returns the IM_Id values of the visible, ticked rows as a comma-separated string and
         /// sets intSelRecs to their count. For example, ticked ids 101 and 205 with ticked id 150
         /// hidden give "101,205" and 2. With none it returns "", and after an exception it returns
         /// null.
         /// </summary>
         public string  Get_Selected_Invoices( ref int intSelRecs)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string Selid = "";
                intSelRecs = 0;
                for (int i = 0; i < RowCount; i++)
                {
                    // Rows hidden by a filter are skipped even when still ticked, so they are not
                    // printed.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long inv_id = 0;
                            // The id is read by the column name IM_Id, so this does not depend on
                            // the column's position.
                            inv_id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Selid = Selid + inv_id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma, turning "101,205," into "101,205".
                    Selid = Selid.Substring(0, Selid.Length - 1);
                }
                else
                {
                    Selid = "";
                }
                return Selid;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void cmbDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The Activated handler sets the date combo while FilterFlag is "F", so only
                // changes made by the user afterwards reload the grid.
                if (FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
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
        /// Prints the customer due list for the checked invoices. It inserts agency due rows under
        /// the "IC" code with the period, the ids and the agent pick, then opens
        /// CustomerDueListNew.rpt.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string rptName = "";
                long custid = 0;
                long agentid = 0;
                string Selid = "";
                int intSelRecs = 0;
                Selid = Get_Selected_Invoices(ref intSelRecs);
                if (Selid == "")
                {
                    MessageBox.Show("select Record To Print" , "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                int r1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Here the main party takes priority over the sub-list, the reverse of
                // Print_BillPaymentDetails. For example, supplier party 5 with sub-supplier 9
                // gives agentid 5, and party 0 with sub-supplier 9 gives 9.
                if (alstSupplierParty.SelId > 0)
                {
                    agentid = alstSupplierParty.SelId;
                }
                else if (alstSupplier1.SelId > 0)
                {
                    agentid = alstSupplier1.SelId;
                }
                if (alstCustParty.SelId > 0)
                {
                    custid = alstCustParty.SelId;
                }
                else if (alstCustomer.SelId > 0)
                {
                    custid = alstCustomer.SelId;
                }
                // rptName is still the empty string when passed here, and the period goes in as
                // DateTime values.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(custid, agentid, rptName, "IC", amPeriod.FromDate, amPeriod.ToDate, Selid, alstAgent.SelId);

                ABM_6.Reports.Master.rptViewerCustomer v = new global::ABM_6.Reports.Master.rptViewerCustomer();
                v.ReportName = "CustomerDueListNew.rpt";
                v.ReportPath = Program.oGlobal.RptPath;
                v.ParameterFieldCount = 3;
                v.item[0] = Program.oGlobal.MacId.ToString();

                v.Show();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shared print path for InvoiceList, the covering letter, the agent-wise list and the
        /// transport list. It writes the report rows for the checked visible invoices, chooses the
        /// report file from the print combo, shows it and then clears every tick.
        /// </summary>
        public void Invoice_List()
        {
            try
            {
                #region Declaration
                int RowCount = dataGridView1.Rows.Count;
                string OptCustomer = "";


                string rptName = "";
                List<long> InvIds = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                string Selid = "";
                int intSelRecs = 0;
                Selid = Get_Selected_Invoices(ref intSelRecs);
                if (Selid == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                #endregion

                int RowAff = Program.ObjInvoiceDL.Delete_rpt_invoice(0);



                #region For Print
                DateTime fromdate = amPeriod.FromDate;
                DateTime todate = amPeriod.ToDate;
                // The address flag defaults to 'Y'. 'N' is used only when the without-address
                // option is checked, so with neither option checked it stays 'Y'.
                char flag = 'Y';
                if (rbtnWithAdd.Checked)
                {
                    flag = 'Y';
                }
                if (rbtnWithoutAdd.Checked)
                {
                    flag = 'N';
                }
                // Each later check overwrites the earlier one, so the priority is SP, then SM,
                // then CM, then CP. For example, a sub-customer plus a sub-supplier give "SP", and
                // no picks at all leave "".
                if (alstCustomer.SelId > 0)
                {
                    OptCustomer = "CP";
                }
                if (alstCustParty.SelId > 0)
                {
                    OptCustomer = "CM";
                }
                if (alstSupplierParty.SelId > 0)
                {
                    OptCustomer = "SM";
                }
                if (alstSupplier1.SelId > 0)
                {
                    OptCustomer = "SP";
                }

                // The ids, the period, the address flag and the party option go to the data layer,
                // which fills the report rows read by the viewer.
                RowAff = Program.ObjInvoiceDL.Insert_Data_In_RptInvoiceAgency(Selid, fromdate, todate, flag, "",OptCustomer);
                
                    if (cmbPrintList.Text == "InvoiceList")
                    {
                        // InvoiceAgencyList.Rpt is the default. The checks below may switch it to
                        // the customer or supplier version when any party picker has a selection.
                        rptName = "InvoiceAgencyList.Rpt";
                        if (alstCustParty.SelId != 0 || alstSupplierParty.SelId != 0 || alstCustomer.SelId != 0 || alstSupplier1.SelId != 0)
                        {
                            if (alstCustParty.SelId != 0 || alstCustomer.SelId != 0 && alstSupplierParty.SelId == 0 && alstSupplier1.SelId == 0)
                            {
                                rptName = "InvoiceAgencyListCust.Rpt";
                            }
                            if (alstSupplierParty.SelId != 0 || alstSupplier1.SelId != 0 && alstCustParty.SelId == 0 && alstCustomer.SelId == 0 )
                            {
                                rptName = "InvoiceAgencyListSupp.Rpt";
                            }
                        }
                    }

                    else if (cmbPrintList.Text == "Coverting Letter")
                    {
                        rptName = "Coverting Letter.rpt";

                    }
                    else if (cmbPrintList.Text == "Agentwise List")
                    {
                        rptName = "LetterForLR.rpt";
                        
                    }
                    else if (cmbPrintList.Text == "Transport") 
                    {
                        rptName = "TransportStatementList.rpt";
                    
                    }
                    // The report file chosen above is opened with the machine id as its first
                    // parameter.
                    ABM_6.Reports.Master.rptViewerCustomer v = new global::ABM_6.Reports.Master.rptViewerCustomer();
                    v.ReportName = rptName.ToString();
                    v.ReportPath = Program.oGlobal.RptPath;
                    v.ParameterFieldCount = 3;
                    v.item[0] = Program.oGlobal.MacId.ToString() ;

                    v.Show();
                    // After the viewer opens, select-all is unticked and every check cell is set
                    // to 0. Convert.ToBoolean(0) is false, so the next print starts with no rows
                    // selected.
                    chkSelectAll.Checked = false;
                    for (int r = 0; r < dataGridView1.Rows.Count; r++)
                        dataGridView1[0, r].Value =0 ;

                #endregion


            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion



    }
}
