/*
 * Resets the sales return screen for a new entry and fills it back from a saved record.
 * Clear_Controls rebuilds the header lists and defaults, replaces ObjInvoice with a fresh object,
 * and ends with Clear_GridTextBoxes for the item entry boxes. Fill_ControlsWithData loads a record
 * by Id, copies its header onto the controls, fills the item grid and charge rows, and
 * recalculates the grid before showing the bill amount. Each method catches its own errors, shows
 * and logs them, and leaves the controls set before the failure as they are.
 */
using System;
using System.Windows.Forms;
using Weldano;

// Members the screen calls and no piece held, written after its twin, the MGM GST purchase return
// (Forms/GPurchaseR/frmGPRMGMNew), with the sales return's own invoice, suffix and sale names.
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRMGMNew
    {
        /// <summary>
        /// Column positions of the item grid (the columns SetAddItemNew and Fillgv write): the row
        /// type ("I" on item rows), the quantity in metres, rate, amount, the discount as typed,
        /// the three GST percentages and the box/remarks text.
        /// </summary>
        enum Item_Indices
        {
            RowType = 10,
            Remarks = 11,
            /// <summary>
            /// Qty 29 and Amount 35 are the same totals-row columns that SetChargesAndTotal copies
            /// into Mtrs and GTotalAmt01. Changing a value here without moving the grid column
            /// breaks that match.
            /// </summary>
            Qty = 29,
            Rate = 34,
            Amount = 35,
            Discount = 40,
            CGSTPr = 46,
            SGSTPr = 48,
            IGSTPr = 50
        }

        /// <summary>Empties the item entry boxes after a line is added; the discount goes back to the customer's.</summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtMeterQty.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtRollNo.Text = "";
                txtBox.Text = "";
                txtCategory.Text = "";
                // The box takes whatever Discount holds at the time of the call, so after a line
                // is added it returns to the current customer's discount rather than to blank.
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                // The unit list is refilled on every clear, so a unit chosen for the last line
                // does not carry over to the next one.
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Clears the screen for a new sales return: suffix "SR", credit sale, shop stock, registered customer.</summary>
        public void Clear_Controls()
        {
            try
            {
                // The generic clear runs first, and the explicit defaults below then overwrite
                // whatever it left in those controls.
                AmiTheme.ClearFormControls((Form)this);
                // A new Invoice object drops every value of the previous record, so a save after
                // this call cannot carry over old ids or amounts.
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                txtSuffix.Text = "SR";
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                Fill_CmbTaxType1();
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                // Selecting item 0 makes "Credit Sale" the default. The same pattern gives "Shop"
                // and "Registered" below.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                cmbGodwon.Items.Clear();
                cmbGodwon.Items.Add("Shop");
                cmbGodwon.Items.Add("Godown");
                cmbGodwon.Text = cmbGodwon.Items[0].ToString();
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;
                // Discount is zeroed just above this call, so the discount box ends up showing 0
                // on a fresh screen.
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Reads the saved sales return Id back into the screen (header, lines, charges and totals), as the list's Edit does.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // int.Parse throws when the stored id exceeds the int range. The catch then stops
                // the fill with only the id box set.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // The flag is only ever set to "T" here. A record without challan ids leaves it as
                // it was before the call.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    EditDirectFlag = "T";
                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // Only the exact text "Cash" maps to a cash sale, and any other stored value,
                // including null, shows as credit.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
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
                alstAgent.SelId = ObjInvoice.AgentId__IM_AgentId;
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtNetPer.Text = ObjInvoice.CommPer__IM_CommPer.ToString();
                // The lines must be in the grid before the charges and the recalculation. The
                // totals are worked out from both.
                Fillgv(Id, ObjInvoice);
                // The flag stays false while the grid is filled and recalculated, and it goes back
                // to true only after both steps finish. An exception in between leaves it false.
                blnGridChanged = false;
                FillSetChargesAndTotal();
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                // The last grid row, column 55, is the bill amount row, the same cell
                // SetChargesAndTotal stores as BillAmt.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
