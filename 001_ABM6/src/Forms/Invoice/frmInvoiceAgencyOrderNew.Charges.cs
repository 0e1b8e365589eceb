/*
 * Prepares the popup pick lists used on the invoice form and copies the charge, tax and total rows
 * at the bottom of dataGridView1 into ObjInvoice. Each ShowList method sets a list's position and
 * size, mostly as offsets from gbWork's location, then gives it either a set of items or the party
 * settings it works from. The two second-level party lists take MainPartyId from the SelId of the
 * matching main party list, so they reflect whatever was selected at the moment they are set up.
 * SetChargesAndTotal reads a fixed 33-row block counted up from the last grid row and calls
 * SetChargesPerc for each charge or tax row to pack its formula, amount, number, remark and
 * operator symbol into one comma-separated string. Every method catches its own exceptions, shows
 * the message and writes it to the exception log.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyOrderNew : Form
    {
        #region -----Save----
        /// <summary>
        /// Sets up the agent pick list and fills it with the accounts of the agent group, whose
        /// number is passed as text; the account list is fetched again on every call, so it
        /// reflects current data each time the list is shown.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                // Offsets are added to gbWork's location, which is relative to its parent, so the
                // popup moves with the group box: here 150 to the right and 105 below its top-left
                // corner.
                alstAgent.X_Axis = gbWork.Location.X + 150;
                alstAgent.Y_Axis = gbWork.Location.Y + 105;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                // The message has the shape 'Err ~ <form name> ~ <method>() : <message> Source :
                // <source>'; it is kept in the shared LogMessage field, shown, then logged, and
                // the method returns normally with whatever settings were applied before the
                // failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the transport pick list from keyword data. Unlike the other lists it uses the
        /// fixed coordinates 170 and 200 rather than offsets from gbWork, so it does not follow the
        /// group box.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                alstTrasport.X_Axis = 170;
                alstTrasport.Y_Axis = 200;
                alstTrasport.W_Width = 300;
                alstTrasport.H_Height = 350;

                System.Collections.Generic.List<ABM6_Item.Keyword> KeywordList = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(12);//12 -Grp-Transport
                System.Collections.Generic.List<Weldano.AmisysItem> items = new System.Collections.Generic.List<Weldano.AmisysItem>();
                // Each keyword becomes one AmisysItem built from its key value and id, keeping the
                // keyword order; an empty keyword list gives an empty item list.
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].Id__Z_Id));
                }
                // Items is assigned only after the whole conversion has succeeded, so if fetching
                // or converting throws, the list keeps the items it had before.
                alstTrasport.Items = items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Configures the main supplier party list with flag "Y", MainPartyId 0, the MyCmp2 company
        /// object and the supplier group number as text. No Items are assigned here, unlike the
        /// agent and transport lists; the list receives only these settings.
        /// </summary>
        private void alstSupplier_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = gbWork.Location.X + 160;
                alstSupplierParty.Y_Axis = gbWork.Location.Y + 150;
                alstSupplierParty.W_Width = 500;
                alstSupplierParty.H_Height = 350;
                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;
                alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString(); ;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Configures the second supplier list 25 pixels below the main one (175 against 150) with
        /// flag "S".
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = gbWork.Location.X + 160;
                alstSupplier1.Y_Axis = gbWork.Location.Y + 175;
                alstSupplier1.W_Width = 500;
                alstSupplier1.H_Height = 350;
                alstSupplier1.MainPartyFlag = "S";
                // SelId is copied once, at call time, so this method must run after a main
                // supplier has been chosen; a later change of that selection is not seen until
                // this method runs again.
                alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                alstSupplier1.objCmp = Program.MyCmp2;
                alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString(); ;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Configures the main customer party list in the same way as the main supplier list, with
        /// flag "Y", MainPartyId 0 and the customer group number, placed 100 below gbWork's top.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustParty.X_Axis = gbWork.Location.X + 160;
                alstCustParty.Y_Axis = gbWork.Location.Y + 100;
                alstCustParty.W_Width = 500;
                alstCustParty.H_Height = 350;
                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;
                alstCustParty.objCmp = Program.MyCmp2;
                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Configures the second customer list 25 pixels below the main customer list (125 against
        /// 100) with flag "S".
        /// </summary>
        private void alstCustomer1_ShowList()
        {
            try
            {
                alstCustomer1.X_Axis = gbWork.Location.X + 160;
                alstCustomer1.Y_Axis = gbWork.Location.Y + 125;
                alstCustomer1.W_Width = 500;
                alstCustomer1.H_Height = 350;
                alstCustomer1.MainPartyFlag = "S";
                // As with the second supplier list, the main customer's SelId is read now, so the
                // customer must be selected before this runs.
                alstCustomer1.MainPartyId = alstCustParty.SelId;
                alstCustomer1.objCmp = Program.MyCmp2;
                alstCustomer1.GrpNo = Program.oGlobal.GrpCustomer.ToString(); ;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Copies the last 33 grid rows into ObjInvoice. Counting back from the last row: 33 is
        /// TotalAmt01, 32 to 28 Charges01 to 05, 27 TotalAmt02, 26 to 22 Tax01 to 05, 21
        /// TotalAmt03, 20 to 16 Charges06 to 10, 15 TotalAmt04, 14 to 10 Tax06 to 10, 9 TotalAmt05,
        /// 8 to 4 Charges11 to 15, 3 TotalAmt06, 2 round-off, 1 bill amount. With 40 rows,
        /// TotalAmt01 is row index 7 and Charges01 is index 8; with fewer than 33 rows the first
        /// index is negative and the catch reports it.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() == "") { ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0; }
                else { ObjInvoice.TotalAmt01__IM_TotalAmt01 = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString())); }

                // Each charge or tax row yields three fields: its column 3 text as the
                // description, the packed string from SetChargesPerc for the same row, and its
                // column 35 amount. A cell whose Value is null throws on ToString and also ends
                // the copy.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // If SetChargesPerc fails it shows its own message and returns null; that null is
                // stored here and the copy goes on with the next field.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                if (dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString() == "") { ObjInvoice.Charges01Amt__IM_Charges01Amt = 0; }
                else { ObjInvoice.Charges01Amt__IM_Charges01Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString())); }

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString() == "") { ObjInvoice.Charges02Amt__IM_Charges02Amt = 0; }
                else { ObjInvoice.Charges02Amt__IM_Charges02Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString())); }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString() == "") { ObjInvoice.Charges03Amt__IM_Charges03Amt = 0; }
                else { ObjInvoice.Charges03Amt__IM_Charges03Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString())); }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString() == "") { ObjInvoice.Charges04Amt__IM_Charges04Amt = 0; }
                else { ObjInvoice.Charges04Amt__IM_Charges04Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString())); }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString() == "") { ObjInvoice.Charges05Amt__IM_Charges05Amt = 0; }
                else { ObjInvoice.Charges05Amt__IM_Charges05Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString())); }

                // The total rows between groups supply only an amount; no description or packed
                // string is read for them.
                if (dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString() == "") { ObjInvoice.TotalAmt02__IM_TotalAmt02 = 0; }
                else { ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString()); }

                // The tax rows follow the same three-field pattern as the charge rows, with the
                // same column numbers.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString() == "") { ObjInvoice.Tax01Amt__IM_Tax01Amt = 0; }
                else { ObjInvoice.Tax01Amt__IM_Tax01Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString())); }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString() == "") { ObjInvoice.Tax02Amt__IM_Tax02Amt = 0; }
                else { ObjInvoice.Tax02Amt__IM_Tax02Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString())); }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString() == "") { ObjInvoice.Tax03Amt__IM_Tax03Amt = 0; }
                else { ObjInvoice.Tax03Amt__IM_Tax03Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString())); }

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                if (dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString() == "") { ObjInvoice.Tax04Amt__IM_Tax04Amt = 0; }
                else { ObjInvoice.Tax04Amt__IM_Tax04Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString())); }

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                if (dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString() == "") { ObjInvoice.Tax05Amt__IM_Tax05Amt = 0; }
                else { ObjInvoice.Tax05Amt__IM_Tax05Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString())); }

                if (dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString() == "") { ObjInvoice.TotalAmt03__IM_TotalAmt03 = 0; }
                else { ObjInvoice.TotalAmt03__IM_TotalAmt03 = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString())); }

                // The second charge group begins right after TotalAmt03, seven rows below the end
                // of the first group.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                if (dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString() == "") { ObjInvoice.Charges06Amt__IM_Charges06Amt = 0; }
                else { ObjInvoice.Charges06Amt__IM_Charges06Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString())); }

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                if (dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString() == "") { ObjInvoice.Charges07Amt__IM_Charges07Amt = 0; }
                else { ObjInvoice.Charges07Amt__IM_Charges07Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString())); }

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                if (dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString() == "") { ObjInvoice.Charges08Amt__IM_Charges08Amt = 0; }
                else { ObjInvoice.Charges08Amt__IM_Charges08Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString())); }

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                if (dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString() == "") { ObjInvoice.Charges09Amt__IM_Charges09Amt = 0; }
                else { ObjInvoice.Charges09Amt__IM_Charges09Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString())); }

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                if (dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString() == "") { ObjInvoice.Charges10Amt__IM_Charges10Amt = 0; }
                else { ObjInvoice.Charges10Amt__IM_Charges10Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString())); }

                if (dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString() == "") { ObjInvoice.TotalAmt04__IM_TotalAmt04 = 0; }
                else { ObjInvoice.TotalAmt04__IM_TotalAmt04 = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString())); }

                // Second tax group, rows 14 to 10 from the bottom.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                if (dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString() == "") { ObjInvoice.Tax06Amt__IM_Tax06Amt = 0; }
                else { ObjInvoice.Tax06Amt__IM_Tax06Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString())); }

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                if (dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString() == "") { ObjInvoice.Tax07Amt__IM_Tax07Amt = 0; }
                else { ObjInvoice.Tax07Amt__IM_Tax07Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString())); }

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                if (dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString() == "") { ObjInvoice.Tax08Amt__IM_Tax08Amt = 0; }
                else { ObjInvoice.Tax08Amt__IM_Tax08Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString())); }

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                if (dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString() == "") { ObjInvoice.Tax09Amt__IM_Tax09Amt = 0; }
                else { ObjInvoice.Tax09Amt__IM_Tax09Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString())); }

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                if (dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString() == "") { ObjInvoice.Tax10Amt__IM_Tax10Amt = 0; }
                else { ObjInvoice.Tax10Amt__IM_Tax10Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString())); }

                if (dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString() == "") { ObjInvoice.TotalAmt05__IM_TotalAmt05 = 0; }
                else { ObjInvoice.TotalAmt05__IM_TotalAmt05 = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString())); }

                // Last charge group, rows 8 to 4 from the bottom, directly above the final three
                // total rows.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                if (dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString() == "") { ObjInvoice.Charges11Amt__IM_Charges11Amt = 0; }
                else { ObjInvoice.Charges11Amt__IM_Charges11Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString())); }

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                if (dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString() == "") { ObjInvoice.Charges12Amt__IM_Charges12Amt = 0; }
                else { ObjInvoice.Charges12Amt__IM_Charges12Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString())); }

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                if (dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString() == "") { ObjInvoice.Charges13Amt__IM_Charges13Amt = 0; }
                else { ObjInvoice.Charges13Amt__IM_Charges13Amt = (Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString())); }

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                // Charges 14 and 15 store an empty amount as 0. From TotalAmt06 on there is no
                // empty-text check: an empty amount there throws FormatException and stops the
                // copy.
                ObjInvoice.Charges14Amt__IM_Charges14Amt = (dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString() == "") ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = (dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString() == "") ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // BillAmt always comes from the very last grid row, so a row added below the block
                // would shift every mapping in this method by one.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // A failure anywhere above leaves ObjInvoice partly updated: fields before the
                // failing row hold new values, the rest keep their previous ones.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Packs one charge or tax row into 'formula,amount,number,remark,symbol'. The operator
        /// cell is split into a number and a symbol. For example, formula F, amount 1000, operator
        /// 18% and remark R give 'F,1000,18,R,%', while operator 50 gives 'F,1000,50,R,#'.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string strData1;
                // --- Formula 
                string strData2 = dataGridView1[31, intRow].Value.ToString();

                // --- Amt --
                string Data1;
                double Data2;
                // An empty amount cell counts as 0; a null amount Value throws and ends in the
                // catch.
                if (dataGridView1[5, intRow].Value.ToString() == "") { Data2 = 0; }
                else { Data2 = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString()); }

                // --- Operator
                double Data4;
                string stroperator;
                // Only the operator cell is tested for null; a null operator is handled as empty
                // text and later gives number 0 and symbol #.
                if (dataGridView1[34, intRow].Value == null)
                {
                    stroperator = ""; Data4 = 0;
                }
                else
                {
                    stroperator = dataGridView1[34, intRow].Value.ToString();
                }

                // --- Remark
                string Data5 = dataGridView1[2, intRow].Value.ToString();

                // --- Splitting and Conversion
                Data1 = " ";
                Data4 = 0;
                string Data3;
                // With two or more characters only the last one is examined: '2.5x' gives symbol x
                // and number 2.5, '12.5' ends in a digit so the symbol is # and 12.5 is parsed
                // whole, and text such as 'ab' makes double.Parse throw.
                if (stroperator.Length > 1)
                {
                    Data3 = stroperator.Substring(stroperator.Length - 1, 1);
                    // These five characters are the only symbols recognised; any other trailing
                    // character leaves the whole text to be parsed as a number.
                    if (Data3 == "*" | Data3 == "x" | Data3 == "X" | Data3 == "%" | Data3 == "=")
                    {
                        Data1 = Data3;
                        Data4 = double.Parse(stroperator.Substring(0, stroperator.Length - 1));
                    }
                    else
                    {
                        Data1 = "#";
                        Data4 = double.Parse(stroperator);
                    }
                }
                else if (stroperator.Length == 1)
                {
                    // A single character must itself be a digit, so a lone '%' or '=' throws here
                    // instead of becoming a symbol.
                    Data4 = double.Parse(stroperator);
                    Data1 = "#";
                }
                else
                {
                    // An empty operator yields number 0 with symbol #, so every returned string
                    // has a symbol.
                    Data4 = 0;
                    Data1 = "#";
                }
                // Fields are joined in the fixed order formula, amount, number, remark, symbol;
                // the doubles print in their shortest form, so an amount of 12.50 appears as 12.5
                // and an operator of 05 appears as 5.
                strData1 = strData2 + "," + Data2 + "," + Data4 + "," + Data5 + "," + Data1;
                return strData1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the failure result, returned after the message and log entry;
                // SetChargesAndTotal stores it as the packed string for that row.
                return null;
            }
        }

        #endregion
    }
}
