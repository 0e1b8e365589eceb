using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
namespace ABM_6.Forms.Transaction
{
    partial class frmInvoiceEntryNew
    {
        private void frmInvoiceEntryNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name+" ~  " +System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " +System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstcustomerNew_ShowList()
        {
            try
            {
                this.alstcustomerNew.X_Axis = this.gbWork.Location.X + 125;
                this.alstcustomerNew.Y_Axis = this.gbWork.Location.Y + 90;
                this.alstcustomerNew.objCmp = Program.MyCmp2;
                string GrpNo;
                GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString() ;
                this.alstcustomerNew.GrpNo = GrpNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = this.alstcustomerNew.SelId;
                btnSave.Enabled = true;
                if (this.alstcustomerNew.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable((long)this.alstcustomerNew.SelId, ref dt, "I");
                    if (dt.Rows.Count>0)
                    {
                        AddColumns();

                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                        txtPanNo.Text = dt.Rows[0]["AD_PanNo"].ToString();

                        if(!(chkIsIGST.Checked) && txtGStateCode.Text=="")
                        {
                        MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        else
                        { 
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }

                    }
                }                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> lst = new List<ABM6_Item.UnitMaster>();
                lst = Program.ObjUnitMasterDL.ReadAll();
                
                cmbUnit.Items.Clear();
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(lst[i].Unit__UM_Unit.ToString(), lst[i].UnitID__UM_Id));
                    }                   
                    cmbUnit.Text = cmbUnit.Items[0].ToString();                    
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_ShowList()
        {
            try
            {
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lst = new List<ABM6_Item.ItemGroup>();
                lst = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lst[i].Name__IM_ItemName.ToString(), lst[i].Id__IM_ItemId));
                        if (lst[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();                            
                        }
                    }
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();                
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewInvoice_GST("InvoiceEntryNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;
                var cell = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = cell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void SetAddItemNew(string Ids)
        {
            try
            {
                ABM6_Challan.DataLayer.ChallanDL l_objOdrDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
                List<ABM6_Challan.Defination.Challan> lst = new List<ABM6_Challan.Defination.Challan>();
                lst = l_objOdrDL.Read_SelectedOrder_LR_ForInvoice(Ids);
                Int32 i = 1;
                blnGridChanged = false;
                Int32 j = 0;
                Int32 k = 0;
                for (k = 0; k < lst.Count; k++)
                {
                    if (alstcustomerNew.SelId == 0)
                    {
                        alstcustomerNew.SelId = lst[j].CustomerId__IM_CustId;
                        alstcustomerNew.SelText = lst[j].CustName;
                    }
                    i = 1;
                    if ((Flag == "N"))
                    {
                        j = 0;
                        for (j = 0; j <= dataGridView1.Rows.Count - 1; j++)
                        {
                            if (dataGridView1[10, j].Value.ToString() == "I")
                            {
                                i = i + 1;
                            }
                        }
                        dataGridView1.Rows.Insert(i, 1);
                    }
                    else
                    {
                        i = IntRow;
                    }                   
                    dataGridView1[1, i].Value = lst[k].Id__IM_Id;
                    dataGridView1[3, i].Value = lst[k].InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[4, i].Value = "";
                    dataGridView1[8, i].Value = lst[k].From__IM_From;
                    dataGridView1[9, i].Value = lst[k].To__IM_To;
                    #region "26-Jul-2019"
                    dataGridView1[15, i].Value = "O";
                    dataGridView1[10, i].Value = "I";
                    dataGridView1[14, i].Value = lst[k].vehicleType__IM_vehicleType;
                    dataGridView1[28, i].Value = lst[k].Pcs__IM_Pcs;
                    dataGridView1[29, i].Value = lst[k].Mtrs__IM_Mtrs;
                    dataGridView1[30, i].Value = lst[k].Note3__IM_Note3;
                    dataGridView1[31, i].Value = lst[k].Note2__IM_Note2;
                    if (lst[k].Note2__IM_Note2 == "Fixed")
                    {
                    dataGridView1[34, i].Value = lst[k].Charges01Amt__IM_Charges01Amt;
                    dataGridView1[35, i].Value = lst[k].BillAmt__IM_BillAmt;
                    }
                    #endregion
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                    #region"06-Jul-2021"
                    List<ABM6_Challan.Defination.Challan> lst1 = new List<ABM6_Challan.Defination.Challan>();
                    lst1 = l_objOdrDL.Read_TransactionNew_LR_ForMF(Ids.ToString(), lst[k].Id__IM_Id);
                    #endregion
                    if (lst1.Count == 0)
                    {
                        
                    }
                    else
                    {                        
                        j = 0;
                        i = 1;
                        if ((Flag == "N"))
                        {
                            j = 0;
                            for (j = 0; j <= dataGridView1.Rows.Count - 1; j++)
                            {
                                if (dataGridView1[10, j].Value.ToString() == "I")
                                {
                                    i = i + 1;
                                }
                            }
                            dataGridView1.Rows.Insert(i, lst1.Count);
                        }
                        else
                        {                            
                            i = IntRow;
                        }
                        #region"26-Nov-2019"
                        j = 0;
                        for (j = 0; j < lst1.Count; j++)
                        {
                            ABM6_Challan.ChallanTransaction _objtransaction = new ABM6_Challan.ChallanTransaction();
                            _objtransaction = lst1[j].ItemDetail[0];
                            dataGridView1[0, i].Value = j + 1;
                            #region"01-Jul-2021"
                            dataGridView1[2, i].Value = _objtransaction.Id__IT_Id;
                            #endregion
                            dataGridView1[1, i].Value = lst1[j].OrderId__IM_OrderId;//Baltey Id
                            dataGridView1[3, i].Value = "";
                            dataGridView1[4, i].Value = lst1[j].InvoiceNumber__IM_InvoiceNo;
                            dataGridView1[5, i].Value = lst1[j].Date__IM_Date;


                            dataGridView1[8, i].Value = lst1[j].From__IM_From;
                            dataGridView1[9, i].Value = lst1[j].To__IM_To;
                            dataGridView1[14, i].Value = lst1[j].vehicleType__IM_vehicleType;

                            dataGridView1[6, i].Value = _objtransaction.UnitId__IT_UnitId.ToString();
                            dataGridView1[7, i].Value = _objtransaction.Unit.ToString();
                            dataGridView1[36, i].Value = txtItemRemarks.Text;
                            dataGridView1[10, i].Value = "I";
                            dataGridView1[15, i].Value = "C";
                            dataGridView1[28, i].Value = Convert.ToDouble(_objtransaction.Pcs__IT_Pcs.ToString());
                            dataGridView1[29, i].Value = Convert.ToDouble(_objtransaction.Mtrs__IT_Mtrs.ToString());
                            dataGridView1[30, i].Value =(_objtransaction.Extra1__IT_Extra1.ToString());
                            dataGridView1[31, i].Value = (_objtransaction.RateType__IT_RateType.ToString());
                            if (_objtransaction.RateType__IT_RateType == "Fixed")
                            {
                                dataGridView1[34, i].Value = "0";
                            }
                            else
                            {
                                dataGridView1[34, i].Value = (_objtransaction.Rate__IT_Rate.ToString());
                            }
                            dataGridView1[35, i].Value = (_objtransaction.Total1__IT_Total1.ToString());
                            dataGridView1[36, i].Value = _objtransaction.Desc3__IT_Desc3.ToString();
                            dataGridView1[11, i].Value =(alstHSNCode.SelText);
                            dataGridView1[12, i].Value = (alstHSNCode.SelId);
                            #region"04-Jul-2021"
                            dataGridView1[37, i].Value = lst1[j].Chrg2Amt__IM_Chrg2Amt;
                            dataGridView1[38, i].Value = lst1[j].Chrg3Amt__IM_Chrg3Amt;
                            dataGridView1[39, i].Value = lst1[j].Chrg4Amt__IM_Chrg4Amt;
                            dataGridView1[40, i].Value = lst1[j].Chrg5Amt__IM_Chrg5Amt;
                            dataGridView1[41, i].Value = lst1[j].Chrg7Amt__IM_Chrg7Amt;
                            dataGridView1[42, i].Value = lst1[j].Chrg8Amt__IM_Chrg8Amt;
                            dataGridView1[43, i].Value = lst1[j].Chrg9Amt__IM_Chrg9Amt;
                            dataGridView1[44, i].Value = lst1[j].Chrg10Amt__IM_Chrg10Amt;
                            dataGridView1[45, i].Value = lst1[j].Chrg11Amt__IM_Chrg11Amt;
                            dataGridView1[46, i].Value = lst1[j].Chrg12Amt__IM_Chrg12Amt;
                            #endregion
                            dataGridView1[53, i].Value = lst1[j].PackedBy__IM_PackedBy;
                            dataGridView1[54, i].Value = lst1[j].OtherRef__IM_OtherRef;
                            dataGridView1[50, i].Value = txtTaxableAmt.Text.ToString();

                            #endregion
                            i = i + 1;
                        }
                    }
                }
                dataGridView1.CurrentCell = dataGridView1[0, i];
                Weldano.AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
                Set_HamaliCharges();
                blnGridChanged = true;
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                frmLRPendingInvoice _objfrmLRPendingInvoice = new frmLRPendingInvoice();
                TemplstInvoiceTran.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() != "")
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I" && dataGridView1[15, i].Value.ToString() == "C")
                        {
                            TemplstInvoiceTran.Add(dataGridView1[2, i].Value.ToString());
                        }
                    }
                }                
                _objfrmLRPendingInvoice.TemplstInvoiceTran = TemplstInvoiceTran;
                _objfrmLRPendingInvoice.CustId = alstcustomerNew.SelId;
                _objfrmLRPendingInvoice.CustName = alstcustomerNew.SelText;
                if (SaveFlag == "Edit")
                {
                    _objfrmLRPendingInvoice.EditOrderId = ObjInvoice.Id__IM_Id;
                }
                _objfrmLRPendingInvoice.ShowDialog();
                if (_objfrmLRPendingInvoice.SelectedOrderIds.Length > 0)
                {
                    strRateType = _objfrmLRPendingInvoice.strRateType;
                    SelectedOrderIds = _objfrmLRPendingInvoice.SelectedOrderIds;
                    SetAddItemNew(SelectedOrderIds);
                }
                _objfrmLRPendingInvoice.Dispose();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";

                alstItem.Clear();
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                
                

                txtDesign.Text = "";
                txtMtrs.Text = "";
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                txtBarCode.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                cmbWeightType.Items.Clear();
                cmbWeightType.Items.Add("KG");
                cmbWeightType.Items.Add("MT");
                cmbWeightType.Text = cmbWeightType.Items[0].ToString();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("Fixed");
                cmbPCSMtrs.Items.Add("Rate * Weight");
                cmbPCSMtrs.Items.Add("Rate * Packgaes");                
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ControlsWithData(Int64 Id)
        {            
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_LR(Id, "I");
                cmbSales.SelectedValue = ObjInvoice.SalesDrAccId__IM_SalesDrAccId;
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                if (ObjInvoice.Time__IM_Time.Date != DateTime.MinValue.Date)
                {
                    dtpTime.Value = ObjInvoice.Time__IM_Time;
                }
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtDistance.Text=ObjInvoice.Distance__IM_Distance.ToString();
                txtFromStation.Text=ObjInvoice.From__IM_From;
                txtToStation.Text=ObjInvoice.To__IM_To;
                cmbHamalipaid.Text=ObjInvoice.PackedBy__IM_PackedBy;
                txtChasisNo.Text= ObjInvoice.Note1__IM_Note1;
                txtEngineNo.Text=ObjInvoice.Note2__IM_Note2;
                txtPanNo.Text =ObjInvoice.Note3__IM_Note3;
                txtLicenseNo.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtCtNo.Text = ObjInvoice.Remarks2__IM_Remarks2;
                #region "For Agent LR"
                alstExpesne1.SelId = int.Parse((ObjInvoice.PartyId__IM_CPartyId.ToString()));
                alstExpesne1.SelText = ObjInvoice.PartyNameCustomer.ToString();
                alstExpesne2.SelId = int.Parse(ObjInvoice.SuppPartyId__IM_SPartyId.ToString());
                alstExpesne2.SelText = ObjInvoice.PartyNameSupplier.ToString();
                cmbHamalipaid.Text = ObjInvoice.PackedBy__IM_PackedBy.ToString();
                #endregion

                Fillgv(Id);
                Set_HamaliCharges();

                alstHSNCode.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHSNCode.SelText = ObjInvoice.HasteName;  

                #region "Invoice As Per LR"
                txtTruckHireChange.Text = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                txtCheckPost.Text = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                txtNetLRAmt.Text = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                txtExpenseAmt1.Text = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                txtExpenseAmt2.Text = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                txtTaxableAmt.Text = ObjInvoice.GTaxable__IM_GTaxable.ToString();
                txtcgstAmt.Text = ObjInvoice.GCGST__IM_GCGST.ToString();
                txtsgstAmt.Text = ObjInvoice.GSGST__IM_GSGST.ToString();
                txtigstAmt.Text = ObjInvoice.GIGST__IM_GIGST.ToString();
                txtNetAmt.Text= ObjInvoice.GST__IM_GST.ToString();
                 
                
                ObjInvoice.GNetAmt__IM_GNetAmt = ObjInvoice.TotalAmt06__IM_TotalAmt06;
                txtGrossAmt.Text =  ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                txtRndOff.Text= ObjInvoice.RoundOff__IM_RndOff.ToString();
                FillSetChargesAndTotal();
                #endregion
                Weldano.AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);                
                blnGridChanged = true;
                if (ObjInvoice.ReceivedAmount > 0)
                {                    
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                if (ObjInvoice.ReceivedAmount > 0)
                {                    
                    alstcustomerNew.Enabled = false;                    
                }
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
                else
                {
                    btnSave.Enabled = true;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();
                alstDriver.Clear();
                alstTruck.Clear();
                alstExpesne1.Clear();
                alstExpesne2.Clear();
                alstHaste.Clear();
                alstconsignor.Clear();
                txtChallanNo.Text = "";
                txtRemarks.Text = "";
                SelectedOrderIds = "";

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbHamalipaid.Items.Clear();
                cmbHamalipaid.Items.Add("Owner");
                cmbHamalipaid.Items.Add("Broker");
                cmbHamalipaid.Text = cmbHamalipaid.Items[0].ToString();


                cmbLRType.Items.Clear();
                cmbLRType.Items.Add("To Pay");
                cmbLRType.Items.Add("Paid");
                cmbLRType.Items.Add("TBB");
                cmbLRType.Text = cmbLRType.Items[2].ToString();

                cmbServiceTaxBy.Items.Clear();
                cmbServiceTaxBy.Items.Add("Consignee");
                cmbServiceTaxBy.Items.Add("Consignor");
                cmbServiceTaxBy.Text = cmbServiceTaxBy.Items[0].ToString();
                Fill_ComboItemGrp();
                fill_comboRateList();
                Discount = 0;
                Clear_GridTextBoxes();

                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                TcsPer = Program.oGlobal.TcsPer;
                chkIsIGST.Checked = false;
                dtpDate.Value = DateTime.Now;
                dtpTime.Value = DateTime.Now.ToLocalTime();
                dtpBillDate.Value = DateTime.Now;
                dtpEwayDate.Value = DateTime.Now;
                dtpChallanDate.Value = DateTime.Now;
                dtpEwayvalidaty.Value = DateTime.Now;
                cmbSales.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
