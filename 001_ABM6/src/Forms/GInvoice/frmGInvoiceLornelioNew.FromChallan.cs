/*
 * Adds behaviour to the Lornelio invoice form: it loads one or more challans into the header
 * fields and item grid, works out the invoice number for the chosen sales account, picks a form
 * type from a keyword list, recalculates GST for the single-item entry fields, and filters
 * keystrokes in the discount and GST percentage boxes. Fill_DirectData_FromChallan reads challan
 * headers and their transaction rows through ObjChallanDL, writes them into fixed grid columns,
 * then hands the grid to InvoiceGridCalculate_GST and copies totals from its last row. GST_Fuction
 * is driven by text-change handlers and reads only the item text boxes. Most methods catch any
 * exception, show it in a message box and write it to the exception log instead of rethrowing.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using ABM_6.Forms.Invoice;
using Weldano;
using ABM6_Item;
using ABM6_Invoice;
using IxveRix;
using IxveRix.DataLayer;
using ABM6_Item.DataLayer;
using ABM6_Invoice.DataLayer;
using ABM6_Reference;
using LorraTor;
using ABM6_Account;
using ABM6_Complaint.DataLayer;
using ABM6_Utilites;
using ABM6_Reports.DataLayer;
using System.Linq;
using ABM6_Challan.DataLayer;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioNew : Form
    {
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> objList = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan objChallan = new ABM6_Challan.Defination.Challan();
                // The first record supplies customer, transport and order details, so an empty
                // result makes objList[0] throw and the method falls through to the catch, leaving
                // the form partly filled.
                objList = ObjChallanDL.Read_ChallanForInvoiceForLornelio(Id);
                objChallan = objList[0];
                String strChallanNoDiaplay = "";
                // Every record adds one "Prefix-NumberSuffix (CustRef)," entry, so two challans
                // give "A-12B (R1),A-13B (R2),". Each one also appends its id plus a comma to
                // DirectInvoicechallanid without clearing it first, so repeated calls keep adding
                // ids. The date is overwritten on each pass, so the date picker ends up holding
                // the last record's date.
                for (int m = 0; m < objList.Count; m++)
                {
                    strChallanNoDiaplay = strChallanNoDiaplay + objList[m].Prefix__IM_Prefix + "-" + objList[m].InvoiceNumber__IM_InvoiceNo + objList[m].Suffix__IM_Suffix + " (" + objList[m].CustRefNo__IM_CustRefNo + "),";
                    DirectInvoicechallanid = DirectInvoicechallanid + objList[m].Id__IM_Id + ",";
                    dtpGPDate.Value = Convert.ToDateTime(objList[m].Date__IM_Date.ToString());
                }
                alstCustomer.SelId = int.Parse(objChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objChallan.CustName.ToString();
                txtTransport.Text = objChallan.TransportName__IM_Transport.ToString();

                // An order id of 0 skips the lookup. Otherwise the combo item whose Value equals
                // the order id is selected by its text. If no item matches, cmbOANo keeps its
                // current text.
                if (objChallan.OrderId__IM_OrderId != 0)
                {
                    for (int n = 0; n < cmbOANo.Items.Count; n++)
                    {
                        Weldano.AmisysItem objamisys = new Weldano.AmisysItem();
                        objamisys = (Weldano.AmisysItem)cmbOANo.Items[n];
                        if (objChallan.OrderId__IM_OrderId == objamisys.Value)
                        {
                            cmbOANo.Text = cmbOANo.Items[n].ToString();
                            break;
                        }
                    }
                }
                // The combined challan string is added as a new item, but the text is taken from
                // item 0. That is the new string only if the combo was empty beforehand.
                cmbGpNo.Items.Add(strChallanNoDiaplay);
                cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                txtchallanno.Text = custrefno;
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> objTransactionList = new List<ABM6_Challan.ChallanTransaction>();
                // The transaction rows come from the challan id held in strChallanId, not from the
                // Id parameter.
                objTransactionList = ObjChallanDL.Read_Transaction_Data_ForDirectInvoiceForLornelio(strChallanId);
                // Each row is inserted at i + 1, so grid row 0 is left untouched and transaction i
                // lands in row i + 1 with serial number i + 1. Column 10 is set to "I" and column
                // 31 to "P" for every row loaded here.
                for (int i = 0; i < objTransactionList.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    int ItemId = Convert.ToInt32(objTransactionList[i].ItemId__IT_ItemId.ToString());
                    // Reads the item master once per transaction row to get the group number and
                    // group name for columns 2 and 3.
                    objItem = Program.ObjItemDL.ReadItem(ItemId);
                    dataGridView1[2, i + 1].Value = objItem.GroupNo__IM_GrpNo;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = objTransactionList[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = objTransactionList[i].ItemName;
                    dataGridView1[6, i + 1].Value = objTransactionList[i].SrNo__IT_SrNo;
                    dataGridView1[8, i + 1].Value = objTransactionList[i].Id__IT_Id;
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[16, i + 1].Value = objTransactionList[i].Remark1__IT_Remark1;
                    dataGridView1[17, i + 1].Value = objTransactionList[i].Pcs__IT_Pcs;
                    dataGridView1[18, i + 1].Value = objTransactionList[i].Mtrs__IT_Mtrs;
                    dataGridView1[19, i + 1].Value = objTransactionList[i].MRP__IT_MRP;
                    dataGridView1[20, i + 1].Value = objTransactionList[i].InvQty__IT_InvQty;
                    // This is true whenever any challan was read, because every display entry
                    // contains "-". Column 28 is column 19 minus column 20, with a blank or null
                    // cell counted as 0. For example, 100 and 40 give "60".
                    if (strChallanNoDiaplay != "")
                    {
                        double GPQty = 0;
                        double InvQty = 0;
                        double BalQty = 0;

                        if (dataGridView1[19, i + 1].Value != null && dataGridView1[19, i + 1].Value.ToString() != "")
                        {
                            GPQty = System.Convert.ToDouble(dataGridView1[19, i + 1].Value.ToString());
                        }
                        if (dataGridView1[20, i + 1].Value != null && dataGridView1[20, i + 1].Value.ToString() != "")
                        {
                            InvQty = System.Convert.ToDouble(dataGridView1[20, i + 1].Value.ToString());
                        }
                        BalQty = GPQty - InvQty;
                        dataGridView1[28, i + 1].Value = BalQty.ToString();
                    }
                    dataGridView1[29, i + 1].Value = objTransactionList[i].Extra2__IT_Extra2;
                    dataGridView1[30, i + 1].Value = objTransactionList[i].Flag__IT_Flag;
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[34, i + 1].Value = objTransactionList[i].Rate__IT_Rate;
                    // The checkbox in column 56 is ticked only when Extra1 is exactly "T". Null,
                    // empty or any other value leaves it unticked.
                    if (objTransactionList[i].Extra1__IT_Extra1 != null && objTransactionList[i].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (objTransactionList[i].Extra1__IT_Extra1 == "T")
                        {
                            dataGridView1[56, i + 1].Value = true;
                        }
                        else
                        {
                            dataGridView1[56, i + 1].Value = false;
                        }
                    }
                    else
                    {
                        dataGridView1[56, i + 1].Value = false;
                    }

                }
                // Recalculates the whole grid before the totals are read. The last grid row is
                // then used as the source for txtP (column 28) and txtTotal (column 35). A null
                // value in either cell makes ToString throw, and the catch handles it.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                int cnt=dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, cnt-1].Value.ToString();
                txtTotal.Text = dataGridView1[35, cnt - 1].Value.ToString();
                
            }
            catch (Exception er)
            {
                // The logged text has the form "Err ~ formName ~  Method()  :   message Source :
                // source". It is shown to the user and written to the exception log, and the same
                // pattern is repeated in the handlers below.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the item remarks box sets TabFlag to "F", and leaving the box sets it
        /// back to "T". Other handlers can therefore tell whether the remarks box is currently
        /// being typed in.
        /// </summary>
        private void txtItemRemarks_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                
                TabFlag = "F";
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                TabFlag = "T";
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Requires cmbSales to have a selected DataRowView. This method has no catch, so a missing
        /// selection or an unparsable number returned by GetInvNoTypeWise propagates to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            DataRowView drv = (DataRowView)cmbSales.SelectedItem;
            DataRow dr = drv.Row;
            string str_prefix = dr["AM_Prefix"].ToString();
            txtPrefix.Text = str_prefix;

            //New invoice number based on type wise
            txtPrefix.Text = str_prefix;
            // The prefix of the selected sales account acts as the invoice type. The next number
            // for that type fills txtInvNo and is then converted by GetInvoiceNumber into the
            // value shown in txtInvoiceNo.
            string strtype = txtPrefix.Text;

            txtInvNo.Text = Convert.ToString((Program.ObjInvoiceDL.GetInvNoTypeWise(strtype)));
            int InvoiceNo = Convert.ToInt32(txtInvNo.Text.ToString());

            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvoiceNo);
        }

        /// <summary>
        /// Clears the globally selected customer, item, supplier and agent ids so the next screen
        /// does not inherit them. It then replaces the shared form reference with a fresh instance,
        /// so reopening starts from an empty form.
        /// </summary>
        private void frmGInvoiceLornelioNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceNew = new frmGInvoiceLornelioNew();
        }

        /// <summary>
        /// Any key opens the list popup of keyword group 67. A letter key A–Z is passed as the
        /// popup's starting filter text, and any other key starts it empty. The second check always
        /// decides the final InputText.
        /// </summary>
        private void txtfromtype_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem objWeldanoItem;
                ABM_6.MDI.frmList oF2 = new ABM_6.MDI.frmList();
                oF2.strKeyCode = "FormType";
                oF2.Text = "FormType";
                oF2.intKeyNo = 67;
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    oF2.InputText = e.KeyCode.ToString();
                }
                if ((Convert.ToInt32(e.KeyCode) >= (int)Keys.A && (Convert.ToInt32(e.KeyCode)) <= (int)Keys.Z))
                {
                    oF2.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    oF2.InputText = "";
                }
                List<ABM6_Item.Keyword> KeywordList = new List<ABM6_Item.Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(67);//call keyword

                List<Weldano.AmisysItem> lstWeldanoItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    lstWeldanoItem.Add(new Weldano.AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].GrpNo__Z_GrpNo));
                }
                oF2.Myitems = lstWeldanoItem;
                // The popup is placed at an offset from the gbWork group box, so it moves with the
                // layout of that box.
                oF2.X_Axis = gbWork.Location.X + 145;
                oF2.Y_Axis = gbWork.Location.Y + 70;
                oF2.W_Width = 320;
                oF2.H_Height = 350;
                oF2.ShowDialog();
                // The chosen item's text goes into txtfromtype, and a simulated Tab then moves
                // focus to the next control.
                objWeldanoItem = oF2.SelItem;
                txtfromtype.Text = objWeldanoItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Computes one item line as Total = Pcs × Rate, Taxable = Total − discount, and Net =
        /// Taxable + CGST + SGST + IGST. Each tax is a percentage of Taxable rounded to 2 places
        /// away from zero. A blank box counts as 0, and text that fails to parse throws, so the
        /// fields after that point keep their old values.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double Pcs = 0;
                double InvRate = 0;
                double Total = 0;
                double PerDisc = 0;
                double TotalDisc = 0;
                double TaxableAmt = 0;
                double CGstper = 0;
                double SGstper = 0;
                double IgstPer = 0;
                double CGstRs = 0;
                double SGstRs = 0;
                double IGstRs = 0;
                double TotalGSt = 0;
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    Pcs = double.Parse(txtPcs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    InvRate = double.Parse(txtRate.Text.ToString());
                }
                Total = InvRate * Pcs;
                Total = Math.Round(Total, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = Total.ToString();
                // Discount text has three forms: "10%" takes 10 percent of Total, "=20" is a flat
                // 20, and a bare number such as "5" also means 5 percent. For Total 255, these
                // give 25.5, 20 and 12.75. Only the bare-number form is rounded here.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string str = txtDiscper.Text.ToString();
                        str = str.Replace("%", string.Empty);
                        if (str.Trim().Length > 0)
                        {
                            PerDisc = double.Parse(str.ToString());
                            TotalDisc = Total * PerDisc / 100;
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string str = txtDiscper.Text.ToString();
                        str = str.Replace("=", string.Empty);
                        if (str.Trim().Length > 0)
                        {
                            TotalDisc = double.Parse(str.ToString());
                        }
                    }
                    else
                    {
                        PerDisc = double.Parse(txtDiscper.Text.ToString());
                        TotalDisc = (Total * PerDisc) / 100;
                        TotalDisc = Math.Round(TotalDisc, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = TotalDisc.ToString();
                // Worked through: Total 255 with discount 25.5 gives Taxable 229.5. CGST 6 and
                // SGST 6 then give 13.77 each, IGST 0 gives 0, total GST is 27.54, and net is
                // 257.04.
                TaxableAmt = Total - TotalDisc;
                txtTaxableAmt.Text = TaxableAmt.ToString();
                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    CGstper = double.Parse(txtcgstper.Text.ToString());
                }
                CGstRs = TaxableAmt * CGstper / 100;
                CGstRs = Math.Round(CGstRs, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = CGstRs.ToString();
                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    SGstper = double.Parse(txtsgstper.Text.ToString());
                }
                SGstRs = TaxableAmt * SGstper / 100;
                SGstRs = Math.Round(SGstRs, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = SGstRs.ToString();
                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    IgstPer = double.Parse(txtIgstPer.Text.ToString());
                }
                IGstRs = TaxableAmt * IgstPer / 100;
                IGstRs = Math.Round(IGstRs, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = IGstRs.ToString();
                TotalGSt = CGstRs + SGstRs + IGstRs;
                txtTotalGST.Text = TotalGSt.ToString();
                // TotalGSt is reused here to hold the net amount, which is taxable amount plus all
                // three taxes.
                TotalGSt = TaxableAmt + TotalGSt;
                txtNetAmt.Text = TotalGSt.ToString();

            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates packing first and then GST, so GST_Fuction works from the latest text box
        /// values each time the piece count changes.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            txtPackingPer_TextChanged(sender, e);
            GST_Fuction();
        }

        /// <summary>
        /// Digits and backspace (char 8) are always accepted. With no '=' or '%' yet, '.', '=' and
        /// '%' are also allowed, except that '.' is refused once a '.' is present. After an '=' or
        /// '%' has been typed, neither marker may be typed again but '.' still can, which limits
        /// the box to the three discount forms GST_Fuction parses.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains('.') && !txtDiscper.Text.Contains('=') && !txtDiscper.Text.Contains('%'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8)
                && (e.KeyChar != '=') && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8)
                && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8)
                && e.KeyChar != '.')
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8)
                && (e.KeyChar != '.' && e.KeyChar != '=') && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// The CGST, SGST and IGST percentage boxes share the same key filter. Each passes its own
        /// text box by ref to KeyPressValidation.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }
    }
}
