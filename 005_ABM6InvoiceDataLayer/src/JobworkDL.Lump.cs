/*
 * Posts a stock_reference row for each returning line of a job-in entry, so that the received
 * quantity can be matched against the job-out entry that the line answers.
 */
using System;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using LorraTor;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Writes one stock_reference row of type "JI" for each line of a job-in entry that brings
        /// back metres or pieces, each pointing at the job-out entry (RefId, type "JO") it returns.
        /// SaveToJobInProcess calls it after the stock master, and on an edit after
        /// Delete_Fromstock_Reference_Lumb has removed the entry's old "JI" rows.
        /// </summary>
        public void Save_JobworkToStockRefernce_lump(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                Jobwork I = (Jobwork)ObjInvoice;
                for (int i = 0; i <= I.InvoiceItemDetail.Count - 1; i++)
                {
                    JobworkTransaction Tr = I.InvoiceItemDetail[i];
                    // A line is skipped only when both metres and pieces are zero or less. For
                    // example, 0 pieces with 2.5 metres still writes a row.
                    if (Tr.RMMtrs__IT_RMMtrs > 0 || Tr.Pcs__IT_Pcs > 0)
                    {
                        Stockreference objStockRef = new Stockreference();
                        objStockRef.Id__SR_Id = I.Id__IM_Id;
                        objStockRef.MacId__SR_MacId = I.MacId__IM_MacId;
                        objStockRef.RecId__SR_RecId = I.RecordId__IM_RecId;
                        objStockRef.UserId__SR_UserId = I.UserId__IM_UserId;
                        objStockRef.Date__SR_Date = I.Date__IM_Date;
                        objStockRef.Year__SR_Year = I.Year__IM_Year;
                        objStockRef.Type__SR_Type = "JI";
                        objStockRef.AccId__SR_AccId = (long)I.CustomerId__IM_CustId;
                        objStockRef.InvNo__SR_InvNo = I.InvoiceNumber__IM_InvoiceNo;
                        objStockRef.RefNo__SR_RefNo = I.ChallanNo__IM_ChallanNo;
                        objStockRef.SrNo__SR_SRNo = Tr.SrNo__IT_SrNo;
                        objStockRef.ItemId__SR_ItemId = Tr.ItemId__IT_ItemId;
                        objStockRef.Qty__SR_Qty = Tr.Pcs__IT_Pcs;
                        objStockRef.Mtrs__SR_Mtrs = Tr.RMMtrs__IT_RMMtrs;
                        objStockRef.Rate__SR_Rate = Tr.Rate__IT_Rate;
                        // RefId comes from the header, so every row of the entry points at the
                        // same job-out entry. SrNo and ItemId tell the lines apart.
                        objStockRef.RefId__SR_RefId = I.RefId__IM_RefId;
                        objStockRef.RefType__SR_RefType = "JO";
                        // Each row starts not cleared, with both the automatic and the manual
                        // flags set to "F".
                        objStockRef.Clear__SR_Clear = "F";
                        objStockRef.ManualClear__SR_ManualClear = "F";
                        // The caller's SaveFlag is applied to every row alike.
                        objStockRef.SaveFlag = SaveFlag;
                        objStockRef.WhereCondition = "";
                        AmiData obj = objStockRef;
                        // The result of Save is ignored, so a row that returns a failure value
                        // does not stop the later lines. Only an exception ends the loop.
                        ObjAmiDL.Save(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                // If an exception occurs, rows saved before it remain written. The error is shown
                // and logged, not rethrown, so the caller cannot tell the save failed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
