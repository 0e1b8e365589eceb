/*
 * Saves each reference record in the given list through ObjAmiDL, one Save call per item in list
 * order. Any exception ends the loop, is shown in a message box, is written to the log and is not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using System.Reflection;
using System.Security.Cryptography;
using ABM6_Item;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        public void SaveAgency_CommisionToreference(ref List<ABM6_reference.referenceM> lstInvoice, string SaveFlag)
        {
            try
            {
                ABM6_reference.referenceM objInvoice = new ABM6_reference.referenceM(objCmp, oGlobal);

                for (int i = 0; i < lstInvoice.Count; i++)
                {
                    objInvoice = lstInvoice[i];
                    // Every item is set to "New" with an empty WhereCondition before saving,
                    // whatever its earlier state.
                    objInvoice.SaveFlag = "New";
                    objInvoice.WhereCondition = "";
                    AmiData objCls = new AmiData();

                    objCls = objInvoice;

                    ObjAmiDL.Save(objCls);
                }
            }
            catch (Exception es)
            {
                // Items saved before the failing one stay saved, and the items after it are
                // skipped.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + es.Message + " Source : " + es.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
