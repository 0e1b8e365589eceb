using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Item;
using ABM6_Item.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Reference.Defination;
using ObbeNix;
using IxveRix.DataLayer;
using IxveRix.Defination;
using ABM6_Complaint.DataLayer;
using ABM6_Complaint.Defination;
using ABM6_Quote.Defination;
using ABM6_Quote.DataLayer;
using ABM_6.Reports.Master;
namespace ABM_6.Forms.Order
{
    public partial class frmNewOrder : System.Windows.Forms.Form
    {
        #region btnSave Click Event
        /// <summary>
        /// Validates the three dates, then the order number, then the built order, and only then
        /// saves. Each failed check shows a message, focuses the offending control and returns
        /// before anything is written.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long Returnvalue = 0;
                string StockFlag = "T";

                string strValidation = "";

                // Each date is checked against the licence separately, in the order order date,
                // challan date, LR date. Only the first failing date is reported and focused.
                // strValidation is reset before each call so a message from an earlier check
                // cannot carry over.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strValidation))
                {
                    System.Windows.Forms.MessageBox.Show(strValidation, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                strValidation = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strValidation))
                {
                    System.Windows.Forms.MessageBox.Show(strValidation, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                strValidation = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strValidation))
                {
                    System.Windows.Forms.MessageBox.Show(strValidation, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                List<ABM6_Challan.Defination.Challan> objChallanList = new List<ABM6_Challan.Defination.Challan>();

                // int.Parse throws on an empty or non-numeric order number. The outer catch then
                // reports it as an error instead of a validation warning. ItemId is passed along
                // with prefix, suffix and number.
                bool retVal1 = ObjOrderDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), ItemId);
                if (retVal1)
                {
                    System.Windows.Forms.MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject must run before the next two checks, because they read ObjOrder
                // rather than the controls.
                Set_DataObject();

                // An order with no item rows is rejected before the amount check, so the user is
                // sent back to item entry first.
                if (ObjOrder.InvoiceItemDetail.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // Zero and negative bill totals are both refused.
                if (ObjOrder.BillAmt__IM_BillAmt <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }

                // Any SaveFlag other than "New" or "Edit" skips saving. Returnvalue then stays 0
                // and StockFlag stays "T", so the grid is left alone but the print prompt below
                // still appears.
                if (SaveFlag == "New")
                {

                    // The customer check is made here rather than with the other checks, so it
                    // only runs once a save mode is known.
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    // A new record is saved with an empty WhereCondition. An edit instead targets
                    // its row through "IM_Id=" plus the id.
                    ObjOrder.SaveFlag = "New";
                    ObjOrder.WhereCondition = "";

                    Returnvalue = ObjOrderDL.Save(ObjOrder);

                    if (Returnvalue > 0)
                    {
                        LogMessage = "Record Saved Succesfully ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        // After a successful new save the form stays open for the next order, with
                        // group and sales reset to their first entries when the lists are not
                        // empty.
                        Clear_Controls();
                        if (cmbGroup.Items.Count > 0)
                        {
                            cmbGroup.Text = cmbGroup.Items[0].ToString();
                        }
                        if (cmbSales.Items.Count > 0)
                        {
                            cmbSales.Text = cmbSales.Items[0].ToString();
                        }

                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // StockFlag "F" marks a failed save and suppresses the print prompt below.
                        StockFlag = "F";

                    }

                }
                else if (SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    // ItemId is refreshed from the loaded order so it matches the record being
                    // updated.
                    ItemId = Convert.ToInt64(ObjOrder.Id__IM_Id.ToString());
                    ObjOrder.SaveFlag = "Edit";
                    ObjOrder.WhereCondition = "IM_Id=" + ObjOrder.Id__IM_Id;

                    Returnvalue = ObjOrderDL.Save(ObjOrder);

                    // An edit counts as successful only when Save returns more than 1. A new save
                    // needs only more than 0.
                    if (Returnvalue > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        // A successful edit closes the form. The code below still runs in this
                        // handler afterwards.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        StockFlag = "F";

                    }

                }



                // The grid is marked unchanged whatever the save outcome. It is rebuilt with fresh
                // columns only when Save returned a positive value.
                blnGridChanged = false;
                if (Returnvalue > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                // The value returned by Save is passed on to printing as the id.
                long LastId = Returnvalue;
                if (StockFlag == "T")
                {
                    // Answering No returns before the "End" log line is written. Yes, and the
                    // non-printing paths, reach it.
                    DialogResult dialogResult = MessageBox.Show("Do You want to Print Order ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        Direct_Print_AfterSave(LastId, "Order");
                    }
                    else
                    {
                        alstCustomer.Focus();
                        return;
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                
            }
            catch (Exception ex)
            {
                // Any exception in the handler, including parse failures above, is shown to the
                // user and written to the exception log. Nothing is rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Direct_Print_AfterSave
        /// <summary>
        /// Builds the order report either for direct printing or for a preview window, depending on
        /// chkPrintPreview.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // Clears the report work data before printing.
                int Retuvalue = ObjOrderDL.Delete_rpt_invoice(0);
                ABM6_Challan.Defination.Challan ObjChln = new ABM6_Challan.Defination.Challan();

                string Rptnm = "";

                rptViewerCustomer Obj = new rptViewerCustomer();
                // Only "Challan", "Transport", "Invoice" and "InvoiceD" choose a report file. Any
                // other flag, including "Order" as passed from btnSave, sets neither ReportName
                // nor Rptnm.
                if (PrintFlag == "Challan")
                {
                    Obj.ReportName = "ChallanDouble.rpt";
                    Rptnm = "ChallanDouble.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    Obj.ReportName = "Transport.rpt";
                    Rptnm = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    Obj.ReportName = "Invoice.rpt";
                    Rptnm = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    Obj.ReportName = "InvoiceD.rpt";
                    Rptnm = "InvoiceD.rpt";
                }


                Obj.ReportPath = Program.oGlobal.RptPath;
                // Three parameters are declared, but only the first slot of the ten-element array
                // is filled, with the machine id. The remaining slots stay null.
                Obj.ParameterFieldCount = 3;
                string[] myArray = new string[10];
                myArray[0] = Program.oGlobal.MacId.ToString();

                // Unchecked preview sends straight to the printer through the static helper.
                // Checked preview opens the viewer with the machine id as its first item.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(Rptnm, Program.oGlobal.RptPath, 3, myArray);
                }
                else
                {
                    Obj.item[0] = Program.oGlobal.MacId.ToString();
                    Obj.Show();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region ReversSetChargesPerc
        /// <summary>
        /// Splits a comma-separated charge or tax setting into grid cells. The first four fields
        /// must each end in a comma; everything after the fourth comma is the fifth field. With
        /// fewer than four commas, IndexOf returns -1 and Substring throws, which the catch
        /// reports.
        /// </summary>
        void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = "";
                str = strPerc;
                // Example: "A,5,B,C,#" gives str1 "A", str2 "5", str3 "B", str5 "C" and str4 "#".
                string str1 = str.Substring(0, str.IndexOf(','));//for Name
                // Each step drops the field just read plus its comma, so the remaining string
                // shrinks by that field's length plus one.
                str = str.Substring(str.IndexOf(',') + 1, str.Length - str1.Length - 1);
                string str2 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - str2.Length - 1);
                double d = Convert.ToDouble(str2);
                string str3 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - str3.Length - 1);
                string str4;
                string str5 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - str5.Length - 1);
                str4 = str;
                // Name goes to column 31, the number to column 5, the third field to column 34 and
                // the fourth field to column 2.
                dataGridView1[31, intRow].Value = str1;
                dataGridView1[5, intRow].Value = d.ToString();
                dataGridView1[34, intRow].Value = str3;
                dataGridView1[2, intRow].Value = str5;
                // "#" as the last field means no suffix, so column 34 keeps the third field alone.
                // Otherwise the last field is appended: "B" and "x" give "Bx".
                if (str4 == "#")
                {
                    dataGridView1[34, intRow].Value = str3;
                }
                else
                {
                    dataGridView1[34, intRow].Value = str3 + str4;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region FillSetChargesAndTotal
        /// <summary>
        /// Writes the saved charges, taxes and running totals into the last 33 grid rows. Rows are
        /// addressed from the bottom, so the grid must already hold at least 33 rows in this fixed
        /// layout: Amount01 at Count-33 through the bill amount at Count-1. Blocks run Amount01,
        /// C1–C5, Amount02, T1–T5, Amount03, C6–C10, Amount04, T6–T10, Amount05, C11–C15, Amount06,
        /// round off, bill amount. A missing row or a null field throws; the catch reports it and
        /// every row after that point stays unfilled.
        /// </summary>
        void FillSetChargesAndTotal()
        {
            try
            {
                //Amount01
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
                //C1
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge or tax row gets its description in column 3, its parsed setting
                // through ReversSetChargesPerc, and its amount in column 35. A setting that fails
                // to parse is reported inside that call, and filling then continues with the next
                // row.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
                //C2
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
                //C3
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
                //C4
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
                //C5
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
                //Amount02
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
                //T1
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
                //T2
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();



                //T3
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
                //T4
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
                //T5
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
                //Amount03
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
                //C6
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
                //C7
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
                //C8
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
                //C9
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
                //C10
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
                //Amount04
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
                //T6
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
                //T7
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
                //T8
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
                //T9
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
                //T10
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
                //Amount05
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
                //C11
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
                //C12
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
                //C13
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
                //C14
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
                //C15
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
                //Amount06
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
                //round off
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

                //bill amount
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();





            }
            catch (Exception ex)
            {
                // One exception stops the remaining rows from being filled. Rows already written
                // keep their new values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
