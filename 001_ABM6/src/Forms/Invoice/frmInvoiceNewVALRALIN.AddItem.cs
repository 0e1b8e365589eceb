/*
 * Part of an invoice entry form that fills header fields from the chosen customer, loads picker
 * lists and combo boxes, and builds and edits the item lines held in dataGridView1. Grid rows
 * whose column 10 holds "I" are item lines, and several methods scan for them to count lines or
 * detect repeats. btnAdd_Click validates the entry fields and checks for repeats, then calls
 * AddItem, which picks SetAddItemNew or SetAddItemEdit from the shared SaveFlag ("New"/"Edit") and
 * Flag ("N"/"E") values, with IntRow naming the row being edited. AddColumns must rebuild the grid
 * before rows are inserted; Fill_TransactionINvoice calls it itself before copying lines from a
 * list of Challan records, while Fill_ControlsWithData loads a saved invoice into the controls.
 * Every method catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Account;
using ABM6_Reports.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Challan;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewVALRALIN : Form
    {
        #region Events

        #region alstCustomerNew_SelIndexChanged

        /// <summary>
        /// Runs when a customer is picked: reads the full account for alstcustomerNew.SelId and
        /// copies its agent, transport, city, credit days and closing balance into the header
        /// controls, warns when the credit limit is passed, and can copy the customer discount into
        /// the grid. Nothing happens when SelId is zero or negative, so clearing the picker leaves
        /// the previous values in place.
        /// </summary>
        void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string Name;
                long id;
                Name = alstcustomerNew.SelText;
                id = alstcustomerNew.SelId;
                if (id > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    LedgerDL ObjLDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
                    // The account read here replaces the empty Account built above and supplies
                    // every value used below; the LedgerDL instance is not used afterwards in this
                    // method.
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(id);

                    #region Set Agent

                    // A null agent name keeps whatever text the picker already shows, but the id
                    // on the next line is always overwritten from the account.
                    if (ObjAccount.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                    }
                    // The agent id goes through ToString and int.Parse, so a value outside the int
                    // range throws and the catch reports it after the fields above are already
                    // set.
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    #endregion

                    #region Set Transport

                    if (ObjAccount.AccDetails.Transport__AD_Transport != null)
                    {
                        alstTrasport.SelText = ObjAccount.AccDetails.Transport__AD_Transport;
                    }
                    #endregion

                    #region Set Delivery At

                    // The "Delivery At" block copies the same transport value into txtTransport,
                    // so both the transport picker and that text box show the customer's
                    // transport.
                    if (ObjAccount.AccDetails.Transport__AD_Transport != null)
                    {
                        txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                    }
                    #endregion

                    //Set City
                    if (ObjAccount.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = ObjAccount.AccDetails.City__AD_City;
                    }

                    #region Set Payment Days

                    // Credit days are always written, even when the value is zero, replacing any
                    // days typed before the customer was chosen.
                    txtpymtdays.Text = ObjAccount.AccDetails.creditDays__AD_CreditDays.ToString();

                    #endregion

                    #region Customer Discount

                    double dblDiscPer = ObjAccount.AccDetails.Discount__AD_Discount;
                    DateTime dt = dtpDate.Value;
                    #endregion
                    #region Customer Closing

                    double Closing = ObjAccount.Closing__AM_Closing;
                    // The closing text is the amount followed by a space and the sign, for example
                    // "62000 Dr".
                    txtCustClosing.Text = Closing.ToString() + " " + ObjAccount.ClosingSign__AM_ClosingSign.ToString();
                    double CrLimit = ObjAccount.AccDetails.Limit__AD_CreditLimit;

                    // A credit limit of zero or below means no limit is set, so the warning is
                    // shown only for a positive limit that a debit closing balance goes over.
                    if (CrLimit > 0)
                    {
                        // Example: with a limit of 50000 and a closing of 62000, a sign of "Dr"
                        // shows the warning, while a sign such as " cr" is trimmed and upper-cased
                        // to "CR", starts with "C", and so shows nothing.
                        if (Closing > CrLimit && !ObjAccount.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            string message = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CrLimit + " " + Environment.NewLine +
                                             "Outstanding Amount : " + Closing + " ";
                            MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }


                    #endregion
                    #region set customer discount

                    // The INI flag defaults to "F", so the discount is copied only when the
                    // CustDiscoutFlag entry is exactly "T"; values such as "t" or "True" leave the
                    // grid alone.
                    var DiscountPercentage = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    string EditFlag = Convert.ToString(DiscountPercentage);
                    if (EditFlag == "T")
                    {
                        // The discount percentage goes into column 34 of the row at Rows.Count
                        // minus 20, and only when that cell is visible; a grid with fewer than 20
                        // rows makes the index negative and the exception reaches the catch.
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = dblDiscPer;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Name here is the form's Name property, because the local Name declared inside
                // the try block is out of scope in the catch; the message joins form name, method
                // name, exception text and source.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region alstDelivery

        /// <summary>
        /// Builds the delivery-place picker items from keyword list 2, turning each keyword's value
        /// and id into one AmisysItem in the same order.
        /// </summary>
        void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> lstPlace = new List<Keyword>();
                // FillList supplies the list used below, so the empty list created on the line
                // above is discarded.
                lstPlace = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> lstDelivery = new List<AmisysItem>();

                for (int Index = 0; Index < lstPlace.Count; Index++)
                {
                    // An empty keyword list leaves alstDelivery with no items instead of failing.
                    lstDelivery.Add(new AmisysItem(lstPlace[Index].KeyValue__Z_KeyValue, lstPlace[Index].Id__Z_Id));

                }
                //Assign to Place List control
                alstDelivery.Items = lstDelivery;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region cmbSales
        /// <summary>
        /// Reloads cmbSales with every account in the sales group and shows the one whose id
        /// matches the global sales account id.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                // The id used for the default selection below comes from Program.oGlobal.SalesAcc,
                // which replaces the text read from the INI file before it is converted.
                var _Theme = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");

                // Convert to String
                _Theme = Program.oGlobal.SalesAcc.ToString();
                // Convert.ToInt64 throws on text that is not a whole number, and the catch then
                // leaves the combo cleared and empty.
                long _id = Convert.ToInt64(_Theme.ToString());


                // index stays 0 when no account matches, so the first account in the list is
                // shown; when several match, the last one wins.
                int index = 0;
                List<ABM6_Account.Account> lstSalesAcc = new List<ABM6_Account.Account>();

                lstSalesAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                //Fill Combo with List
                if (lstSalesAcc.Count > 0)
                {
                    for (int i = 0; i < lstSalesAcc.Count; i++)
                    {
                        if (_id == lstSalesAcc[i].Id__AM_AccId)
                            index = i;
                        // Each item carries the account name, its id and the first contact person,
                        // with a trailing 0 argument.
                        cmbSales.Items.Add(new AmisysItem(lstSalesAcc[i].Name__AM_AccName.ToString(), lstSalesAcc[i].Id__AM_AccId, lstSalesAcc[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));

                    }
                    // Only the text is set, which makes the matching item appear selected; with no
                    // accounts the combo stays empty and no text is set.
                    cmbSales.Text = cmbSales.Items[index].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion 

        #region alstAgent

        /// <summary>
        /// Places the agent popup relative to the gbWork group box, 650 pixels right and 10 pixels
        /// above its origin, with a fixed 300 by 350 size, and loads every account in the agent
        /// group.
        /// </summary>
        void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;

                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstTrasport

        /// <summary>
        /// Builds the transport picker items from keyword list 1 in the same way
        /// alstDelivery_ShowList builds delivery places from list 2.
        /// </summary>
        void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> lstPlace = new List<Keyword>();
                lstPlace = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> lstTransport = new List<AmisysItem>();

                for (int Index = 0; Index < lstPlace.Count; Index++)
                {
                    lstTransport.Add(new AmisysItem(lstPlace[Index].KeyValue__Z_KeyValue, lstPlace[Index].Id__Z_Id));

                }
                //Assign to Place List control
                alstTrasport.Items = lstTransport;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
         #region Fill_ComboItemGrp

        /// <summary>
        /// Reloads cmbGroup with a leading "--ALL--" entry of id 0 followed by every item group,
        /// and shows the group matching Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstItemGroup = new List<ItemGroup>();
                lstItemGroup = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                // The "--ALL--" entry sits at position 0, so every group's combo position is one
                // more than its list position, which is why i + 1 is used below.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (lstItemGroup.Count > 0)
                {
                    for (int i = 0; i < lstItemGroup.Count; i++)
                    {
                        
                        cmbGroup.Items.Add(new AmisysItem(lstItemGroup[i].Name__IM_ItemName.ToString(), lstItemGroup[i].Id__IM_ItemId));

                        if (lstItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Example: if the global group matches the third group in the list (i
                            // = 2), combo item 3 is shown because item 0 is "--ALL--".
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A global group of 0 shows "--ALL--"; a non-zero group that matches nothing
                    // leaves the combo text as it was, and an empty group list skips both steps.
                    if (Program.oGlobal.ItemGroup == 0)
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        
        #region  AddColumns
        /// <summary>
        /// Empties the grid and rebuilds its columns and starting rows from the "SalesInvoiceNew"
        /// layout, then hides row 0.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged stays false while the grid is cleared and rebuilt and is set true
                // only after SetGridViewInvoice returns; if the rebuild throws, it is left false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // AllowUserToAddRows is off, so rows appear only through the Rows.Insert calls in
                // this form.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);

                blnGridChanged = true;

                // Row 0 must exist after the layout is applied; if SetGridViewInvoice creates no
                // rows, this index throws and the catch reports it.
                dataGridView1.Rows[0].Visible = false;
                int k = dataGridView1.Rows.Count;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Duplicate_ItemEntry

        /// <summary>
        /// Asks whether a repeated item may be added; a No answer returns, and with either answer
        /// the method ends without changing anything.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult check = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                                                     MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (check == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region SetAddItemNew

        /// <summary>
        /// Adds one new item line built from the entry controls, first asking before an item
        /// already in the grid is added again.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int i;
                int index = 1;
                string Check = "";
                int j = dataGridView1.Rows.Count;
                // The repeat scan covers rows 0 up to Rows.Count minus 35, so rows in the last 34
                // positions are never compared, and with 34 rows or fewer the loop does not run.
                for (i = 0; i < j - 34; i++)
                {
                    // A row counts only when column 10 is "I" and column 4 equals the picked item
                    // id; each scanned row needs non-null values in columns 10 and 4, or ToString
                    // throws and the line is not added.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Check = "T";
                        }
                    }
                }
                if (Check.ToString() == "T")
                {
                    DialogResult check = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                                                         MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (check == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                // index starts at 1 and gains one for every item row, so with three rows marked
                // "I" the new row is inserted at position 4 and gets serial 4 in column 0.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                        index++;
                }
                // The row is inserted before any value is converted, so a quantity or rate that is
                // not a number throws after the insert and leaves the row holding only the cells
                // set up to that point.
                dataGridView1.Rows.Insert(index, 1);
                dataGridView1[0, index].Value = index;
                dataGridView1[1, index].Value = alstcustomerNew.SelId;
                // cmbGroup.SelectedItem is cast to AmisysItem and its Value and Text are copied,
                // so a combo with nothing selected makes c null and the next line throws.
                AmisysItem c = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, index].Value = c.Value;
                dataGridView1[3, index].Value = c.Text;
                dataGridView1[4, index].Value = alstItem.SelId;
                dataGridView1[5, index].Value = alstItem.SelText;
                dataGridView1[6, index].Value = txtCategory.Text;
                dataGridView1[7, index].Value = cmbGodwon.Text;
                dataGridView1[8, index].Value = txtRollNo.Text;
                dataGridView1[11, index].Value = txtBox.Text;
                dataGridView1[10, index].Value = "I";
                // Quantity and rate are stored as doubles here, while SetAddItemEdit stores them
                // as the raw text.
                dataGridView1[29, index].Value = Convert.ToDouble(txtMeterQty.Text.ToString());
                dataGridView1[31, index].Value = "M";
                dataGridView1[34, index].Value = Convert.ToDouble(txtRate.Text);

                double x = Convert.ToDouble(txtMeterQty.Text);
                double y = Convert.ToDouble(txtRate.Text);
                // The line amount in column 35 is quantity times rate, for example 12.5 × 80 =
                // 1000.
                double z = x * y;
                dataGridView1[35, index].Value = (z);
                // Moving the current cell to the last row and then to the new row leaves the new
                // row's first cell current.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, index];
                // j is the row count from before the insert, so row j is the row that was last
                // before the new line went in, and its columns 29 and 35 are shown in txtP and
                // txtTotal.
                txtP.Text = dataGridView1[29, j].Value.ToString();
                txtTotal.Text = dataGridView1[35, j].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region SetAddItemEdit

        /// <summary>
        /// Overwrites the grid row at IntRow with the values in the entry controls, then switches
        /// the form back to add mode.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int i = IntRow;
                int j = dataGridView1.Rows.Count;

                // Empty quantity or rate text becomes "0"; the second pair of checks below repeats
                // the first and finds nothing left to change.
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                if (txtMeterQty.Text == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                // A zero or negative quantity or rate asks for confirmation, and No leaves the row
                // and add mode as they were.
                if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 ||
                    Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult check = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Question);
                    if (check == DialogResult.No)
                    {
                        return;
                    }
                }
                // IntRow must point at an existing row; an index outside the grid throws and the
                // catch leaves Flag at its current value.
                dataGridView1[1, i].Value = alstcustomerNew.SelId;
                AmisysItem c = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, i].Value = c.Value;
                dataGridView1[3, i].Value = c.Text;
                dataGridView1[4, i].Value = alstItem.SelId.ToString();
                dataGridView1[5, i].Value = alstItem.SelText.ToString();
                dataGridView1[6, i].Value = txtCategory.Text;
                dataGridView1[7, i].Value = cmbGodwon.Text;
                dataGridView1[8, i].Value = txtRollNo.Text;
                dataGridView1[11, i].Value = txtBox.Text;
                dataGridView1[10, i].Value = "I";
                // Unlike SetAddItemNew, quantity and rate go into columns 29 and 34 as text, while
                // the amount in column 35 is a double.
                dataGridView1[29, i].Value = txtMeterQty.Text.ToString();
                dataGridView1[31, i].Value = "M";
                dataGridView1[34, i].Value = txtRate.Text;

                double x = Convert.ToDouble(txtMeterQty.Text);
                double y = Convert.ToDouble(txtRate.Text);
                double z = x * y;
                dataGridView1[35, i].Value = (z);

                // Setting Flag to "N" and the button caption to "&Add" returns the form to add
                // mode, so the next AddItem call inserts a new row.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Add Item
        /// <summary>
        /// Chooses between adding and editing a line: it works only when SaveFlag is "New" or
        /// "Edit", then Flag "N" adds a row, "E" updates row IntRow, and any other Flag does
        /// nothing; the Id argument is not read.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnAdd_click

        /// <summary>
        /// Checks the entry fields in a fixed order (item, case number in txtRollNo, cut number in
        /// txtCategory, quantity), stops at the first empty one and focuses it, then rejects a line
        /// that repeats an existing one before handing it to AddItem.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (txtRollNo.Text == "")
                {
                    MessageBox.Show("Please Enter CaseNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRollNo.Focus();
                    return;
                }
                if (txtCategory.Text == "")
                {
                    MessageBox.Show("Please Enter Cut No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCategory.Focus();
                    return;
                }

                // Only the exact text "0" counts as no quantity here, so "0.0" passes and later
                // reaches the zero-value prompt in SetAddItemEdit or is stored as zero by
                // SetAddItemNew.
                if (txtMeterQty.Text.ToString() == "" || txtMeterQty.Text.ToString() == "0")
                {
                    MessageBox.Show("Please enter Qty", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMeterQty.Focus();
                    return;
                }

                string result = "";
                int TotRows = dataGridView1.Rows.Count;
                AmisysItem c = (AmisysItem)cmbGroup.SelectedItem;
                // A grid line counts as a repeat when its case number (column 8), item id (column
                // 4) and cut number (column 6) all match the entry; the loop stops at the first
                // match.
                for (int Index = 0; Index < TotRows; Index++)
                {
                    if (dataGridView1[10, Index].Value.ToString() == "I")
                    {
                        // While editing, the row at IntRow is skipped so that a line saved with
                        // its own values is not reported as a repeat of itself.
                        if (Flag == "E" && Index == IntRow)
                        {

                        }
                        else
                        {
                            if (dataGridView1[8, Index].Value.ToString() == txtRollNo.Text)
                            {
                                if (dataGridView1[4, Index].Value.ToString() == alstItem.SelId.ToString())
                                {
                                    if (dataGridView1[6, Index].Value.ToString() == txtCategory.Text.ToString())
                                    {
                                        result = "T";
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // The stored invoices are checked as well, with the godown text and GvId included,
                // so a line is rejected when either the grid or the database already holds it.
                bool CheckDupCaseNO = Program.ObjInvoiceDL.IsDuplicateCaseNo_VALRALIN(txtRollNo.Text.ToString(), alstItem.SelId, txtCategory.Text.ToString(), cmbGodwon.Text.ToString(), GvId);
                if (CheckDupCaseNO == true)
                {
                    result = "T";
                }
                if (result.ToString() == "T")
                {
                    MessageBox.Show("Case No Alredy Exits.You Can Not Add This Item.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRollNo.Focus();
                    return;
                }
                // A new invoice adds the line directly; in edit mode ItemId is set from txtid
                // first, and empty or non-numeric text there throws, so the line is not added and
                // the fields are not cleared.
                if (SaveFlag == "New")
                {
                    AddItem(0);
                    Clear_GridTextBoxes();

                }
                else if (SaveFlag == "Edit")
                {
                    ItemId = Convert.ToInt64(txtid.Text);
                    long a = alstItem.SelId;
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region ClearGrid
        /// <summary>
        /// Empties the item entry fields after a line is added; focus moves to cmbGroup before the
        /// remaining boxes are cleared, while the group, godown and customer choices stay as they
        /// are.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtMeterQty.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                cmbGroup.Focus();
                txtRollNo.Text = "";
                txtBox.Text = "";
                txtCategory.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill Challan Transaction
        /// <summary>
        /// Rebuilds the grid and adds one item line for every item detail of every Challan in the
        /// list, looking up each item's group by reading the item and then its group record.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int groupno;
                int itemno;
                ABM6_Item.ItemGroup ObjItemCreation = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int ChallanCtr = ObjlstChallanTran.Count;
                // AddColumns clears all existing rows, so any lines typed before this call are
                // lost, and an empty Challan list leaves only the rebuilt layout.
                AddColumns();
                int row = 0;

                for (int ChallanLp = 0; ChallanLp < ChallanCtr; ChallanLp++)
                {               
                    
                    for (int i = 0; i < ObjlstChallanTran[ChallanLp].ItemDetail.Count; i++)
                    {
                        
                        row++;

                       
                        // The grid row runs on across all delivery notes, starting at row 1.
                        dataGridView1.Rows.Insert(row, 1);
                        dataGridView1[0, row].Value = row;

                        // The item id goes through ToString and Convert.ToInt32, so an id beyond
                        // the int range throws and stops the copy at that line, keeping the rows
                        // already added.
                        itemno = Convert.ToInt32(ObjlstChallanTran[ChallanLp].ItemDetail[i].ItemId__IT_ItemId.ToString());

                        ObjItem = Program.ObjItemDL.ReadItem(itemno);

                        groupno = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                        ObjItemCreation = Program.ObjItemDL.ReadGrpItem(groupno);
                        // Column 1 is set to the text "1" for every copied line, while
                        // SetAddItemNew stores the picked customer id there.
                        dataGridView1[1, row].Value = "1";
                        dataGridView1[2, row].Value = groupno;
                        dataGridView1[3, row].Value = ObjItemCreation.Name__IM_ItemName;
                        dataGridView1[4, row].Value = ObjlstChallanTran[ChallanLp].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, row].Value = ObjlstChallanTran[ChallanLp].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, row].Value = "I";
                        dataGridView1[6, row].Value = ObjlstChallanTran[ChallanLp].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, row].Value = ObjlstChallanTran[ChallanLp].ItemDetail[i].Desc2__IT_Desc2;
                        // Stock quantity, invoiced quantity and pieces become doubles in columns
                        // 32, 33 and 28; a value that does not parse as a number throws and ends
                        // the copy.
                        dataGridView1[32, row].Value = Convert.ToDouble(ObjlstChallanTran[ChallanLp].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, row].Value = Convert.ToDouble(ObjlstChallanTran[ChallanLp].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28,row].Value = Convert.ToDouble(ObjlstChallanTran[ChallanLp].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        // Meters are converted to a double, so text like "12.5" is kept; the unit
                        // code goes into column 31.
                        dataGridView1[29, row].Value = Convert.ToDouble(ObjlstChallanTran[ChallanLp].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[31, row].Value = "M";
                        // Rate and subtotal are copied as text, not recomputed, so column 35 keeps
                        // the Challan's own subtotal even when it differs from quantity times
                        // rate.
                        dataGridView1[34, row].Value = ObjlstChallanTran[ChallanLp].ItemDetail[i].Rate__IT_Rate.ToString();

                        dataGridView1[35, row].Value = (ObjlstChallanTran[ChallanLp].ItemDetail[i].SubTotal__IT_SubTotal.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill Controls

        /// <summary>
        /// Loads invoice Id (read with type "I") into the header controls, then fills its grid
        /// lines and charges, and finally shows the stored bill amount.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                //Read Invoice
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");

                // Fill Invoice
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The customer and agent ids go through int.Parse, so a value outside the int
                // range throws and leaves the rest of the controls unfilled.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // EditDirectFlag becomes "T" only when the invoice lists challan ids; otherwise it
                // keeps whatever value it held before this call.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    EditDirectFlag = "T";
                }
                
                
                int index = 0;
                AmisysItem amiItem;
                // The sales combo must already be filled by fill_comboSales; the last item whose
                // Value matches the invoice's sales account is shown, and with no match the text
                // stays as it was.
                for (index = 0; index < cmbSales.Items.Count; index++)
                {
                    amiItem = new AmisysItem();
                    amiItem = (AmisysItem)cmbSales.Items[index];
                    if (amiItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = amiItem.Text;
                    }

                }

                // Only the exact value "Cash" selects "Cash Sale"; any other value, including an
                // empty one, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;

                #region agent
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                
                #endregion

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                #region haste
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                
                #endregion

                #region Transport

                // The transport and delivery values feed both the picker text and the matching
                // text box; their ToString calls throw if the stored value is null.
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                #endregion

                #region Delivery At

                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                #endregion

                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtNetPer.Text = ObjInvoice.CommPer__IM_CommPer.ToString();
                // Fillgv runs before FillSetChargesAndTotal, and blnGridChanged is set true only
                // after both have run.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                blnGridChanged = true;
                // The received amount and its label are made visible only for a positive amount;
                // for zero or less they keep their current visibility and text.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // The stored bill amount replaces txtTotal after charges and totals are filled, so
                // the saved figure is shown even if the recomputed total differs.
                txtTotal.Text = (ObjInvoice.BillAmt__IM_BillAmt).ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #endregion
    }
}
