/*
 * Fills the bill's item-group, godown and unit drop-downs from data-layer lists, rebuilds the item
 * grid from its stored layout, and resets the line-entry boxes. Clear_GridTextBoxes calls
 * Fill_ComboUnit and Fill_ComboGodown, so each cleared line reloads those two lists and returns
 * them to the saved defaults in Program.oGlobal. Every method catches its own errors, shows them
 * and writes them to the exception log, and then returns normally instead of passing the exception
 * on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.GPurchase
{
    /// <summary>
    /// The members of the dress GST purchase bill that its pieces call and none holds, as its twin
    /// frmGPurchaseDressTMTNew has them (same grid layout "PurchaseGInvoiceNew", same calls).
    /// </summary>
    public partial class frmGPurchaseDressNew : Form
    {
        /// <summary>
        /// Each catch block overwrites this with the latest error text before showing and logging
        /// it.
        /// </summary>
        string LogMessage;
        public int IntRow;
        public long GvId;
        public int GrpId;

        #region Fill_ComboItemGrp
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lstItemGroup = new List<ABM6_Item.ItemGroup>();
                lstItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" with id 0 takes index 0, so the group at list index i sits at combo
                // index i + 1, which is why the match below selects Items[i + 1].
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstItemGroup.Count > 0)
                {
                    // The default "--ALL--" text is set only when at least one group exists. The
                    // loop then replaces it whenever a group id equals Program.oGlobal.ItemGroup,
                    // so the last match wins.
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
                // The error is shown and logged but not rethrown, so the caller carries on with
                // whatever the combo held when the failure happened.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_ComboGodown
        public void Fill_ComboGodown()
        {
            try
            {
                List<ABM6_Item.GodownMaster> lstGodowns = new List<ABM6_Item.GodownMaster>();
                lstGodowns = Program.ObjItemDL.ComboItemGodown();
                cmbGoDown.Items.Clear();
                // The "----" placeholder with id 0 means Items[0] always exists, so the fallback
                // below cannot go out of range even when no godowns are returned.
                cmbGoDown.Items.Add(new AmisysItem("----", 0));
                if (lstGodowns.Count > 0)
                {
                    for (int i = 0; i < lstGodowns.Count; i++)
                    {
                        cmbGoDown.Items.Add(new AmisysItem(lstGodowns[i].Name__GM_Name.ToString(), lstGodowns[i].Id__GM_Id));
                    }
                }
                // The saved godown is applied by its display text, not by its id.
                if (Program.oGlobal.Godown != "")
                {
                    cmbGoDown.Text = Program.oGlobal.Godown.ToString();
                }
                else
                {
                    cmbGoDown.Text = cmbGoDown.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_ComboUnit
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> lstUnit = new List<ABM6_Item.UnitMaster>();
                lstUnit = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                // Units get no placeholder, so the unit at list index i is Items[i]. An empty list
                // leaves the combo blank with no text set.
                if (lstUnit.Count > 0)
                {
                    for (int i = 0; i < lstUnit.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(lstUnit[i].Unit__UM_Unit.ToString(), lstUnit[i].UnitID__UM_Id));
                        if (Program.oGlobal.PcsUnit == lstUnit[i].UnitID__UM_Id)
                        {
                            cmbUnit.Text = cmbUnit.Items[i].ToString();
                        }
                    }
                    // A PcsUnit of 0 selects the first unit. A non-zero PcsUnit that matches no
                    // unit leaves the text unset.
                    if (Program.oGlobal.PcsUnit == 0)
                    {
                        cmbUnit.Text = cmbUnit.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region AddColumns
        /// <summary>
        /// Rebuilds the columns and rows from the "PurchaseGInvoiceNew" layout; row 0 is hidden,
        /// so item rows start at index 1.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Clearing the flag stops CellValueChanged from recalculating while the grid is
                // rebuilt. It is set back only on success, so after an exception the grid stays
                // without automatic recalculation.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                // Turning off the new-row placeholder keeps Rows.Count equal to the real rows,
                // which the end-relative summary offsets depend on.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice_GST("PurchaseGInvoiceNew", ref dataGridView1);

                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell Col1 = new DataGridViewCheckBoxCell();
                // The row before last gets a check-box cell in column 0, set to true. This assumes
                // the layout produced at least two rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = Col1;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Clear_GridTextBoxes
        /// <summary>
        /// Resets every line-entry box and sets IntRow to -1 (no row being edited).
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";

                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
                // The discount box returns to the form's Discount value instead of blank, so that
                // default carries over to the next line.
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

                // The list is cleared first, so repeated clears do not add the three choices
                // again.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Items.Add("K.G.");

                // The value is read from the company INI file and defaults to "P" when the key is
                // missing. Only "P" selects PCS. Any other value selects MTRS, so K.G. is never
                // the default.
                string Unit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "DefaultUnit", "P");
                if (Unit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                Fill_ComboUnit();

                Fill_ComboGodown();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
