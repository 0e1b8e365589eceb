/*
 * Loads summed payment amounts for one purchase document into the invoice's charge-amount fields.
 * It sums the PYMT reference transactions recorded against the reference id, one total per
 * account, and sorts each total into a charge slot by matching the account id against configured
 * global accounts. On error it shows the message and writes it to the exception log instead of
 * throwing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        public void Get_Amount(long RefId, ref Defination.Purchase ObjInvoice)
        {
            
            try
            {
                
                cn = this.objCmp.ConnectForReader(1L);
                
                String Str;
                Str = "  SELECT sum(RT.R_Amt) Amt,RT.R_AccId,Am_AccName,RT.R_Flag from reference_transaction RT,account_master AM ";
                // Rows are limited to the given reference id, the invoice's own type (bound as a
                // parameter) and PYMT transactions; grouping by reference and account gives one
                // summed amount per account.
                Str = Str + " WHERE RT.R_RefId =" + RefId + "  and  RT.R_RefType  = @RefType and RT.R_Type = 'PYMT' and RT.R_AccID = AM.AM_AccId ";
                Str = Str + "  group by RT.R_RefId,RT.R_AccId; ";

                MySqlCommand cmd = new MySqlCommand(Str, cn);
                cmd.Parameters.AddWithValue("@RefType", ObjInvoice.Type__IM_Type);

                MySqlDataReader dr = cmd.ExecuteReader();



                // Slots with no matching row keep whatever value the invoice already held, since
                // nothing is reset first.
                while (dr.Read())
                {
                    double Amt = 0.0d;
                    long AccId = 0;

                    Amt =(Convert.ToDouble(dr["Amt"].ToString()));
                    AccId =(Convert.ToInt64(dr["R_AccId"].ToString()));

                    // The first configured account that equals AccId decides the slot. Any
                    // unmatched account falls through to Chrg1, so with two unmatched accounts the
                    // later row overwrites the earlier total.
                    if (AccId == oGlobal.PurchaseReturnedAcc)
                        ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Amt;
                    else if(AccId == oGlobal.PurchaseRDAcc)
                        ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Amt;
                      else if(AccId == oGlobal.PaymentDiscAcc)
                        ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Amt;
                      else  if(AccId == oGlobal.PymtAcc5Id)
                        ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Amt;
                      else  if(AccId == oGlobal.PymtAcc6Id)
                        ObjInvoice.Chrg6Amt__IM_Chrg6Amt = Amt;
                      else  if(AccId == oGlobal.chrg7)
                        ObjInvoice.Chrg7Amt__IM_Chrg7Amt = Amt;
                      else  if(AccId == oGlobal.cashAcc)
                        ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Amt;
                      else  if(AccId == oGlobal.chrg9)
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Amt;
                      else  if(AccId == oGlobal.chrg10)
                        ObjInvoice.Chrg10Amt__IM_Chrg10Amt = Amt;
                    else
                        ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Amt;
                }
                
            }
            catch (Exception ex)
            {
                // The log text carries the class name, method name, exception message and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }       
            
        }//end get amount
    }//end class
}//end namespace
