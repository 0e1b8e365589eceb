/*
 * Fills and edits the purchase-invoice entry grid and its header controls. A saved invoice is
 * loaded through Fill_ControlsWithData, which reads the record, fills the header fields and then
 * calls Fillgv and FillSetChargesAndTotal. Delivery-note lines come in through
 * Fill_TransactionINvoice. Grid rows with "I" in column 10 are item lines, and they carry their
 * line number in columns 0 and 24; the row editor, the renumbering and the delete handler work on
 * them. Each method catches its own exceptions, shows the message and writes it to the exception
 * log, so work done before a failure stays in place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Account;
using ABM6_Account.DataLayer;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using System.Data.SqlClient;
using System.Security.Cryptography;
using ExpandableGridView;



namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewVALRALIN : Form
    {
        /// <summary>
        /// Turns delivery-note item lines into grid rows, one row per ItemDetail entry, in list
        /// order. For each line it looks up the item to get its group and the group name, so
        /// columns 2 and 3 come from the item master and the rest come from the note. Example:
        /// notes with 2 and 3 lines give rows 1 to 5, numbered 1 to 5 in columns 0 and 24. An empty
        /// list adds no rows.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {

                int intItemId;
                int intGroupId;
                ItemGroup pItemGroup = new ItemGroup();
                ABM6_Item.Item pItem = new ABM6_Item.Item();

                // intRow runs on across all delivery notes, so each later note's lines follow
                // the earlier ones with continuing line numbers.
                int intRow = 0;
                // AddColumns clears the grid, so it runs once, before the first row insert that
                // needs the columns to exist.
                this.AddColumns();
                for (int j = ObjlstChallanTran.Count, i = 0; i < j; i++)
                {
                    
                    for (int k = 0; k < ObjlstChallanTran[i].ItemDetail.Count; k++)
                    {
                        intRow++;

                        // The first insert lands at index 1, so the grid must already hold at
                        // least one row here. Insert throws when the index exceeds the row count,
                        // and the catch then leaves the earlier rows in place.
                        dataGridView1.Rows.Insert(intRow, 1);
                        dataGridView1[0, intRow].Value = (intRow);
                        dataGridView1[24, intRow].Value = (intRow);

                        // The item id goes through ToString and Convert.ToInt32, so it must be an
                        // integer within int range. The item read must return a record with a
                        // group number, or the next line throws.
                        intItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[k].ItemId__IT_ItemId.ToString());
                        pItem = Program.ObjItemDL.ReadItem(intItemId);
                        intGroupId = Convert.ToInt32(pItem.GroupNo__IM_GrpNo.ToString());
                        pItemGroup = Program.ObjItemDL.ReadGrpItem(intGroupId);

                        dataGridView1[1, intRow].Value = "1";
                        dataGridView1[2, intRow].Value = intGroupId;
                        dataGridView1[3, intRow].Value = pItemGroup.Name__IM_ItemName;
                        dataGridView1[4, intRow].Value = ObjlstChallanTran[i].ItemDetail[k].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, intRow].Value = ObjlstChallanTran[i].ItemDetail[k].ItemName.ToString();
                        // "I" in column 10 marks the row as an item line;
                        // Fill_Controls_From_GridView and Fill_SequenceNo act only on rows that
                        // carry it.
                        dataGridView1[10, intRow].Value = "I";
                        dataGridView1[6, intRow].Value = ObjlstChallanTran[i].ItemDetail[k].Desc1__IT_Desc1;
                        dataGridView1[7, intRow].Value = ObjlstChallanTran[i].ItemDetail[k].Desc2__IT_Desc2;
                        // Quantities are stored as doubles parsed from their string form, so they
                        // follow the current culture's number format; rate and subtotal below stay
                        // strings.
                        dataGridView1[32, intRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[k].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, intRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[k].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, intRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[k].Pcs__IT_Pcs.ToString());
                        // Column 29 holds the metres quantity.
                        dataGridView1[29, intRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[k].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, intRow].Value = ObjlstChallanTran[i].ItemDetail[k].Rate__IT_Rate.ToString();
                        dataGridView1[35, intRow].Value = (ObjlstChallanTran[i].ItemDetail[k].SubTotal__IT_SubTotal.ToString());
                        
                    }
                }
                
             }
            catch (Exception Ex)
            {
                // The log line joins the form name, method name, exception message and source. It
                // is shown and then written to the exception log, and rows inserted before the
                // failure stay in the grid.
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads a saved purchase by id into ObjInvoice and copies it onto the header controls,
        /// then fills the grid and charges. Customer and agent ids pass through int.Parse, so an id
        /// beyond int range throws, and the catch ends the load with the remaining controls
        /// unfilled.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {

            try
            {
               
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;   

                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();

                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();


                // Picks the sales account by matching each combo item's Value to the stored
                // account id. If none matches, the combo text is left as it was; if several match,
                // the last one wins.
                for (int j = 0; j < cmbsales.Items.Count; j++)
                {
                    AmisysItem oItemcmb = new AmisysItem();
                    oItemcmb = ((AmisysItem)cmbsales.Items[j]);
                    if (oItemcmb.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = oItemcmb.Text;
                    }
                }

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                ObjInvoice.Edit_Prefix = ObjInvoice.Prefix__IM_Prefix.ToString(); //4 Update
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;

                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;


                // Only the exact value "Cash" maps to a cash purchase; any other stored value,
                // including empty, shows as credit.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";

                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                // An invoice built from delivery notes keeps its customer fixed, so the customer
                // picker is disabled. A null id also passes this test, since null is not equal to
                // "".
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }


                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();                
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtweight.Text = ObjInvoice.Weight__IM_Weight;
                txtwidth.Text = ObjInvoice.Freight__IM_Freight;


                // The grid is filled before charges and totals are set, so those steps see the
                // loaded rows.
                Fillgv(Id);
                FillSetChargesAndTotal();
                


                // Only the exact flag "View" locks the work area and Save; every other flag
                // enables both.
                if (SaveFlag == "View")
                {

                    this.gbWork.Enabled = false;
                    this.btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }


                // The received box is shown only for a positive amount. For zero or less its
                // visibility is not touched here, so it keeps whatever state it had.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();

                }

                // Set after FillSetChargesAndTotal, so the stored bill amount is what the total
                // box shows at the end.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                this.txtRate.Text = "0";
                
            }
            catch (Exception Ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Resets the form for a new entry. It runs a generic control clear, then resets the header
        /// fields and the remembered old item values. It rebuilds the location list and sets the
        /// item picker to the configured default purchase item.
        /// </summary>
        public void Clear_Controls()
        {

            try
            {
                Weldano.AmiTheme.ClearFormControls(this);

                OldCategory = "";
                OldItemId = 0;
                OldItemName = "";

                this.alstCustomer.Clear();
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                txtweight.Text = "";
                txtwidth.Text = "";
                alstItem.Clear();
                txtCategory.Text = "";
                Int64 DefaultGroupId=0;
                String DefaultGroupName="";

                this.alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                // The location list is rebuilt rather than appended to, so repeated clears leave
                // exactly Shop and Godown, with Shop selected.
                this.cmbGodwon.Items.Clear();

                cmbGodwon.Items.Add("Shop");
                cmbGodwon.Items.Add("Godown");
                cmbGodwon.Text = cmbGodwon.Items[0].ToString();
                
                // The lookup returns the item name and fills the group id and name through the ref
                // arguments. The group id is then narrowed to int, which throws if it exceeds int
                // range.
                alstItem.SelText = Program.ObjItemDL.Get_GroupName_ItemName(Program.oGlobal.DefaultPurchaseItem, ref DefaultGroupId, ref DefaultGroupName);
                alstItem.SelGroupId = int.Parse(DefaultGroupId.ToString());
                alstItem.SelGroup = DefaultGroupName;
                this.txtRate.Text = "0";

            }

            catch (Exception Ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current item row back into the entry controls for editing; IntRow keeps the
        /// row index and Flag becomes "E". Rows without "I" in column 10 are ignored. Columns 6, 7,
        /// 8 and 11 are copied only when non-empty, so a blank cell leaves the control's existing
        /// text. Columns 29, 34 and 35 have no null check, and a null there throws after the
        /// earlier controls were already set.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;

                if (dataGridView1[10, dr.Index].Value!=null && dataGridView1[10, dr.Index].Value.ToString()!="")
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                    {

                        IntRow = dr.Index;
                        GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                        String Gname = dataGridView1[3, dr.Index].Value.ToString();
                        cmbGroup.Text = Gname.ToString();
                        alstItem.SelGroup = Gname.ToString();
                        alstItem.SelGroupId = GrpId;
                        
                        Int32 Id = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                        String itemname = dataGridView1[5, dr.Index].Value.ToString();
                        alstItem.SelText = itemname.ToString();
                        alstItem.SelId = Id;
                        
                        if (dataGridView1[6, dr.Index].Value != null && dataGridView1[6, dr.Index].Value.ToString() != "")
                        {
                            txtCategory.Text = dataGridView1[6, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[7, dr.Index].Value != null && dataGridView1[7, dr.Index].Value.ToString() != "")
                        {
                            // Column 7 holds Desc2 when rows come from delivery notes, and that
                            // value lands in the location combo here.
                            cmbGodwon.Text = dataGridView1[7, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[8, dr.Index].Value != null && dataGridView1[8, dr.Index].Value.ToString() != "")
                        {
                            txtRollNo.Text = dataGridView1[8, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[11, dr.Index].Value != null && dataGridView1[11, dr.Index].Value.ToString() != "")
                        {
                            txtBox.Text = dataGridView1[11, dr.Index].Value.ToString();
                        }
                        txtMeterQty.Text = dataGridView1[29, dr.Index].Value.ToString();
                        this.txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                        this.txtNetAmt.Text = dataGridView1[35, dr.Index].Value.ToString();
                        
                        Flag = "E";
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Asks for a Yes/No confirmation before a row delete. On Yes the delete goes ahead and,
        /// when blnGridChanged is set, the grid is recalculated with mode "F". On No the event is
        /// cancelled and the row is made visible again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }

                        break;

                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Renumbers item rows in columns 0 and 24 by their grid index. Non-item rows keep their
        /// values but still take up an index, so item rows at 1, 2 and 4 around a non-item row at 3
        /// get 1, 2 and 4. A null in column 10 throws, and the catch stops the renumbering at that
        /// row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long k = dataGridView1.Rows.Count;

                for (int i = 0; i < k; i++)
                {

                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = (i);
                        dataGridView1[24, i].Value = (i);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Moves input focus to the item picker.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits a comma-separated charge string into five fields and writes them into row intRow.
        /// The account id goes to column 31, the second field, parsed as a number, to column 5, the
        /// amount to column 2, and the rate with its sign to column 34. Example: "12,3,5,100,+"
        /// writes 12, 3, 100 and "5+"; with "#" as the last field, column 34 gets just "5".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                String pStrperc = "";
                pStrperc = strPerc;
                String pStrAccId = pStrperc.Substring(0, pStrperc.IndexOf(','));
                // Each step takes the text before the first comma and keeps the rest after it.
                // With fewer than five fields IndexOf returns -1 and Substring throws; since no
                // cell is written until parsing ends, the row stays unchanged.
                pStrperc = pStrperc.Substring(pStrperc.IndexOf(',') + 1, pStrperc.Length - pStrAccId.Length - 1);

                String pStrAccName = pStrperc.Substring(0, pStrperc.IndexOf(','));
                pStrperc = pStrperc.Substring(pStrperc.IndexOf(',') + 1, pStrperc.Length - pStrAccName.Length - 1);

                // The second field must parse as a double; it is written back through ToString, so
                // "3.0" becomes "3".
                Double AccName = Convert.ToDouble(pStrAccName);

                String Rate = pStrperc.Substring(0, pStrperc.IndexOf(','));
                pStrperc = pStrperc.Substring(pStrperc.IndexOf(',') + 1, pStrperc.Length - Rate.Length - 1);

                String PlusMinus;

                String OriginalAmt = pStrperc.Substring(0, pStrperc.IndexOf(','));
                pStrperc = pStrperc.Substring(pStrperc.IndexOf(',') + 1, pStrperc.Length - OriginalAmt.Length - 1);
                // The last field is everything after the fourth comma, so any extra commas end up
                // in it.
                PlusMinus = pStrperc;

                dataGridView1[31, intRow].Value = pStrAccId;
                dataGridView1[5, intRow].Value = AccName.ToString();
                dataGridView1[34, intRow].Value = Rate;
                dataGridView1[2, intRow].Value = OriginalAmt;
                // "#" means no sign and column 34 gets the bare rate; any other text is appended
                // to the rate.
                if (PlusMinus == "#")
                {
                    dataGridView1[34, intRow].Value = Rate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = Rate + PlusMinus;
                }



            }
            catch (Exception Ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
    }
}
