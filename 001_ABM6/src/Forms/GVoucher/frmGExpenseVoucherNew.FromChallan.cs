/*
 * Fills an expense voucher from one or more challans and keeps its GST, TDS and TCS figures in
 * step with the user's changes. Fill_DirectData_FromChallan copies the first challan's header into
 * the form controls. It then writes each challan line into the grid and sets that line's GST rate
 * columns from its HSN slabs. Finally it runs Weldano.AmiGridView.ExpenseIncomeGridCalculate_GST
 * and reads the totals from the grid's last row. The fill and both fill_TDSPer and fill_TCSPer
 * hold the shared blnGridChanged flag false while they write cells and set it true again around
 * the recalculation. The TDS and TCS rows are found at fixed offsets from the end of the grid, so
 * the grid's summary rows must already be in place before those methods run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;

using ABM6_Invoice.DataLayer;
using ABM6_Item.Defination;
using Weldano;
using ClassLibrary1;
using ABM6_Reports;
using IxveRix.DataLayer;
using IxveRix.Defination;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.Shared;
using ABM6_Attendence.DataLayer;

using SyncModels;
using ABM6_Utilites;

namespace ABM_6.Forms.GVoucher
{
    public partial class frmGExpenseVoucherNew : Form
    {
        #region  Function

        /// <summary>
        /// Fills the voucher header and item grid from the selected challans.
        /// </summary>
        /// <param name="Id">Challan ids</param>
        public void Fill_DirectData_FromChallan(string Id)
        {
            // Any exception here is caught, shown and logged, and the form keeps whatever was
            // filled before it. That includes an empty challan list, which fails at ObjList[0].
            try
            {
                List<ABM6_Challan.Defination.PChallan> ObjList = new List<ABM6_Challan.Defination.PChallan>();
                ABM6_Challan.Defination.PChallan ObjChallan = new ABM6_Challan.Defination.PChallan();
                // Reads the flag from the company INI section PurchaseInvoiceNew and uses "F" when
                // the key is missing. Only the exact value "T" locks the customer and
                // challan-number controls after the fill.
                string strCustomer = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");

                if (strCustomer == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }

                // Every header field below comes from the first challan only. The other challans
                // add just their invoice and bale numbers.
                ObjList = ObjChallanPDL.Read_ChallanForInvoice(Id);
                ObjChallan = ObjList[0];

                String chid = "";
                String Baleno = "";
                // Builds comma-joined lists. For example, challans with invoice numbers 12 and 15
                // give "12,15," and the check below trims that to "12,15".
                for (int Tag = 0; Tag < ObjList.Count; Tag++)
                {
                    chid = chid + ObjList[Tag].InvoiceNumber__IM_InvoiceNo + ",";
                    Baleno = Baleno + ObjList[Tag].BaleNo__IM_BaleNo + ",";
                }
                if (chid.Length > 0)
                {
                    chid = chid.Substring(0, chid.Length - 1);
                }
                if (Baleno.Length > 0)
                {
                    Baleno = Baleno.Substring(0, Baleno.Length - 1);
                }

                txtChallanNo.Text = chid.ToString();
                txtBaleNo.Text = Baleno.ToString();

                // int.Parse works on the string form of the id, so a non-numeric value throws and
                // ends in the catch block.
                alstcustomerNew.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjChallan.CustName.ToString();

                txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjChallan.OrderNo__IM_OrderNo.ToString();
                // The number of bales is taken from the form's SelectedChallanNo field; this
                // method does not count it.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                dtpDate.Value = ObjChallan.Date__IM_Date;
                dtpChallanDate.Value = ObjChallan.Date__IM_Date;
                dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan.AgentName.ToString();
                alstHaste.SelId = ObjChallan.HasteId__IM_HasteId;
                alstHaste.SelText = ObjChallan.HasteName;
                txtDeliveryAt.Text = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan.Remarks2__IM_Remarks2;
                txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();

                ABM6_Item.ItemGroup ObjgroupItem = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ABM6_Challan.PChallanTransaction> ObjlistPChallanTransaction = new List<ABM6_Challan.PChallanTransaction>();
                // The lines are read using the form's strChallanId field, not the Id parameter.
                ObjlistPChallanTransaction = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int ItemId, GroupId;
                // blnOut chooses between in-state and out-of-state tax. An empty party state code,
                // or one equal to the company's, gives CGST and SGST in columns 46 and 48. Any
                // other code gives IGST in column 50. For example, company code "24" and party
                // code "27" make blnOut true.
                bool blnOut = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    blnOut = false;
                }

                // Held false while cells are written in bulk and set true only after the grid
                // calculation at the end.
                blnGridChanged = false;
                for (int li_Tag = 0; li_Tag < ObjlistPChallanTransaction.Count; li_Tag++)
                {
                    // Lines are inserted from row index 1 onward, so row 0 stays above them.
                    // Column 0 gets a 1-based serial number.
                    dataGridView1.Rows.Insert((li_Tag + 1), 1);
                    dataGridView1[0, (li_Tag + 1)].Value = (li_Tag + 1);
                    ItemId = Convert.ToInt32(ObjlistPChallanTransaction[li_Tag].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    GroupId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, (li_Tag + 1)].Value = alstcustomerNew.SelId;
                    dataGridView1[2, (li_Tag + 1)].Value = GroupId;
                    dataGridView1[3, (li_Tag + 1)].Value = ObjItem.GroupName;
                    dataGridView1[4, (li_Tag + 1)].Value = ObjlistPChallanTransaction[li_Tag].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, (li_Tag + 1)].Value = ObjlistPChallanTransaction[li_Tag].ItemName.ToString();
                    // Column 10 holds "I" on every row added from a challan line.
                    dataGridView1[10, (li_Tag + 1)].Value = "I";
                    dataGridView1[6, (li_Tag + 1)].Value = ObjlistPChallanTransaction[li_Tag].Id__IT_Id.ToString();
                    dataGridView1[7, (li_Tag + 1)].Value = ObjlistPChallanTransaction[li_Tag].Desc2__IT_Desc2;
                    dataGridView1[21, (li_Tag + 1)].Value = ObjlistPChallanTransaction[li_Tag].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, (li_Tag + 1)].Value = ObjlistPChallanTransaction[li_Tag].Desc4__IT_Desc4;
                    dataGridView1[33, (li_Tag + 1)].Value = Convert.ToDouble(ObjlistPChallanTransaction[li_Tag].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, (li_Tag + 1)].Value = Convert.ToDouble(ObjlistPChallanTransaction[li_Tag].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, (li_Tag + 1)].Value = Convert.ToDouble(ObjlistPChallanTransaction[li_Tag].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, (li_Tag + 1)].Value = ObjlistPChallanTransaction[li_Tag].RateType__IT_RateType.ToString();
                    if (ObjlistPChallanTransaction[li_Tag].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, (li_Tag + 1)].Value = Convert.ToDouble(ObjlistPChallanTransaction[li_Tag].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        dataGridView1[32, (li_Tag + 1)].Value = Convert.ToDouble(ObjlistPChallanTransaction[li_Tag].Pcs__IT_Pcs.ToString());
                    }
                    dataGridView1[32, (li_Tag + 1)].Value = ObjlistPChallanTransaction[li_Tag].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, (li_Tag + 1)].Value = ObjlistPChallanTransaction[li_Tag].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, (li_Tag + 1)].Value = ObjlistPChallanTransaction[li_Tag].Rate__IT_Rate.ToString();
                    dataGridView1[35, (li_Tag + 1)].Value = ObjlistPChallanTransaction[li_Tag].SubTotal__IT_SubTotal.ToString();
                    dataGridView1[40, (li_Tag + 1)].Value = Discount.ToString();
                    dataGridView1[41, (li_Tag + 1)].Value = Discount.ToString();

                    dataGridView1[12, (li_Tag + 1)].Value = ObjlistPChallanTransaction[li_Tag].HSNId__IT_HSNId.ToString();
                    dataGridView1[11, (li_Tag + 1)].Value = ObjlistPChallanTransaction[li_Tag].HSNCode.ToString();
                    // HSN slabs are looked up only when the line has an HSN id above zero.
                    // Otherwise that row's GST rate columns are left untouched.
                    if (ObjlistPChallanTransaction[li_Tag].HSNId__IT_HSNId > 0)
                    {
                        DataTable dt = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, ObjlistPChallanTransaction[li_Tag].HSNId__IT_HSNId);
                        // The header percentage boxes are reset to "0" for each line that has an
                        // HSN id.
                        txtcgstper.Text = "0";
                        txtsgstper.Text = "0";
                        txtIgstPer.Text = "0";
                        // A slab matches when the line's Rate lies inclusively between
                        // HT_StartRate and HT_EndRate. For example, rate 800 with a 0–1000 slab
                        // writes that slab's rates and stops the loop. A slab whose end rate is 0
                        // also writes its rates, but the loop continues, so a later matching slab
                        // can overwrite them.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            double StaETax = 0;
                            double FinalETax = 0;
                            double SubTotal = 0;
                            SubTotal = ObjlistPChallanTransaction[li_Tag].Rate__IT_Rate;
                            StaETax = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                            FinalETax = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());
                            if (StaETax <= SubTotal && FinalETax >= SubTotal)
                            {
                                if (blnOut == false)
                                {
                                    dataGridView1[46, (li_Tag + 1)].Value = dt.Rows[i]["HT_CGST"].ToString();
                                    dataGridView1[48, (li_Tag + 1)].Value = dt.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, (li_Tag + 1)].Value = dt.Rows[i]["HT_IGST"].ToString();
                                }
                                break;
                            }         
                            else if (FinalETax == 0)
                            {
                                if (blnOut == false)
                                {
                                    dataGridView1[46, (li_Tag + 1)].Value = dt.Rows[i]["HT_CGST"].ToString();
                                    dataGridView1[48, (li_Tag + 1)].Value = dt.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, (li_Tag + 1)].Value = dt.Rows[i]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                }
                // Recalculates the whole grid from the registration type, the reverse-charge flag
                // and TDS rounding. This fills the summary rows that are read next.
                Weldano.AmiGridView.ExpenseIncomeGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                blnGridChanged = true;
                // The last grid row holds the totals: column 28 is read as pieces and column 55 as
                // the voucher total.
                int li_lastRow = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, li_lastRow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, li_lastRow - 1].Value.ToString();
            }
            catch (Exception Ex)
            {

                // The message has the form "Err ~ form ~ method() : message Source : source". It
                // is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any edit to the rate text reruns the header GST calculation.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// The registration type affects both the header and the grid GST, so both are
        /// recalculated.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        /// <summary>
        /// Parses the number leniently: empty or non-numeric text leaves 0, so "12a" gives 0. The
        /// displayed invoice number is then built from that number, the key "ExpenseGInvoiceNew"
        /// and the voucher date.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            int InvNo = 0;
            if (txtInvNo.Text.Length > 0)
            {
                int.TryParse(txtInvNo.Text, out InvNo);
            }
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo, "ExpenseGInvoiceNew", dtpDate.Value);
        }

        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Blank boxes count as 0, while non-numeric text throws in Double.Parse and is
                // logged. For example, CGST 90, SGST 90, blank IGST and taxable 1000 give total
                // GST 180 and net 1180.
                double cgstamt = 0, sgstamt = 0, igstamt = 0, totalgst = 0, TaxableAmt = 0, NetTotal = 0;
                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgstamt = Double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgstamt = Double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    igstamt = Double.Parse(txtigstAmt.Text.ToString());
                }

                totalgst = cgstamt + sgstamt + igstamt;
                txtTotalGST.Text = totalgst.ToString();

                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    TaxableAmt = Double.Parse(txtTaxableAmt.Text.ToString());
                }
                NetTotal = TaxableAmt + totalgst;
                txtNetAmt.Text = NetTotal.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Entering each lookup sets the global Program.FormTypeFlag: "HC" for HSN, "I" for item
        /// and "A" for account.
        /// </summary>
        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "A";
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "Cash Purchase" selects the global cash account and shows its name from the account
            // settings. Any other choice clears the customer to id 0 with empty text.
            if (cmbCashCredit.Text == "Cash Purchase")
            {
                alstcustomerNew.SelId = int.Parse(Program.oGlobal.cashAcc.ToString());
                alstcustomerNew.SelText = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.cashAcc);
            }
            else
            {
                alstcustomerNew.SelId = 0;
                alstcustomerNew.SelText = "";
            }
        }

        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The remarks lookup runs only when MiniMaster in ExpenseGInvoiceNew is not "F".
                // Because the default is "F", a missing key turns it off.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "ExpenseGInvoiceNew", "MiniMaster", "F") == "F")
                {
                    return;
                }

                AmisysItem item;
                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList();
                list.strKeyCode = "ExpRemarks";
                list.intKeyNo = 998;
                // Key values 65–90 are the letters A–Z, so a typed letter is passed to the list as
                // its starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    list.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> objListKeyword = new List<ABM6_Item.Keyword>();
                // Keyword group 998 supplies the choices, each with its key value as text and its
                // group number.
                objListKeyword = Program.ObjKeywordDL.FillList(list.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int li_Tag = 0; li_Tag < objListKeyword.Count; li_Tag++)
                {
                    items.Add(new AmisysItem(objListKeyword[li_Tag].KeyValue__Z_KeyValue, objListKeyword[li_Tag].GrpNo__Z_GrpNo));
                }
                list.Myitems = items;
                list.X_Axis = gbWork.Location.X + 370;
                list.Y_Axis = gbWork.Location.Y + 460;
                list.W_Width = 300;
                list.H_Height = 350;

                // Tells the list whether it was opened with Enter or with another key.
                if (e.KeyCode == Keys.Enter)
                    list.EnterKeyPressed = true;
                else
                    list.EnterKeyPressed = false;
                // The dialog is modal, so the selection is read only after it closes. The list is
                // then disposed, its text is copied, and TAB moves focus to the next control.
                list.ShowDialog();
                item = list.SelItem;
                list.Dispose();
                txtItemRemarks.Text = item.Text; SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        private void cmbVoucherType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
            lblAccName1.Text = cmbVoucherType.Text.ToString();
        }

        /// <summary>
        /// Suppresses the grid's data-error exception only when the cell value is null and the
        /// message exactly matches one of three English texts. Every other error keeps the default
        /// handling.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

            {
                if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
                {
                    object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    if (val == null)
                    {
                        e.ThrowException = false;
                    }
                }
                else if (e.Exception.Message == " is not a valid value for Boolean.")
                {
                    object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    if (val == null)
                    {
                        e.ThrowException = false;
                        return;
                    }
                }
                if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
                {
                    object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    if (val == null)
                    {
                        e.ThrowException = false;
                    }
                }
            }
        }

        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_TDSPer();
        }

        public void fill_TDSPer()
        {
            try
            {
                String TdsPer = "";
                String cmbPer = "";
                double Amt = 0;
                String strSPIN = "";
                blnGridChanged = false;

                // The selected TDS item gives its default percentage in Text2 and its section id
                // in Value. An empty combo leaves both as empty strings.
                if (cmbTDS.Items.Count > 0)
                {
                    cmbPer = ((AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                    strSPIN = ((AmisysItem)cmbTDS.SelectedItem).Value.ToString();
                }

                // A positive AD_TDSPer on the selected account overrides the combo's percentage.
                // For example, combo 1 and account 2 give 2, while a blank or zero account value
                // keeps 1.
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable Dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref Dt);
                    if (Dt.Rows.Count > 0)
                    {
                        if (Dt.Rows[0]["AD_TDSPer"] != null && Dt.Rows[0]["AD_TDSPer"].ToString() != "")
                        {
                            Amt = Convert.ToDouble(Dt.Rows[0]["AD_TDSPer"].ToString());
                        }
                    }
                }
                TdsPer = cmbPer;
                if (Amt > 0)
                {
                    TdsPer = Amt.ToString();
                }
                // The TDS rows are found by offset from the grid's end: rows Count-14 and Count-28
                // both get the section id. Only row Count-28 gets the percentage, and only while
                // it is visible. A grid with fewer than 28 rows throws on the negative index, and
                // the error is logged.
                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = strSPIN.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 28].Value = strSPIN.ToString();
                if (dataGridView1.Rows[dataGridView1.Rows.Count - 28].Visible == true)
                {
                    dataGridView1[34, dataGridView1.Rows.Count - 28].Value = (TdsPer);
                }
                blnGridChanged = true;
                Weldano.AmiGridView.ExpenseIncomeGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
            }
            catch (Exception Ex)
            {
                // Unlike the other handlers, this one only logs the error and shows no message
                // box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTCS_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_TCSPer();
        }

        public void fill_TCSPer()
        {
            try
            {
                // Nothing happens when the TCS combo has no items.
                if (cmbTCS.Items.Count > 0)
                {
                    long Spin = 0;
                    blnGridChanged = false;

                    Spin = ((AmisysItem)cmbTCS.SelectedItem).Value;
                    // The TCS row sits at Count-8. When it is visible and the selected id is
                    // positive, it gets that id and the global TcsPer. Otherwise both its id and
                    // percentage cells are set to 0.
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true && Spin > 0)
                    {
                        dataGridView1[4, dataGridView1.Rows.Count - 8].Value = Spin.ToString();
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = Program.oGlobal.TcsPer;
                    }
                    else
                    {
                        dataGridView1[4, dataGridView1.Rows.Count - 8].Value = 0;
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = 0;
                    }
                    blnGridChanged = true;

                    Weldano.AmiGridView.ExpenseIncomeGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                }
            }
            catch (Exception Ex)
            {
                // Failures are only logged here and not shown to the user.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        #endregion

    }
}
