/*
 * Fills a sales-return form's item grid from stored challan data and from rows picked in
 * frmPendinRoll, and loads its pick lists and combo boxes. Challan lines reach dataGridView1
 * through Fill_DirectData_FromChallan or Fill_TransactionINvoice, which write each value to a
 * fixed column index. Set_Existing_Value reads rows back by the same indexes into
 * TemplstPendingInvoiceTran, which btnAdd_Click passes to frmPendinRoll before rebuilding the grid
 * from what that form returns. AddColumns rebuilds the column layout and hides row 0, so the fill
 * methods insert data rows from index 1. Every method catches its own exceptions, shows the
 * message and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using ObbeNix;
using Weldano;
using ClassLibrary1;

using ABM6_Item;
using ABM6_Item.DataLayer;
using ABM6_Reference.DataLayer;
using ABM6_Reports;
using ABM6_Account.DataLayer;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnInventory : Form
    {
        ///****************** Methods ***********////
        #region " Method .. "

        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> lstc = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan Objc = new ABM6_Challan.Defination.Challan();

                // A custmoreFlag of "T" in the SalesInvoiceNew section of the company INI disables
                // the customer picker, so the customer taken from the challan stays fixed. Any
                // other value leaves it enabled, including the default "F" used when the key is
                // missing.
                string CustmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (CustmoreFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                }
                   
                // Read_ChallanForInvoice gives one entry per challan found for Id, and the header
                // fields below come from the first entry only. An empty list throws at lstc[0], so
                // control goes to the catch with the form only partly filled.
                lstc = ObjChallanDL.Read_ChallanForInvoice(Id);
                Objc = lstc[0];
                
                string InvNoSTr = "";
                string BaleNoSTr = "";
                // Joins the invoice and bale numbers of every returned entry, adding a comma after
                // each one. For example, invoice numbers 12 and 15 build "12,15," here and end as
                // "12,15" once the trailing comma is cut below.
                for (var i = 0; i < lstc.Count; i++)
                {
                    InvNoSTr = InvNoSTr + lstc[i].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNoSTr = BaleNoSTr + lstc[i].BaleNo__IM_BaleNo + ",";
                }

                // Cuts the trailing comma. The length check stops Substring from being called with
                // -1 on an empty string.
                if (InvNoSTr.Length > 0)
                {
                    InvNoSTr = InvNoSTr.Substring(0, InvNoSTr.Length - 1);
                }
                if (BaleNoSTr.Length > 0)
                {
                    BaleNoSTr = BaleNoSTr.Substring(0, BaleNoSTr.Length - 1);
                }


                txtChallanNo.Text = InvNoSTr.ToString();
                txtBaleNo.Text = BaleNoSTr.ToString();

                // The ids go through ToString and Int32.Parse, so a value outside the int range
                // throws and ends the fill.
                alstcustomerNew.SelId = Int32.Parse(Objc.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = Objc.CustName.ToString();
                txtLrNo.Text = Objc.LRNo__IM_LRNo.ToString();
                txtcustrefNo.Text = Objc.CustRefNo__IM_CustRefNo.ToString();
                txtNoOfBales.Text = Objc.NoOFBale__IM_NoOfBale.ToString();
                // The form date and the challan date both take the challan's own date.
                dtpDate.Value = Objc.Date__IM_Date;
                dtpChallanDate.Value = Objc.Date__IM_Date;
                dtpLrDate.Value = Objc.LRDate__IM_LRDate;
                alstAgent.SelId = Int32.Parse(Objc.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = Objc.AgentName.ToString();
                alstHaste.SelId = Objc.HasteId__IM_HasteId;
                alstHaste.SelText = Objc.HasteName ;
                alstTrasport.SelText = Objc.TransportName__IM_Transport.ToString();
                txtTransport.Text = Objc.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = Objc.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = Objc.Remarks1__IM_Remarks1;

                ItemGroup ObjItemGrp = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                List<ChallanTransaction> lstChallantran = new List<ChallanTransaction>();
                lstChallantran = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                // Each transaction line becomes one grid row, and the columns it sets are the ones
                // Set_Existing_Value later reads back.
                for (int i = 0; i < lstChallantran.Count; i++)
                {
                    // Row 0 is the hidden row that AddColumns leaves in place, so line i goes to
                    // row i + 1. Column 0 gets a serial number that starts at 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                     dataGridView1[0, i + 1].Value = i + 1;

                    int ItemId1 = Convert.ToInt32(lstChallantran[i].ItemId__IT_ItemId.ToString());
                    // The item is read once for each line to get its group number and group name
                    // for columns 2 and 3.
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId1);
                    int ItemGrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    // Column 1 takes the customer id that was just set on alstcustomerNew.
                    // Set_Existing_Value parses this column as an Int64.
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;

                    dataGridView1[2, i + 1].Value = ItemGrpId;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;

                    dataGridView1[4, i + 1].Value = lstChallantran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstChallantran[i].ItemName.ToString();

                    // The "I" in column 10 marks an item row. Set_Existing_Value copies only rows
                    // that carry this marker.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstChallantran[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstChallantran[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = lstChallantran[i].Desc3__IT_Desc3;
                    // Set_Existing_Value parses column 21 as Int32 and column 22 as Int64. The
                    // text written to those columns must therefore be numeric before the rows are
                    // read back.
                    dataGridView1[31, i + 1].Value = lstChallantran[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = lstChallantran[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = lstChallantran[i].Desc4__IT_Desc4;
                    dataGridView1[22, i + 1].Value = lstChallantran[i].Remark2__IT_Remark2.ToString();

                    // Pieces go into column 28 as well as column 33, and the cut value goes into
                    // column 29.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstChallantran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstChallantran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstChallantran[i].Cut__IT_Cut.ToString());

                    dataGridView1[32, i + 1].Value = lstChallantran[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = lstChallantran[i].Pcs__IT_Pcs.ToString();


                    dataGridView1[34, i + 1].Value = lstChallantran[i].Rate__IT_Rate.ToString();

                    dataGridView1[35, i + 1].Value = lstChallantran[i].SubTotal__IT_SubTotal.ToString();

                }
                //apply Main Grid calculation

                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                // txtTotal takes whatever column 35 of the last grid row holds after
                // InvoiceGridCalculate has run. With no rows at all, the index would be -1 and the
                // catch would take over.
                int MainRCount = dataGridView1.Rows.Count;

                txtTotal.Text = dataGridView1[35, MainRCount - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                // The error text joins the form name, the method name, the exception message and
                // its source. It is shown to the user and then written to the exception log, and
                // every other handler here uses the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region " General Events .. "
        /// <summary>
        /// Writes a start entry with WriteFormLog, applies the theme and the user's rights, then
        /// writes an end entry with WriteLog. If ApplyTheme or UserStatus throws, the end entry is
        /// never written.
        /// </summary>
        private void frmSalesReturnInventory_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the customer popup to open 30 pixels to the right of the control, at 500 by 500.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = alstcustomerNew.Location.X + 30;
                alstcustomerNew.Y_Axis = alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a customer is picked, loads the account and copies its agent, transport, city,
        /// credit days and closing balance onto the form. A SelId of 0 or less counts as no
        /// selection and leaves everything unchanged.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string CustName = alstcustomerNew.SelText;
                long CustId = alstcustomerNew.SelId;
                if (CustId > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

                    objAccount = Program.ObjAccountDL.ReadAccountNew(CustId);
                    // The agent name, transport and city overwrite the form only when the account
                    // value is not null, so earlier text stays otherwise. The agent id is always
                    // replaced, and it is parsed through a string.
                    if (objAccount.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = objAccount.AccDetails.AgentName1;
                    }
                    alstAgent.SelId = Int32.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    if (objAccount.AccDetails.Transport__AD_Transport != null)
                    {
                        alstTrasport.SelText = objAccount.AccDetails.Transport__AD_Transport;
                    }

                    if (objAccount.AccDetails.Transport__AD_Transport != null)
                    {
                        txtTransport.Text = objAccount.AccDetails.Transport__AD_Transport.ToString();
                    }
                    if (objAccount.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = objAccount.AccDetails.City__AD_City;
                    }
                    txtpymtdays.Text = objAccount.AccDetails.creditDays__AD_CreditDays.ToString();
                    double DisFromMaster = objAccount.AccDetails.Discount__AD_Discount;

                    DateTime CustFromDate = dtpDate.Value;

                    // The closing box shows the amount, a space, then the closing sign text.
                    double OpClosing = objAccount.Closing__AM_Closing;
                    txtCustClosing.Text = OpClosing + " " + objAccount.ClosingSign__AM_ClosingSign;


                    // With CustDiscoutFlag set to "T", the master discount is written to column 34
                    // of row Rows.Count - 20, but only if that cell is visible. With fewer than 20
                    // rows the index is negative, so the exception goes to the catch.
                    string CustDis = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    if (CustDis == "T")
                    {
                        if (dataGridView1[34, dataGridView1.Rows.Count -20].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count -20].Value = DisFromMaster;
                        }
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
        /// Builds the delivery list from keyword list 2, turning each keyword into an AmisysItem
        /// that pairs its value text with its id. The list is rebuilt each time it opens.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> ObjectItemList = new List<AmisysItem>();
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    ObjectItemList.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].Id__Z_Id));
                }

                alstDelivery.Items = ObjectItemList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads every account in the sales group into cmbSales and preselects the one whose id
        /// matches the chosen sales account.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                string SalesId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");

                // The id used is Program.oGlobal.SalesAcc. Convert.ToInt64 throws if its text is
                // not a whole number, and then the combo is left cleared.
                SalesId = Program.oGlobal.SalesAcc.ToString();
                

                long cmbSaleValue;
                cmbSaleValue = Convert.ToInt64(SalesId.ToString());

                int index=0;
                List<ABM6_Account.Account> ObjlstAccount = new List<ABM6_Account.Account>();
                ObjlstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "","","");
                if (ObjlstAccount.Count > 0)
                {
                    // index stays 0 when no account matches, so the first account is shown. If
                    // several accounts match, the last match wins.
                    for (int var = 0; var < ObjlstAccount.Count; var++)
                    {
                        if (cmbSaleValue == ObjlstAccount[var].Id__AM_AccId)
                        {
                            index = var;
                        }
                        cmbSales.Items.Add(new AmisysItem(ObjlstAccount[var].Name__AM_AccName.ToString(), ObjlstAccount[var].Id__AM_AccId,ObjlstAccount[var].AccDetails.ContactPerson1__AD_CtPerson1,0));
                        
                    }
                    // Only runs when at least one account came back, so Items[index] always exists
                    // here.
                    cmbSales.Text = cmbSales.Items[index].ToString();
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
        /// Places the agent popup relative to gbWork, offset by 650 and -10, with the control's own
        /// width and a height of 350. Its items are reloaded from the agent group each time it
        /// opens.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;

                alstAgent.W_Width = alstAgent.Width;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the delivery list, but is built from keyword list 1 and fills alstTrasport.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> ObjectItemList = new List<AmisysItem>();
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    ObjectItemList.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].Id__Z_Id));
                }

                alstTrasport.Items = ObjectItemList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbGroup from ComboItemGroup and selects the group whose id equals
        /// Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                //Load Item group Combo        
                List<ItemGroup> GrouplstItemGroup = new List<ItemGroup>();

                GrouplstItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                if (GrouplstItemGroup.Count > 0)
                {
                    for (var i = 0; i < GrouplstItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(GrouplstItemGroup[i].Name__IM_ItemName.ToString(), GrouplstItemGroup[i].Id__IM_ItemId));
                        // The combo is cleared first and filled in list order, so Items[i] is the
                        // group being checked.
                        if (GrouplstItemGroup[i].Id__IM_ItemId==Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i].ToString();
                        }
                    }
                    
                    // A global ItemGroup of 0 selects the first group. A nonzero id that matches
                    // no group leaves the combo text as it was.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {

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
        /// Rebuilds the grid from scratch. Clearing the rows and columns throws away any lines
        /// already entered, and the layout then comes from SetGridViewInvoice under
        /// "SalesReturnNew".
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is false only while the layout is being rebuilt and is set back
                // to true once the layout is in place.
                blnGridChanged = false;

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With AllowUserToAddRows off, the grid has no blank new-row at the end, so
                // Rows.Count counts only the rows the code inserted.
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewInvoice("SalesReturnNew", ref dataGridView1);

                blnGridChanged = true;
                // Assumes SetGridViewInvoice created at least one row. Hiding Rows[0] throws if
                // the grid is empty.
                dataGridView1.Rows[0].Visible = false;

                int MainRCount = dataGridView1.Rows.Count;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr != DialogResult.No)
                {

                }
                else
                    return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region " All Buttons Click Events..... "


        /// <summary>
        /// Requires both a customer and an item. It then opens frmPendinRoll modally with the item,
        /// the customer, the save mode, the "SR" flag and the grid's current lines.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {

                // An empty SelText on either picker stops here, shows a message and puts focus
                // back on that picker.
                if (alstcustomerNew.SelText.ToString() == "")
                {
                    MessageBox.Show("Select Customer First ");
                    alstcustomerNew.Focus();
                    return;
                }

                if (alstItem.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstItem.Focus();
                    return;
                }

                frmPendinRoll frm2 = new frmPendinRoll();
                frm2.ItemId = alstItem.SelId;
                // GvId is passed only in Edit mode.
                if (SaveFlag == "Edit")
                {
                    frm2.GvId = GvId;
                }
                frm2.ItemName = alstItem.SelText;
                frm2.SaveFlag = SaveFlag;
                frm2.InvoiceFlag = "SR";
                frm2.CustId=alstcustomerNew.SelId;
                // Must run before the assignment below, so that TemplstPendingInvoiceTran is a
                // fresh copy of the grid rows as they stand when the dialog opens.
                Set_Existing_Value();
                frm2.tempObjlstInvoiceTran=TemplstPendingInvoiceTran;
                frm2.ShowDialog();

                // The picked rows are kept only when the dialog reports a CancelFlag of "N".
                // lstPendingInvoiceTran is then replaced, and the grid is refilled from it by
                // Fillgv_FromPendingRoll.
                if (frm2.CancelFlag == "N")
                {
                    lstPendingInvoiceTran = frm2.ObjlstInvoiceTran;
                    Fillgv_FromPendingRoll(lstPendingInvoiceTran);
                }

                if (SaveFlag == "New")
                {
                }
                else if (SaveFlag == "Edit")
                {

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Builds a new TemplstPendingInvoiceTran with one InvoiceTransaction for each grid row
        /// marked "I" in column 10, reading each field from the same column index the fill methods
        /// write to.
        /// </summary>
        public void Set_Existing_Value()
        {
            try
            {
                TemplstPendingInvoiceTran = new List<InvoiceTransaction>();
                // The loop also visits hidden row 0. A failed conversion or a null cell in a
                // column read without a check stops the copy, and the list keeps only the rows
                // already added.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction GvInvoiceTran = new InvoiceTransaction();

                        GvInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        // TransactionLogString is only appended to here and never cleared, so each
                        // WriteLog call gets all the text gathered so far.
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";

                        GvInvoiceTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";

                        GvInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";

                        GvInvoiceTran.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";

                        // Optional columns are copied only when the cell is not null and not
                        // empty. Otherwise the InvoiceTransaction keeps its default value for that
                        // field.
                        if ((dataGridView1[7,i].Value != null) && (dataGridView1[7, i].Value.ToString()!=""))
                        {
                            GvInvoiceTran.Desc1__IT_Desc1 = dataGridView1[7, i].Value.ToString();
                        }

                        if ((dataGridView1[8, i].Value != null) && (dataGridView1[8, i].Value.ToString() != ""))
                        {
                            GvInvoiceTran.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        }

                        if ((dataGridView1[11, i].Value != null) && (dataGridView1[11, i].Value.ToString() != ""))
                        {
                            GvInvoiceTran.Desc4__IT_Desc4 = dataGridView1[11, i].Value.ToString();
                        }

                        if ((dataGridView1[16, i].Value != null) && (dataGridView1[16, i].Value.ToString() != ""))
                        {
                            GvInvoiceTran.PTS__IT_PTS = Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                        }
                        if ((dataGridView1[17, i].Value != null) && (dataGridView1[17, i].Value.ToString() != ""))
                        {
                            GvInvoiceTran.PTR__IT_PTR = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                        }
                        if ((dataGridView1[18, i].Value != null) && (dataGridView1[18, i].Value.ToString() != ""))
                        {
                            GvInvoiceTran.Packing__IT_Packing = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                        }
                        if ((dataGridView1[19, i].Value != null) && (dataGridView1[19, i].Value.ToString() != ""))
                        {
                            // Convert.ToDateTime reads the date text using the current culture.
                            GvInvoiceTran.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[19, i].Value.ToString());
                        }
                        // Columns 20, 21 and 22 are read without a null check, so a row missing
                        // any of them stops the copy.
                        GvInvoiceTran.Extra1__IT_Extra1 = dataGridView1[20, i].Value.ToString();

                        GvInvoiceTran.Flag__IT_Flag = Convert.ToInt32(dataGridView1[21, i].Value.ToString());

                        GvInvoiceTran.RefId__IT_refId = Convert.ToInt64(dataGridView1[22, i].Value.ToString());

                        // Pieces come from column 28 and the invoice quantity from column 33,
                        // matching where Fill_TransactionINvoice puts them.
                        GvInvoiceTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";

                        GvInvoiceTran.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());

                        if ((dataGridView1[29, i].Value != null) && (dataGridView1[29, i].Value.ToString() != ""))
                        {
                            GvInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";

                        GvInvoiceTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";

                        GvInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";

                        GvInvoiceTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        GvInvoiceTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        // The object is added to the list before its log entry is written, so a
                        // logging failure does not drop the row.
                        TemplstPendingInvoiceTran.Add(GvInvoiceTran);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";

                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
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
        /// Lays the ItemDetail lines of each challan into the grid one after another. n is the
        /// number of lines already placed, so j is the grid-wide line number and j - n is the
        /// position within the current challan. For example, challans with 2 and 3 lines give j = 0
        /// and 1, then n = 2 and j = 2 to 4, which read ItemDetail[0] to [2] into rows 3 to 5.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int ItemId, ItemGrpId;
                ItemGroup ObjItemGrp = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                int Count = ObjlstChallanTran.Count;
                int n = 0;
                for (int i = 0; i < Count; i++)
                {
                    // If no challan has any lines, j never equals 0, so AddColumns is never called
                    // and the grid keeps its previous contents.
                    for (int j = n; j < n + ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        // The grid is set up once, before the first line.
                        if (j == 0)
                            AddColumns();

                        // Row j + 1 sits below the hidden row 0 that AddColumns leaves in place;
                        // j carries on across challans, so each challan's lines follow those of
                        // the one before.
                        dataGridView1.Rows.Insert(j + 1, 1);
                        dataGridView1[0, j + 1].Value = j + 1;

                        // Each line makes two reads: ReadItem for the group number, then
                        // ReadGrpItem for the group name shown in column 3.
                        ItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j - n].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(ItemId);

                        ItemGrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGrp = Program.ObjItemDL.ReadGrpItem(ItemGrpId);

                        dataGridView1[1, j + 1].Value = "1";

                        dataGridView1[2, j + 1].Value = ItemGrpId;
                        dataGridView1[3, j + 1].Value = ObjItemGrp.Name__IM_ItemName;

                        dataGridView1[4, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j - n].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j - n].ItemName.ToString();

                        dataGridView1[10, j + 1].Value = "I";
                        dataGridView1[6, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j - n].Desc1__IT_Desc1;
                        dataGridView1[7, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j - n].Desc2__IT_Desc2;

                        // Stock quantity, invoice quantity, pieces and metres go in as doubles,
                        // while rate and subtotal go in as text. All of them are read back by
                        // Set_Existing_Value.
                        dataGridView1[32, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j - n].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j - n].InvQty__IT_InvQty.ToString());

                        dataGridView1[28, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j - n].Pcs__IT_Pcs.ToString());

                        dataGridView1[29, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j - n].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j - n].Rate__IT_Rate.ToString();

                        dataGridView1[35, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j - n].SubTotal__IT_SubTotal.ToString();                    

                    }
                    // Moves the offset past this challan's lines, so the next challan continues
                    // from the next free row.
                    n += ObjlstChallanTran[i].ItemDetail.Count;
                }                   
                
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            
        }
    }
}
