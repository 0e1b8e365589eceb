/*
 * Drives a chain of dependent combo boxes, computes GST for a single line entry, and loads an
 * order's transaction lines into the invoice grid. Choosing a tax type refills the invoice types,
 * choosing an invoice type refills the sales accounts, and choosing a sales account fetches the
 * prefix and the next invoice number. Because the later lists read the tax-type and invoice-type
 * selections, Fill_CmbTaxType1 has to run before the other fill methods. Fillgv_AgainOrder reads
 * the form's SelectedOrderId, EditId and Discount, writes rows by fixed column index, and keeps
 * blnGridChanged false until the grid totals are recalculated.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxveRix.Defination;
using IxveRix.DataLayer;
using System.Data;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderNew : Form
    {
        /// <summary>
        /// Rebinding the invoice types here can raise cmbInvType's SelectedIndexChanged, so one
        /// tax-type change can ripple through to a new invoice number.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
             Fill_CmbInvType1();
        }


        /// <summary>
        /// Sales accounts depend on both the tax type and the invoice type, so they are reloaded
        /// whenever the invoice type changes.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }


        /// <summary>
        /// Each change of sales account fetches a new prefix and invoice number.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }
        public void Get_InvNo()
        {
            try
            {
                // If no sales account is selected, DR is null, reading its Row throws, and the
                // catch shows the message instead of updating the number fields.
                DataRowView DR = (DataRowView)cmbSales.SelectedItem;
                DataRow dr = DR.Row;
                string Pref = dr["AM_Prefix"].ToString();
                txtPrefix.Text = Pref;

                // The prefix is read back from the text box, so the value shown there is exactly
                // the one used for the number lookup.
                string Prefix = txtPrefix.Text;
                
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Prefix));
                // The number from the data layer has to parse as an integer. GetInvoiceNumber then
                // builds the displayed invoice number from that integer.
                int invnoW = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invnoW);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable Dt = new DataTable();
                // The argument 10 is passed through unchanged, and the same value is selected
                // below.
                objTaxType.ReadAllTaxType_DataTable(ref Dt, 10);
                // An empty result leaves the combo's previous binding untouched.
                if (Dt.Rows.Count > 0)
                {

                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = Dt;
                    cmbtaxtype.SelectedValue = 10;
                }


            }
            catch (Exception ex)
            {
                // The message carries the form name and the method name from reflection, so the
                // log line identifies where the failure happened.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable Dt = new DataTable();
                // This throws when no tax type is selected, because SelectedValue is null. The
                // empty catch below then swallows the error and the invoice-type list stays as it
                // was.
                int TaxTypeid = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objInvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvoiceType.Read_InvoiceType_DataTable(TaxTypeid, ref Dt);
                if (Dt.Rows.Count > 0)
                {

                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = Dt;
                    // After binding, the entry whose Z_ID is 2 is preselected. If no row has that
                    // id, the selection is left as the binding set it.
                    cmbInvType.SelectedValue = 2;
                }


            }
            catch (Exception)
            {
            }

        }
        public void fill_comboSales1()
        {
            try
            {
                // Both the tax type and the invoice type must already be selected. A null value
                // throws here, and the silent catch leaves cmbSales unchanged.
                int TaxTypeGST = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int SaleTypeGST = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable Db2 = new DataTable();
                int Index = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), TaxTypeGST, SaleTypeGST, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref Db2);
                if (Db2.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = Db2;
                }
                else
                {
                    // With no matching accounts the combo is cleared and the method returns, so no
                    // selection is attempted on an empty list.
                    cmbSales.DataSource = null;
                    return;
                }

                // A configured default GST sales account is preferred. Otherwise the first row,
                // index 0, is selected.
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                }
                else
                {
                    cmbSales.SelectedIndex = Index;
                }

            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Subtotal is Rate times Pcs rounded to 2 places, away from zero. The discount is taken
        /// off to give the taxable amount, and CGST, SGST and IGST are each a percentage of that
        /// taxable amount, rounded separately. Example: 3 pcs at 99.99 gives 299.97. A discount of
        /// 10 gives 29.997, rounded to 30.00, so the taxable amount is 269.97. CGST 9% gives
        /// 24.2973, rounded to 24.30, SGST 9% is the same, and the net is 269.97 + 48.60 = 318.57.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double cal_NetAmt = 0;
                double cal_pcs = 0;
                double cal_Rate = 0;
                double cal_SubTotal = 0;
                double cal_DiscPer = 0;
                double cal_DiscAmt = 0;
                double cal_TaxableAmt = 0;
                double Cal_CGstPer = 0;
                double Cal_CGstAmt = 0;
                double Cal_SGstPer = 0;
                double Cal_SGstAmt = 0;
                double cal_igstper = 0;
                double cal_igstamt = 0;
                double Cal_TotalGstAmt = 0;
                // Blank fields count as 0. Non-numeric text makes double.Parse throw, and the
                // catch reports it.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    cal_pcs = double.Parse(txtPcs.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    cal_Rate = double.Parse(txtRate.Text.ToString());
                }

                cal_SubTotal = cal_Rate * cal_pcs;
                cal_SubTotal = Math.Round(cal_SubTotal, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = cal_SubTotal.ToString();

                // The discount text has three forms. "10%" and a plain "10" are both percentages
                // of the subtotal. "=30" is a fixed amount of 30, used as typed without rounding.
                // A bare "%" or "=" leaves the discount at 0.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    string blnDiscPar;
                    // In the "%" form and the plain-number form the discount amount is rounded to
                    // two places.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        blnDiscPar = txtDiscper.Text.ToString();
                        blnDiscPar = blnDiscPar.Replace("%", string.Empty);
                        if (blnDiscPar.Trim().Length > 0)
                        {
                            cal_DiscPer = double.Parse(blnDiscPar.ToString());
                            cal_DiscAmt = (cal_SubTotal * cal_DiscPer) / 100;
                            cal_DiscAmt = Math.Round(cal_DiscAmt, 2, MidpointRounding.AwayFromZero);
                        }

                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        blnDiscPar = txtDiscper.Text.ToString();
                        blnDiscPar = blnDiscPar.Replace("=", string.Empty);
                        if (blnDiscPar.Trim().Length > 0)
                        {
                            cal_DiscAmt = double.Parse(blnDiscPar.ToString());
                        }

                    }
                    else
                    {
                        cal_DiscPer = double.Parse(txtDiscper.Text.ToString());
                        cal_DiscAmt = (cal_SubTotal * cal_DiscPer) / 100;
                        cal_DiscAmt = Math.Round(cal_DiscAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }


                txtDiscAmt.Text = cal_DiscAmt.ToString();
                // No bound is checked, so a discount larger than the subtotal gives a negative
                // taxable amount and negative tax.
                cal_TaxableAmt = cal_SubTotal - cal_DiscAmt;
                txtTaxableAmt.Text = cal_TaxableAmt.ToString();

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    Cal_CGstPer = double.Parse(txtcgstper.Text.ToString());
                }
                Cal_CGstAmt = (cal_TaxableAmt * Cal_CGstPer) / 100;
                Cal_CGstAmt = Math.Round(Cal_CGstAmt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = Cal_CGstAmt.ToString();

                // To calculate SGST Percentage and Value
                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    Cal_SGstPer = double.Parse(txtsgstper.Text.ToString());
                }
                Cal_SGstAmt = (cal_TaxableAmt * Cal_SGstPer) / 100;
                Cal_SGstAmt = Math.Round(Cal_SGstAmt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = Cal_SGstAmt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    cal_igstper = double.Parse(txtIgstPer.Text.ToString());
                }
                cal_igstamt = (cal_TaxableAmt * cal_igstper) / 100;
                cal_igstamt = Math.Round(cal_igstamt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = cal_igstamt.ToString();

                // The three tax amounts are simply added, so the rule that only CGST+SGST or only
                // IGST applies depends on which percentage fields are filled in.
                Cal_TotalGstAmt = Cal_CGstAmt + Cal_SGstAmt + cal_igstamt;
                txtTotalGST.Text = Cal_TotalGstAmt.ToString();
                // The variable is reused here to hold the net amount, which is the taxable amount
                // plus total GST.
                Cal_TotalGstAmt = cal_TaxableAmt + Cal_TotalGstAmt;
                txtNetAmt.Text = Cal_TotalGstAmt.ToString();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Copies each transaction of the selected order into the grid, picks the GST rates for
        /// each line from its HSN slabs, and then recalculates the grid totals once at the end.
        /// </summary>
        public void Fillgv_AgainOrder()
        {
            try
            {
                AddColumns();
                
                int i;
                List<OrderTransaction> OT = new List<OrderTransaction>();               
                OT = ObjOrderDL.Read_InvoiceTransaction_ForDress(SelectedOrderId.ToString(), EditId, "");
                // The flag is held false while the rows are written and set back to true only
                // after the totals are recalculated.
                this.blnGridChanged = false;
                for (i = 0; i < OT.Count; i++)
                {
                    // Only the values of the last transaction stay in alstHaste after the loop.
                    alstHaste.SelId = OT[i].HasteId;
                    alstHaste.SelText = OT[i].HasteName;
                    // Rows are inserted at index i+1, which leaves row 0 where it is. Transaction
                    // k lands in row k+1 with serial k+1, so the grid must already hold at least
                    // i+1 rows when each insert runs.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = SelectedOrderId;
                    dataGridView1[2, i + 1].Value = OT[i].GrpNo.ToString();
                    dataGridView1[3, i + 1].Value = OT[i].GrpName.ToString();
                    dataGridView1[4, i + 1].Value = OT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = OT[i].ItemName.ToString();
                   
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = "";
                    dataGridView1[20, i + 1].Value = "";

                    dataGridView1[11, i + 1].Value = OT[i].HSNCode.ToString();
                    dataGridView1[12, i + 1].Value = OT[i].HSNId__IT_HSNId.ToString();
                    dataGridView1[21, i + 1].Value = OT[i].Remark1__IT_Remark1;
                    dataGridView1[22, i + 1].Value = OT[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[23, i + 1].Value = OT[i].MRP__IT_MRP.ToString();

                    dataGridView1[24, i + 1].Value = OT[i].RcvdQty.ToString();
                    dataGridView1[25, i + 1].Value = OT[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[28, i + 1].Value = "0";
                    dataGridView1[29, i + 1].Value = "0";
                    dataGridView1[31, i + 1].Value = OT[i].RateType__IT_RateType;
                    dataGridView1[34, i + 1].Value = OT[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = OT[i].SubTotal__IT_SubTotal.ToString();
                    // Columns 40 and 41 both get the form-level Discount, so every loaded line
                    // carries the same discount.
                    dataGridView1[40, i+1].Value = Discount.ToString();
                    dataGridView1[41, i + 1].Value = Discount.ToString();

                    bool isIGST = true;

                    // A blank party state code, or one equal to the company's own state code,
                    // means an intra-state sale, which uses CGST and SGST. Any other code means
                    // IGST.
                    if ((txtGStateCode.Text == "") || (txtGStateCode.Text == Program.oGlobal.StateCode))
                    {
                        isIGST = false;
                    }


                    if (OT[i].HSNId__IT_HSNId > 0)
                    {
                        DataTable DT = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref DT, OT[i].HSNId__IT_HSNId);
                        // The item's Rate is compared against each slab's HT_StartRate to
                        // HT_EndRate range. The first slab that contains the rate sets the tax
                        // columns and ends the loop.
                        for (int j = 0; j < DT.Rows.Count; j++)
                        {
                            double StartRate = 0;
                            double EndRate = 0;
                            double igstrate = 0;
                            igstrate = OT[i].Rate__IT_Rate;
                            StartRate = double.Parse(DT.Rows[j]["HT_StartRate"].ToString());
                            EndRate = double.Parse(DT.Rows[j]["HT_EndRate"].ToString());
                            if ((StartRate <= igstrate) && (EndRate >= igstrate))
                            {
                                if (isIGST == false)
                                {
                                    dataGridView1[46, i + 1].Value = DT.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = DT.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = DT.Rows[j]["HT_IGST"].ToString();
                                }

                                break;

                            }
                            else if (EndRate == 0)
                            {
                                if (isIGST == false)
                                {
                                    dataGridView1[46, i + 1].Value = DT.Rows[j]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = DT.Rows[j]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = DT.Rows[j]["HT_IGST"].ToString();
                                }
                            }

                        }

                    }
                    // The quantity and total boxes are refreshed from whatever row is last in the
                    // grid at this point, on every pass through the loop.
                    int Row = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Row - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Row - 1].Value.ToString();

                }
                // Grid-wide GST totals are computed once, after every row and its tax columns have
                // been written.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);                

                this.blnGridChanged = true;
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
