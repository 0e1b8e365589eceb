/*
 * Manages item entry on a sales invoice form. Choosing a customer loads that account's details and
 * runs a credit-limit warning. Adding an item writes rows into dataGridView1. In PCS mode,
 * btnAdd_Click fills lstInvoiceTran with one OrderTransaction per colour and SetAddItemNew writes
 * either one row per transaction or, when the customer/item rate table has several rows, one row
 * per rate group that has quantity. Otherwise SetAddItemNew_Mtrs writes a single metre or piece
 * row. Both writers use Flag ("N" inserts after the existing item rows, anything else overwrites
 * row IntRow) and clear blnGridChanged while the grid is being rewritten. Both then call
 * Clear_GridTextBoxes and Grid_Calculation, and any exception is shown and logged with the form
 * and method name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using IxveRix.Defination;
using ClassLibrary1;
using ABM6_Item;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew : System.Windows.Forms.Form
    {
        #region Events

        /// <summary>
        /// Runs only for a positive customer id. It first settles any linked order, then reads the
        /// account into a DataTable and copies its first row into city, credit days, agent,
        /// transport, delivery, commission and closing-balance fields, and finally checks the
        /// credit limit.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                if (alstcustomerNew.SelId > 0)
                {
                    // EditCustId keeps the first non-zero customer chosen. Later selections are
                    // compared against it, so it is not overwritten here.
                    if (EditCustId == 0)
                    {
                        EditCustId = alstcustomerNew.SelId;
                    }
                    // In edit mode, changing the customer on a bill linked to an order asks first.
                    // No returns at once, without clearing the order or loading the new
                    // customer's details. Yes unlinks the order and rebuilds the grid.
                    if (SaveFlag == "Edit")
                    {
                        // The prompt appears only when the bill is linked to an order and the new
                        // customer differs from EditCustId. Choosing the same customer again, or
                        // editing a bill with no order, goes straight to loading the details and
                        // leaves the grid alone.
                        if (SelectedOrderId > 0 && EditCustId != alstcustomerNew.SelId)
                        {
                            if (MessageBox.Show("This Bill Is again Order..order booked by " + EditCustName + " " + Environment.NewLine + "  Are you sure you want to Change Customer Name ?? " , "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                return;
                            }
                            
                            // Unlinking the order also rebuilds the grid through AddColumns, which
                            // clears every row already entered on the bill.
                            SelectedOrderId = 0;
                            SelectedOrderNo = "";
                            txtOrderNo.Text = "";
                            AddColumns();
                        } 
                    }
                    else
                    {
                        // Outside edit mode, every customer change unlinks any order and rebuilds
                        // the grid, so rows added earlier are discarded.
                        SelectedOrderId = 0;
                        SelectedOrderNo = "";
                        txtOrderNo.Text = "";
                        AddColumns();
                    }

                    DataTable dt;
                    dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId,ref dt);
                    txtCity.Text = dt.Rows[0]["AD_City"].ToString();
                    txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                    // int.Parse needs numeric text in the agent and transport id columns. Empty
                    // text throws to the catch below, and any fields filled before that point keep
                    // their new values.
                    alstAgent.SelId =  int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                    alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();

                    alstTransport.SelId = int.Parse(dt.Rows[0]["AD_TransportId"].ToString());
                    alstTransport.SelText = dt.Rows[0]["TransportName"].ToString();

                    // The transport detail is replaced only when the account has a non-empty
                    // value, so an earlier entry stays otherwise. The commission at AD_Comm
                    // follows the same rule.
                    if (dt.Rows[0]["AD_ExtraNo1"] != null && dt.Rows[0]["AD_ExtraNo1"].ToString() != "")
                    {
                        txtTransportDetail.Text = dt.Rows[0]["AD_ExtraNo1"].ToString();
                    }
                    
                    txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();

                    if (dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                    }

                    // The closing balance is shown as the number followed by its sign text, for
                    // example 1500 and "D" give "1500 D".
                    double amt = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                    txtCustClosing.Text = amt.ToString() + " " + dt.Rows[0]["AB_ClosingSign"].ToString();

                    double credit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());

                    // A credit limit of zero or less turns the check off.
                    if (credit > 0)
                    {
                        // The warning fires only when the balance exceeds the limit and the
                        // trimmed, upper-cased sign does not start with "C". For example, limit
                        // 10000 with closing 12000 "D" warns, but 12000 "Cr" does not. The warning
                        // is informational and does not stop the selection.
                        if (amt > credit && !dt.Rows[0]["AB_ClosingSign"].ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            string msg = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + credit + " " + System.Environment.NewLine +
                               "Outstanding Amount : " + amt + " ";
                            MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log line joins the form name, the method name from reflection, the exception
                // message and its source, and is both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets where and how the agent lookup list opens. It is placed at an offset from gbWork's
        /// position, sized 420 by 350, fed from Program.MyCmp2 and filtered to the agent group
        /// number, with its layout read from the "UserAccountList12" section.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region UDF

        /// <summary>
        /// Reloads cmbGroup with an "--ALL--" entry of id 0 followed by every item group from
        /// ComboItemGroup. It then preselects the group whose id matches Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ItemGroupList = new List<ItemGroup>();
                ItemGroupList = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ItemGroupList.Count > 0)
                {
                    for (int itmType = 0; itmType < ItemGroupList.Count; itmType++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ItemGroupList[itmType].Name__IM_ItemName.ToString(), ItemGroupList[itmType].Id__IM_ItemId));
                        if (ItemGroupList[itmType].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The offset of one is needed because "--ALL--" sits at index 0. The
                            // group at list position 2 is therefore combo item 3.
                            cmbGroup.Text = cmbGroup.Items[(itmType + 1)].ToString();
                        } 
                    }
                    // A configured group of 0 selects "--ALL--". A non-zero id that matches no
                    // group, or an empty group list, leaves the combo text unset by this method.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Rebuilds the invoice grid from the "SalesInvoiceNew" layout through AmiGridView and
        /// appends the Ochk column. blnGridChanged is false during the rebuild and true again only
        /// after it succeeds.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", "InvoiceChargesId",ref dataGridView1);
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.AllowUserToDeleteRows = true;
                // Row 0 is hidden, so visible item rows start at index 1. That is why the writers
                // below start UpdRowNo at 1. This line relies on SetGridViewInvoice having created
                // at least one row.
                dataGridView1.Rows[0].Visible = false;
                // The last column, the Ochk column just added, is narrowed to 20 pixels.
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;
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
        /// Writes PCS item rows from lstInvoiceTran, using either the customer/item rate table or
        /// the typed rate. Finishes by clearing the entry controls and recomputing piece totals.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }

                // Blank pieces and rate are turned into "0" so the later Convert and double.Parse
                // calls get numbers.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }

                // With Flag "N", the new row goes after all rows marked "I" in column 10. For
                // example, if rows 1 to 3 are item rows and hidden row 0 is not, UpdRowNo becomes
                // 4. This count needs a non-null column 10 in every row. With any other Flag, row
                // IntRow is overwritten in place.
                int UpdRowNo = 1;
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            UpdRowNo = UpdRowNo + 1;
                        }
                    }
                }
                else
                {
                    UpdRowNo = IntRow;
                }



                // blnGridChanged stays false while cells are written one at a time. It is set back
                // to true after the loop or in the catch.
                blnGridChanged = false;
                RateList ObjRate = new RateList();
                
                bool RateFlag = false;
                DataTable dt = new DataTable();
                // The ItemRateType setting in the company INI file, "1" by default, is passed with
                // the customer and item ids to select which rate rows come back.
                string sub = INIAccess.INIRead( Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                dt = Program.ObjRateListDL.ReadItem_Rate(alstcustomerNew.SelId, alstItem.SelId, "" , sub);
                // Only more than one rate row switches to splitting by size groups. One or zero
                // rows use the single-row path with the typed rate.
                if (dt.Rows.Count > 1 )
                {
                    RateFlag = true;
                }
                // When blnsizeflag is set and a positive rate has been typed, the typed rate wins
                // over the rate table and the single-row path is used.
                if (blnsizeflag)
                {
                    if (Convert.ToDouble(txtRate.Text.ToString()) > 0)
                    {
                        RateFlag = false;
                    }
                }

                // There is one pass per OrderTransaction, which btnAdd_Click builds as one per
                // colour. If lstInvoiceTran is empty, no row is written, but the entry controls
                // are still cleared and totals recalculated.
                for (int i= 0; i < lstInvoiceTran.Count ;i++)
                {
                    if (RateFlag == true )
                    {
                        for (int y = 0; y < dt.Rows.Count; y++)
                        {
                            // The rate row's Size field is a comma-separated list of size codes. A
                            // trailing comma is appended so the loop below can cut off one code at
                            // a time.
                            string size = "";       //to get allowed size :------> S , M , L , XL 
                            bool stockaval = false;        //to get allowed size :------> S , M , L , XL 
                            
                            if (dt.Rows[y]["Size"] != null && dt.Rows[y]["Size"].ToString() != "")
                            {
                                size = dt.Rows[y]["Size"].ToString() + ",";
                            }
                            string allowsize = "";
                            // Each pass takes the text before the first comma and keeps the rest.
                            // For example, "S,M," yields "S" and then "M", leaving "". stockaval
                            // becomes true when any listed size has a positive quantity in this
                            // transaction.
                            while (size.Contains(","))
                            {
                                allowsize = size.Substring(0, size.IndexOf(","));
                                size = size.Substring(size.IndexOf(",") + 1);
                                if (allowsize == "S" && lstInvoiceTran[i].S__IT_S > 0)
                                {
                                    stockaval = true;
                                }
                                else if (allowsize == "M" && lstInvoiceTran[i].M__IT_M > 0)
                                {
                                    stockaval = true;
                                }
                                else if (allowsize == "L" && lstInvoiceTran[i].L__IT_L > 0)
                                {
                                    stockaval = true;
                                }
                                else if (allowsize == "XL" && lstInvoiceTran[i].XL__IT_XL > 0)
                                {
                                    stockaval = true;
                                }
                                else if (allowsize == "2XL" && lstInvoiceTran[i].TwoXL__IT_2XL > 0)
                                {
                                    stockaval = true;
                                }
                                else if (allowsize == "3XL" && lstInvoiceTran[i].ThreeXL__IT_3XL > 0)
                                {
                                    stockaval = true;
                                }
                                else if (allowsize == "4XL" && lstInvoiceTran[i].FourXL__IT_4XL > 0)
                                {
                                    stockaval = true;
                                }
                            }

                            // A row is written only for rate groups that have quantity. The size
                            // list is rebuilt because the loop above consumed it.
                            if (stockaval == true)
                            {
                                if (dt.Rows[y]["Size"] != null && dt.Rows[y]["Size"].ToString() != "")
                                {
                                    size = dt.Rows[y]["Size"].ToString() + ",";
                                }
                                // In edit mode, the first matching rate group overwrites row
                                // IntRow. Flag is then set to "N" below, so every later group for
                                // the same item is inserted as a new row.
                                if (Flag == "N")
                                {
                                    dataGridView1.Rows.Insert(UpdRowNo, 1);
                                }
                                dataGridView1[0, UpdRowNo].Value = UpdRowNo;
                                dataGridView1[1, UpdRowNo].Value = 0;
                                dataGridView1[2, UpdRowNo].Value = alstItem.SelGroupId.ToString();
                                dataGridView1[3, UpdRowNo].Value = alstItem.SelGroup.ToString();
                                dataGridView1[4, UpdRowNo].Value = alstItem.SelId;
                                dataGridView1[5, UpdRowNo].Value = alstItem.SelText;
                                dataGridView1[6, UpdRowNo].Value = txtBarCode.Text.ToString();
                                dataGridView1[10, UpdRowNo].Value = "I";
                                dataGridView1[21, UpdRowNo].Value = lstInvoiceTran[i].Color__IT_Color.ToString();
                                dataGridView1[22, UpdRowNo].Value = lstInvoiceTran[i].ColorIds__IT_ColorIds.ToString();
                                // All seven size columns are zeroed, and then only the sizes
                                // listed in this rate row are filled. For example, rate rows "S,M"
                                // at 100 and "L,XL" at 120, with 5 of each size, give two rows:
                                // S=M=5 at 100, and L=XL=5 at 120.
                                dataGridView1[11, UpdRowNo].Value = 0;
                                dataGridView1[12, UpdRowNo].Value = 0;
                                dataGridView1[13, UpdRowNo].Value = 0;
                                dataGridView1[14, UpdRowNo].Value = 0;
                                dataGridView1[15, UpdRowNo].Value = 0;
                                dataGridView1[16, UpdRowNo].Value = 0;
                                dataGridView1[17, UpdRowNo].Value = 0;
                                allowsize = "";
                                while (size.Contains(","))
                                {
                                    allowsize = size.Substring(0, size.IndexOf(","));
                                    size = size.Substring(size.IndexOf(",") + 1);
                                    if (allowsize == "S" && lstInvoiceTran[i].S__IT_S > 0)
                                    {
                                        dataGridView1[11, UpdRowNo].Value = lstInvoiceTran[i].S__IT_S;
                                    }
                                    else if (allowsize == "M" && lstInvoiceTran[i].M__IT_M > 0)
                                    {
                                        dataGridView1[12, UpdRowNo].Value = lstInvoiceTran[i].M__IT_M;
                                    }
                                    else if (allowsize == "L" && lstInvoiceTran[i].L__IT_L > 0)
                                    {
                                        dataGridView1[13, UpdRowNo].Value = lstInvoiceTran[i].L__IT_L;
                                    }
                                    else if (allowsize == "XL" && lstInvoiceTran[i].XL__IT_XL > 0)
                                    {
                                        dataGridView1[14, UpdRowNo].Value = lstInvoiceTran[i].XL__IT_XL;
                                    }
                                    else if (allowsize == "2XL" && lstInvoiceTran[i].TwoXL__IT_2XL > 0)
                                    {
                                        dataGridView1[15, UpdRowNo].Value = lstInvoiceTran[i].TwoXL__IT_2XL;
                                    }
                                    else if (allowsize == "3XL" && lstInvoiceTran[i].ThreeXL__IT_3XL > 0)
                                    {
                                        dataGridView1[16, UpdRowNo].Value = lstInvoiceTran[i].ThreeXL__IT_3XL;
                                    }
                                    else if (allowsize == "4XL" && lstInvoiceTran[i].FourXL__IT_4XL > 0)
                                    {
                                        dataGridView1[17, UpdRowNo].Value = lstInvoiceTran[i].FourXL__IT_4XL;
                                    }
                                }

                                // The amount in column 35 is the typed pieces times this group's
                                // rate, with an empty rate counted as 0. For example, 5 × 100 =
                                // 500. The unit in column 31 is always "P" on this path.
                                double Pcs;
                                double Rate = 0;
                                double col24;

                                Pcs = Convert.ToDouble(txtPcs.Text); 
                                if (dt.Rows[y]["Rate"] != null && dt.Rows[y]["Rate"].ToString() != "")
                                {
                                    Rate = Convert.ToDouble(dt.Rows[y]["Rate"].ToString());
                                }
                                col24 = Pcs * Rate;

                                dataGridView1[31, UpdRowNo].Value = "P";
                                dataGridView1[33, UpdRowNo].Value = Pcs;
                                dataGridView1[34, UpdRowNo].Value = Rate;
                                dataGridView1[35, UpdRowNo].Value = col24;

                                UpdRowNo = UpdRowNo + 1;
                                Flag = "N";
                                btnAdd.Text = "&Add";
                                // UpdRowNo has already been advanced, so the current cell moves to
                                // the row after the one just written.
                                dataGridView1.CurrentCell = dataGridView1[0, (UpdRowNo)];
                            }
                        }
                    }
                    else
                    {
                        // Single-row path: one grid row per transaction, with all seven size
                        // quantities copied as text and the rate taken from txtRate.
                        if (Flag == "N")
                        {
                            dataGridView1.Rows.Insert(UpdRowNo, 1);
                        }
                        dataGridView1[0, UpdRowNo].Value = UpdRowNo;
                        dataGridView1[1, UpdRowNo].Value = 0;
                        dataGridView1[2, UpdRowNo].Value = alstItem.SelGroupId.ToString();
                        dataGridView1[3, UpdRowNo].Value = alstItem.SelGroup.ToString();
                        dataGridView1[4, UpdRowNo].Value = alstItem.SelId;
                        dataGridView1[5, UpdRowNo].Value = alstItem.SelText;
                        dataGridView1[6, UpdRowNo].Value = txtBarCode.Text.ToString();
                        
                        // When the current-order box is checked, the row is tied to the order.
                        // Column 7 gets the transaction's ItemId1, column 8 the order id and
                        // column 9 ordersrNo.
                        if (chkCurrentOrderItem.Checked) 
                        { 
                            dataGridView1[7, UpdRowNo].Value = lstInvoiceTran[i].ItemId1__IT_ItemId1;
                            dataGridView1[8, UpdRowNo].Value = SelectedOrderId;
                            dataGridView1[9, UpdRowNo].Value = ordersrNo;  
                        }
 
                        dataGridView1[10, UpdRowNo].Value = "I";
                        if (lstInvoiceTran[i].Color__IT_Color != null)
                        {
                            dataGridView1[21, UpdRowNo].Value = lstInvoiceTran[i].Color__IT_Color.ToString();
                        }
                        if (lstInvoiceTran[i].ColorIds__IT_ColorIds != null)
                        {
                            dataGridView1[22, UpdRowNo].Value = lstInvoiceTran[i].ColorIds__IT_ColorIds.ToString();
                        }
                        dataGridView1[11, UpdRowNo].Value = lstInvoiceTran[i].S__IT_S.ToString();
                        dataGridView1[12, UpdRowNo].Value = lstInvoiceTran[i].M__IT_M.ToString();
                        dataGridView1[13, UpdRowNo].Value = lstInvoiceTran[i].L__IT_L.ToString();
                        dataGridView1[14, UpdRowNo].Value = lstInvoiceTran[i].XL__IT_XL.ToString();
                        dataGridView1[15, UpdRowNo].Value = lstInvoiceTran[i].TwoXL__IT_2XL.ToString();
                        dataGridView1[16, UpdRowNo].Value = lstInvoiceTran[i].ThreeXL__IT_3XL.ToString();
                        dataGridView1[17, UpdRowNo].Value = lstInvoiceTran[i].FourXL__IT_4XL.ToString();
                        dataGridView1[10, UpdRowNo].Value = "I";
                        // The unit letter follows cmbPCSMtrs, giving "M" for MTRS and "P"
                        // otherwise.
                        if (cmbPCSMtrs.Text == "MTRS")
                        {
                            dataGridView1[31, UpdRowNo].Value = "M";
                        }
                        else
                        {
                            dataGridView1[31, UpdRowNo].Value = "P";
                        }
                        dataGridView1[33, UpdRowNo].Value = double.Parse(txtPcs.Text.ToString());
                        dataGridView1[34, UpdRowNo].Value = double.Parse(txtRate.Text);
                        // On a bill linked to an order, rows added without the current-order box
                        // are shaded violet to set them apart from order rows.
                        if (SelectedOrderId > 0 && !chkCurrentOrderItem.Checked)
                        {
                            dataGridView1.Rows[UpdRowNo].DefaultCellStyle.BackColor = Color.Violet;
                        }

                        Flag = "N";
                        btnAdd.Text = "&Add";
                        // Here the current cell is set before UpdRowNo is advanced, so it points
                        // at the row just written.
                        dataGridView1.CurrentCell = dataGridView1[0, (UpdRowNo)];
                    
                
                        UpdRowNo = UpdRowNo + 1;
                    }
                }
                // Flag and the button caption are reset again after the loop. This covers the case
                // where no row was written and the in-loop resets never ran.
                blnGridChanged = true;

                Flag = "N";
                btnAdd.Text = "&Add";

                // Clear_GridTextBoxes must run before Grid_Calculation. The calculation reads only
                // the grid, so the order only decides which controls are empty when totals are
                // refreshed.
                Clear_GridTextBoxes();
                Grid_Calculation();

            }
            catch (Exception ex)
            {
                // Restores blnGridChanged on failure, so the grid is not left with the flag off
                // after a partly written row.
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one row from the entry boxes for the non-PCS choice of cmbPCSMtrs. The colour
        /// text and ids come straight from txtColor and txtColorId, and every size column is "0".
        /// </summary>
        public void SetAddItemNew_Mtrs()
        {
            try
            {

                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }

                if (txtmtrs.Text.ToString() == "")
                {
                    txtmtrs.Text = "0";
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                // A zero or negative rate needs confirmation. Answering No returns focus to the
                // rate box without adding anything.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }


                // Row placement follows the same rule as SetAddItemNew: after the counted "I" rows
                // when Flag is "N", otherwise overwrite IntRow.
                int UpdRowNo = 1;
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            UpdRowNo = UpdRowNo + 1;
                        }
                    }
                }
                else
                {
                    UpdRowNo = IntRow;
                }


                
                blnGridChanged = false;
                if (Flag == "N")
                {
                    dataGridView1.Rows.Insert(UpdRowNo, 1);
                }
               
                dataGridView1[0, UpdRowNo].Value = UpdRowNo;
                dataGridView1[1, UpdRowNo].Value = 0;
                dataGridView1[2, UpdRowNo].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, UpdRowNo].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, UpdRowNo].Value = alstItem.SelId;
                dataGridView1[5, UpdRowNo].Value = alstItem.SelText;
                dataGridView1[6, UpdRowNo].Value = txtBarCode.Text.ToString();
                dataGridView1[10, UpdRowNo].Value = "I";
                dataGridView1[21, UpdRowNo].Value = txtColor.Text.ToString();
                dataGridView1[22, UpdRowNo].Value = txtColorId.Text.ToString();
                dataGridView1[11, UpdRowNo].Value = "0";
                dataGridView1[12, UpdRowNo].Value = "0";
                dataGridView1[13, UpdRowNo].Value = "0";
                dataGridView1[14, UpdRowNo].Value = "0";
                dataGridView1[15, UpdRowNo].Value = "0";
                dataGridView1[16, UpdRowNo].Value = "0";
                dataGridView1[17, UpdRowNo].Value = "0";
                dataGridView1[10, UpdRowNo].Value = "I";
                double Qty;

                // With MTRS the quantity and column 33 come from the metres box and the unit is
                // "M". Otherwise they come from the pieces box and the unit is "P".
                if (cmbPCSMtrs.Text == "MTRS")
                {
                   dataGridView1[31, UpdRowNo].Value = "M";
                   Qty = Convert.ToDouble(txtmtrs.Text);
                   dataGridView1[33, UpdRowNo].Value = txtmtrs.Text.ToString();
                }
                else
                {
                   dataGridView1[31, UpdRowNo].Value = "P";
                   Qty = Convert.ToDouble(txtPcs.Text);
                   dataGridView1[33, UpdRowNo].Value = txtPcs.Text.ToString();
                }
                dataGridView1[34, UpdRowNo].Value = double.Parse(txtRate.Text);
                // Columns 27 and 28 take the pieces text, column 29 the metres text, and column 23
                // is set to "1".
                dataGridView1[27, UpdRowNo].Value = txtPcs.Text.ToString();
                dataGridView1[28, UpdRowNo].Value = txtPcs.Text.ToString();
                dataGridView1[29, UpdRowNo].Value = txtmtrs.Text.ToString();
                dataGridView1[23, UpdRowNo].Value = "1";

                double Rate;
                double col24;

                Rate = Convert.ToDouble(txtRate.Text);
                // The amount is the chosen quantity times the rate. For example, 12.5 metres at 80
                // gives 1000 in column 35.
                col24 = Qty * Rate;
                dataGridView1[35, UpdRowNo].Value = col24;


                Flag = "N";
                btnAdd.Text = "&Add";
                dataGridView1.CurrentCell = dataGridView1[0, (UpdRowNo)];
           
                UpdRowNo = UpdRowNo + 1;

                Flag = "N";
                btnAdd.Text = "&Add";

                // Grid_Calculation recomputes only "P" rows, so an "M" row keeps the columns 23
                // and 28 set above. The charge recalculation then runs with "F" before
                // blnGridChanged is turned back on.
                Clear_GridTextBoxes();
                Grid_Calculation();

                AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the item and a non-zero quantity in the chosen unit and prepares
        /// lstInvoiceTran for PCS entry. It then hands off to the PCS or MTRS writer and moves
        /// focus as configured.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Enter Item", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }

                if (txtmtrs.Text.ToString() == "")
                {
                    txtmtrs.Text = "0";
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                // Only exactly zero is rejected, in pieces for PCS and in metres for the other
                // unit. Negative values pass this check.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) == 0)
                    {
                        MessageBox.Show("Add Pcs");
                        txtPcs.Focus();
                        return;
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtmtrs.Text.ToString()) == 0)
                    {
                        MessageBox.Show("Add Mtrs");
                        txtmtrs.Focus();
                        return;
                    }
                }
                
                // With no transactions yet in PCS mode, one OrderTransaction is built per entry in
                // the colour-id list. txtColorId and txtColor are parallel comma lists walked in
                // step. For example, ids "3,7", names "Red,Blue" and 2 pieces give two
                // transactions, each with S, M, L, XL and 2XL set to 2. Empty colour boxes yield a
                // single transaction with empty colour. txtColor must hold at least as many
                // entries as txtColorId.
                if (lstInvoiceTran.Count == 0 && cmbPCSMtrs.Text == "PCS")
                {
                    int size = 0;
                    string color = txtColorId.Text.ToString();
                    string color1 = txtColor.Text.ToString();
                    color = color + ",";
                    color1 = color1 + ",";
                    while (color.Contains(","))
                    {
                        int sli1 = color.IndexOf(',');
                        string sli = color.Substring(0, sli1);
                        int sli2 = color1.IndexOf(',');
                        string sli21 = color1.Substring(0, sli2);
                        OrderTransaction objOrderTran = new OrderTransaction();                        objOrderTran.M__IT_M = Convert.ToDouble(txtPcs.Text.ToString());
                        objOrderTran.S__IT_S = objOrderTran.M__IT_M;
                        objOrderTran.L__IT_L = objOrderTran.M__IT_M;
                        objOrderTran.XL__IT_XL = objOrderTran.M__IT_M;
                        objOrderTran.TwoXL__IT_2XL = objOrderTran.M__IT_M;
                        objOrderTran.Color__IT_Color = sli21.ToString();
                        objOrderTran.ColorIds__IT_ColorIds = sli.ToString();
                        // Both lists drop their first entry together so ids and names stay paired.
                        color = color.Substring(sli1 + 1);
                        color1 = color1.Substring(sli2 + 1);
                        size++;
                        lstInvoiceTran.Add(objOrderTran);
                    }
                }
                else
                {
                    // When editing a row (Flag "E") in PCS mode with frmflag false, the user may
                    // spread the typed pieces across all sizes again. Answering No keeps the
                    // existing lstInvoiceTran with its per-size quantities.
                    if (Flag == "E" && frmflag == false && cmbPCSMtrs.Text == "PCS")
                    {
                        DialogResult result = MessageBox.Show("You want to update " + txtPcs.Text + " qty in All Size", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.Yes)
                        {

                        }
                        else
                        {
                            // Yes replaces the list with fresh transactions built from the colour
                            // boxes, using the same splitting as above.
                            lstInvoiceTran = new List<OrderTransaction>();
                            int size = 0;
                            string color = txtColorId.Text.ToString();
                            string color1 = txtColor.Text.ToString();
                            color = color + ",";
                            color1 = color1 + ",";
                            while (color.Contains(","))
                            {
                                int sli1 = color.IndexOf(',');
                                string sli = color.Substring(0, sli1);
                                int sli2 = color1.IndexOf(',');
                                string sli21 = color1.Substring(0, sli2);
                                OrderTransaction objOrderTran = new OrderTransaction();                            objOrderTran.M__IT_M = Convert.ToDouble(txtPcs.Text.ToString());
                                objOrderTran.S__IT_S = objOrderTran.M__IT_M;
                                objOrderTran.L__IT_L = objOrderTran.M__IT_M;
                                objOrderTran.XL__IT_XL = objOrderTran.M__IT_M;
                                objOrderTran.TwoXL__IT_2XL = objOrderTran.M__IT_M;
                                objOrderTran.Color__IT_Color = sli21.ToString();
                                objOrderTran.ColorIds__IT_ColorIds = sli.ToString();
                                color = color.Substring(sli1 + 1);
                                color1 = color1.Substring(sli2 + 1);
                                size++;
                                lstInvoiceTran.Add(objOrderTran);
                            }
                        }
                    }
                }




                // PCS rows go through the rate-aware writer, and any other unit through the metre
                // writer.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    SetAddItemNew();
                }
                else
                {
                    SetAddItemNew_Mtrs();
                }

                // The Invoice/AddItemFocus INI value picks where focus goes next: "Item" the item
                // list, "Barcode" the barcode box, and anything else, including the default
                // "Group", the group combo.
                string Ai = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (Ai == "Item")
                {
                    alstItem.Focus();
                }
                else if (Ai == "Barcode")
                {
                    txtBarCode.Focus();
                }
                else
                {
                    cmbGroup.Focus();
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
        /// Resets the entry controls for the next item. cmbPCSMtrs is refilled with PCS and MTRS
        /// and set to PCS, and ordersrNo, frmflag and blnsizeflag are cleared. lstInvoiceTran is
        /// not touched here.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                alstItem.Items.Clear();
                alstItem.SelId = 0;
                alstItem.SelText = "";
                txtColor.Text = "";
                txtColorId.Text = "";
                txtPcs.Text = "";
                txtmtrs.Text = "";
                txtRate.Text = "";
                txtmtrs.Enabled = true;
                txtBarCode.Text = "";
                txtmtrs.Enabled = true;
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                ordersrNo = 0; 

                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                frmflag = false;
                blnsizeflag = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For each item row with unit "P", it sums the seven size columns into column 23. It then
        /// multiplies that sum by the number of colours in column 21 into column 28, rounded to 2
        /// decimals. For example, sizes 5,5,5,5,5,0,0 with colour "Red,Blue" give 25 and 50. Any
        /// exception is swallowed without a message.
        /// </summary>
        public void Grid_Calculation()
        {
            try
            {
                // The loop stops before the last grid row.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    double s = 0;
                    double m = 0;
                    double l = 0;
                    double xl = 0;
                    double T = 0;
                    double Th = 0;
                    double f = 0;

                    // Blank or whitespace size cells count as 0. Column 21 must be non-null on
                    // every item row for the colour count below.
                    if (dataGridView1[10, i].Value.ToString() != "" && dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString().Trim() != "")
                        {
                             s = Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                        }
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString().Trim() != "")
                        {
                            m = Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString().Trim() != "")
                        {
                            l = Convert.ToDouble(dataGridView1[13, i].Value.ToString());
                        }
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString().Trim() != "")
                        {
                            xl = Convert.ToDouble(dataGridView1[14, i].Value.ToString());
                        }
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString().Trim() != "")
                        {
                            T = Convert.ToDouble(dataGridView1[15, i].Value.ToString());
                        }
                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString().Trim() != "")
                        {
                            Th = Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString().Trim() != "")
                        {
                            f = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                        }

                        string color = dataGridView1[21, i].Value.ToString();
                        int count = 1;
                        // The count equals the number of comma-separated entries. "Red,Blue"
                        // splits into 2 pieces, and text without a comma counts as 1.
                        if (color.Contains(","))
                        {
                            count = color.Split(',').Length - 1;
                            count = count + 1;
                        }

                        if (dataGridView1[31, i].Value.ToString() == "P")
                        {
                            double pcs1 = s + m + l + xl + T + Th + f;
                            dataGridView1[23, i].Value = pcs1;
                            double last;
                            last = pcs1 * count;
                            last = Math.Round(last, 2);
                            dataGridView1[28, i].Value = last;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Renumbers column 0 of every item row with its row index, so with hidden row 0 the first
        /// item row shows 1. Rows not marked "I" keep their number, which leaves gaps in the
        /// sequence.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long count = dataGridView1.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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

        #endregion
    }
}
