/*
 * Fills and drives a garment sales-invoice form (GST rate, discount, TCS and invoice-number
 * fields) from saved challan data. Fill_DirectData_FromChallan copies the challan header into form
 * controls and the challan lines into grid rows from index 1 on. It picks CGST/SGST or IGST rates
 * from HSN rate slabs, then hands the grid to AmiGridView.InvoiceGridCalculate_GST for tax
 * amounts. The text and key handlers turn the rate and the txtRD discount entry into a net rate,
 * build the display invoice number from an INI template, and set the TCS percentage on the
 * eighth-from-last grid row. Most handlers catch any exception, show it in a message box and write
 * it to the exception log, so failures do not close the form.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using ObbeNix;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Item;
using Weldano;
using ABM6_Account;
using ClassLibrary1;
using System.Configuration;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDNew : Form
    {
        #region Methods

        /// <summary>
        /// Reads every challan row for Id into the header, then reads transaction lines into the
        /// grid. The lines are read by the form field strChallanId, not by Id. If the challan read
        /// returns no rows, ChallanB[0] throws and the catch block reports it.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)  //Fill Data from Id
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> ChallanB = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan Challans = new ABM6_Challan.Defination.Challan();

                ////////////////////////////////// Header ///////////////////////

                string strcusflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // With custmoreFlag set to "T" in the SalesInvoiceNew section, the customer list
                // and challan-number box are locked. Any other value, including the default "F",
                // leaves both editable.
                if (strcusflag == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }

                ChallanB = ObjChallanDL.Read_ChallanForInvoice(Id);
                // Header fields such as customer, agent, dates and transport come from the first
                // challan row only.
                Challans = ChallanB[0];
                string strBaleNo = "", strChallanNo = "";

                // The loop joins with a trailing comma, which the two Substring calls then drop.
                // For rows with invoice numbers 12 and 15, strBaleNo becomes "12,15". Despite the
                // variable names, the joined invoice numbers go to txtChallanNo and the joined
                // bale numbers go to txtBaleNo.
                for (int i = 0; i < ChallanB.Count; i++)
                {
                    strBaleNo = strBaleNo + ChallanB[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strChallanNo = strChallanNo + ChallanB[i].BaleNo__IM_BaleNo + ",";
                }
                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                }
                if (strChallanNo.Length > 0)
                {
                    strChallanNo = strChallanNo.Substring(0, strChallanNo.Length - 1);
                }
                txtChallanNo.Text = strBaleNo.ToString();
                txtBaleNo.Text = strChallanNo.ToString();
                // int.Parse on the ToString text throws for a non-numeric id, and the catch block
                // then reports the error.
                alstcustomerNew.SelId = int.Parse(Challans.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = Challans.CustName.ToString();
                txtLrNo.Text = Challans.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = Challans.OrderNo__IM_OrderNo.ToString();
                // The bale count comes from the form field SelectedChallanNo, not from the rows
                // read here.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                dtpDate.Value = Challans.Date__IM_Date;
                dtpChallanDate.Value = Challans.Date__IM_Date;
                dtpLrDate.Value = Challans.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(Challans.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = Challans.AgentName.ToString();
                alstHaste.SelId = Challans.HasteId__IM_HasteId;
                alstHaste.SelText = Challans.HasteName;
                txtDeliveryAt.Text = Challans.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = Challans.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = Challans.Remarks2__IM_Remarks2;
                txtTransport.Text = Challans.TransportName__IM_Transport.ToString();


                ////////////////// Details /////////////////

                ItemGroup objItemGroup = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                List<ChallanTransaction> List = new List<ChallanTransaction>();
                List = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int intItemId, intGroupNo;
                bool flag = true;
                // flag is false (CGST plus SGST) when the GST state code is empty or equals the
                // company state code. It is true (IGST only) for any other state code. For
                // example, an empty code and the company's own code both give CGST/SGST.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    flag = false;
                }
                // blnGridChanged stays false while rows are inserted and filled. It is set back to
                // true only after InvoiceGridCalculate_GST has run.
                blnGridChanged = false;
                for (int i = 0; i < List.Count; i++)
                {
                    // Item rows start at grid index 1, and column 0 holds the 1-based serial
                    // number.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);

                    intItemId = Convert.ToInt32(List[i].ItemId__IT_ItemId.ToString());
                    // Each line re-reads its item so that the item's group number and group name
                    // can fill columns 2 and 3.
                    objItem = Program.ObjItemDL.ReadItem(intItemId);
                    intGroupNo = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());

                    // Column 1 takes the customer id chosen in the header, not a value from the
                    // transaction line.
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = intGroupNo;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = List[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = List[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = List[i].Id__IT_Id.ToString();            // Id/Order No
                    dataGridView1[7, i + 1].Value = List[i].Desc2__IT_Desc2;                 // Design Number
                    dataGridView1[21, i + 1].Value = List[i].Desc3__IT_Desc3.ToString();     // OrderType
                    dataGridView1[23, i + 1].Value = List[i].Desc4__IT_Desc4;                // Reeling

                    dataGridView1[31, i + 1].Value = List[i].RateType__IT_RateType.ToString();                                  // Rate Type
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(List[i].Pcs__IT_Pcs.ToString());                          // Pcs
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(List[i].Mtrs__IT_Mtrs.ToString());                        // Qty.
                    dataGridView1[30, i + 1].Value = Convert.ToDouble(List[i].Rate__IT_Rate.ToString());                        // Rate
                    dataGridView1[33, i + 1].Value = "0";                                                                       // Tcs %
                    dataGridView1[34, i + 1].Value = List[i].Rate__IT_Rate.ToString();                                          // Rate Amount
                    dataGridView1[35, i + 1].Value = List[i].SubTotal__IT_SubTotal.ToString();                                  // SubTotal
                    dataGridView1[40, i + 1].Value = Discount.ToString();                                                       // Discount %
                    dataGridView1[41, i + 1].Value = Discount.ToString();                                                       // Discount Amount

                    dataGridView1[12, i + 1].Value = List[i].HSNId__IT_HSNId.ToString();                                        // HSN Id
                    dataGridView1[11, i + 1].Value = List[i].HSNCode.ToString();                                                // HSN CODE

                    // Tax percentages are looked up only for lines with a positive HSN id. Other
                    // lines leave the tax columns as they are.
                    if (List[i].HSNId__IT_HSNId > 0)
                    {
                        DataTable ObjBOMDT = new DataTable();
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref ObjBOMDT, List[i].HSNId__IT_HSNId);
                        // Slab rows are checked in table order against the line's unit rate, using
                        // inclusive bounds. A rate of 800 matches a slab from 0 to 1000, writes
                        // its rates and ends the search.
                        for (int j = 0; j < ObjBOMDT.Rows.Count; j++)
                        {
                            double StartRate = 0, EndRate = 0, Rate = 0;
                            Rate = List[i].Rate__IT_Rate;
                            StartRate = double.Parse(ObjBOMDT.Rows[j]["HT_StartRate"].ToString());
                            EndRate = double.Parse(ObjBOMDT.Rows[j]["HT_EndRate"].ToString());
                            if (StartRate <= Rate && EndRate >= Rate)
                            {
                                if (!flag) //set For CGST AND SGST
                                {
                                    // chkIsIGST chooses between the normal HSN columns and the
                                    // Export columns, whichever of the two tax schemes flag
                                    // selected.
                                    if (chkIsIGST.Checked == false)
                                    {
                                        dataGridView1[46, i + 1].Value = ObjBOMDT.Rows[j]["HT_CGST"].ToString();     // CGST
                                        dataGridView1[48, i + 1].Value = ObjBOMDT.Rows[j]["HT_SGST"].ToString();     // SGST
                                    }
                                    else
                                    {
                                        dataGridView1[46, i + 1].Value = ObjBOMDT.Rows[j]["HT_CGSTExport"].ToString();     // CGST
                                        dataGridView1[48, i + 1].Value = ObjBOMDT.Rows[j]["HT_SGSTExport"].ToString();     // SGST
                                    }

                                }
                                else
                                {
                                    if (chkIsIGST.Checked == false)
                                    {
                                        dataGridView1[50, i + 1].Value = ObjBOMDT.Rows[j]["HT_IGST"].ToString();         // IGST
                                    }
                                    else
                                    {
                                        dataGridView1[50, i + 1].Value = ObjBOMDT.Rows[j]["HT_IGSTExport"].ToString();     //IGST Export
                                    }
                                }
                                break;
                            }
                            else if (EndRate == 0)
                            {
                                if (!flag) //set For CGST AND SGST
                                {
                                    if (chkIsIGST.Checked == false)
                                    {
                                        dataGridView1[46, i + 1].Value = ObjBOMDT.Rows[j]["HT_CGST"].ToString();     // CGST
                                        dataGridView1[48, i + 1].Value = ObjBOMDT.Rows[j]["HT_SGST"].ToString();     // SGST
                                    }
                                    else
                                    {
                                        dataGridView1[46, i + 1].Value = ObjBOMDT.Rows[j]["HT_CGSTExport"].ToString();     // CGST
                                        dataGridView1[48, i + 1].Value = ObjBOMDT.Rows[j]["HT_SGSTExport"].ToString();     // SGST
                                    }
                                }
                                else
                                {
                                    if (chkIsIGST.Checked == false)
                                    {
                                        dataGridView1[50, i + 1].Value = ObjBOMDT.Rows[j]["HT_IGST"].ToString();         // IGST
                                    }
                                    else
                                    {
                                        dataGridView1[50, i + 1].Value = ObjBOMDT.Rows[j]["HT_IGSTExport"].ToString();     //IGST Export
                                    }
                                }
                            }
                        }

                    }
                }

                // Setting Tax Amounts
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;

                // Setting Gross Total
                int rcount = dataGridView1.Rows.Count;
                // The last grid row supplies the totals shown in the header: column 28 (Pcs) goes
                // to txtP and column 55 goes to txtTotal. A null value there throws and is
                // reported by the catch block.
                txtP.Text = dataGridView1[28, rcount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, rcount - 1].Value.ToString();
            }
            catch (Exception ObjException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ObjException.Message + " Source : " + ObjException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Events

        #region Calculation Events

        /// <summary>
        /// Each rate edit calls alstHSNCode_SelIndexChanged before GST_Fuction, so the HSN handler
        /// always runs first.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }

        /// <summary>
        /// Turns the gross rate in txtRate1 and the discount entry in txtRD into a discount amount
        /// and a net rate. An empty txtRate1 counts as 0. Text that does not parse, such as "." or
        /// "%.", throws and is reported.
        /// </summary>
        private void txtRate1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double rate = 0;
                double per = 0;
                double per1 = 0;
                double discAmt = 0;

                if (txtRate1.Text.ToString().Trim() != "")
                {
                    rate = double.Parse(txtRate1.Text.ToString());
                }

                ///////////////////// Discount ///////////////////

                if (txtRD.Text.ToString().Trim() != "")
                {
                    // "10%" takes a percentage of the rate. "=25" is a fixed amount. A plain
                    // number such as "5" is also a fixed amount, not a percentage. If the entry is
                    // only "%" or "=", the discount stays 0.
                    if (txtRD.Text.Contains("%"))
                    {
                        string DiscTxt = txtRD.Text.ToString();
                        DiscTxt = DiscTxt.Replace("%", String.Empty);
                        if (DiscTxt.Trim().Length > 0)
                        {
                            per1 = double.Parse(DiscTxt.ToString());
                            // With rate 200 and "10%", discAmt is 20.
                            discAmt = rate * per1 / 100;
                        }
                    }
                    else if (txtRD.Text.Contains("="))
                    {
                        string DiscTxt = txtRD.Text.ToString();
                        DiscTxt = DiscTxt.Replace("=", String.Empty);
                        if (DiscTxt.Trim().Length > 0)
                        {
                            discAmt = double.Parse(DiscTxt.ToString());
                        }
                    }
                    else
                    {
                        per1 = double.Parse(txtRD.Text.ToString());
                        discAmt = per1;
                    }
                }

                // The discount is rounded to two decimals, with halves rounded away from zero,
                // before it is subtracted. A rate of 199.99 at 12.5% gives 24.99875, which rounds
                // to 25.
                discAmt = Math.Round(discAmt, 2, MidpointRounding.AwayFromZero);

                ////////////// Calculating Rate after Discount /////////////

                per = rate - discAmt;

                txtRDAmount.Text = discAmt.ToString();
                // Writing txtRate.Text raises txtRate_TextChanged, which runs the HSN and GST
                // steps again with the net rate. For rate 200 and "10%", txtRDAmount shows 20 and
                // txtRate shows 180.
                txtRate.Text = per.ToString();
            }
            catch (Exception ObjException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ObjException.Message + " Source : " + ObjException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stops the grid error dialog only for three exact framework message texts, and only when
        /// the cell's value is null. Other errors, and these errors on non-null cells, keep the
        /// default handling. The match depends on the exact wording of the framework messages.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object oa;
                oa = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (oa == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object oa;
                oa = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (oa == null)
                {
                    e.ThrowException = false;
                    // Returning here skips the checkbox-message test below. That test could not
                    // match this message anyway.
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object oa;
                oa = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (oa == null)
                {
                    e.ThrowException = false;
                }
            }

        }


        #endregion


        #region Header Format-Change

        /// <summary>
        /// The invoice-number text is rebuilt on every prefix edit.
        /// </summary>
        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }

        /// <summary>
        /// Fills the INI template by replacing the tokens PFX, INVOICENO and INVNO with text from
        /// the matching boxes. The default template is "PFX-INVOICENO-SFX". With prefix "GI",
        /// invoice number 15 and no suffix, txtStrInvNo shows "GI-15".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string strFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                strFormat = strFormat.Replace("PFX", txtPrefix.Text.ToString());
                strFormat = strFormat.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                strFormat = strFormat.Replace("INVNO", txtInvNo.Text.ToString());
                if (txtSuffix.Text.Length > 0)
                {
                    strFormat = strFormat.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    // With no suffix, only the exact text "-SFX" is removed. A template that uses
                    // SFX without the hyphen keeps the literal "SFX".
                    strFormat = strFormat.Replace("-SFX", "");
                }
                txtStrInvNo.Text = strFormat;
            }
            catch (Exception ObjException)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ObjException.Message + " Source : " + ObjException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The allowed keys depend on what txtRD already holds. Digits and backspace are
        /// always allowed. After "=" or "%", only "." can be added, and only if none is present.
        /// After ".", "=" or "%" can be added. With none of these, ".", "=" and "%" are all allowed.
        /// </summary>
        private void txtRD_KeyPress(object sender, KeyPressEventArgs e)
        {
            /////////////////////////////////////////
            ////////  txtRD discount ////////////////
            /////////////////////////////////////////      
            if (txtRD.Text.Contains('.') && !txtRD.Text.Contains('=') && !txtRD.Text.Contains('%'))
            {
                // Key codes 48 to 57 are the digits '0' to '9' and 8 is backspace. Here a '.' is
                // already present, so a second '.' is rejected.
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && ((e.KeyChar != 8) && (e.KeyChar != '=')) && (e.KeyChar != '%'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtRD.Text.Contains('='))
            {
                // The tests only check whether a character appears anywhere in the text, not where
                // the caret is. A key can still be placed before an existing '=' or '%'.
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.' || txtRD.Text.Contains('.')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtRD.Text.Contains('%'))
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.' || txtRD.Text.Contains('.')))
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
                // With no '.', '=' or '%' yet, each of the three may start the entry. Typing "="
                // then "%" is refused because the '=' branch no longer accepts '%'.
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && ((e.KeyChar != 8) && (e.KeyChar != '.') && (e.KeyChar != '=')) && (e.KeyChar != '%'))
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
        /// Sets where the transport picker appears, as an offset from the gbWork group box, and its
        /// size. It also sets the company object, the account group taken from GrpTransport and the
        /// INI section used for the list's settings.
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 580;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }

        private void alstTransport_SelIndexChanged()
        {
            // The chosen transport id is stored in the shared global SelectedSupplierId as well as
            // shown in txtTransport.
            Program.oGlobal.SelectedSupplierId = alstTransport.SelId;
            txtTransport.Text = alstTransport.SelText;
        }
        #endregion

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

        /// <summary>
        /// The TCS value goes in column 34 of the row eight from the bottom of the grid, and only
        /// when that row is visible. "Yes" writes the form's TcsPer value; any other text writes
        /// "0". With fewer than eight rows but at least one, the row index is negative and the grid
        /// throws.
        /// </summary>
        public void set_tcsper()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                if (cmbtcs.Text == "Yes")
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible == true)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                    }
                }
            }
        }

        private void btnOutstanding_Click(object sender, EventArgs e)
        {
            // The outstanding dialog opens only once a customer is selected. It receives the
            // current item selection too, which may be unset.
            if (alstcustomerNew.SelId > 0)
            {
                new frmCustomerOutstanding { CustId = alstcustomerNew.SelId, ItemId = alstItem.SelId, CustName = alstcustomerNew.SelText }.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// Releases the designer's component container when the form is disposed explicitly, then
        /// runs the base form's dispose logic.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
