/*
 * Loads a job-work receipt into this form and reads the charge and tax footer of the same grid
 * into ObjInvoice. Fill_DirectData_FromJobworkOut fills the header controls and one grid row per
 * stock reference, then adds a highlighted total row and sets the shared totals TPcs, TRcvdPcs and
 * TMtrs. SetChargesAndTotal reads a fixed block of 33 rows at the bottom of dataGridView1 and
 * calls SetChargesPerc on each charge or tax row. SetChargesPerc packs that row's rate and basis
 * into one comma-separated string. The combo fillers each clear or rebind one combo from the item
 * data layer. Every method catches any exception, shows it, writes it to the exception log and
 * returns normally, so callers cannot tell that a step failed.
 */
using ABM_6.Forms.Process;
using Weldano;
using ABM6_Voucher.Defination;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkInImageGARRERELNew : Form
    {
        /// <summary>
        /// Copies the footer of dataGridView1 into ObjInvoice, with every row addressed by its
        /// distance from the last grid row. From the bottom up: Count-1 is the bill amount, Count-2
        /// the round-off and Count-3 TotalAmt06. Charges 11-15 sit at Count-8 to Count-4 and
        /// TotalAmt05 at Count-9. Taxes 6-10 sit at Count-14 to Count-10 and TotalAmt04 at
        /// Count-15. Charges 6-10 sit at Count-20 to Count-16 and TotalAmt03 at Count-21. Taxes 1-5
        /// sit at Count-26 to Count-22 and TotalAmt02 at Count-27. Charges 1-5 and TotalAmt01 fill
        /// the rows above. The grid must hold at least 33 rows, or the first index is negative and
        /// the catch runs with nothing assigned.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Worked example: with 40 rows, Count-33 is row 7, so rows 0-6 are the item rows and
            // row 39 holds the bill amount. Column 3 holds each description and column 35 each
            // amount.
            try
            {
                // This amount, and the amounts of charges 1-5 and taxes 1-3, fall back to 0 when
                // the cell is null. Every other amount and description read below calls ToString
                // on a null cell and throws. The catch then leaves ObjInvoice partly filled, with
                // only the fields before the failing row updated.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());


                // A description is the cell's text as it stands. The rate string comes from
                // SetChargesPerc, which returns "" when its own parse fails, so that field can be
                // empty while the fields after it are still filled.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());



                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());



                // The third group is the subtotal at Count-21 followed by charges 6-10.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());


                // The fourth group is the subtotal at Count-15 followed by taxes 6-10. Their
                // description properties are spelled with a lowercase "tax", unlike the percentage
                // and amount properties.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());


                // The fifth group is the subtotal at Count-9 followed by charges 11-15.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // The last three rows are read in order: subtotal, round-off, then the final bill
                // amount in the very last grid row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The log line carries the form name, the method name from reflection, the
                // exception message and its source. It is shown to the user first and then written
                // to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds "type,percent,basis,label,operator" for one footer row from columns 31, 5, 34 and
        /// 2. For example, a row with type P, percent 18, basis "100=" and label GST gives
        /// "P,18,100,GST,=". Any exception, such as a null column 31 or 2 cell or an unparsable
        /// basis, makes it return "".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is required. Calling ToString on a null cell throws, so the method
                // returns "".
                string charAmtType = dataGridView1[31, intRow].Value.ToString();

                double chargePer;
                // A null or empty percentage cell counts as 0. Any other text must parse as a
                // double, or the catch returns "".
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    chargePer = 0;
                }
                else
                {
                    chargePer = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double amtOn;
                string amtOnFrmL; // to add op code in Perc "="
                // A null basis cell is treated as an empty string, so it reaches the zero-basis
                // branch below.
                if (dataGridView1[34, intRow].Value == null)
                {
                    amtOnFrmL = "";
                    amtOn = 0;
                }
                else
                    amtOnFrmL = dataGridView1[34, intRow].Value.ToString();

                string addSub;
                string lblCharges = dataGridView1[2, intRow].Value.ToString();
                addSub = " ";
                amtOn = 0;
                // With two or more characters, a trailing *, x, X, % or = is split off as the
                // operator and the rest is parsed. For example, "250%" gives operator % and basis
                // 250. Text with no trailing operator, such as "250", is parsed whole and gets the
                // marker "#".
                if (amtOnFrmL.Length > 1)
                {
                    string lastamtOn = amtOnFrmL.Substring(amtOnFrmL.Length - 1, 1);
                    if (lastamtOn == "*" | lastamtOn == "x" | lastamtOn == "X" | lastamtOn == "%" | lastamtOn == "=")
                    {
                        addSub = lastamtOn;
                        amtOn = double.Parse(amtOnFrmL.Substring(0, amtOnFrmL.Length - 1));
                    }
                    else
                    {
                        addSub = "#";
                        amtOn = double.Parse(amtOnFrmL.ToString());
                    }
                }
                else if (amtOnFrmL.Length == 1)
                {
                    amtOn = double.Parse(amtOnFrmL);
                    addSub = "#";
                }
                else
                {
                    amtOn = 0;
                    addSub = "#";
                }

                // The numbers are formatted with the default double ToString, so 18.0 appears as
                // "18" and 2.5 as "2.5" under a culture that uses a point as the decimal
                // separator.
                var chargesPerc = charAmtType + "," + chargePer + "," + amtOn + "," + lblCharges + "," + addSub;

                return chargesPerc;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }

        }

        /// <summary>
        /// Rebuilds cmbGoDown from the data layer's godown list. The "----" entry with id 0 is
        /// always at index 0, so the fallback selection below always has an item to pick, even when
        /// the list is empty.
        /// </summary>
        public void Fill_ComboGodown()
        {
            try
            {
                List<GodownMaster> GodownList = new List<GodownMaster>();
                GodownList = Program.ObjItemDL.ComboItemGodown();
                cmbGoDown.Items.Clear();
                cmbGoDown.Items.Add(new AmisysItem("----", 0));
                if (GodownList.Count > 0)
                {
                    for (int i = 0; i < GodownList.Count; i++)
                    {
                        cmbGoDown.Items.Add(new AmisysItem(GodownList[i].Name__GM_Name.ToString(), GodownList[i].Id__GM_Id));
                    }
                }
                // When the global godown name is set, it becomes the combo text. Otherwise the
                // "----" placeholder is shown.
                if (Program.oGlobal.Godown != "")
                {
                    cmbGoDown.Text = Program.oGlobal.Godown.ToString();
                }
                else
                {
                    cmbGoDown.Text = cmbGoDown.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rebuilds cmbgrp as "---ALL---" (id 0) followed by each item group's name and id.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ItemgrpList = new List<ItemGroup>();
                ItemgrpList = Program.ObjItemDL.ComboItemGroup();
                cmbgrp.Items.Clear();
                cmbgrp.Items.Add(new AmisysItem("---ALL---", 0));
                if (ItemgrpList.Count > 0)
                {
                    for (int i = 0; i < ItemgrpList.Count; i++)
                    {
                        cmbgrp.Items.Add(new AmisysItem(ItemgrpList[i].Name__IM_ItemName.ToString(), ItemgrpList[i].Id__IM_ItemId));
                    }
                    // The combo is reset to "---ALL---" only when at least one group was loaded.
                    // On an empty list the combo holds only the placeholder, and its text is not
                    // set here.
                    cmbgrp.Text = cmbgrp.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Binds cmbItemCategory to the category table from the data layer. When that table has no
        /// rows, the combo keeps whatever source and selection it had before.
        /// </summary>
        public void Fill_ComboItemCategory()
        {
            try
            {
                DataTable ItemgrpDt = new DataTable();
                Program.ObjItemDL.ReadItem_CategoryGroup(ref ItemgrpDt);
                if (ItemgrpDt.Rows.Count > 0)
                {
                    // The display and value columns are set before DataSource, so the binding uses
                    // IM_ItemName and IM_ItemId as soon as the table is attached.
                    cmbItemCategory.DisplayMember = "IM_ItemName";
                    cmbItemCategory.ValueMember = "IM_ItemId";
                    cmbItemCategory.DataSource = ItemgrpDt;
                    // A positive global category id is selected by value. Zero or a negative value
                    // falls back to the first row.
                    if (Program.oGlobal.CategoryItemGrp > 0)
                    {
                        cmbItemCategory.SelectedValue = Program.oGlobal.CategoryItemGrp;
                    }
                    else
                    {
                        cmbItemCategory.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// On form load, writes a start entry to the form log, applies the theme and then the
        /// user's rights to the form's controls, and writes an end entry with WriteLog.
        /// </summary>
        private void frmJobworkInImageGARRERELNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the form from the job-work record with the given Id. It sets the header controls,
        /// writes one grid row per stock reference, then adds a light-blue total row. The detail
        /// rows are written by index starting at 0, so the grid is expected to be empty when this
        /// is called.
        /// </summary>
        public void Fill_DirectData_FromJobworkOut(long Id)
        {
            try
            {

                // The grid is made read-only before any rows are added, so every loaded row, the
                // total row included, cannot be edited in the grid.
                dataGridView1.ReadOnly = true;
                List<Jobwork> Jobworkout = new List<Jobwork>();
                Jobwork ObjJobworkOut = new Jobwork();
                ObjJobworkOut = ObjJobworkDL.Read_Jobwork_FromOutInNew(Id);
                // The worker and supplier ids are round-tripped through ToString and int.Parse. A
                // value outside the int range throws, and the catch skips everything after it.
                alstWorker.SelId = int.Parse(ObjJobworkOut.CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjJobworkOut.CustName.ToString();
                dtpjobworkOut.Value = ObjJobworkOut.Date__IM_Date;
                txtsuffixJo.Text = ObjJobworkOut.Suffix__IM_Suffix.ToString();
                txtInvoiceNumJo.Text = ObjJobworkOut.InvoiceNumber__IM_InvoiceNo.ToString();
                txtInvNojo.Text = ObjJobworkOut.InvNo__IM_InvNo.ToString();
                txtprefixji.Text = ObjJobworkOut.Prefix__IM_Prefix.ToString();
                alstSupp.SelId = int.Parse(ObjJobworkOut.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = ObjJobworkOut.SuppName.ToString();
                txtRemarks.Text = ObjJobworkOut.Remarks1__IM_Remarks1.ToString();
                // The flag is cleared only when Note3 is exactly "F". Any other value, null
                // included, checks it and switches the totals below to pieces instead of metres.
                if (ObjJobworkOut.Note3__IM_Note3 != "F")
                {
                    chkFlag.Checked = true;
                }
                else
                {
                    chkFlag.Checked = false;
                }

                List<Stockreference> StockReference = new List<Stockreference>();
                // The prefix passed here is the one just written into txtprefixji, so the header
                // must be filled before the stock rows are read.
                StockReference = ObjJobworkDL.Read_Transaction_Item_ForDirectToJonInNew(Id, txtprefixji.Text.ToString());


                double totMtrs = 0;
                // Each stock reference becomes one row. Column 0 is a 1-based serial, columns 1-7
                // hold the reference, serial, type, invoice number, date and item, column 10 is
                // set to "I", and column 17 holds the metres. The loop adds those metres into
                // totMtrs.
                for (int i = 0; i < StockReference.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = i + 1;
                    dataGridView1[1, i].Value = StockReference[i].RefId__SR_RefId.ToString();
                    dataGridView1[2, i].Value = StockReference[i].SrNo__SR_SRNo.ToString();
                    dataGridView1[3, i].Value = StockReference[i].Type__SR_Type.ToString();
                    // A null invoice number leaves column 4 empty instead of throwing on ToString.
                    if (StockReference[i].InvNo__SR_InvNo != null)
                    {
                        dataGridView1[4, i].Value = StockReference[i].InvNo__SR_InvNo.ToString();
                    }
                    dataGridView1[5, i].Value = StockReference[i].Date__SR_Date.ToShortDateString();
                    dataGridView1[6, i].Value = StockReference[i].ItemId__SR_ItemId.ToString();
                    dataGridView1[7, i].Value = StockReference[i].ItemName.ToString();
                    dataGridView1[10, i].Value = "I";
                    dataGridView1[17, i].Value = StockReference[i].Mtrs__SR_Mtrs.ToString();
                    totMtrs += StockReference[i].Mtrs__SR_Mtrs;
                }


                // The total row is added even when there are no stock references, showing 0
                // metres. In that case the cut, pieces and pending fields below are left
                // unchanged.
                dataGridView1.Rows.Add();
                int index = dataGridView1.Rows.Count - 1;
                dataGridView1[17, index].Value = totMtrs.ToString();
                if (StockReference.Count > 0)
                {
                    // Cut, pieces and the received quantities are read from the first stock
                    // reference only. A cut of 0 leaves both the grid cell and txtCut untouched.
                    if (StockReference[0].Cut != 0)
                    {
                        dataGridView1[26, index].Value = StockReference[0].Cut.ToString();
                        txtCut.Text = StockReference[0].Cut.ToString();
                    }
                    dataGridView1[28, index].Value = StockReference[0].Pcs.ToString();
                    // TRcvdPcs is assigned RcvdMtrs, not RcvdPcs. TMtrs holds the summed metres of
                    // all rows.
                    TPcs = StockReference[0].Pcs;
                    TRcvdPcs = StockReference[0].RcvdMtrs;
                    TMtrs = totMtrs;
                    // In pieces mode, the master total is the first row's Pcs and the pending
                    // value is Pcs minus RcvdPcs, rounded to 2 places. For example, 50 pieces with
                    // 12 received shows 38 pending. The pending value is copied into txttotalPcs.
                    if (chkFlag.Checked)
                    {

                        txtMasterTotal.Text = TPcs.ToString();
                        TotalRcvdPcs.Text = StockReference[0].RcvdPcs.ToString();

                        txtTotalPendingPcs.Text = Math.Round(TPcs - (StockReference[0].RcvdPcs), 2).ToString();
                        txttotalPcs.Text = txtTotalPendingPcs.Text;
                    }
                    else
                    {
                        // In metres mode, the totals use the summed metres. For example, 120.5
                        // total with 20.25 received shows 100.25 pending.
                        txtMasterTotal.Text = totMtrs.ToString();
                        TotalRcvdPcs.Text = StockReference[0].RcvdMtrs.ToString();
                        txtTotalPendingPcs.Text = Math.Round(totMtrs - (StockReference[0].RcvdMtrs), 2).ToString();
                        txttotalPcs.Text = txtTotalPendingPcs.Text;
                    }
                    // Once any metres have been received, the pieces/metres flag is locked so the
                    // basis of the totals cannot be switched.
                    if (StockReference[0].RcvdMtrs > 0)
                    {
                        chkFlag.Enabled = false;
                    }
                    else
                    {
                        chkFlag.Enabled = true;
                    }
                }
                // The light-blue back colour marks the total row, which is the last grid row at
                // this point.
                dataGridView1.Rows[index].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                // Fill_AgainJobwork runs only after the header, the detail rows and the total row
                // are in place. An exception anywhere above skips this call.
                Fill_AgainJobwork(Id);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
