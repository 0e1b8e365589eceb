/*
 * Runs the agency invoice list screen. On activation it fills the filter combos, sets the period
 * to today, loads the grid and attaches a shared context menu. After that, each lookup selection,
 * date-mode change or Filter click reloads the grid through Fill_InviceGridView. The alst* lookups
 * open their popups at offsets from gbWork, and a party chosen in one lookup narrows its paired
 * child lookup. The print paths share one pattern: take the checked invoices from the grid, delete
 * old report rows, fill the report table through a data-layer insert, then open a named report in
 * rptViewerCustomer with the machine id as its first parameter. Every handler catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Item;
using ABM6_Item.Defination;
using ABM_6.Properties;
using Weldano;
using Microsoft.CSharp;




namespace ABM_6.Forms.Invoice
{
    public partial class frmmInvoiceAgencyOBDEZAList : System.Windows.Forms.Form
    {
        #region "Methods..."

        /// <summary>
        /// Runs on every activation, not only the first, so focus returning from another window
        /// also passes through here. Theme and user rights are applied each time before any other
        /// step.
        /// </summary>
        private void frmmInvoiceAgencyOBDEZAList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                // Reapplies the user's rights to this form's controls from Program.LstUserRights
                // on every activation.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Enter runs the filter and Esc triggers the cancel button anywhere on the form.
                AcceptButton = btnFilter;
                CancelButton = btnCancel;

                // Refreshing of Data After EDIT On Invoice.
                if (intRow >= 0 && GvId > 0)
                {
                    // When GvId holds an invoice id, the grid is reloaded and the method returns
                    // before the combos are rebuilt, so the user's current filter choices survive.
                    // intRow is reset to 0, which still passes the >= 0 test, so GvId alone
                    // decides whether this branch runs on the next activation.
                    Fill_InviceGridView();
                    intRow = 0;
                    GvId = 0;
                    return;
                }

                // Set to "F" while the combos are filled, so that setting cmbDate.Text below does
                // not make cmbDate_SelectedIndexChanged reload the grid before all filters are
                // ready.
                FilterFlag = "F";

                
                // Columns must exist before Fill_InviceGridView runs, and Get_Selected_Invoices
                // later reads the IM_Id column by name.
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

                // Reads OrderFlag from the company INI file and falls back to "EntNo" when the key
                // is missing. "EntNo" selects EntryDate (index 1), and any other stored value
                // selects InvoiceDate.
                string ordFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");

                if (ordFlag == "EntNo")
                {
                    cmbDate.Text = cmbDate.Items[1].ToString();
                }
                else
                {
                    cmbDate.Text = cmbDate.Items[0].ToString();
                }

                // These texts are compared as exact strings in btnInvoiceagencyList_Click and
                // Invoice_List, so a renamed item here must be renamed there as well.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("InvoiceNew");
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

                // Fills the user combo before the station and print-list combos are given their
                // first item.
                Fill_ComboUser();
                cmbStation.Text = cmbStation.Items[0].ToString();
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                CmbPaidType.Items.Clear();
                CmbPaidType.Items.Add("----All Bills----");
                CmbPaidType.Items.Add("Paid Bills");
                CmbPaidType.Items.Add("UnPaid Bills");
                CmbPaidType.Items.Add("Due Bills");
                CmbPaidType.Items.Add("G.R.Bills");
                // Index 0 is the all-bills choice, so no paid-status filter is picked when the
                // screen opens.
                CmbPaidType.Text = CmbPaidType.Items[0].ToString();

                // A date-wise period from today to today, so the first load shows only today's
                // invoices.
                amPeriod.Period = "DATEWISE";


                amPeriod.FromDate = DateTime.Now;
                amPeriod.ToDate = DateTime.Now;


                // Switches the flag back so later changes to cmbDate reload the grid. The grid is
                // then filled once with every filter at its default.
                FilterFlag = "T";
                Fill_InviceGridView();



                // The strip lives on Program.oGlobal and is shared, so it is cleared first and its
                // items do not pile up over repeated activations. Each item is wired to this
                // form's button handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();

                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, btnUpdateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&View", Resources.View, btnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, btnPrintNew_Click);

                // Right-clicking the grid opens the strip just built, so its actions apply to this
                // form.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                dataGridView1.RowHeadersVisible = true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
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
        /// Positions the customer-party popup 400 right of and 90 below gbWork. With flag "Y" and
        /// id 0 the popup is not tied to any parent party, and it draws from the customer group of
        /// Program.MyCmp2.
        /// </summary>
        private void alstCustParty_ShowList()
        {
            try
            {
                // Offsets are measured from gbWork's location, so moving that group box moves the
                // popup with it.
                alstCustParty.X_Axis = this.gbWork.Location.X + 400;
                alstCustParty.Y_Axis = this.gbWork.Location.Y + 90;
                alstCustParty.W_Width = 400;
                alstCustParty.H_Height = 350;
                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;
                alstCustParty.objCmp = Program.MyCmp2;
                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Customer popup that opens 130 pixels right of the party popup. When a party has been
        /// chosen it is limited to that party.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = this.gbWork.Location.X + 530;
                alstCustomer.Y_Axis = this.gbWork.Location.Y + 90;
                alstCustomer.W_Width = 400;
                alstCustomer.H_Height = 350;

                // Example: a party picked with SelId 57 gives flag "S" and MainPartyId 57. With no
                // party (SelId 0) the flag is cleared and the id reset, so an earlier narrowing
                // does not carry over.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Supplier counterpart of alstCustParty_ShowList. It sits 120 below gbWork, 30 lower than
        /// the customer popups, and reads the supplier group.
        /// </summary>
        private void alstSupplierParty_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = this.gbWork.Location.X + 400;
                alstSupplierParty.Y_Axis = this.gbWork.Location.Y + 120;
                alstSupplierParty.W_Width = 400;
                alstSupplierParty.H_Height = 350;
                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;
                alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Supplier popup that a chosen supplier party narrows by its SelId, using the same "S"
        /// flag as the customer side.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = this.gbWork.Location.X + 530;
                alstSupplier1.Y_Axis = this.gbWork.Location.Y + 120;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each lookup's selection handler reloads the grid at once, so a changed filter shows
        /// without pressing Filter.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also runs on Enter, because btnFilter is the form's AcceptButton.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Index 0 is an item "User" with id 0, selected by default. One item follows for each
        /// entry in Program.lstUser, showing its user name and carrying its id.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                // When lstUser is empty only the id-0 item is added, so selecting index 0 below
                // still has an item to show.
                if (Program.lstUser.Count > 0)
                {
                    for (int j = 0; j < Program.lstUser.Count; j++)
                    {

                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[j].User__UM_User.ToString(), Program.lstUser[j].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unlike the party lookups, which receive a group number, the agent popup has its items
        /// loaded here from the agent account group on each call.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = this.gbWork.Location.X + 220;
                alstAgent.Y_Axis = this.gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal keyword picker for the transport field and copies the chosen text back
        /// into txtTransport.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            //Fill List of keyvalue...
            try
            {
                AmisysItem oA;

                frmList oF = new frmList();
                oF.strKeyCode = "Transport";
                oF.Text = "Transport";
                oF.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z. A typed letter is passed in as the
                // picker's starting search text, while other keys open it with no text.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    oF.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lst = new List<Keyword>();
                // Keywords are read for key number 12, the same number set on oF.intKeyNo. Each
                // keyword becomes an item with KeyValue as its text and GrpNo as its id.
                lst = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    items.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, (long)lst[i].GrpNo__Z_GrpNo));
                }
                oF.Myitems = items;
                oF.X_Axis = this.gbWork.Location.X + 160;      /******Location of Form ListBox in x axis*****/
                oF.Y_Axis = this.gbWork.Location.Y + 515;      /******Location of Form ListBox in y axis****/
                oF.W_Width = 300;                  /******Width of Form ListBox ****/
                oF.H_Height = 350;                  /******Height of Form ListBox*****/
                // Tells the picker whether it was opened by Enter rather than by a typed letter.
                if (e.KeyCode == Keys.Return)
                    oF.EnterKeyPressed = true;
                else
                    oF.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, and SelItem is read before Dispose so
                // the selection is taken while the form still exists.
                oF.ShowDialog();
                oA = oF.SelItem;
                oF.Dispose();
                txtTransport.Text = oA.Text;

                // Moves focus on to the next control after the transport field is filled.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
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
        /// Builds the agency invoice list report from the checked rows and shows it for this
        /// machine.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                int m = dataGridView1.Rows.Count;

                List<Int64> lst = new List<Int64>();
                DataGridViewRow R = new DataGridViewRow();
                R = dataGridView1.CurrentRow;
                // Keeps the current row index in intRow. CurrentRow is read before any check, so a
                // grid with no current row throws here and the catch below shows the error.
                intRow = R.Index;
                int i = 0;

                // Column 0 holds the check box and column 1 the invoice id. This loop includes
                // hidden rows, unlike Get_Selected_Invoices, which skips them.
                for (i = 0; i < m; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        lst.Add(Int64.Parse(dataGridView1[1, i].Value.ToString()));
                    }
                }
                if (lst.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int retVal = 0;
                int macid = Program.oGlobal.MacId;
                // Clears this machine's earlier report rows so the new report holds only the
                // invoices picked now.
                retVal = Program.ObjInvoiceDL.Delete_rpt_invoice(macid);

                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                // Each selected invoice is read with Read_Invoice_Agency and written into the
                // report rows one at a time.
                for (i = 0; i < lst.Count; i++)
                {
                    oInvoice = Program.ObjInvoiceDL.Read_Invoice_Agency(lst[i]);
                    retVal = Program.ObjInvoiceDL.Print_InvoiceList(oInvoice, "", 'Y', "");
                }

                ReportName = "InvoiceListAgency.rpt";

                rptViewerCustomer sdf = new rptViewerCustomer();
                sdf.ReportName = "InvoiceListAgency.rpt";
                sdf.ReportPath = Program.oGlobal.RptPath;
                sdf.ParameterFieldCount = 1;
                // The machine id is the report's single parameter, which ties it to the rows
                // written above.
                sdf.item[0] = Program.oGlobal.MacId.ToString();
                sdf.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the print-list choice to its report path. Choices that no branch matches do
        /// nothing on this button.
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
                    // The covering letter needs a customer or a customer party; having either one
                    // is enough.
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
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtTransport.Focus();
                        return;
                    }
                    this.Invoice_List();
                }
                else if (cmbPrintList.Text == "Supp-DueListNew")
                {
                    btnSuppDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Cust-dueListNew")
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints bills with their payments for the checked invoices within the chosen period.
        /// </summary>
        public void Print_BillPaymentDetails()
        {
            try
            {
                string retVal = "";
                
                DataGridViewRow R = new DataGridViewRow();
                R = dataGridView1.CurrentRow;
                intRow = R.Index;

                string strSelInvIds = "";
                int intSelInvRecs = 0;
                // intSelInvRecs receives the count of selected rows but is not read afterwards.
                // Only the id string decides whether to go on.
                strSelInvIds = Get_Selected_Invoices(ref intSelInvRecs);
                
                if (strSelInvIds == "")
                {
                    MessageBox.Show("Select record to Print....");
                    return;
                }
                ////first delete old print report Data
                int I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Dates are passed as short date strings, so their format follows the current
                // culture.
                string frmDt = amPeriod.FromDate.ToShortDateString();
                string toDt = amPeriod.ToDate.ToShortDateString();

                // Write Insert Function.
                long cParty = 0, cust = 0;
                // Here the child customer wins over the party. Example: party 57 and customer 90
                // both chosen gives cust = 90. When neither is chosen, cust is 0.
                if (alstCustomer.SelId > 0) { cust = alstCustomer.SelId; }
                else { cust = alstCustParty.SelId; }

                long sParty = 0, supp = 0;
                if (alstSupplier1.SelId > 0) { supp = alstSupplier1.SelId; }
                else { supp = alstSupplierParty.SelId; }

                long agent = 0;
                // Agent id is 0 when no agent has been chosen.
                agent = alstAgent.SelId;

                List<AmisysItem>amisysBankItemList = new List<AmisysItem>();
                amisysBankItemList = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());
                // Takes the Value of the first account in the bank group. An empty group makes the
                // index throw, and the catch shows the error.
                string strBankName = amisysBankItemList[0].Value.ToString();
                I = Program.ObjInvoiceDL.InsertData_IntoRPTInvoiceForBillWisePaymentDetails(strSelInvIds, strBankName, 'Y', frmDt, toDt, supp, cust, agent);

                retVal = "BillAgainPayment.rpt";

                rptViewerCustomer sdf = new rptViewerCustomer();
                sdf.ReportName = retVal.ToString();
                sdf.ReportPath = Program.oGlobal.RptPath;
                sdf.ParameterFieldCount = 3;
                sdf.item[0] = Program.oGlobal.MacId.ToString();
                sdf.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Returns the IM_Id values of checked, visible rows joined by commas and sets intSelRecs
        /// to their count. Example: checked visible rows with ids 15 and 22 give "15,22" and a
        /// count of 2. With none checked it returns "", which callers test for.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int m = dataGridView1.Rows.Count;
                string strInvoices = "";
                intSelRecs = 0;
                for (int i = 0; i < m; i++)
                {
                    // Rows hidden by a grid filter are skipped even if their box is still checked.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            Int64 sInvoiceId = 0;
                            // The id is read by the column name IM_Id, so it does not depend on
                            // column order.
                            sInvoiceId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvoices = strInvoices + sInvoiceId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }

                }
                if (intSelRecs > 0)
                {
                    // Removes the trailing comma that the loop leaves after the last id.
                    strInvoices = strInvoices.Substring(0, strInvoices.Length - 1);
                }
                else
                {
                    strInvoices = "";
                }
                return strInvoices;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an exception the message is shown and null is returned instead of a list.
                return null;
            }
        }

        private void cmbDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads only after Activated has set FilterFlag to "T", so filling the combo
                // during setup does not trigger a load.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Customer due-list report for the checked invoices, limited by the chosen parties, agent
        /// and period.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string retVal = "";
                long custPartyID = 0;
                long suppPartyID = 0;
                string strSelInvIds = "";
                int intSelRecs = 0;
                strSelInvIds = Get_Selected_Invoices(ref intSelRecs);
                if (strSelInvIds == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }

                //'first delete old print report Data
                int I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                // Here the party wins over the child, which is the reverse of
                // Print_BillPaymentDetails. Example: supplier party 12 and supplier 34 both chosen
                // gives 12.
                if (alstSupplierParty.SelId > 0)
                {
                    suppPartyID = alstSupplierParty.SelId;
                }
                else if (alstSupplier1.SelId > 0)
                {
                    suppPartyID = alstSupplier1.SelId;
                }

                if (alstCustParty.SelId > 0)
                {
                    custPartyID = alstCustParty.SelId;
                }
                else if (alstCustomer.SelId > 0)
                {
                    custPartyID = alstCustomer.SelId;
                }
                // Mode "IC" with the customer id as the first argument. retVal is still the empty
                // string when passed.
                I = Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(custPartyID, suppPartyID, retVal, "IC", amPeriod.FromDate, amPeriod.ToDate, strSelInvIds, alstAgent.SelId);
                rptViewerCustomer sdf = new rptViewerCustomer();
                sdf.ReportName = "CustomerDueListNew.rpt";
                sdf.ReportPath = Program.oGlobal.RptPath;
                sdf.ParameterFieldCount = 3;
                sdf.item[0] = Program.oGlobal.MacId.ToString();
                sdf.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Shared report path for InvoiceList, Coverting Letter, Agentwise List and Transport. It
        /// fills the agency report rows and then picks the report file from cmbPrintList.
        /// </summary>
        public void Invoice_List()
        {
            try
            {
                string KeyFlag = "";
                string retVal = "";

                string strSelInvIds = "";
                int intSelInvRecs = 0;
                strSelInvIds = Get_Selected_Invoices(ref intSelInvRecs);
                
                if (strSelInvIds == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                ////first delete old print report Data
                int I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                DateTime frmDt = amPeriod.FromDate;
                DateTime toDt = amPeriod.ToDate;
                // 'Y' stays in force when neither radio button is checked. rbtnWithoutAdd is
                // tested last, so it decides the value if both were checked.
                char chkAdd = 'Y';

                if (rbtnWithAdd.Checked)
                {
                    chkAdd = 'Y';
                }

                if (rbtnWithoutAdd.Checked)
                {
                    chkAdd = 'N';
                }

                //' Write Select Case perameter for Customer,Cust Party,supp,Supp Pary , Agent

                if (alstCustomer.SelId > 0)
                {
                    // Each later test overwrites KeyFlag, so the order of precedence is SP, then
                    // SM, then CM, then CP. Example: customer party and supplier party both chosen
                    // ends as "SM". With no lookup chosen it stays "".
                    KeyFlag = "CP";
                }

                if (alstCustParty.SelId > 0)
                {
                    KeyFlag = "CM";
                }
                if (alstSupplierParty.SelId > 0)
                {
                    KeyFlag = "SM";
                }
                if (alstSupplier1.SelId > 0)
                {
                    KeyFlag = "SP";
                }

                I = Program.ObjInvoiceDL.Insert_Data_In_RptInvoiceAgency(strSelInvIds, frmDt, toDt, chkAdd, "", KeyFlag);

                if (cmbPrintList.Text == "InvoiceList")
                {
                    retVal = "InvoiceAgencyList.Rpt";

                    // The default agency report is replaced only when at least one customer or
                    // supplier lookup has a selection.
                    if (alstCustParty.SelId != 0 || alstSupplierParty.SelId != 0 || alstCustomer.SelId != 0 || alstSupplier1.SelId != 0)
                    {
                        // && binds tighter than ||, so the customer report is chosen whenever a
                        // customer party is set, or when only a customer is set with no supplier
                        // lookup chosen.
                        if (alstCustParty.SelId != 0 || alstCustomer.SelId != 0 && alstSupplierParty.SelId == 0 && alstSupplier1.SelId == 0)
                        {
                            retVal = "InvoiceAgencyListCust.Rpt";

                        }
                        // This is tested after the customer check and overwrites it. Example:
                        // customer party 5 and supplier party 8 both chosen ends with the supplier
                        // report.
                        if (alstSupplierParty.SelId != 0 || alstSupplier1.SelId != 0 && alstCustParty.SelId == 0 && alstCustomer.SelId == 0)
                        {
                            retVal = "InvoiceAgencyListSupp.Rpt";
                        }
                    }
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    retVal = "Coverting Letter.rpt";
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    retVal = "LetterForLR.rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    retVal = "TransportStatementList.rpt";
                }

                // retVal is empty for a choice not matched above. The viewer then receives an
                // empty report name.
                rptViewerCustomer sdf = new rptViewerCustomer();
                sdf.ReportName = retVal.ToString();
                sdf.ReportPath = Program.oGlobal.RptPath;
                sdf.ParameterFieldCount = 3;
                sdf.item[0] = Program.oGlobal.MacId.ToString();
                sdf.Show();
                // Clears select-all and every row's check box after printing, so the next print
                // starts with nothing selected.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Supplier version of btnDueList_Click, with the same selection checks and id order of
        /// precedence.
        /// </summary>
        private void btnSuppDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string retVal = "";
                long custPartyID = 0;
                long suppPartyID = 0;
                string strSelInvIds = "";
                int intSelRecs = 0;
                strSelInvIds = Get_Selected_Invoices(ref intSelRecs);
                if (strSelInvIds == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                //'first delete old print report Data
                int I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (alstSupplierParty.SelId > 0)
                {
                    suppPartyID = alstSupplierParty.SelId;
                }
                else if (alstSupplier1.SelId > 0)
                {
                    suppPartyID = alstSupplier1.SelId;
                }

                if (alstCustParty.SelId > 0)
                {
                    custPartyID = alstCustParty.SelId;
                }
                else if (alstCustomer.SelId > 0)
                {
                    custPartyID = alstCustomer.SelId;
                }


                // Same insert as the customer due list, but with the supplier id as the first
                // argument and mode "IS".
                I = Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(suppPartyID, custPartyID, retVal, "IS", amPeriod.FromDate, amPeriod.ToDate, strSelInvIds, alstAgent.SelId);

                rptViewerCustomer sdf = new rptViewerCustomer();
                sdf.ReportName = "SuppDueListNew.rpt";
                sdf.ReportPath = Program.oGlobal.RptPath;
                sdf.ParameterFieldCount = 3;
                sdf.item[0] = Program.oGlobal.MacId.ToString();
                sdf.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;//Source add for Related To which form this error is showing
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
    }
}
