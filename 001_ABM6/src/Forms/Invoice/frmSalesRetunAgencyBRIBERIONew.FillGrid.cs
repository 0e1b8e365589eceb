/*
 * Loads a saved invoice's item lines into dataGridView1 and its pending reference rows into
 * DataGridView2, and copies a chosen item row back into the entry controls for editing. Fillgv
 * reads the item lines by invoice id and marks each inserted row with "I" in column 10. It then
 * fills the second grid, matching each reference detail to the account ids held in row 0 of
 * columns 11 to 18. The double-click handler acts only on those "I" rows: it records the row index
 * and ids in form members, then calls Fill_Trandata, which copies the current row's cells into the
 * group, item, unit, quantity, rate and text boxes. Members such as blnGridChanged, Introw,
 * SaveFlag and Flag are shared between these methods, and every method except ReversSetChargesPerc
 * catches any exception, shows it in a message box and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_reference;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyBRIBERIONew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills both grids for invoice Id. Each item line is inserted at index i + 1, so row 0
        /// stays above the items and the first line lands at row 1 with serial 1 in column 0. This
        /// method does not clear dataGridView1 before inserting.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                int obj;
                int op;
                ItemGroup objGrp = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                List<InvoiceTransaction> objTItem = new List<InvoiceTransaction>();
                // An empty list skips the loop, so txtP and txtTotal keep their earlier text, and
                // that text still feeds DataGridView2 below.
                objTItem = Program.ObjInvoiceDL.ReadInvoiceItem(Id, 0);
                // blnGridChanged stays false while rows are written and becomes true only after
                // the grid calculation. If an exception is thrown before then, the catch leaves it
                // false.
                blnGridChanged = false;

                for (int i = 0; i < objTItem.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Each line needs two more lookups: the item record for its group number, then
                    // the group record for the name shown in column 3. Convert.ToInt32 throws on
                    // an id outside int range, which ends the fill through the catch.
                    obj = Convert.ToInt32(objTItem[i].ItemId__IT_ItemId.ToString());
                    objItem = Program.ObjItemDL.ReadItem(obj);
                    op = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    objGrp = Program.ObjItemDL.ReadGrpItem(op);
                    // Column 1 holds the invoice id rather than a per-line value, so each row
                    // inserted by one fill shows the same Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = op;
                    dataGridView1[3, i + 1].Value = objGrp.Name__IM_ItemName;
                    dataGridView1[4, i + 1].Value = objTItem[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objTItem[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = objTItem[i].UnitId__IT_UnitId.ToString();
                    // Column 10 set to "I" is the marker that the double-click handler and
                    // Fill_Controls_From_GridView test before they read a row.
                    dataGridView1[10, i + 1].Value = "I";
                    // Column 11 gets the line's flag value. The double-click handler later parses
                    // this cell as an int into UpdateSrNo, so a non-numeric flag makes that parse
                    // throw.
                    dataGridView1[11, i + 1].Value = objTItem[i].Flag__IT_Flag.ToString();
                    dataGridView1[12, i + 1].Value = objTItem[i].Desc2__IT_Desc2;
                    dataGridView1[27, i + 1].Value = objTItem[i].Desc1__IT_Desc1;
                    dataGridView1[25, i + 1].Value = objTItem[i].Desc3__IT_Desc3;
                    dataGridView1[26, i + 1].Value = objTItem[i].Desc4__IT_Desc4;
                    // Cut, stock quantity, invoice quantity, pieces and metres are stored as
                    // doubles by converting through their string form. Fill_Trandata later reads
                    // column 32 back into txtQty.
                    dataGridView1[30, i + 1].Value = Convert.ToDouble(objTItem[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = Convert.ToDouble(objTItem[i].StockQty__IT_StockQty.ToString());
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objTItem[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objTItem[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objTItem[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[34, i + 1].Value = objTItem[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objTItem[i].SubTotal__IT_SubTotal.ToString();

                    // txtP and txtTotal are read from whatever row is last in the grid after this
                    // insert. They are overwritten on each pass, so only the values after the
                    // final line remain.
                    int h = dataGridView1.Rows.Count;
                    txtP.Text = (dataGridView1[28, h - 1].Value.ToString());
                    txtTotal.Text = (dataGridView1[35, h - 1].Value.ToString());
                }
                // Runs once all lines are in, with the grid passed by reference. txtTotal was
                // captured before this call, so any value the call writes to column 35 is not
                // reflected in txtTotal here.
                Weldano.AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                blnGridChanged = true;


                List<referenceM> objItems = new List<referenceM>();
                // Pending references are fetched for the selected supplier and customer ids, the
                // "I" type and this invoice, with each SelId passed as a string.
                objItems = Program.ObjInvoiceDL.Read_Pending_references_EditAgencyPYMTSVT(alstSupplier1.SelId.ToString(), alstCustomer1.SelId.ToString(), "I", Id, 0);

                int count = objItems.Count;

                // Set_DataGridView has to leave at least two rows. Row 1 receives the total below,
                // and row 0 must hold values in columns 11 to 18, because the matching loop calls
                // ToString on them and a null cell throws.
                Set_DataGridView();
                // An empty txtTotal puts 0 in row 1, column 11. Text that double.Parse cannot read
                // throws, and the catch reports it.
                if (txtTotal.Text.Length > 0)
                    DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                else
                    DataGridView2[11, 1].Value = 0;

                for (int i = 0; i < count; i++)
                {
                    // Each reference is inserted at Count - 1, just above the current last row, so
                    // that row stays at the bottom. Example: with rows 0 and 1, the first
                    // reference goes in at 1 and the old row 1 moves to 2; the next goes in at 2
                    // and that row moves to 3.
                    int rowcount = DataGridView2.Rows.Count - 1;

                    DataGridView2.Rows.Insert(rowcount, 1);
                    DataGridView2[0, rowcount].Value = "I";
                    // Column 1 of each inserted row is replaced by a new checkbox cell so the row
                    // can be ticked; it starts unticked.
                    DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                    DataGridView2.Rows[rowcount].Cells[1] = chk;
                    DataGridView2[1, rowcount].Value = false;
                    DataGridView2[2, rowcount].Value = objItems[i].Id__R_Id;
                    DataGridView2[3, rowcount].Value = objItems[i].Type__R_Type;
                    DataGridView2[4, rowcount].Value = objItems[i].No__R_No;
                    DataGridView2[5, rowcount].Value = "";
                    DataGridView2[6, rowcount].Value = objItems[i].Date__R_Date.ToShortDateString();
                    DataGridView2[7, rowcount].Value = "";
                    DataGridView2[8, rowcount].Value = objItems[i].Amount__R_Amt;
                    DataGridView2[9, rowcount].Value = objItems[i].TotalAmountRcvd;
                    DataGridView2[10, rowcount].Value = objItems[i].AmountPending;
                    DataGridView2.Rows[rowcount].DefaultCellStyle.BackColor = Color.Pink;

                    // Each detail amount goes into the first of columns 11 to 18 whose row-0 value
                    // equals its account id as text. Only a match in column 11 ticks the row's
                    // checkbox. A detail matching none of the eight columns is dropped, and if two
                    // details share an account, the later one overwrites the cell. Example: with
                    // 40 in row 0 of column 13, a detail with account 40 and amount 250 puts 250
                    // in column 13 of this row.
                    for (int k = 0; k < objItems[i].ItemDetail.Count; k++)
                    {
                        if (objItems[i].ItemDetail[k].AccId__R_AccId.ToString() == DataGridView2[11, 0].Value.ToString())
                        {
                            DataGridView2[11, rowcount].Value = objItems[i].ItemDetail[k].Amt__R_Amt;
                            DataGridView2[1, rowcount].Value = true;
                        }
                        else if (objItems[i].ItemDetail[k].AccId__R_AccId.ToString() == DataGridView2[12, 0].Value.ToString())
                        {
                            DataGridView2[12, rowcount].Value = objItems[i].ItemDetail[k].Amt__R_Amt;                            
                        }
                        else if (objItems[i].ItemDetail[k].AccId__R_AccId.ToString() == DataGridView2[13, 0].Value.ToString())
                        {
                            DataGridView2[13, rowcount].Value = objItems[i].ItemDetail[k].Amt__R_Amt;
                        }
                        else if (objItems[i].ItemDetail[k].AccId__R_AccId.ToString() == DataGridView2[14, 0].Value.ToString())
                        {
                            DataGridView2[14, rowcount].Value = objItems[i].ItemDetail[k].Amt__R_Amt;
                        }
                        else if (objItems[i].ItemDetail[k].AccId__R_AccId.ToString() == DataGridView2[15, 0].Value.ToString())
                        {
                            DataGridView2[15, rowcount].Value = objItems[i].ItemDetail[k].Amt__R_Amt;
                        }
                        else if (objItems[i].ItemDetail[k].AccId__R_AccId.ToString() == DataGridView2[16, 0].Value.ToString())
                        {
                            DataGridView2[16, rowcount].Value = objItems[i].ItemDetail[k].Amt__R_Amt;
                        }
                        else if (objItems[i].ItemDetail[k].AccId__R_AccId.ToString() == DataGridView2[17, 0].Value.ToString())
                        {
                            DataGridView2[17, rowcount].Value = objItems[i].ItemDetail[k].Amt__R_Amt;
                        }
                        else if (objItems[i].ItemDetail[k].AccId__R_AccId.ToString() == DataGridView2[18, 0].Value.ToString())
                        {
                            DataGridView2[18, rowcount].Value = objItems[i].ItemDetail[k].Amt__R_Amt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole method, so rows already inserted stay in the grids.
                // The message carries the form name, method name, exception text and source, and
                // it is both shown and logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Starts editing of the double-clicked item row. The button caption becomes Edit before
        /// any check and the row index goes into Introw; for rows marked "I", the ids and serial
        /// then go into form members before Fill_Trandata loads the controls. A row without "I" in
        /// column 10 changes only the caption and Introw, and a null in that cell throws and is
        /// reported by the catch.
        /// </summary>
        void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                DataGridViewRow dvrow = new DataGridViewRow();
                dvrow = dataGridView1.CurrentRow;
                Introw = dvrow.Index;
                if (dataGridView1[10, Introw].Value.ToString() == "I")
                {
                    // With SaveFlag "New", GroupId is read from column 2. Otherwise GroupId
                    // receives the row index and SaveFlag is set to "Edit". In both cases
                    // UpdateSrNo comes from column 11, which Fillgv fills with the line's flag.
                    if (SaveFlag == "New")
                    {
                        GroupId = Convert.ToInt64(dataGridView1[2, dvrow.Index].Value.ToString());
                        ItemId = Convert.ToInt64(dataGridView1[4, dvrow.Index].Value.ToString());
                        UpdateSrNo = int.Parse(dataGridView1[11, dvrow.Index].Value.ToString());
                        SaveFlag = "New";
                        Flag = "E";
                        Fill_Trandata(ItemId, GroupId);
                        // Focus returns whether the grid took focus, so the row's first cell is
                        // selected only when it did.
                        dataGridView1[0, dvrow.Index].Selected = dataGridView1.Focus();
                    }
                    else
                    {
                        GroupId = dvrow.Index;
                        ItemId = Convert.ToInt64(dataGridView1[4, dvrow.Index].Value.ToString());
                        UpdateSrNo = int.Parse(dataGridView1[11, dvrow.Index].Value.ToString());
                        SaveFlag = "Edit";
                        Flag = "E";
                        Fill_Trandata(ItemId, GroupId);
                        dataGridView1[0, dvrow.Index].Selected = dataGridView1.Focus();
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
        /// Copies the current item row back into the group, item, quantity, rate and remarks
        /// controls and sets Flag to "E"; unlike Fill_Trandata, it leaves the unit, bale and size
        /// boxes alone. Rows whose column 10 is null, empty or anything other than "I" leave the
        /// controls unchanged, and a missing current row throws into the catch.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dvrow = new DataGridViewRow();
                dvrow = dataGridView1.CurrentRow;

                if (dataGridView1[10, dvrow.Index].Value != null && dataGridView1[10, dvrow.Index].Value.ToString() != "")
                {

                    if (dataGridView1[10, dvrow.Index].Value.ToString() == "I")
                    {
                        Introw = dvrow.Index;
                        // int.Parse throws on an empty or out-of-range group id, and the catch
                        // then reports it before any control has changed.
                        GrpId = int.Parse(dataGridView1[2, dvrow.Index].Value.ToString());
                        string GRPName = dataGridView1[3, dvrow.Index].Value.ToString();
                        cmbGroup.Text = GRPName.ToString();
                        int ItId = int.Parse(dataGridView1[4, dvrow.Index].Value.ToString());
                        string ItName = dataGridView1[5, dvrow.Index].Value.ToString();
                        alstItem.SelText = ItName.ToString();
                        alstItem.SelId = ItId;
                        // Quantity comes from column 32 and rate from column 34, and a null in
                        // either throws. A null remark in column 12 becomes empty text instead.
                        txtQty.Text = dataGridView1[32, dataGridView1.CurrentRow.Index].Value.ToString();
                        txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                        if (dataGridView1[12, dataGridView1.CurrentRow.Index].Value == null)
                        {
                            txtItemRemarks.Text = "";
                        }
                        else
                        {
                            txtItemRemarks.Text = dataGridView1[12, dataGridView1.CurrentRow.Index].Value.ToString();
                        }
                        Flag = "E";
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
        /// Loads the current row of dataGridView1 into the item entry controls, reading every value
        /// from that row's cells. GrpId is overwritten from column 2, and because it is the
        /// parameter, that change stays inside this call. The New and Edit branches run the same
        /// steps, so a change to one has to be copied to the other to keep them alike.
        /// </summary>
        public void Fill_Trandata(long ItemId, long GrpId)
        {
            try
            {
                ABM6_Invoice.Defination.Invoice objInv;
                DataGridViewRow dvrow;
                int currow;
                string strGrp;
                int Itm;
                string ItemName;
                if (SaveFlag == "New")
                {
                    objInv = new ABM6_Invoice.Defination.Invoice();
                    dvrow = new DataGridViewRow();
                    dvrow = dataGridView1.CurrentRow;
                    currow = dvrow.Index;
                    GrpId = int.Parse(dataGridView1[2, dvrow.Index].Value.ToString());
                    strGrp = dataGridView1[3, dvrow.Index].Value.ToString();
                    cmbGroup.Text = strGrp.ToString();
                    Itm = int.Parse(dataGridView1[4, dvrow.Index].Value.ToString());
                    ItemName = dataGridView1[5, dvrow.Index].Value.ToString();
                    alstItem.SelText = ItemName.ToString();
                    alstItem.SelId = Itm;
                    // The unit is chosen by scanning cmbUnit for an item whose Value equals the
                    // number in column 6. If several items match, the last one sets the text; with
                    // no match or an empty cell, cmbUnit keeps its current text. Each item must be
                    // an AmisysItem or the cast throws.
                    if (dataGridView1[6, dvrow.Index].Value != null && dataGridView1[6, dvrow.Index].Value.ToString() != "")
                    {
                        int UnitNo = int.Parse(dataGridView1[6, dvrow.Index].Value.ToString());
                        for (int i = 0; i < cmbUnit.Items.Count; i++)
                        {
                            AmisysItem obi = new AmisysItem();
                            obi = (AmisysItem)cmbUnit.Items[i];
                            if (obi.Value == UnitNo)
                            {
                                cmbUnit.Text = obi.Text;
                            }
                        }
                    }
                    txtQty.Text = dataGridView1[32, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    // Null cells in columns 27, 25 and 12 clear their boxes. txtBales and
                    // txtTBaleno, however, are written only when columns 30 and 26 are non-null,
                    // and otherwise they keep the text they already had.
                    if (dataGridView1[27, dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtItemBale.Text = "";
                    }
                    else
                    {
                        txtItemBale.Text = dataGridView1[27, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    if (dataGridView1[25, dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtSize.Text = "";
                    }
                    else
                    {
                        txtSize.Text = dataGridView1[25, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    if (dataGridView1[30, dataGridView1.CurrentRow.Index].Value != null)
                    {
                        txtBales.Text = dataGridView1[30, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    if (dataGridView1[26, dataGridView1.CurrentRow.Index].Value != null)
                    {
                        txtTBaleno.Text = dataGridView1[26, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    if (dataGridView1[12, dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtItemRemarks.Text = "";
                    }
                    else
                    {
                        txtItemRemarks.Text = dataGridView1[12, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                }
                else
                {
                    objInv = new ABM6_Invoice.Defination.Invoice();
                    dvrow = new DataGridViewRow();
                    dvrow = dataGridView1.CurrentRow;
                    currow = dvrow.Index;
                    GrpId = int.Parse(dataGridView1[2, dvrow.Index].Value.ToString());
                    strGrp = dataGridView1[3, dvrow.Index].Value.ToString();
                    cmbGroup.Text = strGrp.ToString();
                    Itm = int.Parse(dataGridView1[4, dvrow.Index].Value.ToString());
                    ItemName = dataGridView1[5, dvrow.Index].Value.ToString();
                    alstItem.SelText = ItemName.ToString();
                    alstItem.SelId = Itm;
                    if (dataGridView1[6, dvrow.Index].Value != null && dataGridView1[6, dvrow.Index].Value.ToString() != "")
                    {
                        int UnitNo = int.Parse(dataGridView1[6, dvrow.Index].Value.ToString());
                        for (int i = 0; i < cmbUnit.Items.Count; i++)
                        {
                            AmisysItem obi = new AmisysItem();
                            obi = (AmisysItem)cmbUnit.Items[i];
                            if (obi.Value == UnitNo)
                            {
                                cmbUnit.Text = obi.Text;
                            }
                        }
                    }
                    // As in the New branch, a null in column 32 or 34 throws and the catch reports
                    // it with this method's name.
                    txtQty.Text = dataGridView1[32, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    if (dataGridView1[27, dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtItemBale.Text = "";
                    }
                    else
                    {
                        txtItemBale.Text = dataGridView1[27, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    if (dataGridView1[25, dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtSize.Text = "";
                    }
                    else
                    {
                        txtSize.Text = dataGridView1[25, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    if (dataGridView1[30, dataGridView1.CurrentRow.Index].Value != null)
                    {
                        txtBales.Text = dataGridView1[30, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    if (dataGridView1[26, dataGridView1.CurrentRow.Index].Value != null)
                    {
                        txtTBaleno.Text = dataGridView1[26, dataGridView1.CurrentRow.Index].Value.ToString();
                    }
                    if (dataGridView1[12, dataGridView1.CurrentRow.Index].Value == null)
                    {
                        txtItemRemarks.Text = "";
                    }
                    else
                    {
                        txtItemRemarks.Text = dataGridView1[12, dataGridView1.CurrentRow.Index].Value.ToString();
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
        /// Splits a comma-separated string into five parts and writes them into row intRow. The
        /// first part goes to column 31, the second (parsed as a double) to column 5 and the fourth
        /// to column 2. The third goes to column 34, joined with the fifth unless the fifth is
        /// exactly "#". Example: "A,2.50,10,7,x" gives "A", "2.5", "7" and "10x"; with "#" as the
        /// fifth part, column 34 gets "10". There is no catch here, so exceptions reach the caller.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            string strTemp = "";
            strTemp = strPerc;
            string strtemp2 = strTemp.Substring(0, strTemp.IndexOf(','));
            // Each step keeps the text after the first comma. The length Length - part.Length - 1
            // is exactly what follows it, because the part ends at that comma. With fewer than
            // four commas, IndexOf returns -1 and Substring(0, -1) throws
            // ArgumentOutOfRangeException.
            strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, (strTemp.Length - strtemp2.Length - 1));
            string strtemp3 = strTemp.Substring(0, strTemp.IndexOf(','));
            strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, (strTemp.Length - strtemp3.Length - 1));
            double no = Convert.ToDouble(strtemp3);
            string strtemp4 = strTemp.Substring(0, strTemp.IndexOf(','));
            strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, (strTemp.Length - strtemp4.Length - 1));
            string strtemp5;
            string strtemp6 = strTemp.Substring(0, strTemp.IndexOf(','));
            // After four cuts, the rest is the fifth part including any further commas, so
            // "a,b,c,d,e,f" leaves "e,f".
            strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, (strTemp.Length - strtemp6.Length - 1));

            strtemp5 = strTemp;

            dataGridView1[31, intRow].Value = strtemp2;
            dataGridView1[5, intRow].Value = no.ToString();
            dataGridView1[34, intRow].Value = strtemp4;
            dataGridView1[2, intRow].Value = strtemp6;

            // Only an exact "#" suppresses the suffix. An empty fifth part, from a string ending
            // in a comma, also leaves column 34 holding the third part alone.
            if (strtemp5 == "#")
            {
                dataGridView1[34, intRow].Value = strtemp4;
            }
            else
            {
                dataGridView1[34, intRow].Value = strtemp4 + strtemp5;
            }

        }
    }
}
