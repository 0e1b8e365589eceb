/*
 * Loads a saved purchase challan into the form. Fill_ControlsWithData reads the header record for
 * the id and copies its fields into the header controls. It then calls Fillgv to rebuild the grid
 * rows from the saved lines, runs the charges, totals and grid GST calculation, and finally reads
 * pieces and net from the totals row. The two methods share the form-level fields GvId,
 * ObjInvoice, SelectedOrderId and blnGridChanged. Each method catches every exception, shows and
 * logs it, and returns, so a failed load can leave the form partly filled.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Challan;

namespace ABM_6.Forms.Challan
{
    // The loading of a saved purchase challan that the purchase challan list (frmListPurchaseChallan)
    // calls for Edit and View and that the Edit branch of btnSave_Click rests on (it saves under
    // ObjInvoice.Id__IM_Id), written after the twin frmSalesChallanGSTNew (Fill_ControlsWithData,
    // Fillgv) on the purchase side: the header through PChallanDL.Read_PurchaeChallan_Order, the
    // lines through PChallanDL.Read_PurchaseChallanTransactionNew.
    public partial class frmPurchaseChallanGSTNew : Form
    {
        /// <summary>
        /// Loads challan Id into the header controls and the grid, then the charges and totals.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            // Any exception ends the load at that step. Controls set before it keep the loaded
            // values, and the rest keep whatever they held before.
            try
            {
                // These are stored in form-level fields rather than locals, so they outlive this
                // call.
                GvId = Id;
                ObjInvoice = ObjChallanPDL.Read_PurchaeChallan_Order(Id, 0);
                // int.Parse throws if the stored id is not numeric or is beyond the int range, for
                // example 3000000000.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                // This is set before the number and reference-date fields. dtpDate_ValueChanged
                // copies this date into dtpcustrefdate and dtpOrderDate, and under date-wise
                // numbering it refetches the number, so the saved values assigned afterwards are
                // the ones that remain.
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                // There is no ToString call here, so a null value does not throw, and the TextBox
                // shows it as empty.
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                // Reference dates are loaded only when their number is present.
                if (txtPurchaseInvNo.Text != "")
                {
                    // When the number is empty, the picker keeps its current value, which can be
                    // the date just copied from dtpDate.
                    dtpcustrefdate.Value = ObjInvoice.CustRefDate__IM_CustRefDate;
                }
                txtAONo.Text = ObjInvoice.AONo__IM_AONo;
                if (txtAONo.Text != "")
                {
                    dtpAODate.Value = ObjInvoice.AODate__IM_AODate;
                }
                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }
                if (txtChallanNo.Text != "")
                {
                    dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                }
                // The agent id is parsed the same way as the customer id, so the same overflow
                // rule applies.
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // This must be set before the grid calculation below, which receives
                // cmbRegisterd.Text; GST_Fuction compares this text with "UnRegistered".
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtNote1.Text = ObjInvoice.Note1__IM_Note1.ToString();
                txtNote2.Text = ObjInvoice.Note2__IM_Note2.ToString();
                txtAttn.Text = ObjInvoice.Note3__IM_Note3.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtPaymentTerms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks.ToString();
                // Only the exact value "T" checks the box. Any other value, including "t" or an
                // empty string, unchecks it.
                if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                {
                    chkReverseCharge.Checked = true;
                }
                else
                {
                    chkReverseCharge.Checked = false;
                }
                SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                // The grid is filled before the charges and the calculation, and before the totals
                // are read from its last row.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // The registration and reverse charge state passed here comes from the header just
                // loaded.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                // Fillgv clears this flag before adding rows, so it is true only once the load has
                // got this far.
                blnGridChanged = true;
                // A zero or negative amount leaves txtRcvdAmt and the customer list as they were,
                // including any state from an earlier load.
                if (ObjInvoice.ReceivedAmount > 0.0)
                {
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                    alstcustomerNew.Enabled = false;
                }
                // The last grid row is the totals row; column 28 there holds the pieces, column 55 the net amount.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // This is disabled only when the load succeeds. After an exception the button
                // keeps its previous state.
                btnOrde.Enabled = false;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the caller cannot tell whether the load
                // failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid and puts the saved lines of challan Id in from row 1, tagged "I" so
        /// that Set_DataObject takes them up again on save.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                // AddColumns runs first, so rows from any earlier load do not remain. With three
                // saved lines, the lines land in rows 1, 2 and 3, and column 0 numbers them 1 to
                // 3.
                AddColumns();
                // An empty list leaves the grid exactly as AddColumns set it up.
                List<PChallanTransaction> ChallanTransaction = ObjChallanPDL.Read_PurchaseChallanTransactionNew(Id);
                blnGridChanged = false;
                for (int i = 0; i < ChallanTransaction.Count; i++)
                {
                    // Inserting at i + 1 pushes any rows already at or below that index down, so
                    // whatever row was last stays last.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Every row gets the same challan id in column 1.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[3, i + 1].Value = ChallanTransaction[i].GrpName;
                    dataGridView1[4, i + 1].Value = ChallanTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ChallanTransaction[i].ItemName.ToString();
                    dataGridView1[8, i + 1].Value = ChallanTransaction[i].UnitId__IT_UnitId.ToString();
                    // The "I" tag matters elsewhere: dataGridView1_CellEnter unlocks no cell on
                    // these rows, and GST_Fuction_Grid re-taxes only these rows.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = ChallanTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[17, i + 1].Value = ChallanTransaction[i].CustRefNo__IT_CustRefNo;
                    dataGridView1[18, i + 1].Value = ChallanTransaction[i].CustRefDate__IT_CustRefDate;
                    dataGridView1[19, i + 1].Value = ChallanTransaction[i].Desc3__IT_Desc3;
                    dataGridView1[22, i + 1].Value = ChallanTransaction[i].ExpDate__IT_ExpDate;
                    dataGridView1[23, i + 1].Value = ChallanTransaction[i].Desc4__IT_Desc4;
                    dataGridView1[20, i + 1].Value = ChallanTransaction[i].OrderId__IT_OrderId;
                    dataGridView1[21, i + 1].Value = ChallanTransaction[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = ChallanTransaction[i].RateType__IT_RateType.ToString();
                    // Columns 33, 28 and 29 are stored as doubles, while the neighbouring quantity
                    // and amount columns are stored as strings.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ChallanTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ChallanTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ChallanTransaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = ChallanTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = ChallanTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ChallanTransaction[i].Total1__IT_Total1.ToString();
                    dataGridView1[11, i + 1].Value = ChallanTransaction[i].HSNCode;
                    dataGridView1[12, i + 1].Value = ChallanTransaction[i].HSNId__IT_HSNId;
                    dataGridView1[40, i + 1].Value = ChallanTransaction[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = ChallanTransaction[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = ChallanTransaction[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = ChallanTransaction[i].TaxablAmt__IT_TaxablAmt.ToString();
                    // The saved GST values are loaded as they are. GST_Fuction_Grid reads columns
                    // 45, 46, 48 and 50 from these rows and rewrites columns 47, 49, 51, 52 and
                    // 55.
                    dataGridView1[46, i + 1].Value = ChallanTransaction[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = ChallanTransaction[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = ChallanTransaction[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = ChallanTransaction[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = ChallanTransaction[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = ChallanTransaction[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = ChallanTransaction[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = ChallanTransaction[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception ex)
            {
                // A failure partway through the loop keeps the rows already inserted and skips the
                // remaining lines.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
