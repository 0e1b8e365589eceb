/*
 * Loads one stored record into a Windows Forms editor and handles the form's focus, key and
 * item-picker events. The Load handler only applies the theme and user rights. The first Activated
 * call builds the grid columns, clears controls, fills the group and unit combos and, for a new
 * record, fetches the next number. Fill_ControlsWithData reads a record by id into text boxes,
 * pickers and date pickers, then calls Fillgv to write its item lines into dataGridView1 before
 * charges and totals are set. The methods share form fields such as ObjInvoice, InvoiceId,
 * SaveFlag, FilterFlag and blnGridChanged, and each one catches its own exceptions, shows the
 * message and writes it to the exception log.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorraTor;
using IxveRix;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;


namespace ABM_6.Forms.Challan
{
    public partial class frmChallanWELNEFENNew : Form
    {
        /// <summary>
        /// Guard for the one-time setup in the Activated handler; false until the first activation
        /// sets it, and nothing shown resets it.
        /// </summary>
        private bool blnActivatedInitDone = false;

        #region "Form Load"


        /// <summary>
        /// Applies only the theme and user rights; grid columns, combos and numbering are set up in
        /// the Activated handler instead.
        /// </summary>
        private void frmChallanWELNEFENNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // Error text has the form "Err ~ form ~ method()  :   message Source : source";
                // every handler below builds the same text, shows it and logs it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Load Record"
        /// <summary>
        /// Sets InvoiceId before the read, so it holds Id even if a later step throws; any null
        /// field reached through ToString throws, and the catch leaves the controls partly filled.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                InvoiceId = Id;
                // ObjInvoice is kept on the form, so later methods such as Fillgv work from this
                // same loaded object.
                ObjInvoice = ObjChallanDL.Read_SalesOrder_ForLornelio(Id);
                txtid.Text = System.Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                txteditOrderId.Text = System.Convert.ToInt64(ObjInvoice.OrderId__IM_OrderId).ToString();
                EdityOrderId = System.Convert.ToInt64(ObjInvoice.OrderId__IM_OrderId.ToString());

                // The customer picker is set only when a name came back; otherwise it keeps
                // whatever Clear_Controls left in it.
                if (ObjInvoice.CustName != null)
                {
                    alstCustomer.SelText = ObjInvoice.CustName.ToString();
                    alstCustomer.SelId = System.Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());
                }
                dtpDate.Value = System.Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());
                // SelectedOrderId and OldSelectedOrderId both receive the loaded order id, so they
                // start out equal.
                SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                OldSelectedOrderId = ObjInvoice.OrderId__IM_OrderId;

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtAccNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                dtpChallanDate.Value = System.Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());
                alstHaste.SelId = int.Parse(ObjInvoice.HasteId__IM_HasteId.ToString());
                alstHaste.SelText = ObjInvoice.HasteName.ToString();
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                // FilterFlag becomes "Edit" whatever SaveFlag is.
                FilterFlag = "Edit";
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtOrefNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();

                // Grid rows are written only when the record has no order number; a record with
                // one leaves the grid as it was.
                if (txtOrderNo.Text == "")
                {
                    Fillgv(Id, ObjInvoice);
                }

                // txtTotal is set after the charge calculation and after Fillgv, so the stored
                // bill amount is what the box finally shows.
                FillSetChargesAndTotal();
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes one grid row per item line of objI, starting at row index 1, and looks up each
        /// item to get its group number and name. Id is copied into column 1 of every row.
        /// </summary>
        public void Fillgv(long Id, ABM6_Challan.Defination.Challan objI)
        {
            try
            {
                int IGroupNo;
                int GroupNo;

                ABM6_Item.ItemGroup objIG = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objI1 = new ABM6_Item.Item();

                List<ChallanTransaction> itemgroupfill = new List<ChallanTransaction>();
                itemgroupfill = objI.ItemDetail;
                // Held false while rows are written and set back to true only after the grid
                // calculation at the end.
                blnGridChanged = false;

                for (int i = 0; i < itemgroupfill.Count; i++)
                {
                    // Inserts one row at index i + 1, so the first item lands in row 1 and the
                    // second in row 2; a row must already exist at index 0. Column 0 gets the
                    // 1-based line number.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;

                    // The item id, not a group number, is the key passed to ReadItem; the group
                    // number is then taken from the item read.
                    IGroupNo = System.Convert.ToInt32(itemgroupfill[i].ItemId__IT_ItemId.ToString());
                    objI1 = Program.ObjItemDL.ReadItem(IGroupNo);
                    GroupNo = System.Convert.ToInt32(objI1.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[2, i + 1].Value = GroupNo; //GroupNo No
                    dataGridView1[3, i + 1].Value = objI1.GroupName; //ItemGRoup Name
                    dataGridView1[4, i + 1].Value = itemgroupfill[i].ItemId__IT_ItemId.ToString(); //ItemNo 
                    dataGridView1[5, i + 1].Value = itemgroupfill[i].ItemName.ToString(); // ItemName
                    dataGridView1[6, i + 1].Value = itemgroupfill[i].SrNo__IT_SrNo.ToString(); // SrNo

                    // Every row written here gets the item flag "I".
                    dataGridView1[10, i + 1].Value = "I";// ItemFlag
                    dataGridView1[11, i + 1].Value = itemgroupfill[i].SrNo__IT_SrNo.ToString(); // SrNo
                    dataGridView1[12, i + 1].Value = itemgroupfill[i].Desc2__IT_Desc2; // Desc
                    dataGridView1[23, i + 1].Value = itemgroupfill[i].Remark3__IT_Remark3; // Desc3
                    dataGridView1[21, i + 1].Value = itemgroupfill[i].Remark1__IT_Remark1; // TagNo
                    dataGridView1[24, i + 1].Value = System.Convert.ToDouble(itemgroupfill[i].MRP__IT_MRP.ToString());//MRPRate
                    dataGridView1[25, i + 1].Value = "0";//MRP%
                    dataGridView1[28, i + 1].Value = System.Convert.ToDouble(itemgroupfill[i].Pcs__IT_Pcs.ToString());//Pcs
                    dataGridView1[29, i + 1].Value = System.Convert.ToDouble(itemgroupfill[i].Mtrs__IT_Mtrs.ToString()); // Mtrs
                    dataGridView1[30, i + 1].Value = itemgroupfill[i].Flag__IT_Flag;//Flag
                    // Only "M" is kept as is; any other rate type, including an empty one, is
                    // shown as "P".
                    if (itemgroupfill[i].RateType__IT_RateType.ToString() == "M")
                    {
                        dataGridView1[31, i + 1].Value = "M";
                    }
                    else
                    {
                        dataGridView1[31, i + 1].Value = "P";
                    }

                    dataGridView1[34, i + 1].Value = itemgroupfill[i].Rate__IT_Rate.ToString();// rate desc
                    dataGridView1[35, i + 1].Value = itemgroupfill[i].SubTotal__IT_SubTotal.ToString();// Amount

                    // The column 36 check box is true only when Extra1 is exactly "T"; null, empty
                    // or any other text gives false.
                    if (itemgroupfill[i].Extra1__IT_Extra1 != null && itemgroupfill[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (itemgroupfill[i].Extra1__IT_Extra1 == "T")
                        {
                            dataGridView1[36, i + 1].Value = true;
                        }
                        else
                        {
                            dataGridView1[36, i + 1].Value = false;
                        }
                    }
                    else
                    {
                        dataGridView1[36, i + 1].Value = false;
                    }
                    // Reads columns 28 and 35 from whichever row is last in the grid at that
                    // moment; the boxes are overwritten on each pass, so only the final pass
                    // counts.
                    int Num1 = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Num1 - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Num1 - 1].Value.ToString();
                }
                // Runs the grid calculation once, after all rows are written.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the group combo with "---All---" (value 0) first, then one entry per group, and
        /// selects the group matching Program.oGlobal.ItemGroup by its text.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> LstIG = new List<ABM6_Item.ItemGroup>();
                LstIG = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("---All---", 0));
                // With no groups returned only the "---All---" entry is added and the combo text
                // is not set here.
                if (LstIG.Count > 0)
                {
                    for (int i = 0; i < LstIG.Count; ++i)
                    {
                        cmbGroup.Items.Add(new AmisysItem(LstIG[i].Name__IM_ItemName.ToString(), LstIG[i].Id__IM_ItemId));
                        if (LstIG[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Items[i + 1] because of the "---All---" entry at index 0; a group at
                            // list index 2 is combo entry 3.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A stored group of 0 selects "---All---".
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion

        #region "KeyPress & CheckedChanged"
        /// <summary>
        /// Runs on every activation: theme, user rights and the cancel button are reapplied each
        /// time, while the grid and combo setup below runs once.
        /// </summary>
        private void frmChallanWELNEFENNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;

                // Activated runs every time the form regains focus, so this block, which rebuilds
                // columns, clears controls and fetches a number, runs only on the first activation.
                if (!blnActivatedInitDone)
                {
                    blnActivatedInitDone = true;
                    TextboxFalg = "N";
                    AddColumns();
                    Clear_Controls();
                    Fill_ComboItemGrp(); //Fill ComboItemGrp

                    Fill_ComboUnit(); //Fill ComboUnit
                    cmbUnit.Enabled = false;

                    // For a new record the next number goes into txtAccNo and is parsed back to
                    // int for GetInvoiceNumber; text that is not a whole number throws and ends up
                    // in the catch.
                    if (SaveFlag == "New")
                    {
                        Flag = "N";
                        txtAccNo.Text = System.Convert.ToString(ObjChallanDL.GetInvNo());
                        int InvNo = System.Convert.ToInt32(txtAccNo.Text.ToString());
                        txtAcceptanceNo.Text = ObjChallanDL.GetInvoiceNumber(InvNo);
                    }
                    // View mode turns off Add and Save and leaves only Cancel enabled.
                    if (SaveFlag == "View")
                    {
                        btnAdd.Enabled = false;
                        btnSave.Enabled = false;
                        btnCancel.Enabled = true;

                    }
                    // In edit mode the customer picker is locked, so the loaded customer stays
                    // fixed.
                    if (SaveFlag == "Edit")
                    {
                        alstCustomer.Enabled = false;
                    }
                }
                // Outside the one-time block, so txtTotal and txtP are made editable again and
                // restyled in bold maroon Calibri on each activation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the picked item id globally, fills txtRate from the item's first sale rate, then
        /// refreshes the list box whatever the result.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // Stored before the lookup, so a cleared selection stores 0.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                ABM6_Item.Item objIG = new ABM6_Item.Item();

                // An id of 0 means nothing is picked; the rate is cleared without reading any
                // item.
                if (alstItem.SelId != 0)
                {
                    objIG = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    // A sale rate of 0 clears txtRate.
                    if (objIG.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = objIG.SaleRate1__IM_SRate1.ToString();
                    }
                    else
                    {
                        txtRate.Text = "";
                    }
                }
                else
                {
                    txtRate.Text = "";
                }
                Fill_ListBox();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions the item popup relative to gbWork, 150 to the right and 290 below, and passes
        /// it the company, the group filter and a search flag.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 150;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                alstItem.objCmp = Program.MyCmp2;
                // Uses the selected group's value as text, so "---All---" passes "0"; with no
                // selected entry this throws and is caught below.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                // Reads ItemFilter from the Common section of the company INI file, giving "false"
                // when the key is absent.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region"PageEvertns"
        /// <summary>
        /// Enter (char 13) is turned into a Tab key press, which moves focus to the next control;
        /// the form only sees its child controls' keys when KeyPreview is on.
        /// </summary>
        private void frmChallanWELNEFENNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == ((char)13))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only digits 0 to 9 and backspace (char 8) reach txtAccNo; every other key is marked
        /// handled and dropped.
        /// </summary>
        private void txtAccNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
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
        /// Splits strPerc into five comma-separated fields (rate type, rate, item name, group
        /// number, rate unit) and writes them into row intRow. For "M,12.5,Cloth,4,#": column 31
        /// gets "M", column 5 "12.5", column 2 "4", and column 34 gets "Cloth".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strSetChargesPerc;
                string strRateType = "";
                string strRate = "";
                string strGroupNo = "";
                string strItemName = "";
                double dblItemId = 0;
                string strRateUnit = "";

                strSetChargesPerc = strPerc;
                strRateType = strSetChargesPerc.Substring(0, strSetChargesPerc.IndexOf(','));
                // Takes everything after the first comma: for the 16-character "M,12.5,Cloth,4,#",
                // start 2 and length 16 - 1 - 1 = 14 give "12.5,Cloth,4,#".
                strSetChargesPerc = strSetChargesPerc.Substring(strSetChargesPerc.IndexOf(',') + 1, strSetChargesPerc.Length - strRateType.Length - 1);
                strRate = strSetChargesPerc.Substring(0, strSetChargesPerc.IndexOf(','));
                strSetChargesPerc = strSetChargesPerc.Substring(strSetChargesPerc.IndexOf(',') + 1, strSetChargesPerc.Length - strRate.Length - 1);
                // The rate goes through double and back, so "12.50" is written as "12.5"; text
                // that is not a number in the current culture throws.
                dblItemId = Convert.ToDouble(strRate);
                strItemName = strSetChargesPerc.Substring(0, strSetChargesPerc.IndexOf(','));
                strSetChargesPerc = strSetChargesPerc.Substring(strSetChargesPerc.IndexOf(',') + 1, strSetChargesPerc.Length - strItemName.Length - 1);
                strGroupNo = strSetChargesPerc.Substring(0, strSetChargesPerc.IndexOf(','));
                strSetChargesPerc = strSetChargesPerc.Substring(strSetChargesPerc.IndexOf(',') + 1, strSetChargesPerc.Length - strGroupNo.Length - 1);
                // The remainder after the fourth comma is taken whole, so the unit may itself
                // contain commas; with fewer than four commas an IndexOf returns -1, Substring
                // throws, and the catch shows the error.
                strRateUnit = strSetChargesPerc;

                dataGridView1[31, intRow].Value = strRateType;
                dataGridView1[5, intRow].Value = dblItemId.ToString();
                dataGridView1[34, intRow].Value = strItemName;
                dataGridView1[2, intRow].Value = strGroupNo;
                // "#" means no unit, so column 34 holds the item name alone; any other unit is
                // appended, so "/m" gives "Cloth/m".
                if (strRateUnit == "#")
                {
                    dataGridView1[34, intRow].Value = strItemName;
                }
                else
                {
                    dataGridView1[34, intRow].Value = (strItemName + strRateUnit);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


    }
}
