/*
 * Resets the GST jobwork purchase bill for a fresh entry. AddColumns rebuilds the item grid from
 * the stored layout. Clear_Controls empties the header controls and refills the combos, then calls
 * Clear_GridTextBoxes, which empties the item entry controls and refills the unit combo through
 * Fill_ComboUnit. The save handler calls Clear_Controls and then AddColumns after a successful
 * save, and the Activated handler calls them in the opposite order on first activation. The three
 * public fields carry the state of the row being edited and the bill id that the save handler's
 * duplicate checks use.
 */
using System;
using System.Collections.Generic;
using ClassLibrary1;
using ABM6_Item;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GPurchase
{
    /// <summary>
    /// The members of the GST jobwork purchase bill that its pieces call and none holds, as its
    /// twin frmGJobworkPurchaseProcessNew has them (same grid layout "PurchaseJobworkGNew", same
    /// calls).
    /// </summary>
    public partial class frmGJobworkPurchaseNew : Form
    {
        /// <summary>
        /// Index of the grid row loaded into the entry controls; -1 means no row is loaded.
        /// </summary>
        public int IntRow;
        /// <summary>
        /// Bill id passed to both duplicate checks when saving; when editing, it is set from the
        /// loaded record's IM_Id.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Group id read from column 2 of the item row being edited.
        /// </summary>
        public int GrpId;

        #region Function to Format  Columns
        /// <summary>
        /// Rebuilds the grid from the "PurchaseJobworkGNew" layout and discards all rows; row 0
        /// is hidden, so item rows start at index 1. The TDS combo is refilled afterwards.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Turned off so that the CellValueChanged recalculation skips the rows and cells
                // written during the rebuild.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice_GST("PurchaseJobworkGNew", ref dataGridView1);

                // This assumes the layout call leaves at least one row; with no rows the indexer
                // throws into the catch block.
                dataGridView1.Rows[0].Visible = false;

                DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                // With AllowUserToAddRows off, Count - 2 is the row just above the last row, which
                // CellValueChanged reads as the totals row. Fewer than two rows throws here.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = cell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;

                fill_comboTDS();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                // A new Purchase object replaces the old one, so no item or header data from the
                // previous bill reaches the next Set_DataObject.
                ObjInvoice = new Purchase();
                alstcustomerNew.Clear();

                alstAgent.SelId = 0; alstAgent.SelText = "";
                alstHaste.Clear();

                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                cmbCashCredit.Items.Clear(); cmbCashCredit.Items.Add("Credit Purchase"); cmbCashCredit.Items.Add("Cash Purchase");
                // The first entry, "Credit Purchase", is the default payment mode.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbRegisterd.Items.Clear(); cmbRegisterd.Items.Add("Registered"); cmbRegisterd.Items.Add("UnRegistered"); cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                string strDateWiseNumber; strDateWiseNumber = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "NumberFormate", "00000");
                // Any day, month or year letter in either case turns on date-wise numbering, so
                // the save handler passes month and day to the duplicate check. For example,
                // "dd/00000" turns it on, while the default "00000" does not. The flag is only
                // ever set to true here.
                if (strDateWiseNumber.Contains("M") || strDateWiseNumber.Contains("m") || strDateWiseNumber.Contains("Y") || strDateWiseNumber.Contains("y") || strDateWiseNumber.Contains("D") || strDateWiseNumber.Contains("d")) { blnDateWiseNumber = true; }

                fill_comboTDS();
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();

                // Discount is reset before Clear_GridTextBoxes, so the discount box shows "0" for
                // the next item.
                Discount = 0; ClosingBal = 0; CreaditLimit = 0;
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
            public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> lstUnitMaster = new List<UnitMaster>();

                lstUnitMaster = Program.ObjUnitMasterDL.ReadAll();

                cmbUnit.Items.Clear();

                if (lstUnitMaster.Count > 0)
                {
                    for (int i = 0; i < lstUnitMaster.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(lstUnitMaster[i].Unit__UM_Unit.ToString(), lstUnitMaster[i].UnitID__UM_Id));
                    }

                    // The first unit is the default. An empty unit list leaves the combo empty
                    // with no text.
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstItemGroup = new List<ItemGroup>();

                lstItemGroup = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                // "--ALL--" with id 0 sits at index 0, so group i in the list is at combo index i
                // + 1.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (lstItemGroup.Count > 0)
                {
                    // "--ALL--" is selected only when at least one group exists. A group whose id
                    // matches the global ItemGroup then replaces it as the selection.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                    for (int i = 0; i < lstItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemGroup[i].Name__IM_ItemName.ToString(), lstItemGroup[i].Id__IM_ItemId));
                        if (lstItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_GridTextBoxes()
        {
            try
            {
                // -1 means the next add appends a new row instead of replacing one.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                string ss = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "DefaultUnit", "P");
                // Only "P" selects PCS. Any other value in DefaultUnit, including an empty one,
                // selects MTRS.
                if (ss == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
