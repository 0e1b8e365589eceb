using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using LorraTor;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using IxveRix.DataLayer;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Challan
{
    // The declarations and the methods this screen's pieces call or wire and no piece holds (its
    // constructor and Load, Set_DataObject / Fillgv / btnSave_Click that save the challan through
    // ChallanDL, Fill_ControlsWithData / Clear_Controls that the list's edit and the save use,
    // ReversSetChargesPerc, KeyPressValidation, the print-preview and rate-list fills, the
    // unlock), written after its twin, the Quadalio challan frmNewChallanQuadalio (same
    // controls, same ObjChallan and grid rows).
    public partial class frmChallanQuadalioNewOnline : Form
    {
        #region --- Declarations ---
        private string LogMessage;
        public int IntRow = -1;
        public long GvId;
        public long InvoiceId;
        public long ItemId;
        public int GrpId;

        /// <summary>
        /// Positions of the challan grid's columns (AMI.ini [ChallanItemNewOnline], the challan
        /// layout ChallanItemNew of the twin with two hidden columns after the amount): the
        /// twin reads the same cells by number. CalPer (a per-row "take the meters" flag) and
        /// ItemMeter (the meters it copies into the quantity) are the two added columns.
        /// </summary>
        enum ListInvoiceGrid
        {
            SequenceNo = 0, ItemName = 2, ItemDescription = 3, ItemId = 4, Item = 5, ItemSGRate = 5,
            Design = 7, BarCode = 9, FieldFlag = 10, ItemRemarks = 21, BaleNo = 23, Godown = 24,
            ItemQty = 28, Cut = 29, SubStringSpecial = 31, Rate = 34, ItemAmount = 35,
            CalPer = 36, ItemMeter = 37
        }

        private System.ComponentModel.IContainer components = null;
        public string LastCategory = "";
        public string Flag = "N";
        public string SaveFlag = "New";

        private bool blnGridChanged = false;
        public int SRFlag = 0;

        public string TextboxFalg = "N";
        public string SelectedOrderNo = "";
        public Int64 SelectedOrderId = 0;
        public Int64 EditOrderId = 0;
        bool ResultFlag = false;
        bool resultFlag1 = true;
        public Int64 OrderId = 0;
        double Discount = 0;
        double ClosingBal = 0, CreaditLimit = 0;

        public string MasterLogString = "";
        public string TransactionLogString = "";

        private IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        private ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        private frmpendingOrder frm = new frmpendingOrder();
        private ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        string RD = "RD";
        public string DeleteFlag = "F";
        #endregion

        public frmChallanQuadalioNewOnline()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls and the grid's insert rows into ObjChallan for saving. It
        /// returns false once the object is filled and true when an exception was caught and shown,
        /// so callers must treat true as failure.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + " ~   Start.");
                // ResultFlag stays false on the normal path, which is what makes a false return
                // mean success.
                ResultFlag = false;
                ABM6_Account.Account Acc = new ABM6_Account.Account();
                MasterLogString += "Master Set_DataObject Start : ";

                ObjChallan.UserId__IM_UserId = Program.UserId;
                ObjChallan.Year__IM_Year = Program.CurrentYear;

                Weldano.AmisysItem Item = (Weldano.AmisysItem)cmbSales.SelectedItem;
                Int64 SalesID = Item.Value;
                // The sales account id is set here and again from the same combo further down, so
                // both assignments must change together.
                ObjChallan.SalesAccId__IM_SalesAccId = Convert.ToInt32(SalesID.ToString());
                ObjChallan.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString += "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjChallan.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjChallan.Prefix__IM_Prefix = txtPrefix.Text;
                ObjChallan.InvNo__IM_InvNo = (int.Parse(txtInvNo.Text));
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjChallan.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                ObjChallan.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjChallan.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                switch (cmbCashCredit.Text)
                {
                    case "Cash Sale":
                        ObjChallan.CashCredit__IM_CashCredit = "Cash";
                        break;
                    default:
                        ObjChallan.CashCredit__IM_CashCredit = "Credit";
                        break;
                }
                Acc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjChallan.CustomerAdd__IM_CustAdd = Acc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjChallan.CustomerAdd__IM_CustAdd + " ,";
                if (SaveFlag == "New")
                {
                    ObjChallan.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjChallan.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Only the date part is kept, so the stored date is midnight of the picked day.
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
                // The bale count is optional. When the box is empty, the object keeps its previous
                // value.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    // Convert.ToInt16 throws above 32767, so a larger bale count ends in the catch
                    // block and the method returns true.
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
                // The sub-salesman id is taken only when the item-category combo has a selected
                // value; otherwise the earlier value is kept.
                if (cmbItemCategory.SelectedValue != null)
                {
                    ObjChallan.SubSalesManId__IM_SubSalesManId = int.Parse(cmbItemCategory.SelectedValue.ToString());
                }

                ObjChallan.RateListId__IM_RateListId = (int)((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;

                // "----" is the no-order entry of the order combo and is saved as order id 0.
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
                // Charges and totals are set on the object before its item lines are rebuilt.
                SetChargesAndTotal();
                // The item list is emptied on every call so that saving twice does not duplicate
                // lines. It is removed from the end so the remaining indices stay valid while
                // items are taken out.
                int ItemCount = ObjChallan.ItemDetail.Count;
                if (ItemCount > 0)
                {
                    for (int i = ItemCount - 1; i >= 0; i--)
                    {
                        ObjChallan.ItemDetail.Remove(ObjChallan.ItemDetail[i]);
                    }
                }
                // The transaction log is restarted on each call, unlike the master log string,
                // which keeps growing.
                TransactionLogString = "frmChallanQuadalioNewOnline ~ Set_DataObject Set Transaction Data   Start. ";

                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows whose column 10 holds "I" become transactions. Fillgv marks every
                    // loaded row this way, and any other marker is skipped.
                    if (dataGridView1[10, i].Value.ToString() == "I")  //Insert
                    {
                        resultFlag1 = false;
                        ResultFlag = false;
                        ABM6_Challan.ChallanTransaction Tran = new ABM6_Challan.ChallanTransaction();

                        Tran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[17, i].Value.ToString());
                        TransactionLogString += dataGridView1[17, i].Value.ToString() + " ,"; ;
                        Tran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        Tran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        Tran.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString += " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,"; ;
                        // Column 9 can be empty. In that case Extra4 is left unset instead of
                        // being stored as an empty string.
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            Tran.Extra4__IT_Extra4 = dataGridView1[9, i].Value.ToString();
                        }
                        Tran.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        Tran.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        Tran.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        if (dataGridView1[24, i].Value != null)
                        {
                            Tran.Godown__IT_Godown = dataGridView1[24, i].Value.ToString();
                        }

                        // The rate type defaults to "P" (per piece) when column 31 is blank.
                        Tran.RateType__IT_RateType = "P";
                        if (dataGridView1[31, i].Value != null && dataGridView1[31, i].Value.ToString() != "")
                        {
                            Tran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        }
                        Tran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        Tran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        // The stock quantity follows the rate type: pieces for "P", the cut value
                        // for any other type.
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
                        // Every line carries the same order id as the header, taken from the order
                        // combo.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Appends the item lines of a loaded challan to the grid, starting below row 0. Each row
        /// gets the challan id, the item's group, and the insert marker "I", and grid totals are
        /// recalculated at the end.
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
                // blnGridChanged is held false while rows are written and set true only after the
                // recalculation, so handlers watching it can ignore changes made during loading.
                blnGridChanged = false;
                     
                        for (int J = 0; J < OLst.Count; J++)
                        {
                            // Rows go in at J + 1, leaving row 0 in place. Column 0 gets a 1-based
                            // serial, so the first loaded line shows 1.
                            this.dataGridView1.Rows.Insert(J + 1, 1);
                            dataGridView1[0, J + 1].Value = J + 1;
                            ItemId = Convert.ToInt32(OLst[J].ItemId__IT_ItemId.ToString());
                            // One item-group lookup is made per line to fill the group number and
                            // name columns.
                            It = Program.ObjItemDL.ReadItem_Grp_FillGV(ItemId);
                            dataGridView1[1, J + 1].Value = Id;
                            dataGridView1[2, J + 1].Value = It.GroupNo__IM_GrpNo;
                            dataGridView1[3, J + 1].Value = It.GroupName;
                            dataGridView1[4, J + 1].Value = OLst[J].ItemId__IT_ItemId.ToString();
                            dataGridView1[5, J + 1].Value = OLst[J].ItemName.ToString();
                            dataGridView1[9, J + 1].Value = OLst[J].Extra4__IT_Extra4;
                            // Loaded rows are marked "I" so that Set_DataObject picks them up
                            // again when the note is saved.
                            dataGridView1[10, J + 1].Value = "I";
                            dataGridView1[6, J + 1].Value = OLst[J].Desc1__IT_Desc1;
                            dataGridView1[7, J + 1].Value = OLst[J].Desc2__IT_Desc2;
                            dataGridView1[21, J + 1].Value = OLst[J].Desc3__IT_Desc3;
                            dataGridView1[23, J + 1].Value = OLst[J].Desc4__IT_Desc4;
                            dataGridView1[24, J + 1].Value = OLst[J].Godown__IT_Godown;
                            dataGridView1[17, J + 1].Value = OLst[J].SrNo__IT_SrNo;
                            dataGridView1[31, J + 1].Value = OLst[J].RateType__IT_RateType.ToString();
                            dataGridView1[33, J + 1].Value = Convert.ToDouble(OLst[J].InvQty__IT_InvQty.ToString());
                            dataGridView1[28, J + 1].Value = Convert.ToDouble(OLst[J].Pcs__IT_Pcs.ToString());
                            dataGridView1[29, J + 1].Value = Convert.ToDouble(OLst[J].Mtrs__IT_Mtrs.ToString());
                            dataGridView1[32, J + 1].Value = OLst[J].StockQty__IT_StockQty.ToString();
                            dataGridView1[34, J + 1].Value = OLst[J].Rate__IT_Rate.ToString();
                            dataGridView1[35, J + 1].Value = OLst[J].SubTotal__IT_SubTotal.ToString();

                        }
                        // The "F" argument is passed to the grid calculation after all rows exist,
                        // so totals cover every loaded line.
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
        /// Restricts a text box to a non-negative decimal: digits (48 to 57), backspace (8), and
        /// one dot (46). For example, with "12." already typed, a second '.' is rejected, while '5'
        /// and backspace are accepted.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a dot, only digits and backspace pass, so a second dot
                // cannot be typed.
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
                // With no dot yet, a dot is allowed as well as digits and backspace. Signs,
                // letters and other characters are all rejected.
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

        /// <summary>
        /// Sets the print-preview check box and the design field from the company INI file.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Print preview defaults to "T" when the key is missing. A value other than "T" or
                // "F" leaves the check box as it was.
                string PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNew", "PrintPreview", "T");
                // The design label and box are shown only for exactly "T". A missing key reads as
                // "" and keeps them hidden.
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
        /// Rebuilds the rate-list combo from the accounts in the rate-list group, with a
        /// placeholder of value 0 first.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> ratelistLst = new List<ABM6_Account.Account>();
                ratelistLst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                // The placeholder's value 0 matches a customer whose rate-list id is blank,
                // because that id falls back to 0 in customer selection.
                cmbratelist.Items.Add(new Weldano.AmisysItem("------", 0));
                if (ratelistLst.Count > 0)
                {
                    for (int Ac = 0; Ac < ratelistLst.Count; Ac++)
                    {
                        cmbratelist.Items.Add(new Weldano.AmisysItem(ratelistLst[Ac].Name__AM_AccName.ToString(), ratelistLst[Ac].Id__AM_AccId));
                    }
                }
                // The combo always starts on the placeholder, even when accounts were found.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmChallanQuadalioNewOnline_Load(object sender, EventArgs e)
        {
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
        /// Positions the customer list relative to gbWork and limits it to the customer account
        /// group.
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

        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                {
                    // The whole form is filled from this one read. Later steps use ObjChallan, not
                    // the controls, so it must be loaded first.
                    this.ObjChallan = this.ObjChallanDL.Read_Challan_271120(Id);

                    this.txtid.Text = Convert.ToInt64(ObjChallan.Id__IM_Id).ToString();
                    // InvoiceId is what the duplicate-number check later excludes, so an edited
                    // challan does not clash with itself.
                    InvoiceId = Convert.ToInt64(ObjChallan.Id__IM_Id.ToString());
                    OrderId = Convert.ToInt64(ObjChallan.OrderId__IM_OrderId.ToString());
                    EditOrderId = Convert.ToInt64(ObjChallan.OrderId__IM_OrderId.ToString());

                    this.alstCustomer.SelId = int.Parse(this.ObjChallan.CustomerId__IM_CustId.ToString());
                    this.alstCustomer.SelText = this.ObjChallan.CustName.ToString();

                    this.dtpDate.Value = this.ObjChallan.Date__IM_Date;

                    // Combo items are matched by stored Value and selected through Text. If
                    // nothing matches, the previous text is kept. If several items match, the last
                    // one wins.
                    for (int i = 0; i < this.cmbratelist.Items.Count; i++)
                    {
                        AmisysItem o;
                        o = new AmisysItem();
                        o = (AmisysItem)(cmbratelist.Items[i]);
                        if (o.Value == ObjChallan.RateListId__IM_RateListId)
                        {
                            this.cmbratelist.Text = o.Text;
                        }
                    }
                    for (int i = 0; i < this.cmbSales.Items.Count; i++)
                    {
                        AmisysItem o;
                        o = new AmisysItem();
                        o = (AmisysItem)(cmbSales.Items[i]);
                        if (o.Value == ObjChallan.SalesAccId__IM_SalesAccId)
                        {
                            this.cmbSales.Text = o.Text;
                        }
                    }
                    txtSuffix.Text = ObjChallan.Suffix__IM_Suffix;
                    // Only the exact stored value "Cash" maps to Cash Sale; anything else,
                    // including empty, shows Credit Sale.
                    if (ObjChallan.CashCredit__IM_CashCredit == "Cash")
                    {
                        cmbCashCredit.Text = "Cash Sale";
                    }
                    else
                    {
                        cmbCashCredit.Text = "Credit Sale";
                    }
                    this.txtPrefix.Text = ObjChallan.Prefix__IM_Prefix.ToString();
                    this.txtInvNo.Text = ObjChallan.InvNo__IM_InvNo.ToString();
                    this.txtInvoiceNo.Text = ObjChallan.InvoiceNumber__IM_InvoiceNo.ToString();
                    this.txtChallanNo.Text = ObjChallan.ChallanNo__IM_ChallanNo.ToString();
                    this.txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
                    txtBaleNo.Text = ObjChallan.BaleNo__IM_BaleNo.ToString();
                    this.txtNoOfBales.Text = ObjChallan.NoOFBale__IM_NoOfBale.ToString();
                    this.dtpChallanDate.Value = ObjChallan.ChallanDate__IM_ChallanDate;
                    // An unset date arrives as the default DateTime. DateTimePicker does not
                    // accept dates before its minimum (1753), so such a date is skipped and the
                    // picker keeps its current value.
                    if (ObjChallan.LRDate__IM_LRDate.ToString() != "")
                    {
                        if (ObjChallan.LRDate__IM_LRDate >= DateTimePicker.MinimumDateTime)
                        {
                            this.dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;
                        }
                    }

                    this.alstAgent.SelId = int.Parse(this.ObjChallan.AgentId__IM_AgentId.ToString());
                    this.alstAgent.SelText = this.ObjChallan.AgentName.ToString();

                    if (ObjChallan.OrderDate__IM_OrderDate.ToString() != "")
                    {
                        if (ObjChallan.OrderDate__IM_OrderDate >= DateTimePicker.MinimumDateTime)
                        {
                            this.dtpOrderdate.Value = ObjChallan.OrderDate__IM_OrderDate;
                        }
                    }

                    this.alstHaste.SelId = ObjChallan.HasteId__IM_HasteId;
                    this.alstHaste.SelText = ObjChallan.HasteName;
                    this.alstTrasport.SelText = ObjChallan.TransportName__IM_Transport.ToString();
                    this.txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();
                    this.alstDelivery.SelText = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                    this.txtDeliveryAt.Text = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                    this.txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;
                    this.txtSalesType.Text = ObjChallan.Note1__IM_Note1.ToString();
                    this.txtTranRemarks.Text = ObjChallan.Remarks2__IM_Remarks2;
                    cmbCustType.Text = ObjChallan.Note3__IM_Note3;

                    this.cmbItemCategory.SelectedValue = ObjChallan.SubSalesManId__IM_SubSalesManId;
                    if (ObjChallan.Category__IM_Category != "")
                    {
                        cmbCategory.Text = ObjChallan.Category__IM_Category;
                    }

                    for (int i = 0; i < this.CmbOrder.Items.Count; i++)
                    {
                        AmisysItem o;
                        o = new AmisysItem();
                        o = (AmisysItem)(CmbOrder.Items[i]);
                        if (o.Value == ObjChallan.OrderId__IM_OrderId)
                        {
                            this.CmbOrder.Text = o.Text;
                        }
                    }



                    // Grid rows are filled before charges and totals are computed from them.
                    this.Fillgv(Id, this.ObjChallan);
                    FillSetChargesAndTotal();

                    // The total is then overwritten with the stored bill amount, so the form shows
                    // the saved figure rather than a recomputed one.
                    this.txtTotal.Text = ObjChallan.BillAmt__IM_BillAmt.ToString();

                    // The grid is marked as changed right after loading.
                    blnGridChanged = true;

                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_Controls()
        {
            try
            {
                {
                    btnUnlock.Visible = false;
                    // The general clear runs first; the specific resets below then set defaults it
                    // does not know about.
                    AmiTheme2016.ClearFormControls((Form)this);



                    Discount = 0.0;
                    ClosingBal = 0.0;
                    CreaditLimit = 0.0;
                    this.alstAgent.SelId = 0;
                    this.alstAgent.SelText = "";
                    this.alstCustomer.SelId = 0;
                    this.alstCustomer.SelText = "";
                    this.alstHaste.SelId = 0;
                    this.alstHaste.SelText = "";
                    alstTrasport.Clear();
                    alstDelivery.Clear();

                    this.txtChallanNo.Text = "";
                    txtBaleNo.Text = "";

                    txtBaleNo.Text = "";
                    this.txtRemarks.Text = "";
                    this.txtTransport.Text = "";
                    this.txtNoOfBales.Text = "";
                    // The item lists are rebuilt on every clear, so calling this repeatedly does
                    // not duplicate entries. Item 0 is the default selection, and "------" is the
                    // placeholder the save checks for.
                    cmbCustType.Items.Clear();
                    cmbCustType.Items.Add("------");
                    cmbCustType.Items.Add("WholeSale");
                    cmbCustType.Items.Add("Retailer");
                    cmbCustType.Text = cmbCustType.Items[0].ToString();
                    this.txtNoOfBales.Text = "";

                    this.cmbCashCredit.Items.Clear();
                    this.cmbCashCredit.Items.Add("Credit Sale");
                    this.cmbCashCredit.Items.Add("Cash Sale");
                    this.cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();

                    this.cmbPCSMtrs.Items.Clear();
                    this.cmbPCSMtrs.Items.Add("PCS");
                    this.cmbPCSMtrs.Items.Add("MTRS");
                    this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();

                    
                    // The bale count defaults to 1 after the blanks set above.
                    this.txtNoOfBales.Text = "1";


                    this.txtCity.Text = "";
                    // The lookup combos are refilled here. Fill_ControlsWithData matches against
                    // their items, so they must be filled before a record is loaded.
                    fill_comboRateList();
                    Fill_ComboOrder();
                    Fill_ComboGodown();
                    Fill_ComboItemCategory();
                    fill_combocategory();
                   

                    
                    // -1 means no grid row is selected.
                    IntRow = -1;

                    // The sale-type selector is enabled unless the company INI sets
                    // EnableSalesType to something other than "T"; the default is "T".
                    if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNew", "EnableSalesType", "T") == "T")
                    {
                        cmbCustType.Enabled = true;
                        lbltype.Enabled = true;
                    }
                    else
                    {
                        cmbCustType.Enabled = false;
                        lbltype.Enabled = false;
                    }
                    string sSaleType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNew", "SaleTypeDefault", "");
                    // An empty INI default leaves the sales type blank, and the save will then ask
                    // for it.
                    if (sSaleType.Length > 0)
                    {
                        txtSalesType.Text = sSaleType;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                {
                    long lngId = 0;
                    string CanProceed = "T";
                    string stflag = "";

                    // The challan, order and LR dates are each checked in turn. The first failure
                    // shows its message, focuses that picker and stops the save. stflag is reset
                    // between checks so an earlier message is not reused.
                    if (!MyString.Validate_Date_License(dtpDate.Value, ref stflag))

                    {
                        MessageBox.Show(stflag, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpDate.Focus();
                        return;
                    }

                    stflag = "";
                    if (!MyString.Validate_Date_License(dtpOrderdate.Value, ref stflag))

                    {
                        MessageBox.Show(stflag, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpOrderdate.Focus();
                        return;
                    }

                    stflag = "";
                    if (!MyString.Validate_Date_License(dtpLrDate.Value, ref stflag))

                    {
                        MessageBox.Show(stflag, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                    if (cmbCustType.Text == "------")
                    {
                        MessageBox.Show("Please Select CustType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbCustType.Focus();
                        return;
                    }
                    if (string.IsNullOrEmpty(txtSalesType.Text))
                    {
                        MessageBox.Show("Please Select SalesType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtSalesType.Focus();
                        return;
                    }
                    if (this.alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstCustomer.Focus();
                        return;
                    }

                    // InvoiceId is passed along with the number. When editing a loaded challan,
                    // its own row should not count as a duplicate of itself.
                    bool IsDup = ObjChallanDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), InvoiceId);
                    // int.Parse throws FormatException on an empty or non-numeric number. The
                    // outer catch then shows and logs the error.
                    int CheckNo = int.Parse(txtInvNo.Text.ToString());


                    if (IsDup)
                    {
                        string sMsg = "Challan No " + CheckNo.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement challan no from " + CheckNo.ToString() + " to " + (CheckNo + 1).ToString() + " ???";

                        // Answering Yes raises the number by one and re-runs the whole save,
                        // including every check above. Repeated Yes answers step one number at a
                        // time until a free number is found.
                        switch (MessageBox.Show(sMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                this.txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                this.txtInvNo.Text = (CheckNo + 1).ToString();
                                this.btnSave_Click(sender, e);
                                return;
                        }
                    }

                    Set_DataObject();

                    if (Set_DataObject() == true)
                    {
                        MessageBox.Show("Please Enter Pcs Greter Then Zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.cmbGroup.Focus();
                        return;
                    }

                    if (ObjChallan.ItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.cmbGroup.Focus();
                        return;
                    }

                    if (cmbCustType.Text == "-------")
                    {
                        MessageBox.Show("Please Select CustType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.cmbCustType.Focus();
                        return;
                    }

                    // A zero bill amount is allowed, but only after the user confirms it.
                    if (ObjChallan.BillAmt__IM_BillAmt == 0)
                    {
                        DialogResult res = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res == DialogResult.No)
                        {
                            return;
                        }

                    }

                    if (resultFlag1 == true)
                    {
                        MessageBox.Show("Please Select Any Item");
                        this.alstItem.Focus();
                        return;
                    }

                    if (SaveFlag == "New")
                    {
                        this.ObjChallan.SaveFlag = "New";
                        this.ObjChallan.WhereCondition = "";
                       
                        // A return of 9 that is not the challan's own id is treated as "number
                        // already taken" and gets the same renumber offer as above. Any other
                        // positive value counts as a saved record and is later passed to the
                        // print routine as its id.
                        lngId = ObjChallanDL.SaveChallanAgianOrder_QuadalioNew(this.ObjChallan, OrderId);

                        if (lngId == 9 && lngId != this.ObjChallan.Id__IM_Id)
                        {

                            string sMsg = "Bill No " + CheckNo.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement bill no from " + CheckNo.ToString() + " to " + (CheckNo + 1).ToString() + " ???";

                            switch (MessageBox.Show(sMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                case DialogResult.No:
                                    this.txtInvNo.Focus();
                                    return;

                                case DialogResult.Yes:
                                    this.txtInvNo.Text = (CheckNo + 1).ToString();
                                    this.btnSave_Click(sender, e);
                                    return;
                            }
                        }

                        if (lngId > 0)
                        {
                            LogMessage = "Record Saved Successfully.";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            LastCategory = cmbCategory.Text.ToString();

                            // The category is remembered before the form is cleared, because the
                            // print routine chooses the report layout from it.
                            Clear_Controls();
                        }
                        else
                        {
                            LogMessage = "Record Not Saved.";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            CanProceed = "F";
                        }
                        
                    }

                    else if (SaveFlag == "Edit")
                    {
                        this.ItemId = Convert.ToInt64(this.ObjChallan.Id__IM_Id.ToString());
                        this.ObjChallan.UserId__IM_UserId = Program.UserId;
                        this.ObjChallan.SaveFlag = "Edit";
                        // The update is limited to the loaded record by its IM_Id, while a new
                        // challan uses an empty condition.
                        this.ObjChallan.WhereCondition = "IM_Id=" + this.ObjChallan.Id__IM_Id;
                        lngId = ObjChallanDL.SaveChallanAgianOrder_QuadalioNew(this.ObjChallan, OrderId);

                        // For an edit, a taken number is only reported and the user must change it
                        // by hand, with no automatic increment.
                        if (lngId == 9 && lngId != this.ObjChallan.Id__IM_Id)
                        {
                            string sMsg = "Bill No " + CheckNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                            MessageBox.Show(sMsg);
                            this.txtInvNo.Focus();
                            return;
                        }

                        if (lngId > 1)
                        {
                            LogMessage = "Record Update Successfully.";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);

                            LastCategory = cmbCategory.Text.ToString();

                            Clear_Controls();
                            this.Close();
                        }

                        else
                        {
                            LogMessage = "Record is not Updated ";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            CanProceed = "F";
                        }

                    }

                    // This runs after both new and edit paths, so the next number shown reflects
                    // what was just saved.
                    Get_InvNo();
                    blnGridChanged = false;
                    if (lngId > 0)
                    {
                        // The grid is rebuilt with fresh columns only when the save returned an
                        // id; a failed save leaves the grid as it was.
                        this.dataGridView1.Rows.Clear();
                        this.dataGridView1.Columns.Clear();
                        AddColumns();
                    }

                    // The print prompt is shown only when no save failure set CanProceed to "F".
                    if (CanProceed == "T")
                    {
                        DialogResult res = MessageBox.Show("Do You want to Print Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res == DialogResult.No)
                        {
                            this.alstCustomer.Focus();
                            return;
                        }
                        this.alstCustomer.Focus();
                        // The id returned by the save is what the report receives as strIds1.
                        Direct_Print_AfterSave(lngId, "Challan");
                    }
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                string outlet = Id.ToString();
                string visible = "Y";
                string sRateFlag = "T";


                rptViewer report = new rptViewer();
                report.ReportName = "rptDeliveryChallan.rpt";
                // Challans whose last saved category equals the global CategoryName use the
                // alternate layout; all others use the standard report.
                if (LastCategory == Program.oGlobal.CategoryName)
                {
                    report.ReportName = "rptDeliveryChallan_HMI.rpt";
                }
                // MaxCounter falls back to "20" when the INI has no entry. It reaches the report
                // as DMFactor.
                string Counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

                List<AmisysItem> parList = new List<AmisysItem>();

                report.ReportPath = Program.oGlobal.RptPath;

                // The viewer prints straight away only when preview is unchecked; otherwise
                // DirectPrint stays unset and the report is shown.
                if (chkPrintPreview.Checked == false)
                {
                    report.DirectPrint = "T";


                }

                // The parameter names must match the names defined inside the .rpt file.
                parList.Add(new AmisysItem("HeaderVisible", 0, visible, 0));

                parList.Add(new AmisysItem("strIds1", 0, outlet, 0));

                parList.Add(new AmisysItem("DMFactor", 0, Counter, 0));

                //Add Parameter to Print Compnay Name in Area Footer 10-Jul-2019
                parList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                parList.Add(new AmisysItem("Header", 0, "C H A L L A N", 0));

                parList.Add(new AmisysItem("RateFlag", 0, sRateFlag, 0));
                parList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                report.ParameterList = parList;

                report.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string trimPerc = "";
                trimPerc = strPerc;
                // The string is read as five comma-separated fields. The first four must each end
                // in a comma, and everything after the fourth comma is the fifth field. If a comma
                // is missing, IndexOf returns -1 and Substring throws; the catch below reports
                // that. Example: "A,5,12,100,#" gives "A", "5", "12", "100" and "#".
                string strKReversCharge = trimPerc.Substring(0, trimPerc.IndexOf(','));
                // The length passed here is the remaining length after the field just taken and
                // its comma. This makes trimPerc hold exactly the rest of the string.
                trimPerc = trimPerc.Substring(trimPerc.IndexOf(',') + 1, trimPerc.Length - strKReversCharge.Length - 1);
                string strKReversChargePerc = trimPerc.Substring(0, trimPerc.IndexOf(','));
                trimPerc = trimPerc.Substring(trimPerc.IndexOf(',') + 1, trimPerc.Length - strKReversChargePerc.Length - 1);
                double strKReversChargePerc1 = Convert.ToDouble(strKReversChargePerc);
                string strKGSTPerc = trimPerc.Substring(0, trimPerc.IndexOf(','));
                trimPerc = trimPerc.Substring(trimPerc.IndexOf(',') + 1, trimPerc.Length - strKGSTPerc.Length - 1);
                string strKGSTNetAmt = trimPerc.Substring(0, trimPerc.IndexOf(','));
                trimPerc = trimPerc.Substring(trimPerc.IndexOf(',') + 1, trimPerc.Length - strKGSTNetAmt.Length - 1);
                string strKNetAmt = trimPerc;
                // These are fixed grid column indexes, so the grid column order built by
                // AddColumns must match them.
                dataGridView1[31, intRow].Value = strKReversCharge.ToString();
                dataGridView1[5, intRow].Value = strKReversChargePerc1.ToString();
                dataGridView1[34, intRow].Value = strKGSTPerc;
                dataGridView1[2, intRow].Value = strKGSTNetAmt;

                // "#" in the fifth field means "no suffix", and column 34 keeps the bare third
                // field. Any other value is appended to it, so "12" and "X" give "12X".
                if (strKNetAmt == "#")
                {
                    dataGridView1[34, intRow].Value = strKGSTPerc;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strKGSTPerc +strKNetAmt;
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnUnlock_Click(object sender, EventArgs e)
        {
            unlockAcc();
        }

        /// <summary>
        /// Save is enabled only when the admin password dialog reports success. If save is already
        /// enabled, only a message is shown.
        /// </summary>
        public void unlockAcc()
        {
            if (btnSave.Enabled == false)
            {
                ABM_6.Forms.Account.AdminPassword frmpass = new ABM_6.Forms.Account.AdminPassword();
                frmpass.ShowDialog();
                // A failed or cancelled password leaves save disabled.
                if (frmpass.blnflag == true)
                {
                    btnSave.Enabled = true;
                }
                else
                {
                    btnSave.Enabled = false;
                }
            }
            else
            {
                MessageBox.Show("Already Unlock ");
            }
        }

        /// <summary>
        /// This runs only once after TextboxFalg is set to "Y". A zero total clears the order
        /// number, and that empty-text guard leaves the grid as it is.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (TextboxFalg == "Y")
                {
                    if (txtTotal.Text == "0")
                    {
                        txtOrderNo.Text = "";
                    }
                    TextboxFalg = "N";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Fills the order combo with the customer's pending orders. The "----" entry with value 0
        /// always comes first, including when no customer is chosen.
        /// </summary>
        public void Fill_ComboOrder()
        {
            try
            {
                long Cust_Id = alstCustomer.SelId;
                if (Cust_Id > 0)
                {
                    List<baseChallan> FillOrder = new List<baseChallan>();
                    FillOrder = ObjChallanDL.Read_OrderNo_Quadalio(Cust_Id, OrderId);
                    CmbOrder.Items.Clear();
                    CmbOrder.Items.Add(new AmisysItem("----", 0));
                    for (int i = 0; i < FillOrder.Count; i++)
                    {
                        // The suffix is added only when present. For example, prefix "SO", number
                        // 12 and suffix "A" give "SO-12-A", and with no suffix the text is
                        // "SO-12".
                        if (FillOrder[i].Suffix__IM_Suffix != null && FillOrder[i].Suffix__IM_Suffix.ToString() != "")
                        {
                            CmbOrder.Items.Add(new AmisysItem(FillOrder[i].Prefix__IM_Prefix + "-" + FillOrder[i].InvoiceNumber__IM_InvoiceNo.ToString() + "-" + FillOrder[i].Suffix__IM_Suffix, FillOrder[i].Id__IM_Id, FillOrder[i].CustRefNo__IM_CustRefNo, 0, FillOrder[i].ManualCLeared__IM_ManualCLeared));
                        }
                        else
                        {
                            CmbOrder.Items.Add(new AmisysItem(FillOrder[i].Prefix__IM_Prefix + "-" + FillOrder[i].InvoiceNumber__IM_InvoiceNo.ToString(), FillOrder[i].Id__IM_Id, FillOrder[i].CustRefNo__IM_CustRefNo, 0, FillOrder[i].ManualCLeared__IM_ManualCLeared));
                        }
                    }
                }
                else
                {
                    CmbOrder.Items.Clear();
                    CmbOrder.Items.Add(new AmisysItem("----", 0));

                }
                // The placeholder is always added, so the count is at least 1 here and the combo
                // shows "----".
                if (CmbOrder.Items.Count > 0)
                {
                    CmbOrder.Text = CmbOrder.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
