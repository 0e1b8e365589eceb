/*
 * Loads a saved jobwork-out record into the form for editing or viewing, and can also fill the
 * item grid from a list of challans. Fill_ControlsWithData reads every record stored under one id
 * and treats the first as the main record, which fills the header controls and grids. It then
 * rebuilds the process checklist and shows a tab page for each process whose flag is "T". Each
 * such tab is filled from the record whose sales account equals that process's account in
 * Program.oGlobal. AddColumns rebuilds the grid columns from named layouts, and each method
 * catches its own exceptions, shows them and writes them to the exception log.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.Process {
    public partial class frmJobworkOutNewForBELSAREX : Form {

        /// <summary>
        /// Rebuilds the columns of the six item grids from the shared "JobworkOutNew" layout, and
        /// the columns of dg1 and dg2 from their own layouts. Of the six grids, only dataGridView1
        /// has its rows cleared explicitly. Fill_TransactionINvoice calls this first, so any
        /// earlier content of dataGridView1 is gone before new lines are written.
        /// </summary>
        public void AddColumns() {
            try {

                // All six grid flags are false before any grid is touched. They are set back to
                // true only after the sixth grid is done.
                blnGridChanged = false;
                blnGridChanged2 = false;
                blnGridChanged3 = false;
                blnGridChanged4 = false;

                blnGridChanged5 = false;
                blnGridChanged6 = false;

                // Rows are cleared before columns so the grid is empty when the new layout is
                // applied.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // SetGridViewList takes the grid by ref and builds its columns from the named
                // layout. FullRowSelect is set both before and after the call, so the grid ends in
                // full-row mode whatever the layout applies.
                AmiGridView.SetGridViewList("JobworkOutNew", ref this.dataGridView1);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With AllowUserToAddRows on, the grid keeps a blank new row at its end after the
                // rebuild.
                dataGridView1.AllowUserToAddRows = true;
                // Every grid gets the same 8-point regular Microsoft Sans Serif font for its
                // cells.
                dataGridView1.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);

                dataGridView2.Columns.Clear();
                dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JobworkOutNew", ref this.dataGridView2);
                dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView2.AllowUserToAddRows = true;
                dataGridView2.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);

                dataGridView3.Columns.Clear();
                dataGridView3.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JobworkOutNew", ref this.dataGridView3);
                dataGridView3.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView3.AllowUserToAddRows = true;
                dataGridView3.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);

                dataGridView4.Columns.Clear();
                dataGridView4.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JobworkOutNew", ref this.dataGridView4);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView4.AllowUserToAddRows = true;
                dataGridView4.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);

                dataGridView5.Columns.Clear();
                dataGridView5.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JobworkOutNew", ref this.dataGridView5);
                dataGridView5.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView5.AllowUserToAddRows = true;
                dataGridView5.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);

                dataGridView6.Columns.Clear();
                dataGridView6.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JobworkOutNew", ref this.dataGridView6);
                dataGridView5.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView6.AllowUserToAddRows = true;
                dataGridView6.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);

                // These are restored only on the success path. If any layout call above throws,
                // the catch block leaves all six flags false.
                blnGridChanged = true;
                blnGridChanged2 = true;
                blnGridChanged3 = true;
                blnGridChanged4 = true;

                blnGridChanged5 = true;
                blnGridChanged6 = true;

                // The colour grid and the manual grid are rebuilt after the flags are restored,
                // each from its own layout name. Their add-row setting and font are left as the
                // layout sets them.
                dg1.Columns.Clear();
                dg1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JobworkOutColorNew", ref this.dg1);

                dg2.Columns.Clear();
                dg2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JobworkOutManualNew", ref this.dg2);

            } catch (Exception ex) {
                // Every method in this file uses this same handler. The message reads "Err ~ <form
                // name> ~  <method>()  :   <message> Source : <source>", is shown to the user, and
                // is then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user whether a duplicate item should be allowed. Answering No returns at once.
        /// </summary>
        public void Duplicate_ItemEntry() {
            try {
                DialogResult dgresult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dgresult == DialogResult.No)
                    return;
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the header controls from the first challan in the list, then fills the item grid
        /// from all of them. An empty list makes the index 0 reads throw; the catch below handles
        /// this, so no controls change.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan) {
            try {
                int count = ObjChallan.Count;
                string ChallanNo = "";
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                // The customer id is parsed from its string form with int.Parse. A value outside
                // the int range throws and is logged, and the remaining header fields stay
                // unfilled.
                alstWorker.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                // Joins every challan number with a trailing comma after each. For example,
                // challans 12 and 15 give "12,15,".
                for (int j = 0; j < count; j++) {
                    ChallanNo = ChallanNo + ObjChallan[j].ChallanNo__IM_ChallanNo.ToString() + ",";
                }

                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The same list is passed on, so the grid shows the lines of every challan, not
                // only the first one.
                Fill_TransactionINvoice(ObjChallan);

            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Writes challan item lines into dataGridView1. The lines of every challan follow one
        /// another from row 1 on, and column 0 holds their running 1-based serial.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran) {
            try {
                int count = ObjlstChallanTran.Count;
                int itemid, GroupId;
                // These starting instances are replaced by the data-layer reads inside the loop on
                // every line.
                ItemGroup objItemGroup = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                this.AddColumns();
                // GridRow is incremented before each insert, so the first line goes to index 1
                // with serial 1.
                int GridRow = 0;
                for (int j = 0; j < count; j++)                 
                {
                    for (int i = 0; i < ObjlstChallanTran[j].ItemDetail.Count; i++)
                    {
                        // The insert index keeps counting across challans, so a later challan's
                        // lines follow the earlier ones.
                        GridRow++;
                        // Example: two challans with 2 and 3 item lines give five inserts at
                        // indices 1 to 5, with serials 1 to 5 in column 0.
                        dataGridView1.Rows.Insert(GridRow, 1);
                        dataGridView1[0, GridRow].Value = GridRow;
                        // Each line costs two lookups. The item is read by its id, then its group
                        // number is used to read the group whose name goes into column 3.
                        itemid = Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        objItem = Program.ObjItemDL.ReadItem(itemid);
                        GroupId = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                        objItemGroup = Program.ObjItemDL.ReadGrpItem(GroupId);
                        // Columns 1 and 10 get the fixed values "1" and "I" on every line written
                        // here.
                        dataGridView1[1, GridRow].Value = "1";
                        dataGridView1[2, GridRow].Value = GroupId;
                        dataGridView1[3, GridRow].Value = objItemGroup.Name__IM_ItemName;
                        dataGridView1[4, GridRow].Value = ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, GridRow].Value = ObjlstChallanTran[j].ItemDetail[i].ItemName.ToString();
                        dataGridView1[10, GridRow].Value = "I";
                        dataGridView1[6, GridRow].Value = ObjlstChallanTran[j].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, GridRow].Value = ObjlstChallanTran[j].ItemDetail[i].Desc2__IT_Desc2;
                        dataGridView1[32, GridRow].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, GridRow].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, GridRow].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, GridRow].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, GridRow].Value = "Mtrs.";
                        // Rate and subtotal are stored as strings, unlike the quantity columns,
                        // which hold doubles.
                        dataGridView1[34, GridRow].Value = ObjlstChallanTran[j].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, GridRow].Value = ObjlstChallanTran[j].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    }
                }
               
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the record set for Id and fills the form. Element 0 becomes ObjInvoice and drives
        /// the header and the process flags. An empty result throws at index 0 and is logged before
        /// any control changes.
        /// </summary>
        public void Fill_ControlsWithData(long Id) {
            try {
                ObjInvoiceListEdit = ObjJobworkDL.Read_JobworkNew_BELSAREX(Id);
                ObjInvoice = ObjInvoiceListEdit[0];
                // The id goes through Convert.ToInt64 before ToString, so the text box shows a
                // whole number.
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstWorker.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjInvoice.CustName.ToString();
                txtInvSuffix.Text = ObjInvoice.To__IM_To.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();

                // Every combo item is cast to AmisysItem and compared by Value with the stored
                // sales account. The loop does not stop on a match, so if several items share that
                // Value, the last one's Text is shown. If none match, the combo text is left as it
                // was.
                for (int k = 0; k < cmbsales.Items.Count; k++) {
                    var ObjSalesItem = new Weldano.AmisysItem();
                    ObjSalesItem = (Weldano.AmisysItem)cmbsales.Items[k];
                    if (ObjSalesItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId) {
                        cmbsales.Text = ObjSalesItem.Text;
                    }
                }
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo;
                // The date guard skips the default DateTime value, which the picker would refuse.
                if (ObjInvoice.LRDate__IM_LRDate.Date != DateTime.MinValue) {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                // The selector gets its id and name straight from the record, with no lookup.
                alstItem.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstItem.SelText = ObjInvoice.HasteName;
                // The charge fields map to the text boxes as follows: Chrg5 to rate, Chrg1 to
                // required pieces, Chrg2 to cut metres, Chrg9 to EX rate. The process-tab loaders
                // below use the same mapping.
                txtRate.Text = ObjInvoice.Chrg5Amt__IM_Chrg5Amt.ToString();
                txtrequiredPcs.Text = ObjInvoice.Chrg1Amt__IM_Chrg1Amt.ToString();
                txtCutM.Text = ObjInvoice.Chrg2Amt__IM_Chrg2Amt.ToString();
                txtEXRate.Text = ObjInvoice.Chrg9Amt__IM_Chrg9Amt.ToString();
                // The grids are filled before the checklist and tabs are rebuilt. Fillgv and
                // Fillgv_Extra take the same record id, and FillGv_Temp takes no arguments.
                Fillgv(Id);
                FillGv_Temp();
                Fillgv_Extra(Id);
                // The checklist is rebuilt from scratch. "Stitched" always comes first and is
                // checked, followed by the five process entries in a fixed order, each checked
                // from its flag below.
                checkedListBox1.Items.Clear();
                checkedListBox1.Items.Add(new AmisysItem("Stitched", Program.oGlobal.Jobout, "S",0), true);
                // All five process tabs are removed first, then added back only for flagged
                // processes. The visible tab order therefore follows the flag checks below. For
                // example, with HandWork and Manual flagged, tabPage2 then tabPage4 are added
                // after the pages that remain.
                Tabcontrol1.TabPages.Remove(tabPage2);
                Tabcontrol1.TabPages.Remove(tabPage3);
                Tabcontrol1.TabPages.Remove(tabPage4);
                Tabcontrol1.TabPages.Remove(tabPage5);
                Tabcontrol1.TabPages.Remove(tabPage11);      

                // Only the exact string "View" disables saving; any other value enables it.
                if (SaveFlag == "View") {
                    btnSave.Enabled = false;
                } else {
                    btnSave.Enabled = true;
                }
                // Each id stays 0 unless a record in the set carries the matching process account.
                // A value above 0 is what later allows that tab's loader to run.
                long id1 = 0;
                long id2 = 0;
                long id3 = 0;
                long id4 = 0;
                long id5 = 0;
                // Sorts the loaded records by sales account into the per-process fields. Because
                // of the else-if chain, a record lands in the first slot whose account equals its
                // own. If two records share an account, the later one wins. The fourth account
                // fills ObjInvoice5 and the fifth fills ObjInvoice6. The main record at index 0 is
                // also tested, so it can fill a slot too.
                for (int k = 0; k < ObjInvoiceListEdit.Count; k++) {
                    if (ObjInvoiceListEdit[k].SalesAccId__IM_SalesAccId == Program.oGlobal.Process1OutAcc) {
                        id1 = ObjInvoiceListEdit[k].SalesAccId__IM_SalesAccId;
                        ObjInvoice1 = ObjInvoiceListEdit[k];                  
                    }
                    else if (ObjInvoiceListEdit[k].SalesAccId__IM_SalesAccId == Program.oGlobal.Process2OutAcc) {
                        id2 = ObjInvoiceListEdit[k].SalesAccId__IM_SalesAccId;
                        ObjInvoice2 = ObjInvoiceListEdit[k];                       
                    }
                    else if (ObjInvoiceListEdit[k].SalesAccId__IM_SalesAccId == Program.oGlobal.Process3OutAcc) {
                        id3 = ObjInvoiceListEdit[k].SalesAccId__IM_SalesAccId;
                        ObjInvoice3 = ObjInvoiceListEdit[k];                       
                    }
                    else if (ObjInvoiceListEdit[k].SalesAccId__IM_SalesAccId == Program.oGlobal.Process4OutAcc) {
                        id4 = ObjInvoiceListEdit[k].SalesAccId__IM_SalesAccId;
                        ObjInvoice5 = ObjInvoiceListEdit[k];                       
                    }
                    else if (ObjInvoiceListEdit[k].SalesAccId__IM_SalesAccId == Program.oGlobal.Process5OutAcc) {
                        id5 = ObjInvoiceListEdit[k].SalesAccId__IM_SalesAccId;
                        ObjInvoice6 = ObjInvoiceListEdit[k];                       
                    }

                }

                // A flag of "T" checks the HandWork entry and shows its tab. The tab is filled
                // only if a HandWork record was found above; otherwise the tab appears but its
                // loader is not called.
                if (ObjInvoice.Note1__IM_Note1 == "T") {                    
                    checkedListBox1.Items.Add(new AmisysItem("HandWork", Program.oGlobal.Process1OutAcc, "H",0), true);
                    Tabcontrol1.TabPages.Add(tabPage2);
                    if (id1 > 0) {
                        // The found record's own Id is passed, not the Id that opened the form, so
                        // its grid loads that record's lines.
                        Fill_ControlsWithData2(ObjInvoice1.Id__IM_Id);
                    }
                }
                else {
                    checkedListBox1.Items.Add(new AmisysItem("HandWork", Program.oGlobal.Process1OutAcc, "H",0), false);
                }

                // Embroidery follows the same pattern, with the flag in Note2, tabPage3 and the
                // record in ObjInvoice2.
                if (ObjInvoice.Note2__IM_Note2 == "T") {
                    checkedListBox1.Items.Add(new AmisysItem("Emberoidery", Program.oGlobal.Process2OutAcc, "E",0), true);
                    Tabcontrol1.TabPages.Add(tabPage3);
                    if (id2 > 0) {
                        Fill_ControlsWithData3(ObjInvoice2.Id__IM_Id);
                    }
                }
                else {
                    checkedListBox1.Items.Add(new AmisysItem("Emberoidery", Program.oGlobal.Process2OutAcc, "E",0), false);
                }

                // Manual follows the same pattern, with the flag in Note3, tabPage4 and the record
                // in ObjInvoice3.
                if (ObjInvoice.Note3__IM_Note3 == "T") {
                    checkedListBox1.Items.Add(new AmisysItem("Manual", Program.oGlobal.Process3OutAcc, "M",0), true);
                    Tabcontrol1.TabPages.Add(tabPage4);
                    if (id3 > 0) {
                        Fill_ControlsWithData4(ObjInvoice3.Id__IM_Id);
                    }
                }
                else {
                    checkedListBox1.Items.Add(new AmisysItem("Manual", Program.oGlobal.Process3OutAcc, "M",0), false);
                }

                // The last two flags come from Remarks2 and Remarks3 rather than Note fields.
                // Their tabs are tabPage5 and tabPage11.
                if (ObjInvoice.Remarks2__IM_Remarks2 == "T") {
                    checkedListBox1.Items.Add(new AmisysItem("Duptta", Program.oGlobal.Process4OutAcc, "D",0), true);
                    Tabcontrol1.TabPages.Add(tabPage5);
                    if (id4 > 0) {
                        Fill_ControlsWithData5(ObjInvoice5.Id__IM_Id);
                    }
                }
                else {
                    checkedListBox1.Items.Add(new AmisysItem("Duptta", Program.oGlobal.Process4OutAcc,"D",0 ), false);
                }

                if (ObjInvoice.Remarks3__IM_Remarks3 == "T") {
                    checkedListBox1.Items.Add(new AmisysItem("Others", Program.oGlobal.Process5OutAcc, "O",0), true);
                    Tabcontrol1.TabPages.Add(tabPage11);
                    if (id5 > 0) {
                        Fill_ControlsWithData6(ObjInvoice6.Id__IM_Id);
                    }
                }
                else {
                    checkedListBox1.Items.Add(new AmisysItem("Others", Program.oGlobal.Process5OutAcc, "O", 0), false);
                }

            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the first process tab's controls from ObjInvoice1, which Fill_ControlsWithData
        /// must set first. Id is used only to load that tab's grid. If ObjInvoice1 is null, the
        /// first read throws, it is logged, and no control on the tab is filled.
        /// </summary>
        public void Fill_ControlsWithData2(long Id) {
            try {
                txtid1.Text = Convert.ToInt64(ObjInvoice1.Id__IM_Id).ToString();
                alstWorker1.SelId = int.Parse(ObjInvoice1.CustomerId__IM_CustId.ToString());
                alstWorker1.SelText = ObjInvoice1.CustName.ToString();
                txtInvSuffix1.Text = ObjInvoice1.To__IM_To.ToString();
                dtpDate1.Value = ObjInvoice1.Date__IM_Date;
                txtPrefix1.Text = ObjInvoice1.Prefix__IM_Prefix.ToString();
                txtInvNo1.Text = ObjInvoice1.InvNo__IM_InvNo.ToString();
                txtInvoiceNo1.Text = ObjInvoice1.InvoiceNumber__IM_InvoiceNo.ToString();

                // Same combo matching as for the main record, against this tab's sales list. The
                // last item with a matching Value sets the text.
                for (int k = 0; k < cmbsales1.Items.Count; k++) {
                    var ObjSalesItem = new Weldano.AmisysItem();
                    ObjSalesItem = (Weldano.AmisysItem)cmbsales1.Items[k];
                    if (ObjSalesItem.Value == ObjInvoice1.SalesAccId__IM_SalesAccId) {
                        cmbsales1.Text = ObjSalesItem.Text;
                    }
                }
                txtRemarks1.Text = ObjInvoice1.Remarks1__IM_Remarks1;
                txtLrNo1.Text = ObjInvoice1.LRNo__IM_LRNo;               
                // A default LR date is skipped, so the picker keeps its current value.
                if (ObjInvoice1.LRDate__IM_LRDate.Date != DateTime.MinValue) {
                    dtpLrDate1.Value = ObjInvoice1.LRDate__IM_LRDate;
                }
                txtrequiredPcs1.Text = ObjInvoice1.Chrg1Amt__IM_Chrg1Amt.ToString();
                txtCutM1.Text = ObjInvoice1.Chrg2Amt__IM_Chrg2Amt.ToString();
                txtRate1.Text = ObjInvoice1.Chrg5Amt__IM_Chrg5Amt.ToString();
                txtEXRate1.Text = ObjInvoice1.Chrg9Amt__IM_Chrg9Amt.ToString();
                // The expected return date is shown only when a real date is stored, using the
                // same default check as the LR date.
                if (ObjInvoice1.DeliverDate__IM_DeliverDate.Date != DateTime.MinValue) {
                    dtpJobIn1.Value = ObjInvoice1.DeliverDate__IM_DeliverDate;
                }
                // The record's payment remarks are shown in this tab's job remarks box. A null
                // value throws at ToString, and the grid below is then not loaded.
                txtJobRemarks1.Text = ObjInvoice1.PaymentRemarks__IM_PaymentRemarks.ToString();
                // The grid is loaded last, after all header controls are set.
                Fillgv2(Id);

            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Mirrors Fill_ControlsWithData2 for the second process. It reads ObjInvoice2 into the
        /// controls suffixed 2 and loads the grid through Fillgv3. It relies on the same ordering:
        /// Fill_ControlsWithData must have set ObjInvoice2 before this runs.
        /// </summary>
        public void Fill_ControlsWithData3(long Id) {
            try {
                txtid2.Text = Convert.ToInt64(ObjInvoice2.Id__IM_Id).ToString();
                alstWorker2.SelId = int.Parse(ObjInvoice2.CustomerId__IM_CustId.ToString());
                alstWorker2.SelText = ObjInvoice2.CustName.ToString();
                txtInvSuffix2.Text = ObjInvoice2.To__IM_To.ToString();
                dtpDate2.Value = ObjInvoice2.Date__IM_Date;
                txtPrefix2.Text = ObjInvoice2.Prefix__IM_Prefix.ToString();
                txtInvNo2.Text = ObjInvoice2.InvNo__IM_InvNo.ToString();
                txtInvoiceNo2.Text = ObjInvoice2.InvoiceNumber__IM_InvoiceNo.ToString();

                for (int k = 0; k < cmbsales2.Items.Count; k++) {
                    var ObjSalesItem = new Weldano.AmisysItem();
                    ObjSalesItem = (Weldano.AmisysItem)cmbsales2.Items[k];
                    // The last combo item whose Value equals the record's sales account sets the
                    // text; with no match the text is unchanged.
                    if (ObjSalesItem.Value == ObjInvoice2.SalesAccId__IM_SalesAccId) {
                        cmbsales2.Text = ObjSalesItem.Text;
                    }
                }
                txtRemarks2.Text = ObjInvoice2.Remarks1__IM_Remarks1;
                txtLrNo2.Text = ObjInvoice2.LRNo__IM_LRNo;               
                if (ObjInvoice2.LRDate__IM_LRDate.Date != DateTime.MinValue) {
                    dtpLrDate2.Value = ObjInvoice2.LRDate__IM_LRDate;
                }
                txtrequiredPcs2.Text = ObjInvoice2.Chrg1Amt__IM_Chrg1Amt.ToString();
                txtCutM2.Text = ObjInvoice2.Chrg2Amt__IM_Chrg2Amt.ToString();
                txtRate2.Text = ObjInvoice2.Chrg5Amt__IM_Chrg5Amt.ToString();
                txtEXRate2.Text = ObjInvoice2.Chrg9Amt__IM_Chrg9Amt.ToString();
                // The return-date picker changes only when the stored date is not the default
                // value.
                if (ObjInvoice2.DeliverDate__IM_DeliverDate.Date != DateTime.MinValue) {
                    dtpJobIn2.Value = ObjInvoice2.DeliverDate__IM_DeliverDate;
                }
                txtJobRemarks2.Text = ObjInvoice2.PaymentRemarks__IM_PaymentRemarks.ToString();
                // Id is the second process record's own id, as passed by Fill_ControlsWithData.
                Fillgv3(Id);

            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
