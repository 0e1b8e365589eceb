/*
 * Handles the item-entry controls of a goods-receipt barcode form: pickers for size, branch and
 * colour, barcode lookup, numeric key filtering and grid data-error handling. The size and branch
 * key handlers each build a modal frmList. When a customer is selected, its list is narrowed to
 * values from that customer's earlier sales of the chosen item. Scanning a barcode fills item,
 * size, colour and branch from a stock lookup. Entering a picker records a one-letter or
 * two-letter code in the shared Program.FormTypeFlag, so the last picker entered decides what that
 * flag holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRBarcodeNew : Form
    {
        /// <summary>
        /// Passes the textbox by reference to the form's shared KeyPressValidation routine, which
        /// decides whether the key is kept; the IGST handler below does the same for its own box.
        /// </summary>
        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstAmt, e);
        }
        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtigstAmt, e);
        }

        /// <summary>
        /// The customer, item, HSN and agent pickers each overwrite Program.FormTypeFlag on entry
        /// ("C", "I", "HC", "B"), so the flag always reflects whichever of these was focused last.
        /// </summary>
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";

        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        /// <summary>
        /// Suppresses a grid data error only when the exception text matches one of three exact
        /// messages and the offending cell's value is null; any other message, or a non-null value,
        /// leaves ThrowException unchanged.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                    e.ThrowException = false;
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            // This check is a separate if rather than an else-if, but the three messages differ,
            // so at most one branch can match a given error.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                    e.ThrowException = false;
            }
        }

        /// <summary>
        /// Opens the size picker as a modal list. A letter key A–Z (key values 65–90) seeds the
        /// search text with the key name, so typing "M" starts the list filtered on "M"; other
        /// keys, including Enter, open it unseeded.
        /// </summary>
        private void txtsize_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();
                objList.strKeyCode = "SIZE";
                objList.intKeyNo = 44;
                //Set if InputText
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                List<AmisysItem> List_Item = new List<AmisysItem>();
                DataTable dt = new DataTable();
                string resultStr = "";
                // With no customer selected, resultStr stays empty and FillList receives no
                // restriction from past sales.
                if (alstcustomerNew.SelId > 0)
                {
                    dt = Program.ObjInvoiceDL.Read_Sales_ItemWise(alstcustomerNew.SelId, alstItem.SelId, "Size");

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each earlier size is wrapped in single quotes; rows "M" and "L" give
                        // "'M','L',", and the trailing comma is then cut to leave "'M','L'".
                        resultStr = resultStr + "'" + dt.Rows[i]["IT_Size"] + "'" + ",";

                    }
                    if (resultStr.Length > 0)
                    {
                        resultStr = resultStr.Substring(0, resultStr.Length - 1);
                    }
                }



                List<ABM6_Item.Keyword> Objp = new List<ABM6_Item.Keyword>();
                // Keyword list number 44 is read with the quoted size list as its filter, and each
                // keyword becomes an AmisysItem of value and group number.
                Objp = Program.ObjKeywordDL.FillList(objList.intKeyNo, resultStr, "");

                for (int i = 0; i < Objp.Count; i++)
                {
                    List_Item.Add(new AmisysItem(Objp[i].KeyValue__Z_KeyValue, Objp[i].GrpNo__Z_GrpNo));

                }


                objList.Myitems = List_Item;
                //Set UI
                objList.X_Axis = gbWork.Location.X + 570;
                objList.Y_Axis = gbWork.Location.Y + 170;
                objList.W_Width = 200;
                objList.H_Height = 250;

                if (e.KeyCode == Keys.Return)
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;

                // ShowDialog blocks until the list closes; the selection is read before the list
                // is disposed, then a Tab is sent to move focus to the next control.
                objList.ShowDialog();

                selItem = objList.SelItem;
                objList.Dispose();
                txtsize.Text = selItem.Text;

                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (Exception Ex)
            {
                // Any failure is shown to the user and also written to the exception log with the
                // form and method name.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the size picker but uses keyword list 65 and filters on earlier "Godown"
        /// sales, taking the IT_Desc4 column.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();
                objList.strKeyCode = "Branch";
                objList.intKeyNo = 65;
                //Set if InputText
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                List<AmisysItem> List_Item = new List<AmisysItem>();
                DataTable dt = new DataTable();
                string resultStr = "";
                if (alstcustomerNew.SelId > 0)
                {
                    dt = Program.ObjInvoiceDL.Read_Sales_ItemWise(alstcustomerNew.SelId, alstItem.SelId, "Godown");

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        resultStr = resultStr + "'" + dt.Rows[i]["IT_Desc4"] + "'" + ",";

                    }
                    if (resultStr.Length > 0)
                    {
                        resultStr = resultStr.Substring(0, resultStr.Length - 1);
                    }
                }



                List<ABM6_Item.Keyword> Objp = new List<ABM6_Item.Keyword>();
                Objp = Program.ObjKeywordDL.FillList(objList.intKeyNo, resultStr, "");

                for (int i = 0; i < Objp.Count; i++)
                {
                    List_Item.Add(new AmisysItem(Objp[i].KeyValue__Z_KeyValue, Objp[i].GrpNo__Z_GrpNo));

                }


                objList.Myitems = List_Item;
                //Set UI
                objList.X_Axis = gbWork.Location.X + 570;
                objList.Y_Axis = gbWork.Location.Y + 170;
                objList.W_Width = 200;
                objList.H_Height = 250;

                if (e.KeyCode == Keys.Return)
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;

                objList.ShowDialog();

                selItem = objList.SelItem;
                objList.Dispose();

                string strBranch = selItem.Text;
                // A selection with a bracketed suffix is cut just before the opening bracket,
                // dropping the character before it too: "Main (12)" has "(" at index 5, so
                // Substring(0, 4) gives "Main".
                if (selItem.Text != null && strBranch.Contains(")"))
                {
                    strBranch = strBranch.Substring(0, strBranch.IndexOf("(") - 1);
                }
                txtBranch.Text = strBranch;

                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Blank or whitespace-only text is ignored. Otherwise the barcode must be at least seven
        /// characters and match a stock row; any failure clears item, rate, size, colour and pieces
        /// and returns focus to the barcode. txtBranch is not cleared.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    // The length test uses the untrimmed text, so surrounding spaces count toward
                    // the seven characters.
                    if (txtBarCode.Text.Length < 7)
                    {
                        MessageBox.Show("Invalid Barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtsize.Text = "";
                        alstColorNew.SelText = "";
                        alstColorNew.SelId = 0;
                        txtPcs.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    // The barcode is upper-cased before lookup, so lower-case input finds the same
                    // stock row.
                    string strbarcdoe = txtBarCode.Text.ToString().ToUpper();
                    DataTable dtbarcode = new DataTable();
                    dtbarcode = Program.ObjItemDL.Read_Detail_Fom_Stock_usingBarcode_DNX(strbarcdoe);
                    if (dtbarcode.Rows.Count == 0)
                    {
                        MessageBox.Show("Invalid Barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtsize.Text = "";
                        alstColorNew.SelId = 0;
                        alstColorNew.SelText = "";
                        txtPcs.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    else
                    {

                        // Only the first matching row is used; if several rows match, the rest are
                        // ignored.
                        txtsize.Text = dtbarcode.Rows[0]["S_Size"].ToString();

                        // int.Parse throws on an empty or non-numeric value, which sends control
                        // to the catch block and the same "Invalid Barcode" reset.
                        alstItem.SelGroupId = int.Parse(dtbarcode.Rows[0]["IM_GrpNo"].ToString());
                        alstItem.SelId = int.Parse(dtbarcode.Rows[0]["S_ItemId"].ToString());
                        alstItem.SelText = dtbarcode.Rows[0]["IM_ItemName"].ToString();

                        alstColorNew.SelId = int.Parse(dtbarcode.Rows[0]["S_ColorIds"].ToString());
                        // The colour text joins the master colour name and the stock colour value
                        // as "Name - Value".
                        alstColorNew.SelText = dtbarcode.Rows[0]["CM_ColorName"].ToString()  + " - "+ dtbarcode.Rows[0]["S_Color"].ToString();
                        txtBranch.Text = dtbarcode.Rows[0]["S_Godown"].ToString();
                        // Focus moves straight to the pieces box once the row is applied.
                        txtPcs.Focus();

                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Invalid Barcode");
                alstItem.SelText = "";
                alstItem.SelId = 0;
                txtRate.Text = "";
                txtsize.Text = "";
                alstColorNew.SelText = "";
                alstColorNew.SelId = 0;
                txtPcs.Text = "";
                txtBarCode.Focus();
                txtBarCode.SelectAll();
            }

        }

        /// <summary>
        /// Positions the colour list relative to gbWork and loads its rows, limited to colours from
        /// the selected customer's earlier sales of the item when a customer is chosen.
        /// </summary>
        private void alstColorNew_ShowList()
        {
            alstColorNew.X_Axis = gbWork.Left + alstColorNew.Location.X;
            // The vertical position is offset by gbWork.Top.
            alstColorNew.Y_Axis = gbWork.Top + alstColorNew.Location.Y - 50;
            alstColorNew.W_Width = 180;
            alstColorNew.H_Height = 250;
            DataTable dt = new DataTable();
            string resultStr = "";
            if (alstcustomerNew.SelId > 0)
            {
                dt = Program.ObjInvoiceDL.Read_Sales_ItemWise(alstcustomerNew.SelId, alstItem.SelId, "Color");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Colour IDs are joined without quotes, unlike sizes and branches; IDs 3 and 7
                    // give "3,7" after the trailing comma is removed.
                    resultStr = resultStr + dt.Rows[i]["IT_ColorIds"] + ",";
                }
                if (resultStr.Length > 0)
                {
                    resultStr = resultStr.Substring(0, resultStr.Length - 1);
                }
            }
            // The sales table is replaced by a fresh one before ReadAll_Color fills it with
            // colours, so the list is bound only to colour rows.
            dt = new DataTable();
            Program.ObjItemDL.ReadAll_Color(ref dt, resultStr);
            alstColorNew.FilterFlag = "C";
            alstColorNew.DisplayMember = "ColorName";
            alstColorNew.ValueMember = "CM_Id";
            // The table is assigned last, after the filter flag and the display and value column
            // names have been set.
            alstColorNew.dt = dt;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit dispose; the
            // base form is disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
