/*
 * Drives an invoice list form: on activation it fills the filter combo boxes, sets the period to
 * today, fills the invoice grid and builds the grid's context menu. If the form is activated again
 * with a remembered row and a positive GvId, it only refills the grid. The ..._ShowList methods
 * place the party, customer, supplier and agent pick lists relative to gbWork, and every selection
 * change refills the grid. Printing runs through btnInvoiceagencyList_Click, which reads
 * cmbPrintList. Each print path clears the report staging data through Program.ObjInvoiceDL,
 * inserts rows for the checked invoices, then opens rptViewerCustomer with the machine id as its
 * first parameter. FilterFlag is "F" while the combos are being filled and "T" afterwards, which
 * keeps cmbDate from refilling the grid halfway through setup.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Weldano;
using ABM6_Item;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ObbeNix;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList1 : Form
    {
        /// <summary>
        /// Runs on every activation, not just the first, so each list is cleared before it is
        /// filled again. Without the Clear calls, every return to the form would add duplicate
        /// entries.
        /// </summary>
        private void frmInvoiceAgencyList1_Activated(object sender, EventArgs e)
        {
            try
            {
                // The log line holds the form name and the current method name, found by
                // reflection, so start and end entries can be paired in the form log.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);


                // Passes this form and Program.LstUserRights to the global UserStatus call on
                // every activation, before the grid is filled.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Pressing Enter on the form clicks btnFilter and pressing Escape clicks
                // btnCancel.
                this.AcceptButton = btnFilter;
                this.CancelButton = btnCancel;
                #region "Go to Lead no."

                // Return path: when intRow is 0 or more and GvId is positive, the grid is refilled
                // but the combos and period keep their current values. Both values are then set to
                // 0. With intRow 0 and GvId 0, the next activation fails the GvId > 0 test and
                // runs the full setup.
                if (this.intRow >= 0 && this.GvId > 0)
                {
                    this.Fill_InviceGridView();
                    this.intRow = 0;
                    this.GvId = 0;
                    return;
                }
                #endregion

                // FilterFlag must be "F" before cmbDate.Text is set below. Otherwise
                // cmbDate_SelectedIndexChanged would refill the grid before the other filters are
                // ready.
                this.FilterFlag = "F";
                // Grid columns are prepared here, before the first Fill_InviceGridView call at the
                // end of setup.
                this.AddColumns();
                // Index 0, "--All--", is selected a few lines below as the starting station
                // filter.
                cmbStation.Items.Clear();
                cmbStation.Items.Add("--All--");
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");

                cmbDate.Items.Clear();
                cmbDate.Items.Add("InvoiceDate");
                cmbDate.Items.Add("EntryDate");

                // These texts are compared as literal strings in btnInvoiceagencyList_Click and
                // Invoice_List. Renaming an entry here means changing those comparisons too, or
                // the choice will match no branch.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("Coverting Letter");
                cmbPrintList.Items.Add("Envelope");
                cmbPrintList.Items.Add("Agentwise List");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Supp-DueList");
                cmbPrintList.Items.Add("Cust-dueList");
                cmbPrintList.Items.Add("Cust-dueList1");
                cmbPrintList.Items.Add("Agent-dueList");
                cmbPrintList.Items.Add("Supp-PymtList");
                cmbPrintList.Items.Add("Cust-PymtList");
                cmbPrintList.Items.Add("Bills & Payments");

                // Fills CmbUser with its "User" entry and the user list before the grid is filled.
                this.Fill_ComboUser();
                cmbStation.Text = cmbStation.Items[0].ToString();
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                // The first entry, "----All Bills----", is selected as the default paid-type
                // filter.
                this.CmbPaidType.Items.Clear();
                this.CmbPaidType.Items.Add("----All Bills----");
                this.CmbPaidType.Items.Add("Paid Bills");
                this.CmbPaidType.Items.Add("UnPaid Bills");
                this.CmbPaidType.Items.Add("Due Bills");
                this.CmbPaidType.Text = CmbPaidType.Items[0].ToString();

                // The period is reset to a single day, today, on every full activation, so a date
                // range chosen earlier is lost unless the return path above is taken.
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = DateTime.Now;
                amPeriod.ToDate = DateTime.Now;
                cmbDate.Text = cmbDate.Items[0].ToString();

                // Only now does FilterFlag become "T", so cmbDate changes refill the grid from
                // here on. The explicit fill call loads the grid with all of the defaults just
                // set.
                this.FilterFlag = "T";
                this.Fill_InviceGridView();

                // The strip belongs to Program.oGlobal, so it is cleared and rebuilt on each
                // activation so that its items call this form's handlers. The Print item goes to
                // button1_Click.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", global::ABM_6.Properties.Resources.SMS, this.btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, this.btnUpdateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&View", global::ABM_6.Properties.Resources.View, this.btnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, this.button1_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                this.amPeriod.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   End.");

            }
            catch (Exception ex)
            {
                // Error pattern used throughout: the message holds the form name, the method name,
                // the exception message and the source. It is shown in a message box and written
                // to the exception log, and the exception goes no further than this handler.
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

        #region "ShowList"
        /// <summary>
        /// Places the customer main-party pick list 400 px right of and 90 px below gbWork's
        /// location, at 400 x 350. For example, with gbWork at (10, 20) the list opens at (410,
        /// 110). MainPartyFlag "Y" with MainPartyId 0 and the customer group number set the list
        /// up. alstCustomer_ShowList later reads this list's SelId.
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
        /// Sits 130 px further right than alstCustParty. If a customer party is selected (SelId
        /// &gt; 0), this list gets flag "S" and that party's id as MainPartyId. Otherwise it gets
        /// an empty flag and id 0. The party list must be picked first for the link to take effect.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same layout as the customer party list, but 30 px lower (Y + 120) and using the supplier
        /// group number.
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
        /// <summary>
        /// Follows alstSupplierParty the way alstCustomer follows alstCustParty. A selected
        /// supplier party id is passed with flag "S"; with no selection, the flag is empty and the
        /// id is 0.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "SelIndexChange"
        /// <summary>
        /// This handler and the four after it do the same thing: any change in a pick list's
        /// selection refills the invoice grid right away.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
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
        private void alstSupplier1_SelIndexChanged()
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
        private void alstSupplierParty_SelIndexChanged()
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
        private void alstCustParty_SelIndexChanged()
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

        #endregion
        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Also runs when Enter is pressed, because Activated makes btnFilter the form's
        /// AcceptButton.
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
        /// Entry 0 is the placeholder "User" with value 0 and is always present. Each user in
        /// Program.lstUser follows, with its user text and id. With an empty user list, only the
        /// placeholder remains; a null list makes Count throw, which the catch block reports.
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
                // Selects the placeholder, so the user filter starts on value 0 after every
                // refill.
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
       /// Opens 680 px right of and 35 px above gbWork's location. Unlike the party lists, this
       /// list gets its Items straight from the agent account group. It is refreshed each time it
       /// is shown.
       /// </summary>
       private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 680;
                alstAgent.Y_Axis = gbWork.Location.Y - 35;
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
        /// Every key pressed in txtTransport opens a modal frmList over keyword group 12. After the
        /// dialog closes, the chosen item's text is written to the box and a TAB is sent to move
        /// focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String txtValue = txtTransport.Text.ToString();

                AmisysItem selItem;
                ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();

                objList.strKeyCode = "Transport";
                objList.Text = "Transport";
                objList.intKeyNo = 12;
                // KeyValue 65 to 90 covers the letter keys A to Z. For example, pressing T passes
                // "T" as the starting input text. Other keys open the list with no starting text.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> LstKeywords = new List<ABM6_Item.Keyword>();
                // Each keyword becomes an AmisysItem whose text is KeyValue__Z_KeyValue and whose
                // value is GrpNo__Z_GrpNo.
                LstKeywords = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> myItems = new List<AmisysItem>();

                for (int i = 0; i < LstKeywords.Count; i++)
                {
                    myItems.Add(new AmisysItem(LstKeywords[i].KeyValue__Z_KeyValue, LstKeywords[i].GrpNo__Z_GrpNo));
                }

                objList.Myitems = myItems;

                objList.X_Axis = gbWork.Location.X + 160;
                objList.Y_Axis = gbWork.Location.Y + 515;
                objList.W_Width = 300;
                objList.H_Height = 350;

                // Tells the list whether it was opened by the Return key, as opposed to a letter
                // or other key.
                if (e.KeyCode == Keys.Return)
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;


                objList.ShowDialog();

                // SelItem is read before Dispose so the choice survives closing the dialog. If
                // SelItem comes back null, reading its Text throws and the catch block reports it.
                selItem = objList.SelItem;
                objList.Dispose();
                txtTransport.Text = selItem.Text;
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
        /// Collects ids from column 1 of every row whose column 0 checkbox is true, including
        /// hidden rows. Get_Selected_Invoices, by contrast, skips hidden rows and reads the IM_Id
        /// column. Each invoice is then read and written into the staging data one at a time.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                int iRow = dataGridView1.Rows.Count;
                List<long> SelInvIds = new List<long>();

                DataGridViewRow selRow = new DataGridViewRow();
                // The current row's index is kept in intRow, which the Activated return path
                // tests. If there is no current row, reading Index throws and the catch block
                // reports it.
                selRow = dataGridView1.CurrentRow;
                intRow = selRow.Index;

                for (int i = 0; i < iRow; i++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, i].Value)==true))
                    {
                        SelInvIds.Add(long.Parse(dataGridView1[1, i].Value.ToString()));
                    }
                }
                // Stops before the staging data is cleared, so an empty selection leaves earlier
                // report data in place.
                if (SelInvIds.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Int32 iMacId = Program.oGlobal.MacId;
                // Staging rows for this machine's MacId are cleared first, so the report shows
                // only the invoices added by the loop below.
                Int32 iRet = Program.ObjInvoiceDL.Delete_rpt_invoice(iMacId);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                for (int i = 0; i < SelInvIds.Count; i++)
                {
                    long lInvoiceId = Convert.ToInt64(SelInvIds[i].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_Invoice_Agency(lInvoiceId);

                    // Each invoice is added with an empty string, 'Y' and another empty string as
                    // its extra arguments.
                    iRet = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, "", 'Y', "");

                }

                ReportName = "InvoiceListAgency.rpt";
                ABM_6.Reports.Master.rptViewerCustomer rptInvoiceList = new ABM_6.Reports.Master.rptViewerCustomer();
                rptInvoiceList.ReportName = "InvoiceListAgency.rpt";
                rptInvoiceList.ReportPath = Program.oGlobal.RptPath;
                // One parameter is passed: the machine id, which the report uses to pick this
                // machine's staging rows.
                rptInvoiceList.ParameterFieldCount = 1;
                rptInvoiceList.item[0] = Program.oGlobal.MacId.ToString(); ;
                rptInvoiceList.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Chooses the print path from the literal text of cmbPrintList. "InvoiceList" prints with
        /// no further checks. "Coverting Letter" needs a customer or customer party, "Agentwise
        /// List" needs an agent and "Transport" needs a transport name. The due lists and "Bills
        /// &amp; Payments" go to their own methods.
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
                        // An empty SelText in both lists means neither a customer nor a customer
                        // party is chosen. Choosing either one is enough to continue.
                        if ((alstCustomer.SelText == "") && (alstCustParty.SelText == ""))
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
                      // The current sender and event args are passed on, so the due-list code runs
                      // exactly as if its own button had been clicked.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           
        }

        /// <summary>
        /// Builds the bill-against-payment report for the checked, visible invoices, limited to the
        /// chosen supplier, customer and agent and the period dates. The first account of the bank
        /// group is also passed to the insert call.
        /// </summary>
        public void Print_BillPaymentDetails()
        {
            try
            {
                int iRow = dataGridView1.Rows.Count;
                List<long> SelInvIds = new List<long>();
                String fileName = "";

                DataGridViewRow selRow = new DataGridViewRow();
                selRow = dataGridView1.CurrentRow;
                intRow = selRow.Index;

                string strAction = "";
                int intSelRecs = 0;
                // Returns the checked invoice ids as a comma-separated string, or "" when none are
                // checked. intSelRecs comes back holding the count.
                strAction = Get_Selected_Invoices(ref intSelRecs);

                if (strAction == "")
                {
                    MessageBox.Show("Select record to Print....");
                    return;
                }
                
                // Clears the report staging data before the new rows are inserted.
                int iRet = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // ToShortDateString formats with the current culture, so the date text passed to
                // the insert call depends on the machine's regional settings.
                String sFromDate = amPeriod.FromDate.ToShortDateString();
                String sToDate = amPeriod.ToDate.ToShortDateString();

                //-------------supp find----------//
                long iSuppId = 0;
                // Here the supplier list is read first and the supplier party second. If neither
                // has a selection, SelId of the party list, 0 when nothing is picked, is used. The
                // due-list methods check the party list first.
                if (alstSupplier1.SelId > 0)  //Supplier
                {
                    iSuppId = alstSupplier1.SelId;
                }
                else  //party
                {
                    iSuppId = alstSupplierParty.SelId;
                }

                //-------------cust find----------//
                long iCustomerId = 0;
                if (alstCustomer.SelId > 0)  //Customer
                {
                    iCustomerId = alstCustomer.SelId;
                }
                else  //party
                {
                    iCustomerId = alstCustParty.SelId;
                }
               

                //----------Agent----------//
                long iSAgentId = 0;
                 // The agent id is passed as is; 0 when no agent is selected.
                 iSAgentId = alstAgent.SelId;

                List<AmisysItem> LstCashAcitem = new List<AmisysItem>();
                LstCashAcitem = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());

                // Takes the Value of the first account in the bank group. If the group has no
                // accounts, indexing [0] throws and the catch block reports it, and no report
                // opens.
                string CashAcitem = LstCashAcitem[0].Value.ToString();

                // The 'Y' flag and both dates are passed with the selected ids.
                iRet = Program.ObjInvoiceDL.InsertData_IntoRPTInvoiceForBillWisePaymentDetails(strAction, CashAcitem, 'Y', sFromDate, sToDate, iSuppId, iCustomerId, iSAgentId);

                fileName = "BillAgainPayment.rpt";

                ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                rptViewer.ReportName = fileName.ToString();
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                // The viewer is told to expect three parameters, but only item[0], the machine id,
                // is filled here.
                rptViewer.ParameterFieldCount = 3;
                rptViewer.item[0] = Program.oGlobal.MacId.ToString(); ;
                rptViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks every row and keeps only rows that are visible and whose column 0 value converts
        /// to true. For each one it appends the IM_Id cell and a comma. For example, checked
        /// visible rows with ids 12 and 15 build "12,15,", which the trim below turns into "12,15"
        /// with intSelRecs 2. If an error occurs, the method returns null after reporting it, and
        /// intSelRecs holds the count reached so far.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int iRow = dataGridView1.Rows.Count;
                string sIds = "";
                // The ref counter is reset so the caller gets only this call's count, whatever
                // value it passed in.
                intSelRecs = 0;

                for (int i = 0; i < iRow; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long lInvoiceId = 0;
                            lInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            sIds = sIds + lInvoiceId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Removes the trailing comma; this only runs when at least one id was added,
                    // so the string is never empty here.
                    sIds = sIds.Substring(0, sIds.Length - 1);
                }
                else
                {
                    sIds = "";
                }

                return sIds;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }


        /// <summary>
        /// Refills the grid only once Activated has set FilterFlag to "T". Setting cmbDate.Text
        /// during setup therefore does not start an early fill.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the staging data with customer due entries for the checked invoices, then opens
        /// CustomerDueListNew.rpt. The call passes the customer id first, the supplier id second
        /// and the type "IC", together with the period dates, the id list and the agent's SelId.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                String FileName = "";

                int iRet1 = 0;
                String sGroupList = "";
                int intSelRecs = 0;

                string strAction = Get_Selected_Invoices(ref intSelRecs);
                if (strAction == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }

                iRet1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                //----------supp find ---------//
                long iSuppId = 0;
                // The party lists are checked before their child lists, so a selected party wins
                // over a selected single supplier or customer. With neither selected, the id stays
                // 0.
                if (alstSupplierParty.SelId > 0) //party
                {
                    iSuppId = alstSupplierParty.SelId;
                }
                else
                {
                    if (alstSupplier1.SelId > 0)  //Supplier
                    {
                        iSuppId = alstSupplier1.SelId;
                    }
                }

                //-------------cust find----------//
                long iCustomerId = 0;
                if (alstCustParty.SelId > 0) //party
                {
                    iCustomerId = alstCustParty.SelId;
                }
                else
                {
                    if (alstCustomer.SelId > 0)  //Customer
                    {
                        iCustomerId = alstCustomer.SelId;
                    }
                }


                // sGroupList is passed as an empty string. The agent id is 0 when no agent is
                // selected.
                iRet1 = Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(iCustomerId, iSuppId, sGroupList, "IC", amPeriod.FromDate, amPeriod.ToDate, strAction,alstAgent.SelId);

                ABM_6.Reports.Master.rptViewerCustomer rptCustomerPending = new ABM_6.Reports.Master.rptViewerCustomer();

                FileName = "CustomerDueListNew.rpt";

                rptCustomerPending.ReportName = FileName.ToString();
                rptCustomerPending.ReportPath = Program.oGlobal.RptPath;
                rptCustomerPending.ParameterFieldCount = 3;
                rptCustomerPending.item[0] = Program.oGlobal.MacId.ToString(); ;
                rptCustomerPending.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shared by the InvoiceList, Coverting Letter, Agentwise List and Transport options. It
        /// stages the checked invoices with the period, a yes/no flag and a party flag, then picks
        /// the report file from cmbPrintList.Text.
        /// </summary>
        public void Invoice_List()
        {
            try
            {
                int iRow = dataGridView1.Rows.Count;
                string Flag = "";

                string strPrintFileName = "";
                List<long> SelInvIds = new List<long>();

                string strAction = "";
                int intSelRecs = 0;
                strAction = Get_Selected_Invoices(ref intSelRecs);

                if (strAction == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }


                int iRet = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                DateTime dtPrintFrom = amPeriod.FromDate;
                DateTime dtPrintTo = amPeriod.ToDate;
                // Defaults to 'Y'. It becomes 'N' only when rbtnWithoutAdd is checked, and stays
                // 'Y' if neither radio button is checked.
                Char SigniFlag = 'Y';

                if (rbtnWithAdd.Checked)
                {
                    SigniFlag = 'Y';
                }
                if (rbtnWithoutAdd.Checked)
                {
                    SigniFlag = 'N';
                }

                // These tests run in order and each one overwrites Flag, so the last list with a
                // selection wins: CP, then CM, then SM, then SP. For example, a selected customer
                // and a selected supplier give "SP". With nothing selected, Flag stays "".
                if (alstCustomer.SelId > 0)
                {
                    Flag = "CP";
                }
                if (alstCustParty.SelId > 0)
                {
                    Flag = "CM";
                }
                if (alstSupplierParty.SelId > 0)
                {
                    Flag = "SM";
                }
                if (alstSupplier1.SelId > 0)
                {
                    Flag = "SP";
                }

                iRet = Program.ObjInvoiceDL.Insert_Data_In_RptInvoiceAgency(strAction, dtPrintFrom, dtPrintTo, SigniFlag, "",Flag);

                // Starts with InvoiceAgencyList.Rpt. In the tests below, && binds tighter than ||,
                // so a customer party alone is enough for the Cust file, while a customer needs
                // both supplier lists to be empty. The Supp test runs second and wins over the
                // Cust test. For example, customer party 5 and supplier party 7 give
                // InvoiceAgencyListSupp.Rpt.
                if (cmbPrintList.Text == "InvoiceList")
                {
                        strPrintFileName = "InvoiceAgencyList.Rpt";
                        if (alstCustParty.SelId != 0 || alstSupplierParty.SelId != 0 || alstCustomer.SelId != 0 || alstSupplier1.SelId != 0)
                        {
                            if (alstCustParty.SelId != 0 || alstCustomer.SelId != 0 && alstSupplierParty.SelId == 0 && alstSupplier1.SelId == 0)
                            {
                                strPrintFileName = "InvoiceAgencyListCust.Rpt";
                            }
                            if (alstSupplierParty.SelId != 0 || alstSupplier1.SelId != 0 && alstCustParty.SelId == 0 && alstCustomer.SelId == 0)
                            {
                                strPrintFileName = "InvoiceAgencyListSupp.Rpt";
                            }
                        }
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    // Each of these list choices maps to exactly one report file, with no extra
                    // conditions on the selected parties.
                    strPrintFileName = "Coverting Letter.rpt";
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    strPrintFileName = "LetterForLR.rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    strPrintFileName = "TransportStatementList.rpt";
                }

                ABM_6.Reports.Master.rptViewerCustomer rptInvoiceList = new ABM_6.Reports.Master.rptViewerCustomer();
                rptInvoiceList.ReportName = strPrintFileName.ToString();
                rptInvoiceList.ReportPath = Program.oGlobal.RptPath;
                rptInvoiceList.ParameterFieldCount = 3;
                rptInvoiceList.item[0] = Program.oGlobal.MacId.ToString(); ;
                rptInvoiceList.Show();
                // After the viewer opens, Select All is unchecked and every row's checkbox cell is
                // set to 0, so the next print starts with nothing selected.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Supplier counterpart of btnDueList_Click. It passes the supplier id first, the customer
        /// id second and the type "IS", so the two ids sit in swapped positions compared with the
        /// customer due list. The result is shown with SuppDueListNew.rpt.
        /// </summary>
        private void btnSuppDueList_Click(object sender, EventArgs e)
        {
            try
            {
                String FileName = "";

                int iRet = 0;
                String sGroupList = "";
                int intSelRecs = 0;

                string strAction = Get_Selected_Invoices(ref intSelRecs);

                if (strAction == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }



                iRet = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                //----------supp find ---------//
                long iSuppId = 0;
                // As in the customer due list, a selected supplier party takes priority over a
                // selected single supplier, and 0 is used when neither is chosen.
                if (alstSupplierParty.SelId > 0) //party
                {
                    iSuppId = alstSupplierParty.SelId;
                }
                else
                {
                    if (alstSupplier1.SelId > 0)  //Supplier
                    {
                        iSuppId = alstSupplier1.SelId;
                    }
                }

                //-------------cust find----------//
                long iCustomerId = 0;
                if (alstCustParty.SelId > 0) //party
                {
                    iCustomerId = alstCustParty.SelId;
                }
                else
                {
                    if (alstCustomer.SelId > 0)  //Customer
                    {
                        iCustomerId = alstCustomer.SelId;
                    }
                }
                
                
                iRet = Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(iSuppId, iCustomerId, sGroupList, "IS", amPeriod.FromDate, amPeriod.ToDate, strAction, alstAgent.SelId);

                ABM_6.Reports.Master.rptViewerCustomer rptCustomerPending = new ABM_6.Reports.Master.rptViewerCustomer();

                FileName = "SuppDueListNew.rpt";

                rptCustomerPending.ReportName = FileName.ToString();
                rptCustomerPending.ReportPath = Program.oGlobal.RptPath;
                rptCustomerPending.ParameterFieldCount = 3;
                rptCustomerPending.item[0] = Program.oGlobal.MacId.ToString(); ;
                rptCustomerPending.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
