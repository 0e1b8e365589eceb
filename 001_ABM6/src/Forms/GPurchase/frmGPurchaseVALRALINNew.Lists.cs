/*
 * Fills and edits the item grid of a goods purchase invoice form. Fill_DirectData_FromChallan
 * copies a challan's header into the form's controls and its transactions into grid rows. It picks
 * GST rates for each line from HSN rate bands and then runs the shared GST grid calculation.
 * AddItem instead writes one row from the entry textboxes, either inserting it through
 * SetAddItemNew or overwriting row IntRow through SetAddItemEdit, depending on Flag. Choosing a
 * supplier loads its account defaults and rebuilds the grid through AddColumns when the GST state
 * code changes. The combo fillers form a chain: invoice types depend on the selected tax type, and
 * purchase accounts depend on both.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Account.Defination;
using System.IO.Ports;
using System.Net.Mail;
using ABM6_Challan;
using ABM6_Challan.Defination;
using System.Reflection;
using ABM6_Item.Defination;
using ABM6_Quote;
using Weldano;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALRALINNew : Form
    {
        /// <summary>
        /// Loads every challan row returned for Id and uses the first row for the header controls.
        /// It joins the invoice and bale numbers of all rows into comma lists, appends one grid row
        /// per transaction after the hidden row 0, and then recalculates the grid and copies values
        /// from its last row into txtP and txtTotal.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<PChallan> lstobjPChallan = new List<PChallan>();
                PChallan objPChallan = new PChallan();
                // The INI key defaults to "F". Only "T" locks the customer picker and the challan
                // number box, so the values filled in below cannot be changed; any other value
                // leaves them editable.
                string custmorFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "custmoreFlag", "F");
                if (custmorFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }


                // If the read returns an empty list, indexing element 0 throws, and the catch
                // block reports the error before any control has been changed.
                lstobjPChallan = ObjChallanPDL.Read_ChallanForInvoice(Id);

                objPChallan = lstobjPChallan[0];
                string challanNo = "", baleNo = "";
                // Each pass appends a value and a comma, and the trailing comma is cut off below.
                // For example, invoices 12 and 15 give "12,15," and then "12,15". Because the list
                // has at least one row at this point, the length check always passes.
                for (int i = 0; i < lstobjPChallan.Count; i++)
                {
                    challanNo = challanNo + lstobjPChallan[i].InvoiceNumber__IM_InvoiceNo + ",";
                    baleNo = baleNo + lstobjPChallan[i].BaleNo__IM_BaleNo + ",";
                }

                if (challanNo.Length > 0)
                {
                    challanNo = challanNo.Substring(0, challanNo.Length - 1);
                }
                if (baleNo.Length > 0)
                {
                    baleNo = baleNo.Substring(0, baleNo.Length - 1);
                }

                txtChallanNo.Text = challanNo.ToString();
                txtBaleNo.Text = baleNo.ToString();
                // The customer id is round-tripped through a string and int.Parse, so a value that
                // does not fit an int throws into the catch.
                alstcustomerNew.SelId = int.Parse(objPChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = objPChallan.CustName.ToString();
                txtLrNo.Text = objPChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = objPChallan.OrderNo__IM_OrderNo.ToString();
                // The bale count comes from the form's SelectedChallanNo field, not from the
                // number of rows just read.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                dtpDate.Value = objPChallan.Date__IM_Date;
                dtpChallanDate.Value = objPChallan.Date__IM_Date;
                dtpLrDate.Value = objPChallan.LRDate__IM_LRDate;
                alstAgent.SelId = objPChallan.AgentId__IM_AgentId;
                alstAgent.SelText = objPChallan.AgentName.ToString();
                alstHaste.SelId = objPChallan.HasteId__IM_HasteId;
                alstHaste.SelText = objPChallan.HasteName;
                txtTransport.Text = objPChallan.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = objPChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objPChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = objPChallan.Remarks2__IM_Remarks2;

                ABM6_Item.ItemGroup objcmbitem = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objcmbsitem = new ABM6_Item.Item();
                List<PChallanTransaction> lstobjPChallanTransaction = new List<PChallanTransaction>();
                // The line items are read by the form's strChallanId field, while the header above
                // was read by the Id argument.
                lstobjPChallanTransaction = ObjChallanPDL.Read_Transaction_Data_ForInvoice_VALRALIN(strChallanId);

                // Tax is split into CGST and SGST when the supplier's GST state code is blank or
                // equals the company's own state code. Any other state code uses IGST alone.
                bool blnIGST1 = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    blnIGST1 = false;

                // blnGridChanged stays false while rows are written and is set back to true after
                // the GST calculation, the same bracket AddColumns puts around its rebuild.
                blnGridChanged = false;
                for (int i = 0; i < lstobjPChallanTransaction.Count; i++)
                {
                    // Rows go in at i + 1 because row 0 is the hidden row that AddColumns creates.
                    // The serial number is written to both column 0 and column 24.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[24, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = lstobjPChallanTransaction[i].Id__IT_Id;
                    dataGridView1[2, i + 1].Value = lstobjPChallanTransaction[i].ItemId1__IT_ItemId1;
                    dataGridView1[3, i + 1].Value = lstobjPChallanTransaction[i].ItemName1;
                    dataGridView1[4, i + 1].Value = lstobjPChallanTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstobjPChallanTransaction[i].ItemName.ToString();
                    // The "I" tag in column 10 marks an item row. SetAddItemNew counts these tags
                    // to find where the next row goes and scans them for duplicates.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstobjPChallanTransaction[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstobjPChallanTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = lstobjPChallanTransaction[i].Desc3__IT_Desc3;
                    dataGridView1[11, i + 1].Value = lstobjPChallanTransaction[i].Remark1__IT_Remark1;
                    dataGridView1[13, i + 1].Value = lstobjPChallanTransaction[i].UnitId__IT_UnitId;
                    dataGridView1[14, i + 1].Value = lstobjPChallanTransaction[i].Unit;
                    dataGridView1[31, i + 1].Value = lstobjPChallanTransaction[i].RateType__IT_RateType.ToString();
                    // The same metres value is stored in two columns, 29 and 32, and column 29 is
                    // the one later copied into txtP.
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstobjPChallanTransaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = Convert.ToDouble(lstobjPChallanTransaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[34, i + 1].Value = lstobjPChallanTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[37, i + 1].Value = lstobjPChallanTransaction[i].HSNId__IT_HSNId.ToString();
                    dataGridView1[36, i + 1].Value = lstobjPChallanTransaction[i].HSNCode.ToString();

                    // Rates are looked up only for a positive HSN id. Otherwise the new row's tax
                    // percentage cells are left empty.
                    if (lstobjPChallanTransaction[i].HSNId__IT_HSNId > 0)
                    {
                        System.Data.DataTable dt = new System.Data.DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, lstobjPChallanTransaction[i].HSNId__IT_HSNId);

                        // These percentage textboxes are reset to "0" for each line with an HSN
                        // id, but the rates found below are written only to the grid cells, never
                        // to these boxes.
                        txtcgstper.Text = "0";
                        txtsgstper.Text = "0";
                        txtIgstPer.Text = "0";

                        // The search scans the HSN bands in order and stops at the first band
                        // whose start and end rates bracket the line rate. For example, with bands
                        // 0–1000 and 1001–5000, a rate of 500 takes the first band and stops.
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            double dblStartRt = 0;
                            double dblEndRt = 0;
                            double dblRt = 0;
                            dblRt = lstobjPChallanTransaction[i].Rate__IT_Rate;
                            dblStartRt = double.Parse(dt.Rows[j]["HT_StartRate"].ToString());
                            dblEndRt = double.Parse(dt.Rows[j]["HT_EndRate"].ToString());

                            if ((dblStartRt <= dblRt && dblEndRt >= dblRt))
                            {
                                if (!blnIGST1)
                                {
                                    dataGridView1[46, i + 1].Value = dt.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = dt.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = dt.Rows[j]["HT_IGST"].ToString();
                                }

                                break;
                            }
                            else if (dblEndRt == 0)
                            {
                                if (!blnIGST1)
                                {
                                    dataGridView1[46, i + 1].Value = dt.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = dt.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = dt.Rows[j]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                }
                // The calculation runs once after all rows are in and uses the supplier's
                // registration type and the reverse charge checkbox.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;
                // txtP and txtTotal are read from the last grid row after the calculation. If that
                // cell's Value is null, ToString throws into the catch.
                int GridRow = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[29, GridRow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, GridRow - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                // Every method here uses the same handler. It builds a message from the form name
                // and the current method's name, found by reflection, shows it, and writes it to
                // the exception log, so the failure never reaches the caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rebuilds the rate list combo from the accounts in the configured rate list group. A
        /// dashed placeholder with value 0 always comes first and is the entry selected at the end.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> lstobjAccount = new List<ABM6_Account.Account>();
                lstobjAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                // The placeholder's value is 0. alstcustomerNew_SelIndexChanged falls back to 0
                // when a supplier has no rate list, so such a supplier selects this entry.
                cmbratelist.Items.Add(new AmisysItem("------", 0L));
                if ((lstobjAccount.Count > 0))
                {
                    for (int i = 0; i < lstobjAccount.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(lstobjAccount[i].Name__AM_AccName.ToString(), lstobjAccount[i].Id__AM_AccId));
                    }
                }

                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Writes start and end log entries around applying the theme and moving focus to the
        /// customer picker. A failure in either step is caught and logged instead of stopping the
        /// load.
        /// </summary>
        private void frmGInvoiceVALRALINNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);

                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the customer popup list 30 pixels to the right of the picker's own position and
        /// sizes it to 500 by 500.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Loads the chosen supplier's account row into the form. This sets credit days, agent,
        /// transport, delivery, commission, discount, GST type and state code, runs a credit limit
        /// warning, and selects the matching rate list.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The global supplier id is set and the entry textboxes cleared before the lookup,
                // so this also happens when the selection is 0 or the account row is missing.
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;
                Clear_GridTextBoxes();

                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();

                        // The agent is replaced only when the account has a non-blank agent id.
                        // Otherwise the agent picked earlier stays in place.
                        if ((dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != ""))
                        {
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                        }

                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();

                        if ((dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != ""))
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }

                        if ((dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != ""))
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // Discount, closing balance and credit limit are reset to 0 first, so a
                        // blank column does not keep the previous supplier's value.
                        Discount = 0; ClosingBal = 0; CreaditLimit = 0;
                        if ((dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != ""))
                        {
                            Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                        }

                        if ((dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != ""))
                        {
                            ClosingBal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }
                        if ((dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != ""))
                        {
                            CreaditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }


                        // The GST type text set here is the value Fill_DirectData_FromChallan
                        // later passes to the grid calculation.
                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();
                        // The previous state code is kept so a change can be detected after the
                        // new one is loaded.
                        string strGStTemp = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                        // A supplier without a GST state code disables Add and Save and returns
                        // early. In that case the HSN refresh at the end of this method does not
                        // run.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            this.btnAdd.Enabled = false;
                            this.btnSave.Enabled = false;
                            this.alstcustomerNew.Focus();
                            return;
                        }
                        else
                        {
                            this.btnAdd.Enabled = true;
                            this.btnSave.Enabled = true;
                        }

                        // A different state code can switch the tax between CGST/SGST and IGST.
                        // AddColumns then rebuilds the grid, and this clears every row already
                        // entered.
                        if (txtGStateCode.Text != strGStTemp)
                        {
                            AddColumns();
                        }

                        // The warning is only a message and blocks nothing. It is skipped when the
                        // limit is 0 or blank. For example, a limit of 50000 with 62000
                        // outstanding shows it, and 40000 outstanding does not.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string str;
                                str = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(str, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }

                        // A blank rate list id stays 0 and matches the placeholder. An id that
                        // matches no entry leaves the combo's current text unchanged.
                        int strCmbRateList = 0;
                        if ((dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != ""))
                        {
                            strCmbRateList = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }
                        for (int k = 0; k < cmbratelist.Items.Count; k++)
                        {
                            AmisysItem oItem1 = new AmisysItem();
                            oItem1 = (AmisysItem)cmbratelist.Items[k];
                            if ((oItem1.Value == strCmbRateList))
                            {
                                this.cmbratelist.Text = oItem1.Text;
                            }
                        }
                    }
                }
                // This runs on every path that does not return early, including when no supplier
                // is selected or no account row was found.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Binds the tax type combo to the rows read with argument 10 and selects value 10. Any
        /// exception is swallowed without a message, which leaves the combo as it was.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                TaxType ObjTaxTypeDL = new TaxType(Program.MyCmp2);

                DataTable dtTaxType = new DataTable();
                ObjTaxTypeDL.ReadAllTaxType_DataTable(ref dtTaxType, 10);
                if (dtTaxType.Rows.Count > 0)
                {
                    this.cmbtaxtype.DisplayMember = "z_taxtype";
                    this.cmbtaxtype.ValueMember = "Z_Id";
                    this.cmbtaxtype.DataSource = dtTaxType;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Depends on a tax type already being selected. If SelectedValue is null, the parse
        /// throws, the exception is swallowed, and the invoice type combo is not rebound. The entry
        /// with value 2 is selected after binding.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dtInvoiceType = new DataTable();
                int TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                InvoiceType ObjInvoiceTypeDL = new InvoiceType(Program.MyCmp2);
                ObjInvoiceTypeDL.Read_InvoiceType_DataTable(TaxTypeId, ref dtInvoiceType);
                if (dtInvoiceType.Rows.Count > 0)
                {
                    this.cmbInvType.DisplayMember = "Z_InvType";
                    this.cmbInvType.ValueMember = "Z_ID";
                    this.cmbInvType.DataSource = dtInvoiceType;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Reads the purchase accounts filtered by the selected tax and invoice types, so this must
        /// run after the two fillers above. If either combo has no selection, the parse throws and
        /// nothing changes.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int TaxTypeid = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int InvTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dtcomboSales = new DataTable();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), (long)TaxTypeid, (long)InvTypeId, Program.oGlobal.GSTPurchaseAcc.ToString(), "G", Program.oGlobal.GSTPurchaseReturnAcc.ToString(), ref dtcomboSales);

                if (dtcomboSales.Rows.Count > 0)
                {
                    this.cmbSales.DisplayMember = "AM_AccName";
                    this.cmbSales.ValueMember = "AM_AccId";
                    this.cmbSales.DataSource = dtcomboSales;
                }
                // The configured GST purchase account is selected even when no rows were bound.
                cmbSales.SelectedValue = Program.oGlobal.GSTPurchaseAcc;
            }

            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Places the agent popup relative to the gbWork group box. It limits the list to the agent
        /// and supplier agent groups, passed as one comma-separated string.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = this.gbWork.Location.X + 580;
                alstAgent.Y_Axis = this.gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rebuilds the item group combo with "--ALL--" (value 0) first, followed by one entry per
        /// group.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ListobjItem = new List<ABM6_Item.ItemGroup>();
                ListobjItem = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if ((ListobjItem.Count > 0))
                {
                    // This runs before the loop, so "--ALL--" stays selected only when no group
                    // matches the configured default.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                    for (int i = 0; i < ListobjItem.Count; i++)
                    {
                        // The combo index is i + 1 because "--ALL--" takes index 0, so group i
                        // sits one place further down.
                        cmbGroup.Items.Add(new AmisysItem(ListobjItem[i].Name__IM_ItemName.ToString(), ListobjItem[i].Id__IM_ItemId));

                        if (ListobjItem[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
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

        /// <summary>
        /// Clears all rows and columns and rebuilds the grid from the layout named
        /// "PurchaseGInvoiceNew". The layout must produce at least two rows, or the row indexing
        /// below throws into the catch.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;

                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Users cannot add rows from the grid itself, so rows come only from code such as
                // SetAddItemNew and Fill_DirectData_FromChallan.
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewInvoice("PurchaseGInvoiceNew", ref dataGridView1);

                // Row 0 is hidden. Item rows are inserted from index 1 on, which is why the loops
                // elsewhere use i + 1 and start counting at 1.
                dataGridView1.Rows[0].Visible = false;

                // The second-to-last row gets a checkbox cell in column 0, set to checked.
                DataGridViewCheckBoxCell celDelete = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = celDelete;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the yes/no duplicate question on its own. SetAddItemNew asks the same question
        /// inline after its own duplicate scan.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dialogResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Adds the entry textboxes as a new item row placed right after the existing item rows. It
        /// first asks before allowing an item id that is already present, and the amounts are
        /// copied from the textboxes as shown, not recalculated here.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int i;
                int kount = 1;
                string itemdupflag = "";
                int AA = dataGridView1.Rows.Count;
                // Only rows from index 0 up to the row count minus 34 are scanned, so no scan
                // happens when the grid has 34 rows or fewer. A null Value in column 10 or 4
                // throws into the catch.
                for (i = 0; i < AA - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            itemdupflag = "T";

                        }
                    }
                }

                // Answering No puts focus back on the item picker and returns without inserting
                // anything.
                if (itemdupflag.ToString() == "T")
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }

                }


                // kount starts at 1 and gains 1 for each "I" row. With the hidden row 0 and items
                // at rows 1 and 2, kount becomes 3, so the new row goes at index 3 and is numbered
                // 3.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        kount = kount + 1;
                    }
                }

                dataGridView1.Rows.Insert(kount, 1);

                dataGridView1[0, kount].Value = kount;
                // Column 1 receives the supplier id here, whereas Fill_DirectData_FromChallan puts
                // the transaction id in the same column.
                dataGridView1[1, kount].Value = alstcustomerNew.SelId;

                AmisysItem oItem = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, kount].Value = oItem.Value;
                dataGridView1[3, kount].Value = oItem.Text;

                dataGridView1[4, kount].Value = alstItem.SelId;
                dataGridView1[5, kount].Value = alstItem.SelText;
                dataGridView1[6, kount].Value = txtCategory.Text;
                dataGridView1[7, kount].Value = cmbGodwon.Text;
                dataGridView1[8, kount].Value = txtRollNo.Text;

                dataGridView1[11, kount].Value = txtBox.Text;
                // The unit combo must have a selection. A null SelectedItem throws, the catch
                // reports it, and the inserted row is left partly filled.
                dataGridView1[13, kount].Value = ((AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                dataGridView1[14, kount].Value = ((AmisysItem)cmbUnit.SelectedItem).Text.ToString();
                dataGridView1[10, kount].Value = "I";

                dataGridView1[29, kount].Value = txtMeterQty.Text.ToString();
                dataGridView1[31, kount].Value = "M";
                dataGridView1[34, kount].Value = txtRate.Text;
                dataGridView1[35, kount].Value = txtTotal1.Text.ToString();
                dataGridView1[36, kount].Value = alstHSNCode.SelText.ToString();
                dataGridView1[37, kount].Value = alstHSNCode.SelId.ToString();
                // Column 40 keeps the discount text as typed. Column 41 gets it with "%" and "="
                // removed and trimmed, so "5 %" becomes "5".
                string strsz = txtDiscper.Text.ToString();
                dataGridView1[40, kount].Value = strsz.ToString();
                strsz = strsz.Replace("%", string.Empty);
                strsz = strsz.Replace("=", string.Empty);
                dataGridView1[41, kount].Value = strsz.Trim();
                dataGridView1[42, kount].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, kount].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, kount].Value = txtcgstper.Text.ToString();
                dataGridView1[47, kount].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, kount].Value = txtsgstper.Text.ToString();
                dataGridView1[49, kount].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, kount].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, kount].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, kount].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, kount].Value = txtNetAmt.Text.ToString();


                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, kount];
                // AA was the row count before the insert, so after one row is added, index AA is
                // the last row. This is the same row Fill_DirectData_FromChallan reads through
                // GridRow - 1.
                txtP.Text = dataGridView1[29, AA].Value.ToString();
                txtTotal.Text = dataGridView1[55, AA].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Overwrites row IntRow in place with the entry textboxes. It keeps the row's serial
        /// number in column 0 and runs no duplicate check, and it leaves txtP and txtTotal
        /// untouched.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int kount = IntRow;
                int AA = dataGridView1.Rows.Count;

                dataGridView1[1, kount].Value = alstcustomerNew.SelId;

                AmisysItem oItem = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, kount].Value = oItem.Value;
                dataGridView1[3, kount].Value = oItem.Text;

                dataGridView1[4, kount].Value = alstItem.SelId.ToString();
                dataGridView1[5, kount].Value = alstItem.SelText.ToString();
                dataGridView1[6, kount].Value = txtCategory.Text;
                dataGridView1[7, kount].Value = cmbGodwon.Text;
                dataGridView1[8, kount].Value = txtRollNo.Text;

                dataGridView1[11, kount].Value = txtBox.Text;
                dataGridView1[13, kount].Value = ((AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                dataGridView1[14, kount].Value = ((AmisysItem)cmbUnit.SelectedItem).Text.ToString();
                dataGridView1[10, kount].Value = "I";

                dataGridView1[29, kount].Value = txtMeterQty.Text.ToString();
                dataGridView1[31, kount].Value = "M";
                dataGridView1[34, kount].Value = txtRate.Text;
                dataGridView1[35, kount].Value = txtTotal1.Text.ToString();
                dataGridView1[36, kount].Value = alstHSNCode.SelText.ToString();
                dataGridView1[37, kount].Value = alstHSNCode.SelId.ToString();
                string strsz = txtDiscper.Text.ToString();
                dataGridView1[40, kount].Value = strsz.ToString();
                strsz = strsz.Replace("%", string.Empty);
                strsz = strsz.Replace("=", string.Empty);
                dataGridView1[41, kount].Value = strsz.Trim();
                dataGridView1[42, kount].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, kount].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, kount].Value = txtcgstper.Text.ToString();
                dataGridView1[47, kount].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, kount].Value = txtsgstper.Text.ToString();
                dataGridView1[49, kount].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, kount].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, kount].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, kount].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, kount].Value = txtNetAmt.Text.ToString();
                // Resetting Flag to "N" and the button caption to "&Add" means the next AddItem
                // call inserts a row instead of editing IntRow again.
                Flag = "N";
                this.btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refuses an empty item selection, then sends the work to insert or edit according to
        /// Flag.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
                }
                // Rows are written only while SaveFlag is "New" or "Edit". Any other SaveFlag, or
                // a Flag other than "N" or "E", returns without changing the grid.
                if ((this.SaveFlag == "New") || (this.SaveFlag == "Edit"))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
