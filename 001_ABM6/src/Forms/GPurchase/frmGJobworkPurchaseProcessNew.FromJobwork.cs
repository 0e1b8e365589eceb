/*
 * Loads a jobwork record into this purchase form and keeps its GST and TDS figures up to date as
 * the user edits. Fill_DirectData_FromJobwork fills the header controls from the jobwork header
 * rows. It writes one grid row per item line from row 1 down, takes GST percentages from the HSN
 * slab table, and then passes the grid to AmiGridView.PurchaseGridCalculate_GST. blnGridChanged is
 * set false before grid cells are written and set true again after. Event handlers send rate,
 * registration and reverse-charge changes to GST recalculation, set Program.FormTypeFlag when
 * lookup controls get focus, and suppress some grid data errors on null cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using ABM6_Account;
using LorraTor;
using ABM6_Reference;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Invoice;
using Weldano;
using ABM6_Complaint;
using IxveRix;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseProcessNew : Form
    {
        public void Fill_DirectData_FromJobwork(string Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.Jobwork> lstjb = new List<ABM6_Invoice.Defination.Jobwork>();
                ABM6_Invoice.Defination.Jobwork recObj = new ABM6_Invoice.Defination.Jobwork();

                // Reads the jobwork header rows for Id. The first row supplies customer, dates,
                // suffix and remarks, so an empty list makes lstjb[0] throw and the catch below
                // reports it.
                lstjb = this.ObjJobworkDL.Read_JobworkNewFOrDirect(Id);
                recObj = lstjb[0];

                string InvoiceNo = "";
                string BaleNo = "";
                // Joins invoice and bale numbers from every header row, each followed by a comma.
                // For example, invoices A1 and A2 give "A1,A2,".
                for (int i1 = 0; i1 < lstjb.Count; i1++)
                {
                    InvoiceNo += lstjb[i1].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNo += lstjb[i1].BaleNo__IM_BaleNo + ",";
                }
                // Drops the trailing comma. The length check keeps Substring from getting a length
                // of -1 on an empty string.
                if (InvoiceNo.Length > 0)
                {
                    InvoiceNo = InvoiceNo.Substring(0, InvoiceNo.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }
                // Selects the customer in the lookup by id and text. This id is also copied into
                // column 1 of each item row.
                alstcustomerNew.SelId = System.Convert.ToInt32(recObj.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = recObj.CustName.ToString();

                // Both the voucher date and the challan date take the jobwork date.
                this.dtpDate.Value = recObj.Date__IM_Date;
                this.dtpChallanDate.Value = recObj.Date__IM_Date;
                this.txtSuffix.Text = recObj.Suffix__IM_Suffix.ToString();
                this.txtRemarks.Text = recObj.Remarks1__IM_Remarks1;

                ABM6_Item.ItemGroup objItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                List<ABM6_Invoice.Defination.JobworkTransaction> lstTrans = new List<ABM6_Invoice.Defination.JobworkTransaction>();
                // Item lines are read by the form's strJobworkId field.
                lstTrans = ObjJobworkDL.Read_Transaction_ItemForDirectToJobwork(this.strJobworkId);

                int ItemId = 0;
                int GroupNo = 0;
                // IGST applies only when a state code is entered and differs from the company
                // state code. A blank or matching code fills the CGST and SGST columns 46 and 48;
                // otherwise only IGST column 50 is filled.
                bool blnIGST = true;
                if (this.txtGStateCode.Text == "" || this.txtGStateCode.Text == ABM_6.Program.oGlobal.StateCode)
                {
                    blnIGST = false;
                }
                this.blnGridChanged = false;
                for (int i = 0; i < lstTrans.Count; i++)
                {
                    // Each item row is inserted at i + 1, so row 0 stays ahead of the item rows.
                    // Column 0 holds a 1-based serial, so the third item goes to row 3 with serial
                    // 3.
                    this.dataGridView1.Rows.Insert(i + 1, 1);
                    this.dataGridView1[0, i + 1].Value = (i + 1);

                    // Group number and group name come from the item master, read by item id,
                    // because the transaction line carries only item id and name.
                    ItemId = Convert.ToInt32(lstTrans[i].ItemId__IT_ItemId.ToString());
                    objItem = ABM_6.Program.ObjItemDL.ReadItem(ItemId);
                    GroupNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());

                    //Party Code
                    this.dataGridView1[1, i + 1].Value = (alstcustomerNew.SelId);

                    //Group
                    this.dataGridView1[2, i + 1].Value = (GroupNo);
                    this.dataGridView1[3, i + 1].Value = (objItem.GroupName);

                    //Item
                    this.dataGridView1[4, i + 1].Value = (lstTrans[i].ItemId__IT_ItemId.ToString());
                    this.dataGridView1[5, i + 1].Value = (lstTrans[i].ItemName.ToString());
                    this.dataGridView1[10, i + 1].Value = ("I");

                    //Remark
                    this.dataGridView1[6, i + 1].Value = (lstTrans[i].Remark1__IT_Remark1);

                    this.dataGridView1[7, i + 1].Value = (lstTrans[i].RcvdPcs__IT_RcvdPcs.ToString());
                    this.dataGridView1[8, i + 1].Value = (lstTrans[i].DamagedPCS__IT_DamagedPCS.ToString());
                    this.dataGridView1[9, i + 1].Value = (lstTrans[i].SortedPcs__IT_SortedPcs.ToString());

                    //New PCs & Mtrs for Cutting size & cut pcs
                    this.dataGridView1[33, i + 1].Value = (Convert.ToDouble(lstTrans[i].Mtrs__IT_Mtrs.ToString()));
                    this.dataGridView1[28, i + 1].Value = (Convert.ToDouble(lstTrans[i].Pcs__IT_Pcs.ToString()));
                    this.dataGridView1[29, i + 1].Value = (Convert.ToDouble(lstTrans[i].RMCut__IT_RMCut.ToString()));
                    this.dataGridView1[31, i + 1].Value = ("M");
                    this.dataGridView1[32, i + 1].Value = (lstTrans[i].RMCut__IT_RMCut.ToString());
                    this.dataGridView1[32, i + 1].Value = (lstTrans[i].RMCut__IT_RMCut.ToString());

                    //Rate & Amt
                    this.dataGridView1[34, i + 1].Value = (lstTrans[i].Rate__IT_Rate.ToString());
                    this.dataGridView1[35, i + 1].Value = (lstTrans[i].SubTotal__IT_SubTotal.ToString());

                    //HSN Code & Description
                    this.dataGridView1[12, i + 1].Value = (lstTrans[i].HSNId__IT_HSNId.ToString());
                    this.dataGridView1[11, i + 1].Value = (lstTrans[i].HSNCode.ToString());

                    // The GST lookup runs only for lines with an HSN id above zero. Other lines
                    // leave columns 46, 48 and 50 as they are.
                    if (lstTrans[i].HSNId__IT_HSNId > 0)
                    {
                        System.Data.DataTable dtGST = new System.Data.DataTable();
                        ABM_6.Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtGST, lstTrans[i].HSNId__IT_HSNId);

                        // The header percentage boxes are reset to "0" for each line with an HSN
                        // id. The slab loop below writes only grid cells, so these boxes stay "0".
                        this.txtcgstper.Text = "0";
                        this.txtsgstper.Text = "0";
                        this.txtIgstPer.Text = "0";

                        // dblFromValue holds HT_StartRate and dblFromRate holds HT_EndRate. The
                        // first slab whose range contains the line rate writes its percentages and
                        // ends the search. A slab with end rate 0 that does not match still writes
                        // its percentages but lets the loop go on, so a later match overwrites
                        // them. For example, with slabs 0–1000 (2.5/2.5) and 1000.01–0 (6/6) and a
                        // rate of 1500, the first slab fails and the second takes the end-rate-0
                        // branch, giving 6/6.
                        for (int j = 0; j < dtGST.Rows.Count; j++)
                        {
                            double dblFromValue = 0, dblFromRate = 0, dblToRate = 0;
                            dblToRate = lstTrans[i].Rate__IT_Rate;
                            dblFromValue = double.Parse(dtGST.Rows[j]["HT_StartRate"].ToString());
                            dblFromRate = double.Parse(dtGST.Rows[j]["HT_EndRate"].ToString());

                            if (dblFromValue <= dblToRate && dblFromRate >= dblToRate)
                            {

                                if (blnIGST == false)
                                {
                                    this.dataGridView1[46, i + 1].Value = (dtGST.Rows[j]["HT_CGST"].ToString());
                                    this.dataGridView1[48, i + 1].Value = (dtGST.Rows[j]["HT_SGST"].ToString());
                                }
                                else
                                {
                                    this.dataGridView1[50, i + 1].Value = (dtGST.Rows[j]["HT_IGST"].ToString());
                                }

                                break;
                            }
                            else if (dblFromRate == 0)
                            {
                                if (blnIGST == false)
                                {
                                    this.dataGridView1[46, i + 1].Value = (dtGST.Rows[j]["HT_CGST"].ToString());
                                    this.dataGridView1[48, i + 1].Value = (dtGST.Rows[j]["HT_SGST"].ToString());
                                }
                                else
                                {
                                    this.dataGridView1[50, i + 1].Value = (dtGST.Rows[j]["HT_IGST"].ToString());
                                }
                            }
                        }
                    }

                }

                // Recalculates the grid with the registration type, reverse-charge state and TDS
                // round-off flag. The change flag is set true only after the calculation finishes.
                this.blnGridChanged = false;
                AmiGridView.PurchaseGridCalculate_GST(ref this.dataGridView1, cmbRegisterd.Text, this.chkReverseCharge.Checked, this.TDSRoundOffFlag);
                this.blnGridChanged = true;
                // Reads column 28 of the last grid row into txtP and column 55 into txtTotal. A
                // null cell there throws, and the catch reports it.
                int LastRowIndex = dataGridView1.Rows.Count;
                this.txtP.Text = dataGridView1[28, LastRowIndex - 1].Value.ToString();
                this.txtTotal.Text = dataGridView1[55, LastRowIndex - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                // The error text carries the form name, method name, message and source. It is
                // shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // A rate change re-runs the HSN selection first and then the header GST calculation.
            alstHSNCode_SelIndexChanged();
            this.GST_Fuction();
        }


        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The registration type changes tax treatment, so both the header GST and the grid GST
            // are recalculated.
            GST_Fuction();
            this.GST_Fuction_Grid();
        }
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_TDSPer();
        }
        public void fill_TDSPer()
        {
            try
            {
                // The TDS percentage starts as Text2 of the selected cmbTDS item. A party
                // AD_TDSPer above zero overrides it. For example, a combo value of 1 and a party
                // value of 2 gives 2, while a party value that is 0 or blank keeps 1.
                string TDSPerc = "", TDSPer = "";
                double PartyTDSPer = 0;
                string TDSHSNCode = "";

                this.blnGridChanged = false;
                // With no combo selection, the percentage and HSN code stay empty strings and are
                // still written below.
                if (cmbTDS.Items.Count > 0 && cmbTDS.SelectedItem != null)
                {
                    TDSPer = ((Weldano.AmisysItem)(cmbTDS.SelectedItem)).Text2.ToString();
                    TDSHSNCode = ((Weldano.AmisysItem)(cmbTDS.SelectedItem)).Value.ToString();
                }

                if (alstcustomerNew.SelId > 0)
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    ABM_6.Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        if (dt.Rows[0]["AD_TDSPer"] != null && dt.Rows[0]["AD_TDSPer"].ToString() != "")
                        {
                            PartyTDSPer = Convert.ToDouble(dt.Rows[0]["AD_TDSPer"].ToString());
                        }
                    }
                }

                TDSPerc = TDSPer;
                if (PartyTDSPer > 0)
                {
                    TDSPerc = PartyTDSPer.ToString();
                }

                // The TDS item's HSN code goes into column 4 of two rows, counted 14 and 28 from
                // the end of the grid.
                this.dataGridView1[4, this.dataGridView1.Rows.Count - 14].Value = TDSHSNCode.ToString();
                this.dataGridView1[4, this.dataGridView1.Rows.Count - 28].Value = TDSHSNCode.ToString();
                // The INI key TDSRow, defaulting to "28", picks which of those two rows gets the
                // percentage in column 34. The value is written only if that row is visible.
                if (ClassLibrary1.INIAccess.INIRead(ABM_6.Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "TDSRow", "28") == "28")
                {
                    if (this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 28].Visible)
                    {
                        this.dataGridView1[34, this.dataGridView1.Rows.Count - 28].Value = TDSPerc;
                    }
                }
                else
                {
                    if (this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 14].Visible)
                    {
                        this.dataGridView1[34, this.dataGridView1.Rows.Count - 14].Value = TDSPerc;
                    }
                }
                // Here the change flag is set true before the grid recalculation runs.
                this.blnGridChanged = true;
                AmiGridView.PurchaseGridCalculate_GST(ref this.dataGridView1, cmbRegisterd.Text, this.chkReverseCharge.Checked, this.TDSRoundOffFlag);
            }
            catch (Exception ex)
            {
                // Errors here are only logged; no message box is shown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Recomputes the header totals: GST is CGST + SGST + IGST, and the net amount is
                // taxable plus GST. Blank boxes count as 0. For example, taxable 1000 with CGST 25
                // and SGST 25 gives GST 50 and net 1050. Non-numeric text makes double.Parse
                // throw, which the catch shows and logs.
                double cgstamt = 0;
                double sgstamt = 0;
                double igstamt = 0;
                double gstamt = 0;

                double txablAmount = 0;
                double Total = 0;

                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgstamt = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgstamt = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    igstamt = double.Parse(txtigstAmt.Text.ToString());
                }

                gstamt = cgstamt + sgstamt + igstamt;
                txtTotalGST.Text = gstamt.ToString();

                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    txablAmount = double.Parse(txtTaxableAmt.Text.ToString());
                }

                Total = txablAmount  + gstamt;

                txtNetAmt.Text = Total.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


       private void alstItem_Enter(object sender, EventArgs e)
        {
            // Each Enter handler stores a code in the shared Program.FormTypeFlag when its lookup
            // gets focus: "I" for alstItem, "HC" for alstHSNCode, "S" for alstcustomerNew and "B"
            // for alstAgent.
            Program.FormTypeFlag = "I";
        }
        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "S";
        }
        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }
        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            // Reverse charge changes how GST is applied, so both the header and the grid are
            // recalculated.
            GST_Fuction();
            this.GST_Fuction_Grid();
        }
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object value;
            // The handler matches exact exception message text. It suppresses the error only when
            // the cell's value is null; any other error keeps the grid's default ThrowException
            // setting.
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    // Returning here skips the checkbox test below, which otherwise runs no matter
                    // which branch above ran.
                    return;
                }
            }

            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only when disposing is true and the container
            // exists, then lets the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
