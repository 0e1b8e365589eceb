/*
 * A Windows form for entering a sales challan. Picking a customer loads that account's agent,
 * transport, rate list and balances, warns about the credit limit, checks for overdue bills (which
 * can turn saving off), and then loads the customer's orders. Item lines live in dataGridView1:
 * Fillgv writes lines from a stored challan into it, and Set_DataObject copies the header controls
 * and every grid row marked "I" into the one shared ObjChallan. Both methods use the same column
 * positions, so a column moved in one must be moved in the other. Each method except the
 * constructor catches its own exceptions, then shows and logs an error line built the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM6_Challan.Defination;
using ABM6_Reference.DataLayer;
using System.Reflection;
using ABM6_Challan.DataLayer;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanQuadalio : Form
    {
        #region --- Declarations ---
        private System.ComponentModel.IContainer components = null;
        public string LastCategory = "";
        public string Flag = "N";
        /// <summary>
        /// Save mode. Set_DataObject stamps EntryDate only while this is "New", and the customer
        /// overdue lock is skipped while it is "Edit".
        /// </summary>
        public string SaveFlag = "New";

        /// <summary>
        /// Cleared while Fillgv inserts rows and set back to true only after the grid totals are
        /// recalculated. If filling throws, it stays false.
        /// </summary>
        private bool blnGridChanged = false;
        public int SRFlag = 0;

        public string TextboxFalg = "N";
        public string SelectedOrderNo = "";
        public Int64 SelectedOrderId = 0;
        public Int64 EditOrderId = 0;
        /// <summary>
        /// Reset to false at the start of Set_DataObject and again for each inserted line.
        /// Set_DataObject returns it when the method runs to its end.
        /// </summary>
        bool ResultFlag = false;
        bool resultFlag1 = true;
        public Int64 OrderId = 0;
        /// <summary>
        /// Discount from the selected customer's account. At 3.00 or more, the overdue window Days1
        /// replaces Days2.
        /// </summary>
        double Discount = 0;
        /// <summary>
        /// Closing balance and credit limit of the selected customer, compared to raise a
        /// credit-limit warning. When the account row has an empty column, the field keeps the
        /// value it held before.
        /// </summary>
        double ClosingBal = 0, CreaditLimit = 0;

        /// <summary>
        /// Set_DataObject appends header values here on each call and then logs the text. That
        /// method never resets it, so the text grows with every call.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of each grid pass in Set_DataObject, then extended per line and
        /// logged after each inserted line. Each log write therefore repeats all lines added so
        /// far.
        /// </summary>
        public string TransactionLogString = "";

        private IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        private ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        private frmpendingOrder frm = new frmpendingOrder();
        /// <summary>
        /// The single challan object that Set_DataObject fills. It is reused across calls, which is
        /// why its ItemDetail list is emptied before the grid lines are added again.
        /// </summary>
        private ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        string RD = "RD";
        public string DeleteFlag = "F";
        #endregion

        /// <summary>
        /// Only builds the designer controls. Data is loaded later by the event handlers and fill
        /// methods.
        /// </summary>
        public frmNewChallanQuadalio()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls, then the grid lines, into ObjChallan. Returns false when it
        /// runs to the end, and true when any step throws after the error has been shown and
        /// logged. A true result therefore means the object may be only partly filled.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + " ~   Start.");
                ResultFlag = false;
                ABM6_Account.Account Acc = new ABM6_Account.Account();
                MasterLogString += "Master Set_DataObject Start : ";

                ObjChallan.UserId__IM_UserId = Program.UserId;
                ObjChallan.Year__IM_Year = Program.CurrentYear;

                // With nothing selected in the sales combo, reading Value throws, and the method
                // ends in the catch with a true result.
                Weldano.AmisysItem Item = (Weldano.AmisysItem)cmbSales.SelectedItem;
                Int64 SalesID = Item.Value;
                // Converting through a string to Int32 throws OverflowException for an id above
                // 2147483647.
                ObjChallan.SalesAccId__IM_SalesAccId = Convert.ToInt32(SalesID.ToString());
                ObjChallan.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString += "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjChallan.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjChallan.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number such as "12A". The
                // method then returns true without touching the grid lines.
                ObjChallan.InvNo__IM_InvNo = (int.Parse(txtInvNo.Text));
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjChallan.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                ObjChallan.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjChallan.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" maps to Cash. Any other text, including an empty
                // combo, is stored as Credit.
                switch (cmbCashCredit.Text)
                {
                    case "Cash Sale":
                        ObjChallan.CashCredit__IM_CashCredit = "Cash";
                        break;
                    default:
                        ObjChallan.CashCredit__IM_CashCredit = "Credit";
                        break;
                }
                // The customer's full account is read again only to take its printing address.
                Acc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjChallan.CustomerAdd__IM_CustAdd = Acc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjChallan.CustomerAdd__IM_CustAdd + " ,";
                // The entry date is stamped only for a new challan, so an edit keeps the stored
                // creation time. The modified date below changes on every call.
                if (SaveFlag == "New")
                {
                    ObjChallan.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjChallan.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part drops the time of day, so the stored date is midnight of
                // the picked day, whatever the current culture's date order.
                ObjChallan.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjChallan.Date__IM_Date.ToString() + " ,";
                ObjChallan.OrderDate__IM_OrderDate = dtpOrderdate.Value.Date;
                ObjChallan.Note3__IM_Note3 = cmbCustType.Text.ToString();
                ObjChallan.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString += " Haste Id : " + ObjChallan.HasteId__IM_HasteId + " ,";
                ObjChallan.HasteName = alstHaste.SelText.ToString();
                MasterLogString += " Haste Name : " + ObjChallan.HasteName + " ,";
                ObjChallan.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                // An empty bale count leaves NoOFBale as it was on the shared object.
                // Convert.ToInt16 caps the count at 32767, and a larger or non-numeric entry
                // throws.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjChallan.NoOFBale__IM_NoOfBale = (int)Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString += txtNoOfBales.Text.ToString() + " ,";
                }
                ObjChallan.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjChallan.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjChallan.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";
                ObjChallan.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                ObjChallan.Category__IM_Category = cmbCategory.Text.ToString();
                ObjChallan.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjChallan.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjChallan.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjChallan.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                ObjChallan.Note1__IM_Note1 = txtSalesType.Text;
                ObjChallan.SalesAccId__IM_SalesAccId = Int32.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                // The item category value is stored as the sub salesman id only when something is
                // selected. Otherwise the value from the earlier call stays.
                if (cmbItemCategory.SelectedValue != null)
                {
                    ObjChallan.SubSalesManId__IM_SubSalesManId = int.Parse(cmbItemCategory.SelectedValue.ToString());
                }

                // fill_comboRateList puts a "------" entry with value 0 first, so choosing no rate
                // list stores 0 here.
                ObjChallan.RateListId__IM_RateListId = (int)((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;

                // The text "----" means no order was chosen, and the order id is then stored as 0.
                if (CmbOrder.Text != "----")
                {
                    ObjChallan.OrderId__IM_OrderId = Int64.Parse(((Weldano.AmisysItem)CmbOrder.SelectedItem).Value.ToString());
                }
                else
                {
                    ObjChallan.OrderId__IM_OrderId = 0;
                }
                ObjChallan.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Charges and totals are set while ItemDetail still holds the lines from any
                // earlier call, before the list is emptied below.
                SetChargesAndTotal();
                int ItemCount = ObjChallan.ItemDetail.Count;
                if (ItemCount > 0)
                {
                    // Removing from the last index down keeps the remaining indexes valid; going
                    // upward would skip every other line. With three lines, indexes 2, 1 and 0 are
                    // removed in turn.
                    for (int i = ItemCount - 1; i >= 0; i--)
                    {
                        ObjChallan.ItemDetail.Remove(ObjChallan.ItemDetail[i]);
                    }
                }
                TransactionLogString = "frmNewChallanQuadalio ~ Set_DataObject Set Transaction Data   Start. ";

                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is visited, but only rows whose column 10 holds "I" become
                // transaction lines, and Fillgv writes "I" there for each loaded line. A null in
                // column 10 makes ToString throw, which ends the method through the catch.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")  //Insert
                    {
                        resultFlag1 = false;
                        ResultFlag = false;
                        ABM6_Challan.ChallanTransaction Tran = new ABM6_Challan.ChallanTransaction();

                        // These positions match the ones Fillgv writes: 17 serial, 1 id, 4 item
                        // id, 5 name, 9 Extra4, 7, 21 and 23 descriptions, 24 godown, 31 rate
                        // type, 28 pieces, 29 metres, 33 quantity, 34 rate and 35 subtotal.
                        Tran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[17, i].Value.ToString());
                        TransactionLogString += dataGridView1[17, i].Value.ToString() + " ,"; ;
                        Tran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        Tran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        Tran.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString += " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,"; ;
                        // Extra4 is set only when the cell holds text, so an empty cell leaves the
                        // new transaction's default.
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            Tran.Extra4__IT_Extra4 = dataGridView1[9, i].Value.ToString();
                        }
                        // The description and number cells are read without a null check, so an
                        // empty cell there throws and ends the method through the catch.
                        Tran.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        Tran.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        Tran.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        if (dataGridView1[24, i].Value != null)
                        {
                            Tran.Godown__IT_Godown = dataGridView1[24, i].Value.ToString();
                        }

                        // The rate type defaults to "P" unless column 31 holds text. A "P" line
                        // takes its stock quantity from pieces, and any other type takes it from
                        // the Cut field.
                        Tran.RateType__IT_RateType = "P";
                        if (dataGridView1[31, i].Value != null && dataGridView1[31, i].Value.ToString() != "")
                        {
                            Tran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        }
                        Tran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        Tran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        if (Tran.RateType__IT_RateType == "P")
                        {
                            Tran.StockQty__IT_StockQty = Tran.Pcs__IT_Pcs;
                        }
                        else
                        {
                            Tran.StockQty__IT_StockQty = Tran.Cut__IT_Cut;
                        }
                        TransactionLogString += " PCS : " + dataGridView1[28, i].Value.ToString() + " ,"; ;
                        Tran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString += " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        // Each line carries the same order id as the header, chosen by the same
                        // "----" test on the combo.
                        if (CmbOrder.Text != "----")
                        {
                            Tran.OrderId__IT_OrderId = Int64.Parse(((Weldano.AmisysItem)CmbOrder.SelectedItem).Value.ToString());
                        }
                        else
                        {
                            Tran.OrderId__IT_OrderId = 0;
                        }

                        if (dataGridView1[31, i].Value != null && dataGridView1[31, i].Value.ToString() != "")
                        {
                            Tran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        }
                        Tran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString += " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        Tran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString += " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjChallan.ItemDetail.Add(Tran);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + " ~   End.");
                return ResultFlag;
            }
            catch (Exception EX)
            {
                // The error line names the form and the method. The method then returns true, the
                // opposite of its normal result.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Adds one grid row for each transaction in objI.ItemDetail, inserting from index 1 and
        /// numbering the rows from 1 in column 0. The grid must already hold at least one row, or
        /// the first insert throws and is caught. Column 1 gets the passed Id for every row. Column
        /// 10 gets "I" so that Set_DataObject reads the row back.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Challan.Defination.Challan objI)
        {
            try
            {
                int ItemId;
                ABM6_Item.ItemGroup ItGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item It = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> OLst = new List<ABM6_Challan.ChallanTransaction>();
                OLst = objI.ItemDetail;
                blnGridChanged = false;
                     
                        for (int J = 0; J < OLst.Count; J++)
                        {
                            this.dataGridView1.Rows.Insert(J + 1, 1);
                            dataGridView1[0, J + 1].Value = J + 1;
                            ItemId = Convert.ToInt32(OLst[J].ItemId__IT_ItemId.ToString());
                            // The item's group number and name are looked up for each line, one
                            // data layer read per row.
                            It = Program.ObjItemDL.ReadItem_Grp_FillGV(ItemId);
                            dataGridView1[1, J + 1].Value = Id;
                            dataGridView1[2, J + 1].Value = It.GroupNo__IM_GrpNo;
                            dataGridView1[3, J + 1].Value = It.GroupName;
                            dataGridView1[4, J + 1].Value = OLst[J].ItemId__IT_ItemId.ToString();
                            dataGridView1[5, J + 1].Value = OLst[J].ItemName.ToString();
                            dataGridView1[9, J + 1].Value = OLst[J].Extra4__IT_Extra4;
                            dataGridView1[10, J + 1].Value = "I";
                            dataGridView1[6, J + 1].Value = OLst[J].Desc1__IT_Desc1;
                            dataGridView1[7, J + 1].Value = OLst[J].Desc2__IT_Desc2;
                            dataGridView1[21, J + 1].Value = OLst[J].Desc3__IT_Desc3;
                            dataGridView1[23, J + 1].Value = OLst[J].Desc4__IT_Desc4;
                            dataGridView1[24, J + 1].Value = OLst[J].Godown__IT_Godown;
                            dataGridView1[17, J + 1].Value = OLst[J].SrNo__IT_SrNo;
                            // The rate type is read with ToString, so a null value throws and
                            // stops filling at that line, leaving the rows already inserted in
                            // place.
                            dataGridView1[31, J + 1].Value = OLst[J].RateType__IT_RateType.ToString();
                            dataGridView1[33, J + 1].Value = Convert.ToDouble(OLst[J].InvQty__IT_InvQty.ToString());
                            dataGridView1[28, J + 1].Value = Convert.ToDouble(OLst[J].Pcs__IT_Pcs.ToString());
                            dataGridView1[29, J + 1].Value = Convert.ToDouble(OLst[J].Mtrs__IT_Mtrs.ToString());
                            dataGridView1[32, J + 1].Value = OLst[J].StockQty__IT_StockQty.ToString();
                            dataGridView1[34, J + 1].Value = OLst[J].Rate__IT_Rate.ToString();
                            dataGridView1[35, J + 1].Value = OLst[J].SubTotal__IT_SubTotal.ToString();

                        }
                        // Totals are recalculated once, after all rows are in, with the "F"
                        // argument. blnGridChanged becomes true only after that call returns.
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        blnGridChanged = true;
               
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters key presses for a decimal number. Digits (48 to 57) and backspace (8) always
        /// pass, and a dot (46) passes only while the text has no dot yet; setting Handled to true
        /// drops the key. For "12.5", typing "." or "a" is dropped and typing "7" is kept.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57)  &&  (e.KeyChar != 8))
                    {
                        e.Handled = true;
                        return;
                    }
                    e.Handled = false;
                    return;
                }
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                {
                    e.Handled = true;
                    return;
                }

                e.Handled = false;
                return;
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The challan print preview flag defaults to "T". The sales invoice design flag
                // defaults to empty, so the design label and box stay hidden unless it is exactly
                // "T".
                string PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNew", "PrintPreview", "T");
                string DesignVisble = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (DesignVisble == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }

                // A preview value other than "T" or "F" leaves the checkbox as the designer set
                // it.
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the rate list combo from the accounts in the rate list group, puts a "------"
        /// entry with value 0 first, and selects that entry. The zero value lets a customer without
        /// a rate list match the placeholder in alstCustomer_SelIndexChanged.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                // Clearing first keeps repeated calls from adding duplicate entries.
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> ratelistLst = new List<ABM6_Account.Account>();
                ratelistLst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new Weldano.AmisysItem("------", 0));
                if (ratelistLst.Count > 0)
                {
                    for (int Ac = 0; Ac < ratelistLst.Count; Ac++)
                    {
                        cmbratelist.Items.Add(new Weldano.AmisysItem(ratelistLst[Ac].Name__AM_AccName.ToString(), ratelistLst[Ac].Id__AM_AccId));
                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Events
        private void frmNewChallanQuadalio_Load(object sender, EventArgs e)
        {
            // Applies the theme and then the current user's rights to the form's controls. No
            // challan data is loaded here.
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + " ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + " ~   End.");
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the customer pick list before it shows. The popup is placed 130 to the right of
        /// and 90 below the gbWork group's location, and it is limited to the customer group of the
        /// current company.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = this.gbWork.Location.X + 130;
                alstCustomer.Y_Axis = this.gbWork.Location.Y + 90;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                alstCustomer.objCmp = Program.MyCmp2;
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when a customer is picked. It loads the account's defaults and balance data,
        /// rebuilds the grid, applies the overdue bill check, and finally loads that customer's
        /// orders. For an id of 0 or less, it only hides the unlock button and stores the id
        /// globally.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                btnUnlock.Visible = false;
                string AC_Black = "";
                Program.oGlobal.SelectedCustomerId = alstCustomer.SelId;
                string CustomerName = alstCustomer.SelText;
                Int64 slectedCustomerId = alstCustomer.SelId;
                if (alstCustomer.SelId > 0)
                {
                    System.Data.DataTable DtCustomer = new System.Data.DataTable();
                    // Only the first row of the returned table is read.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstCustomer.SelId, ref DtCustomer,"I");
                    if (DtCustomer.Rows.Count > 0)
                    {
                        // The agent is filled only when the account has one; otherwise the agent
                        // chosen before stays.
                        if (DtCustomer.Rows[0]["AD_AgentId1"] != null && DtCustomer.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(DtCustomer.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = DtCustomer.Rows[0]["SubAgent"].ToString();
                        }
                        AC_Black = DtCustomer.Rows[0]["AD_BlackCustFlag"].ToString();
                        // The transport id is parsed without an empty check. An account with no
                        // transport throws here and skips the rest of the handler, including the
                        // overdue check and the order list.
                        alstTrasport.SelId = int.Parse(DtCustomer.Rows[0]["AD_TransportId"].ToString());
                        alstTrasport.SelText = DtCustomer.Rows[0]["TransportName"].ToString();
                        txtTransport.Text = DtCustomer.Rows[0]["AD_Transport"].ToString();

                        txtCity.Text = DtCustomer.Rows[0]["AD_City"].ToString();

                        // The customer type is copied only when the company INI sets GetSalesType
                        // to "T"; the default is "F".
                        if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNew", "GetSalesType", "F") == "T")
                        {
                            cmbCustType.Text = DtCustomer.Rows[0]["AM_CustType"].ToString();
                        }

                        if (DtCustomer.Rows[0]["AD_Discount"] != null && DtCustomer.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(DtCustomer.Rows[0]["AD_Discount"].ToString());
                        }

                        if (DtCustomer.Rows[0]["AB_Closing"] != null && DtCustomer.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(DtCustomer.Rows[0]["AB_Closing"].ToString());
                        }

                        if (DtCustomer.Rows[0]["AD_CreditLimit"] != null && DtCustomer.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(DtCustomer.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        // A credit limit of zero or less means no warning. With a limit of 50000
                        // and a closing balance of 62000, the error message shows both numbers.
                        // This check does not block saving.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string msg = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        txtOrderNo.Text = "";

                        // RltId stays 0 when the account has no rate list, which matches the
                        // "------" placeholder. The loop does not stop at a match, so if several
                        // entries share the id, the last one is selected.
                        int RltId = 0;
                        if (DtCustomer.Rows[0]["AD_RatelistId"] != null && DtCustomer.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            RltId = int.Parse(DtCustomer.Rows[0]["AD_RatelistId"].ToString());
                        }
                        for (int Rl = 0; Rl < this.cmbratelist.Items.Count; Rl++)
                        {
                            Weldano.AmisysItem It = new Weldano.AmisysItem();
                            It = ((Weldano.AmisysItem)cmbratelist.Items[Rl]);
                            if (It.Value == RltId)
                            {
                                cmbratelist.Text = It.Text;
                            }
                        }
                        // The grid is emptied and its columns rebuilt so the previous customer's
                        // lines do not carry over.
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        AddColumns();




                    }

                    // LastDueDate starts at the current time and is moved back by the due-day
                    // window. check_Duebills is then asked about this customer against that date.
                    DateTime LastDueDate = DateTime.Now;
                    String LockFlag;
                    int NoOfDueDays;
                    Int64 DaysLimit;
                    // With the company overdue lock on, the check runs only outside edit mode,
                    // only when the INI BlockCustomerFlag (default "T") is "T", and only for
                    // accounts whose black flag is not "A". AC_Black stays empty when no account
                    // row was read, so such a customer is still checked.
                    if (Program.oGlobal.CustomerOverDueLock == "T") // customer lock
                    {
                        if (SaveFlag != "Edit")
                        {
                            LockFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "BlockCustomerFlag", "T");
                            if (LockFlag == "T")  // if flag is true
                            {
                                if (AC_Black != "A")
                                {
                                    // The window is Days2 unless the discount is at least 3.00, in
                                    // which case it is Days1. With Days2 of 60 and a discount of
                                    // 2.5, bills are checked against the date 60 days back.
                                    NoOfDueDays = Program.oGlobal.Days2;
                                    if (Discount >= 3.00)
                                    {
                                        NoOfDueDays = Program.oGlobal.Days1;
                                        LastDueDate = LastDueDate.AddDays(-NoOfDueDays);
                                    }
                                    else
                                    {
                                        LastDueDate = LastDueDate.AddDays(-NoOfDueDays);
                                    }
                                    if (Program.ObjInvoiceDL.check_Duebills(Convert.ToInt64( alstCustomer.SelId), LastDueDate) == true)
                                    {
                                        // A customer with due bills is flagged "T", saving is
                                        // turned off and the unlock button is shown, and the user
                                        // may unlock at once through unlockAcc. A customer without
                                        // due bills is flagged "F", which clears an earlier flag.
                                        Program.ObjAccountDL.account_statusupdate_forblacklist( Convert.ToInt64 (alstCustomer.SelId), "T");
                                        MessageBox.Show("This customer has overdue bills more than " + NoOfDueDays + " days... \n This customer is blocked \n You Can not create a new bill ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        btnSave.Enabled = false;
                                        btnUnlock.Visible = true;

                                        DialogResult res = MessageBox.Show("Do You want to unlock Customer ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        switch (res)
                                        {
                                            case DialogResult.Yes:
                                                unlockAcc();
                                                break;
                                            default:
                                                break;
                                        }
                                        // The early return skips Fill_ComboOrder, so the order
                                        // list is not refilled for a blocked customer, even when
                                        // Yes was chosen.
                                        return;
                                    }
                                    else
                                    {
                                        Program.ObjAccountDL.account_statusupdate_forblacklist(Convert.ToInt64(alstCustomer.SelId), "F");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With the lock off, only a warning is shown. The window comes from
                        // FlagDueDays (default 100), and 0 or less turns the warning off; with
                        // 100, bills due before the date 100 days back count. A non-numeric INI
                        // value makes Int64.Parse throw.
                        DaysLimit = Int64.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "FlagDueDays", "100"));
                        if (DaysLimit > 0)
                        {
                            LastDueDate = LastDueDate.AddDays(-DaysLimit);
                            if (Program.ObjInvoiceDL.check_Duebills( Convert.ToInt64(alstCustomer.SelId), LastDueDate) == true)
                            {
                                MessageBox.Show("This customer has overdue bills more than " + DaysLimit + " days", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                    // Orders are loaded last, after the grid was rebuilt and the overdue checks
                    // did not block the customer.
                    Fill_ComboOrder();
                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the delivery list each time it opens from keywords of type 2. Each keyword's
        /// value becomes the item text and its id the item value.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> LstK = new List<ABM6_Item.Keyword>();
                LstK = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> LstA = new List<Weldano.AmisysItem>();
                for (int i = 0; i < LstK.Count; i++)
                {
                    LstA.Add(new Weldano.AmisysItem(LstK[i].KeyValue__Z_KeyValue, LstK[i].Id__Z_Id));
                }
                alstDelivery.Items = LstA;
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
