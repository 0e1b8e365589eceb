/*
 * Supports customer selection, lookup lists and line-item entry on a sales invoice form. Picking a
 * customer loads the account's agent, transport, city, credit days and balance, and warns when a
 * debit balance is above the credit limit. The Fill methods load combo boxes from the data layer;
 * Fill_CmbInvType reads the selected tax type, so it needs Fill_CmbTaxType to have run and an item
 * to be selected. Item rows pass from the text boxes into dataGridView1 through SetAddItemNew or
 * SetAddItemEdit, steered by the shared Flag ("N" adds, anything else overwrites row IntRow);
 * Clear_GridTextBoxes resets the boxes, and Fill_Trandata copies a grid row back into them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using IxveRix;
using IxveRix.Defination;
using ABM6_Reports;
using ABM6_Reports.DataLayer;
using Weldano;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceZALMEVEL : Form
    {
        /// <summary>
        /// Runs when the customer selector changes and fills the header fields from the chosen
        /// account. Nothing happens unless SelId is above zero. Any failure, such as an agent id
        /// that int.Parse cannot read, is caught, shown and written to the exception log, and the
        /// fields filled before it keep their new values.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string Name = alstcustomerNew.SelText;
                Int64 Id = alstcustomerNew.SelId;
                if (Id > 0)
                {
                    ABM6_Account.Account dAccount = new ABM6_Account.Account(); LedgerDL Ldgrdl = new LedgerDL(Program.MyCmp2, Program.oGlobal); 
                    
                    // The whole account is read again by id, so the agent, transport, city, credit
                    // days, discount, closing balance and credit limit all come from this one
                    // record.
                    dAccount = Program.ObjAccountDL.ReadAccountNew(Id);
                    // The agent id goes through ToString and int.Parse, so it must be numeric
                    // text; the agent name is only set when one is stored.
                    alstAgent.SelId = int.Parse(dAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    if (dAccount.AccDetails.AgentName1 != null) { alstAgent.SelText = dAccount.AccDetails.AgentName1; }
                    if (dAccount.AccDetails.Transport__AD_Transport != null) { alstTrasport.SelText = dAccount.AccDetails.Transport__AD_Transport; }
                    if (dAccount.AccDetails.Transport__AD_Transport != null) { txtTransport.Text = dAccount.AccDetails.Transport__AD_Transport.ToString(); }
                    if (dAccount.AccDetails.City__AD_City != null) { txtCity.Text = dAccount.AccDetails.City__AD_City; }
                    txtpymtdays.Text = dAccount.AccDetails.creditDays__AD_CreditDays.ToString();
                    double Dis = dAccount.AccDetails.Discount__AD_Discount;
                    DateTime dtp = dtpDate.Value;
                    double CustClosing = dAccount.Closing__AM_Closing;
                    // The balance is shown with its sign appended, for example "62000 Dr" when the
                    // sign text is "Dr".
                    txtCustClosing.Text = CustClosing.ToString() + " " + dAccount.ClosingSign__AM_ClosingSign.ToString();
                    double Climit = dAccount.AccDetails.Limit__AD_CreditLimit;
                    // A limit of zero or less turns the check off. For example, with a limit of
                    // 50000 and a closing of 62000 whose sign does not start with "C" after
                    // trimming and upper-casing, the warning shows both figures. It is only a
                    // message; the customer stays selected.
                    if (Climit > 0)
                    {
                        // Only a debit closing is compared; a credit balance owes nothing.
                        if (CustClosing > Climit && !dAccount.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            string msg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + Climit + " " + Environment.NewLine + "Outstanding Amount : " + CustClosing + " ";
                            MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The customer discount is copied into the grid only when the company INI
                    // entry CustDiscoutFlag under SalesInvoiceNew reads exactly "T"; a missing
                    // entry defaults to "F".
                    string CustDiscFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    if (CustDiscFlag == "T")
                    {
                        // The cell in column 34 is written only when it is visible.
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = Dis;
                        }
                    }
                }
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Fills the delivery selector from keyword list 2. Each keyword becomes an item with its
        /// value as the text and its id as the value, and the selector's Items are replaced in one
        /// step.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> firstList = new List<Keyword>();
                firstList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> list = new List<AmisysItem>();
                for (int i = 0; i < firstList.Count; ++i)
                {
                    list.Add(new AmisysItem(firstList[i].KeyValue__Z_KeyValue, firstList[i].Id__Z_Id));
                }
                alstDelivery.Items = list;
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Reloads the tax-type combo from TaxType.ReadAllTaxType, with each entry's name as the
        /// text and its id as the value, and shows the first entry. An empty result leaves the
        /// combo empty.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                
                TaxType objTaxType = new TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<TaxType> lstTaxType = new List<TaxType>();
                lstTaxType = objTaxType.ReadAllTaxType();
                if (lstTaxType.Count > 0)
                {
                    for (int i = 0; i < lstTaxType.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(lstTaxType[i].TaxType__z_taxtype.ToString(), (long)lstTaxType[i].Id__Z_Id));
                    }

                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }

                }
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Lists the invoice types for the tax type selected in cmbtaxtype. SelectedItem must be an
        /// AmisysItem whose Value parses as an int; if nothing is selected the cast or parse
        /// throws, and the catch logs it after the combo has kept its old items.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int TaxtypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                InvoiceType ITtype = new InvoiceType(Program.MyCmp2);
                List<InvoiceType> lstIntype = new List<InvoiceType>();
                // The combo is cleared before the read. A tax type with no invoice types therefore
                // leaves it empty, and otherwise the first type is shown.
                cmbInvType.Items.Clear();
                lstIntype = ITtype.Read(TaxtypeId);
                if (lstIntype.Count > 0)
                {
                    for (int i = 0; i < lstIntype.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(lstIntype[i].InvType__Z_InvType.ToString(), (long)lstIntype[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Loads the first tax-account combo from ReadTax1Acc for the given tax type, percentage
        /// and VAT type. Each item carries the account name, the account id, "0" and the account's
        /// tax percentage.
        /// </summary>
        public void Fill_CmbTax1(Int64 TaxTypeId, double Per , string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                int i = new int();
                i = 0;
                List<ABM6_Account.Account> ACCLST = new List<ABM6_Account.Account>();
                ACCLST = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);


                // When the tax type text is exactly "TaxFree", the accounts that were read are
                // ignored and a single "---" entry with id 0 is listed instead.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));

                }
                else
                {
                    if (ACCLST.Count > 0)
                    {
                        for (int k = 0; k < ACCLST.Count; k++)
                        {
                            cmbTax1.Items.Add(new AmisysItem(ACCLST[k].Name__AM_AccName.ToString(), ACCLST[k].Id__AM_AccId, "0", ACCLST[k].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                // When no tax-1 account is listed, cmbTax2 is cleared as well, so a second tax is
                // never left over from an earlier tax type.
                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = cmbTax1.Items[i].ToString();
                }
                else
                {
                    cmbTax2.Items.Clear();
                }

            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Loads the second tax-account combo. Accounts from ReadTax2Acc are listed only when the
        /// tax type text is exactly "VAT". Any other tax type gets the single "---" placeholder
        /// with id 0, so the combo is never empty in that case.
        /// </summary>
        public void Fill_CmbTax2(Int64 TaxTypeId , string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int i = new int();
                i = 0;
                List<ABM6_Account.Account> ACCLST = new List<ABM6_Account.Account>();
                ACCLST = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                if(cmbtaxtype.Text == "VAT")
                {
                       if (ACCLST.Count > 0)
                        {
                            for (int k = 0; k < ACCLST.Count; k++)
                            {
                                // These items carry an empty string where the tax-1 items carry
                                // "0"; the account's tax percentage rides along in the same way.
                                cmbTax2.Items.Add(new AmisysItem(ACCLST[k].Name__AM_AccName.ToString(), ACCLST[k].Id__AM_AccId, "", ACCLST[k].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                }
                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[i].ToString();
                }
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Lists the sales accounts of the sales group from Program.oGlobal, filtered by the two
        /// ids passed in, and shows the first one. Each item also carries the contact person, the
        /// tax type id, "0" and the tax percentage, for code that reads the selected sales account.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();
                int i = new int();
                i = 0;
                List<ABM6_Account.Account> ACCLST = new List<ABM6_Account.Account>();
                ACCLST = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2);
                if (ACCLST.Count > 0)
                {
                    for (int k = 0; k < ACCLST.Count; k++)
                    {
                        cmbSales.Items.Add(new AmisysItem(ACCLST[k].Name__AM_AccName.ToString(), ACCLST[k].Id__AM_AccId, ACCLST[k].AccDetails.ContactPerson1__AD_CtPerson1, ACCLST[k].AccDetails.TaxTypeId__AD_TaxTypeId, "0",ACCLST[k].AccDetails.TaxPer__AD_TaxPer));
                    }

                    if (cmbSales.Items.Count > 0)
                    {
                        cmbSales.Text = cmbSales.Items[i].ToString();
                    }
                }
                else
                {
                    cmbTax1.Items.Clear();
                }
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Places the agent popup 650 and 68 pixels from the gbWork group box's position, sizes it
        /// to 300 by 350, and fills it with the accounts of the agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 68;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Fills the transport selector from keyword list 1, built the same way as the delivery
        /// list from list 2.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> firstList = new List<Keyword>();
                firstList = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> list = new List<AmisysItem>();
                for (int i = 0; i < firstList.Count; ++i)
                {
                    list.Add(new AmisysItem(firstList[i].KeyValue__Z_KeyValue, firstList[i].Id__Z_Id));
                }
                alstTrasport.Items = list;
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Rebuilds the item-group combo with "--ALL--" (id 0) first and then one entry per group,
        /// and shows the group stored in Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ITEMGRP = new List<ItemGroup>();
                ITEMGRP = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // Because "--ALL--" takes index 0, group i sits at Items[i + 1]. For example, when
                // the stored group id belongs to the third group (i = 2), Items[3] is shown.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (ITEMGRP.Count > 0)
                {
                    for (int i = 0; i < ITEMGRP.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ITEMGRP[i].Name__IM_ItemName.ToString(), ITEMGRP[i].Id__IM_ItemId));


                        if (ITEMGRP[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();

                        }
                    }

                    // A stored group of 0 shows "--ALL--". If the stored id is not 0 and no group
                    // has it, the combo text is left as it was.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Rebuilds the invoice grid from the "SalesInvoiceNew" layout: rows and columns are
        /// dropped, full-row selection is set, the blank add row is turned off, and
        /// AmiGridView.SetGridViewInvoice supplies the columns and starting rows.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is false for the whole rebuild and true only once the layout is
                // in place.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 is hidden. This is why SetAddItemNew starts its insert index at 1. The
                // layout must give at least one row, or this line throws and the catch logs it.
                dataGridView1.Rows[0].Visible = false;
                int rowCount = dataGridView1.Rows.Count;

            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Asks whether duplicate items are allowed. The answer only decides whether the method
        /// returns early; no state is changed either way.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlgRes;
                dlgRes = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (!(dlgRes == DialogResult.No))
                {

                }
                else
                {
                    return;
                }
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ((Control)this.alstItem).Focus();
                    return;
                }
                // Blank pieces, rate, cut and metres become "0" before any parsing, so an empty
                // box takes the zero-value prompt path rather than throwing.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }
                if (txtmtrs.Text.ToString() == "")
                {
                    txtmtrs.Text = "0";
                }

                // The unit combo, upper-cased, decides which quantity is checked: metres for
                // "MTRS" and pieces for every other text. A value of zero or less asks for
                // confirmation, and "No" puts focus back on that box.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (System.Convert.ToDouble(txtmtrs.Text.ToString()) <= 0)
                    {
                        DialogResult dlgRes = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgRes == DialogResult.No)
                        {
                            txtmtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult dlgRes = MessageBox.Show("Do You want to allow Zero Value in Pcs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgRes == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                // A rate of zero or less is confirmed on its own, after the quantity check, so
                // both prompts can show for one entry.
                if (System.Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlgRes = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgRes == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int rownew = 1;
                string dup = "";
                int rowc;
                rowc = dataGridView1.Rows.Count;




                // Rows marked "I" in column 10 are item rows. Any of them other than the row being
                // edited (IntRow) that holds the same item id in column 4 counts as a duplicate.
                // Every row needs a value in column 10 because ToString is called on it.
                for (int drc = 0; drc < rowc; drc++)
                {
                    if (dataGridView1[10, drc].Value.ToString() == "I" && drc != IntRow)
                    {
                        if (dataGridView1[4, drc].Value.ToString() == alstItem.SelId.ToString())
                        {
                            dup = "T";
                        }
                    }

                }
                if (dup.ToString() == "T")
                {
                    DialogResult dlgRes = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (!(dlgRes == DialogResult.No))
                    {

                    }
                    else
                    {
                        ((Control)this.alstItem).Focus();
                        return;

                    }
                }


                // The insert index is 1 plus the number of item rows, so the new row goes just
                // after the existing items, below the hidden row 0. For example, with three item
                // rows it is inserted at index 4, and rows laid out below the items move down by
                // one.
                if (Flag == "N")
                {
                    for (long ch = 0; ch <= (dataGridView1.Rows.Count - 1); ch++)
                    {
                        if (dataGridView1[10, (int)ch].Value.ToString() == "I")
                        {
                            rownew = rownew + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(rownew, 1);
                }
                else
                {
                    // In edit mode the row at IntRow is overwritten in place, so IntRow must point
                    // to an existing row at this point.
                    rownew = IntRow;
                }
                // Column 0 takes the row index as its serial number. Column 1 holds the customer
                // id, columns 2 and 3 the item group id and name, and columns 4 and 5 the item id
                // and name.
                dataGridView1[0, rownew].Value = rownew;
                dataGridView1[1, rownew].Value = alstcustomerNew.SelId;
                dataGridView1[2, rownew].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, rownew].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, rownew].Value = alstItem.SelId;
                dataGridView1[5, rownew].Value = alstItem.SelText;
                dataGridView1[7, rownew].Value = txtDesign.Text;

                dataGridView1[21, rownew].Value = txtItemRemarks.Text;
                dataGridView1[23, rownew].Value = txtTrnasBaleNo.Text;
                // Column 10 is set to "I" so that the duplicate check and the item-row count
                // include this row on later adds.
                dataGridView1[10, rownew].Value = "I";
                dataGridView1[26, rownew].Value = txtCut.Text.ToString();
                dataGridView1[28, rownew].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, rownew].Value = txtmtrs.Text.ToString();
                // The unit code in column 31 is "P" only when the combo text is exactly "PCS";
                // every other text stores "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, rownew].Value = "P";
                }
                else
                {
                    dataGridView1[31, rownew].Value = "M";
                }



                // Pieces are stored as doubles in both column 28 and column 33, and the rate as a
                // double in column 34. Cut and metres are stored as text.
                dataGridView1[33, rownew].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, rownew].Value = double.Parse(txtRate.Text);
                double QP1, R1, Amt1;
                QP1 = cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS" ? System.Convert.ToDouble(txtmtrs.Text) : System.Convert.ToDouble(txtPcs.Text);
                R1 = System.Convert.ToDouble(txtRate.Text);
                // The line amount is quantity times rate, using metres when the unit is MTRS and
                // pieces otherwise; for example 12 pcs at rate 45.5 gives 546.
                Amt1 = QP1 * R1;
                dataGridView1[35, rownew].Value = Amt1;
                dataGridView1[21, rownew].Value = txtItemRemarks.Text;
                // The current cell is moved to the last row and then to the row just written,
                // which ends with that row selected.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, rownew];
                // txtP and txtTotal are read from the pieces and amount cells of the grid's last
                // row, not from the row just written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Flag goes back to "N" and the button back to "&Add", so the next add inserts a
                // new row. Clear_GridTextBoxes then sets IntRow to -1 and empties the fields.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Overwrites grid row IntRow with the entry fields. The quantity and the rate share one
        /// confirmation prompt: for the chosen unit, either one being zero or less asks once, and
        /// "No" resets Flag to "N" and returns with the row unchanged.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {

                int dataG;
                dataG = IntRow;
                int rowcountedit;
                rowcountedit = dataGridView1.Rows.Count;
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtCut.Text == "")
                {
                    txtCut.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtCut.Text == "")
                {
                    txtCut.Text = "0";
                }
                if (txtPcs.Text == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtmtrs.Text == "")
                {
                    txtmtrs.Text = "0";
                }

                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (System.Convert.ToDouble(txtmtrs.Text.ToString()) <= 0 || System.Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult dlgRes = MessageBox.Show("Do You want to allow Zero Value In Mtrs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgRes == DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    if (System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || System.Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult dlgRes = MessageBox.Show("Do You want to allow Zero Value in Pcs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgRes == DialogResult.No)
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }






                // Unlike SetAddItemNew, the item id, pieces and rate are stored here as text
                // (ToString or the raw box text). Code that reads these cells should convert their
                // values rather than cast them.
                dataGridView1[1, dataG].Value = alstcustomerNew.SelId;
                dataGridView1[2, dataG].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, dataG].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, dataG].Value = alstItem.SelId.ToString();
                dataGridView1[5, dataG].Value = alstItem.SelText.ToString();

                dataGridView1[7, dataG].Value = txtDesign.Text;

                dataGridView1[21, dataG].Value = txtItemRemarks.Text;
                dataGridView1[23, dataG].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, dataG].Value = "I";

                dataGridView1[26, dataG].Value = txtCut.Text.ToString();
                dataGridView1[28, dataG].Value = txtPcs.Text.ToString();
                dataGridView1[29, dataG].Value = txtmtrs.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, dataG].Value = "P";
                }
                else
                {
                    dataGridView1[31, dataG].Value = "M";
                }

                

                dataGridView1[33, dataG].Value = txtPcs.Text.ToString();
                dataGridView1[34, dataG].Value = txtRate.Text;
                // The amount here is pieces times rate; for example 8 pieces at rate 120 gives
                // 960.
                double Pcr, RAtec;
                Pcr = System.Convert.ToDouble(txtPcs.Text);
                RAtec = System.Convert.ToDouble(txtRate.Text);
                double TotAmo;
                TotAmo = Pcr * RAtec;

                dataGridView1[35, dataG].Value = TotAmo;
                dataGridView1[21, dataG].Value = txtItemRemarks.Text;
                // Edit mode ends: Flag goes to "N" and IntRow to -1. The text boxes are not
                // cleared here.
                Flag = "N";
                IntRow = -1;
                btnAdd.Text = "&Add";
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Id is not used; the add or edit only runs while SaveFlag is "New" or "Edit", and an
        /// empty item stops it after the message.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                    return;
                }
                // Runs SetAddItemNew for Flag "N" and SetAddItemEdit for Flag "E"; any other Flag
                // value adds nothing.
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();
                    }
                }
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// The Add button calls SetAddItemNew directly, without AddItem's SaveFlag check.
        /// SetAddItemNew still follows Flag, so when Flag is not "N" the click overwrites row
        /// IntRow rather than inserting a row.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Resets the entry area for the next item. IntRow becomes -1, so no row counts as being
        /// edited. Cut is refilled from the DefaultCut entry in the company INI (default "10"), the
        /// other fields are emptied, and focus goes to the group combo.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtCut.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultCut", "10");

                txtmtrs.Text = "";
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";


                txtItemRemarks.Text = "";



                cmbGroup.Focus();
                txtDesign.Text = "";
            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Copies the grid's current row back into the entry fields. dataGridView1.CurrentRow must
        /// not be null, and the cells read must hold values, since ToString is called on each.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {

                // When SaveFlag is "New", only the design, pieces, rate and remarks are loaded
                // from the row. The item selector and the group combo keep whatever they already
                // show.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan Crec = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction crect = new ChallanTransaction();
                    ABM6_Item.Item irec = new ABM6_Item.Item();


                    string name = alstItem.SelText;
                    string name1 = cmbGroup.Text;

                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();


                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();


                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();

                }
                else
                {
                    PChallan Crec = new PChallan();
                    ChallanTransaction crect = new ChallanTransaction();
                    ABM6_Item.Item irec = new ABM6_Item.Item();

                    // In any other save mode, the item and its group are read from the data layer
                    // by the ids passed in and shown in the item selector and the group combo. The
                    // design, pieces and rate are then loaded from the row; remarks are not loaded
                    // in this path.
                    irec = Program.ObjItemDL.ReadItem((long)ItemId);
                    alstItem.SelText = irec.Name__IM_ItemName;
                    alstItem.SelId = System.Convert.ToInt32(irec.Id__IM_ItemId);

                    ItemGroup grp1 = new ItemGroup();
                    grp1 = Program.ObjItemDL.ReadGrpItem(GrpId);
                    cmbGroup.Text = grp1.Name__IM_ItemName.ToString();
                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();


                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }

            }
            catch (Exception Ex) { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

    }


}
