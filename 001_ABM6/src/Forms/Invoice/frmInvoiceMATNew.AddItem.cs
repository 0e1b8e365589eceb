/*
 * Runs the item-entry side of a sales invoice form. Picking a customer fills in party details and
 * checks the credit limit. The list and combo loaders fill the agent, transport, delivery, sales
 * account and item group pickers, and the Add button checks the entry fields and writes one item
 * row into dataGridView1 by fixed column indexes: column 10 holds "I" on item rows, column 4 the
 * item id and column 6 the serial number. Shared form state links the steps: Flag is "N" for a new
 * row and anything else for editing the row in IntRow, SRFlag numbers rows on challan-linked
 * invoices, and blnGridChanged is false while the grid is rebuilt. Fill_ControlsWithData loads a
 * saved invoice into the same controls and needs the sales combo filled first so the invoice's
 * account can be matched. Every method catches its own exceptions, shows the message and writes it
 * to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using System.Reflection;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Account;
using LorraTor;
using ABM6_Reports.DataLayer;
using ClassLibrary1;
using CrystalDecisions.Windows.Forms;
using ObbeNix;
using ABM6_Item;
using ABM6_Reports;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMATNew : Form
    {
        /// <summary>
        /// Fills the party fields from the selected customer's account and warns when a debit
        /// balance is over the credit limit. When the company INI enables it, it also writes the
        /// account discount into the grid.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string cname = alstcustomerNew.SelText;
                long cid = alstcustomerNew.SelId;
                // A SelId of zero means no customer is picked, and every field keeps its current
                // value.
                if (cid > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    #region OutStanding of Customer
                    ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
                    // All values below come from this one account read, so the account read, its
                    // AccDetails and their fields must be non-null for the later ToString calls
                    // and assignments to work.
                    objAccount = Program.ObjAccountDL.ReadAccountNew(cid);
                    if (objAccount.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = objAccount.AccDetails.AgentName1;
                    }                   
                    // The agent id is copied even when the agent name is null, so the list can
                    // hold an id with its old text; int.Parse throws past the int range and ends
                    // in the catch below.
                    alstAgent.SelId = int.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    //============================
                    if(objAccount.AccDetails.Transport__AD_Transport!=null)
                    {
                        alstTrasport.SelText = objAccount.AccDetails.Transport__AD_Transport;
                    }
                    // The same transport text goes to both the picker and the plain text box, so
                    // the two always show the same value after a customer change.
                    if(objAccount.AccDetails.Transport__AD_Transport!=null)
                    {
                        txtTransport.Text = objAccount.AccDetails.Transport__AD_Transport.ToString();
                    }
                    //============================

                    if (objAccount.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = objAccount.AccDetails.City__AD_City;
                    }
                    //============================
                    txtpymtdays.Text = objAccount.AccDetails.creditDays__AD_CreditDays.ToString();
                    //============================
                    double Discount1 = 0; double Discount2 = 0;
                    Discount1 = objAccount.AccDetails.Discount__AD_Discount;
                    DateTime TillDate = dtpDate.Value;
                    // Discount2 is never given a value, so this sum equals the account discount,
                    // e.g. 5 + 0 = 5.
                    Discount1 = Discount1 + Discount2;
                    //============================
                    double Closing = objAccount.Closing__AM_Closing;
                    // Shown with its sign (the closing sign). The limit check below applies only
                    // to a debit balance; a credit balance never raises the warning.
                    txtCustClosing.Text = Closing.ToString() + " " + objAccount.ClosingSign__AM_ClosingSign.ToString();
                    double LimitAmt = objAccount.AccDetails.Limit__AD_CreditLimit;
                    // A limit of zero or less turns the check off altogether.
                    if (LimitAmt > 0)
                    {
                        // Example: limit 50000 and closing 62000 with sign "Dr" shows the warning;
                        // the same 62000 with "Cr" does not, and a closing of exactly 50000 does
                        // not either, since the test is strictly greater.
                        if (Closing > LimitAmt && !objAccount.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            String msg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + LimitAmt + " "
                                                        + Environment.NewLine + "Outstanding Amount : " + Closing + " ";
                            System.Windows.Forms.MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    
                    // Only the exact string "T" turns this on; a missing key gives "F", and
                    // lower-case "t" also leaves it off.
                    string CustDiscoutFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    if (CustDiscoutFlag == "T")
                    {
                        // The target cell is column 34 of the row 20 from the end, e.g. row 40 of
                        // a 60-row grid; with fewer than 20 rows the index is negative and the
                        // grid throws into the catch.
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = Discount1;
                        }
                    }
                    #endregion

                }
            }
            catch (Exception e)
            {
                // Log lines take the form "Err ~ formName ~ methodName() : message Source :
                // source", the same in every handler of this form.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the delivery picker from keyword list 2; the transport picker uses list 1 in the
        /// same way.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> ObjbaseAccList = new List<Keyword>();
                ObjbaseAccList = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> Obj = new List<AmisysItem>();
                for (int i = 0; i < ObjbaseAccList.Count; i++)
                {
                    // Each keyword's value becomes the item text and its id the item value, and
                    // the whole list then replaces the picker's items.
                    Obj.Add(new AmisysItem(ObjbaseAccList[i].KeyValue__Z_KeyValue, ObjbaseAccList[i].Id__Z_Id));
                }
                alstDelivery.Items = Obj;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills the sales account combo with every account in the sales group and preselects the
        /// default sales account.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                string SalesAccId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                // The default id comes from Program.oGlobal.SalesAcc, so the INI value read just
                // above is not used; a non-numeric value makes Convert.ToInt64 throw into the
                // catch.
                SalesAccId = Program.oGlobal.SalesAcc .ToString();
                long Id = Convert.ToInt64(SalesAccId.ToString());
                // If no account matches the default id, counter stays 0 and the first account is
                // selected; if several match, the last one wins.
                int counter = 0;
                List<ABM6_Account.Account> oAList = new List<ABM6_Account.Account>();
                oAList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (oAList.Count > 0)
                {
                    for (int i = 0; i < oAList.Count; i++)
                    {
                        if (Id == oAList[i].Id__AM_AccId)
                        {
                            counter = i;
                        }
                        cmbSales.Items.Add(new AmisysItem(oAList[i].Name__AM_AccName.ToString(), oAList[i].Id__AM_AccId, oAList[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    // Runs only when the group has accounts, so an empty group leaves the combo
                    // empty with no selection.
                    cmbSales.Text = cmbSales.Items[counter].ToString();
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_ShowList()
        {
            try
            {

                // Places the agent popup 650 pixels right of and 10 pixels above the gbWork group
                // box, at 300 by 350 pixels.
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> ObjbaseAccList = new List<Keyword>();
                // Keyword list 1 feeds the transport picker, as list 2 feeds the delivery picker.
                ObjbaseAccList = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> Obj = new List<AmisysItem>();
                for (int i = 0; i < ObjbaseAccList.Count; i++)
                {
                    Obj.Add(new AmisysItem(ObjbaseAccList[i].KeyValue__Z_KeyValue, ObjbaseAccList[i].Id__Z_Id));
                }
                alstTrasport.Items = Obj;
                
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the item group combo with an "--ALL--" entry (value 0) ahead of the groups, and
        /// selects the global default group.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ObjList = new List<ItemGroup>();
                ObjList = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ObjList.Count > 0)
                {
                    for (int i = 0; i < ObjList.Count; i++)
                    {

                        cmbGroup.Items.Add(new AmisysItem(ObjList[i].Name__IM_ItemName.ToString(), ObjList[i].Id__IM_ItemId));
                        if (ObjList[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Because "--ALL--" sits at index 0, the group at list index i is
                            // combo item i + 1; e.g. a default matching ObjList[2] selects
                            // Items[3].
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }

                    }
                    // A global group of 0 selects "--ALL--"; a non-zero id that matches no group
                    // leaves the combo text as it was.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Rebuilds the grid's columns and rows from the "SalesInvoiceNew" layout and hides its
        /// first row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Held false for the whole rebuild and set true only after the layout is applied,
                // so code that checks it can tell set-up changes from user edits.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Item rows start at index 1 below this hidden row, which is why SetAddItemNew
                // starts its insert position at 1; if the layout gives no rows, this throws into
                // the catch.
                dataGridView1.Rows[0].Visible = false;
                int i = dataGridView1.Rows.Count;


            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Checks the entry fields and writes them into a new item row, or into row IntRow when
        /// editing, then resets the entry fields for the next item.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                
                // An item must be picked; a SelId of 0 stops the add and puts focus back on the
                // picker.
                if (alstItem.SelId == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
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
                #region If Condition
                // In MTRS mode the cut value must be above zero and in any other mode the piece
                // count; answering No stops the add and focuses that box, and Yes lets the zero
                // through.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                        if (Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                        {
                            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                            if (result == System.Windows.Forms.DialogResult.No)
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
                        System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        if (result == System.Windows.Forms.DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                // The rate is checked in both modes, after the quantity check.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int i1 = 1;
                string chk = ""; System.Windows.Forms.DialogResult res;
                int count = dataGridView1.Rows.Count;
                // Scans every row but the last 34 for an item row with the same item id, skipping
                // IntRow so an edited row is not flagged as its own duplicate.
                for (int i = 0; i < count - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            chk = "T";
                        }
                    }
                }
                if (chk.ToString() == "T")
                {
                    res = System.Windows.Forms.MessageBox.Show("Do You want to allow Duplicate Item ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    // Any answer other than Yes stops the add and focuses the item picker.
                    if (res != System.Windows.Forms.DialogResult.Yes)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // For a new row, the insert position is 1 plus the number of item rows; e.g. three
                // item rows give position 4, right after them.
                if (Flag == "N")
                {
                    for (int j = 0; j <= dataGridView1.Rows.Count - 1; j++)
                    {
                        if (dataGridView1[10, j].Value.ToString() == "I")
                        {
                            i1 = i1 + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(i1, 1);
                }

                else
                {
                    // In edit mode the existing row IntRow is overwritten in place, with no row
                    // inserted.
                    i1 = IntRow;
                }
                // Column 0 gets the grid index of the row as its display number.
                dataGridView1[0, i1].Value = i1;
                dataGridView1[2, i1].Value = alstItem.SelGroupId.ToString() ;
                dataGridView1[3, i1].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, i1].Value =alstItem.SelId ;
                dataGridView1[5, i1].Value =alstItem.SelText ;
               
                #region Get Max SRNo
                // Only new rows get a fresh serial number; an edited row keeps the one in column
                // 6.
                if (Flag == "N")
                {
                    int maxSRNo = GetMaxNo_srno();
                    dataGridView1[6,i1].Value = maxSRNo.ToString();
                }
                #endregion

                // Only new rows on an invoice tied to challans take the next SRFlag value. SRFlag
                // is then advanced. On edit it is seeded from GetTotalSRFlagForTALMERA in
                // Fill_ControlsWithData.
                if (Flag == "N" && strChallanId!="" )
                {
                    if (strChallanId !="") { dataGridView1[30, i1].Value = SRFlag; SRFlag = SRFlag + 1; }
                   
                }
                // The cut text goes into both column 26 and column 29, and the piece count into
                // both column 28 and column 33.
                dataGridView1[7, i1].Value = txtDesign.Text;

                dataGridView1[21, i1].Value = txtItemRemarks.Text;

                dataGridView1[23, i1].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, i1].Value = "I";

                dataGridView1[26, i1].Value = txtCut.Text.ToString();
                dataGridView1[28, i1].Value = double.Parse(txtPcs.Text.ToString());

                dataGridView1[29, i1].Value = txtCut.Text.ToString();
                // The unit code is "P" only when the combo text is exactly "PCS"; any other text
                // is stored as "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i1].Value = "P";
                }
                else
                {
                    dataGridView1[31, i1].Value = "M";
                }
                dataGridView1[33, i1].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, i1].Value = Double.Parse(txtRate.Text);
                double pcs = System.Convert.ToDouble(txtPcs.Text);
                double rate = System.Convert.ToDouble(txtRate.Text);
                // The amount is pieces times rate for either unit, e.g. 12 pcs at 45.5 gives 546.
                double amt = pcs * rate;
                dataGridView1[35, i1].Value = amt;
                dataGridView1[21, i1].Value = txtItemRemarks.Text;
                dataGridView1.CurrentCell = dataGridView1[0, i1];
                // The last grid row's values in columns 28 and 35 are copied into the pieces and
                // total boxes.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Switches the form back to add mode for the next entry, whatever mode this row
                // was added in.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
                #endregion
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns one more than the highest serial number in column 6 among the item rows, or 1
        /// when there are none.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                #region GetMaxId
                int numRow = dataGridView1.Rows.Count;
                int SRNo = 1;

                for (int iCntr = 0; iCntr < numRow; iCntr++)
                {

                    // Only rows whose column 10 is "I" count; rows with a null marker are skipped
                    // rather than throwing.
                    if (dataGridView1[10, iCntr].Value != null && dataGridView1[10, iCntr].Value.ToString() == "I")
                    {
                        int SerialNo = 0;
                        // A null serial counts as 0; text that int.Parse cannot read throws into
                        // the catch.
                        if (dataGridView1[6, iCntr].Value != null)
                        SerialNo = int.Parse(dataGridView1[6, iCntr].Value.ToString());
                        // Keeps the running value at max + 1; e.g. serials 1, 3, 2 give 2, then 4,
                        // and 4 stays, so 4 is returned.
                        if (SRNo > SerialNo)
                        {
                        }
                        else
                        {
                            SRNo = SerialNo;
                            SRNo = SRNo + 1;
                        }
                    }
                }
                return SRNo;
                #endregion

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returns 0 on error, which SetAddItemNew would then store as the serial number.
                return 0;
            }
        }
        #region FrmControls
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // SetAddItemNew has its own handler, so this catch only sees exceptions that
                // escape it.
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion
        #region FrmFunctions
        /// <summary>
        /// Clears the item entry fields after an add and sets the form back to no-row-being-edited.
        /// The unit combo and the cut box keep their values.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // -1 matches no grid row, so the duplicate scan in SetAddItemNew then checks every
                // item row.
                IntRow = -1;

                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                // Focus goes to the group combo, the first field for the next item.
                cmbGroup.Focus();
                
                txtDesign.Text = "";
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region InvocieToId
        /// <summary>
        /// Loads saved invoice Id (read as type "I") into the header controls, rebuilds the grid
        /// and charges, and sets the serial counter for later adds.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // Marks the invoice as challan-linked only when its challan id list is non-null
                // and non-empty.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    EditDirectFlag = "T";
                }
                #region Setting combo
                // Matches the stored sales account by item value, so the combo must be filled
                // before this runs; with no match the combo text is left unchanged.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem ObjItem = new AmisysItem();
                    ObjItem = (AmisysItem)cmbSales.Items[i];
                    if (ObjItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = ObjItem.Text;
                    }
                }
                #endregion
                // Any flag other than 'Q' shows "Rate", and any cash/credit value other than
                // exactly "Cash" shows "Credit Sale".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                // A non-empty value here lets SetAddItemNew number new rows from SRFlag.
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
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();    

                // Most of these fields are read through ToString, so a null field throws into the
                // catch and leaves the controls after it unfilled.
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                //=============
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                //=============
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                //=============
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                #region GetSRNo
                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForTALMERA(Id);
                #endregion
               
                txtBaleWeight.Text = ObjInvoice.Weight__IM_Weight.ToString();
                txtMarketing.Text = ObjInvoice.Note1__IM_Note1.ToString();
                txtTempo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();
              
                // The grid is filled before the charges and totals, and blnGridChanged is set only
                // after both have run.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                blnGridChanged = true;
                // The received amount and its label show only when something has been received;
                // otherwise they keep their current visibility.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The stored bill amount is written last, so it replaces any total set while the
                // grid was filled.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        #endregion
        /// <summary>
        /// Resets the header controls for a new invoice and refills the cash/credit and unit combos
        /// with their defaults.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The generic theme clear runs first, and the explicit resets below then set
                // values that differ from its result, such as the list pickers and the combo
                // defaults.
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
                txtMarketing.Text = "";
                txtBaleWeight.Text = "";
                txtTempo.Text = "";

                txtNoOfBales.Text = "";
                // "Credit Sale" is added first, so index 0 makes credit the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // A DefaultUnit of "P", or a missing key, selects PCS; any other value selects
                // MTRS.
                string defaultUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (defaultUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }
                // Set after the earlier clears of the same box, so a new invoice starts with one
                // bale.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion FrmFunctions
    }
}
