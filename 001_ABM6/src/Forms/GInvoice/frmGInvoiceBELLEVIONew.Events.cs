/*
 * Handles the events of a sales invoice form and loads an order into it. Item barcodes are saved,
 * carton counts are turned into pieces, numeric keystrokes are filtered, and the TCS percentage is
 * set. The grid dataGridView1 is the state these handlers share: totals are read from fixed
 * columns of its last row, and the TCS cell sits eight rows from the end. Loading an order fetches
 * JSON by OrderId and fills the customer and rate-list controls. For each line it finds the tax
 * percentages from the HSN slab table, strips the tax from the rate through GetRate, and writes a
 * grid row starting at index 1.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ABM6_Invoice;
using LorraTor;
using ABM6_Reports;
using ABM6_Account;
using SyncModels;
using System.Web.Script.Serialization;
using DataTable = System.Data.DataTable;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIONew : Form
    {
        #region Dispose

        /// <summary>
        /// Releases the designer's components only when called with disposing true; the base call
        /// runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


       /// <summary>
       /// Checks in order and stops at the first failure: a SelId of 0 means no item is selected,
       /// then empty barcode text; only when both checks pass is the barcode written for the
       /// selected item.
       /// </summary>
       private void button1_Click(object sender, EventArgs e)
        {
             
            if (alstItem.SelId == 0 )
            {
                MessageBox.Show("select item " );
                alstItem.Focus();
            }
            
            else if (txtBarCode.Text.Length == 0)
            {
                MessageBox.Show("Enter Barcode ");
                txtBarCode.Focus();
                return;
            }

            else
            {
                Program.ObjInvoiceDL.Update_Item_Barcode(alstItem.SelId, txtBarCode.Text.ToString());
                MessageBox.Show("Update Successfully");
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {

            // The flag is set just before it is tested, so the recalculation block runs on every
            // click.
            blnGridChanged = true;
            if (blnGridChanged)
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    Calculate(i);
                }
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                int r = dataGridView1.Rows.Count;
                // Column 28 holds quantity and column 55 holds amount, matching how
                // Fill_DirectData_FromOrder fills item rows, so these show the grand totals.
                txtP.Text = dataGridView1[28, r - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, r - 1].Value.ToString();

            }

        }

        private void txtCartoonQty_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // With cartons checked, pieces = pieces per carton × carton count. An empty or "0"
                // per-carton value falls back to 1, and an empty count gives 0; for example, "12"
                // and "3" give "36". Non-numeric text throws and is caught below.
                if (chkCarton.Checked)
                {
                    double dblCarton = 1, dblCartonQty = 0;
                    if (txtCarton.Text == "" || txtCarton.Text == "0")
                    {
                        dblCarton = 1;
                    }
                    else
                    {
                        dblCarton = (Convert.ToDouble(txtCarton.Text));
                    }
                    if (txtCartoonQty.Text != "")
                    {
                        dblCartonQty = (Convert.ToDouble(txtCartoonQty.Text));
                    }
                    txtPcs.Text = (dblCarton * dblCartonQty).ToString();
                }
                else
                {
                    txtPcs.Text = txtCartoonQty.Text.ToString();
                }

                // The INI value defaults to "1", and only "5" triggers the rate-list lookup for
                // the selected rate list and item.
                string strItemRateType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                if (strItemRateType == "5")
                {
                    DataTable dtSalesList = new DataTable();
                    // A null SelectedItem here throws, and the catch below reports it.
                    long SalesListCatId = ((AmisysItem)this.cmbratelist.SelectedItem).Value;
                    dtSalesList = Program.ObjItemDL.ReadItemInvoice_dt(SalesListCatId, alstItem.SelId);
                    Get_Rate_byRateList(dtSalesList);
                }
            }
            catch (Exception e1)
            {
                // Errors are shown to the user and written to the exception log, tagged with the
                // form and method name, and are not rethrown.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkCarton_CheckedChanged(object sender, EventArgs e)
        {
            // Reuses the text handler so that ticking or unticking cartons recomputes the pieces
            // at once.
            txtCartoonQty_TextChanged(sender, e);
        }

       
        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

      

        /// <summary>
        /// Writes TcsPer into column 34 of the row eight from the end when cmbtcs reads "Yes", and
        /// "0" otherwise. A hidden row is left untouched, and any non-empty grid is assumed to have
        /// at least eight rows.
        /// </summary>
        public void set_tcsper()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                if (cmbtcs.Text == "Yes")
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                }
            }
        }


        private void txtfreeqty_KeyPress(object sender, KeyPressEventArgs e)
        {
            
                // Accepts ASCII digits 48-57, backspace (8) and '.'; setting Handled to true drops
                // any other key before it reaches the box.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
           
         
        }

        private void btnHistory_Click(object sender, EventArgs e)
        {
            // Opens the history report modally for the customer and item selected right now,
            // passing both ids and display texts.
            ABM_6.Reports.FinalAccounts.frmCustomerWiseItemsBELLEVIO fm = new ABM_6.Reports.FinalAccounts.frmCustomerWiseItemsBELLEVIO();
            fm.CustId = alstcustomerNew.SelId;
            fm.ItemId = alstItem.SelId;
            fm.CustName = alstcustomerNew.SelText;
            fm.ItemName = alstItem.SelText;
            fm.ShowDialog();
        }

        private void txtfreeqty_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbMRP_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Works like the free-quantity filter, except that a '.' is refused once the text
            // already holds one, which limits MRP to a single decimal point.
            if (cmbMRP.Text.Contains('.'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
        /// Positions the transport list at an offset of (50,190) from the gbWork group box with a
        /// fixed 420×350 size. It is bound to the transport account group and reads its settings
        /// from the named INI section.
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = this.gbWork.Location.X + 50;
            alstTransport.Y_Axis = this.gbWork.Location.Y + 190;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }

        private void cmbMRP_TextChanged(object sender, EventArgs e)
        {
            // Any change to the MRP text reruns GST_Fuction.
            GST_Fuction();
        }

        #region magic function
        public void Fill_DirectData_FromOrder()
        {
            try
            {
                // Fetches the order with a GET request on OrderId and deserializes the JSON into
                // ordermodel; a network or parse failure lands in the catch below.
                string url = ("http://orders.example/ABM6/PHP/v0/order_by_id.php?om_id="+OrderId);
                string details = Program.ObjAccountDL.webGetMethod(url);
                var ser = new JavaScriptSerializer();
                ordermodel newval = ser.Deserialize<ordermodel>(details);

            
                ObjInvoice.OrderId__IM_OrderId = OrderId;
                alstcustomerNew.SelId=int.Parse(newval.om_custid.ToString());
                alstcustomerNew.SelText = newval.om_custname;
                txtOrderNo.Text = newval.om_no;
                dtpOrderDate.Value = Convert.ToDateTime(newval.om_date.ToString());
                txtGStateCode.Text = "";

                // "WholeSale" and "Retailer" orders select the rate list whose Value matches the
                // configured id, by setting the combo Text. Any other customer type leaves the
                // rate list as it was.
                if (newval.om_custtype == "WholeSale" )
                {
                    for (int i = 0; i < this.cmbratelist.Items.Count; i++)
                    {
                        AmisysItem objAcc = new AmisysItem();
                        objAcc = (AmisysItem)this.cmbratelist.Items[i];
                        if (objAcc.Value == Program.oGlobal.RateListQtyWholeWiseId)
                        {
                            this.cmbratelist.Text = (objAcc.Text);
                        }
                    }
                }
                else if (newval.om_custtype == "Retailer")
                {
                    for (int i = 0; i < this.cmbratelist.Items.Count; i++)
                    {
                        AmisysItem objAcc = new AmisysItem();
                        objAcc = (AmisysItem)this.cmbratelist.Items[i];
                        if (objAcc.Value == Program.oGlobal.RateListQtyRetailWiseId)
                        {
                            this.cmbratelist.Text = (objAcc.Text);
                        }
                    }
                }

                // Each order line becomes one grid row, with its tax percentages worked out from
                // its own HSN slabs.
                for (int i = 0; i < newval.orderdetails.Count; i++)
                {
                    string CessType = "";
                    double Rate = double.Parse(newval.orderdetails[i].ot_rate.ToString());
                    double cgstper = 0;
                    double sgstper = 0;
                    double igstper = 0;
                    double cessper = 0;
                    double mrp = double.Parse(newval.orderdetails[i].c_mrp.ToString());
                    bool GST = true;

                    txtGStateCode.Text = newval.om_custgststatecode.ToString();

                    // An empty state code, or one equal to the company's, means intra-state
                    // supply, which uses CGST+SGST; any other code uses IGST. The cess applies in
                    // both cases.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        GST = false;
                    }

                    DataTable dt = new DataTable();
                    // Each row returned for the line's HSN id is a rate slab from HT_StartRate to
                    // HT_EndRate, carrying its own tax percentages.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, long.Parse(newval.orderdetails[i].c_hsnid));
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        double StartRate = 0;
                        double EndRate = 0;
                        StartRate = double.Parse(dt.Rows[j]["HT_StartRate"].ToString());
                        EndRate = double.Parse(dt.Rows[j]["HT_EndRate"].ToString());
                        // The emptiness test looks at row 0's cess basis, but the value copied
                        // comes from row j, so the last slab read sets CessType.
                        if (dt.Rows[0]["HM_CessCalculateOn"] != null && dt.Rows[0]["HM_CessCalculateOn"].ToString() != "")
                        {
                            CessType = dt.Rows[j]["HM_CessCalculateOn"].ToString();//MRP, Rate
                        }
                        // The first slab whose inclusive bounds contain Rate sets the percentages
                        // and ends the loop. A slab with EndRate 0 sets them without breaking, so
                        // a later match overwrites it. For example, with slabs 0–1000 at 5% and
                        // 1000–0 at 12%, a rate of 500 gets 5% and a rate of 1500 gets 12%.
                        if (StartRate <= Rate && EndRate >= Rate)
                        {
                            if (GST == false)
                            {
                                cgstper = Convert.ToDouble(dt.Rows[j]["HT_CGST"].ToString());
                                sgstper = Convert.ToDouble(dt.Rows[j]["HT_SGST"].ToString());
                                cessper = Convert.ToDouble(dt.Rows[j]["HT_Cess"].ToString());
                            }
                            else
                            {
                                igstper = Convert.ToDouble(dt.Rows[j]["HT_IGST"].ToString());
                                cessper = Convert.ToDouble(dt.Rows[j]["HT_Cess"].ToString());
                            }
                            break;
                        }
                        else if (EndRate == 0)
                        {
                            if (GST == false)
                            {
                                cgstper = Convert.ToDouble(dt.Rows[j]["HT_CGST"].ToString());
                                sgstper = Convert.ToDouble(dt.Rows[j]["HT_SGST"].ToString());
                                cessper = Convert.ToDouble(dt.Rows[j]["HT_Cess"].ToString());

                            }
                            else
                            {
                                igstper = Convert.ToDouble(dt.Rows[j]["HT_IGST"].ToString());
                                cessper = Convert.ToDouble(dt.Rows[j]["HT_Cess"].ToString());
                            }
                        }
                    }

                    long refid = long.Parse(newval.orderdetails[i].ot_itemid.ToString());
                    // Inserting at i+1 places the first order line at row 1 and pushes the rows
                    // already below it further down.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = OrderId;
                    dataGridView1[3, i + 1].Value = newval.orderdetails[i].c_barcode;
                    dataGridView1[4, i + 1].Value = refid;
                    dataGridView1[5, i + 1].Value = newval.orderdetails[i].IM_ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = newval.orderdetails[i].c_godown;
                    dataGridView1[9, i + 1].Value = newval.orderdetails[i].c_mrp;
                    dataGridView1[8, i + 1].Value = newval.orderdetails[i].c_packing;
                    dataGridView1[13, i + 1].Value = newval.orderdetails[i].ot_rate;
                    dataGridView1[14, i + 1].Value = newval.orderdetails[i].c_pcspercartoon;
                    dataGridView1[16, i + 1].Value = "0";
                    dataGridView1[17, i + 1].Value = CessType;
                    dataGridView1[11, i + 1].Value = newval.orderdetails[i].c_hsnid;
                    dataGridView1[12, i + 1].Value = newval.orderdetails[i].c_hsncode;
                    
                    dataGridView1[23, i + 1].Value = newval.orderdetails[i].c_color;
                    dataGridView1[31, i + 1].Value = "P"; ;
                    dataGridView1[32, i + 1].Value = 0;
                    // The ordered quantity is copied into columns 33, 28 and 29; column 28 is the
                    // one the recalculate button totals.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(newval.orderdetails[i].ot_qty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(newval.orderdetails[i].ot_qty.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(newval.orderdetails[i].ot_qty.ToString());
                    // Column 13 keeps the rate as ordered, while column 34 gets the tax-exclusive
                    // rate from GetRate, rounded to 2 places with midpoints going away from zero.
                    double ExcRate = GetRate(CessType, mrp, cgstper, sgstper, igstper, cessper, Rate);

                    dataGridView1[34, i + 1].Value = Math.Round(ExcRate, 2, MidpointRounding.AwayFromZero);
                    // The order's amount goes unchanged into columns 35 and 55; column 55 is the
                    // amount the totals row reports.
                    dataGridView1[35, i + 1].Value = newval.orderdetails[i].ot_amt.ToString();
                    dataGridView1[46, i + 1].Value = cgstper;
                    dataGridView1[48, i + 1].Value = sgstper;
                    dataGridView1[50, i + 1].Value = igstper;
                    dataGridView1[53, i + 1].Value = cessper;
                    dataGridView1[55, i + 1].Value = newval.orderdetails[i].ot_amt.ToString();
                }
            }

         
            catch (Exception e)
            {
                // A failure partway through is reported and logged, and any rows inserted before
                // it stay in the grid.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        


        /// <summary>
        /// Turns a tax-inclusive Amount into a tax-exclusive rate. For the rate basis it divides by
        /// 1 plus every percentage as a fraction: 112 at 6% CGST and 6% SGST gives 112 / 1.12 =
        /// 100. For the MRP basis it first subtracts the fixed cess of mrp × cess, then divides by
        /// 1 plus GST only: 118, MRP 100, 2% cess, 12% IGST gives (118 − 2) / 1.12 ≈ 103.57.
        /// </summary>
        public double GetRate(string CessType, double mrp, double CgstPer, double SgstPer, double IgstPer, double CessPer, double Amount)
        {
            try
            {
                double rate = 0;
                double cgst = 0;
                double sgst = 0;
                double igst = 0;
                double cess = 0;
                double amt = 0;

                cgst = CgstPer / 100;
                sgst = SgstPer / 100;
                igst = IgstPer / 100;
                cess = CessPer / 100;

                amt = cgst + sgst + igst + cess + 1;
                if (CessType == "MRP")
                {
                    double a = mrp * cess;

                    // The cess is left out of the divisor here because it was already taken out as
                    // an amount on MRP rather than as a share of the rate.
                    double b = cgst + sgst + igst + 1;
                    rate = (Amount - a) / (b);
                }
                else
                {
                    rate = Amount / amt;
                }
                return rate;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an exception the rate returned is 0, so the grid row shows a zero rate after
                // the error is reported.
                return 0;
            }
        }
        #endregion
        
    }
}
