/*
 * Part of a Windows Forms purchase invoice screen. It loads saved challans into the invoice header
 * and item grid, and picks each item's CGST/SGST or IGST rate from its HSN rate slabs before the
 * grid is recalculated. It also holds event handlers that recompute GST and totals, set TDS and
 * TCS rates in rows at fixed offsets from the end of the grid, open keyword pick-lists and map
 * units to the Pcs/Mtrs choice. Grid work follows one pattern: blnGridChanged is cleared while
 * cells are written, then AmiGridView.PurchaseGridCalculate_GST recomputes the grid and the totals
 * are read back from it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using ABM_6.MDI;
using LorraTor;
using ABM6_Item;
using IxveRix;
using ABM6_Voucher;
using ABM6_Challan;
using ABM6_Challan.Defination;
using Weldano;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Reference;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressTMTNew : Form
    {
        /// <summary>
        /// Fills the header from the challans returned for Id and the grid from the transactions of
        /// strChallanId, so that field must be set before calling. Each transaction becomes one
        /// grid row below row 0. Any exception, including an empty challan list, is shown in a
        /// message box and written to the exception log.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<PChallan> OPurchaseChallan = new List<PChallan>();
                PChallan APurchaseChallan = new PChallan();
                // The company INI value custmoreFlag defaults to "F". Only "T" locks the supplier
                // and challan number fields.
                string custmorEdit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                if (custmorEdit == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }
                OPurchaseChallan = ObjChallanPDL.Read_ChallanForInvoice(Id);
                // The first challan supplies every header field. An empty result throws here and
                // ends in the catch block.
                APurchaseChallan = OPurchaseChallan[0];
                String SelectedNo = "";
                String SelectedBaleNo = "";
                // EntryNumberFlag "F" joins the challans' invoice numbers, and any other value
                // joins their customer reference numbers. Bale numbers are joined in both cases.
                if (EntryNumberFlag == "F")
                {
                    for (int iRow = 0; iRow < OPurchaseChallan.Count; iRow++)
                    {
                        SelectedNo = SelectedNo + OPurchaseChallan[iRow].InvoiceNumber__IM_InvoiceNo + ",";
                        SelectedBaleNo = SelectedBaleNo + OPurchaseChallan[iRow].BaleNo__IM_BaleNo + ",";
                    }
                    // Each value was appended with a trailing comma, so the last character is
                    // dropped. For example, "12,15," becomes "12,15". A list with no challans
                    // stays "".
                    if (SelectedNo.Length > 0)
                    {
                        SelectedNo = SelectedNo.Substring(0, SelectedNo.Length - 1);
                    }
                    if (SelectedBaleNo.Length > 0)
                    {
                        SelectedBaleNo = SelectedBaleNo.Substring(0, SelectedBaleNo.Length - 1);
                    }
                    this.txtChallanNo.Text = SelectedNo.ToString();
                    this.txtBaleNo.Text = SelectedBaleNo.ToString();
                    this.dtpDate.Value = APurchaseChallan.Date__IM_Date;
                    this.dtpChallanDate.Value = APurchaseChallan.Date__IM_Date;
                    this.dtpLrDate.Value = APurchaseChallan.LRDate__IM_LRDate;
                }
                else
                {
                    for (int iRow = 0; iRow < OPurchaseChallan.Count; iRow++)
                    {
                        SelectedNo = SelectedNo + OPurchaseChallan[iRow].CustRefNo__IM_CustRefNo + ",";
                        SelectedBaleNo = SelectedBaleNo + OPurchaseChallan[iRow].BaleNo__IM_BaleNo + ",";
                    }
                    if (SelectedNo.Length > 0)
                    {
                        SelectedNo = SelectedNo.Substring(0, SelectedNo.Length - 1);
                    }
                    if (SelectedBaleNo.Length > 0)
                    {
                        SelectedBaleNo = SelectedBaleNo.Substring(0, SelectedBaleNo.Length - 1);
                    }
                    this.dtpDate.Value = APurchaseChallan.Date__IM_Date;
                    this.dtpChallanDate.Value = APurchaseChallan.Date__IM_Date;
                    this.txtChallanNo.Text = SelectedNo.ToString();
                    this.txtBaleNo.Text = SelectedBaleNo.ToString();
                }
                this.alstcustomerNew.SelId = int.Parse(APurchaseChallan.CustomerId__IM_CustId.ToString());
                this.alstcustomerNew.SelText = APurchaseChallan.CustName.ToString();
                // The LR date is set here in both branches, so the earlier assignment in the "F"
                // branch is overwritten with the same value.
                this.dtpLrDate.Value = APurchaseChallan.LRDate__IM_LRDate;
                this.txtLrNo.Text = APurchaseChallan.LRNo__IM_LRNo.ToString();
                this.txtOrderNo.Text = APurchaseChallan.OrderNo__IM_OrderNo.ToString();
                // The bale count comes from the form's SelectedChallanNo field, not from the
                // challans read above.
                this.txtNoOfBales.Text = this.SelectedChallanNo.ToString();

                this.alstAgent.SelId = int.Parse(APurchaseChallan.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = APurchaseChallan.AgentName.ToString();
                this.alstHaste.SelId = APurchaseChallan.HasteId__IM_HasteId;
                this.alstHaste.SelText = APurchaseChallan.HasteName;
                this.txtDeliveryAt.Text = APurchaseChallan.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = APurchaseChallan.Remarks1__IM_Remarks1;
                this.txtTranRemarks.Text = APurchaseChallan.Remarks2__IM_Remarks2;
                this.txtTransport.Text = APurchaseChallan.TransportName__IM_Transport.ToString();
                // The category combo keeps its current text when the challan has no category.
                if (APurchaseChallan.Category__IM_Category != "")
                {
                    this.cmbCategory.Text = APurchaseChallan.Category__IM_Category.ToString();
                }

                ItemGroup AItemGroup = new ItemGroup();
                ABM6_Item.Item AItem = new ABM6_Item.Item();
                List<PChallanTransaction> OPurchaseChallanTransaction = new List<PChallanTransaction>();
                OPurchaseChallanTransaction = ObjChallanPDL.Read_Transaction_Data_ForInvoice(this.strChallanId);

                int GrpNo;
                int i;
                bool GstCalFlag = true;

                // A blank GST state code, or one equal to the company's own state code, means CGST
                // and SGST. Any other state code means IGST.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    GstCalFlag = false;
                }
                // Stays false while rows are written and is set back to true only after the grid
                // is recalculated.
                blnGridChanged = false;
                for (int iRow = 0; iRow < OPurchaseChallanTransaction.Count; iRow++)
                {
                    // Inserting at iRow + 1 keeps row 0 above the items. The first transaction
                    // lands in row 1 with serial number 1, and rows already below are pushed down.
                    this.dataGridView1.Rows.Insert((iRow + 1), 1);
                    this.dataGridView1[0, iRow + 1].Value = iRow + 1;
                    i = Convert.ToInt32(OPurchaseChallanTransaction[iRow].ItemId__IT_ItemId.ToString());
                    AItem = Program.ObjItemDL.ReadItem(i);
                    GrpNo = Convert.ToInt32(AItem.GroupNo__IM_GrpNo.ToString());
                    // Every row takes the selected supplier's id, so the supplier must be assigned
                    // before this loop.
                    this.dataGridView1[1, iRow + 1].Value = this.alstcustomerNew.SelId;
                    this.dataGridView1[2, iRow + 1].Value = GrpNo;
                    this.dataGridView1[3, iRow + 1].Value = AItem.GroupName;
                    this.dataGridView1[4, iRow + 1].Value = OPurchaseChallanTransaction[iRow].ItemId__IT_ItemId.ToString();
                    this.dataGridView1[5, iRow + 1].Value = OPurchaseChallanTransaction[iRow].ItemName.ToString();
                    this.dataGridView1[10, iRow + 1].Value = "I";
                    this.dataGridView1[6, iRow + 1].Value = OPurchaseChallanTransaction[iRow].Id__IT_Id.ToString();
                    this.dataGridView1[21, iRow + 1].Value = OPurchaseChallanTransaction[iRow].Remark1__IT_Remark1.ToString();
                    this.dataGridView1[23, iRow + 1].Value = OPurchaseChallanTransaction[iRow].Color__IT_Color;
                    this.dataGridView1[24, iRow + 1].Value = OPurchaseChallanTransaction[iRow].Godown__IT_Godown;
                    this.dataGridView1[8, iRow + 1].Value = OPurchaseChallanTransaction[iRow].UnitId__IT_UnitId;
                    this.dataGridView1[33, iRow + 1].Value = Convert.ToDouble(OPurchaseChallanTransaction[iRow].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[28, iRow + 1].Value = Convert.ToDouble(OPurchaseChallanTransaction[iRow].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[29, iRow + 1].Value = Convert.ToDouble(OPurchaseChallanTransaction[iRow].Mtrs__IT_Mtrs.ToString());
                    this.dataGridView1[31, iRow + 1].Value = OPurchaseChallanTransaction[iRow].RateType__IT_RateType.ToString();
                    if (OPurchaseChallanTransaction[iRow].RateType__IT_RateType == "M")
                    {
                        this.dataGridView1[32, iRow + 1].Value = Convert.ToDouble(OPurchaseChallanTransaction[iRow].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        this.dataGridView1[32, iRow + 1].Value = Convert.ToDouble(OPurchaseChallanTransaction[iRow].Pcs__IT_Pcs.ToString());
                    }
                    this.dataGridView1[32, iRow + 1].Value = OPurchaseChallanTransaction[iRow].StockQty__IT_StockQty.ToString();
                    this.dataGridView1[33, iRow + 1].Value = OPurchaseChallanTransaction[iRow].Pcs__IT_Pcs.ToString();
                    this.dataGridView1[34, iRow + 1].Value = OPurchaseChallanTransaction[iRow].Rate__IT_Rate.ToString();
                    this.dataGridView1[35, iRow + 1].Value = OPurchaseChallanTransaction[iRow].SubTotal__IT_SubTotal.ToString();
                    // Both discount columns take the form's current Discount value, not a value
                    // from the challan.
                    this.dataGridView1[40, iRow + 1].Value = Discount.ToString();
                    this.dataGridView1[41, iRow + 1].Value = Discount.ToString();


                    this.dataGridView1[12, iRow + 1].Value = OPurchaseChallanTransaction[iRow].HSNId__IT_HSNId.ToString();
                    this.dataGridView1[11, iRow + 1].Value = OPurchaseChallanTransaction[iRow].HSNCode.ToString();
                    // A positive HSN id looks up that code's rate slabs. Otherwise all three tax
                    // columns are set to "0".
                    if (OPurchaseChallanTransaction[iRow].HSNId__IT_HSNId > 0)
                    {
                        DataTable DT_GSTTran = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref DT_GSTTran, OPurchaseChallanTransaction[iRow].HSNId__IT_HSNId);

                        for (int iGST = 0; iGST < DT_GSTTran.Rows.Count; iGST++)
                        {
                            double startRate = 0;
                            double EndRate = 0;
                            double Rate = 0;

                            Rate = OPurchaseChallanTransaction[iRow].Rate__IT_Rate;
                            startRate = double.Parse(DT_GSTTran.Rows[iGST]["HT_StartRate"].ToString());
                            EndRate = double.Parse(DT_GSTTran.Rows[iGST]["HT_EndRate"].ToString());

                            // A slab applies when the item rate lies inside its start and end
                            // rates, both inclusive. The first such slab wins and the loop stops.
                            if (startRate <= Rate && EndRate >= Rate)
                            {
                                if (GstCalFlag == false)
                                {
                                    this.dataGridView1[46, iRow + 1].Value = DT_GSTTran.Rows[iGST]["HT_CGST"].ToString();
                                    this.dataGridView1[48, iRow + 1].Value = DT_GSTTran.Rows[iGST]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    this.dataGridView1[50, iRow + 1].Value = DT_GSTTran.Rows[iGST]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            else
                            {
                                // A slab with an end rate of 0 is treated as open-ended. Its taxes
                                // are written, but the loop goes on, so a later matching slab
                                // still overrides it. For example, with slabs 0–1000 and 1000–0, a
                                // rate of 500 stops at the first slab, and a rate of 1500 takes
                                // the second slab's taxes.
                                if (EndRate == 0)
                                {
                                    if (GstCalFlag == false)
                                    {
                                        this.dataGridView1[46, iRow + 1].Value = DT_GSTTran.Rows[iGST]["HT_CGST"].ToString();
                                        this.dataGridView1[48, iRow + 1].Value = DT_GSTTran.Rows[iGST]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        this.dataGridView1[50, iRow + 1].Value = DT_GSTTran.Rows[iGST]["HT_IGST"].ToString();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        this.dataGridView1[46, iRow + 1].Value = "0";
                        this.dataGridView1[48, iRow + 1].Value = "0";
                        this.dataGridView1[50, iRow + 1].Value = "0";
                    }
                }

                // Recomputes amounts and totals from the cell values just written. The
                // registration type, reverse charge and TDS round-off settings are passed in.
                AmiGridView.PurchaseGridCalculate_GST(ref this.dataGridView1, this.cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                blnGridChanged = true;
                // The piece total is read from column 28 and the invoice total from column 55 of
                // the grid's last row.
                int rowCount = this.dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, rowCount - 1].Value.ToString();
                this.txtTotal.Text = dataGridView1[55, rowCount - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // The log text includes the form name, this method's name, the exception message
                // and its source.
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes the HSN selection first, then the header GST, so the GST uses the HSN chosen
        /// for the new rate.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }

        /// <summary>
        /// A change in registration type recomputes GST in the header fields and then in the grid.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        /// <summary>
        /// An empty box is treated as invoice number 0.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            Int32 InvNo = 0;
            if (this.txtInvNo.Text.Length > 0)
            {
                InvNo = Convert.ToInt32(this.txtInvNo.Text);
            }
            // The formatted invoice number is rebuilt on every keystroke from the number, the
            // "PurchaseGInvoiceNew" key and the current invoice date.
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo, "PurchaseGInvoiceNew", dtpDate.Value);
        }

        /// <summary>
        /// Recomputes total GST and net amount from the header boxes. Parse errors are shown and
        /// logged.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double cgstAmt = 0;
                double sgstAmt = 0;
                double igstAmt = 0;
                double tgstAmt = 0;
                double nAmt = 0;
                double TaxableAmt = 0;

                // Each blank amount box counts as 0.
                if (this.txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgstAmt = double.Parse(this.txtcgstAmt.Text.ToString());
                }
                if (this.txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgstAmt = double.Parse(this.txtsgstAmt.Text.ToString());
                }
                if (this.txtigstAmt.Text.ToString().Trim() != "")
                {
                    igstAmt = double.Parse(this.txtigstAmt.Text.ToString());
                }

                // For example, CGST 9, SGST 9, a blank IGST and a taxable amount of 100 give a
                // total GST of 18 and a net amount of 118.
                tgstAmt = cgstAmt + sgstAmt + igstAmt;
                this.txtTotalGST.Text = tgstAmt.ToString();
                if (this.txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    TaxableAmt = double.Parse(this.txtTaxableAmt.Text.ToString());
                }
                nAmt = TaxableAmt + tgstAmt;
                this.txtNetAmt.Text = nAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each Enter handler stores a code for the list that took focus in the Program-wide
        /// FormTypeFlag. The last list entered sets the value.
        /// </summary>
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "S";
        }

        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggling reverse charge recomputes header GST and then grid GST, the same as a change of
        /// registration type.
        /// </summary>
        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        private void txtPurchaseInvNo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Suppresses a grid data error only when the cell's value is null and the message matches
        /// one of three exact texts. Any other error keeps its default ThrowException setting.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
            else
                if (e.Exception.Message == " is not a valid value for Boolean.")
                {
                    object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    if (value == null)
                    {
                        e.ThrowException = false;
                        return;
                    }
                }
            // This check runs after the first one as well, because only the Boolean branch returns
            // early.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

        /// <summary>
        /// The TCS row is the eighth row from the end, so the grid needs at least eight rows. For
        /// example, with 20 rows it is row 12. A hidden TCS row is left unchanged.
        /// </summary>
        public void set_tcsper()
        {
            if (this.dataGridView1.Rows.Count > 0)
            {
                if (this.cmbtcs.Text == "Yes")
                {
                    if (this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 8].Visible)
                    {
                        this.dataGridView1[34, this.dataGridView1.Rows.Count - 8].Value = TcsPer;
                    }
                }
                else
                {
                    if (this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 8].Visible)
                    {
                        this.dataGridView1[34, this.dataGridView1.Rows.Count - 8].Value = "0";
                    }
                }
            }
        }

        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_TDSPer();
        }

        /// <summary>
        /// Puts the selected TDS entry's id into column 4 of the rows 14 and 28 from the end, and
        /// puts the rate into column 34 of one of them. It then recalculates the grid. Errors are
        /// only logged, not shown.
        /// </summary>
        public void fill_TDSPer()
        {
            try
            {
                String Rate = "";
                String OriginalRate = "";
                double AccRate = 0;
                String ngId = "";
                blnGridChanged = false;
                if (this.cmbTDS.Items.Count > 0)
                {
                    // Text2 of the selected TDS entry is the default rate, and Value is the id
                    // written into the grid.
                    OriginalRate = ((AmisysItem)this.cmbTDS.SelectedItem).Text2.ToString();
                    ngId = ((AmisysItem)this.cmbTDS.SelectedItem).Value.ToString();
                }
                // The supplier's own AD_TDSPer is read when a supplier is chosen. A blank value
                // leaves AccRate at 0.
                if (this.alstcustomerNew.SelId > 0)
                {
                    DataTable DT1 = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(this.alstcustomerNew.SelId, ref DT1);
                    if (DT1.Rows.Count > 0)
                    {
                        if (DT1.Rows[0]["AD_TDSPer"] != null && DT1.Rows[0]["AD_TDSPer"].ToString() != "")
                        {
                            AccRate = Convert.ToDouble(DT1.Rows[0]["AD_TDSPer"].ToString());
                        }
                    }
                }
                // The supplier rate wins only when it is positive. For example, a default of "1"
                // and an account rate of 0.75 give 0.75, while an account rate of 0 keeps "1".
                Rate = OriginalRate;
                if (AccRate > 0)
                {
                    Rate = AccRate.ToString();
                }

                // Both rows get the id on every call, so the grid needs at least 28 rows.
                this.dataGridView1[4, this.dataGridView1.Rows.Count - 14].Value = ngId.ToString();
                this.dataGridView1[4, this.dataGridView1.Rows.Count - 28].Value = ngId.ToString();

                // The INI value TDSRow defaults to "28". That value puts the rate in the row 28
                // from the end, and any other value puts it in the row 14 from the end. The target
                // row is skipped if it is hidden.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "TDSRow", "28") == "28")
                {
                    if (this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 28].Visible)
                    {
                        this.dataGridView1[34, this.dataGridView1.Rows.Count - 28].Value = Rate;
                    }
                }
                else
                {
                    if (this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 14].Visible)
                    {
                        this.dataGridView1[34, this.dataGridView1.Rows.Count - 14].Value = Rate;
                    }
                }
                // Unlike the challan fill, the flag is set back before the recalculation runs.
                blnGridChanged = true;
                AmiGridView.PurchaseGridCalculate_GST(ref this.dataGridView1, this.cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks the Pcs/Mtrs choice from the selected unit: the metres unit gives item 1 and the
        /// pieces unit gives item 0.
        /// </summary>
        private void cmbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((Weldano.AmisysItem)this.cmbUnit.SelectedItem).Value == Program.oGlobal.MtrsUnit)
            {
                this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[1].ToString();
            }
            else if (((Weldano.AmisysItem)this.cmbUnit.SelectedItem).Value == Program.oGlobal.PcsUnit)
            {
                this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();
            }
            else
            {
                // Any other unit uses item 2 when the combo has more than two items, otherwise
                // item 0.
                if (this.cmbPCSMtrs.Items.Count > 2)
                    this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[2].ToString();
                else
                    this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();
            }
        }

        /// <summary>
        /// Any key opens a modal pick-list of keyword group 51 and writes the chosen text into the
        /// box.
        /// </summary>
        private void txtTrnasBaleNo_KeyDown(object sender, KeyEventArgs e)
        {
            AmisysItem MyItem;
            frmList ofrmList = new frmList();
            ofrmList.strKeyCode = "Colour";
            ofrmList.intKeyNo = 51;
            // Key values 65–90 are the letter keys A–Z. The key's name seeds the list's search
            // text, and other keys open the list unfiltered.
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                ofrmList.InputText = e.KeyCode.ToString();
            }
            List<Keyword> AList = new List<Keyword>();
            AList = Program.ObjKeywordDL.FillList(51);
            List<AmisysItem> MyItems = new List<AmisysItem>();
            for (int i = 0; i < AList.Count; i++)
            {
                // Each keyword becomes an item built from its KeyValue and GrpNo.
                MyItems.Add(new AmisysItem(AList[i].KeyValue__Z_KeyValue, AList[i].GrpNo__Z_GrpNo));
            }
            ofrmList.Myitems = MyItems;
            // The list is placed at a fixed offset from the gbWork group box.
            ofrmList.X_Axis = this.gbWork.Location.X + 410;
            ofrmList.Y_Axis = this.gbWork.Location.Y + 160;
            ofrmList.W_Width = 250;
            ofrmList.H_Height = 300;

            // ShowDialog blocks until the list closes. SelItem is read before the form is
            // disposed.
            ofrmList.ShowDialog();
            MyItem = ofrmList.SelItem;
            ofrmList.Dispose();
            this.txtTrnasBaleNo.Text = MyItem.Text;
            // Sending TAB moves focus to the next control after the choice is made.
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Works the same way as the bale number pick-list, but with keyword group 52 and the
        /// "Type" key code.
        /// </summary>
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            AmisysItem MyItem;
            frmList ofrmList = new frmList();
            ofrmList.strKeyCode = "Type";
            ofrmList.intKeyNo = 52;
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                ofrmList.InputText = e.KeyCode.ToString();
            }
            List<Keyword> AList = new List<Keyword>();
            AList = Program.ObjKeywordDL.FillList(52);
            List<AmisysItem> MyItems = new List<AmisysItem>();
            for (int i = 0; i < AList.Count; i++)
            {
                MyItems.Add(new AmisysItem(AList[i].KeyValue__Z_KeyValue, AList[i].GrpNo__Z_GrpNo));
            }
            ofrmList.Myitems = MyItems;
            ofrmList.X_Axis = this.gbWork.Location.X + 410;
            ofrmList.Y_Axis = this.gbWork.Location.Y + 160;
            ofrmList.W_Width = 250;
            ofrmList.H_Height = 300;

            ofrmList.ShowDialog();
            MyItem = ofrmList.SelItem;
            ofrmList.Dispose();
            this.txtItemRemarks.Text = MyItem.Text;
            SendKeys.Send("{TAB}");
        }


        /// <summary>
        /// The components container is released only on an explicit dispose, before the base form
        /// disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
