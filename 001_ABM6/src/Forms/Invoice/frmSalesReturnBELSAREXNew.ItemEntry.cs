/*
 * Handles entry and loading of item lines for a sales-return form, where each item line is a row
 * of dataGridView1 marked with "I" in column 10. The item, design, pcs, rate and remarks inputs
 * are checked, written into a row and then cleared. The shared fields Flag and IntRow decide
 * whether a new row is inserted or the row at IntRow is overwritten, and Clear_GridTextBoxes puts
 * IntRow back to -1 after each entry. Other methods fill the grid from delivery notes, load a
 * saved invoice into the header controls, or reset the form, and each one catches and logs its own
 * exceptions in the same format.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Weldano;

using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Challan;
using ABM6_Challan.Defination;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnBELSAREXNew : Form
    {
        #region Methods

        /// <summary>
        /// Checks the entry inputs, asks before accepting zero pcs, zero rate or a repeated item,
        /// and then either inserts a new row (Flag "N") or overwrites row IntRow (any other Flag).
        /// Answering No to any prompt returns with nothing written.
        /// </summary>
        public void SetAddItemNew()
        {
            int s1, sm;
            String s2;
            int i, j;
            double t1, t2, t3;
            DialogResult e;

            try
            {
                // With no item chosen it returns before any other input is touched, so the text
                // boxes keep what was typed.
                if (alstItem.SelText == "")
                {

                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;

                }




              

                // Blank pcs or rate becomes "0", so the Convert calls below parse a number and the
                // zero prompts apply instead of a parse error.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }


                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    e = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (e != DialogResult.No)
                    {
                    }
                    else
                    {

                        txtPcs.Focus();
                        return;
                    }

                }
   
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    e = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (e != DialogResult.No)
                    {
                    }
                    else
                    {

                        txtRate.Focus();
                        return;
                    }

                }


                // s1 becomes the target row index, and s2 is set to "T" once a duplicate is found.
                s1 = 1;
                s2 = "";

                i = dataGridView1.Rows.Count;

                // Only rows marked "I" are compared on item id in column 4. The row at IntRow is
                // skipped, so re-entering the row being edited does not match itself.
                for (j = 0; j < i; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I" && j != IntRow)
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                   
                            s2 = "T";
                        }
                    }


                }

                if (s2.ToString() == "T")
                {

                    e = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (e != DialogResult.No)
                    {
                    }
                    else
                    {

                        alstItem.Focus();
                        return;
                    }
                }


                // A new row goes in just after the existing item rows. For example, with two "I"
                // rows s1 ends at 1 + 2 = 3, and one row is inserted at index 3.
                if (Flag == "N")
                {

                    for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {

                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            s1 = s1 + 1;
                        }

                    }
                  
                    dataGridView1.Rows.Insert(s1, 1);
                }

               


                else
                {
                    // For any Flag but "N", the row at IntRow is reused, so IntRow must hold a
                    // valid row index here.
                    s1 = IntRow;

                }

                // Column 0 gets the row index as the line's serial number.
                dataGridView1[0, s1].Value = (s1);
                dataGridView1[1, s1].Value = alstCustomer.SelId;
                dataGridView1[2, s1].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, s1].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, s1].Value = alstItem.SelId;
                dataGridView1[5, s1].Value = alstItem.SelText;
                dataGridView1[7, s1].Value = txtDesign.Text;
               
                dataGridView1[21, s1].Value = txtItemRemarks.Text;
                dataGridView1[10, s1].Value = "I";
                
                // Pcs is written as a double to both column 28 and column 33.
                dataGridView1[28, s1].Value = double.Parse(txtPcs.Text.ToString());

                // Column 31 records the unit: "P" when cmbPCSMtrs shows "PCS", and "M" for any
                // other text.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, s1].Value = "P";
                }

                else
                {
                    dataGridView1[31, s1].Value = "M";

                }

                dataGridView1[33, s1].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, s1].Value = double.Parse(txtRate.Text);

                // The amount in column 35 is pcs times rate, for example 5 × 120 = 600. It is not
                // rounded.
                t1 = Convert.ToDouble(txtPcs.Text);
                t2 = Convert.ToDouble(txtRate.Text);
                t3 = t1 * t2;

                dataGridView1[35, s1].Value = t3;
                dataGridView1[21, s1].Value = txtItemRemarks.Text;

                // The current cell is moved to the last row first and then to s1, so s1 ends up
                // selected.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, s1];
                // txtP and txtTotal are read from the grid's last row, not from row s1.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Setting Flag back to "N" and the button caption back to "&Add" returns the form
                // to add mode. Clear_GridTextBoxes then empties the inputs and resets IntRow.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                // If something fails after the row was inserted, the partly filled row stays in
                // the grid. The error is shown and also written to the exception log.
                LogMessage =
                        "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }


        /// <summary>
        /// Overwrites the row at IntRow from the entry inputs. Unlike SetAddItemNew, it skips the
        /// item and duplicate checks, leaves column 0 alone, and does not update txtP or txtTotal.
        /// </summary>
        public void SetAddItemEdit()
        {



            try
            {
                // IntRow is used directly as the row index. A value of -1 or out of range makes
                // the first cell write throw, and the catch reports it.
                int i = IntRow;
                int j = dataGridView1.Rows.Count;
                double t1, t2, t3;


                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                if (txtPcs.Text == "")
                    txtPcs.Text = "0";

                if (txtRate.Text == "")
                    txtRate.Text = "0";

              

                // A single prompt covers zero pcs or zero rate. Answering No returns without
                // moving focus.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult e = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (e != DialogResult.No)
                    {
                    }
                    else
                        return;
                        
                }

                // The item id and name are stored as strings here, while SetAddItemNew stores the
                // raw SelId in column 4.
                dataGridView1[1, i].Value = alstCustomer.SelId;
                dataGridView1[2, i].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, i].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, i].Value = alstItem.SelId.ToString();
                dataGridView1[5, i].Value = alstItem.SelText.ToString();
                dataGridView1[7, i].Value = txtDesign.Text;

              

                dataGridView1[21, i].Value = txtItemRemarks.Text;
                dataGridView1[10, i].Value = "I";
                // Pcs and rate go into columns 28, 33 and 34 as text, not as doubles. The amount
                // in column 35 is still computed as a double.
                dataGridView1[28, i].Value = txtPcs.Text.ToString();

                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, i].Value = "P";
                }

                else
                {
                    dataGridView1[31, i].Value = "M";

                }
                dataGridView1[33, i].Value = txtPcs.Text.ToString();
                dataGridView1[34, i].Value = txtRate.Text;

                t1 = Convert.ToDouble(txtPcs.Text);
                t2 = Convert.ToDouble(txtRate.Text);
                t3 = t1 * t2;

                dataGridView1[35, i].Value = t3;
                dataGridView1[21, i].Value = txtItemRemarks.Text;
                // The same reset as SetAddItemNew, so the next entry is treated as new.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();

            }

            catch (Exception ex)
            {
                LogMessage =
                        "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

          
        }

         /// <summary>
         /// Sends an entry to the new or edit path according to Flag. Nothing happens unless
         /// SaveFlag is "New" or "Edit", and a Flag other than "N" or "E" is ignored. Id is not
         /// used.
         /// </summary>
         public void AddItem(long Id)
        {
            try
            {

                // This only warns and does not return. SetAddItemNew repeats the check and stops,
                // but SetAddItemEdit does not.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                 }


                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }

                    else if (Flag == "E")
                    {
                        SetAddItemEdit();
                    }
                }
               
            }
            catch (Exception ex)
            {
                LogMessage =
                        "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Always takes the SetAddItemNew path, whatever SaveFlag is. With Flag set to anything but
        /// "N", that overwrites row IntRow.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {

            try
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage =
                        "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Empties the entry inputs and moves focus to cmbGroup, ready for the next line.
        /// </summary>
        public void Clear_GridTextBoxes()
        {

            try
            {
                // Setting IntRow to -1 means no grid row is being edited, so the duplicate scan in
                // SetAddItemNew compares against every item row.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();

                txtRate.Text = "";
                txtItemRemarks.Text = "";


                cmbGroup.Focus();
                txtDesign.Text = "";


            }
            catch (Exception ex)
            {
                LogMessage =
                       "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Copies the current grid row back into the entry inputs for editing. Id and DesginId are
        /// not used. If there is no current row, CurrentRow.Index throws and the catch reports it.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {

            try
            {

                ABM6_Challan.Defination.Challan objChallan;
                ABM6_Challan.ChallanTransaction objChallanTran;
                ABM6_Item.Item objItems;

                // For a new document, design, pcs, rate and remarks are read from columns 7, 28,
                // 34 and 21, and the item and group selections are left as they are.
                if (SaveFlag == "New")
                {

                    objChallan = new ABM6_Challan.Defination.Challan();
                    objChallanTran = new ABM6_Challan.ChallanTransaction();
                    objItems = new ABM6_Item.Item();


                    string s1 = alstItem.SelText;
                    string s2 = cmbGroup.Text;

                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                   
                    
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                        
                    
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();

                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                   

                }

                else
                {
                    // Otherwise the item name and id are looked up through ItemId and the group
                    // name through GrpId. The row's remarks in column 21 are not loaded on this
                    // path.
                    PChallan objPChallan = new PChallan();
                    objChallanTran = new ABM6_Challan.ChallanTransaction();
                    objItems = new ABM6_Item.Item();


                    // The record returned by ReadItem replaces the one created just above.
                    objItems = Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = objItems.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objItems.Id__IM_ItemId);

                    ABM6_Item.ItemGroup objItemFirstGrp = new ABM6_Item.ItemGroup();
                    // The group is read with GrpId.
                    objItemFirstGrp = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = objItemFirstGrp.Name__IM_ItemName.ToString();


                   
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();

                    
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    

                }




            }
            catch (Exception ex)
            {
                LogMessage =
                         "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }

        /// <summary>
        /// Fills item lines from the given delivery notes. Rows are inserted at i + 1, and i carries
        /// on across notes, so each note's lines follow those of the note before.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int ItemId, GrpNo;
                var objItemGroup = new ABM6_Item.ItemGroup();
                var objItem = new ABM6_Item.Item();

                // n is the running count of lines already placed, so grid rows continue across
                // notes.
                int rowCount = ObjlstChallanTran.Count;
                int n = 0;
                for (int j = 0; j < rowCount; j++)
                {
                    // i counts across all notes, and i - n indexes the current note's ItemDetail.
                    // For notes with 2 and 3 lines, the first fills rows 1 and 2, then n becomes 2
                    // and the second fills rows 3 to 5 from ItemDetail 0 to 2.
                    for (int i = n; i < n + ObjlstChallanTran[j].ItemDetail.Count; i++)
                    {

                        // AddColumns runs once, before the first line.
                        if (i == 0)
                            AddColumns();

                        // Each line is inserted at i + 1, and its serial in column 0 is also i +
                        // 1.
                        dataGridView1.Rows.Insert(i + 1, 1);
                        dataGridView1[0, i + 1].Value = (i + 1);
                        // Every line costs two data reads: the item record, and then its group.
                        ItemId = Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[i - n].ItemId__IT_ItemId.ToString());
                        objItem = Program.ObjItemDL.ReadItem(ItemId);

                        // The group comes from the item master's group number, not from the
                        // delivery note.
                        GrpNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        objItemGroup = Program.ObjItemDL.ReadGrpItem(GrpNo);

                        // Column 1 is set to the fixed text "1", not to a customer id as in
                        // SetAddItemNew.
                        dataGridView1[1, i + 1].Value = "1";
                        dataGridView1[2, i + 1].Value = GrpNo;
                        dataGridView1[3, i + 1].Value = objItemGroup.Name__IM_ItemName;
                        dataGridView1[4, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i - n].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i - n].ItemName.ToString();
                        dataGridView1[10, i + 1].Value = "I";
                        dataGridView1[6, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i - n].Desc1__IT_Desc1;
                        dataGridView1[7, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i - n].Desc2__IT_Desc2;
                        // Stock quantity goes in column 32 and invoice quantity in column 33,
                        // separately from pcs in column 28. Column 31, the unit marker, is not set
                        // here.
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i - n].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i - n].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i - n].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i - n].Mtrs__IT_Mtrs.ToString());
                        // Rate and subtotal are copied as text from the note, and the amount is
                        // not recomputed from pcs times rate. An exception on any line stops the
                        // remaining lines and keeps the rows already inserted.
                        dataGridView1[34, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i - n].Rate__IT_Rate.ToString();
                        dataGridView1[35, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i - n].SubTotal__IT_SubTotal.ToString();
                    }
                    n += ObjlstChallanTran[j].ItemDetail.Count;
                }



            }
            catch (Exception ex)
            {
                LogMessage =
                         "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Reads invoice Id and fills the header controls, then the grid, then charges and totals.
        /// A failure part way leaves the controls partly filled, and the error is reported.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {


            try
            {

                // The result is kept in the ObjInvoice field, which Fillgv receives below.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "I");
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // Only the exact value "Cash" gives "Cash Sale". Any other value gives "Credit
                // Sale", and both texts match the items that Clear_Controls adds.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }


                // The stored delivery-note id list is kept in strChallanId.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                cmbformreq.Text = ObjInvoice.From__IM_From.ToString();

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();




                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();

                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();




                cmbtaxtype.Text = ObjInvoice.TaxTypeName.ToString();

                cmbInvType.Text = ObjInvoice.InvoiceTypeName.ToString();

                // The sales account is found by comparing each item's Value with SalesAccId. If
                // several match, the last one wins. If none match, cmbSales keeps its current
                // text.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem objCmbItemone = new AmisysItem();
                    objCmbItemone = (AmisysItem)cmbSales.Items[i];
                    if (objCmbItemone.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = objCmbItemone.Text;
                    }


                }

                cmbTax1.Text = ObjInvoice.Tax1AccName.ToString();
                cmbTax2.Text = ObjInvoice.Tax2AccName.ToString();

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
 
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                txtOthersRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();

                // Fillgv is given the invoice object that was just read, so the grid lines and
                // charges follow the header.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                // txtTotal is set after FillSetChargesAndTotal, so the box shows the stored bill
                // amount.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                // blnGridChanged is set to true only after everything loaded without an exception.
                blnGridChanged = true;
                
               
            }
            catch (Exception ex)
            {
                LogMessage =
                   "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Resets the form for a new document. The shared theme clear runs first, and then each
        /// control is set to its default.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // Resets the grid-changed marker to false. Fill_ControlsWithData sets it to true
                // after a load.
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);

                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                // Each combo is emptied before its fixed items are added, so repeated calls do not
                // duplicate them. Its text is set to the first item: "Credit Sale", "Y" and "PCS".
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbformreq.Items.Clear();
                cmbformreq.Items.Add("Y");
                cmbformreq.Items.Add("N");
                cmbformreq.Text = cmbformreq.Items[0].ToString();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                // This value replaces the blank set earlier, so the form opens with 1 bale.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                // Transport remarks default to "Readymade Goods", and the suffix defaults to "SR".
                txtTranRemarks.Text = "Readymade Goods";
                txtSuffix.Text = "SR";
                
                


            }
            catch (Exception ex)
            {
                LogMessage =
                   "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
    }
}
