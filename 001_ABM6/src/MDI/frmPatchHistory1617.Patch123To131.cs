/*
 * Click handlers that apply numbered upgrade patches 123 through 131, and each one runs only after
 * the previous patch's button has been disabled. A handler first sets the form's CurrentVerson and
 * date fields. Some handlers then write settings into every company INI file and the global
 * company INI. Only when Get_Id returns 0 for its patch number does a handler build one batch of
 * MySQL statements and run it on the connection from objCmp.ConnectForReader(0); when
 * Program.oGlobal.RunAllCompanyPatch is "T" the same batch is rerun on each database listed in
 * objCmp.dtCmpName. Both success and failure end by calling Save and disabling the clicked button,
 * which opens the gate of the next handler.
 */
using System;
using System.Windows.Forms;
using ObbeNix;
using LorraTor;

using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Globalization;

using Weldano;

namespace ABM_6.MDI
{
    public partial class frmPatchHistory1617 : Form
    {
        /// <summary>
        /// Patch 123 recomputes the stored GST totals of tax type 10 rows in the purchase and
        /// invoice tables from their component amounts.
        /// </summary>
        private void btnPatch123_Click(object sender, EventArgs e)
        {
            // PatchNo feeds both Get_Id and Save, so the skip check and the saved record use the
            // same number.
            int PatchNo = 123;
            string Details = " INI Changes";
            // CurrentVerson and date are form fields assigned on every click, before the gate
            // below, so they are overwritten even when the handler then refuses to run.
            CurrentVerson = "6.2.101.4" + Environment.NewLine;
            // ParseExact with dd/MM/yyyy and the invariant culture reads the day first whatever
            // the machine's regional settings are; a string not matching that pattern would throw
            // a FormatException here, outside the try block.
            date = DateTime.ParseExact("10/10/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // The keyword text is just the details text, passed as the last argument to Save.
            string klywrd = Details;

            // The button that raised the click; disabling it on both the success and failure paths
            // is what the next handler's gate tests.
            Button clicked_button = sender as Button;
            try
            {
                // Gate: the patch runs only once patch 122's button is disabled; otherwise a
                // prompt is shown, nothing is saved and this button stays enabled.
                if (btnPatch122.Enabled == false)
                {
                    #region Check If Already Exist
                    // SQL runs only when Get_Id returns 0; for any other value the SQL is skipped
                    // but the button is still disabled and Save is still called, so clicking an
                    // already recorded patch just marks it again.
                    if (Get_Id(PatchNo) == 0)
                    {
                        // cn is a form field; it first holds this connection and is then
                        // reassigned for each company inside the loop below.
                        cn = objCmp.ConnectForReader(0);

                        string strDataAccessSqls;
                        strDataAccessSqls = "";
                        // All four statements go into one string and run in order in a single
                        // ExecuteNonQuery. Each GST total becomes cess plus CGST plus SGST plus
                        // IGST, for example 0 + 9 + 9 + 0 = 18.
                        strDataAccessSqls = strDataAccessSqls + " update  purchase_master set IM_GST = (IM_CessAmt+IM_GCGST+IM_GSGST+IM_GIGST)   where IM_TaxTypeId = 10 ;  " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " update purchase_transaction set IT_TotalGST =  (IT_CessAmt+IT_CGSTAmt+IT_SGSTAmt+IT_IGSTAmt)   where IT_Id in (select IM_Id from purchase_master where IM_TaxTypeId = 10  ); " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " update  invoice_master set IM_GST = (IM_CessAmt+IM_GCGST+IM_GSGST+IM_GIGST)   where IM_TaxTypeId = 10 ;  " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " update invoice_transaction set IT_TotalGST =  (IT_CessAmt+IT_CGSTAmt+IT_SGSTAmt+IT_IGSTAmt)   where IT_Id in (select IM_Id from invoice_master where IM_TaxTypeId = 10  ); " + Environment.NewLine;
                        MySql.Data.MySqlClient.MySqlCommand cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                        // An exception from any statement jumps straight to the catch block, which
                        // skips the all-company loop and the success message.
                        cmd11.ExecuteNonQuery();
                        // With RunAllCompanyPatch equal to "T" the identical batch is repeated on
                        // every company database in dtCmpName; the comparison is exact, so any
                        // other value, including "t", limits the patch to the first connection.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                // The DBName column of each company row names the database to
                                // connect to.
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(dbName);
                                // A null connection skips that company and the loop moves on,
                                // while an exception in one company's batch ends the loop for all
                                // the companies after it.
                                if (cn != null)
                                {
                                    cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                                    cmd11.ExecuteNonQuery();
                                }
                            }
                        }

                    }
                    #endregion
                    // Reached after the SQL has run or has been skipped because Get_Id was
                    // non-zero.
                    clicked_button.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                    // Save is called with the patch number, the fixed author text and the details
                    // before the message box blocks the UI thread.
                    Save(PatchNo, "PatchAuthor", Details, klywrd);
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                // The failure path mirrors success: only a fixed text is shown, Save is still
                // called and the button is disabled, so the next patch's gate opens even when this
                // batch threw.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "PatchAuthor", Details, klywrd);
                clicked_button.Enabled = false;
            }

        }
        /// <summary>
        /// Patch 124 back-fills taxable amounts for tax type 10 purchases and adds an IT_UnitId
        /// column to six transaction tables.
        /// </summary>
        private void btnPatch124_Click(object sender, EventArgs e)
        {
            int PatchNo = 124;
            string Details = " INI Changes";
            // Each handler assigns its own version text and date, so the field values reflect the
            // last handler clicked.
            CurrentVerson = "6.2.102.0" + Environment.NewLine;
            date = DateTime.ParseExact(("11/10/2017").ToString(), "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string klywrd = Details;

            Button clicked_button = sender as Button;
            try
            {
                // Requires patch 123's button to be disabled; patch 123 fills IT_TotalGST and
                // IM_GST, which the subtractions below read.
                if (btnPatch123.Enabled == false)
                {
                    #region Check If Already Exist
                    if (Get_Id(PatchNo) == 0)
                    {
                        // As in every handler, the batch goes first to the connection from
                        // ConnectForReader(0).
                        cn = objCmp.ConnectForReader(0);

                        string strDataAccessSqls;
                        strDataAccessSqls = "";
                        // This statement spans two appended pieces and ends with the semicolon on
                        // the next line. Only rows whose taxable amount is still 0 are filled, so
                        // rows that already have a value keep it; for example IT_SubTotal 118 and
                        // IT_TotalGST 18 give IT_TaxablAmt 100.
                        strDataAccessSqls = strDataAccessSqls + " update purchase_transaction set  IT_TaxablAmt = (IT_SubTotal-IT_TotalGST)  where IT_TaxablAmt =0 and IT_Id in  " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " (select IM_Id from purchase_master where IM_TaxTypeId = 10); " + Environment.NewLine;
                        // Same back-fill at master level: IM_GTaxable becomes IM_GNetAmt minus
                        // IM_GST, again only where it is 0 and the tax type is 10.
                        strDataAccessSqls = strDataAccessSqls + " update purchase_master set IM_GTaxable = (IM_GNetAmt-IM_GST)  where IM_GTaxable =0 and IM_TaxTypeId = 10; " + Environment.NewLine;

                        // Each ALTER adds IT_UnitId as a nullable DECIMAL(18,0) with default 0,
                        // placed after IT_HSNId, so that column must already exist in every table
                        // listed. If the new column is already present, MySQL raises an error,
                        // which ends up in the catch block.
                        strDataAccessSqls = strDataAccessSqls + " ALTER TABLE challan_transaction ADD COLUMN  IT_UnitId DECIMAL(18,0) NULL DEFAULT 0  AFTER IT_HSNId ; " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " ALTER TABLE invoice_transaction ADD COLUMN  IT_UnitId DECIMAL(18,0) NULL DEFAULT 0  AFTER IT_HSNId ; " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " ALTER TABLE purchasechallan_transaction ADD COLUMN  IT_UnitId DECIMAL(18,0) NULL DEFAULT 0  AFTER IT_HSNId ; " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " ALTER TABLE order_transaction ADD COLUMN  IT_UnitId DECIMAL(18,0) NULL DEFAULT 0  AFTER IT_HSNId ; " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " ALTER TABLE jobwork_transaction ADD COLUMN  IT_UnitId DECIMAL(18,0) NULL DEFAULT 0  AFTER IT_HSNId ; " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " ALTER TABLE purchase_transaction ADD COLUMN  IT_UnitId DECIMAL(18,0) NULL DEFAULT 0  AFTER IT_HSNId ; " + Environment.NewLine;

                        MySql.Data.MySqlClient.MySqlCommand cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                        // The back-fill updates run before the ALTERs within the same batch, so a
                        // failing ALTER does not stop the updates that came before it in the
                        // string.
                        cmd11.ExecuteNonQuery();
                        // The all-company rerun sends the ALTERs to each listed database as well.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(dbName);
                                if (cn != null)
                                {
                                    cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                                    cmd11.ExecuteNonQuery();
                                }
                            }
                        }

                    }
                    #endregion
                    // Disabling this button opens patch 125's gate.
                    clicked_button.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                    Save(PatchNo, "PatchAuthor", Details, klywrd);
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }

            }
            catch (Exception ex)
            {
                // On failure the patch is still saved and its button disabled, exactly as on
                // success.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "PatchAuthor", Details, klywrd);
                clicked_button.Enabled = false;
            }

        }
        /// <summary>
        /// Patch 125 writes one INI setting into every company INI and the global company INI, then
        /// copies IM_OrderId into IM_Charges05AccId for tax type 10 purchases.
        /// </summary>
        private void btnPatch125_Click(object sender, EventArgs e)
        {
            int PatchNo = 125;
            string Details = " INI Changes";
            CurrentVerson = "6.2.102.4" + Environment.NewLine;
            date = DateTime.ParseExact(("14/10/2017").ToString(), "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string klywrd = Details;

            Button clicked_button = sender as Button;
            try
            {
                // The INI writes sit inside the gate but outside the Get_Id check.
                if (btnPatch124.Enabled == false)
                {
                    // The loop runs Rows.Count + 1 times: indexes below Rows.Count take a row's
                    // CmpINI path, and the extra last pass targets Program.oGlobal.CompanyIni.
                    // With 3 companies, i goes from 0 to 3, and i = 3 writes the global file.
                    for (int i = 0; i < objCmp.dtCmpName.Rows.Count + 1; i++)
                    {
                        string Path = "";
                        if (i < objCmp.dtCmpName.Rows.Count)
                        {
                            Path = objCmp.dtCmpName.Rows[i]["CmpINI"].ToString();
                        }
                        else
                        {
                            Path = Program.oGlobal.CompanyIni;
                        }
                        // Because these writes come before the Get_Id check, they are repeated on
                        // every permitted click, even when the SQL part is skipped.
                        ClassLibrary1.INIAccess.INIWrite(Path, "SalesInvoiceNew", "R14_Name", "C_06,Discount,T,-,T-03,%,0");
                    }

                    #region Check If Already Exist
                    if (Get_Id(PatchNo) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);

                        string strDataAccessSqls;
                        strDataAccessSqls = "";
                        // Only rows with a positive IM_OrderId are copied. This single statement
                        // has no trailing semicolon, which works because it is the only one in the
                        // batch.
                        strDataAccessSqls = strDataAccessSqls + " Update purchase_master set IM_Charges05AccId = IM_OrderId where IM_TaxTypeId = 10 and IM_OrderId > 0 " + Environment.NewLine;

                        MySql.Data.MySqlClient.MySqlCommand cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                        cmd11.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                // Each company connection is stored in the shared cn field,
                                // replacing the previous one.
                                cn = objCmp.ConnectForNewConnection(dbName);
                                if (cn != null)
                                {
                                    cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                                    cmd11.ExecuteNonQuery();
                                }
                            }
                        }

                    }
                    #endregion
                    // The button is disabled after both the INI writes and the SQL have finished
                    // without an exception.
                    clicked_button.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                    Save(PatchNo, "PatchAuthor", Details, klywrd);
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }

            }
            catch (Exception ex)
            {
                // An exception from an INI write also lands here, because the INI loop is inside
                // the same try block.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "PatchAuthor", Details, klywrd);
                clicked_button.Enabled = false;
            }

        }

        /// <summary>
        /// Patch 126 performs patch 125's INI write and its purchase_master update again, with
        /// identical values.
        /// </summary>
        private void btnPatch126_Click(object sender, EventArgs e)
        {
            int PatchNo = 126;
            string Details = " INI Changes";

            CurrentVerson = "6.2.103.0" + Environment.NewLine;
            date = DateTime.ParseExact(("16/10/2017").ToString(), "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string klywrd = Details;

            Button clicked_button = sender as Button;
            try
            {
                // Requires patch 125's button to be disabled.
                if (btnPatch125.Enabled == false)
                {
                    // Same Rows.Count + 1 loop, ending with the global company INI.
                    for (int i = 0; i < objCmp.dtCmpName.Rows.Count + 1; i++)
                    {
                        string Path = "";
                        if (i < objCmp.dtCmpName.Rows.Count)
                        {
                            Path = objCmp.dtCmpName.Rows[i]["CmpINI"].ToString();
                        }
                        else
                        {
                            Path = Program.oGlobal.CompanyIni;
                        }
                        // Same section, key and value as patch 125, written to the same set of
                        // files.
                        ClassLibrary1.INIAccess.INIWrite(Path, "SalesInvoiceNew", "R14_Name", "C_06,Discount,T,-,T-03,%,0");
                    }
                    #region Check If Already Exist
                    // The SQL runs only when Get_Id finds no record for patch 126.
                    if (Get_Id(PatchNo) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);

                        string strDataAccessSqls;
                        strDataAccessSqls = "";
                        // Running this copy again gives the same result, since it only assigns
                        // IM_Charges05AccId from IM_OrderId on the same rows.
                        strDataAccessSqls = strDataAccessSqls + " Update purchase_master set IM_Charges05AccId = IM_OrderId where IM_TaxTypeId = 10 and IM_OrderId > 0 " + Environment.NewLine;

                        MySql.Data.MySqlClient.MySqlCommand cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                        cmd11.ExecuteNonQuery();
                        // The same rerun over every listed company database applies here.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(dbName);
                                if (cn != null)
                                {
                                    cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                                    cmd11.ExecuteNonQuery();
                                }
                            }
                        }

                    }
                    #endregion
                    // Marks patch 126 as done for patch 127's gate.
                    clicked_button.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;
                   
                    Save(PatchNo, "PatchAuthor", Details, klywrd);
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }

            }
            catch (Exception ex)
            {
                // The failure path again saves the patch and disables the button.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "PatchAuthor", Details, klywrd);
                clicked_button.Enabled = false;

            }

        }
        /// <summary>
        /// Patch 127 adds AD_GSTType to account_detail and, for a fixed list of company codes, sets
        /// the year on the profit and loss account.
        /// </summary>
        private void btnPatch127_Click(object sender, EventArgs e)
        {
            int PatchNo = 127;
            string Details = " Database Changes";
            CurrentVerson = "6.2.104.0" + Environment.NewLine;
            date = DateTime.ParseExact("16/10/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string klywrd = Details;

            Button clicked_button = sender as Button;
            try
            {
                // Requires patch 126's button to be disabled.
                if (btnPatch126.Enabled == false)
                {
                    #region Check If Already Exist
                    if (Get_Id(PatchNo) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);

                        string strDataAccessSqls;
                        strDataAccessSqls = "";
                        // The new column is a VARCHAR(45) that defaults to an empty string, placed
                        // after AD_GStateCode.
                        strDataAccessSqls = strDataAccessSqls + " ALTER TABLE `account_detail` ADD COLUMN `AD_GSTType` VARCHAR(45) NULL DEFAULT ''  AFTER `AD_GStateCode` ; " + Environment.NewLine;
                        // The extra update is appended only when Program.oGlobal.CmpCode exactly
                        // equals one of eight listed codes. Because CmpCode is read once here, the
                        // all-company loop below sends this same batch, with or without the extra
                        // update, to every company database.
                        if (Program.oGlobal.CmpCode == "MIC" || Program.oGlobal.CmpCode == "MIT" || Program.oGlobal.CmpCode == "SIE" || Program.oGlobal.CmpCode == "SRE" || Program.oGlobal.CmpCode == "SYT" || Program.oGlobal.CmpCode == "VVC" || Program.oGlobal.CmpCode == "VVL" || Program.oGlobal.CmpCode == "VVV")
                        {
                            // Appended without a newline; the semicolon alone separates it from
                            // the ALTER.
                            strDataAccessSqls += " update account_master set AM_Year = '2016-2017' where AM_AccName = 'PROFIT & lOSS A/C'; ";

                        }
                        MySql.Data.MySqlClient.MySqlCommand cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                        // Both statements run in one call, so a failing ALTER keeps the update
                        // from running.
                        cmd11.ExecuteNonQuery();
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(dbName);
                                if (cn != null)
                                {
                                    cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                                    cmd11.ExecuteNonQuery();
                                }
                            }
                        }

                    }
                    #endregion
                    // Reached only when no exception occurred, or when Get_Id made the SQL step be
                    // skipped.
                    clicked_button.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;

                    Save(PatchNo, "PatchAuthor", Details, klywrd);
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }

            }
            catch (Exception ex)
            {
                // Failure still saves and disables, so patch 128 can be run next.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "PatchAuthor", Details, klywrd);
                clicked_button.Enabled = false;
            }

        }
        /// <summary>
        /// Patch 128 adds V_RndAmt to vouchers and sets it to 0 on every existing row.
        /// </summary>
        private void btnPatch128_Click(object sender, EventArgs e)
        {
            int PatchNo = 128;
            string Details = " Database Changes";


            CurrentVerson = "6.2.106.2" + Environment.NewLine;
            date = DateTime.ParseExact("28/10/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string klywrd = Details;

            Button clicked_button = sender as Button;
            try
            {
                // Requires patch 127's button to be disabled.
                if (btnPatch127.Enabled == false)
                {
                    #region Check If Already Exist
                    if (Get_Id(PatchNo) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);

                        string strDataAccessSqls;
                        strDataAccessSqls = "";
                        // The three steps run in order: the ADD creates the column nullable with
                        // no default, so existing rows hold NULL; the CHANGE then gives it default
                        // 0 for later inserts; the UPDATE sets every existing row to 0. Without
                        // the UPDATE, old rows would stay NULL.
                        strDataAccessSqls = strDataAccessSqls + " ALTER TABLE `vouchers` ADD COLUMN `V_RndAmt` DECIMAL(18,2) NULL  AFTER `V_GSTAmt` ; " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " ALTER TABLE `vouchers` CHANGE COLUMN `V_RndAmt` `V_RndAmt` DECIMAL(18,2) NULL DEFAULT 0  ; " + Environment.NewLine;
                        // The UPDATE has no WHERE clause, so it sets every voucher row, including
                        // any rows already holding a value.
                        strDataAccessSqls = strDataAccessSqls + " update  `vouchers` set `V_RndAmt`  =0; " + Environment.NewLine;

                        MySql.Data.MySqlClient.MySqlCommand cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                        cmd11.ExecuteNonQuery();
                        // The three steps are repeated in the same order on each company database.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(dbName);
                                if (cn != null)
                                {
                                    cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                                    cmd11.ExecuteNonQuery();
                                }
                            }
                        }

                    }
                    #endregion

                    // Disabling this button opens patch 129's gate.
                    clicked_button.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;

                    Save(PatchNo, "PatchAuthor", Details, klywrd);
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }

            }
            catch (Exception ex)
            {
                // Failure shows a fixed text and still records the patch.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "PatchAuthor", Details, klywrd);
                clicked_button.Enabled = false;
            }
        }

        /// <summary>
        /// Patch 129 rewrites the ItemBELLEVIOList grid layout in every INI file and sets the form
        /// type of six menu entries.
        /// </summary>
        private void btnPatch129_Click(object sender, EventArgs e)
        {
            int PatchNo = 129;
            string Details = " Database Changes";


            CurrentVerson = "6.2.106.8" + Environment.NewLine;
            date = DateTime.ParseExact("02/11/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string klywrd = Details;
            Button clicked_button = sender as Button;
            try
            {
                // Requires patch 128's button to be disabled.
                if (btnPatch128.Enabled == false)
                {
                    // Same Rows.Count + 1 loop as the earlier INI patches, ending with the global
                    // company INI.
                    for (int i = 0; i < objCmp.dtCmpName.Rows.Count + 1; i++)
                    {
                        string Path = "";
                        if (i < objCmp.dtCmpName.Rows.Count)
                        {
                            Path = objCmp.dtCmpName.Rows[i]["CmpINI"].ToString();
                        }
                        else
                        {
                            Path = Program.oGlobal.CompanyIni;
                        }
                        // NoOfCols is 21, and exactly 21 column keys, C00_Name through C20_Name,
                        // follow; changing the column count means changing both.
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "NoOfCols", "21");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C00_Name", "chk,chk,T,20,1,1");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C01_Name", "No.,No.,F,30,1,1");

                        // Each column value is a single string of six comma-separated fields,
                        // written as is.
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C02_Name", "IM_ItemId,ItemId,F,150,2,1");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C03_Name", "IM_ItemName,Group Name,F,150,2,1");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C04_Name", "IM_ItemCode,Item Code,F,150,2,1");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C05_Name", "IM_ItemName,Item Name,T,230,2,1");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C06_Name", "IM_ItemAlias,Alias,F,150,2,1");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C07_Name", "IM_GrpNo,Group No Id,F,50,2,1");

                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C08_Name", "GroupName,GroupName,T,118,2,1");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C09_Name", "IM_Extra5,BarCode,T,98,2,1");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C10_Name", "HSNCode,HSNCode,T,75,2,1");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C11_Name", "IM_UnitId,Unit Id,F,90,2,1");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C12_Name", "UnitName,Unit,T,49,2,1");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C13_Name", "IM_Opening,Opng.Bal,T,66,2,3");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C14_Name", "IM_PRate1,P.Rate,T,74,2,3");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C15_Name", "IM_SRate1,S.Rate,T,63,2,3");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C16_Name", "MRP,Mrp,T,54,2,3");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C17_Name", "IM_Vat,Vat,F,54,2,3");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C18_Name", "IM_AddTax,AddTax,F,58,2,3");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C19_Name", "IM_ReOrderLevel,ReOrder,T,70,2,3");
                        ClassLibrary1.INIAccess.INIWrite(Path, "ItemBELLEVIOList", "C20_Name", "IM_ItemDesc,Remarks,T,90,2,1");
                    }
                    #region Check If Already Exist
                    // The menu updates below run only when Get_Id finds no record, but the INI
                    // layout above is rewritten on every permitted click.
                    if (Get_Id(PatchNo) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);

                        string strDataAccessSqls;
                        strDataAccessSqls = "";
                        // Each menu row is addressed by its quoted M_Id and only M_FormType
                        // changes; an id that is not present simply updates no row.
                        strDataAccessSqls = strDataAccessSqls + " UPDATE `m_menumaster` SET `M_FormType`='Sales Invoice' WHERE `M_Id`='203010'; " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " UPDATE `m_menumaster` SET `M_FormType`='Sales Invoice New' WHERE `M_Id`='203011'; " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " UPDATE `m_menumaster` SET `M_FormType`='Sales Invoice List' WHERE `M_Id`='203012'; " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " UPDATE `m_menumaster` SET `M_FormType`='Purchase Invoice' WHERE `M_Id`='203020'; " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " UPDATE `m_menumaster` SET `M_FormType`='Purchase Invoice New' WHERE `M_Id`='203021'; " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " UPDATE `m_menumaster` SET `M_FormType`='Purchase Invoice List' WHERE `M_Id`='203022'; " + Environment.NewLine;

                        MySql.Data.MySqlClient.MySqlCommand cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                        cmd11.ExecuteNonQuery();
                        // The menu updates are repeated on each listed company database.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(dbName);
                                if (cn != null)
                                {
                                    cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                                    cmd11.ExecuteNonQuery();
                                }
                            }
                        }

                    }
                    #endregion

                    // Marks patch 129 as done for patch 130's gate.
                    clicked_button.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;

                    Save(PatchNo, "PatchAuthor", Details, klywrd);
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }

            }
            catch (Exception ex)
            {
                // On failure, an exception from the INI loop or the SQL leads here, and the patch
                // is still saved.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "PatchAuthor", Details, klywrd);
                clicked_button.Enabled = false;
            }
        }

        /// <summary>
        /// Patch 130 adds AD_Brand to account_detail, re-creates keyword 950 and repeats patch
        /// 123's GST total recompute.
        /// </summary>
        private void btnPatch130_Click(object sender, EventArgs e)
        {
            int PatchNo = 130;
            string Details = " Database Changes";
            CurrentVerson = "6.2.106.27" + Environment.NewLine;
            date = DateTime.ParseExact("16/11/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string klywrd = Details;

            Button clicked_button = sender as Button;
            try
            {
                // Requires patch 129's button to be disabled.
                if (btnPatch129.Enabled == false)
                {
                    #region Check If Already Exist
                    if (Get_Id(PatchNo) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);

                        string strDataAccessSqls;
                        strDataAccessSqls = "";
                        // AD_Brand is a VARCHAR(45) that defaults to an empty string, placed after
                        // AD_UserId.
                        strDataAccessSqls = strDataAccessSqls + "ALTER TABLE `account_detail` ADD COLUMN `AD_Brand` VARCHAR(45) NULL DEFAULT ''  AFTER `AD_UserId` ;  " + Environment.NewLine;
                        // Deleting keyword 950 with flag G first means the insert below runs the
                        // same way whether or not that row existed, and leaves one such row.
                        strDataAccessSqls = strDataAccessSqls + " delete from z_keywords where Z_Id = 950 and Z_Flag = 'G'; " + Environment.NewLine;
                        // The INSERT lists no column names, so its nine values must match the
                        // column order and count of z_keywords.
                        strDataAccessSqls = strDataAccessSqls + " INSERT INTO `z_keywords` VALUES ('950', '1', '950', '1', 'G', '0', 'Brand', 'Brand', ' '); " + Environment.NewLine;
                        // These four updates are the same recompute as patch 123, repeated after
                        // the schema changes above in the same batch.
                        strDataAccessSqls = strDataAccessSqls + " update  purchase_master set IM_GST = (IM_CessAmt+IM_GCGST+IM_GSGST+IM_GIGST)   where IM_TaxTypeId = 10 ;  " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " update purchase_transaction set IT_TotalGST =  (IT_CessAmt+IT_CGSTAmt+IT_SGSTAmt+IT_IGSTAmt)   where IT_Id in (select IM_Id from purchase_master where IM_TaxTypeId = 10  ); " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " update  invoice_master set IM_GST = (IM_CessAmt+IM_GCGST+IM_GSGST+IM_GIGST)   where IM_TaxTypeId = 10 ;  " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " update invoice_transaction set IT_TotalGST =  (IT_CessAmt+IT_CGSTAmt+IT_SGSTAmt+IT_IGSTAmt)   where IT_Id in (select IM_Id from invoice_master where IM_TaxTypeId = 10  ); " + Environment.NewLine;


                        MySql.Data.MySqlClient.MySqlCommand cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                        // If the ALTER fails, the delete, insert and recompute that follow it in
                        // the batch do not run.
                        cmd11.ExecuteNonQuery();
                        // The whole batch, including the keyword re-creation, is repeated on each
                        // company database.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(dbName);
                                if (cn != null)
                                {
                                    cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                                    cmd11.ExecuteNonQuery();
                                }
                            }
                        }

                    }
                    #endregion

                    // Disabling this button opens patch 131's gate.
                    clicked_button.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;

                    Save(PatchNo, "PatchAuthor", Details, klywrd);
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }

            }
            catch (Exception ex)
            {
                // Failure still saves the patch and disables its button.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "PatchAuthor", Details, klywrd);
                clicked_button.Enabled = false;
            }
        }
        /// <summary>
        /// Patch 131 empties rpt_ledger and widens its five L_Extra columns to VARCHAR(2000).
        /// </summary>
        private void btnPatch131_Click(object sender, EventArgs e)
        {
            int PatchNo = 131;
            string Details = " Database Changes";
            CurrentVerson = "6.2.106.30" + Environment.NewLine;
            date = DateTime.ParseExact("18/11/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string klywrd = Details;

            Button clicked_button = sender as Button;
            try
            {
                // Requires patch 130's button to be disabled.
                if (btnPatch130.Enabled == false)
                {
                    #region Check If Already Exist
                    if (Get_Id(PatchNo) == 0)
                    {
                        cn = objCmp.ConnectForReader(0);

                        string strDataAccessSqls;
                        strDataAccessSqls = "";
                        // The delete runs first, so the ALTER works on an empty table and no rows
                        // that rpt_ledger held before are kept.
                        strDataAccessSqls = strDataAccessSqls + " delete from rpt_ledger; " + Environment.NewLine;
                        // The next lines form a single ALTER TABLE: each CHANGE COLUMN ends with a
                        // comma and only the last ends with a semicolon, so adding or removing a
                        // column must keep that punctuation.
                        strDataAccessSqls = strDataAccessSqls + " ALTER TABLE rpt_ledger " + Environment.NewLine;
                        // Each CHANGE COLUMN keeps the column's name and makes it a nullable
                        // VARCHAR(2000) with a NULL default.
                        strDataAccessSqls = strDataAccessSqls + " CHANGE COLUMN `L_Extra` `L_Extra` VARCHAR(2000) NULL DEFAULT NULL  ,  " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " CHANGE COLUMN `L_Extra1` `L_Extra1` VARCHAR(2000) NULL DEFAULT NULL  ,  " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " CHANGE COLUMN `L_Extra2` `L_Extra2` VARCHAR(2000) NULL DEFAULT NULL  ,  " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " CHANGE COLUMN `L_Extra3` `L_Extra3` VARCHAR(2000) NULL DEFAULT NULL  , " + Environment.NewLine;
                        strDataAccessSqls = strDataAccessSqls + " CHANGE COLUMN `L_Extra4` `L_Extra4` VARCHAR(2000) NULL DEFAULT NULL  ; " + Environment.NewLine;

                        MySql.Data.MySqlClient.MySqlCommand cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                        cmd11.ExecuteNonQuery();
                        // The delete and the ALTER are repeated on each listed company database.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(dbName);
                                if (cn != null)
                                {
                                    cmd11 = new MySql.Data.MySqlClient.MySqlCommand(strDataAccessSqls, cn);
                                    cmd11.ExecuteNonQuery();
                                }
                            }
                        }

                    }
                    #endregion

                    // Reached after the batch ran, or after it was skipped because Get_Id returned
                    // a non-zero value.
                    clicked_button.Enabled = false;
                    Msg = "Success........" + Environment.NewLine;

                    Save(PatchNo, "PatchAuthor", Details, klywrd);
                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }

            }
            catch (Exception ex)
            {
                // On failure, the same fixed text is shown and the patch is saved with its button
                // disabled.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "PatchAuthor", Details, klywrd);
                clicked_button.Enabled = false;
            }
        }
    }
}
