/*
 * Sales-return entry screen logic built on two grids: dataGridView1 holds the returned item lines
 * and DataGridView2 lists the customer's pending references with fixed total rows. Choosing a
 * customer copies city, agent, transport and delivery details from the account record and reloads
 * the pending references. Adding an item writes one or more lines from lstInvoiceTran, priced from
 * the customer/item rate list or from the typed rate, then clears the entry boxes and
 * recalculates. Fillgv reloads a saved transaction and its linked references. AddColumns or
 * Set_DataGridView must run before rows are inserted, and the blnGridChanged flag is cleared
 * around bulk grid edits.
 */
using ObbeNix;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Item;
using IxveRix;
using ABM6_Invoice;
using ABM6_reference;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZENVATECNew : Form
    {
        /// <summary>
        /// Applies the shared theme and puts focus on the customer list so the user starts there.
        /// Start and end go to the form log. As in every method here, an exception is shown in a
        /// message box and written to the exception log rather than rethrown.
        /// </summary>
        private void frmSalesReturnZENVATECNew1_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the customer selection changes and does nothing for an id of 0 or less. It
        /// reads the account into a DataTable and expects a first row to exist. Agent and transport
        /// ids go through int.Parse, so an empty or non-numeric value ends in the catch block and
        /// the remaining fields stay as they were.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                    txtCity.Text = dt.Rows[0]["AD_City"].ToString();
                    alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                    alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();

                    alstTransport.SelId = int.Parse(dt.Rows[0]["AD_TransportId"].ToString());
                    alstTransport.SelText = dt.Rows[0]["TransportName"].ToString();

                    // The transport detail is overwritten only when the account has a non-empty
                    // value, so an earlier entry in the box survives a customer whose field is
                    // blank.
                    if (dt.Rows[0]["AD_ExtraNo1"] != null && dt.Rows[0]["AD_ExtraNo1"].ToString() != "")
                    {
                        txtTransportDetail.Text = dt.Rows[0]["AD_ExtraNo1"].ToString();
                    }

                    txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();
                    List<referenceM> lstReceipt = new List<referenceM>();
                    referenceM ObjReferece = new referenceM(Program.MyCmp2, Program.oGlobal);

                    // Pending references of type "I" for this customer are fetched before the grid
                    // is rebuilt. Set_DataGridView then wipes any earlier customer's rows.
                    lstReceipt = ObjReferece.Read_Pending_references_RCPTPYMT_New_July_18(alstcustomerNew.SelId, "I", "", "");
                    int intrcpt = lstReceipt.Count;
                    Set_DataGridView();
                    for (int i = 0; i < intrcpt; i++)
                    {

                        // Each reference is inserted just above the last grid row, so the fixed
                        // "Total" row set up by Set_DataGridView stays at the bottom. Later
                        // references land below earlier ones because the count grows by one on
                        // each pass.
                        int rowindex = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(rowindex, 1);
                        DataGridView2[0, rowindex].Value = "I";
                        // Column 1 gets a fresh checkbox cell, unticked, so the user chooses which
                        // references to adjust. Columns 5 and 7 are left blank, and the row is
                        // tinted pink to mark it as a loaded reference.
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[rowindex].Cells[1] = chk;
                        DataGridView2[1, rowindex].Value = false;//Chk
                        DataGridView2[2, rowindex].Value = lstReceipt[i].Id__R_Id;
                        DataGridView2[3, rowindex].Value = lstReceipt[i].Type__R_Type;
                        DataGridView2[4, rowindex].Value = lstReceipt[i].No__R_No;
                        DataGridView2[5, rowindex].Value = "";
                        DataGridView2[6, rowindex].Value = lstReceipt[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, rowindex].Value = "";
                        DataGridView2[8, rowindex].Value = lstReceipt[i].Amount__R_Amt;
                        DataGridView2[9, rowindex].Value = lstReceipt[i].TotalAmountRcvd;
                        DataGridView2[10, rowindex].Value = lstReceipt[i].AmountPending;
                        DataGridView2.Rows[rowindex].DefaultCellStyle.BackColor = Color.Pink;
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
        /// Rebuilds DataGridView2 from the named layout and fills its fixed rows. Row 0 carries 0
        /// and "", and rows 1 to 3 carry the captions "Total On A/c.", "On A/c." and "Total" in
        /// column 4 with 0 in column 0. The layout must therefore supply at least four rows, or the
        /// indexing throws.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // The grid is built with user-added rows off, so every row comes from the layout
                // or from code.
                DataGridView2.AllowUserToAddRows = false;

                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                // Row 0 is made visible while its cells are written and hidden again at the end,
                // so after this method it is never shown to the user.
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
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
        /// Sets where and how the agent picker list pops up: offset 580 right and 130 down from
        /// gbWork's position, 420 by 350 in size. It uses the shared company object, the global
        /// agent group number and a fixed section name for its column setup.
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

        /// <summary>
        /// Fills the group combo with an "--ALL--" entry of id 0 followed by every item group.
        /// Because of that leading entry, the group at list index i sits at combo index i + 1. For
        /// example, a match at i = 2 selects combo item 3.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstGroup = new List<ItemGroup>();
                lstGroup = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstGroup.Count > 0)
                {
                    for (int i = 0; i < lstGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstGroup[i].Name__IM_ItemName.ToString(), lstGroup[i].Id__IM_ItemId));
                        // Selects the group whose id equals the global default group. If none
                        // matches and the default is not 0, the combo text is left unchanged.
                        if (lstGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A default of 0 selects "--ALL--". This check sits inside the count test, so
                    // when there are no groups nothing is selected even though "--ALL--" was
                    // added.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    { }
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
        /// Rebuilds the item grid from the "SalesInvoiceNew" layout with cell selection and no
        /// user-added rows. blnGridChanged is cleared during the rebuild so change handlers can
        /// tell it apart from user edits. Row 0 from the layout is hidden, and item rows are
        /// inserted from index 1 onward.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;

                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", "InvoiceChargesId", ref dataGridView1);

                dataGridView1.Rows[0].Visible = false;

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
        /// Adds the selected item to the item grid, or replaces the line being edited. It produces
        /// one grid line per entry in lstInvoiceTran, or, when the rate list returns several rows,
        /// one line per matching rate-row/entry pair. Blank pieces and rate boxes count as 0. A
        /// rate of 0 or less needs the user's consent, and answering No returns to the rate box
        /// without changing the grid.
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

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }

                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                // introw is the grid row the next line is written to. In add mode (Flag "N") it is
                // 1 plus the number of rows whose column 10 is "I", for example 3 when two rows
                // are marked "I". In edit mode it is the stored IntRow, and that row is
                // overwritten instead of a new one being inserted.
                int i, introw = 1;

                if (Flag == "N")
                {
                    for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            introw++;
                        }
                    }
                }
                else
                {
                    introw = IntRow;
                }

                blnGridChanged = false;
                ABM6_Item.RateList classRateL = new ABM6_Item.RateList();

                bool blncase = false;
                DataTable dtrate = new DataTable();
                // The rate type is read from the company INI file and defaults to "1" when the key
                // is missing. It is passed to the rate lookup together with the customer id and
                // item id.
                string strRatetype = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");

                dtrate = Program.ObjRateListDL.ReadItem_Rate(alstcustomerNew.SelId, alstItem.SelId, "", strRatetype);

                // More than one rate row switches to size-based pricing. With zero or one row, the
                // lines use the typed rate and unit instead.
                if (dtrate.Rows.Count > 1)
                {
                    blncase = true;
                }

                for (int i2 = 0; i2 < lstInvoiceTran.Count; i2++)
                {
                    if (blncase)
                    {
                        for (int i1 = 0; i1 < dtrate.Rows.Count; i1++)
                        {
                            string strsize = "";
                            bool IsSelect = false;
                            // The rate row's "Size" text is a comma-separated list such as "S,M".
                            // A trailing comma is appended so the loop below can cut off one size
                            // per pass; for "S,M" it yields "S", then "M", then stops. A blank
                            // Size leaves the string empty, so the row never matches and adds no
                            // line.
                            if (dtrate.Rows[i1]["Size"] != null && dtrate.Rows[i1]["Size"].ToString()!="")
                            {
                                strsize = dtrate.Rows[i1]["Size"].ToString() + ",";
                            }
                            string strstringsize = "";
                            while (strsize.Contains(','))
                            {
                                strstringsize = strsize.Substring(0, strsize.IndexOf(','));
                                strsize = strsize.Substring(strsize.IndexOf(',') + 1);
                                // The entry matches this rate row when it has a positive quantity
                                // in at least one size listed for the row. The size names are
                                // compared exactly, so a value such as "xl" or " M" matches
                                // nothing.
                                if (strstringsize == "S" && lstInvoiceTran[i2].S__IT_S > 0)
                                {
                                    IsSelect = true;
                                }
                                else if (strstringsize == "M" && lstInvoiceTran[i2].M__IT_M > 0)
                                {
                                    IsSelect = true;
                                }
                                else if (strstringsize == "L" && lstInvoiceTran[i2].L__IT_L > 0)
                                {
                                    IsSelect = true;
                                }
                                else if (strstringsize == "XL" && lstInvoiceTran[i2].XL__IT_XL > 0)
                                {
                                    IsSelect = true;
                                }
                                else if (strstringsize == "2XL" && lstInvoiceTran[i2].TwoXL__IT_2XL > 0)
                                {
                                    IsSelect = true;
                                }
                                else if (strstringsize == "3XL" && lstInvoiceTran[i2].ThreeXL__IT_3XL > 0)
                                {
                                    IsSelect = true;
                                }
                                else if (strstringsize == "4XL" && lstInvoiceTran[i2].FourXL__IT_4XL > 0)
                                {
                                    IsSelect = true;
                                }
                            }
                            if (IsSelect)
                            {
                                // The first loop consumed strsize down to an empty string, so it
                                // is rebuilt from the same Size value before the quantities are
                                // copied.
                                if (dtrate.Rows[i1]["Size"] != null && dtrate.Rows[i1]["Size"].ToString()!="")
                                {
                                    strsize = dtrate.Rows[i1]["Size"].ToString() + ",";
                                }
                                // Only add mode inserts a new row. Flag is set to "N" after the
                                // first line is written, so in edit mode only the first line
                                // replaces row IntRow and any further lines are inserted after it.
                                if (Flag == "N")
                                {
                                    dataGridView1.Rows.Insert(introw, 1);
                                }

                                dataGridView1[0, introw].Value = introw;
                                dataGridView1[1, introw].Value = 0;
                                dataGridView1[2, introw].Value = alstItem.SelGroupId.ToString();
                                dataGridView1[3, introw].Value = alstItem.SelGroup.ToString();
                                dataGridView1[4, introw].Value = alstItem.SelId;
                                dataGridView1[5, introw].Value = alstItem.SelText;
                                dataGridView1[6, introw].Value = txtBarCode.Text.ToString();
                                dataGridView1[10, introw].Value = "I";
                                dataGridView1[21, introw].Value = lstInvoiceTran[i2].Color__IT_Color.ToString();
                                dataGridView1[22, introw].Value = lstInvoiceTran[i2].ColorIds__IT_ColorIds.ToString();

                                // All seven size columns (11 to 17) are zeroed first. Only the
                                // sizes listed in this rate row with a positive quantity are then
                                // filled, so each line carries just the sizes that row prices.
                                dataGridView1[11, introw].Value = 0;
                                dataGridView1[12, introw].Value = 0;
                                dataGridView1[13, introw].Value = 0;
                                dataGridView1[14, introw].Value = 0;
                                dataGridView1[15, introw].Value = 0;
                                dataGridView1[16, introw].Value = 0;
                                dataGridView1[17, introw].Value = 0;

                                strstringsize = "";
                                while (strsize.Contains(','))
                                {
                                    strstringsize = strsize.Substring(0, strsize.IndexOf(','));
                                    strsize = strsize.Substring(strsize.IndexOf(',') + 1);
                                    if (strstringsize == "S" && lstInvoiceTran[i2].S__IT_S > 0)
                                    {
                                        dataGridView1[11, introw].Value = lstInvoiceTran[i2].S__IT_S;
                                    }
                                    else if (strstringsize == "M" && lstInvoiceTran[i2].M__IT_M > 0)
                                    {
                                        dataGridView1[12, introw].Value = lstInvoiceTran[i2].M__IT_M;
                                    }
                                    else if (strstringsize == "L" && lstInvoiceTran[i2].L__IT_L > 0)
                                    {
                                        dataGridView1[13, introw].Value = lstInvoiceTran[i2].L__IT_L;
                                    }
                                    else if (strstringsize == "XL" && lstInvoiceTran[i2].XL__IT_XL > 0)
                                    {
                                        dataGridView1[14, introw].Value = lstInvoiceTran[i2].XL__IT_XL;
                                    }
                                    else if (strstringsize == "2XL" && lstInvoiceTran[i2].TwoXL__IT_2XL > 0)
                                    {
                                        dataGridView1[15, introw].Value = lstInvoiceTran[i2].TwoXL__IT_2XL;
                                    }
                                    else if (strstringsize == "3XL" && lstInvoiceTran[i2].ThreeXL__IT_3XL > 0)
                                    {
                                        dataGridView1[16, introw].Value = lstInvoiceTran[i2].ThreeXL__IT_3XL;
                                    }
                                    else if (strstringsize == "4XL" && lstInvoiceTran[i2].FourXL__IT_4XL > 0)
                                    {
                                        dataGridView1[17, introw].Value = lstInvoiceTran[i2].FourXL__IT_4XL;
                                    }
                                }
                                // Size-based lines always use unit "P" and take the rate from the
                                // rate row, with a blank rate giving 0. The amount is pieces times
                                // rate, for example 4 pieces at 125 gives 500 in column 35.
                                double dblrate = 0.0;
                                double Pcs = Convert.ToDouble(txtPcs.Text);
                                if (dtrate.Rows[i1]["Rate"] != null && dtrate.Rows[i1]["Rate"].ToString() != "")
                                {
                                    dblrate = Convert.ToDouble(dtrate.Rows[i1]["Rate"].ToString() );
                                }

                                double Amount = Pcs * dblrate;
                                dataGridView1[31, introw].Value = "P";
                                dataGridView1[33, introw].Value = Pcs;
                                dataGridView1[34, introw].Value = dblrate;
                                dataGridView1[35, introw].Value = Amount;

                                Flag = "N";
                                btnAdd.Text = "&Add";
                                dataGridView1.CurrentCell = dataGridView1[0, introw];
                                introw++;
                            }
                        }
                    }
                    else
                    {
                        // Without size-based pricing, every entry in lstInvoiceTran becomes one
                        // line carrying all seven size quantities as text. Colour values are
                        // written only when not null, so an edited row keeps its earlier colour
                        // cells when the entry has none.
                        if (Flag == "N")
                        {
                            dataGridView1.Rows.Insert(introw, 1);
                        }

                        dataGridView1[0, introw].Value = introw;
                        dataGridView1[1, introw].Value = 0;//Not in use
                        dataGridView1[2, introw].Value = alstItem.SelGroupId.ToString();
                        dataGridView1[3, introw].Value = alstItem.SelGroup.ToString();
                        dataGridView1[4, introw].Value = alstItem.SelId;
                        dataGridView1[5, introw].Value = alstItem.SelText;
                        dataGridView1[6, introw].Value = txtBarCode.Text.ToString();
                        dataGridView1[10, introw].Value = "I";
                        if (lstInvoiceTran[i2].Color__IT_Color != null)
                        {
                            dataGridView1[21, introw].Value = lstInvoiceTran[i2].Color__IT_Color.ToString();
                        }
                        if (lstInvoiceTran[i2].ColorIds__IT_ColorIds != null)
                        {
                            dataGridView1[22, introw].Value = lstInvoiceTran[i2].ColorIds__IT_ColorIds.ToString();
                        }
                        dataGridView1[11, introw].Value = lstInvoiceTran[i2].S__IT_S.ToString();
                        dataGridView1[12, introw].Value = lstInvoiceTran[i2].M__IT_M.ToString();
                        dataGridView1[13, introw].Value = lstInvoiceTran[i2].L__IT_L.ToString();
                        dataGridView1[14, introw].Value = lstInvoiceTran[i2].XL__IT_XL.ToString();
                        dataGridView1[15, introw].Value = lstInvoiceTran[i2].TwoXL__IT_2XL.ToString();
                        dataGridView1[16, introw].Value = lstInvoiceTran[i2].ThreeXL__IT_3XL.ToString();
                        dataGridView1[17, introw].Value = lstInvoiceTran[i2].FourXL__IT_4XL.ToString();
                        dataGridView1[10, introw].Value = "I";
                        //Edit For Rate Based Billing START
                        if (cmbPCSMtrs.Text == "MTRS")
                        {
                            dataGridView1[31, introw].Value = "M";
                        }
                        else
                        {
                            dataGridView1[31, introw].Value = "P";
                        }
                        dataGridView1[33, introw].Value = double.Parse(txtPcs.Text.ToString());
                        dataGridView1[34, introw].Value = double.Parse(txtRate.Text);
                        //Edit For Rate Based Billing END
                        Flag = "N";
                        btnAdd.Text = "&Add";
                        // Moving the current cell to each newly written row leaves the grid
                        // focused on the last line added.
                        dataGridView1.CurrentCell = dataGridView1[0, introw];
                        introw++;

                    }
                }
                // After every line is written, the grid is marked as changed again and the form
                // returns to add mode. The entry boxes are cleared before Grid_Calculation
                // recomputes the totals.
                blnGridChanged = true;
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
                Grid_Calculation();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads a saved sales return's lines into a freshly rebuilt item grid and then loads the
        /// customer's pending references with the amounts already set against this return. The
        /// OrderId parameter is not read here, and the order check uses ObjInvoice's order id
        /// instead.
        /// </summary>
        public void Fillgv(long Id, long OrderId)
        {
            try
            {
                AddColumns();
                DataTable dt = new DataTable();
                Program.ObjInvoiceDL.ReadTransactionForZENVATEC(Id, ref dt);

                blnGridChanged = false;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Saved line i goes to grid row i + 1 because row 0 is the hidden layout row
                    // left by AddColumns.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = dt.Rows[i]["IT_SrNo"].ToString();  //dgvsrno
                    dataGridView1[2, i + 1].Value = dt.Rows[i]["GrpId"].ToString();    //hiddengroupid
                    dataGridView1[3, i + 1].Value = dt.Rows[i]["GrpName"].ToString();  //isbscitem  
                    dataGridView1[4, i + 1].Value = dt.Rows[i]["IT_ItemId"].ToString();//hiddenitemId
                    dataGridView1[5, i + 1].Value = dt.Rows[i]["ItemName"].ToString(); //isbscitem
                    dataGridView1[6, i + 1].Value = dt.Rows[i]["IT_Extra4"].ToString(); //barcode
                    dataGridView1[7, i + 1].Value = dt.Rows[i]["IT_ItemId1"].ToString(); //SPIL  
                    dataGridView1[8, i + 1].Value = dt.Rows[i]["IT_OrderId"].ToString(); //order no.

                    dataGridView1[9, i + 1].Value = dt.Rows[i]["IT_Flag"].ToString();
                    // A line with flag "0" on an invoice that has an order is tinted violet.
                    if (dt.Rows[i]["IT_Flag"].ToString() == "0" && ObjInvoice.OrderId__IM_OrderId > 0)
                    {
                        dataGridView1.Rows[i + 1].DefaultCellStyle.BackColor = Color.Violet;
                    }
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[11, i + 1].Value = dt.Rows[i]["IT_S"].ToString();    //hiddens
                    dataGridView1[12, i + 1].Value = dt.Rows[i]["IT_M"].ToString();    //hiddenm
                    dataGridView1[13, i + 1].Value = dt.Rows[i]["IT_L"].ToString();    //hiddenl
                    dataGridView1[14, i + 1].Value = dt.Rows[i]["IT_XL"].ToString();   //hiddenxl
                    dataGridView1[15, i + 1].Value = dt.Rows[i]["IT_2XL"].ToString();  //hidden2xl
                    dataGridView1[16, i + 1].Value = dt.Rows[i]["IT_3XL"].ToString();  //hidden3xl
                    dataGridView1[17, i + 1].Value = dt.Rows[i]["IT_4XL"].ToString();  //hidden4xl
                    dataGridView1[21, i + 1].Value = dt.Rows[i]["ColorCode"].ToString();        //hiddenColor
                    dataGridView1[22, i + 1].Value = dt.Rows[i]["IT_ColorIds"].ToString();      //hiddenColorIds 
                    dataGridView1[23, i + 1].Value = dt.Rows[i]["IT_Cut"].ToString();           //hiddencut  
                    dataGridView1[25, i + 1].Value = dt.Rows[i]["OrderQty"].ToString();           //ordqty  
                    double dblOrdQty = 0, dblPcs = 0, dblPendingQty = 0;
                    dblOrdQty = Convert.ToDouble(dt.Rows[i]["OrderQty"].ToString());

                    dblPcs = Convert.ToDouble(dt.Rows[i]["IT_Pcs"].ToString());
                    if (dblOrdQty > 0)
                    {
                        dblPendingQty = dblOrdQty - dblPcs;
                    }
                    dataGridView1[26, i + 1].Value = dblPendingQty.ToString();           //PendingQty   

                    // The saved pieces go into both the pieces column and the actual-pieces
                    // column.
                    dataGridView1[27, i + 1].Value = dt.Rows[i]["IT_Pcs"].ToString();  //pcs
                    dataGridView1[28, i + 1].Value = dt.Rows[i]["IT_Pcs"].ToString();  //actulpcs
                    dataGridView1[29, i + 1].Value = dt.Rows[i]["IT_Mtrs"].ToString();  //mtrs

                    dataGridView1[31, i + 1].Value = dt.Rows[i]["IT_RateType"].ToString();//unit 
                    dataGridView1[33, i + 1].Value = dt.Rows[i]["IT_InvQty"].ToString();   //invqty   
                    dataGridView1[34, i + 1].Value = dt.Rows[i]["IT_Rate"].ToString();     //rate
                    dataGridView1[35, i + 1].Value = dt.Rows[i]["IT_SubTotal"].ToString(); //amount  

                    // An Extra1 value of "T" ticks the grid's last column. Any other value leaves
                    // that cell as the layout created it.
                    string s = dt.Rows[i]["IT_Extra1"].ToString();
                    if (s == "T")
                    {
                        dataGridView1[dataGridView1.Columns.Count - 1, i + 1].Value = true;
                    }

                }
                // Charges and totals are recalculated from the loaded rows before the reference
                // grid is built, so that txtTotal holds this return's total when it is copied
                // below.
                AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");
                FillSetChargesAndTotal();

                blnGridChanged = true;
                int CmpId = 0;

                CmpId = alstcustomerNew.SelId;

                if (CmpId > 0)
                {
                    List<referenceM> lstReceipt = new List<referenceM>();
                    referenceM ObjReferece = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // References are read in edit mode for this transaction id with the "SR"
                    // marker, so the result can carry the amounts already set against this return.
                    // Set_DataGridView then clears the grid before they are added.
                    lstReceipt = ObjReferece.Read_Pending_references_RCPTPYMT_Edit_July_18(CmpId, "I", Id, "","SR");
                    int intrcpt = lstReceipt.Count;
                    Set_DataGridView();
                    // Row 1 ("Total On A/c.") column 11 receives the return total, or 0 when the
                    // total box is empty.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;
                    for (int i = 0; i < intrcpt; i++)
                    {
                        int rowindex = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(rowindex, 1);
                        DataGridView2[0, rowindex].Value = "I";
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[rowindex].Cells[1] = chk;
                        DataGridView2[1, rowindex].Value = false;
                        DataGridView2[2, rowindex].Value = lstReceipt[i].Id__R_Id;
                        DataGridView2[3, rowindex].Value = lstReceipt[i].Type__R_Type;
                        DataGridView2[4, rowindex].Value = lstReceipt[i].No__R_No;
                        DataGridView2[5, rowindex].Value = "";
                        DataGridView2[6, rowindex].Value = lstReceipt[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, rowindex].Value = "";
                        DataGridView2[8, rowindex].Value = lstReceipt[i].Amount__R_Amt;
                        DataGridView2[9, rowindex].Value = lstReceipt[i].TotalAmountRcvd;
                        DataGridView2[10, rowindex].Value = lstReceipt[i].AmountPending;

                        DataGridView2.Rows[rowindex].DefaultCellStyle.BackColor = Color.Pink;

                        // Each reference that has detail entries is ticked, and column 11 receives
                        // the detail amount. If there are several details, the last one overwrites
                        // the others.
                        for (int i1 = 0; i1 < lstReceipt[i].ItemDetail.Count; i1++)
                        {
                            DataGridView2[11, rowindex].Value = lstReceipt[i].ItemDetail[i1].Amt__R_Amt;
                            DataGridView2[1, rowindex].Value = true;
                        }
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
        /// Filters a key press so a number box accepts only digits, backspace and at most one
        /// decimal point. Once the text contains '.', another '.' is rejected. For example, typing
        /// '.' into "12.5" is blocked, while typing it into "125" is allowed.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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
        /// Sets the print-preview checkbox from the company INI file, where a missing key counts as
        /// "T". Only "T" or "F" change the checkbox; any other value leaves it as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strchk = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                if (strchk == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strchk == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
