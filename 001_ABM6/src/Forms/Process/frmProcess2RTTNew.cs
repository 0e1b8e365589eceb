/*
 * Records a process job against a customer's pending lots. Choosing a customer or a quality loads
 * the pending lots into the grid, and the user types metres into the Current column.
 * Grid_Calculation then keeps the trailing totals row, the Total Issue Mtrs box and the lot-number
 * list up to date. Saving checks the header, tests the job number for duplicates, and
 * Set_DataObject walks the grid, saving one record per run of rows that share an item, each with
 * its own suffix. The grid's last row is the add-row placeholder used as a totals row, so every
 * loop stops one row short. SaveFlag and EditId decide whether the first activation clears the
 * form or keeps what Fill_ControlsWithData loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using ABM6_Invoice;
using System.Diagnostics;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Utilites;
using ClassLibrary1;


namespace ABM_6.Forms.Process
{
    public partial class frmProcess2RTTNew : Form
    {
        /// <summary>
        /// Holds the text of the latest success, failure or error message, which is both shown to
        /// the user and written to the log.
        /// </summary>
        String LogMessage;

        /// <summary>
        /// Id of the record being edited or viewed, 0 for a new entry; it is passed to
        /// IsDuplicate_InvNo, ReadAll_PendingLot and the read in Fill_ControlsWithData.
        /// </summary>
        public long EditId = 0;

        /// <summary>
        /// Data-access object used for job numbering, duplicate checks, reads and saves.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Record built for saving; in Edit it carries the Id, RecId, MacId and Cleared values read
        /// by Fill_ControlsWithData, and Grid_Calculation writes the challan id list into it.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();

        List<Jobwork> ObjlstInvoice = new List<Jobwork>();

        /// <summary>
        /// Expected values are "New", "Edit" or "View", compared as exact strings; the value is
        /// copied onto the record before each save.
        /// </summary>
        public String SaveFlag = "New";

        /// <summary>
        /// Gates recalculation in CellValueChanged; FillGV turns it off while binding so that
        /// filling the grid does not run Grid_Calculation cell by cell.
        /// </summary>
        public bool blngridChanged = false;

        private bool blnFormActivated = false;

        public frmProcess2RTTNew()
        {
            InitializeComponent();
        }

        private void frmProcess2RTTNew_Load(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            // Makes Escape press Cancel, which closes the form.
            this.CancelButton = btnCancel;
            Program.oGlobal.UserStatus(this, Program.LstUserRights);
        }

        private void frmProcess2RTTNew_Activated(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            // Runs only on the first activation, so returning to this window from another one keeps
            // any unsaved entry; a record loaded for Edit or View is not cleared.
            if (!blnFormActivated)
            {
                blnFormActivated = true;
                if (SaveFlag == "New")
                    Clear_Controls();

               // AddColumns runs once here in every mode, setting up the grid layout before a
               // customer can be chosen and FillGV binds data.
               AddColumns();
            }
            
        }

        public void Clear_Controls()
        {
            AmiTheme.ClearFormControls(this);

            int LastNo = 0;

            txtprifix.Text ="P2";

            // The next job number for prefix P2 comes from the data layer.
            LastNo = ObjJobworkDL.GetInvNo(txtprifix.Text);
            // Setting this text fires txtInvNo_TextChanged, which fills txtInvoiceNo from
            // GetInvoiceNumber, so the two boxes stay in step.
            txtInvNo.Text = LastNo.ToString();


            alstCustParty.SelId = 0;
            alstCustParty.SelText = "";

            txtLrNo.Text = "";
            
            // Total Issue Mtrs restarts at 0, the same value alstCustParty_SelIndexChanged sets.
            txtMtrs.Text = "0";

        }

        private void frmProcess2RTTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Because KeyPreview is on, the form sees key presses first, so Enter in any control
            // moves focus to the next control as Tab would.
            if (e.KeyChar == (char)13)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Int64 Id = 0;

                //Check Date
                String session = "";
                // The license date check applies only when the picker is shown and enabled; on
                // failure the message text comes back through session.
                if (dtpEntryDate.Visible == true && dtpEntryDate.Enabled == true)
                {
                    if (MyString.Validate_Date_License(dtpEntryDate.Value, ref session) == false)
                    {
                        MessageBox.Show(session, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpEntryDate.Focus();
                        return;
                    }
                }





                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }

                // Grid_Calculation fills txtLrNo with the job numbers of rows whose Current metres
                // are above zero, so an empty box means no metres have been entered.
                if (txtLrNo.Text == "")
                {
                    MessageBox.Show("Please Add Issue Mtrs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }

                if (txtInvNo.Text == "0" || txtInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter JobNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }


                string No = txtInvNo.Text.ToString();


                // The duplicate test covers prefix, number and suffix together and passes EditId
                // with them.
                Boolean Dup = ObjJobworkDL.IsDuplicate_InvNo(txtprifix.Text.ToString(), No, txtSuffix.Text.ToString(), EditId);
                if (Dup == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }



                // Set_DataObject returns the id of the last saved record, or 0 when nothing was
                // saved or an exception was caught inside it.
                Id = Set_DataObject();


                if (Id > 0)
                {
                    LogMessage = "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // After a successful save the form is reset with a fresh job number; in Edit
                    // mode it then closes.
                    Clear_Controls();

                }
                else
                {
                    LogMessage = "Record Not Saved.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);

                }

                alstCustParty.Focus();
                if (SaveFlag == "Edit" && Id > 0)
                {
                    this.Close();
                }


                alstCustParty.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Get_Suffix(int j)
        {
            

        }

        public Int64 Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Int64 retId = 0;

                string VouchersIds = "";

                if (this.SaveFlag == "New")
                {
                    // In New mode a fresh record and list are used so nothing from an earlier save
                    // carries over; in Edit the record keeps the ids read by
                    // Fill_ControlsWithData.
                    ObjlstInvoice = new List<Jobwork>();
                    ObjInvoice = new Jobwork();
                }

                // 65 is the character code of 'A'; each saved group advances it by one, so with an
                // empty txtSuffix the groups get suffixes A, B, C and so on.
                int SType = 65;


                int HSNCnt = ObjInvoice.InvoiceItemDetail.Count;


                // Removes any lines left on the record, last to first, so that index shifts do not
                // skip items.
                if (HSNCnt > 0)
                {
                    for (int i = ObjInvoice.InvoiceItemDetail.Count - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                    
                }
                int SrNo = 1;

                Double issuemtrs = 0;
                Double rcvdmtrs = 0;
                

                // Stops before the last grid row, which is the add-row placeholder used as the
                // totals row.
                for (int StFinc = 0; StFinc < dataGridView1.Rows.Count-1; StFinc++)
                {
                    //Header
                    this.ObjInvoice.UserId__IM_UserId = Program.UserId;
                    this.ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    this.ObjInvoice.CustomerId__IM_CustId = alstCustParty.SelId;
                    this.ObjInvoice.Prefix__IM_Prefix = txtprifix.Text.ToString();
                    this.ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                    VouchersIds += "IM_InvNo: " + this.ObjInvoice.InvNo__IM_InvNo + " , ";
                    this.ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text.ToString();
                    VouchersIds += "IM_InvoiceNo: " + this.ObjInvoice.InvoiceNumber__IM_InvoiceNo + " , ";

                    // Received metres come from the disabled Print Mtrs box, which
                    // Fill_ControlsWithData fills from IM_DeliveryCharges; when the box is empty
                    // rcvdmtrs stays 0.
                    if(txtRcvdMtrs.Text != "")
                    {
                        rcvdmtrs = Convert.ToDouble(txtRcvdMtrs.Text.ToString());
                    }


                    // EntryDate is stamped only for new records, ModifiedDate on every save.
                    if (this.SaveFlag == "New")
                        this.ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                    this.ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                    // The date part of the picker value is used, which removes the time part.
                    this.ObjInvoice.Date__IM_Date = dtpEntryDate.Value.Date;
                    VouchersIds += "IM_Date: " + this.ObjInvoice.Date__IM_Date + " , ";


                    this.ObjInvoice.ChallanNo__IM_ChallanNo = txtLrNo.Text;
                    VouchersIds += "IM_LRNo: " + this.ObjInvoice.LRNo__IM_LRNo + " , ";


                    double currentmtrs = 0;

                    // A null or empty Current cell counts as 0 metres, so such a row adds no line
                    // to the group.
                    if (dataGridView1["Current", StFinc].Value != null)
                    {
                        if (dataGridView1["Current", StFinc].Value.ToString() != "")
                        {
                            currentmtrs = Convert.ToDouble(dataGridView1["Current", StFinc].Value.ToString());
                        }
                    }
                    

                    if(currentmtrs > 0)
                    {


                        // Each line links back to its pending lot through IM_Id and keeps that
                        // lot's job number in Desc4; both metre fields get the entered metres.
                        // SrNo is not reset between groups, so numbering continues across the
                        // saved records.
                        JobworkTransaction ObjInvoiceItem = new JobworkTransaction();
                        ObjInvoiceItem.SrNo__IT_SrNo = SrNo;
                        ObjInvoiceItem.RefId__IT_refId = Convert.ToInt64(dataGridView1["IM_Id", StFinc].Value.ToString());
                        ObjInvoiceItem.Mtrs__IT_Mtrs = currentmtrs;
                        ObjInvoiceItem.StockQty__IT_StockQty = currentmtrs;
                        ObjInvoiceItem.ItemId__IT_ItemId = Convert.ToInt64(dataGridView1["IT_ItemId", StFinc].Value.ToString());
                        ObjInvoiceItem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1["IT_Pcs", StFinc].Value.ToString());
                        ObjInvoiceItem.Desc4__IT_Desc4 = dataGridView1["IM_InvNo", StFinc].Value.ToString();

                        

                        SrNo++;

                        issuemtrs += currentmtrs;

                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceItem);
                    }



                    // sp marks the end of an item group, when the next row has no item id or a
                    // different one. The totals row after the last data row is also compared, so
                    // the final group closes when that row's IT_ItemId is null or differs.
                    bool sp = false;
                    if (dataGridView1["IT_ItemId", StFinc +1].Value == null)
                    {
                        sp = true;
                    }
                    else if (dataGridView1["IT_ItemId", StFinc + 1].Value.ToString() != dataGridView1["IT_ItemId", StFinc].Value.ToString())
                    {
                        sp = true;
                    }

                    if(sp == true)
                    {
                        // A group with no metres entered is skipped: nothing is saved and SType
                        // does not advance, so suffixes stay consecutive among the saved groups.
                        if(issuemtrs > 0)
                        {
                            this.ObjInvoice.SaveFlag = this.SaveFlag;
                            // WhereCondition uses the record's Id, which Fill_ControlsWithData
                            // sets in Edit mode; a new record keeps its default Id.
                            this.ObjInvoice.WhereCondition = "IM_Id=" + this.ObjInvoice.Id__IM_Id;

                            if (txtSuffix.Text == "")
                                this.ObjInvoice.Suffix__IM_Suffix = Convert.ToChar(SType).ToString();
                            else
                                this.ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();



                            // The group's issued metres go into the packing-charges field, its
                            // item id into HasteId and the received metres into the
                            // delivery-charges field.
                            this.ObjInvoice.PackinCharges__IM_PackingCharges = issuemtrs;
                            this.ObjInvoice.PackinCharges__IM_PackingCharges = issuemtrs;


                            this.ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(dataGridView1["IT_ItemId", StFinc].Value.ToString());

                            // Cleared is set to "T" only when the issued metres of this item equal
                            // the received metres exactly as doubles. Otherwise it is reset to the
                            // default value of a new Jobwork.
                            if(issuemtrs == rcvdmtrs)
                            {
                                this.ObjInvoice.Cleared__IM_Cleared = "T";
                            }
                            else
                            {
                                this.ObjInvoice.Cleared__IM_Cleared = new Jobwork().Cleared__IM_Cleared;
                            }

                            this.ObjInvoice.DeliveryCharges__IM_DeliveryCharges = rcvdmtrs;

                            // After each save the metre total and lines are cleared and SType
                            // moves to the next letter; retId keeps only the id from the latest
                            // save.
                            retId = ObjJobworkDL.Save_RTTP2(ObjInvoice);
                            issuemtrs = 0;
                            ObjInvoice.InvoiceItemDetail.Clear();
                            SType++;
                        }
                    }
                    
                }

                // SType is 66 only when exactly one group was saved, and only then is
                // Update_Suffix called with the record's Id.
                if (SType == 66)
                {
                    ObjJobworkDL.Update_Suffix(ObjInvoice.Id__IM_Id);
                }

                

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
                return retId;
            }
            catch (Exception ex)
            {
                // Any exception is shown and logged and 0 is returned, so btnSave_Click reports
                // the record as not saved.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void alstCustParty_ShowList()
        {
            // The popup is placed relative to gbWork at 500 by 350 and lists only the customer
            // group.
            alstCustParty.X_Axis = gbWork.Location.X + 155;
            alstCustParty.Y_Axis = gbWork.Location.Y + 65 +65;
            alstCustParty.W_Width = 500;
            alstCustParty.H_Height = 350;

            alstCustParty.objCmp = Program.MyCmp2;
            alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
        }

        /// <summary>
        /// Only digits 0 to 9 (codes 48 to 57) and Backspace (8) pass; every other typed key is
        /// swallowed. With MaxLength 5 a typed number stays within Int32.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            int LastNo = 0;
            // An empty box passes 0 to GetInvoiceNumber.
            if (txtInvNo.Text.Length > 0)
            {
                LastNo = Convert.ToInt32(txtInvNo.Text);
            }

            string InvoiceNo = ObjJobworkDL.GetInvoiceNumber(LastNo);
            txtInvoiceNo.Text = InvoiceNo;
        }

        /// <summary>
        /// Loads the record EditId into the header controls and ObjInvoice, reading only the first
        /// row of the result, so EditId has to match a record before this is called.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            if (this.SaveFlag == "View")
            {
                btnSave.Enabled = false;
            }

            DataTable DT = new DataTable();


            InvoiceFilter instance = new InvoiceFilter();
            instance.EditId = EditId;


            ObjJobworkDL.ReadAll_JobListP2_DataTable(ref DT, instance);

            //Master...

            this.ObjInvoice.Id__IM_Id = Int64.Parse(DT.Rows[0]["IM_Id"].ToString());
            // RecId and MacId are kept on ObjInvoice alongside Id so that the Edit save writes
            // back to this record.
            this.ObjInvoice.RecordId__IM_RecId = Int32.Parse(DT.Rows[0]["IM_RecId"].ToString());
            this.ObjInvoice.MacId__IM_MacId = Int32.Parse(DT.Rows[0]["IM_MacId"].ToString());




            txtprifix.Text = DT.Rows[0]["IM_Prefix"].ToString();
            txtInvNo.Text = DT.Rows[0]["IM_InvNo"].ToString();
            txtInvoiceNo.Text = DT.Rows[0]["IM_InvoiceNo"].ToString();
            // The stored date reaches the picker through a short date string set as its Text.
            dtpEntryDate.Text = Convert.ToDateTime(DT.Rows[0]["IM_Date"].ToString()).ToShortDateString();
            txtSuffix.Text = DT.Rows[0]["IM_Suffix"].ToString();
            alstCustParty.SelId = Int32.Parse(DT.Rows[0]["IM_CustId"].ToString());
            alstCustParty.SelText = DT.Rows[0]["CustName"].ToString();
            txtLrNo.Text = DT.Rows[0]["IM_ChallanNo"].ToString();

           
            
            // Received metres come back from IM_DeliveryCharges, where Set_DataObject stores them.
            txtRcvdMtrs.Text = DT.Rows[0]["IM_DeliveryCharges"].ToString();



            // Cleared is held on the record; Set_DataObject sets it again on save from the issued
            // and received metres.
            this.ObjInvoice.Cleared__IM_Cleared = DT.Rows[0]["IM_Cleared"].ToString();


            if (this.SaveFlag == "View")
            {
                btnSave.Enabled = false;
            }


        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rcount = dataGridView1.Rows.Count;
            int col = e.ColumnIndex;
            int row = e.RowIndex;

            // Only the Current column is editable, and never on the last row, which holds the
            // totals; ReadOnly is switched for the whole grid on each cell entry.
            if (dataGridView1.Columns[col].Name != "Current" || row == rcount - 1)
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }

        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Recalculates only after FillGV has finished binding and when at least one data row
            // exists beside the totals row.
            if (blngridChanged == true)
            {
                if (dataGridView1.Rows.Count > 1)
                {
                    Grid_Calculation();
                }
            }
        }

        /// <summary>
        /// Totals the data rows into the last row and caps each Current value at its Pending value.
        /// Example: Pending 50 with Current 60 sets Current back to 0; Pending 50 with Current 20
        /// adds 20 to the Current total and that row's job number to the list.
        /// </summary>
        public void Grid_Calculation()
        {
            try
            {
                string chlnno = "";
                string chlnid = "";
                Double CMtrs = 0;
                Double IMtrs = 0;
                Double Issued = 0;
                Double totMtrs = 0;
                Double totPcs = 0;
                for (int i = 0; i < dataGridView1.Rows.Count -1; i++)
                {
                    

                    Double pendmtrs = 0;
                    Double curmtrs = 0;


                    if (dataGridView1["Issued", i].Value != null)
                    {
                        if (dataGridView1["Issued", i].Value.ToString() != "")
                        {
                            Issued = Issued+ Convert.ToDouble(dataGridView1["Issued", i].Value.ToString());
                        }
                    }

                    if (dataGridView1["IT_Mtrs", i].Value != null)
                    {
                        if (dataGridView1["IT_Mtrs", i].Value.ToString() != "")
                        {
                            totMtrs = totMtrs + Convert.ToDouble(dataGridView1["IT_Mtrs", i].Value.ToString());
                        }
                    }


                    if (dataGridView1["IT_Pcs", i].Value != null)
                    {
                        if (dataGridView1["IT_Pcs", i].Value.ToString() != "")
                        {
                            totPcs = totPcs + Convert.ToDouble(dataGridView1["IT_Pcs", i].Value.ToString());
                        }
                    }

                    if (dataGridView1["Pending", i].Value != null)
                    {
                        if (dataGridView1["Pending", i].Value.ToString() != "")
                        {
                            pendmtrs = Convert.ToDouble(dataGridView1["Pending", i].Value.ToString());
                        }
                    }

                    if (dataGridView1["Current", i].Value != null)
                    {
                        if (dataGridView1["Current", i].Value.ToString() != "")
                        {
                            curmtrs = Convert.ToDouble(dataGridView1["Current", i].Value.ToString());
                        }
                    }


                    // A Current value above Pending is reset to 0, both in the cell and in the
                    // running total.
                    if (curmtrs > pendmtrs)
                    {
                        dataGridView1["Current", i].Value = 0;
                        curmtrs = 0;
                    }

                    CMtrs = CMtrs + curmtrs;

                    IMtrs = IMtrs + pendmtrs;

                    // Job numbers and ids of rows with metres are joined with commas; rows 101 and
                    // 105 give "101,105" once the trailing comma is cut below, while chlnid keeps
                    // its trailing comma.
                    if (curmtrs > 0)
                    {
                        chlnno = chlnno + dataGridView1["IM_InvNo", i].Value.ToString() + ",";
                        chlnid = chlnid + dataGridView1["IM_Id", i].Value.ToString() + ",";
                    }


                    // Every data row is repainted white with its Current cell pink, marking the
                    // editable column.
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    dataGridView1.Rows[i].Cells["Current"].Style.BackColor = Color.LightPink;
                }

                if(chlnno.Length >0)
                {
                    chlnno = chlnno.Substring(0, chlnno.Length - 1);
                }

                txtLrNo.Text = chlnno;

                txtMtrs.Text = CMtrs.ToString();
                // The totals go into the last row: Current and Pending sums, pieces, issued metres
                // and lot metres.
                dataGridView1["Current", dataGridView1.Rows.Count - 1].Value = CMtrs;
                dataGridView1["Pending", dataGridView1.Rows.Count - 1].Value = IMtrs;
                dataGridView1["IT_Pcs", dataGridView1.Rows.Count - 1].Value = totPcs;
                dataGridView1["Issued", dataGridView1.Rows.Count - 1].Value = Issued;
                dataGridView1["IT_Mtrs", dataGridView1.Rows.Count - 1].Value = totMtrs;

                this.ObjInvoice.ChallanId__IM_ChallanIds = chlnid;
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Both the customer and the quality selector raise this handler, so changing either
        /// reloads pending lots for the current customer and quality; with no customer chosen the
        /// grid is emptied.
        /// </summary>
        private void alstCustParty_SelIndexChanged()
        {
            if (alstCustParty.SelId > 0)
            {
                txtLrNo.Text = "";
                txtMtrs.Text = "0";
                FillGV();
                
            }
            else
            {
                txtLrNo.Text = "";
                txtMtrs.Text = "0";
                dataGridView1.DataSource = null;
                
            }
        }

        public void AddColumns()
        {
            try
            {
                
                dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;

               
                // Columns come from the stored grid layout named DBProcess2New; with
                // AutoGenerateColumns off, a bound table shows only those columns.
                AmiGridView.SetGridViewList("DBProcess2New", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Allowing added rows gives the grid its trailing empty row, which this form uses
                // as the totals row.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the pending lots for the chosen customer and quality, passing EditId, and then
        /// recalculates the totals.
        /// </summary>
        public void FillGV()
        {
            DataTable DT = new DataTable();
            blngridChanged = false;
            ObjJobworkDL.ReadAll_PendingLot(ref DT, (Int64)alstCustParty.SelId, (Int64)alstItem.SelId, EditId);
            this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = DT;
            dataGridView1.Focus();


            // The last row gets the program-wide colours for a totals row.
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            // Recalculation is switched back on only after binding, and then runs once for the
            // whole grid.
            blngridChanged = true;

            Grid_Calculation();
        }


        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 340;
            alstItem.Y_Axis = gbWork.Location.Y +140;
            // The item list is limited to the bag and product groups, joined with a comma.
            alstItem.GrpNo = Program.oGlobal.BagGroup + "," + Program.oGlobal.ProductGroup;
            alstItem.objCmp = Program.MyCmp2;

            // SearchFlag is read as text from the company INI file, section Common, key
            // ItemFilter, with "false" as the default.
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }


    }

}
