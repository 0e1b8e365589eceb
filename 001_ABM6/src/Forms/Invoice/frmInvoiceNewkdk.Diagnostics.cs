/*
 * Drives an invoice entry form: it builds the grid columns once on first activation, fills the
 * header and item grid from a saved challan, and sets the rate when an item is picked. Letter and
 * Enter keys in the transport, delivery and remark boxes open a frmList picker filled from a
 * keyword list, and the chosen text is copied back into the box. The item and haste pickers get
 * their position and entries from their ShowList handlers. Every handler that has a body wraps it
 * in the same try/catch. That catch overwrites the shared LogMessage field, shows the text and
 * writes it to the exception log. Grid column 10 holds a marker that dataGridView1_CellEnter reads
 * to decide whether column 34 can be edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Weldano;
using AmisysItem = Amisys.AmisysItem;
using ABM6_Account;
using ABM6_Item;
using ABM6_Challan.Defination;
using ABM_6.MDI;
namespace ABM_6.Forms.Invoice
{
    #region  frmInvoiceNewkdk class (Form)
    public partial class frmInvoiceNewkdk : Form
    {
        /// <summary>
        /// Guards the one-time setup in the Activated handler. Activated fires each time the form
        /// regains focus, so without this flag the columns would be added again and the user's
        /// entries cleared on every return to the form.
        /// </summary>
        private bool columnsInitialised = false;
        /// <summary>
        /// Runs every time the form regains focus, but columns are added and controls cleared
        /// only on the first activation. Focus then goes to the customer list for a new
        /// invoice and to the LR number otherwise.
        /// </summary>
        private void frmInvoiceNewkdk_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme and user rights are applied on every activation, not only the first.
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                if (!columnsInitialised)
                {
                    // The flag is set before the two calls. If AddColumns or Clear_Controls
                    // throws, the catch runs and later activations do not run the setup again.
                    columnsInitialised = true;
                    this.AddColumns();
                    this.Clear_Controls();
                }
                // Runs on every activation, outside the one-time block, so the print-preview
                // checkbox is refilled each time.
                this.Fill_PrintPreview_CheckBox();
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
                // The End entry is written only when no exception occurred; the catch below writes
                // to the exception log instead.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message combines the form name, the current method name found by reflection,
                // the exception message and its source. It is stored in the shared LogMessage
                // field, shown in a message box, then written to the exception log; every handler
                // in this form uses this same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the challan with the given Id and copies its header fields into the form's
        /// controls. It then asks ObjInvoiceDL for the next sales invoice number and adds one grid
        /// row per challan item line. An exception partway through leaves the fields and rows set
        /// before it in place, because the catch does not undo them.
        /// </summary>
        public void Fill_DirectData_FromChallan(long Id)
        {
            try
            {
                ABM6_Challan.Defination.Challan ObjCN = new Challan();
                ObjCN = ObjChallanDL.Read_Challan_271120(Id);
                // The id is turned to text and parsed back with int.Parse, so a value outside the
                // int range throws here and the catch stops the fill.
                alstCustomer.SelId = int.Parse(ObjCN.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjCN.CustName.ToString();
                // The challan date goes into both the invoice date and the challan date pickers.
                dtpDate.Value = ObjCN.Date__IM_Date;
                // The invoice number is a fresh one from ObjInvoiceDL. The challan's own number
                // goes to txtChallanNo below.
                int InvNo = Program.ObjInvoiceDL.GetSalesInvNo();
                txtInvNo.Text = InvNo.ToString();
                txtChallanNo.Text = ObjCN.InvoiceNumber__IM_InvoiceNo.ToString();
                txtLrNo.Text = ObjCN.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjCN.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjCN.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjCN.Date__IM_Date;
                alstAgent.SelId = int.Parse(ObjCN.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjCN.AgentName.ToString();
                alstHaste.SelId = ObjCN.HasteId__IM_HasteId;
                alstHaste.SelText = ObjCN.HasteName;
                // Transport and delivery values are written both to the pick-list controls and to
                // their matching text boxes.
                alstTrasport.SelText = ObjCN.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjCN.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjCN.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjCN.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjCN.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjCN.Remarks1__IM_Remarks1;
                txtpymtdays.Text = ObjCN.PymtDays__IM_PymtDays.ToString();
                ABM6_Item.ItemGroup ObjIG = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> llstChallan = new List<ABM6_Challan.ChallanTransaction>();
                llstChallan = ObjCN.ItemDetail;
                int IT_ID, grpNo;
                // Each item line costs one ReadItem call, which supplies the group number and
                // group name the challan line does not carry.
                for (int i = 0; i < llstChallan.Count; i++)
                {
                    // Inserts one row at index i + 1, so new rows begin below row 0. Insert needs
                    // an index no greater than the current row count, so the grid must already
                    // hold at least one row before the first pass.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // Column 0 holds a serial number starting at 1: the first challan line shows 1
                    // and the third shows 3.
                    dataGridView1[0, i + 1].Value = (i + 1);
                    IT_ID = Convert.ToInt32(llstChallan[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(IT_ID);
                    grpNo = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    // Column 1 receives the challan Id passed to this method, so every row added
                    // here carries the same value.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = grpNo;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = llstChallan[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = llstChallan[i].ItemName.ToString();
                    // Rows marked "I" here keep column 34 read-only, because
                    // dataGridView1_CellEnter checks this marker.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = llstChallan[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = llstChallan[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = llstChallan[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = llstChallan[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = llstChallan[i].Remark1__IT_Remark1.ToString();
                    dataGridView1[22, i + 1].Value = llstChallan[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[23, i + 1].Value = llstChallan[i].Desc3__IT_Desc3.ToString();
                    // Column 33 ends up holding the Pcs text, because the string assignment
                    // further down replaces the double written here.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(llstChallan[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(llstChallan[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(llstChallan[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = llstChallan[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = llstChallan[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = llstChallan[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = llstChallan[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Public entry point that moves focus to the item picker. Any focus error is shown and
        /// logged rather than thrown to the caller.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by ref to the shared KeyPressValidation, which checks the
                // key against that box.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }
        private void alstAgent_Load(object sender, EventArgs e)
        {

        }
        private void gbContainer_Enter(object sender, EventArgs e)
        {

        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting the whole text on entry means the first key typed replaces the old
                // value instead of adding to it. The other Enter handlers below do the same for
                // their boxes.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        /// <summary>
        /// Turns Enter into Tab, so pressing Enter moves to the next control. A form-level KeyPress
        /// only sees keys typed in child controls when the form's KeyPreview is on.
        /// </summary>
        private void frmInvoiceNewkdk_KeyPress(object sender, KeyPressEventArgs e)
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The customer list forwards Enter as Tab on its own, so Enter in the list moves
                // on to the next field.
                if (e.KeyChar == (char)Keys.Return)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void alstDesign_Load(object sender, EventArgs e)
        {

        }
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }
        private void alstItem_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Sets where the item picker opens and its size, measured from the txtTransport box. It
        /// loads the items of the group chosen in cmbGroup and gives them to alstItem.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = txtTransport.Location.X + 150;
                alstItem.Y_Axis = txtTransport.Location.Y + 80;
                alstItem.W_Width = 300;
                alstItem.H_Height = 400;


                ABM6_Item.Item objItem = new ABM6_Item.Item();

                // SelectedItem is cast straight to AmisysItem. If no group is selected, reading
                // obj.Value throws and the catch reports it, so the item list is not loaded.
                AmisysItem obj = (AmisysItem)cmbGroup.SelectedItem;
                objItem.GroupNo__IM_GrpNo = Convert.ToInt32(obj.Value);

                List<ABM6_Item.Item> lst = new List<ABM6_Item.Item>();
                // The "I" argument is passed to the item query along with the group number.
                lst = Program.ObjItemDL.comboItem(Convert.ToInt64(objItem.GroupNo__IM_GrpNo), "I");
                List<AmisysItem> LstItem = new List<AmisysItem>();
                // An empty group shows a warning and returns focus to the group box, leaving
                // alstItem.Items unchanged.
                if (lst.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                for (int i = 0; i < lst.Count; i++)
                {
                    // Each picker entry pairs the item name as text with the item id as its value,
                    // so alstItem.SelId later gives the item id.
                    LstItem.Add(new AmisysItem(lst[i].Name__IM_ItemName, Convert.ToInt32(lst[i].Id__IM_ItemId)));
                }
                alstItem.Items = LstItem;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Decides, on every cell entry, whether the grid can be edited. Only column 34 on a row
        /// other than the last one, whose column 10 is not "I", is made editable. ReadOnly is set
        /// for the whole grid, but because this runs again on each cell entry it acts per cell.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cm = dataGridView1.CurrentCell;
                int TotalRows = dataGridView1.Rows.Count;
                int ColIndex = cm.ColumnIndex;
                int RowIndex = cm.RowIndex;

                // Example with 5 rows: entering column 34 on row 4 (TotalRows - 1) makes the grid
                // read-only. Row 2 with "I" in column 10 is also read-only, while row 2 with any
                // other marker can be edited.
                if (ColIndex == 34 && RowIndex != TotalRows - 1)
                {
                    // A null value in column 10 makes ToString throw. The catch then reports it
                    // and leaves ReadOnly as it was.
                    if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                    {
                        dataGridView1.ReadOnly = true;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = false;
                    }
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Every key down in the transport box opens the keyword picker, not only letters. The text
        /// chosen there replaces the box's content, and focus moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is saved so it can be put back if the picker returns an empty
                // choice.
                string CurrentText = txtTransport.Text.ToString();
                AmisysItem selItem;

                frmList objMms = new frmList();

                objMms.strKeyCode = "Transport";
                // The key number and the FillList argument below are both 12 and must stay equal,
                // so the picker searches the same list it shows.
                objMms.intKeyNo = 12;

                // KeyValue 65 to 90 are the letter keys A to Z. For these, KeyCode.ToString() is
                // the letter itself, so pressing "T" opens the picker with "T" as its starting
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objMms.InputText = e.KeyCode.ToString();
                }

                List<Keyword> myList = new List<Keyword>();
                myList = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lstItm = new List<AmisysItem>();
                for (int i = 0; i < myList.Count; i++)
                {
                    // Each keyword becomes a picker entry with the keyword text as its text and
                    // its group number as its value.
                    lstItm.Add(new AmisysItem(myList[i].KeyValue__Z_KeyValue, myList[i].GrpNo__Z_GrpNo));
                }

                objMms.Myitems = lstItm;
                objMms.X_Axis = txtTransport.Location.X + 20;
                objMms.Y_Axis = txtTransport.Location.Y;
                objMms.W_Width = 320;
                objMms.H_Height = 350;
                // Tells the picker whether it was opened by Enter rather than by typing.
                if (e.KeyCode == Keys.Return) objMms.EnterKeyPressed = true;
                else objMms.EnterKeyPressed = false;
                objMms.ShowDialog();
                // The result is read after ShowDialog returns. A null SelItem makes the next line
                // throw, and the catch reports it.
                selItem = objMms.SelItem;

                txtTransport.Text = selItem.Text;

                SendKeys.Send("{TAB}");
                // An empty selection puts back the text the box had before the key was pressed.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = CurrentText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        /// <summary>
        /// Runs when the item picker's selection changes. It stores the item id globally, then for
        /// a real item sets the metres box to 4.5 and fills the rate from the source chosen by the
        /// ItemRateType setting in the company INI file. A setting other than 1, 2, 4 or 5 leaves
        /// the rate box unchanged.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The id is stored globally even when it is zero or negative; only the rate lookup
                // below is skipped in that case.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {

                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    txtmtrs.Text = "4.5";
                    ABM6_Item.RateList objRL = new ABM6_Item.RateList();
                    // Reads ItemRateType from the SalesInvoiceNew section, with "1" as the default
                    // when the key is missing.
                    string ItemRateType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    // Setting "5" looks up the rate list with master id 0. A non-zero specific
                    // rate is used; otherwise the list's MasterRate is shown.
                    if (ItemRateType == "5")
                    {
                        Int64 MasterId = 0;
                        objRL = Program.ObjRateListDL.ReadItemInvoice(MasterId, alstItem.SelId);
                        if (objRL.Rate__R_Rate != 0)
                        {
                            txtRate.Text = objRL.Rate__R_Rate.ToString();
                        }
                        if (objRL.Rate__R_Rate == 0)
                        {
                            txtRate.Text = objRL.MasterRate.ToString();
                        }
                    }

                    // Setting "2" looks up the rate by the selected customer. For example, if that
                    // customer's rate for the item is 0, the two checks below fall through to
                    // MasterRate.
                    if (ItemRateType == "2")
                    {
                        Int64 MasterId = alstCustomer.SelId;
                        objRL = Program.ObjRateListDL.ReadItemInvoice(MasterId, alstItem.SelId);
                        if (objRL.Rate__R_Rate != 0)
                        {
                            txtRate.Text = objRL.Rate__R_Rate.ToString();
                        }
                        if (objRL.Rate__R_Rate == 0)
                        {
                            txtRate.Text = objRL.MasterRate.ToString();
                        }

                    }

                    // Setting "4" does the same lookup keyed by the selected agent instead of the
                    // customer.
                    if (ItemRateType == "4")
                    {
                        Int64 MasterId = alstAgent.SelId;
                        objRL = Program.ObjRateListDL.ReadItemInvoice(MasterId, alstItem.SelId);
                        if (objRL.Rate__R_Rate != 0)
                        {
                            txtRate.Text = objRL.Rate__R_Rate.ToString();
                        }
                        if (objRL.Rate__R_Rate == 0)
                        {
                            txtRate.Text = objRL.MasterRate.ToString();
                        }
                    }

                    // Setting "1" uses the item's own SaleRate1. A zero sale rate leaves whatever
                    // rate was already in txtRate.
                    if (ItemRateType == "1")
                    {
                        objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (objItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the haste picker at a fixed screen position and fills it with the accounts under
        /// the haste account group held in oGlobal.GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = 600;
                alstHaste.Y_Axis = 250;
                alstHaste.W_Width = 375;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmInvoiceNewkdk_KeyDown(object sender, KeyEventArgs e)
        {

        }
        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// When a sales type is chosen, its account's first contact-person field is used as the
        /// invoice prefix. The next number for that prefix then goes into txtInvNo, and the full
        /// invoice number built from it goes into txtInvoiceNo.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected item's value is parsed as the account id, so a combo entry without
                // a numeric value throws and the catch reports it.
                int Id = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail objAC = new AccountDetail();
                objAC = Program.ObjInvoiceDL.Read(Id);
                txtPrefix.Text = objAC.ContactPerson1__AD_CtPerson1;
                string Type = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Type));
                // txtInvNo is already updated at this point. If its text is not an integer,
                // Convert.ToInt32 throws and txtInvoiceNo keeps its old value.
                int InvoiceNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvoiceNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like the transport picker but uses keyword list 11 for the delivery place. The
        /// text is restored if the choice is empty.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string CurrentText = txtDeliveryAt.Text.ToString();
                AmisysItem selItem;

                frmList objMms = new frmList();

                objMms.strKeyCode = "DeliveryAt";
                objMms.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objMms.InputText = e.KeyCode.ToString();
                }

                List<Keyword> myList = new List<Keyword>();
                myList = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> lstItm = new List<AmisysItem>();
                for (int i = 0; i < myList.Count; i++)
                {
                    lstItm.Add(new AmisysItem(myList[i].KeyValue__Z_KeyValue, myList[i].GrpNo__Z_GrpNo));
                }

                objMms.Myitems = lstItm;
                // The popup is placed from txtTransport's location, so the delivery and transport
                // pickers open at the same spot.
                objMms.X_Axis = txtTransport.Location.X + 20;
                objMms.Y_Axis = txtTransport.Location.Y;
                objMms.W_Width = 320;
                objMms.H_Height = 350;
                if (e.KeyCode == Keys.Return) objMms.EnterKeyPressed = true;
                else objMms.EnterKeyPressed = false;
                objMms.ShowDialog();
                selItem = objMms.SelItem;

                txtDeliveryAt.Text = selItem.Text;

                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = CurrentText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label10_Click(object sender, EventArgs e)
        {

        }
        private void label23_Click(object sender, EventArgs e)
        {

        }
        private void alstHaste_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the keyword picker for the transaction remarks only when the INI key Remarks1 is
        /// "T". The default "F" applies when the key is missing, and then keys pass through with no
        /// picker.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Remark1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (Remark1 == "T")
                {
                    AmisysItem selItem;

                    frmList objMms = new frmList();

                    objMms.strKeyCode = "Remarks2";
                    // Key number 16 is both the picker's key and the FillList argument below; keep
                    // them equal.
                    objMms.intKeyNo = 16;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        objMms.InputText = e.KeyCode.ToString();
                    }

                    List<Keyword> myList = new List<Keyword>();
                    myList = Program.ObjKeywordDL.FillList(16);

                    List<AmisysItem> lstItm = new List<AmisysItem>();
                    for (int i = 0; i < myList.Count; i++)
                    {
                        lstItm.Add(new AmisysItem(myList[i].KeyValue__Z_KeyValue, myList[i].GrpNo__Z_GrpNo));
                    }

                    objMms.Myitems = lstItm;
                    objMms.X_Axis = 195;
                    objMms.Y_Axis = 0;
                    objMms.W_Width = 300;
                    objMms.H_Height = 350;
                    // No Enter flag is passed and no earlier text is kept, so an empty choice
                    // clears txtTranRemarks.
                    objMms.ShowDialog();
                    selItem = objMms.SelItem;

                    txtTranRemarks.Text = selItem.Text;

                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same picker flow for txtRemarks, switched by the INI key Remarks2 and using keyword list
        /// 15. An empty choice clears the box here too.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Remark2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (Remark2 == "T")
                {
                    AmisysItem selItem;

                    frmList objMms = new frmList();

                    objMms.strKeyCode = "Remarks";
                    objMms.intKeyNo = 15;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        objMms.InputText = e.KeyCode.ToString();
                    }

                    List<Keyword> myList = new List<Keyword>();
                    myList = Program.ObjKeywordDL.FillList(15);

                    List<AmisysItem> lstItm = new List<AmisysItem>();
                    for (int i = 0; i < myList.Count; i++)
                    {
                        lstItm.Add(new AmisysItem(myList[i].KeyValue__Z_KeyValue, myList[i].GrpNo__Z_GrpNo));
                    }

                    objMms.Myitems = lstItm;
                    objMms.X_Axis = 195;
                    objMms.Y_Axis = 0;
                    objMms.W_Width = 300;
                    objMms.H_Height = 350;
                    // The picker opens at a fixed position, 195 across and 0 down, the same spot
                    // as the transaction-remarks picker.
                    objMms.ShowDialog();
                    selItem = objMms.SelItem;

                    txtRemarks.Text = selItem.Text;

                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void txtCut_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
    #endregion
}
