/*
 * Rebuilds the invoice grid's item rows from a saved dress order and handles two header controls.
 * Fillgv_AgainOrder reads the order's transactions, writes one grid row per transaction, and fills
 * in CGST and SGST or IGST rates from the item's HSN slab table. Once all rows are written, it
 * passes the grid to the shared GST invoice calculation. Of the event handlers, one opens a
 * customer's outstanding list and one fills the "from" city through a keyword pick list.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ABM_6.MDI;
using System.Collections.Generic;
using ABM6_Item;
using IxveRix.Defination;
using IxveRix.DataLayer;
using System.Data;
using System.Reflection;
using ABM6_Complaint.Defination;
using System.Data.Odbc;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressNew : System.Windows.Forms.Form
    {
        #region User Defined Function

        /// <summary>
        /// Row indexes are offset by one, so the first transaction lands at index 1 and an existing
        /// row must already sit at index 0. The loop clears blnGridChanged, and it is set back only
        /// after the grid recalculation. An exception leaves it false, because the catch block does
        /// not restore it.
        /// </summary>
        public void Fillgv_AgainOrder()
        {
            try
            {
                AddColumns();
                List<OrderTransaction> objData = new List<OrderTransaction>();

                objData = ObjOrderDL.Read_InvoiceTransaction_ForDress(SelectedOrderId.ToString(), GvId, "");
                blnGridChanged = false;
                for (int i = 0; i < objData.Count; i++)
                {
                    // These are overwritten on every pass, so after the loop alstHaste holds the
                    // last transaction's Haste.
                    alstHaste.SelId = objData[i].HasteId;
                    alstHaste.SelText = objData[i].HasteName;
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = SelectedOrderId;
                    dataGridView1[2, i + 1].Value = objData[i].GrpNo.ToString();
                    dataGridView1[3, i + 1].Value = objData[i].GrpName.ToString();
                    dataGridView1[4, i + 1].Value = objData[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objData[i].ItemName.ToString();
                    // Columns 7, 20, 28 and 29 are reset to empty or "0" rather than copied from
                    // the order.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = "";
                    dataGridView1[20, i + 1].Value = "";
                    dataGridView1[21, i + 1].Value = objData[i].Remark1__IT_Remark1;
                    dataGridView1[22, i + 1].Value = objData[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[23, i + 1].Value = objData[i].MRP__IT_MRP.ToString();
                    dataGridView1[24, i + 1].Value = objData[i].RcvdQty.ToString();
                    dataGridView1[25, i + 1].Value = objData[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[28, i + 1].Value = "0";
                    dataGridView1[29, i + 1].Value = "0";
                    dataGridView1[31, i + 1].Value = objData[i].RateType__IT_RateType;
                    dataGridView1[34, i + 1].Value = objData[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objData[i].SubTotal__IT_SubTotal.ToString();
                    dataGridView1[11, i + 1].Value = objData[i].HSNCode.ToString();
                    dataGridView1[12, i + 1].Value = objData[i].HSNId__IT_HSNId.ToString();
                    // The form-level Discount is written to both columns 40 and 41 of every row,
                    // whatever the order line held.
                    dataGridView1[40, i + 1].Value = Discount.ToString();
                    dataGridView1[41, i + 1].Value = Discount.ToString();
                    bool IsLocalHSN = true;
                    // A blank state code counts the same as the program's own state code. In
                    // either case the CGST/SGST branch below is taken; otherwise only IGST (column
                    // 50) is filled.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        IsLocalHSN = false;
                    }
                    // Slabs are scanned in table order. The first slab whose start and end enclose
                    // the rate wins and stops the scan. A slab with end 0 that does not enclose
                    // the rate still writes its rates and lets the scan continue, so a later
                    // enclosing slab can overwrite them. Example: with a rate of 1200 and slabs
                    // (0, 1000) then (1000, 0), the first slab misses. The second fails the
                    // enclosing test, because 0 is below 1200, but its end of 0 applies its rates.
                    if (objData[i].HSNId__IT_HSNId > 0)
                    {
                        System.Data.DataTable dt = new System.Data.DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, objData[i].HSNId__IT_HSNId);
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            double StartAmt = 0;
                            double EndAmt = 0;
                            double RateAmt = 0;
                            RateAmt = objData[i].Rate__IT_Rate;
                            // Double.Parse throws on a non-numeric slab value, which ends the
                            // whole fill through the outer catch.
                            StartAmt = Double.Parse(dt.Rows[j]["HT_StartRate"].ToString());
                            EndAmt = Double.Parse(dt.Rows[j]["HT_EndRate"].ToString());
                            if (StartAmt <= RateAmt && EndAmt >= RateAmt)
                            {
                                if (!IsLocalHSN)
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
                            if (EndAmt == 0)
                            {
                                if (!IsLocalHSN)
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
                    // These lines read the grid's last row on each pass, so the totals boxes end
                    // up showing whatever that row holds after the final transaction.
                    int r = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, r - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, r - 1].Value.ToString();
                }
                // The grid is passed by reference together with the TDS and TCS round-off flags,
                // after every row has been written.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1, TDSRoundOffFlag, TCSRoundOffFlag);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                // The message carries the form name and method name, and is both shown to the user
                // and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion User Defined Function

        #region Control Event
        private void btnOutstanding_Click(object sender, EventArgs e)
        {
            // Nothing opens unless a customer is selected. The currently selected item is also
            // passed, so the outstanding view gets both ids.
            if (alstcustomerNew.SelId > 0)
            {
                frmCustomerOutstanding ObjOutstanding = new frmCustomerOutstanding();
                ObjOutstanding.CustId = alstcustomerNew.SelId;
                ObjOutstanding.ItemId = alstItem.SelId;
                ObjOutstanding.CustName = alstcustomerNew.SelText;
                ObjOutstanding.ShowDialog();
            }
        }

      
        /// <summary>
        /// Any key pressed in the box opens the city pick list (keyword group 2) as a modal dialog.
        /// </summary>
        private void txtFrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                frmList oTranport = new frmList();
                oTranport.strKeyCode = "City";
                oTranport.intKeyNo = 2;
                // A letter key from A to Z seeds the list's search text with that letter's name,
                // so pressing K starts the search at "K". Other keys start it empty.
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    oTranport.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> objKeyword = new List<ABM6_Item.Keyword>();
                objKeyword = Program.ObjKeywordDL.FillList(oTranport.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < objKeyword.Count; i++)
                    items.Add(new AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, (long)objKeyword[i].GrpNo__Z_GrpNo));
                oTranport.Myitems = items;
                // The dialog is placed at a fixed offset from the gbWork group box and given a
                // fixed size.
                oTranport.X_Axis = gbWork.Location.X + 650;
                oTranport.Y_Axis = gbWork.Location.Y + 45;
                oTranport.W_Width = 300;
                oTranport.H_Height = 350;
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                    oTranport.EnterKeyPressed = true;
                else
                    oTranport.EnterKeyPressed = false;
                oTranport.ShowDialog();
                SelItem = oTranport.SelItem;
                // If the list returns no item, reading Text throws and the catch reports it.
                // Otherwise the sent Tab moves focus on to the next control.
                txtFrom.Text = SelItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        #endregion Control Event
    }
}
