/*
 * Fills and reads back the item grid of a jobwork-out form. Fill_TransactionINvoice builds grid
 * rows from challan item lines. Fill_ControlsWithData loads a saved record into the header
 * controls and then the grid. The two Fill_Controls_From_GridView methods copy the current row
 * back into edit controls. Delete_RowFrom_ItemGridView, Fill_SequenceNo and ReversSetChargesPerc
 * confirm deletes, renumber rows and unpack a comma-separated charges string into cells. All of
 * these share dataGridView1, whose column 10 marks rows with "I", and the fields Flag, IntRow,
 * ObjInvoice and LogMessage. Every method catches its own exceptions, shows the message and writes
 * it to the exception log.
 */
using System;
using System.Windows.Forms;

using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Item.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;
using Weldano;
using System.Collections.Generic;
using LorraTor;
using ObbeNix;

namespace ABM_6.Forms.Process
{
    public partial class frmjobworkOutForPackingNew : Form
    {
        // To Fill grid with Sales Transaction data
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            // One try covers the whole loop, so an error on any line stops the fill there and
            // leaves the rows already inserted in the grid.
            try
            {
                int itemId, grpId;
                ItemGroup objGroupItem = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                // The grid is laid out once, so the indexed cells below exist.
                AddColumns();
                // GridRow is raised before each insert, so the first line lands at index 1 and
                // gets number 1; two challans with 2 and 3 lines fill rows 1 to 5.
                int GridRow = 0;
                for (int i = 0; i < ObjlstChallanTran.Count; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        // The insert index keeps counting across challans, so a later challan's
                        // lines follow the earlier ones.
                        GridRow++;
                        // Inserting at GridRow needs GridRow to be no more than the current row
                        // count, so the first insert at index 1 relies on a row already being at
                        // index 0.
                        dataGridView1.Rows.Insert(GridRow, 1);

                        dataGridView1[0, GridRow].Value = (GridRow);

                        // The id goes through ToString and Convert.ToInt32, so a non-numeric value
                        // throws and ends the fill through the catch.
                        itemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        // Each line costs two reads, the item and then its group, so the group id
                        // and name in columns 2 and 3 come from the item's group number rather
                        // than from the challan.
                        objItem = Program.ObjItemDL.ReadItem(itemId);
                        grpId = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        objGroupItem = Program.ObjItemDL.ReadGrpItem(grpId);

                        dataGridView1[1, GridRow].Value = "1";
                        dataGridView1[2, GridRow].Value = grpId; // GrpId
                        dataGridView1[3, GridRow].Value = objGroupItem.Name__IM_ItemName; //GrpItemName
                        dataGridView1[4, GridRow].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString(); //ItemId
                        dataGridView1[5, GridRow].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString(); // ItemName
                        // Fill_Controls_From_GridView, Fill_Controls_From_GridView1 and
                        // Fill_SequenceNo act only on rows carrying "I" in column 10.
                        dataGridView1[10, GridRow].Value = "I"; // Flag
                        dataGridView1[6, GridRow].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;  // Desc1  
                        dataGridView1[7, GridRow].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2; // Desc2  

                        // Quantities are stored as doubles parsed from their string form, while
                        // Rate and SubTotal further down stay strings.
                        dataGridView1[32, GridRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());  // StockQty
                        dataGridView1[33, GridRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());  // InvQty
                        dataGridView1[28, GridRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());  // Pcs
                        dataGridView1[29, GridRow].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());  // Mtr
                        // This overwrites column 29, so the metres value set on the line above
                        // does not stay in the cell; the cell ends up holding the text "Mtrs.".
                        dataGridView1[29, GridRow].Value = "Mtrs.";  // Mtr
                        dataGridView1[34, GridRow].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString(); //Rate
                        dataGridView1[35, GridRow].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString(); //SubTotal

                    }
                }
            }
            catch (Exception ex)
            {
                // The message reads "Err ~ form name ~ method() : message Source : source". It is
                // shown to the user first and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads record Id, fills the header controls, then fills the grid and totals, and last
        /// enables or disables the container according to SaveFlag.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The record is kept in the ObjInvoice field, so later calls on this form can use
                // it after this method returns.
                ObjInvoice = ObjJobworkDL.Read_JobworkNew(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The customer id is parsed from its string form; a null customer name makes the
                // next line throw, and the rest of the load is skipped.
                alstWorker.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());   //Customer Id
                alstWorker.SelText = ObjInvoice.CustName.ToString();  // Customer Name
                txtInvSuffix.Text = ObjInvoice.To__IM_To;  // To
                dtpDate.Value = ObjInvoice.Date__IM_Date;  // Invoice Date
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();  // Prefix
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString(); //Invoice No
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString(); //Invoice No
                txtOtherRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();
                // Staff ComboBox Fill
                int k = 0;
                // Every sales item is compared with the saved account id and there is no break, so
                // if several match, the last one sets the text; with no match the combo text stays
                // as it was.
                for (k = 0; k < cmbsales.Items.Count; k++)
                {
                    Weldano.AmisysItem ObjSales = new Weldano.AmisysItem();
                    ObjSales = (AmisysItem)cmbsales.Items[k];
                    if (ObjSales.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = ObjSales.Text;
                    }
                }
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The check is a case-sensitive string test, so only exactly "True" ticks the box
                // and any other text clears it.
                if (ObjInvoice.Note3__IM_Note3.ToString() == "True")
                {
                    chkDirect.Checked = true;
                }
                else
                {
                    chkDirect.Checked = false;
                }

                #region set Grid data Source
                // The grid is filled before charges and totals are set, so the totals can rely on
                // the loaded rows.
                Fillgv(Id);
                #endregion

                FillSetChargesAndTotal();

                // Only the exact value "View" locks the container; any other SaveFlag leaves it
                // editable.
                if (SaveFlag == "View")
                {
                    gbContainer.Enabled = false;
                }
                else
                {
                    gbContainer.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstWorker.Clear();
                alstSupp.Clear();
                alstGrpItem.Clear();
                alstItem.Clear();

                // The suffix is set after the theme clear, so the clear does not blank the default
                // "P3"; the sales combo is then reloaded.
                txtSuffix.Text = "P3";
                fill_comboSales();
                alstWorker1.Clear();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row is replaced by CurrentRow at once; with no current row, row is null,
                // row.Index throws and the catch shows the error.
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // The row index is kept in the IntRow field so the row being edited can be found
                // again after the controls change.
                IntRow = row.Index;
                int id = 0;
                // An empty column 0 marks the blank row at the end, which is skipped.
                if ((dataGridView1[0, row.Index].Value != null) && (dataGridView1[0, row.Index].Value.ToString() != ""))
                {
                    // Column 10 is read without a null check, so a row lacking the flag throws
                    // here.
                    if (dataGridView1[10, row.Index].Value.ToString() == "I")
                    {
                        // Fill Controls | Without If Can't able to Save If User Click On other row and Click on Direct Save Button
                        Flag = "E";
                        GrpId = int.Parse(dataGridView1[2, row.Index].Value.ToString());
                        string GrpName = dataGridView1[3, row.Index].Value.ToString();
                        cmbgrp.Text = GrpName.ToString();
                        alstItem.SelGroup = GrpName.ToString();
                        alstItem.SelGroupId = GrpId;
                        // The item id and name come from columns 21 and 22 and the small remark
                        // from column 23, none of which Fill_TransactionINvoice writes.
                        id = int.Parse(dataGridView1[21, row.Index].Value.ToString());
                        string itemName = dataGridView1[22, row.Index].Value.ToString();
                        alstItem.SelText = itemName.ToString();
                        alstItem.SelId = id;
                        // Column 30 is the only cell checked for null; every other cell read here
                        // throws through ToString if it is empty.
                        if (dataGridView1[30, row.Index].Value != null)
                        {
                            txtItemRemarks.Text = dataGridView1[30, row.Index].Value.ToString();
                        }
                        txtRemarkMini.Text = dataGridView1[23, row.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[28, row.Index].Value.ToString();
                        txtRate.Text = dataGridView1[34, row.Index].Value.ToString();
                        //image
                        pictureBox1.Image = ABM_6.Properties.Resources.NoPreview;
                        pictureBox1.Image = ((System.Drawing.Image)(dataGridView1[dataGridView1.Columns.Count - 1, row.Index].Value));
                    }
                    else
                    {
                        // The Record Is Exists in the Database.
                    }
                }
                else
                {
                    // You Are Reached at Grid Blank Row So No Need to Read Record, Simply Do Nothing
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same row checks as Fill_Controls_From_GridView, but fills the worker, job, quantity and
        /// serial controls that end in 1.
        /// </summary>
        public void Fill_Controls_From_GridView1()
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                IntRow = row.Index;
                int id = 0;
                if ((dataGridView1[0, row.Index].Value != null) && (dataGridView1[0, row.Index].Value.ToString() != ""))
                {
                    if (dataGridView1[10, row.Index].Value.ToString() == "I")
                    {
                        // Fill Controls | Without If Can't able to Save If User Click On other row and Click on Direct Save Button
                        Flag = "E";

                        // Columns 2 and 3 are read here as worker id and name, while the first
                        // variant reads the same cells as group id and name.
                        alstWorker1.SelId = int.Parse(dataGridView1[2, row.Index].Value.ToString());
                        alstWorker1.SelText = dataGridView1[3, row.Index].Value.ToString();

                        txtIMId1.Text = dataGridView1[16, row.Index].Value.ToString();
                        txtJobNo1.Text = dataGridView1[17, row.Index].Value.ToString();



                        // The date cell is turned into a string and parsed again, so the parse
                        // follows the current culture's date format.
                        dtpjobDate1.Value = Convert.ToDateTime(dataGridView1[18, row.Index].Value.ToString());


                        id = int.Parse(dataGridView1[21, row.Index].Value.ToString());
                        string itemName = dataGridView1[22, row.Index].Value.ToString();
                        alstItem1.SelText = itemName.ToString();
                        alstItem1.SelId = id;

                         // Total, received and pending quantities come from columns 24, 25 and 26,
                         // and the serial number from column 27.
                         txtTotalQty1.Text = dataGridView1[24, row.Index].Value.ToString();
                        txtRcvdQty1.Text = dataGridView1[25, row.Index].Value.ToString();
                        txtPendingQty1.Text = dataGridView1[26, row.Index].Value.ToString();

                        txtSrNo1.Text = dataGridView1[27, row.Index].Value.ToString();

                        if (dataGridView1[30, row.Index].Value != null)
                        {
                            txtItemRemarks1.Text = dataGridView1[30, row.Index].Value.ToString();
                        }
                        txtPcs1.Text = dataGridView1[28, row.Index].Value.ToString();
                        txtRate1.Text = dataGridView1[34, row.Index].Value.ToString();
                        //image
                        pictureBox1.Image = ABM_6.Properties.Resources.NoPreview;
                        pictureBox1.Image = ((System.Drawing.Image)(dataGridView1[dataGridView1.Columns.Count - 1, row.Index].Value));
                    }
                    else
                    {
                        // The Record Is Exists in the Database.
                    }
                }
                else
                {
                    // You Are Reached at Grid Blank Row So No Need to Read Record, Simply Do Nothing
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when a row is about to be deleted: Yes lets the delete go on and may recalculate
        /// the grid, while No cancels it.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                //TO check If user want to Delete Current Row
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        // Arranging SeqNo if Any Record is Delete from DataGridView                      
                        if (blnGridChanged == true)
                        {
                            DataGridViewRow row = new DataGridViewRow();
                            row = dataGridView1.CurrentRow;
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        //Set Cancel Property is True of DataGridViewRowCancelEventArgs ,To Cancel Current Row Delete Operation
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each "I" row gets its own index in column 0; for rows 0 "I", 1 other and 2 "I" the
        /// numbers become 0, unchanged and 2. Rows.Count includes every row, so a row with a null
        /// flag throws and stops the renumbering.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long gridRecord;
                gridRecord = dataGridView1.Rows.Count;
                for (int i = 0; i < gridRecord; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // To set focus on Item list
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// strPerc must hold at least four commas; its five fields are advalorem, cash percent,
        /// MRP, HSN code and MRP type, in that order.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string NodeId = "";
                NodeId = strPerc;
                string row;
                #region 1

                // Each step takes the text before the first comma and keeps the text after it. For
                // "5,2.5,100,1234,#" this gives "5", 2.5, "100", "1234" and "#". With fewer than
                // four commas IndexOf returns -1 and Substring throws.
                row = NodeId.Substring(0, NodeId.IndexOf(','));
                // The length NodeId.Length - row.Length - 1 is exactly the text after the comma;
                // for "5,2.5" it is 5 - 1 - 1 = 3, which gives "2.5".
                NodeId = NodeId.Substring(NodeId.IndexOf(',') + 1, NodeId.Length - row.Length - 1);
                // Advalorem | 5
                string advalorem = row;

                row = NodeId.Substring(0, NodeId.IndexOf(','));
                NodeId = NodeId.Substring(NodeId.IndexOf(',') + 1, NodeId.Length - row.Length - 1);
                // Csh/Perc | 7
                double CashPerc = Convert.ToDouble(row);

                row = NodeId.Substring(0, NodeId.IndexOf(','));
                NodeId = NodeId.Substring(NodeId.IndexOf(',') + 1, NodeId.Length - row.Length - 1);
                //  MRP | 9
                string MRP = row;
                
                row = NodeId.Substring(0, NodeId.IndexOf(','));
                NodeId = NodeId.Substring(NodeId.IndexOf(',') + 1, NodeId.Length - row.Length - 1);
                //HsnCode |
                string HsnCode = row;

                //MType |
                string MRPType = NodeId;
                #endregion

                #region 1
                dataGridView1[31, intRow].Value = (object)(advalorem);
                #endregion

                // Cash percent goes into column 5 and the HSN code into column 2, the same cells
                // that hold item name and group id in Fill_TransactionINvoice.
                dataGridView1[5, intRow].Value = (object)(CashPerc.ToString());
                dataGridView1[34, intRow].Value = (object)(MRP);
                dataGridView1[2, intRow].Value = (object)(HsnCode);
                
                #region 1
                // "#" means no suffix; any other type is appended, so MRP "100" with type "/m"
                // becomes "100/m".
                if (MRPType == "#")
                {
                    dataGridView1[34, intRow].Value = (object)(MRP);
                }
                else
                {
                    dataGridView1[34, intRow].Value = (object)(MRP + MRPType);

                }
                #endregion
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
