using System;
using System.Reflection;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Weldano;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Item;
using CrystalDecisions.CrystalReports.Engine;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNew : Form
    {
        #region ========0. Added on 02-Decemnber-2016================

        #region """""""""""Customize Functions""""""""""

        //Added On 20-Jan-2017 for new Purchase invoice 
        public void SetAddItemNewOld()
        {
            try
            {
                int intr, Row;
                Row = 1;
                int Count = dataGridView1.Rows.Count;
                for (int i = 0; i < Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult Rs = new DialogResult();
                            Rs = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (Rs != DialogResult.No)
                            {
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }
                if ((txtPcs.Text == ""))
                {
                    txtPcs.Text = "0";
                }
                if ((txtRate.Text == ""))
                {
                    txtRate.Text = "0.0";
                }
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {

                    DialogResult Rs = new DialogResult();
                    Rs = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Rs != DialogResult.No)
                    {
                    }
                    else
                    {
                        return;
                    }
                }
                intr = 0;
                while (intr <= dataGridView1.Rows.Count - 1)
                {
                    if (dataGridView1[10, intr].Value.ToString() == "I")
                    {
                        Row = Row + 1;
                    }
                    intr = intr + 1;
                }
                dataGridView1.Rows.Insert(Row, 1);
                dataGridView1[0, Row].Value = Row;
                AmisysItem item1 = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, Row].Value = item1.Value.ToString();
                dataGridView1[3, Row].Value = item1.Text.ToString();
                dataGridView1[4, Row].Value = alstItem.SelId;
                dataGridView1[5, Row].Value = alstItem.SelText.ToString();
                dataGridView1[6, Row].Value = alstDesign.SelId;
                dataGridView1[7, Row].Value = alstDesign.SelText;
                dataGridView1[10, Row].Value = "I";
               if ((txtPcs.Text == ""))
                {
                    txtPcs.Text = "0";
                }
                dataGridView1[28, Row].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, Row].Value = "p".ToString();

                dataGridView1[33, Row].Value = double.Parse(txtPcs.Text.ToString());
                if ((txtRate.Text != ""))
                {
                }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, Row].Value = double.Parse(txtRate.Text);
                double pcs, rate, total;
                pcs = Convert.ToDouble(txtPcs.Text);
                rate = Convert.ToDouble(txtRate.Text);
                total = pcs * rate;
                dataGridView1[35, Row].Value = total;
                dataGridView1[21, Row].Value = txtItemRemarks.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);//Added on 05-Feb-2017
            }
        }


        
        public void SetAddItemEdit()
        {
            try
            {
                int Row = IntRow;
            int Count = dataGridView1.Rows.Count;
            if (txtPcs.Text.ToString() == "")
            {
                txtPcs.Text = "0";
            }
            if (txtMeterQty.Text == "")
            {
                txtMeterQty.Text = "0";
            }
            if (txtRate.Text == "")
            {
                txtRate.Text = "0";
            }

            
            if (txtMeterQty.Text.ToString() == "")
            {
                txtMeterQty.Text = "0";
            }
            if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
            {
                if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {

                    DialogResult Rs = new DialogResult();
                    Rs = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Rs != DialogResult.No)
                    {
                    }
                    else
                    {
                        Flag = "N";
                         return;
                    }
                }
            }
            else
            {
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || (Convert.ToDouble(txtRate.Text.ToString()) <= 0))
                {

                    DialogResult Rs = new DialogResult();
                    Rs = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Rs != DialogResult.No)
                    {
                    }
                    else
                    {
                        Flag = "N";
                        return;
                    }
                }
            }
            if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
            {
                MessageBox.Show("Pcs. Must be greater then zero");
                return;
            }
            dataGridView1[2, Row].Value = alstItem.SelGroupId.ToString();
            dataGridView1[3, Row].Value = alstItem.SelGroup.ToString();
            dataGridView1[0, Row].Value = Row;
            dataGridView1[1, Row].Value = alstCustomer.SelId;
            dataGridView1[4, Row].Value = alstItem.SelId.ToString();
            dataGridView1[5, Row].Value = alstItem.SelText.ToString();
            dataGridView1[6, Row].Value = alstDesign.SelId;
            dataGridView1[7, Row].Value = alstDesign.SelText;
            dataGridView1[10, Row].Value = "I";


            dataGridView1[23, Row].Value = txtTrnasBaleNo.Text.ToString();
            dataGridView1[24, Row].Value = cmbGoDown.Text.ToString();

            dataGridView1[28, Row].Value = txtPcs.Text.ToString();
            dataGridView1[29, Row].Value = txtMeterQty.Text.ToString();

            if (cmbPCSMtrs.Text == "PCS")
            {
                dataGridView1[31, Row].Value = "P";
            }
            else
            {
                dataGridView1[31, Row].Value = "M";
            }
            if (cmbPCSMtrs.Text == "PCS")
            {
                dataGridView1[32, Row].Value = txtPcs.Text.ToString();
            }
            else
            {
                dataGridView1[32, Row].Value = txtMeterQty.Text.ToString();
            }
            dataGridView1[33, Row].Value = txtPcs.Text.ToString();
            dataGridView1[29, Row].Value = txtMeterQty.Text.ToString();
            dataGridView1[34, Row].Value = txtRate.Text.ToString();
            double itemqty = 0, rate, total;
            if (cmbPCSMtrs.Text == "PCS")
            {
                itemqty = Convert.ToDouble(txtPcs.Text);
                rate = Convert.ToDouble(txtRate.Text);
                total = itemqty * rate;
                dataGridView1[35, Row].Value = total.ToString() ;
            }
            else
            {
                if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                {
                    itemqty = Convert.ToDouble(txtMeterQty.Text);
                }
                rate = Convert.ToDouble(txtRate.Text);
                total = itemqty * rate;
                dataGridView1[35, Row].Value = total.ToString();
            }
            dataGridView1[21, Row].Value = txtItemRemarks.Text;

            txtP.Text = dataGridView1[28, Count - 1].Value.ToString();
            txtTotal.Text = dataGridView1[35, Count - 1].Value.ToString();

            Flag = "N";
            btnAdd.Text = "&Add";
     
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);//Added on 05-Feb-2017
            }
        }
        #endregion
        #region """"""""""""Fill,Delete Function""""""""""
        /// <summary>
        /// This function will add a new item or update the edited item in the grid
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);//Added on 05-Feb-2017
            }
        }

        /// <summary>
        /// This function will clear all text of grid view
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtTrnasBaleNo.Text = "";
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                Fill_ComboUnit();
                Fill_ComboGodown(); //added on 11-Sep-2017 Refno 626
                cmbGroup.Focus();
                IntRow = -1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);//Added on 05-Feb-2017
            }
        }

        /// <summary>
        /// This function will Fill Godown ComboBox
        /// RefNo-650 solving 
        /// </summary>
        public void Fill_ComboGodown()
        {
            try
            {
                List<ABM6_Item.GodownMaster> L = new List<GodownMaster>();
                L = Program.ObjItemDL.ComboItemGodown();
                cmbGoDown.Items.Clear();
                cmbGoDown.Items.Add(new AmisysItem("----", 0));
                if (L.Count > 0)
                {
                    for (int i = 0; i < L.Count; i++)
                    {
                        cmbGoDown.Items.Add(new AmisysItem(L[i].Name__GM_Name.ToString(), L[i].Id__GM_Id));
                    }
                }
                if (Program.oGlobal.Godown != "")
                {
                    cmbGoDown.Text = Program.oGlobal.Godown.ToString();
                }
                else
                {
                    cmbGoDown.Text = cmbGoDown.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);//Added on 05-Feb-2017
            }

        }

        /// <summary>
        ///  This Function will Fill Invoice Detail of Challan
        /// </summary>
        /// <param> /// ObjChallan: Challan Object List</param>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int dType = ObjChallan.Count;
                string str = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                for (int i = 0; i <= dType - 1; i++)
                {
                    str = str + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = str.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;

                Fill_TransactionINvoice(ObjChallan);

                int Count = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, Count - 1].Value.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);//Added on 05-Feb-2017
            }
        }

        /// <summary>
        /// This Function will fill transaction of Invoice   
        /// </summary>
        /// <param> /// ObjlstChallanTran: Object list of Challan Transaction</param>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int itemId, itemGrpId;
                ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int Count = ObjlstChallanTran.Count;
                int Row = 0;
                AddColumns();//added on 12-Jul-2017 Refno 56
                for (int j = 0; j < Count; j++)
                {
                    for (int i = 0; i < ObjlstChallanTran[j].ItemDetail.Count; i++)
                    {
                        Row = Row + 1;
                        dataGridView1.Rows.Insert(Row, 1);
                        dataGridView1[0, Row].Value = Row;
                        itemId = Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem(itemId);
                        itemGrpId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem(itemGrpId);
                        dataGridView1[1, Row].Value = "1";                                                   //Customer Id   
                        dataGridView1[2, Row].Value = itemGrpId;                                        //Item Group No
                        dataGridView1[3, Row].Value = ObjItemGroup.Name__IM_ItemName;                   //Item Group Name
                        dataGridView1[4, Row].Value = ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString();//Items Id
                        dataGridView1[5, Row].Value = ObjlstChallanTran[j].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, Row].Value = "I";
                        dataGridView1[6, Row].Value = ObjlstChallanTran[j].ItemDetail[i].Desc1__IT_Desc1 ;
                        dataGridView1[7, Row].Value = ObjlstChallanTran[j].ItemDetail[i].Desc2__IT_Desc2;
                        dataGridView1[32, Row].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, Row].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, Row].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, Row].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, Row].Value = ObjlstChallanTran[j].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, Row].Value = ObjlstChallanTran[j].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);//Added on 05-Feb-2017
            }
        }

        /// <summary>
        /// This Function will fill Invoice Data from invoice tables
        /// </summary>
        /// <param> /// Id: This Will Hold for Select Query</param>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id) .ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                if (ObjInvoice.ChallanNo__IM_ChallanNo.ToString().Trim() != "")
                {
                    dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                }
                if (ObjInvoice.LRNo__IM_LRNo.ToString().Trim() != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                int i = 0;
                AmisysItem Item;
                while (i < cmbsales.Items.Count)
                {
                    Item = new AmisysItem();
                    Item = (AmisysItem)cmbsales.Items[i];
                    if (Item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = Item.Text;
                    }
                    i = i + 1;
                }
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";

                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }
                if ((strChallanId != "") && (strChallanId != "0"))
                {
                    alstCustomer.Enabled = false;
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text =ObjInvoice.Remarks1__IM_Remarks1;
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();//added 23-08-2017 refno 542
                txtLotNo.Text = ObjInvoice.OtherRef__IM_OtherRef;//added 14-09-2017 refno-672
                Fillgv(Id);
                FillSetChargesAndTotal();
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);//Added on 05-Feb-2017
            }
        }

        /// <summary>
        /// This function will clear the Controls
        /// </summary>
        public void Clear_Controls()
        {

            try
            {
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                string Xx;
                Xx = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "NumberFormate", "00000");
                if (Xx.Contains("M") || Xx.Contains("m") || Xx.Contains("Y") || Xx.Contains("y") || Xx.Contains("D") || Xx.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }
                fill_comboSales();
                Fill_ComboItemGrp();
                Clear_GridTextBoxes();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                string Default = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultUnit", "M");
                if (Default == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }


                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F"))
                {
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);//Added on 05-Feb-2017
            }
        }

        /// <summary>
        ///  This Function Will fill From GridView After clicking on EditingControlShowing Event
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr = dataGridView1.CurrentRow;
                if (dataGridView1[10, dgvr.Index].Value != null && dataGridView1[10, dgvr.Index].Value.ToString() != "")
                {
                    if (!dataGridView1[1, dgvr.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dgvr.Index].Value.ToString() == "I")
                        {
                            IntRow = dgvr.Index;
                            GrpId = int.Parse(dataGridView1[2, dgvr.Index].Value.ToString());
                            string xyz = dataGridView1[3, dgvr.Index].Value.ToString();
                            cmbGroup.Text = xyz.ToString();
                            alstItem.SelGroup = xyz.ToString();
                            alstItem.SelGroupId = GrpId;
                            int itemno = int.Parse(dataGridView1[4, dgvr.Index].Value.ToString());
                            string itemname = dataGridView1[5, dgvr.Index].Value.ToString();
                            alstItem.SelText = itemname.ToString();
                            alstItem.SelId = itemno;
                            txtTrnasBaleNo.Text = dataGridView1[23, dgvr.Index].Value.ToString();
                            if (dataGridView1[24, dgvr.Index].Value != null && dataGridView1[24, dgvr.Index].Value.ToString() != "")
                                cmbGoDown.Text = dataGridView1[24, dgvr.Index].Value.ToString();//Added on 11-Sep-2017 Refno 626
                            txtPcs.Text = dataGridView1[28, dgvr.Index].Value.ToString();
                            txtMeterQty.Text = dataGridView1[29, dgvr.Index].Value.ToString();
                            int U = 0;
                            if (dataGridView1[8, dgvr.Index].Value != null && dataGridView1[8, dgvr.Index].Value.ToString() != "")
                            {
                                U = int.Parse(dataGridView1[8, dgvr.Index].Value.ToString());
                            }
                            int i = 0;
                            AmisysItem Item;
                            while (i < cmbUnit.Items.Count)
                            {
                                Item = new AmisysItem();
                                Item = (AmisysItem)cmbUnit.Items[i];
                                if (Item.Value == U)
                                {
                                    cmbUnit.Text = Item.Text;
                                }
                                i = i + 1;
                            }
                            string pm = dataGridView1[31, dgvr.Index].Value.ToString();
                            if (pm == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";

                            }
                            txtRate.Text = dataGridView1[34, dgvr.Index].Value.ToString();
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);//Added on 05-Feb-2017
            }
        }

        /// <summary>
        /// This Event Will Delete record from grid view
        /// </summary>
        /// Sender as object, e as DataGridViewRowCancelEventArgs
        public void Delete_RowFrom_ItemGridView(System.Object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult Rs = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (Rs)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)//Added on 24-Nov-2017 Ref2756
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F"); // Added On 17-may-2017-for calculate RCAmt
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);//Added on 05-Feb-2017
            }
        }

        /// <summary>
        /// This Function Will fill SrNo on grid View
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long Count = dataGridView1.Rows.Count;
                for (int i = 0; i < Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);//Added on 05-Feb-2017
            }
        }

        /// <summary>
        ///  This Function Will Focus the item list
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);//Added on 05-Feb-2017
            }
        }
        #endregion

        #endregion
    }
}
