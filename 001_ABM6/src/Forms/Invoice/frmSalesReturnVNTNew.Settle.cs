// No piece of frmSalesReturnVNTNew holds its constructor (which builds its controls, as every
// screen's does) nor Set_TransactionData, which its Set_DataObject calls after
// the bill's lines: the bill adjustments of DataGridView2 (laid out by Set_DataGridView from the
// "selesReturnBillNew" layout, as in frmSalesReturnVatNew) become the reference records saved with
// the return, written as the sales returns of the same family (frmSalesReturnVatNew) write them.
using Weldano;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVNTNew
    {
        /// <summary>
        /// Only builds the controls through InitializeComponent; no data is loaded here.
        /// </summary>
        public frmSalesReturnVNTNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds ObjreferenceMLst from DataGridView2. Each row marked "I" in column 0 with a
        /// positive amount in column 11 becomes one referenceM of type and flag "SR", signed 'D',
        /// for the selected customer and the date of dtpDate. Set_reference_transactionData then
        /// fills that record's detail lines.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Cleared first so that calling this again does not add each adjustment twice.
                ObjreferenceMLst.Clear();
                // Rows 0 to 2 and the last row are skipped; with 10 rows, j runs from 3 to 8.
                for (int i = DataGridView2.Rows.Count, j = 3; j < i - 1; j++)
                {
                    // Column 0 must hold a value. A null cell throws, the catch below reports it,
                    // and the rows after it are not read.
                    if (DataGridView2[0, j].Value.ToString() == "I")
                    {
                        double dblrecAmt = 0;

                        if (DataGridView2[11, j].Value != null && DataGridView2[11, j].Value.ToString() != "")
                        {
                            dblrecAmt = Convert.ToDouble(DataGridView2[11, j].Value.ToString());
                        }

                        // Rows with an empty, zero or negative received amount produce no record.
                        if (dblrecAmt > 0)
                        {
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "SR";
                            // Columns 2, 3 and 4 give the referenced bill's id, type and invoice
                            // number. Column 2 must parse as a whole number, or the method stops
                            // in the catch.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, j].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, j].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId numbers records by grid row, so row 3 gives 1. Rows skipped
                            // above leave gaps: rows 3 and 5 give 1 and 3.
                            ObjreferenceM.RecId__R_RecId = j - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, j].Value.ToString();
                            // Taking the date part drops the time of day and gives the same date
                            // under any culture.
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstCustomer.SelId;
                            if (DataGridView2[11, j].Value != null && DataGridView2[11, j].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, j].Value.ToString());
                            }
                            // Column 11 is known to be non-empty here, so Amount is the same value
                            // tested above and its words are built from it.
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";

                            decimal dblNetAmt = 0;

                            // dblNetAmt stays 0 when column 9 is empty, so such a row is marked
                            // cleared only if column 8 is also 0.
                            if (DataGridView2[9, j].Value != null && DataGridView2[9, j].Value.ToString() != "")
                            {
                                if (DataGridView2[11, j].Value != null && DataGridView2[11, j].Value.ToString() != "")
                                {
                                    dblNetAmt = Convert.ToDecimal(DataGridView2[9, j].Value.ToString()) + Convert.ToDecimal(DataGridView2[11, j].Value.ToString());
                                }
                            }

                            // A null in column 8 leaves the record uncleared.
                            if (DataGridView2[8, j].Value != null && DataGridView2[11, j].Value != null)
                            {
                                // The invoice counts as cleared ("T") only when column 8 equals
                                // column 9 plus this row's received amount exactly, for example
                                // 1000 = 600 + 400. The comparison is done in decimal, so
                                // fractional amounts compare exactly.
                                if (Convert.ToDecimal(DataGridView2[8, j].Value.ToString()) == dblNetAmt)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }

                            // Details are added before the record joins the list; the called
                            // method changes ItemDetail on this same object.
                            Set_reference_transactionData(ref ObjreferenceM, j);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are shown and written to the exception log rather than thrown, so the
                // caller keeps the list as built up to the failing row.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds one referenceT to the record's ItemDetail for each of columns 11 to 18 of row i
        /// whose value is not null, empty or "0". SrNo is the column minus 10, so column 11 gives 1
        /// and column 18 gives 8. Every detail is signed "D" against the cash account, with the
        /// bill's id and type taken from columns 2 and 3.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    // A value such as "0.00" is not equal to "0", so it still produces a detail
                    // line, with amount 0.
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {
                        ABM6_reference.referenceT ObjreferanceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        {
                            ObjreferanceT.Type__R_Type = "SR";
                            ObjreferanceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferanceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferanceT.SrNo__R_SrNo = j - 10;
                            // cashAcc goes through its string form and int.Parse. A value that is
                            // not an in-range whole number throws, ends the loop in the catch, and
                            // leaves the details added so far.
                            ObjreferanceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                            ObjreferanceT.Flag__R_Flag = "SR";
                            if (DataGridView2[j, i].Value != null)
                            {
                                ObjreferanceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                            }
                            else
                            {
                                ObjreferanceT.Amt__R_Amt = 0;
                            }
                            ObjreferanceT.Sign__R_Sign = "D";
                            ObjreferenceM.ItemDetail.Add(ObjreferanceT);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
