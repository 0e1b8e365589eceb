/*
 * Event handlers and fill helpers for a sales invoice entry form, all sharing the form's controls
 * and the `LogMessage` field. Lookup fields such as transport, design, delivery place and remarks
 * open a `frmList` popup on a key press. The popup is filled from `Program.ObjKeywordDL.FillList`
 * with a keyword number, and the chosen text is written back before focus moves on with a TAB.
 * Choosing an item fills its rate by one of several lookup modes named in the company INI file.
 * Tax combos are filled in a chain, and a sales type choice recalculates every item row in the
 * grid from its tax-inclusive rate. Each handler with a try block shows the error and also writes
 * it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM_6.MDI;
using MySql.Data.MySqlClient;
using Weldano;
using ObbeNix;
using ABM6_Item;
using Excel = Microsoft.Office.Interop.Excel;
using ClassLibrary1;
using Microsoft.Win32;
using Microsoft.VisualBasic;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceAMI : Form
    {
        /// <summary>
        /// Prepares the item list control before it opens: places it relative to `gbContainer` and
        /// limits it to the group chosen in `cmbGroup`. If no group is selected, the cast of
        /// `SelectedItem` fails and the list keeps its earlier settings.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbContainer.Location.X + 125;
                alstItem.Y_Axis = gbContainer.Location.Y + 630;

                // Casting `cmbGroup.SelectedItem` to `AmisysItem` assumes the combo holds only
                // `AmisysItem` entries; an empty selection throws here and is caught below.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The filter flag is read as a string from the company INI file's `Common`
                // section. It falls back to "false" when the key is missing.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                // Builds one line holding the form name, the name of the running method (found by
                // reflection), the exception message and its source. The same text is shown to the
                // user and written to the exception log; every catch block below repeats this
                // pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A null value in column 10 of the entered row makes `ToString` throw; the catch then
            // shows the error and leaves `ReadOnly` as it was.
            try
            {
                // The grid's `ReadOnly` flag is set for the whole grid on each cell entry, so the
                // latest cell entered decides whether the next edit is allowed.
                DataGridViewCell iCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColHead = iCell.ColumnIndex;
                int RowHead = iCell.RowIndex;

                // Editing is allowed only in column 34, on a row that is not an item row (column
                // 10 not "I": the charge and tax rows), and never on the last grid row. Every
                // other cell makes the whole grid read-only.
                if ((ColHead != 34) || (RowHead == RowCount - 1) || ((dataGridView1[10, RowHead].Value.ToString() == "I")))
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            // Opens the transport keyword popup on any key down and copies the chosen entry back
            // into `txtTransport`.
            try
            {
                // The current text is kept so it can be put back if the popup returns an empty
                // choice.
                string Temp = txtTransport.Text.ToString();
                Weldano.AmisysItem selItem;
                frmList myform = new frmList();
                myform.strKeyCode = "Transport";
                myform.Text = "Transport";
                // Keyword number 12 selects the transport entries; the same number is passed to
                // `FillList` below.
                myform.intKeyNo = 12;

                // Key codes 65–90 are the letters A–Z. For example, pressing S seeds the popup's
                // search text with "S".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    myform.InputText = e.KeyCode.ToString();
                }
                // Unlike the other lookups in this form, any key outside A–Z, Enter included,
                // clears the seed text.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    myform.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    myform.InputText = "";
                }
                // Each keyword becomes an `AmisysItem` pairing its value text with its group
                // number, which is the shape `frmList.Myitems` takes.
                List<Keyword> mylist = new List<Keyword>();
                mylist = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < mylist.Count; i++)
                {
                    myitems.Add(new AmisysItem(mylist[i].KeyValue__Z_KeyValue, mylist[i].GrpNo__Z_GrpNo));
                }

                myform.Myitems = myitems;
                // The popup is placed by an offset from `gbContainer`, so it moves with the
                // container's position on the form.
                myform.X_Axis = gbContainer.Location.X + 625;
                myform.Y_Axis = gbContainer.Location.Y + 45;
                myform.W_Width = 320;
                myform.H_Height = 350;
                // `EnterKeyPressed` tells the popup whether it was opened with Enter rather than
                // by typing.
                if (e.KeyCode == Keys.Return)
                    myform.EnterKeyPressed = true;
                else
                    myform.EnterKeyPressed = false;
                // `ShowDialog` blocks until the popup closes, so `SelItem` is read only after the
                // user has chosen or cancelled.
                myform.ShowDialog();
                selItem = myform.SelItem;
                // If `SelItem` is null the property access throws, and the catch block reports it.
                txtTransport.Text = selItem.Text;
                // TAB is sent to move focus to the next control once the value is filled in.
                SendKeys.Send("{TAB}");
                // An empty selection restores the text the box held before the key press.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = Temp.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Runs when an item is picked from the item list and fills the rate box for it. `txtCut`
        /// is reset to "4.5" for every pick with a positive id.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {

            try
            {
                // A `SelId` of 0 or less is treated as no item chosen, so nothing changes.
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    txtCut.Text = "4.5";

                    RateList objRate = new RateList();

                    // The `ItemRateType` INI value picks the lookup mode: "5" uses the rate list
                    // group from `cmbratelist`, "2" the selected customer, "4" the selected agent,
                    // and "1" the item master. Any other value leaves `txtRate` unchanged. A
                    // missing key defaults to "1".
                    string RateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    if (RateType == "5") // Customer Group wise
                    {
                        long GrpNo = 0;
                        // The group number comes from the selected entry of `cmbratelist`; no
                        // selection throws and is caught below.
                        GrpNo = ((AmisysItem)(cmbratelist.SelectedItem)).Value;
                        objRate = Program.ObjRateListDL.ReadItemInvoice(GrpNo, alstItem.SelId);
                        // A non-zero list rate wins, and a zero list rate falls back to
                        // `MasterRate`. For example, a list rate of 0 with a master rate of 120
                        // puts "120" in `txtRate`.
                        if (objRate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = objRate.Rate__R_Rate.ToString();
                        }
                        if (objRate.Rate__R_Rate == 0)
                        {
                            txtRate.Text = objRate.MasterRate.ToString();
                        }
                    }
                    if (RateType == "2") // Customer wise
                    {
                        // The customer-wise mode passes the customer list's id, not a group
                        // number, as the first key of the same `ReadItemInvoice` lookup.
                        long CusId = alstcustomerNew.SelId;
                        objRate = Program.ObjRateListDL.ReadItemInvoice(CusId, alstItem.SelId);
                        if (objRate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = objRate.Rate__R_Rate.ToString();
                        }
                        if (objRate.Rate__R_Rate == 0)
                        {
                            txtRate.Text = objRate.MasterRate.ToString();
                        }
                    }
                    if (RateType == "4") // Agent wise
                    {
                        // The agent-wise mode passes the agent list's id as the first key.
                        long AgentId = alstAgent.SelId;
                        objRate = Program.ObjRateListDL.ReadItemInvoice(AgentId, alstItem.SelId);
                        if (objRate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = objRate.Rate__R_Rate.ToString();
                        }
                        if (objRate.Rate__R_Rate == 0)
                        {
                            txtRate.Text = objRate.MasterRate.ToString();
                        }
                    }
                    if (RateType == "1")
                    {
                        // Item master mode reads the item record and uses its first sale rate. A
                        // zero rate leaves whatever `txtRate` already held.
                        objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (objItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void frmNewInvoiceAMI_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            // Same popup flow as the transport lookup, using keyword number 15 and writing to
            // `txtDesign`. Here a non-letter key leaves the popup's seed text at its default
            // instead of clearing it.
            try
            {
                string Temp = txtDesign.Text.ToString();
                Weldano.AmisysItem selItem;
                frmList myform = new frmList();
                myform.strKeyCode = "Design No";
                myform.intKeyNo = 15;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    myform.InputText = e.KeyCode.ToString();
                }
                List<Keyword> mylist = new List<Keyword>();
                mylist = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < mylist.Count; i++)
                {
                    myitems.Add(new AmisysItem(mylist[i].KeyValue__Z_KeyValue, mylist[i].GrpNo__Z_GrpNo));
                }

                myform.Myitems = myitems;
                // The popup opens lower on the form than the transport popup, near the design
                // field.
                myform.X_Axis = gbContainer.Location.X + 400;
                myform.Y_Axis = gbContainer.Location.Y + 505;
                myform.W_Width = 300;
                myform.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    myform.EnterKeyPressed = true;
                else
                    myform.EnterKeyPressed = false;
                myform.ShowDialog();
                selItem = myform.SelItem;
                txtDesign.Text = selItem.Text;
                SendKeys.Send("{TAB}");
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = Temp.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recalculates the form after a sales type is chosen. It fetches the invoice number,
            // refills the first tax combo for the chosen tax type and percentage, then turns each
            // item row's tax-inclusive rate into a tax-exclusive rate and amount.
            try
            {

                Get_InvNo();
                long TaxTypeId;
                double Per;
                string VatType;
                // `Value2` of the sales entry is read as the tax type id and `Value3` as the
                // percentage handed to `Fill_CmbTax1`.
                TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                Per = ((Weldano.AmisysItem)cmbSales.SelectedItem).Value3;
                // The VAT type code is "O" when the tax type combo shows "VAT" and "-" for any
                // other text. `Fill_CmbTax1` passes the code on to the account lookup.
                if (cmbtaxtype.Text == "VAT")
                {
                    VatType = "O";

                }
                else
                {
                    VatType = "-";
                }
                Fill_CmbTax1(TaxTypeId, Per, VatType);
                int RowHead;
                double Qty, Rate, Amt, T1, T2, tTax, MRate;
                // Row 0 is skipped, and so are the last 34 rows, because the loop stops at
                // `Rows.Count - 35`. Among those last rows are the tax rows at `Rows.Count - 14`
                // and `Rows.Count - 13`. With 50 rows, rows 1 to 15 are scanned.
                for (RowHead = 1; RowHead <= dataGridView1.Rows.Count - 35; RowHead++)
                {
                    // Only rows whose column 10 is "I" are recalculated. Column 28 holds the
                    // quantity and column 33 the tax-inclusive rate.
                    if ((dataGridView1[10, RowHead].Value.ToString() == "I"))
                    {
                        Qty = Convert.ToDouble(dataGridView1[28, RowHead].Value.ToString());
                        MRate = Convert.ToDouble(dataGridView1[33, RowHead].Value.ToString());

                        T1 = 0;
                        T2 = 0;
                        tTax = 0;
                        //For Tax 1
                        if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                        {
                            T1 = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Value2;
                            T1 = T1 / 100;
                        }
                        else
                        {
                            // With no first tax chosen, the first tax row's label (column 3) is
                            // set to "---" and its value (column 34) to "0". This runs again for
                            // each item row.
                            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = "---";
                            dataGridView1[34, dataGridView1.Rows.Count - 14].Value = "0";
                        }
                        //For Tax 2
                        if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                        {
                            T2 = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Value2;
                            T2 = T2 / 100;
                        }
                        else
                        {
                            // The second tax row, one below the first, gets the same "---" and "0"
                            // marking when no second tax is chosen.
                            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = "---";
                            dataGridView1[34, dataGridView1.Rows.Count - 13].Value = "0";
                        }
                        // The divisor is one plus both tax fractions. For example, 5% and 0% give
                        // 1.05, so an inclusive rate of 105 becomes 100.
                        tTax = T1 + T2 + 1;

                        if (tTax > 0)
                        {

                            MRate = MRate / tTax;
                            Rate = MRate;
                            // Column 34 receives the exclusive rate rounded to two places.
                            dataGridView1[34, RowHead].Value = System.Math.Round(MRate, 2);

                        }
                        else
                        {
                            Rate = MRate;
                        }

                        // The amount in column 35 uses the unrounded exclusive rate. For example,
                        // quantity 3 at 105 inclusive with 5% tax gives 300.
                        Amt = Qty * MRate;
                        dataGridView1[35, RowHead].Value = Amt;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same popup flow as the transport lookup, using keyword number 11 and writing to
                // `txtDeliveryAt`. The popup opens just below the transport popup's position.
                string Temp = txtDeliveryAt.Text.ToString();
                Weldano.AmisysItem selItem;
                frmList myform = new frmList();
                myform.strKeyCode = "DeliveryAt";
                myform.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    myform.InputText = e.KeyCode.ToString();
                }
                List<Keyword> mylist = new List<Keyword>();
                mylist = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < mylist.Count; i++)
                {
                    myitems.Add(new AmisysItem(mylist[i].KeyValue__Z_KeyValue, mylist[i].GrpNo__Z_GrpNo));
                }

                myform.Myitems = myitems;
                myform.X_Axis = gbContainer.Location.X + 625;
                myform.Y_Axis = gbContainer.Location.Y + 70;
                myform.W_Width = 300;
                myform.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    myform.EnterKeyPressed = true;
                else
                    myform.EnterKeyPressed = false;
                myform.ShowDialog();
                selItem = myform.SelItem;
                txtDeliveryAt.Text = selItem.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = Temp.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void alstHaste_Load(object sender, EventArgs e)
        {

        }

        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            // Opens the keyword popup for the first remarks field only when the INI key `Remarks1`
            // is "T". A missing key reads as "F", so by default key presses here do nothing extra.
            try
            {
                string keywordReq = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (keywordReq == "T")
                {
                    if (keywordReq == "T")
                    {
                        Weldano.AmisysItem selItem;
                        frmList myform = new frmList();
                        myform.strKeyCode = "Remarks2";
                        // Keyword number 16 is shared with `txtRemarks_KeyDown`, so both remarks
                        // fields offer the same list.
                        myform.intKeyNo = 16;

                        if (e.KeyValue >= 65 && e.KeyValue <= 90)
                        {
                            myform.InputText = e.KeyCode.ToString();
                        }
                        List<Keyword> mylist = new List<Keyword>();
                        mylist = Program.ObjKeywordDL.FillList(16);
                        List<AmisysItem> myitems = new List<AmisysItem>();
                        for (int i = 0; i < mylist.Count; i++)
                        {
                            myitems.Add(new AmisysItem(mylist[i].KeyValue__Z_KeyValue, mylist[i].GrpNo__Z_GrpNo));
                        }

                        myform.Myitems = myitems;
                        // This popup uses fixed coordinates rather than an offset from
                        // `gbContainer`.
                        myform.X_Axis = 195;
                        myform.Y_Axis = 0;
                        myform.W_Width = 300;
                        myform.H_Height = 350;
                        myform.ShowDialog();
                        // The chosen entry is read into `selItem`, and focus then moves on with
                        // TAB.
                        selItem = myform.SelItem;
                        SendKeys.Send("{TAB}");
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            // Same gated flow as the remarks handler above, keyed on the INI key `Remarks2`. Here
            // the chosen text is written into `txtRemarks`.
            try
            {
                string keywordReq = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (keywordReq == "T")
                {
                    if (keywordReq == "T")
                    {
                        Weldano.AmisysItem selItem;
                        frmList myform = new frmList();
                        myform.strKeyCode = "Remarks";
                        myform.intKeyNo = 16;

                        if (e.KeyValue >= 65 && e.KeyValue <= 90)
                        {
                            myform.InputText = e.KeyCode.ToString();
                        }
                        List<Keyword> mylist = new List<Keyword>();
                        mylist = Program.ObjKeywordDL.FillList(16);
                        List<AmisysItem> myitems = new List<AmisysItem>();
                        for (int i = 0; i < mylist.Count; i++)
                        {
                            myitems.Add(new AmisysItem(mylist[i].KeyValue__Z_KeyValue, mylist[i].GrpNo__Z_GrpNo));
                        }

                        myform.Myitems = myitems;
                        myform.X_Axis = 195;
                        myform.Y_Axis = 0;
                        myform.W_Width = 300;
                        myform.H_Height = 350;
                        myform.ShowDialog();
                        selItem = myform.SelItem;
                        txtRemarks.Text = selItem.Text;
                        SendKeys.Send("{TAB}");
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtCut_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The try block holds no statements, so this handler has no effect.
        /// </summary>
        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            {


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            // When the item remarks hold a product such as "12x5", the piece count is computed
            // from it when focus leaves.
            try
            {
                string lvalue = txtItemRemarks.Text;
                // The separator can be 'X', 'x', '*' or '/'. All four are read as multiplication,
                // so "12/5" also gives 60.
                if (lvalue.Contains('X') || lvalue.Contains('x') || lvalue.Contains('*') || lvalue.Contains('/'))
                {
                    int pos = 0; int len = 0;
                    len = lvalue.Length;

                    // When several separators appear, the first match in the order '*', '/', 'X',
                    // 'x' is used, at its first position in the text.
                    if (lvalue.Contains('*'))
                    {
                        pos = lvalue.IndexOf('*');
                    }
                    else if (lvalue.Contains('/'))
                    {
                        pos = lvalue.IndexOf('/');
                    }
                    else if (lvalue.Contains('X'))
                    {
                        pos = lvalue.IndexOf('X');
                    }
                    else if (lvalue.Contains('x'))
                    {
                        pos = lvalue.IndexOf('x');
                    }

                    int Val1 = 0;
                    int Val2 = 0;
                    // The text before and after the separator must both be whole integers. For
                    // example, "12x5" splits at position 2 into 12 and 5, and `txtPcs` becomes
                    // "60". Text such as "x5", "12x" or "2x3x4" makes `int.Parse` throw, and the
                    // error is shown by the catch block.
                    Val1 = int.Parse(lvalue.Substring(0, pos).ToString());
                    Val2 = int.Parse(lvalue.Substring(pos + 1, len - (pos + 1)).ToString());
                    txtPcs.Text = (Val1 * Val2).ToString();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits 0–9 and backspace (char 8) are accepted. Every other character is marked
            // handled, so it never reaches the text box.
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

   
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Keeps the last typed character of the transport box in the form field
                // `stringKeyValue`.
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filter as the payment days box: digits and backspace only.
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_TextChanged_1(object sender, EventArgs e)
        {

        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Attaches the key filter that suits the cell being edited. Each cell only becomes
            // editable after `dataGridView1_CellEnter` has cleared `ReadOnly`.
            try
            {
                DataGridViewCell iCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColHead = iCell.ColumnIndex;
                int RowHead = iCell.RowIndex;

                // The grid reuses its editing control between cells, so both handlers are detached
                // first. Without this, a handler would be attached again on each edit and run more
                // than once per key.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // Column 34 passes this check on any row because the first test short-circuits.
                // Column 3 gets its handler only on the last row or on a row whose column 10 is
                // not "I".
                if ((ColHead == 34) || (RowHead == RowCount - 1) || (dataGridView1[10, RowHead].Value.ToString() != "I"))
                {
                    if (ColHead == 3)
                    {
                        // `AllowAll` is attached for the label column 3.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (ColHead == 34)
                    {
                        // `CheckKeyDigitForInvoice` is attached for the value column 34. Cells in
                        // any other column get no key filter.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void cmbSales_Click(object sender, EventArgs e)
        {
        }

        private void cmbSales_Leave(object sender, EventArgs e)
        {
        }

        private void cmbSales_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Prepares the customer list before it opens. It is placed near the top of `gbContainer`
        /// and limited to the customer group number held in `Program.oGlobal.GrpCustomer`.
        /// </summary>
        private void obbeNixGrid1_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbContainer.Location.X + 125;
                alstcustomerNew.Y_Axis = gbContainer.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // Choosing an agent moves focus to the next control.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        private void label29_Click(object sender, EventArgs e)
        {

        }

        private void txtLrNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        public void Fill_CmbTaxType()
        {
            // Loads every tax type into `cmbtaxtype` and selects the first. `Fill_CmbInvType`
            // depends on that selection, so this must run first.
            try
            {
                ABM6_Account.Defination.TaxType objDef = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                // The combo is cleared before loading so repeated calls do not duplicate entries.
                // If the read fails, it stays empty.
                cmbtaxtype.Items.Clear();
                List<ABM6_Account.Defination.TaxType> objTaxTypeList = new List<ABM6_Account.Defination.TaxType>();
                objTaxTypeList = objDef.ReadAllTaxType();
                if (objTaxTypeList.Count > 0)
                {
                    for (int i = 0; i < objTaxTypeList.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(objTaxTypeList[i].TaxType__z_taxtype.ToString(), objTaxTypeList[i].Id__Z_Id));

                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        // Setting `Text` to the first entry's display text is how the first entry
                        // is selected. An empty list leaves no selection.
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_CmbInvType()
        {
            // Loads the invoice types for the tax type selected in `cmbtaxtype` and selects the
            // first. With no tax type selected, the cast throws and the error is reported.
            try
            {

                // The tax type id is taken from the selected entry's `Value` and passed to
                // `InvoiceType.Read`.
                int TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ABM6_Account.Defination.InvoiceType objInvT = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> objInvTList = new List<ABM6_Account.Defination.InvoiceType>();
                // The combo is cleared before the read, so a failed or empty read leaves it empty.
                cmbInvType.Items.Clear();
                objInvTList = objInvT.Read(TaxTypeId);
                if (objInvTList.Count > 0)
                {
                    for (int i = 0; i < objInvTList.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(objInvTList[i].InvType__Z_InvType.ToString(), objInvTList[i].Id__Z_Id));

                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            // Fills the first tax combo with the tax accounts that match the tax type, percentage
            // and VAT code. The first entry is then selected, and `cmbSales_SelectedIndexChanged`
            // reads it to recalculate the grid.
            try
            {
                cmbTax1.Items.Clear();
                int j = 0;
                List<ABM6_Account.Account> objAcc = new List<ABM6_Account.Account>();
                // The accounts are read before the tax type check, so they are fetched even when
                // the "TaxFree" branch ignores them.
                objAcc = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (cmbtaxtype.Text == "TaxFree")
                {
                    // Under "TaxFree" the combo holds a single "---" entry with id 0 instead of
                    // real accounts.
                    cmbTax1.Items.Add(new AmisysItem("---", 0));

                }
                else
                {
                    if (objAcc.Count > 0)
                    {
                        for (int i = 0; i < objAcc.Count; i++)
                        {
                            // Each account is added with its name, its id, "0" and the account's
                            // tax percentage. The grid recalculation reads `Value2` of the
                            // selected entry as a percentage.
                            cmbTax1.Items.Add(new AmisysItem(objAcc[i].Name__AM_AccName.ToString(), objAcc[i].Id__AM_AccId, "0", objAcc[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                // `j` stays 0, so the first entry is always the one selected.
                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = cmbTax1.Items[j].ToString();
                }
                else
                {
                    // When no first tax account exists, the second tax combo is cleared too, so
                    // neither combo keeps stale entries.
                    cmbTax2.Items.Clear();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            // Fills the second tax combo. Real tax accounts are listed only when the tax type
            // combo shows "VAT"; any other type gets a single "---" entry with id 0.
            try
            {
                cmbTax2.Items.Clear();
                int j = 0;
                List<ABM6_Account.Account> objAcc = new List<ABM6_Account.Account>();
                // The accounts are read before the VAT check, so they are fetched even when the
                // non-VAT branch ignores them.
                objAcc = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (cmbtaxtype.Text == "VAT")
                {
                    if (objAcc.Count > 0)
                    {
                        for (int i = 0; i < objAcc.Count; i++)
                        {
                            // Each entry carries the account name, id, an empty string and the tax
                            // percentage. This mirrors the first tax combo, except for the empty
                            // third value.
                            cmbTax2.Items.Add(new AmisysItem(objAcc[i].Name__AM_AccName.ToString(), objAcc[i].Id__AM_AccId, "", objAcc[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));

                }
                // The first entry is selected. A VAT type with no matching accounts leaves the
                // combo empty and unselected.
                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[j].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage);Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
