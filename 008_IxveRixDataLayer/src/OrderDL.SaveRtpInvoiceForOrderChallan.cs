/*
 * Saves a list of invoice rows one at a time through ObjAmiDL.Save, after giving each a serial
 * number and marking it "New". With Flag "A" only rows whose type is "A" are saved; with any other
 * flag every row is saved. The method returns the last Save result, or 0 on error.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Collections.Generic;

using System.Data.OleDb;
using ABM6_Quote.Defination;
using IxveRix.Defination;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region IMPORT
        public int SaveRtpInvoiceForOrderChallan(System.Collections.Generic.List<rpt_invoice> LstRptInv, string Flag)
        {
            try
            {
                int RESULT = 0;
                // u counts the rows saved so far in "A" mode, so those serial numbers stay
                // consecutive.
                int v = 0;
                int u = 0;

                for (v = 0; v < LstRptInv.Count; v++)
                {
                    if (Flag == "A")
                    {
                        // For types [A,B,A], rows 0 and 2 get serial numbers 1 and 2, and row 1 is
                        // skipped.
                        if (LstRptInv[v].Type__IM_Type == Flag)
                        {
                            LstRptInv[v].SrNo__IT_SrNo = u + 1;
                            LstRptInv[v].SaveFlag = "New";
                            LorraTor.AmiData dt = new LorraTor.AmiData();
                            dt = LstRptInv[v];
                            RESULT = ObjAmiDL.Save(dt);
                            u = u + 1;
                        }
                    }
                    else
                    {
                        // Here the serial number is the list position plus one, for types [A,B,A]
                        // giving 1, 2 and 3.
                        LstRptInv[v].SrNo__IT_SrNo = v + 1;
                        LstRptInv[v].SaveFlag = "New";
                        LorraTor.AmiData dt = new LorraTor.AmiData();
                        dt = LstRptInv[v];
                        RESULT = ObjAmiDL.Save(dt);
                    }
                }
                // This is 0 if the list is empty or no row matched the flag.
                return RESULT;
            }
            catch (Exception ErrMsg)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ErrMsg.Message + " Source : " + ErrMsg.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Rows saved before the exception are not undone here, and a null list also ends
                // up here.
                return 0;
            }
        }



        #endregion
    }
}
