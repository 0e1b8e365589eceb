/*
 * Lists agency invoices in a grid and runs the actions started from it: setting up the filters on
 * first activation, reloading the grid when a filter changes, opening one invoice for viewing, and
 * printing reports. Rows are picked through a tick column at cell 0, with each invoice id in the
 * "IM_Id" column, and Get_Selected_Invoices turns the ticked visible rows into a comma-separated
 * id list for the report methods. Each report method first calls Delete_rpt_invoice, then fills
 * report data through Program.ObjInvoiceDL, then opens a rptViewerCustomer whose first parameter
 * is the machine id. The fields intRow, GvId and FilterFlag carry state between the activation,
 * view and filter handlers. Customer and supplier pickers come in parent/child pairs, and a
 * child's list is narrowed to the parent that was chosen.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using Weldano;
using ObbeNix;
using AmisysPeriodL;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList : Form
    {
        /// <summary>
        /// Opens exactly one invoice read-only in frmInvoiceAgencyFoldNew. The invoice id is left
        /// in GvId, and intRow in the other branch, so the next Activated of this form sees them
        /// and refreshes the grid.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int selRecs = 0;
                #region ["Check Multi Card"]
                // With CurrentRowFlag "T" the record comes from the tick column, otherwise from
                // the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // GvId is passed by ref so the selection call can set it, and selRecs returns
                    // how many rows are ticked.
                    Get_Selected_Invoices(ref selRecs, ref GvId);
                    // Zero ticks and two or more ticks are both rejected, because the view form
                    // can only show one invoice.
                    if (selRecs > 1 || selRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Every tick is cleared so the user starts the selection again, and focus
                        // goes back to the first cell of the current row.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1.Rows[i].Cells[0].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[0];
                        return;
                    }
                }
                else
                {
                    // With no current row there is nothing to open, so the handler returns without
                    // a message.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // The last grid row is never opened: when the current row index equals Count -
                    // 1 the handler returns.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;
                    intRow = dataGridView1.CurrentRow.Index;
                    // The id is read by column name "IM_Id" and parsed as long, so an empty cell
                    // there throws and lands in the catch block.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                #endregion
                //-----------
                frmInvoiceAgencyFoldNew frm1 = new frmInvoiceAgencyFoldNew();
                // SaveFlag "View" and Flag "N" set the mode of the opened form, and ItemId
                // receives the same id that is loaded below.
                frm1.SaveFlag = "View";
                frm1.Flag = "N";
                frm1.ItemId = Convert.ToInt64(GvId.ToString());
                frm1.MdiParent = this.MdiParent;
                frm1.Show();
                // The data is filled after Show, so the form's Load event has already run before
                // its controls get this invoice's values.
                frm1.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every handler in this form uses the same catch pattern: the message holds the
                // form name, the method name, the exception text and its source, is shown to the
                // user and is written to the exception log, and the exception is not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation. The first pass builds every filter combo, sets today as the
        /// period, loads the grid and installs the shared context menu. Later passes only refresh
        /// after a view, as the comment below explains.
        /// </summary>
        private void frmInvoiceAgencyList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Enter runs the filter and Escape triggers btnCancel while this form is active.
                this.AcceptButton = btnFilter;
                this.CancelButton = btnCancel;
                // Activated fires every time this MDI child regains focus. A stored row and
                // invoice id mean the user is coming back from an opened invoice, so only the grid
                // is refreshed and the markers are reset to 0. The first activation builds the
                // filters and loads the grid; later ones keep the user's filters and ticks.
                if (intRow >= 0 && GvId > 0)
                {
                    Update_FillGV();
                    intRow = 0; GvId = 0;
                }
                else if (FilterFlag != "T")
                {
                    // Runs only while FilterFlag is not "T", which is the case until the first
                    // complete setup below reaches the line that sets it.
                    chkWithPymtDays.Checked = true;
                    //----
                    FilterFlag = "F";
                    // The grid columns are added before any combo is filled, because
                    // Fill_InviceGridView at the end of this block loads rows into them.
                    AddColumns();
                    #region ["Station Combo"]

                    // Items are cleared before they are added, so repeating the setup does not
                    // duplicate entries.
                    cmbStation.Items.Clear();
                    cmbStation.Items.Add("--All--");
                    cmbStation.Items.Add("Out Station");
                    cmbStation.Items.Add("Local");
                    #endregion

                    #region ["Commission Combo"]
                    cmbComm.Items.Clear();
                    cmbComm.Items.Add("----All---");
                    cmbComm.Items.Add("Rate");
                    cmbComm.Items.Add("Qty");
                    // Index 0 "----All---" is the starting commission choice, and the other filter
                    // combos also start on their first item.
                    cmbComm.Text = cmbComm.Items[0].ToString();
                    #endregion


                    #region ["Invoice Dates Combo"]
                    cmbDate.Items.Clear();
                    cmbDate.Items.Add("InvoiceDate");
                    cmbDate.Items.Add("EntryDate");
                    // The INI default is "EntNo", so a company file without this key also selects
                    // EntryDate. Only a stored value other than "EntNo" selects InvoiceDate.
                    if ("EntNo" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo"))
                    {
                        cmbDate.Text = cmbDate.Items[1].ToString();
                    }
                    else
                    {
                        cmbDate.Text = cmbDate.Items[0].ToString();
                    }
                    #endregion
                    #region ["User Combo"]
                    Fill_ComboUser();
                    #endregion
                    #region ["Station Combo Default"]
                    // The station default is set here, after the user combo is filled, and not
                    // where the station items are added.
                    cmbStation.Text = cmbStation.Items[0].ToString();
                    #endregion
                    FillComboPrint();
                    #region ['Paid Type Combo']
                    CmbPaidType.Items.Clear();
                    CmbPaidType.Items.Add("----All Bills----");
                    CmbPaidType.Items.Add("Paid Bills");
                    CmbPaidType.Items.Add("UnPaid Bills");
                    CmbPaidType.Items.Add("Due Bills");
                    CmbPaidType.Items.Add("G.R.Bills");
                    CmbPaidType.Text = CmbPaidType.Items[0].ToString();
                    #endregion
                    // The period starts as a single day from today to today, so the first grid
                    // load shows only today's invoices.
                    amPeriod.Period = "DATEWISE";
                    amPeriod.FromDate = DateTime.Now;
                    amPeriod.ToDate = DateTime.Now;
                    // FilterFlag becomes "T" only after all combos have their defaults. Until
                    // then, setting cmbDate.Text raises SelectedIndexChanged, but
                    // cmbDate_SelectedIndexChanged skips the reload, so the grid is loaded once,
                    // on the next line.
                    FilterFlag = "T";
                    Fill_InviceGridView();
                    #region ["Context Menu..."]
                    // The context menu object is shared through Program.oGlobal, so it is cleared
                    // and refilled with this form's handlers before it is attached to the grid.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, btnSMSSeviceNew_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, btnUpdateComm_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&View", Properties.Resources.View, btnView_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrintNew_Click);
                    // The menu entries call the same click handlers as the buttons, so View from
                    // the menu follows the same selection rules as btnView.
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    
                    #endregion
                    amPeriod.Focus();
                    // Row headers are shown only after the first full setup.
                    dataGridView1.RowHeadersVisible = true;
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "Fill Methods..."
        /// <summary>
        /// Fills the report chooser that btnInvoiceagencyList_Click dispatches on. That handler
        /// compares the exact text, so renaming an item here also needs a matching change there.
        /// </summary>
        public void FillComboPrint()
        {
            cmbPrintList.Items.Clear();
            cmbPrintList.Items.Add("Invoice");
            cmbPrintList.Items.Add("InvoiceNew");
            cmbPrintList.Items.Add("InvoiceList");
            cmbPrintList.Items.Add("InvoiceList-Signature");
            cmbPrintList.Items.Add("InvoiceListDetail");
            cmbPrintList.Items.Add("Coverting Letter");
            cmbPrintList.Items.Add("Agentwise List");
            cmbPrintList.Items.Add("Transport");
            // The dashed entries only separate groups. No branch in btnInvoiceagencyList_Click
            // matches them, so choosing one prints nothing.
            cmbPrintList.Items.Add("-----------");
            cmbPrintList.Items.Add("GST Details Report");
            cmbPrintList.Items.Add("-----------");
            cmbPrintList.Items.Add("SalesSummary_Supplier");
            cmbPrintList.Items.Add("SalesSummary_Customer");
            cmbPrintList.Items.Add("-----------");
            cmbPrintList.Items.Add("Supp-DueListNew");
            cmbPrintList.Items.Add("Cust-DueListNew");
            cmbPrintList.Items.Add("Supp-DueListTotal");
            cmbPrintList.Items.Add("Cust-DueListTotal");
            cmbPrintList.Items.Add("Cust-DueListNew1");
            cmbPrintList.Items.Add("Agent-dueListNew");
            cmbPrintList.Items.Add("-----------");
            cmbPrintList.Items.Add("Bills & Payments");
            // "Invoice" at index 0 is the starting report choice.
            cmbPrintList.Text = cmbPrintList.Items[0].ToString();
        }
        #endregion

        #region "Events..."
        #region"Customer Party Combo"
        /// <summary>
        /// Sets up the parent customer picker: where it pops up relative to gbWork, its size, and
        /// the company and customer group its list uses. MainPartyFlag "Y" with id 0 makes it list
        /// parent parties without narrowing.
        /// </summary>
        private void alstCustParty_ShowList()
        {
            try
            {
                // The 400 and 90 offsets from gbWork place this popup. The child customer picker
                // uses 530 and the same Y, so the two open side by side.
                alstCustParty.X_Axis = this.gbWork.Location.X + 400; alstCustParty.Y_Axis = this.gbWork.Location.Y + 90;
                alstCustParty.W_Width = 400; alstCustParty.H_Height = 350;
                alstCustParty.MainPartyFlag = "Y"; alstCustParty.MainPartyId = 0;
                alstCustParty.objCmp = Program.MyCmp2; alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the child customer picker. When a parent is chosen its list is narrowed to that
        /// parent, otherwise it is opened unfiltered.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = this.gbWork.Location.X + 530; alstCustomer.Y_Axis = this.gbWork.Location.Y + 90;
                alstCustomer.W_Width = 400; alstCustomer.H_Height = 350;
                // SelId > 0 means a parent customer is chosen, so flag "S" and that parent's id
                // are passed. Otherwise the flag is empty and the id is 0.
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
                alstCustomer.objCmp = Program.MyCmp2; alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Supplier Combo"
        /// <summary>
        /// Supplier version of the parent picker. It uses the supplier group and sits 30 pixels
        /// lower than the customer pickers (Y offset 120 instead of 90).
        /// </summary>
        private void alstSupplierParty_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = this.gbWork.Location.X + 400; alstSupplierParty.Y_Axis = this.gbWork.Location.Y + 120;
                alstSupplierParty.W_Width = 400; alstSupplierParty.H_Height = 350;
                alstSupplierParty.MainPartyFlag = "Y"; alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2; alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Child supplier picker, narrowed to alstSupplierParty in the same way the child customer
        /// picker is narrowed to alstCustParty.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = this.gbWork.Location.X + 530; alstSupplier1.Y_Axis = this.gbWork.Location.Y + 120;
                alstSupplier1.W_Width = 400; alstSupplier1.H_Height = 350;
                // A chosen supplier party (SelId > 0) limits this list to its members with flag
                // "S". With no parent chosen, flag "" and id 0 open the full list.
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
                alstSupplier1.objCmp = Program.MyCmp2; alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Sel Index Changed Events..."
        #region"Customer Combo"
        /// <summary>
        /// Each picker's selection change reloads the grid at once, so the grid always matches the
        /// current picker values without pressing Filter.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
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
        #endregion

        #region"Supplier Combo"
        private void alstSupplier1_SelIndexChanged()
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


        private void alstSupplierParty_SelIndexChanged()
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
        #endregion

        #region "Customer Party Combo"
        private void alstCustParty_SelIndexChanged()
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
        #endregion

        private void alstAgent_SelIndexChanged()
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
        #endregion

        #region"Station Combo"
        /// <summary>
        /// Left empty, so changing the station does not reload the grid until Filter is pressed or
        /// another filter changes.
        /// </summary>
        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {


        }
        #endregion

        /// <summary>
        /// Also reached by pressing Enter, because Activated sets this button as AcceptButton.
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

        #region "User Combo..."
        /// <summary>
        /// Fills the user filter. Item 0 is the placeholder "User" with value 0, followed by one
        /// item per entry of Program.lstUser holding the user name and id.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // The placeholder with value 0 is added even when lstUser is empty, so Items[0]
                // below always exists.
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int x = 0; x < Program.lstUser.Count; x++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[x].User__UM_User.ToString(),
                            Program.lstUser[x].ID__UM_Id));
                    }
                }
                // Selecting by the text "User" picks the placeholder as the starting choice.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region"Agenet Combo"
        /// <summary>
        /// Unlike the party pickers, the agent picker gets its items directly: the accounts of the
        /// agent group, read again each time the list opens.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = this.gbWork.Location.X + 220; alstAgent.Y_Axis = this.gbWork.Location.Y - 10;
                alstAgent.W_Width = 300; alstAgent.H_Height = 350;
                // The list is re-read from the account data layer on every open, so agents added
                // in the meantime appear without reopening the form.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Transport..."
        /// <summary>
        /// Any key in the transport box opens a list of stored transport keywords. The item the
        /// user picks replaces the text and focus moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                // The same key number 12 is given to the list form and to FillList below, so the
                // list shows the keyword group it was filled from.
                frm.intKeyNo = 12;

                // Key values 65 to 90 are the letter keys A to Z. A letter starts the list's
                // search text: pressing K passes "K". Other keys open the list with no search
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                //***
                List<global::ABM6_Item.Keyword> Mylstkeyword = new List<global::ABM6_Item.Keyword>();
                Mylstkeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> MylstAmisysItem = new List<AmisysItem>();
                for (int x = 0; x < Mylstkeyword.Count; x++)
                {
                    // Each keyword becomes a list item whose text is the keyword value and whose
                    // value is its group number.
                    MylstAmisysItem.Add(new AmisysItem(Mylstkeyword[x].KeyValue__Z_KeyValue, Mylstkeyword[x].GrpNo__Z_GrpNo));
                }
                frm.Myitems = MylstAmisysItem;
                //***
                frm.X_Axis = this.gbWork.Location.X + 160; frm.Y_Axis = this.gbWork.Location.Y + 515;
                frm.W_Width = 300; frm.H_Height = 350;
                // EnterKeyPressed tells the list form whether it was opened with Return rather
                // than with a letter or another key.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes, so SelItem is read after the user has
                // chosen, and it is read before Dispose.
                frm.ShowDialog();
                AmisysItem Sel = frm.SelItem;
                frm.Dispose();
                txtTransport.Text = Sel.Text;
                // The simulated Tab moves focus to the next control, as if the user had tabbed out
                // after choosing.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region "DataGrid Events..."
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion
        #endregion

        /// <summary>
        /// Left empty, so changing the period does not reload the grid by itself.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {

        }
        /// <summary>
        /// Prints the agency invoice list for the ticked rows. It clears report data for this
        /// machine's id, adds each ticked invoice through Print_InvoiceList, then opens
        /// InvoiceListAgency.rpt with that same id as its parameter.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                List<long> SelInvIds = new List<long>();
                #region "Grid Selection Checked...."
                DataGridViewRow constr = new DataGridViewRow();
                constr = dataGridView1.CurrentRow;
                // The current row index is stored in intRow, which Activated checks on the next
                // return to this form.
                intRow = constr.Index;
                for (int i = 0; i < rows; i++)
                {
                    // This loop reads the tick at cell 0 and the id at cell 1 by position. Unlike
                    // Get_Selected_Invoices it does not skip hidden rows.
                    if (Convert.ToBoolean(dataGridView1.Rows[i].Cells[0].Value))
                    {
                        SelInvIds.Add(long.Parse(dataGridView1.Rows[i].Cells[1].Value.ToString()));
                    }
                }
                // With no ticked rows the handler stops before any report data is deleted.
                if (SelInvIds.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion
                //------------
                int sno = Program.oGlobal.MacId;
                // The same MacId is then given to the report as item[0], so the viewer is opened
                // with the id used for this clear and fill.
                Program.ObjInvoiceDL.Delete_rpt_invoice(Convert.ToInt64(sno));
                ABM6_Invoice.Defination.Invoice InvIdno = new ABM6_Invoice.Defination.Invoice();
                for (int i = 0; i < SelInvIds.Count; i++)
                {
                    InvIdno = Program.ObjInvoiceDL.Read_Invoice_Agency(SelInvIds[i]);
                    // Each invoice is read in full by id and added one at a time, so three ticked
                    // rows mean three reads and three Print_InvoiceList calls.
                    Program.ObjInvoiceDL.Print_InvoiceList(InvIdno, "", 'Y', "");
                }
                ReportName = "InvoiceListAgency.rpt";
                ABM_6.Reports.Master.rptViewerCustomer frm = new ABM_6.Reports.Master.rptViewerCustomer();
                frm.ReportName = "InvoiceListAgency.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 1;
                frm.item[0] = Program.oGlobal.MacId.ToString();

                frm.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "Reports..."
        /// <summary>
        /// Dispatches on the exact text of cmbPrintList. Reports that filter by a customer, agent
        /// or transport are refused until that filter is set. A text with no matching branch does
        /// nothing.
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
                    // A covering letter needs a customer: either the parent customer or the child
                    // customer picker must have a selection.
                    if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstCustParty.Focus();
                        return;
                    }
                    else
                    {
                        Invoice_List();
                    }
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstAgent.Focus();
                        return;
                    }
                    else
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
                    else
                        Invoice_List();
                }
                else if (cmbPrintList.Text == "Supp-DueList")
                {
                    btnSuppDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Cust-DueList")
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints bills with their payments for the ticked invoices, within the chosen period and
        /// for the chosen customer, supplier and agent.
        /// </summary>
        public void Print_BillPaymentDetails()
        {
            try
            {
                #region "Grid Selection..."
                string MyReport = "";
                DataGridViewRow constr = new DataGridViewRow();
                constr = dataGridView1.CurrentRow;
                intRow = constr.Index;
                string strSelInvoices = "";
                int selRecs = 0;
                // An empty string means no visible row is ticked, and the method stops before
                // deleting any report data.
                strSelInvoices = Get_Selected_Invoices(ref selRecs);
                if (strSelInvoices == "")
                {
                    MessageBox.Show("Select record to Print....");
                    return;
                }
                #endregion
                //-------Delete RecordS From Rpt_Invoice File------------------------------------------d
                int m = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                //////----------
                string fromdate1 = amPeriod.FromDate.ToShortDateString();
                // Both dates become short-date strings, so their format follows the current
                // culture.
                string todate1 = amPeriod.ToDate.ToShortDateString();
                long customer = 0;
                long suppliernno = 0;
                long agent = 0;
                // For the customer, the child picker's selection takes precedence and the parent
                // party is used only when no child is chosen. The supplier below follows the same
                // rule.
                if (alstCustomer.SelId > 0)
                    customer = alstCustomer.SelId;
                else
                    customer = alstCustParty.SelId;

                if (alstSupplier1.SelId > 0)
                    suppliernno = alstSupplier1.SelId;
                else
                    suppliernno = alstSupplierParty.SelId;

                agent = alstAgent.SelId;
                List<AmisysItem> MyaccountList = new List<AmisysItem>();
                MyaccountList = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());

                // Only the first account of the bank group is used, and its Value is passed as the
                // billnos argument. An empty bank group makes this index throw, and the catch
                // block reports it.
                string billnos = MyaccountList[0].Value.ToString();

                m = Program.ObjInvoiceDL.InsertData_IntoRPTInvoiceForBillWisePaymentDetails(strSelInvoices, billnos, 'Y', fromdate1, todate1, suppliernno, customer, agent);
                MyReport = "BillAgainPayment.rpt";
                ABM_6.Reports.Master.rptViewerCustomer frm = new ABM_6.Reports.Master.rptViewerCustomer();
                frm.ReportName = MyReport.ToString();
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();

                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Get Selected Invoices..."
        /// <summary>
        /// Returns the ids of the ticked, visible rows joined by commas and sets intSelRecs to
        /// their count. For example, ticks on ids 15 and 22 build "15,22,", which is trimmed to
        /// "15,22" with a count of 2. With no ticks it returns "" and a count of 0, and after an
        /// exception it returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string strSelInvoices = "";
                intSelRecs = 0;
                for (int i = 0; i < rows; i++)
                {
                    #region "Grid Selection..."
                    // Rows hidden by the grid are skipped even when ticked, so the ids match what
                    // the user can see.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1.Rows[i].Cells[0].Value))
                        {
                            long InvId = 0;
                            // The id is read by column name "IM_Id" and not by position.
                            InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strSelInvoices = strSelInvoices + InvId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                    #endregion
                }
                if (intSelRecs > 0)
                {
                    // Only the trailing comma is removed, and only when at least one id was added.
                    strSelInvoices = strSelInvoices.Substring(0, strSelInvoices.Length - 1);
                }
                else
                {
                    strSelInvoices = "";
                }
                return strSelInvoices;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        private void cmbDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The reload is skipped until setup has finished, so the default date choice set
                // in Activated does not load the grid before the other filters are ready.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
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
        /// Prints CustomerDueListNew.rpt for the ticked invoices, narrowed by the chosen customer,
        /// supplier, period and agent.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string currFlag = "";
                long customer = 0;
                long supplier = 0;
                int checksel = 0;
                // The returned string is checked against "", which covers the no-ticks case.
                string InvIds = Get_Selected_Invoices(ref checksel);
                if (InvIds == "")
                {
                    MessageBox.Show("select Record To Print", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Here the parent pickers take precedence over the child pickers, the reverse of
                // Print_BillPaymentDetails. With neither chosen, the value stays 0.
                if (alstSupplierParty.SelId > 0)
                    supplier = alstSupplierParty.SelId;
                else if (alstSupplier1.SelId > 0)
                    supplier = alstSupplier1.SelId;

                if (alstCustParty.SelId > 0)
                    customer = alstCustParty.SelId;
                else if (alstCustomer.SelId > 0)
                    customer = alstCustomer.SelId;

                // currFlag is always empty here. The ticked ids go in as the comma-separated
                // string, and the agent id is 0 when no agent is chosen.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(customer, supplier, currFlag, "IC", amPeriod.FromDate, amPeriod.ToDate, InvIds, alstAgent.SelId);
                ABM_6.Reports.Master.rptViewerCustomer frmS = new ABM_6.Reports.Master.rptViewerCustomer();
                frmS.ReportName = "CustomerDueListNew.rpt";
                frmS.ReportPath = Program.oGlobal.RptPath;
                frmS.ParameterFieldCount = 3;
                frmS.item[0] = Program.oGlobal.MacId.ToString();
                frmS.Show();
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
