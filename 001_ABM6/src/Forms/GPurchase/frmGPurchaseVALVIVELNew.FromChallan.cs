/*
 * Fills the purchase-invoice form from stored challans and handles the form's input events.
 * Fill_DirectData_FromChallan copies header fields from the first challan, joins the numbers of
 * all challans, and builds one grid row per challan transaction. It takes GST percentages from the
 * HSN rate slabs and then calls the shared grid calculation. The text-change handlers recompute
 * totals, invoice numbers and pieces/metres from what the user types. The Enter handlers record in
 * the shared Program.FormTypeFlag which picker last took focus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALVIVELNew : Form
    {
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {


                List<ABM6_Challan.Defination.PChallan> lstChallan = new List<ABM6_Challan.Defination.PChallan>();
                ABM6_Challan.Defination.PChallan ObjPChallan = new ABM6_Challan.Defination.PChallan();
                // The company INI value decides whether the customer picker and challan-number box
                // can be edited: "T" locks them and any other value unlocks them.
                string SenderFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                if (SenderFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }

                lstChallan = ObjChallanPDL.Read_ChallanForInvoice(Id);
                // Header fields come only from the first challan. If the read returns no rows,
                // this index throws and the catch block shows and logs the error.
                ObjPChallan = lstChallan[0];//SELECT FIRST INDEX DATA
                String chNo = "";
                String balNo = "";
                // Each challan adds its number and bale number plus a trailing comma, and the last
                // comma is cut below. For example, challans 12 and 15 give "12,15," and then
                // "12,15".
                for (int i = 0; i < lstChallan.Count; i++)
                {
                    chNo = chNo + lstChallan[i].InvoiceNumber__IM_InvoiceNo + ",";
                    balNo = balNo + lstChallan[i].BaleNo__IM_BaleNo + ",";
                }
                if (chNo.Length > 0)
                {
                    chNo = chNo.Substring(0, chNo.Length - 1);
                }
                if (balNo.Length > 0)
                {
                    balNo = balNo.Substring(0, balNo.Length - 1);
                }


                txtChallanNo.Text = chNo.ToString();
                txtBaleNo.Text = balNo.ToString();
               
                // int.Parse on the string form throws if the customer id is not a whole number,
                // and the whole fill stops in the catch block.
                alstcustomerNew.SelId = int.Parse(ObjPChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjPChallan.CustName.ToString();

                txtLrNo.Text = ObjPChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjPChallan.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = SelectedChallanNo.ToString();


                dtpDate.Value = ObjPChallan.Date__IM_Date;
                dtpChallanDate.Value = ObjPChallan.Date__IM_Date;
                dtpLrDate.Value = ObjPChallan.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjPChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjPChallan.AgentName.ToString();
                alstHaste.SelId = ObjPChallan.HasteId__IM_HasteId;
                alstHaste.SelText = ObjPChallan.HasteName;

                txtDeliveryAt.Text = ObjPChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjPChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjPChallan.Remarks2__IM_Remarks2;
                txtTransport.Text = ObjPChallan.TransportName__IM_Transport.ToString();

                ABM6_Item.ItemGroup objItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                List<ABM6_Challan.PChallanTransaction> ltsPChallanTransaction = new List<ABM6_Challan.PChallanTransaction>();
                // The transaction rows are read by the form field strChallanId, not by the Id
                // parameter used for the header read above.
                ltsPChallanTransaction = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);


                bool BlnIgst;
                int intitemid;
                int intgrpid;
                // IGST applies only when a state code is entered and it differs from the company's
                // own code. For example, "24" against a company code of "24" gives CGST+SGST, and
                // an empty box also gives CGST+SGST.
                BlnIgst = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    BlnIgst = false;
                }
                // blnGridChanged stays false while rows are inserted and the grid is calculated,
                // and it is set back to true after the calculation.
                blnGridChanged = false;
                for (int i = 0; i < ltsPChallanTransaction.Count; i++)
                {
                    // Each item goes in at index i + 1, so row 0 stays above the items and the
                    // first item lands at row 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // Column 0 holds a 1-based serial number.
                    dataGridView1[0, i + 1].Value = (i + 1);

                    intitemid = (System.Convert.ToInt32(ltsPChallanTransaction[i].ItemId__IT_ItemId.ToString()));
                    // The item master is read once per row to get the group number and group name,
                    // which the challan transaction does not carry.
                    objItem = Program.ObjItemDL.ReadItem(intitemid);
                    intgrpid = (System.Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString()));

                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = intgrpid;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = ltsPChallanTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = (ltsPChallanTransaction[i].ItemName.ToString());
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ltsPChallanTransaction[i].Id__IT_Id.ToString();
                    dataGridView1[7, i + 1].Value = ltsPChallanTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = (ltsPChallanTransaction[i].Desc3__IT_Desc3.ToString());
                    dataGridView1[23, i + 1].Value = ltsPChallanTransaction[i].Desc4__IT_Desc4;
                    dataGridView1[33, i + 1].Value = (System.Convert.ToDouble(ltsPChallanTransaction[i].Pcs__IT_Pcs.ToString()));
                    dataGridView1[28, i + 1].Value = (System.Convert.ToDouble(ltsPChallanTransaction[i].Pcs__IT_Pcs.ToString()));
                    dataGridView1[29, i + 1].Value = (System.Convert.ToDouble(ltsPChallanTransaction[i].Mtrs__IT_Mtrs.ToString()));
                    dataGridView1[31, i + 1].Value = ltsPChallanTransaction[i].RateType__IT_RateType.ToString();
                    // Column 32 takes metres when the rate type is "M" and pieces for any other
                    // rate type.
                    if(ltsPChallanTransaction[i].RateType__IT_RateType=="M")
                    {
                        dataGridView1[32, i + 1].Value = (System.Convert.ToDouble(ltsPChallanTransaction[i].Mtrs__IT_Mtrs.ToString()));
                    }
                    else
                    {
                        dataGridView1[32, i + 1].Value = (System.Convert.ToDouble(ltsPChallanTransaction[i].Pcs__IT_Pcs.ToString()));
                    }
                    dataGridView1[32, i + 1].Value = ltsPChallanTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = ltsPChallanTransaction[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = ltsPChallanTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ltsPChallanTransaction[i].SubTotal__IT_SubTotal.ToString();

                    dataGridView1[40, i + 1].Value = Discount.ToString();

                    dataGridView1[41, i + 1].Value = Discount.ToString();

                    
                    dataGridView1[12, i + 1].Value =ltsPChallanTransaction[i].HSNId__IT_HSNId.ToString();
                    dataGridView1[11, i + 1].Value =ltsPChallanTransaction[i].HSNCode.ToString();
                    DataTable Dtbl;
                    // Rows with no HSN id keep the grid's existing tax columns, and the HSN slabs
                    // are not read for them.
                    if (ltsPChallanTransaction[i].HSNId__IT_HSNId > 0)
                    {


                        Dtbl = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref Dtbl, ltsPChallanTransaction[i].HSNId__IT_HSNId);
                        // The header percentage boxes are reset to "0" for every item that has an
                        // HSN id.
                        this.txtcgstper.Text = "0";
                        this.txtsgstper.Text = "0";
                        this.txtIgstPer.Text = "0";

                        
                        // Slabs are checked in table order against the item rate. The first slab
                        // whose start and end bound the rate sets CGST/SGST (columns 46/48) or
                        // IGST (column 50) and ends the search. For example, rate 450 matches a
                        // 0–500 slab.
                        for (int l = 0; l < Dtbl.Rows.Count; l++)
                        {
                            double Less = 0;
                            double greater = 0;
                            double ReadRate = 0;
                            ReadRate = ltsPChallanTransaction[i].Rate__IT_Rate;
                            Less = double.Parse(Dtbl.Rows[l]["HT_StartRate"].ToString());
                            greater = double.Parse(Dtbl.Rows[l]["HT_EndRate"].ToString());
                            if (Less <= ReadRate && greater >= ReadRate)
                            {
                                if (BlnIgst == false)
                                {
                                    dataGridView1[46, i + 1].Value = Dtbl.Rows[l]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = Dtbl.Rows[l]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = Dtbl.Rows[l]["HT_IGST"].ToString();
                                }
                                break;
                            }
                            else if (greater == 0)
                            {
                                if (BlnIgst == false)
                                {
                                    dataGridView1[46, i + 1].Value = Dtbl.Rows[l]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = Dtbl.Rows[l]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, i + 1].Value = Dtbl.Rows[l]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }

                }


                // After all rows are filled, the shared calculation runs once with the register
                // type and reverse-charge flag.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;
                // The totals are read from the last grid row after the calculation. Pieces come
                // from column 28 and the total from column 55.
                int Id1 = dataGridView1.Rows.Count;
                this.txtP.Text = dataGridView1[28, Id1 - 1].Value.ToString();
                this.txtTotal.Text = dataGridView1[55, Id1 - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and also written to the company exception log, with
                // the form and method name.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each edit of the rate reruns the HSN handler first and then the GST recalculation.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }

        /// <summary>
        /// A register-type change recalculates the header GST first and then the grid GST.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
             GST_Fuction();
             GST_Fuction_Grid();
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            int CompId = 0;

            // An empty box, or text that is not a whole number, means company id 0.
            if (txtInvNo.Text.Length > 0)
            {
                int.TryParse(this.txtInvNo.Text, out CompId);
            }
            // The invoice number is fetched again on every edit, using the parsed id, the fixed
            // key "PurchaseGInvoiceNew" and the current form date.
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber((long)CompId, "PurchaseGInvoiceNew",dtpDate.Value);
        }

        /// <summary>
        /// Net amount is the taxable amount plus CGST, SGST and IGST, with empty boxes counted as
        /// 0. For example, 9 + 9 + empty gives 18, and taxable 100 gives 118. Non-numeric text
        /// throws and is shown and logged.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {

            try
            {
                double cgstAmt = 0;
                double sgstAmt = 0;
                double igstAmt = 0;
                double TotalAmt = 0;
                double NetTotal = 0;
                double TaxableAmt=0;
                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgstAmt = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgstAmt = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    igstAmt = double.Parse(txtigstAmt.Text.ToString());
                }

                NetTotal = cgstAmt + sgstAmt + igstAmt;
                this.txtTotalGST.Text = NetTotal.ToString();
                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    TaxableAmt = double.Parse(txtTaxableAmt.Text.ToString());
                }
                TotalAmt = TaxableAmt + NetTotal;
                txtNetAmt.Text = TotalAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Program.FormTypeFlag is shared static state. Each picker writes its own code on entry,
        /// so the value reflects the last picker that took focus.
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

        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Grid data errors are matched by exact exception text. Only those cases whose cell value
        /// is null are silenced, and every other error is left to throw.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                var CellValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (CellValue == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                var CellValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (CellValue == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }

            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                var CellValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (CellValue == null)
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
        /// The TCS percentage goes into column 34 of the row eight from the end, and only when that
        /// row is visible. The method assumes the grid has at least eight rows whenever it has any.
        /// </summary>
        public void set_tcsper()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                // "Yes" writes the form's TcsPer value, and any other selection writes "0".
                if (cmbtcs.Text == "Yes")
                {
                    if (dataGridView1.Rows[this.dataGridView1.Rows.Count - 8].Visible == true)
                    {
                        dataGridView1[34, (dataGridView1.Rows.Count - 8)].Value = (TcsPer);
                    }
                }
                else
                {
                    if (dataGridView1.Rows[this.dataGridView1.Rows.Count - 8].Visible == true)
                    {
                        dataGridView1[34, (dataGridView1.Rows.Count - 8)].Value = ("0");
                    }
                }
            }
        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtItemRemarks.Text.Trim().Length > 0)
                {
                    // A trailing "+" is added so the last number also ends with a separator and
                    // the loop takes every piece. For example, "10.5+20" becomes "10.5+20+", which
                    // gives 2 pieces and 30.5 metres.
                    string str = txtItemRemarks.Text.ToString() + "+";
                    double SumValue = 0;
                    int intPcs = 0;

                    while (str.Contains("+"))
                    {
                        string str1 = str.Substring(0, str.IndexOf("+"));
                        str = str.Substring(str.IndexOf("+") + 1);
                        // An empty piece, as in "10++5", or non-numeric text throws here. It is
                        // logged without a message box, and the pieces and metres boxes keep their
                        // old values.
                        double Value = Convert.ToDouble(str1);
                        SumValue = SumValue + Value;
                        intPcs++;
                    }

                    this.txtPcs.Text =intPcs.ToString();
                    this.txtMtrs.Text = SumValue.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Disposes the designer components container when disposing from code, then lets the base
        /// form release its handles.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
