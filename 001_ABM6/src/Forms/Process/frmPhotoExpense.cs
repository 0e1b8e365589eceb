/*
 * Edits the list of extra expense lines stored under the record whose key is ItemId. The lines are
 * shown in dg2, the user adds new ones from an item group, item, quantity, rate and remark, and
 * Update writes the whole list back. On each activation, Fill_ComboItemGrp and Fillgv_Extra
 * rebuild the group list and the grid from the store. The grid's last row serves as a totals row:
 * every loop stops before it, and the sums of columns 16, 17 and 18 are written into it. On save,
 * Set_ExtraItem turns each data row into a JobworkTransaction on the shared ObjInvoice, which
 * SaveExpense then receives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.Process
{
    public partial class frmPhotoExpense : Form
    {
        #region Defination
            /// <summary>
            /// One instance lives as long as the form, so every call to Set_ExtraItem appends to
            /// the same InvoiceItemDetail list that btnSave_Click sends.
            /// </summary>
            Jobwork ObjInvoice = new Jobwork();
            /// <summary>
            /// Data layer built from the program-wide company and global objects; Fillgv_Extra
            /// reads the extra lines through it and btnSave_Click saves them through it.
            /// </summary>
            JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
            public string SaveFlag;
            public string Flag;
            /// <summary>
            /// Key of the record being edited; it must be set before the form is first activated,
            /// because Activated loads rows with it and every saved object is stamped with it.
            /// </summary>
            public long ItemId;
            /// <summary>
            /// Shared text buffer that each catch block fills, shows in a message box and writes to
            /// the exception log.
            /// </summary>
            string LogMessage;
        #endregion

            #region Form Events

            public frmPhotoExpense()
            {
                InitializeComponent();
            }

            private void frmPhotoExpense_Load(object sender, EventArgs e)
            {
                try
                {
                    // Start and end lines bracket the handler in the log, with the method name
                    // taken from reflection.
                    Program.oGlobal.objLog.WriteFormLog(this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                    // Theme and user rights are applied here and again in Activated.
                    AmiTheme.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);
                    Program.oGlobal.objLog.WriteLog(this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

                }
                catch (Exception OMessage)
                {
                    LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + OMessage.Message.ToString() + " Source : " + OMessage.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            /// <summary>
            /// Handles every activation of the form, not only the first, so the group list and the
            /// grid are rebuilt from the store each time the form regains focus, for example after
            /// a message box closes, which replaces any rows added since the last load.
            /// </summary>
            private void frmPhotoExpense_Activated(object sender, EventArgs e)
            {
                try
                {
                    Program.oGlobal.objLog.WriteFormLog(this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                    AmiTheme.ApplyTheme(this);
                    this.CancelButton = btnCancel;
                    // The group list has to be filled before alstManual_ShowList casts
                    // cmbManual.SelectedItem.
                    Fill_ComboItemGrp();
                    // Columns are cleared and rebuilt from the "JobworkOutManualNew" layout before
                    // any rows are added, because every method here addresses cells by fixed index
                    // (0, 1, 7, 8, 9, 15 to 18).
                    dg2.Columns.Clear();
                    dg2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    AmiGridView.SetGridViewList("JobworkOutManualNew", ref dg2);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);
                    Fillgv_Extra(ItemId);
                    Program.oGlobal.objLog.WriteLog(this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

                }
                catch (Exception OMessage)
                {
                    LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + OMessage.Message.ToString() + " Source : " + OMessage.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            private void frmPhotoExpense_KeyPress(object sender, KeyPressEventArgs e)
            {
                try
                {
                    // Enter (char 13) is turned into a Tab keystroke, so pressing Enter moves
                    // focus to the next control in tab order.
                    if (e.KeyChar == (char)13)
                    {
                        System.Windows.Forms.SendKeys.Send("{TAB}");
                    }

                }
                catch (Exception OMessage)
                {
                    LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + OMessage.Message.ToString() + " Source : " + OMessage.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            #endregion  

            #region Validation
                /// <summary>
                /// Qty and Rate share one numeric key filter.
                /// </summary>
                private void txtManualMtrs_KeyPress(object sender, KeyPressEventArgs e)
                {
                    KeyPressValidation(ref txtManualMtrs, e);
                }

                private void txtManualRate_KeyPress(object sender, KeyPressEventArgs e)
                {
                    KeyPressValidation(ref txtManualRate, e);
                }

                /// <summary>
                /// Always accepts digits (48 to 57) and backspace (8), and accepts the point (46)
                /// only while the text has none; any other key is swallowed by setting Handled.
                /// Example: with "12" typed, '.' is accepted to give "12.", after which a second
                /// '.' or any letter is rejected.
                /// </summary>
                public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
                {
                    try
                    {
                        if (t.Text.Contains('.'))
                        {
                            if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                            if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                e.Handled = false;
                            }
                        }
                    }
                    catch (Exception OMessage)
                    {
                        LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + OMessage.Message.ToString() + " Source : " + OMessage.Source;
                        MessageBox.Show(LogMessage);
                        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    }
                }

            #endregion  

            #region Manual Grid

                /// <summary>
                /// Only the exact texts "" and "0" are rejected here, so forms such as "0.0" pass;
                /// SetAddItemNewManual then checks Mtrs numerically.
                /// </summary>
                private void btnManualAdd_Click(object sender, EventArgs e)
                {

                        if (alstManual.SelText == "")
                        {
                            MessageBox.Show("Please Enter Item...");
                            alstManual.Focus();
                            return;
                        }
                        else if (txtManualMtrs.Text == "" || txtManualMtrs.Text == "0")
                        {
                            MessageBox.Show("Please Enter Mtrs...");
                            txtManualMtrs.Focus();
                            return;
                        }
                        else if (txtManualRate.Text == "" || txtManualRate.Text == "0")
                        {
                            MessageBox.Show("Please Enter Rate...");
                            txtManualRate.Focus();
                            return;
                        }
                        SetAddItemNewManual();
                        // Focus returns to the item picker, ready for the next line.
                        alstManual.Focus();

                }
                
                /// <summary>
                /// Appends one line built from the input controls just above the totals row, then
                /// recomputes the three totals and resets the inputs. A duplicate item needs the
                /// user's confirmation, and Mtrs must parse to a value above zero.
                /// </summary>
                public void SetAddItemNewManual()
                {
                    try
                    {
                        int CurrInd = 1;
                        string DuplicateEntry = "";
                        
                        double GrandTotalMtrs = 0;
                        double GrandTotalRate = 0;
                        double GrandTotalSubTotal = 0;

                        // Excludes the last row, which holds the totals and must not be counted as
                        // data.
                        int TotRows = dg2.Rows.Count - 1;

                        for (int i = 0; i < TotRows; i++)
                        {
                            // Duplicates are detected by the item's display text in column 9, not
                            // by the id in column 8.
                            if (dg2[9, i].Value.ToString() == alstManual.SelText)
                            {
                                DuplicateEntry = "T";
                            }

                            // Cell text is parsed to double, so an empty or non-numeric cell
                            // throws and the catch below ends the whole add.
                            GrandTotalMtrs = GrandTotalMtrs + Convert.ToDouble(dg2[16, i].Value.ToString());
                            GrandTotalRate = GrandTotalRate + Convert.ToDouble(dg2[17, i].Value.ToString());
                            GrandTotalSubTotal = GrandTotalSubTotal + Convert.ToDouble(dg2[18, i].Value.ToString());

                        }

                        // Answering No abandons the add and leaves the grid unchanged.
                        if (DuplicateEntry.ToString() == "T")
                        {
                            DialogResult Msg = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (Msg == DialogResult.No)
                            {
                                return;
                            }
                        }

                        if (txtManualRate.Text.ToString() == "")
                        {
                            txtManualRate.Text = "0";
                        }


                        if (txtManualMtrs.Text.ToString() == "")
                        {
                            txtManualMtrs.Text = "0";
                        }

                        // This numeric check also catches zero written in forms the Add button
                        // lets through, such as "0.00".
                        if (Convert.ToDouble(txtManualMtrs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Mtrs. Must be greater then zero");
                            return;
                        }

                        // Inserting at Rows.Count - 1 keeps the totals row last. Example: 3 data
                        // rows plus totals give Rows.Count 4, so the new row goes in at index 3
                        // with serial 4, and the totals row moves to index 4.
                        CurrInd = dg2.Rows.Count - 1;
                        dg2.Rows.Insert(CurrInd, 1);

                        dg2[0, CurrInd].Value = CurrInd + 1;
                        dg2[7, CurrInd].Value = cmbManual.Text;
                        dg2[8, CurrInd].Value = alstManual.SelId;
                        dg2[9, CurrInd].Value = alstManual.SelText;
                        dg2[15, CurrInd].Value = txtExtraRemarks.Text;
                        // Stored as text here, while Fillgv_Extra stores numbers; every reader
                        // converts through ToString, so both forms work.
                        dg2[16, CurrInd].Value = txtManualMtrs.Text.ToString();
                        dg2[17, CurrInd].Value = txtManualRate.Text.ToString();


                        double Mtrs;
                        double Rate;
                        double Values;
                        Mtrs = 0;
                        Rate = 0;
                        Values = 0;

                        Mtrs = Convert.ToDouble(txtManualMtrs.Text.ToString());
                        Rate = Convert.ToDouble(txtManualRate.Text.ToString());

                        // Example: Mtrs 2.5 and Rate 40 give 100, which goes into column 18.
                        Values = Mtrs * Rate;

                        GrandTotalMtrs = GrandTotalMtrs + Mtrs;
                        // The Rate column's total is the plain sum of the rates, not an average.
                        GrandTotalRate = GrandTotalRate + Rate;
                        GrandTotalSubTotal = GrandTotalSubTotal + Values;

                        dg2[18, CurrInd].Value = Values;
                        dg2.CurrentCell = dg2[0, CurrInd];

                        // After the insert, Rows.Count - 1 points at the totals row again.
                        dg2[16, dg2.Rows.Count - 1].Value = GrandTotalMtrs.ToString();
                        dg2[17, dg2.Rows.Count - 1].Value = GrandTotalRate.ToString();
                        dg2[18, dg2.Rows.Count - 1].Value = GrandTotalSubTotal.ToString();


                        // Inputs are reset so that the next Add needs a new item, quantity and
                        // rate.
                        alstManual.SelText = "";
                        alstManual.SelId = 0;
                        txtManualRate.Text = "0";
                        txtManualMtrs.Text = "0";
                        txtExtraRemarks.Text = "";
                        
                    }
                    catch (Exception OMessage)
                    {
                        LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + OMessage.Message.ToString() + " Source : " + OMessage.Source;
                        MessageBox.Show(LogMessage);
                        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    }

                }

            #endregion 

            #region Save,Cancel Button 
                private void btnCancel_Click(object sender, EventArgs e)
                {
                    this.Close();
                }

                /// <summary>
                /// Turns each data row, skipping the totals row, into a JobworkTransaction numbered
                /// from 1 and keyed by ItemId, then adds it to ObjInvoice.InvoiceItemDetail. Item
                /// id, remark, mtrs, rate and subtotal come from columns 8, 15, 16, 17 and 18.
                /// </summary>
                public void Set_ExtraItem()
                {
                    try
                    {
                        for (int i = 0; i < (dg2.Rows.Count - 1); i++)
                        {
                            JobworkTransaction ObjTransaction = new JobworkTransaction();

                            ObjTransaction.SrNo__IT_SrNo = i + 1;
                            ObjInvoice.Id__IM_Id = ItemId;
                            ObjTransaction.Id__IT_Id = ItemId;
                            // Column 8 must hold the item id; if it is null, ToString throws and
                            // the catch stops the loop, so later rows are not added.
                            ObjTransaction.ItemId__IT_ItemId = Convert.ToInt64(dg2[8, i].Value.ToString());

                            // The letter "T" stored here is the same flag Fillgv_Extra passes to
                            // Read_Transaction_Extra when loading.
                            ObjTransaction.RMExtra1__IT_RMExtra1 = "E";
                            ObjTransaction.RMExtra2__IT_RMExtra2 = "T";

                            // Optional fields are set only when their cell has text; otherwise
                            // they keep the transaction's defaults.
                            if (dg2[15, i].Value != null && dg2[15, i].Value.ToString() != "")
                            {
                                ObjTransaction.Remark1__IT_Remark1 = dg2[15, i].Value.ToString();
                            }

                            if (dg2[16, i].Value != null && dg2[16, i].Value.ToString() != "")
                            {
                                ObjTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dg2[16, i].Value.ToString());
                            }
                            if (dg2[17, i].Value != null && dg2[17, i].Value.ToString() != "")
                            {
                                ObjTransaction.Rate__IT_Rate = Convert.ToDouble(dg2[17, i].Value.ToString());
                            }
                            if (dg2[18, i].Value != null && dg2[18, i].Value.ToString() != "")
                            {
                                ObjTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dg2[18, i].Value.ToString());

                            }

                            ObjInvoice.InvoiceItemDetail.Add(ObjTransaction);
                        }
                    }
                    catch (Exception OMessage)
                    {
                        LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + OMessage.Message.ToString() + " Source : " + OMessage.Source;
                        MessageBox.Show(LogMessage);
                        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    }
                }

                /// <summary>
                /// Builds the transaction list first, stamps the header Id, saves through the data
                /// layer, then shows the message, clears the controls and closes the form.
                /// </summary>
                private void btnSave_Click(object sender, EventArgs e)
                {
                    Set_ExtraItem();
                    ObjInvoice.Id__IM_Id = ItemId;
                    long Return = ObjJobworkDL.SaveExpense(ObjInvoice);
                        MessageBox.Show("Rate Successfully Updated ");
                      AmiTheme.ClearFormControls(this);
                      this.Close();
                   
                }

            #endregion  

           

            /// <summary>
            /// Renumbers column 0 from 1 and recomputes the three totals over every row before the
            /// last one, writing them into the last row.
            /// </summary>
            private void dg2_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
            {
                int Var = dg2.Rows.Count - 1;
                double GrandTotalMtrs = 0;
                double GrandTotalRate = 0;
                double GrandTotalSubTotal = 0;

                for (int i = 0; i < Var; i++)
                {
                    dg2[0, i].Value = i + 1;
                    GrandTotalMtrs = GrandTotalMtrs + Convert.ToDouble(dg2[16, i].Value.ToString());
                    GrandTotalRate = GrandTotalRate + Convert.ToDouble(dg2[17, i].Value.ToString());
                    GrandTotalSubTotal = GrandTotalSubTotal + Convert.ToDouble(dg2[18, i].Value.ToString());
                }

                dg2[16, Var].Value = GrandTotalMtrs;
                dg2[17, Var].Value = GrandTotalRate;
                dg2[18, Var].Value = GrandTotalSubTotal;
            }

            /// <summary>
            /// Loads the item groups into cmbManual as AmisysItem entries (name and id) and selects
            /// the configured default group, or the first group when none is configured.
            /// </summary>
            public void Fill_ComboItemGrp()
            {
                try
                {
                    List<ABM6_Item.ItemGroup> List = new List<ABM6_Item.ItemGroup>();
                    List = Program.ObjItemDL.ComboItemGroup();
                    cmbManual.Items.Clear();
                    int DefaultPhotoGraphy = 0;
                    if (List.Count > 0)
                    {
                        for (int i = 0; i < List.Count; i++)
                        {
                            cmbManual.Items.Add(new AmisysItem(List[i].Name__IM_ItemName.ToString(), List[i].Id__IM_ItemId));
                            // Remembers the list index of the group whose id matches the default.
                            // Example: with ids 3, 7 and 9 and a default of 7, index 1 is
                            // selected.
                            if (Program.oGlobal.DefaultPhotoGraphyItem == List[i].Id__IM_ItemId)
                            {
                                DefaultPhotoGraphy = i;
                            }
                        }

                        // The selection is made through Text, matching the item's display text. A
                        // non-zero default that matches no id leaves DefaultPhotoGraphy at 0,
                        // which selects the first group.
                        if (Program.oGlobal.DefaultPhotoGraphyItem == 0)
                        {
                            cmbManual.Text = cmbManual.Items[0].ToString();
                        }
                        else
                        {
                            cmbManual.Text = cmbManual.Items[DefaultPhotoGraphy].ToString();
                        }


                    }

                }
                catch (Exception OMessage)
                {
                    LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + OMessage.Message.ToString() + " Source : " + OMessage.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            /// <summary>
            /// Sets up the item popup before it opens. It is placed by offsets from panel1's
            /// location and limited to the group chosen in cmbManual.
            /// </summary>
            private void alstManual_ShowList()
            {
                alstManual.X_Axis = panel1.Location.X + 260;
                alstManual.Y_Axis = panel1.Location.Y + 275;
                // Requires a selected group; Fill_ComboItemGrp selects one whenever the group list
                // is non-empty.
                alstManual.GrpNo = ((AmisysItem)cmbManual.SelectedItem).Value.ToString();
                alstManual.objCmp = Program.MyCmp2;
                // The search mode is read from the "ItemFilter" key under "Common" in the company
                // INI file, defaulting to "false".
                alstManual.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }

            /// <summary>
            /// Replaces the grid's rows with the stored extra lines for Id, using flag "T", and
            /// fills serial, id, group, item id, item name, remark, mtrs, rate and subtotal, while
            /// summing the last three.
            /// </summary>
            public void Fillgv_Extra(Int64 Id)
            {
                try
                {
                    List<JobworkTransaction> List = new List<JobworkTransaction>();
                    List = ObjJobworkDL.Read_Transaction_Extra(Id, "T");

                    double GrandTotalMtrs = 0;
                    double GrandTotalRate = 0;
                    double GrandTotalSubTotal = 0;


                    // Clearing drops every data row, including lines added but not yet saved.
                    dg2.Rows.Clear();
                    for (int i = 0; i < List.Count; i++)
                    {
                        dg2.Rows.Add();
                        dg2[0, i].Value = (i + 1);
                        dg2[1, i].Value = List[i].Id__IT_Id;
                        dg2[7, i].Value = List[i].GrpName;
                        dg2[8, i].Value = List[i].ItemId__IT_ItemId;
                        dg2[9, i].Value = List[i].ItemName;
                        dg2[15, i].Value = List[i].Remark1__IT_Remark1;
                        dg2[16, i].Value = List[i].Mtrs__IT_Mtrs;
                        GrandTotalMtrs = GrandTotalMtrs + List[i].Mtrs__IT_Mtrs;
                        dg2[17, i].Value = List[i].Rate__IT_Rate;
                        GrandTotalRate = GrandTotalRate + List[i].Rate__IT_Rate;
                        dg2[18, i].Value = List[i].SubTotal__IT_SubTotal;
                        GrandTotalSubTotal = GrandTotalSubTotal + List[i].SubTotal__IT_SubTotal;

                    }

                    // Totals go into the grid's last row, the row that follows the data rows added
                    // above.
                    dg2[16, dg2.Rows.Count - 1].Value = GrandTotalMtrs;
                    dg2[17, dg2.Rows.Count - 1].Value = GrandTotalRate;
                    dg2[18, dg2.Rows.Count - 1].Value = GrandTotalSubTotal;

                }
                catch (Exception OMessage)
                {
                    LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + OMessage.Message.ToString() + " Source : " + OMessage.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
        
    }
}
