/*
 * Runs the filter and list side of an agency invoice list form. When the form is activated it sets
 * up the filter combos and the shared context menu. Filter changes refill the invoice grid through
 * Fill_InviceGridView, and the form either opens one invoice for viewing or sends ticked invoices
 * to report viewers. The grid's first column holds each row's tick and the IM_Id column its
 * invoice id. The fields intRow and GvId carry a viewed invoice over to the next activation, and
 * FilterFlag stops combo change events from refilling the grid while setup is still running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using System.Reflection;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ABM_6.Forms.Voucher;
using ABM6_Voucher.Defination;
using ABM6_Reports.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNKAList1 : Form
    {
        #region : Declaration of GridView Data :

        /// <summary>
        /// Opens one invoice from the grid in frmInvoiceAgencyFoldNew in view mode. GvId stays set
        /// afterwards, so the next run of frmInvoiceAgencyNKAList1_Activated only refreshes the
        /// grid instead of rebuilding the filters.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                // 25-11-2020 - Select single record
                int intSelRecs = 0;
                // With CurrentRowFlag "T" the invoice comes from the tick column, and the count
                // and id come back through the ref arguments; any other value uses the highlighted
                // row instead.
                if (Program.oGlobal.CurrentRowFlag=="T")
                {
                    // Function will return the id to edit
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // message if more than one records are selected
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        // Zero ticks stop here as well as several; for example three ticked rows
                        // give intSelRecs 3, and no form opens.
                        MessageBox.Show("Please select one record.", "Information",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Clears every tick so the user can start the single choice over.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // then Reset the select column
                            dataGridView1[0, i].Value = 0;
                        }
                        // And focus to select first recs
                        dataGridView1.Focus();
                        // Puts the cursor in the tick column of the row that is already current;
                        // with no current row, reading Index throws into the catch.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // An empty grid, or one with no current row, leaves nothing to view.
                    if (dataGridView1.CurrentRow == null)
                    { return; }

                    // The last grid row is never opened: with 10 rows, a current index of 9
                    // returns, while indexes 0 to 8 read their IM_Id.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // The id is parsed from the IM_Id cell's text, so an empty or non-numeric
                        // cell throws into the catch below.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else { return; }
                }
                // The view form gets SaveFlag "View", Flag "N" and the same id as GvId, and
                // becomes a child of this form's MDI parent.
                frmInvoiceAgencyFoldNew frm = new frmInvoiceAgencyFoldNew();
                frm.SaveFlag = "View";
                frm.Flag = "N";
                frm.ItemId = System.Convert.ToInt64(GvId.ToString()) ;
                frm.MdiParent = this.MdiParent;
                // The invoice data is loaded into the view form with GvId after the form is shown.
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                // The message joins the form name, the method name, the exception text and its
                // source, and is both shown to the user and written to the exception log; the
                // other catches in this class follow the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region :  Declaration of Program Form Activated Event, Parties and All Items :

        /// <summary>
        /// Runs each time the form becomes active. After btnView_Click has left GvId above zero it
        /// only refreshes the grid and resets intRow and GvId. Otherwise it rebuilds every filter
        /// choice, sets a one-day period on today's date, fills the grid and attaches the shared
        /// context menu to it.
        /// </summary>
        private void frmInvoiceAgencyNKAList1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The theme is applied first, then UserStatus adjusts the form for the current
                // user's rights.
                Weldano.AmiTheme2016.ApplyTheme(this);// :   Set Default Application Theme
                Program.oGlobal.UserStatus(this,Program.LstUserRights);
                 
                // Enter anywhere on the form clicks btnFilter and Escape clicks btnCancel.
                this.AcceptButton = btnFilter;
                this.CancelButton = btnCancel;

                //24-02-2021 100 Reference No made/Auto/Manual
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "AgencyInvoiceRefNo", "F") == "T")
                {            
                    // The reference number label, box and button show only when the company INI's
                    // Common section has AgencyInvoiceRefNo set to "T"; a missing key reads as "F"
                    // and hides them.
                    lblRefNo.Visible = true;
                    txtRefNo.Visible = true;
                    btnCreateRefNo.Visible = true;
                }
                else
                {               
                    lblRefNo.Visible = false;
                    txtRefNo.Visible = false;
                    btnCreateRefNo.Visible = false;
                }

                // Returning from a view lands here. The return skips all the setup below, so the
                // combos and period keep the filters the user had chosen, and resetting both
                // fields makes the next activation run the full setup.
                if (intRow >= 0 && GvId > 0)
                {
                    Fill_InviceGridView();                                  // :   Fill Sales Gridview         
                    intRow = 0;
                    GvId = 0;
                    return;
                }

                // FilterFlag stays "F" while the combos below are filled, so handlers that check
                // it, such as cmbDate_SelectedIndexChanged and alstSupplier1_SelIndexChanged, do
                // not refill the grid halfway through setup.
                FilterFlag = "F";
                AddColumns();                                               // :   Add Columns   

                // Station filter choices; the first entry is the no-filter default.
                cmbStation.Items.Clear();
                cmbStation.Items.Add("--All--");
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");

                // Chooses whether the period filter applies to the invoice date or the entry date.
                cmbDate.Items.Clear();
                cmbDate.Items.Add("InvoiceDate");
                cmbDate.Items.Add("EntryDate");

                // Print choices for btnInvoiceagencyList_Click; the dashed entries match none of
                // its branches, so choosing one prints nothing.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("Coverting Letter");
                cmbPrintList.Items.Add("Envelope");
                cmbPrintList.Items.Add("Agentwise List");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Transport-Customer");
                cmbPrintList.Items.Add("-----------");
                cmbPrintList.Items.Add("SalesRegister-Customer");
                cmbPrintList.Items.Add("SalesRegister1-Customer");
                cmbPrintList.Items.Add("SalesRegister-Supplier");
                cmbPrintList.Items.Add("SalesRegister1-Supplier");
                cmbPrintList.Items.Add("-----------");
                cmbPrintList.Items.Add("Outstanding-Customer");
                cmbPrintList.Items.Add("Outstanding-Supplier");
                cmbPrintList.Items.Add("Outstanding-Agent");
                cmbPrintList.Items.Add("-----------");
                cmbPrintList.Items.Add("-----------");
                cmbPrintList.Items.Add("Outstanding-Customer_OnAcc");
                cmbPrintList.Items.Add("Outstanding-Supplier_OnAcc");
                cmbPrintList.Items.Add("-----------");

                cmbPrintList.Items.Add("Bills & Payments");
                cmbPrintList.Items.Add("-----------");
                cmbPrintList.Items.Add("Outstanding_Excel");
                Fill_ComboUser();
                // Selects the first entry of each combo, so the defaults are --All--, InvoiceList
                // and, below, ----All Bills---- and InvoiceDate.
                cmbStation.Text = cmbStation.Items[0].ToString();
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                CmbPaidType.Items.Clear();
                CmbPaidType.Items.Add("----All Bills----");
                CmbPaidType.Items.Add("Paid Bills");
                CmbPaidType.Items.Add("UnPaid Bills");
                CmbPaidType.Items.Add("Due Bills");
                CmbPaidType.Text = CmbPaidType.Items[0].ToString();

                // The period control starts as a DATEWISE range from today to today.
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = System.DateTime.Now;
                amPeriod.ToDate = System.DateTime.Now;
                cmbDate.Text =cmbDate.Items[0].ToString();
                      
                // From here on, filter changes refill the grid, and this call loads it once with
                // the defaults.
                FilterFlag = "T";
                Fill_InviceGridView();
                // The menu lives on Program.oGlobal and is shared, so it is cleared before this
                // form's items are added; without the clear, each full activation would append
                // another set. View calls btnView_Click and Print calls button1_Click.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS",global::ABM_6.Properties.Resources.SMS , new EventHandler(btnSMSSeviceNew_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, new EventHandler(btnUpdateComm_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&View",global::ABM_6.Properties.Resources.View , new EventHandler(btnView_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, new EventHandler(button1_Click));

                // Right-clicking the grid shows the menu that was just built.
                this.dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod. Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region :  Declaration of Datewise Search Started Here :

        private void dtpFromDate_ValueChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region:    Declaration of Datewise Search Ended Here   :

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        //CUSTOMER

        /// <summary>
        ///  Declaration of fill Both Customer and Party ListStarted Here
        /// </summary>
        private void alstCustParty_ShowList()
        {
            try
            { 
           
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_ShowList()
        {
            try
            { 
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //PARTY
        private void alstSupplierParty_ShowList()
        {
            try
            {
                

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region :  Declaration of Search Box Supplier Selected Index Changed Started Here    :

        /// <summary>
        /// Refills the grid on every new customer choice, without the FilterFlag check that
        /// alstSupplier1_SelIndexChanged makes.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region :  Declaration of Search Box Supplier Selected Index Changed Started Here    :

        /// <summary>
        /// Refills only once Activated has set FilterFlag to "T", so a selection made during setup
        /// does not trigger a load.
        /// </summary>
        private void alstSupplier1_SelIndexChanged()
        {
            try
            {
                if (FilterFlag=="T")
                {
                    Fill_InviceGridView();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        /// <summary>
        /// A new selection in this list, as in the customer-party and agent lists below, refills
        /// the grid at once.
        /// </summary>
        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// An agent choice refills the grid; Print_BillPaymentDetails also reads alstAgent.SelId as
        /// its agent filter.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #region "   cmbType.SelectedIndexChanged event   "

        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region "   btnFilter Click event   "

        /// <summary>
        /// Also reached by pressing Enter, because Activated makes btnFilter the form's
        /// AcceptButton.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    
        #region :  Declaration of Fill Combo Users Started Here :       ::
        /// <summary>
        /// Rebuilds CmbUser with a leading "User" entry valued 0, then adds one entry per user in
        /// Program.lstUser holding the user name and id.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // This first entry is always present, so the Items[0] selection below works even
                // when there are no users.
                CmbUser.Items.Add(new AmisysItem("User", 0));

                // With an empty user list only the "User" entry remains.
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(),
                            Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "   alstAgent.ShowList event    "

        /// <summary>
        /// Places the agent list relative to gbWork's location, 680 to the right and 35 up, at 300
        /// by 350, and loads it with the accounts of the agent group number from
        /// Program.oGlobal.GrpAgent.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 680;
                alstAgent.Y_Axis = gbWork.Location.Y - 35;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // The list is reloaded each time it is shown, so agent accounts added elsewhere
                // appear without reopening the form.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString()); ;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "   txtTransport.txtTransport event    "

        /// <summary>
        /// Any key pressed in the transport box opens the keyword picker MDI.frmList on key number
        /// 12 and writes the chosen text back into the box. Setting that text raises
        /// txtTransport_TextChanged, which refills the grid.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strTemp = txtTransport.Text.ToString();
                AmisysItem objAmisysItem;
                MDI.frmList objKeyList = new MDI.frmList();
                
                objKeyList.strKeyCode = "Transport";
                objKeyList.Text = "Transport";
                 
                objKeyList.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z; such a key becomes the picker's
                // starting input, while other keys open it with no input.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objKeyList.InputText = e.KeyCode.ToString();
                }
                // Each keyword becomes an AmisysItem made of its value text and its group number,
                // and the picker lists these items.
                List<ABM6_Item.Keyword> KeywordResultSet = new List<ABM6_Item.Keyword>();
                KeywordResultSet = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> stringObbeNixs = new List<AmisysItem>();
                for (int i = 0; i < KeywordResultSet.Count; i++)
                {
                    stringObbeNixs.Add(new AmisysItem(KeywordResultSet[i].KeyValue__Z_KeyValue, KeywordResultSet[i].GrpNo__Z_GrpNo ));
                }
                objKeyList.Myitems = stringObbeNixs;

                objKeyList.X_Axis = gbWork.Location.X + 160;
                objKeyList.Y_Axis = gbWork.Location.Y + 515;
                objKeyList.W_Width = 300;
                objKeyList.H_Height = 350;

                // Only the Return key sets EnterKeyPressed; txtCity_KeyDown does not pass this
                // flag.
                if (e.KeyCode == Keys.Return)
                    objKeyList.EnterKeyPressed = true;
                else
                    objKeyList.EnterKeyPressed = false;


                // ShowDialog blocks until the picker closes; SelItem is read before Dispose, and
                // the box takes its Text.
                objKeyList.ShowDialog();
                objAmisysItem = objKeyList.SelItem;
                objKeyList.Dispose();
                txtTransport.Text = objAmisysItem.Text;
                // Moves focus to the next control once the transport has been chosen.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "   btnInvoiceList print   "

        /// <summary>
        /// Prints the ticked invoices through InvoiceListAgency.rpt. It collects ids, clears the
        /// report rows for this machine, reads and writes each invoice into the report data, then
        /// opens the viewer with MacId as its single parameter.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {

                #region Start of Print Agent wise list

                int RecCount = dataGridView1.Rows.Count;
                List<long> ArrSelectedInvoice = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // Reading Index needs a current row; with none, the line throws into the catch.
                // The value is stored in intRow.
                intRow = row.Index;

                // Unlike Get_Selected_Invoices, this loop also takes hidden rows, and it reads the
                // id from column index 1 rather than from the IM_Id column.
                for (int i = 0; i < RecCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        ArrSelectedInvoice.Add(long.Parse(dataGridView1[1, i].Value.ToString()));
                    }
                }

                if (ArrSelectedInvoice.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Delete_rpt_invoice is called with this machine's MacId before any invoice is
                // written, and the same MacId is passed as the report parameter below.
                int Id = Program.oGlobal.MacId;
                Program.ObjInvoiceDL.Delete_rpt_invoice(Id);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                // Works one invoice at a time: ticks on ids 5 and 9 make two Read_Invoice_Agency
                // and Print_InvoiceList calls, in grid order, with 'Y' and two empty strings as
                // the other arguments.
                for (int i = 0; i < ArrSelectedInvoice.Count; i++)
                {
                    long invoiceid = System.Convert.ToInt64(ArrSelectedInvoice[i].ToString());
                 
                    objInvoice = Program.ObjInvoiceDL.Read_Invoice_Agency(invoiceid);

                    Program.ObjInvoiceDL.Print_InvoiceList(objInvoice,"", 'Y',"");
                    
                }
                ReportName = "InvoiceListAgency.rpt";

                // The viewer loads InvoiceListAgency.rpt from the configured report path.
                ABM_6.Reports.Master.rptViewerCustomer frm = new ABM_6.Reports.Master.rptViewerCustomer();
                frm.ReportName = ReportName;
                frm.ReportPath = Program.oGlobal.RptPath;

                // One parameter field, filled with the MacId as text.
                frm.ParameterFieldCount = 1;
                int i1 = Program.oGlobal.MacId;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
                #endregion End of Print Agent wise list
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "   btnInvoiceagencyList  print "

        /// <summary>
        /// Checks the filter that the chosen print option needs. Coverting Letter needs a customer
        /// in either alstCustomer1 or alstCustParty1, Agentwise List needs an agent, and Transport
        /// needs transport text; a missing one gets a message, focus and a return.
        /// </summary>
        private void btnInvoiceagencyList_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "InvoiceList")
                {
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    // A selection in either list is enough; only both blank stops here.
                    if (alstCustomer1.SelText == "" && alstCustParty1.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstCustParty1.Focus();
                        return;
                    }
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    if (alstAgent.SelText =="")
                    {
                        MessageBox.Show("select agent name first", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstAgent.Focus();
                        return;
                    }
                
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    if (txtTransport.Text =="")
                    {
                        MessageBox.Show("select Transport name first", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtTransport.Focus();
                        return;
                    }
                }
                else if (cmbPrintList.Text == "Supp-DueList")
                {
                }
                else if (cmbPrintList.Text == "Cust-dueList")
                {
                }
                else if (cmbPrintList.Text == "Bills & Payments")
                {
                    // Bills & Payments is the only choice that runs a print from this handler; the
                    // other branches end without printing.
                    Print_BillPaymentDetails();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region "   Print_BillPaymentDetails    "

        //Print Bills n Payments details
        public void Print_BillPaymentDetails()
        {
            // Fills the bill-wise payment report data from the ticked visible invoices, the
            // period, the first bank account and the chosen agent, then opens
            // BillAgainPayment.rpt. The name stays empty until the data is written.
            string combinedString = "";
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                string SelectedInvoices = "";
                List<long> ArrSelectedInvoice = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // Needs a current row; Index on a null row throws into the catch before any report
                // data changes.
                intRow = row.Index;

                string selInvoices = "";
                int intSelRecs = 0;

                // An empty string means no visible row is ticked, and printing stops. A null
                // return, after an exception that is already shown, stops it too.
                selInvoices = Get_Selected_Invoices(ref intSelRecs);
                if (selInvoices == null)
                    return;
                if (selInvoices == "")
                {
                    MessageBox.Show("Select record to Print....");
                    return;
                }

                // First Delete earlier data of report
                int iResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Update Amount received
                string fromDate = amPeriod.FromDate.ToShortDateString();
                // Both dates are passed as short date strings in the current culture's format; the
                // default one-day period gives the same string twice.
                string toDate = amPeriod.ToDate.ToShortDateString();

                // 03-03-2021 START CHANGES BANK, PARTY_PLACE_ID, AGENT_ID PARAMETERS IN SP
                long PartyId = 0;
                // PartyId and PartyPlaceId stay 0, and only AgentId takes a selection, from
                // alstAgent.SelId.
                long PartyPlaceId = 0;
                long AgentId = 0;
                AgentId = alstAgent.SelId;

                //2. BANK ID

                List<AmisysItem> pAmisysItemList = new List<AmisysItem>();
                // Bank accounts are fetched by the bank group number from Program.oGlobal.GrpBank.
                pAmisysItemList = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());

                string BankIdWithCommaSeperated = "";
                // Only the first bank account's value is passed on; an empty list makes the [0]
                // index throw into the catch, and no report opens.
                BankIdWithCommaSeperated = pAmisysItemList[0].Value.ToString();
                //03-03-2021 changed AgentId in place of PartyId
                iResult =
                    Program.ObjInvoiceDL.InsertData_IntoRPTInvoiceForBillWisePaymentDetails(selInvoices, BankIdWithCommaSeperated, 'Y',
                    fromDate, toDate, PartyId, PartyPlaceId, AgentId);
                // The report is opened only after the insert call has returned.
                combinedString = "BillAgainPayment.rpt";
                

                ABM_6.Reports.Master.rptViewerCustomer frm = new ABM_6.Reports.Master.rptViewerCustomer();
                frm.ReportName = combinedString.ToString ();
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region "   GetSelected invoices"
        
        #region "   invoice with count"

        /// <summary>
        /// Builds a comma-separated string of the IM_Id values of visible, ticked rows and returns
        /// their number through intSelRecs. Ticks on visible rows holding ids 12 and 40 give
        /// "12,40" and 2; no ticks give "" and 0. On an exception, such as a non-numeric IM_Id, it
        /// shows and logs the error and returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                string selInvoices = "";

                // Resetting first means a count from an earlier call is never carried over.
                intSelRecs = 0;
                for (int i = 0; i < RecCount; i++)
                {
                    // Hidden rows are skipped even when their tick is set.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Convert.ToBoolean takes the 1 and 0 that chkSelectAll_Click writes as
                        // well as true and false, and an empty cell counts as unticked.
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long iInvId = 0;
                            iInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());  // here id
                            // Every id is followed by a comma, including the last one.
                            selInvoices = selInvoices + iInvId.ToString () + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                // Drops the single trailing comma, so "12,40," becomes "12,40"; with no ids the
                // string is forced to "".
                if (intSelRecs > 0)
                {
                    selInvoices = selInvoices.Substring(0, selInvoices.Length - 1);
                }
                else
                {
                    selInvoices = "";
                }
                return selInvoices;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #endregion

        #region "   cmbDate_SelectedIndexChanged refill    "

        /// <summary>
        /// The date type only refills the grid after setup has set FilterFlag to "T", because
        /// Activated sets cmbDate.Text during setup.
        /// </summary>
        private void cmbDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag=="T")
                {
                    Fill_InviceGridView ();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "   txtCity_KeyDown load city   "

        /// <summary>
        /// Follows the same picker flow as txtTransport_KeyDown, but on key number 2 at a different
        /// position, without passing Return to the picker, and with the grid refilled right after
        /// the city text is set.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objAmisysItem;
                MDI.frmList objKeyList = new MDI.frmList();

                objKeyList.strKeyCode = "City";
                objKeyList.Text = "City";

                // The same number is passed to FillList below to load the city keywords.
                objKeyList.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objKeyList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> KeywordResultSet = new List<ABM6_Item.Keyword>();
                KeywordResultSet = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> stringObbeNixs = new List<AmisysItem>();
                for (int i = 0; i < KeywordResultSet.Count; i++)
                {
                    stringObbeNixs.Add(new AmisysItem(KeywordResultSet[i].KeyValue__Z_KeyValue, KeywordResultSet[i].GrpNo__Z_GrpNo ));
                }
                objKeyList.Myitems = stringObbeNixs;

                objKeyList.X_Axis = gbWork.Location.X + 220;
                objKeyList.Y_Axis = gbWork.Location.Y + -10;
                objKeyList.W_Width = 300;
                objKeyList.H_Height = 350;

                objKeyList.ShowDialog();
                objAmisysItem = objKeyList.SelItem;
                objKeyList.Dispose();
                txtCity.Text = objAmisysItem.Text;

                // The refill runs before the Tab, so the list already matches the new city when
                // focus moves on.
                Fill_InviceGridView();
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        #region "   frmInvoiceAgencyNKAList1_KeyPress   "

        /// <summary>
        /// A carriage return (char 13) refills the grid.
        /// </summary>
        private void frmInvoiceAgencyNKAList1_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "   KeyPressValidation  technique   "

        /// <summary>
        /// Limits a box to an unsigned decimal number. Digits and Backspace (char 8) always pass, a
        /// '.' passes only while the text has none yet, and every other character is marked Handled
        /// so it is dropped.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // With "12.5" already typed, another '.' is blocked, while digits and Backspace
                // still pass.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    // With "12" typed, a '.' is accepted; letters and '-' are dropped in both
                    // branches.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "   txtAmountFrom_KeyPress   "

        /// <summary>
        /// Uses the shared number rule for the lower amount limit.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "   txtAmountTo_KeyPress   "

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region "   chkSelectAll_Click select all listed records  "

        /// <summary>
        /// Writes 1 or 0 into the tick column to follow the check box state. Hidden rows change
        /// too, although Get_Selected_Invoices later ignores them.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int RecCount = dataGridView1.Rows.Count;
                    // Stops before the last row: with 10 rows, rows 0 to 8 change and row 9 keeps
                    // its value.
                    for (int i = 0; i < RecCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int RecCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RecCount-1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    
    /// <summary>
    /// Every change to the transport text, typed or set by the picker in txtTransport_KeyDown,
    /// refills the grid at once.
    /// </summary>
    private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
