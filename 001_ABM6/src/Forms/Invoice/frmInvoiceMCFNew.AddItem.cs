/*
 * Builds and edits the item lines of an invoice form and fills its header controls from customer
 * and invoice records. Choosing a customer reads that account into payment days, agent, transport,
 * commission and rate-list controls, and warns when the closing balance is above the credit limit.
 * SetAddItemNew checks the entry boxes, looks for the same item on another line, then either
 * inserts a new grid row or overwrites the row in IntRow, and finally clears the entry boxes.
 * Fill_ControlsWithData loads a saved invoice into the controls and then calls Fillgv and
 * FillSetChargesAndTotal. The methods share IntRow, Flag, blnGridChanged and LogMessage, and every
 * method catches its own exceptions, shows the text and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Web.Script.Serialization;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Microsoft.Office.Interop;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Weldano;
using ObbeNix;
using ABM6_Account;
using ABM6_Item;
using MySql.Data.MySqlClient;
using ABM6_Invoice;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMCFNew : Form
    {
        /// <summary>
        /// Index of the grid row being edited, or -1 when none is. SetAddItemNew leaves this row
        /// out of the duplicate check and writes into it when Flag is not "N". Clear_GridTextBoxes
        /// sets it back to -1 after each add.
        /// </summary>
        public int IntRow = -1;
        /// <summary>
        /// Runs only when a customer with SelId above 0 is chosen and the account read returns at
        /// least one row. Every value comes from row 0 of that table, and a blank column leaves the
        /// control it feeds unchanged.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable DTCust = (new DataTable());
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref DTCust);
                    if (DTCust.Rows.Count > 0)
                    {
                        txtpymtdays.Text = DTCust.Rows[0]["AD_CreditDays"].ToString();
                        
                        // The agent is replaced only when AD_AgentId1 has text. int.Parse throws
                        // on text that is not a whole number, and the catch below reports it.
                        if (DTCust.Rows[0]["AD_AgentId1"] != null && DTCust.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(DTCust.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = DTCust.Rows[0]["SubAgent"].ToString();
                        }
                        txtTransport.Text = DTCust.Rows[0]["AD_Transport"].ToString();
                        txtCity.Text = DTCust.Rows[0]["AD_DeliveryAt"].ToString();
                        // Commission and credit days are copied only when present, so a value the
                        // user already typed stays when the account has none.
                        if (DTCust.Rows[0]["AD_Comm"] != null && DTCust.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = DTCust.Rows[0]["AD_Comm"].ToString();
                        }
                        if (DTCust.Rows[0]["AD_CreditDays"] != null && DTCust.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = DTCust.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // All three amounts start at 0, so a blank discount, balance or limit
                        // counts as zero in the checks below.
                        double Discount = 0;double Dbamt = 0; double CrLimit = 0;
                        if (DTCust.Rows[0]["AD_Discount"] != null && DTCust.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(DTCust.Rows[0]["AD_Discount"].ToString());
                        }
                        if (DTCust.Rows[0]["AB_Closing"] != null && DTCust.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            Dbamt = Convert.ToDouble(DTCust.Rows[0]["AB_Closing"].ToString());
                        }
                        if (DTCust.Rows[0]["AD_CreditLimit"] != null && DTCust.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CrLimit = Convert.ToDouble(DTCust.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        string shortmsg;
                        // A limit of 0 or less turns the check off. With a limit of 50000 and a
                        // closing balance of 62000 the message appears; a balance of exactly 50000
                        // does not trigger it, because the test is strictly greater. The message
                        // is only a warning, and the customer stays selected.
                        if (CrLimit > 0)
                        {
                            if (Dbamt > CrLimit)
                            {
                                shortmsg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CrLimit + " "
                                + Environment.NewLine + "Outstanding Amount : " + Dbamt + " ";
                                MessageBox.Show(shortmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        // The INI flag defaults to "F". Only "T" copies the account discount into
                        // the grid.
                        string custdisc = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                        if (custdisc == "T")
                        {
                            // The target cell is column 34 of the row 20 places before the grid's
                            // row count; with 40 rows that is row 20. It is written only when that
                            // cell is visible.
                            if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 20].Value = Discount;
                            }
                        }
                        // Value stays 0 when the account has no rate list. The loop sets the combo
                        // text for every item whose Value matches, so the last match wins, and the
                        // text does not change when nothing matches.
                        int Value = 0;
                        if (DTCust.Rows[0]["AD_RatelistId"] != null && DTCust.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            Value = int.Parse(DTCust.Rows[0]["AD_RatelistId"].ToString());
                        }

                        for (int iList = 0; iList < cmbratelist.Items.Count; iList++)
                        {
                            Weldano.AmisysItem ratelist = new Weldano.AmisysItem();
                            ratelist = (Weldano.AmisysItem)cmbratelist.Items[iList];
                            if (ratelist.Value == Value)
                            {
                                cmbratelist.Text = ratelist.Text;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Error text has the form "Err ~ form ~ method() : message Source : source". It is
                // kept in the shared LogMessage field, shown to the user and then written to the
                // exception log. The other catch blocks in this form use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads keyword list 2 into the delivery picker. Each keyword becomes an AmisysItem that
        /// pairs its text with its id, so a selection yields the keyword id.
        /// </summary>
        void alstDelivery_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> lstModel = new List<ABM6_Item.Keyword>();
                // The list returned by FillList takes the place of the empty list created on the
                // line above.
                lstModel = Program.ObjKeywordDL.FillList(2);

                List<Weldano.AmisysItem> objnew = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstModel.Count; i++)
                {
                    objnew.Add(new Weldano.AmisysItem(lstModel[i].KeyValue__Z_KeyValue, lstModel[i].Id__Z_Id));
                }
                this.alstDelivery.Items = objnew;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the sales-account combo with the accounts in the sales group and preselects the
        /// default sales account.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                string sSalesAccount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                // The account to preselect comes from Program.oGlobal.SalesAcc. Convert.ToInt64
                // throws if that value is not numeric, and the catch reports it.
                sSalesAccount = Program.oGlobal.SalesAcc.ToString();
                long iSalesAccount = Convert.ToInt64(sSalesAccount.ToString());
                int ComboSelect = 0;
                List<ABM6_Account.Account> lstModel = new List<ABM6_Account.Account>();
                lstModel = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(),"","","");

                if (lstModel.Count > 0)
                {
                    for (int i = 0; i < lstModel.Count; i++)
                    {
                        // ComboSelect keeps the index of the last matching account. Because it
                        // starts at 0, the first account is selected when none match. Each combo
                        // item holds the account name, id and first contact person.
                        if (iSalesAccount == lstModel[i].Id__AM_AccId)
                        {
                            ComboSelect = i;
                        }
                        cmbSales.Items.Add(new Weldano.AmisysItem(lstModel[i].Name__AM_AccName.ToString(), lstModel[i].Id__AM_AccId, lstModel[i].AccDetails.ContactPerson1__AD_CtPerson1,0));
                    }
                    // Runs only when the group has accounts. An empty group leaves the combo empty
                    // and selects nothing.
                    cmbSales.Text = cmbSales.Items[ComboSelect].ToString();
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
        /// Sets the agent picker's popup to 580 pixels right and 130 pixels down from the gbWork
        /// group box, 420 by 350 pixels in size. It also limits the list to the agent group number
        /// and names the settings section the list uses. No items are loaded here.
        /// </summary>
        void alstAgent_ShowList()
        {
            try
            {
                this.alstAgent.X_Axis = this.gbWork.Location.X + 580;
                this.alstAgent.Y_Axis = this.gbWork.Location.Y + 130;
                this.alstAgent.W_Width = 420;
                this.alstAgent.H_Height = 350;
                this.alstAgent.objCmp = Program.MyCmp2;
                this.alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                this.alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like alstDelivery_ShowList, but uses keyword list 1 for the transport picker.
        /// </summary>
        void alstTrasport_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> lstModel = new List<ABM6_Item.Keyword>();
                lstModel = Program.ObjKeywordDL.FillList(1);

                List<Weldano.AmisysItem> objnew = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstModel.Count; i++)
                {
                    objnew.Add(new Weldano.AmisysItem(lstModel[i].KeyValue__Z_KeyValue, lstModel[i].Id__Z_Id));
                }
                this.alstTrasport.Items = objnew;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the item-group combo with "--ALL--" (value 0) first, then one entry per group, and
        /// selects the group in Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lstModel = new List<ABM6_Item.ItemGroup>();
                lstModel = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--",0));
                if (lstModel.Count > 0)
                {
                    for (int i = 0; i < lstModel.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lstModel[i].Name__IM_ItemName.ToString(),lstModel[i].Id__IM_ItemId));
                        if(lstModel[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Because "--ALL--" takes index 0, the group at list position i sits
                            // at combo index i + 1. For example, the third group (i = 2) is combo
                            // item 3.
                            cmbGroup.Text = cmbGroup.Items[i+1].ToString();
                        }

                    }
                    // A global group of 0 selects "--ALL--". This step runs only when at least one
                    // group exists.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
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
        /// Rebuilds the item grid from the "SalesInvoiceNew" layout. blnGridChanged is false while
        /// the rows and columns are cleared and rebuilt, and true once the layout is in place.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // The layout must leave at least one row. Row 0 is hidden, and if it does not
                // exist the exception is caught and reported.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Moves the entry boxes into the grid as one item line. Each "No" answer and the
        /// missing-item check return before the grid is changed, and those paths skip the reset at
        /// the end.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }

                // Blank quantity, rate and cut boxes become "0" so the numeric conversions below
                // do not fail on empty text. Text that is not a number still throws and is
                // reported by the catch.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }
                // The unit decides which quantity is checked: MTRS (compared without regard to
                // case) checks txtCut, and any other unit checks txtPcs. A value of zero or less
                // asks the user, and only "No" stops the add and focuses that box.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtCut.Text.ToString())<= 0)
                    {
                        DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult != DialogResult.No)
                        {
                        }
                        else
                        {
                            txtCut.Focus();
                            return;
                        }
                    }
                }
                else
                {
                     if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult != DialogResult.No)
                        {
                        }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                // The rate goes through the same confirmation whatever the unit.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult != DialogResult.No)
                    {
                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int iCnt = 1;
                string DupFound = "";
                int iRowCount = dataGridView1.Rows.Count;

                // The scan covers rows 0 through Rows.Count - 35, so the last 34 rows are never
                // checked; with 40 rows only rows 0 to 5 are checked. A row counts when column 10
                // is "I" and column 4 holds the chosen item id. The row being edited is skipped so
                // it does not match itself.
                for (int i = 0; i < (iRowCount - 34); i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DupFound = "T";
                        }
                    }
                }
                
                // A duplicate only asks for confirmation. "Yes" adds the line anyway, and "No"
                // returns with the item picker focused.
                if (DupFound.ToString() == "T")
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult != DialogResult.No)
                    {
                    }
                    else
                    {

                        alstItem.Focus();
                        return;
                    }
                }
                // In new mode the insert position is 1 plus the number of "I" rows. With three
                // item rows iCnt becomes 4, and one empty row is inserted at index 4. In edit mode
                // the existing row at IntRow is overwritten instead.
                if (Flag == "N")
                {
                    for (int i = 0; i <= (dataGridView1.Rows.Count - 1); i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            iCnt = iCnt + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(iCnt, 1);
                }
                else
                {
                    iCnt = IntRow;
                }
                // Column 0 gets the row index as its serial number, and column 10 is set to "I" so
                // later scans and counts treat this row as an item line.
                dataGridView1[0, iCnt].Value = iCnt;
                dataGridView1[1, iCnt].Value = 0; // Item Transcation Id
                dataGridView1[2, iCnt].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, iCnt].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, iCnt].Value = alstItem.SelId;
                dataGridView1[5, iCnt].Value = alstItem.SelText;
                dataGridView1[7, iCnt].Value = txtDesign.Text;
                dataGridView1[21, iCnt].Value = txtItemRemarks.Text;
                dataGridView1[23, iCnt].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, iCnt].Value = "I";
                // The cut value goes into both columns 26 and 29, and the pieces value into both
                // 28 and 33. Pieces and rate are stored as doubles, while the cut is stored as
                // text.
                dataGridView1[26, iCnt].Value = txtCut.Text.ToString();
                dataGridView1[28, iCnt].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, iCnt].Value = txtCut.Text.ToString();
                // This test is case-sensitive: only the exact text "PCS" gives "P", and anything
                // else gives "M".
                if (this.cmbPCSMtrs.Text == "PCS")
                    dataGridView1[31, iCnt].Value = "P";
                else
                    dataGridView1[31, iCnt].Value = "M";
                dataGridView1[33, iCnt].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, iCnt].Value = double.Parse(txtRate.Text);

                // The quantity is chosen with the same case-insensitive MTRS test used during
                // validation, so the amount uses the quantity that was checked.
                double qty1 = Convert.ToDouble(cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS" ? txtCut.Text : txtPcs.Text);
                double rate = Convert.ToDouble(txtRate.Text);
                // The line amount is pieces times rate, or metres times rate when the unit is
                // MTRS. For example, 10 × 250 = 2500.
                double totalRateInAmount = qty1 * rate;
                dataGridView1[35, iCnt].Value = totalRateInAmount;
                dataGridView1[21, iCnt].Value = txtItemRemarks.Text;
                dataGridView1.CurrentCell = dataGridView1[0, iCnt];

                // Pieces and total are copied from columns 28 and 35 of the last grid row. They
                // show whatever that row holds at this moment; the new line's values are not added
                // up here.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Putting Flag back to "N" and the caption back to "&Add" makes the next click add
                // a new line. Clear_GridTextBoxes then sets IntRow to -1.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The focus step runs whether or not SetAddItemNew added the line, so it can move focus
        /// away from a box that validation had just focused.
        /// </summary>
        void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();

                // AddItemFocus defaults to "Group". "Item" focuses the item picker, "Barcode"
                // leaves focus where it is, and any other value focuses the group combo.
                string s = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (s == "Item")
                {
                    alstItem.Focus();
                }
                else if (s == "Barcode")
                {

                }
                else
                {
                    cmbGroup.Focus();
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
        /// Resets IntRow to -1 and blanks the item entry boxes. Flag is not changed. Focus goes to
        /// the group combo before the design box is cleared.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                txtCut.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the invoice with this id, using type "I", into the header controls and grid. If a
        /// step throws, the remaining steps are skipped and the error is reported.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                txtid.Text = (Convert.ToInt64(ObjInvoice.Id__IM_Id)).ToString();
                // int.Parse throws if the stored customer or agent id does not fit in an int. The
                // picker's id and text are set directly from the invoice, not looked up.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // EditDirectFlag becomes "T" when the invoice has challan ids. It is not reset
                // here when they are empty.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                    EditDirectFlag = "T";
                // Selects every sales account whose value equals the invoice's sales account, so
                // the last match wins. If none match, the combo text stays as it was.
                for (int j = 0; j < cmbSales.Items.Count; j++)
                {
                    Weldano.AmisysItem amisyis = new Weldano.AmisysItem();
                    amisyis = (Weldano.AmisysItem)cmbSales.Items[j];
                    if (amisyis.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = amisyis.Text;
                    }
                }
                // Only 'Q' shows "Qty"; any other commission flag shows "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }
                // Only the exact text "Cash" shows "Cash Sale"; anything else, including other
                // letter cases, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                    cmbCashCredit.Text = "Cash Sale";
                else
                    cmbCashCredit.Text = "Credit Sale";
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = (ObjInvoice.InvNo__IM_InvNo).ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = (ObjInvoice.Suffix__IM_Suffix).ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                // The transport and delivery pickers get only their text, with no id, and the same
                // text is copied into the matching text boxes.
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                // The grid lines are filled before charges and totals are set, and blnGridChanged
                // is set to true only after both calls finish.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                blnGridChanged = true;
                // A received amount above 0 shows the received label and box and disables the
                // customer picker. An invoice with money already received therefore cannot have
                // its customer changed here.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The total box is set after FillSetChargesAndTotal, so it shows the saved bill
                // amount.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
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
        /// Resets the form for a new invoice. It runs the shared theme clear first and then sets
        /// the pickers, boxes and combos this form needs.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                // The cash/credit combo is rebuilt each time, with "Credit Sale" at index 0 as the
                // default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // DefaultUnit defaults to "P", which selects PCS. Any other value selects MTRS.
                string s = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (s == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }
                // The number of bales starts at 1 after the reset.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shared buffer for error text, written by every catch block in the form just before it is
        /// shown and logged.
        /// </summary>
        private string LogMessage;

        #region System Region
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox gbWork;
        /// <summary>
        /// Its columns come from the "SalesInvoiceNew" grid layout. The code here uses column 4 for
        /// the item id, 10 for the row type ("I" for item lines), 34 for the rate and 35 for the
        /// line amount.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private ObbeNix.ObbeNix alstTrasport;
        private ObbeNix.ObbeNix alstDelivery;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.TextBox txtTrnasBaleNo;
        private System.Windows.Forms.TextBox txtCut;
        private System.Windows.Forms.TextBox txtDesign;
        private System.Windows.Forms.TextBox txtRate;
        /// <summary>
        /// Holds the pieces count. SetAddItemNew turns a blank value into "0" and stores it as a
        /// double in columns 28 and 33.
        /// </summary>
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.ComboBox cmbratelist;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        /// <summary>
        /// Its SelId above 0 starts the account lookup in alstcustomerNew_SelIndexChanged, and it
        /// is disabled when a loaded invoice already has a received amount.
        /// </summary>
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private ComboBox cmbComm;
        private ObbeNixGrid alstAgent;
        private ObbeNixGrid alstHaste;
        #endregion
    }
}
