using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxveRix.Defination;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.GInvoice
{
    partial class frmGInvoiceDressDiscNew
    {
        #region New Code

        public void Fillgv_AgainOrder()
        {
            try
            {
                AddColumns();

                List<OrderTransaction> myOrderTran = new List<OrderTransaction>();


               
                myOrderTran = ObjOrderDL.Read_InvoiceTransaction_ForDress(SelectedOrderId.ToString(), GvId, "");

                blnGridChanged = false;

                for (int i = 0; i < myOrderTran.Count; i++)
                {
                    alstHaste.SelId = myOrderTran[i].HasteId;
                    alstHaste.SelText = myOrderTran[i].HasteName;
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = SelectedOrderId;
                    dataGridView1[2, i + 1].Value = myOrderTran[i].GrpNo.ToString();
                    dataGridView1[3, i + 1].Value = myOrderTran[i].GrpName.ToString();
                    dataGridView1[4, i + 1].Value = myOrderTran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = myOrderTran[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[7, i + 1].Value = "";
                    dataGridView1[20, i + 1].Value = "";
                    dataGridView1[21, i + 1].Value = myOrderTran[i].Remark1__IT_Remark1;
                    dataGridView1[22, i + 1].Value = myOrderTran[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[23, i + 1].Value = myOrderTran[i].MRP__IT_MRP.ToString();
                    dataGridView1[24, i + 1].Value = myOrderTran[i].RcvdQty.ToString();
                    dataGridView1[25, i + 1].Value = myOrderTran[i].Pcs__IT_Pcs.ToString();

                    dataGridView1[28, i + 1].Value = "0";
                    dataGridView1[29, i + 1].Value = "0";

                    dataGridView1[31, i + 1].Value = myOrderTran[i].RateType__IT_RateType;
                    dataGridView1[34, i + 1].Value = myOrderTran[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = myOrderTran[i].SubTotal__IT_SubTotal.ToString();
                    dataGridView1[11, i + 1].Value = myOrderTran[i].HSNCode.ToString();
                    dataGridView1[12, i + 1].Value = myOrderTran[i].HSNId__IT_HSNId.ToString();
                    dataGridView1[40, i + 1].Value = this.Discount.ToString();
                    dataGridView1[41, i + 1].Value = this.Discount.ToString();
                    bool lblnInterStateGST = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        lblnInterStateGST = false;
                    }

                    if (myOrderTran[i].HSNId__IT_HSNId > 0)
                    {
                        System.Data.DataTable HSNTran = new System.Data.DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref HSNTran, myOrderTran[i].HSNId__IT_HSNId);
                        for (int j = 0; j < HSNTran.Rows.Count; j++)
                        {
                            double StartRate = 0, EndRate = 0, Rate = 0;

                            Rate = myOrderTran[i].Rate__IT_Rate;
                            StartRate = double.Parse(HSNTran.Rows[j]["HT_StartRate"].ToString());
                            EndRate = double.Parse(HSNTran.Rows[j]["HT_EndRate"].ToString());

                            if (StartRate <= Rate && EndRate >= Rate)
                            {
                                if (!lblnInterStateGST)
                                {
                                    dataGridView1[46, i + 1].Value = HSNTran.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = HSNTran.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = HSNTran.Rows[j]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            else
                            {
                                if (EndRate == 0)
                                {
                                    if (!lblnInterStateGST)
                                    {
                                        dataGridView1[46, i + 1].Value = HSNTran.Rows[j]["HT_CGST"].ToString();
                                        dataGridView1[48, i + 1].Value = HSNTran.Rows[j]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, i + 1].Value = HSNTran.Rows[j]["HT_IGST"].ToString();
                                    }
                                }
                            }
                        }
                    }

                    int NewRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, NewRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, NewRow - 1].Value.ToString();

                }

                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region OldCode
        private void btnOutstanding_Click(object sender, EventArgs e)
        {
            if (alstcustomerNew.SelId > 0)
            {
                frmCustomerOutstanding CustOut = new frmCustomerOutstanding();
                CustOut.CustId = alstcustomerNew.SelId;
                CustOut.ItemId = alstItem.SelId;
                CustOut.CustName = alstcustomerNew.SelText;
                CustOut.ShowDialog();
                CustOut.Dispose();
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label24_Click(object sender, EventArgs e)
        {

        }

        private void txtDiscAmt_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtTotal1_TextChanged(object sender, EventArgs e)
        {

        }
        
        #endregion

        #region For Discount Text Box
        private void txtDiscper1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper1.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back && e.KeyChar != '=' && e.KeyChar != '%'))
                {
                    e.Handled = true;
                }

                else
                {
                    e.Handled = false;
                }
            }

            else if (txtDiscper1.Text.Contains('='))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back && e.KeyChar != '.'))
                {
                    e.Handled = true;
                }

                else
                {
                    e.Handled = false;
                }
            }

            else if (txtDiscper1.Text.Contains('%'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                {
                    e.Handled = true;
                }

                else
                {
                    e.Handled = false;
                }
            }

            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%'))
                {
                    e.Handled = true;
                }

                else
                {
                    e.Handled = false;
                }
            }

        }
        #endregion

        #region Dispose 
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
