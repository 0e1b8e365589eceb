/*
 * A Windows Forms screen that records jobwork going out for packing. A header (worker, number
 * parts, date, sales account, remarks) sits above an item grid, and the picked items become the
 * detail lines of a Jobwork object. AddColumns must run first: it builds the grid layout, hides
 * row 0 and adds an image column as the last column, and the other methods rely on all three.
 * SetAddItemNew and Fillgv insert item rows after row 0, marking each with "I" in column 10.
 * Set_DataObject then copies the header controls and every qualifying "I" row into ObjInvoice for
 * saving.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using ABM_6.Properties;
using MySql.Data.MySqlClient;
using  Weldano;
using ClassLibrary1;
using  ABM6_Account;
using  ABM6_Invoice;
using ABM6_Reports;


namespace ABM_6.Forms.Process
{
    public partial class frmjobworkOutForPackingNew : Form
    {
        public string Flag = "N";
        public int IntRow = -1;
        /// <summary>
        /// Set_DataObject compares this with "New" to decide whether the entry date is stamped; the
        /// modified date is stamped on every call.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Held false while AddColumns clears and rebuilds the grid, and set true once the layout
        /// from SetGridViewInvoice is in place.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject appends master-field values to this text and writes it to the log; it is
        /// appended to, never reset here, so it grows across repeated calls.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of each detail rebuild in Set_DataObject, then extended and re-logged
        /// after every row is added.
        /// </summary>
        public string TransactionLogString = "";
        public string strJobworkId = "";
        public string DirectJobworkFlag = "F";

        baseAccount ObjAccount = new baseAccount();
        private string LogMessage;

        /// <summary>
        /// The single header-and-detail object this form fills: Set_DataObject writes into it, and
        /// Fillgv reads its Note3 value to choose which stored lines to load.
        /// </summary>
        ABM6_Invoice.Defination.Jobwork ObjInvoice = new ABM6_Invoice.Defination.Jobwork();

        /// <summary>
        /// The data-layer object that Fillgv uses to read saved jobwork lines, built from the
        /// program-wide company connection and global settings.
        /// </summary>
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);

        public long GvId;
        public long ItemId;
        public string Originaldup;
        public int GrpId;
        public int DesginId;
        private ABM6_Invoice.WebCam webcam;

        private System.ComponentModel.IContainer components = null;
        private GroupBox gbMain;
        private Panel pnlFooter;
        private Panel pnlButtons;
        private Button btnCancel;
        private Button btnSave;
        private GroupBox gbContainer;
        private Label label21;
        private TextBox txtid;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
        private GroupBox gbWithOutWorker;
        private Label label13;
        private TextBox txtPcs;
        private Label label15;
        private Button btnAdd;
        private TextBox txtRate;
        private TextBox txtItemRemarks;
        private Label label16;
        private Label label14;
        private TextBox txtRemarks;
        private DateTimePicker dtpDate;
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private Label label9;
        private Label label5;
        private Label label4;
        private Label label1;
        private Panel pnlHeader;
        private Label lblHeader;
        private ComboBox cmbsales;
        private Label label2;
        private ObbeNix.ObbeNix alstSupp;
        private CheckBox chkPrintPreview;
        private TextBox txtcut;
        private Label label130;
        private TextBox txtRcvdMtrs;
        private TextBox txtPendingmtrs;
        private Label label8;
        private Label label7;
        private TextBox txtTotalInputQty;
        private TextBox txtReadPendingMtrs;
        private Label label10;
        private ComboBox cmbgrp;
        private TextBox txtInvSuffix;
        private TextBox txtRemarkMini;
        private Label label17;
        private Label label18;
        private TextBox txtOtherRefNo;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNixGrid alstWorker;
        private ObbeNix.ObbeNixGrid alstWorker1;
        private CheckBox chkDirect;
        private ObbeNix.ObbeNix alstGrpItem;
        private Label label6;
        private TextBox txtTmtrs;
        private Label label12;
        private Label label3;
        private TextBox txtMeterQty;
        private Label label24;
        private Label label22;
        private TextBox txtPcsR;
        private ObbeNix.ObbeNix alstDesign;
        private GroupBox gbWithWorker;
        private Label label25;
        private Button btnAdd1;
        private TextBox txtRate1;
        private TextBox txtItemRemarks1;
        private Label label26;
        private Label label27;
        private TextBox txtPcs1;
        private Label lblworker;
        private Button btnRecord;
        private TextBox txtPendingQty1;
        private TextBox txtRcvdQty1;
        private TextBox txtTotalQty1;
        private TextBox txtJobNo1;
        private DateTimePicker dtpjobDate1;
        private Label label30;
        private Label label29;
        private Label label28;
        private Label label23;
        private Label label20;
        private Label label19;
        private ObbeNix.WeldanoItemListGrid alstItem1;
        private TextBox txtSrNo1;
        private TextBox txtIMId1;
        private PictureBox pictureBox1;
        private Button button1;
        private Button button2;
        private PictureBox imgVideo;
        private Button button3;
        private Button button4;

        public frmjobworkOutForPackingNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls into ObjInvoice, calls SetChargesAndTotal, then empties
        /// ObjInvoice.InvoiceItemDetail and rebuilds it from the grid. Each qualifying "I" row
        /// becomes one JobworkTransaction. Any exception is shown in a message box and logged, not
        /// rethrown, so the method returns normally even when it stopped partway.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // The entry date is set only for a new record, so editing an existing one keeps
                // its original entry date.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                ABM6_Account.Account ObjActMaster = new ABM6_Account.Account();
                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";
                ObjInvoice.CustomerId__IM_CustId = alstWorker.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The numeric part of the invoice number must parse as an int; blank or
                // non-numeric text throws and ends the method in the catch block.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                ObjInvoice.To__IM_To = txtInvSuffix.Text;

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // The date is taken from the picker without the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                // The worker's account is read again from the data layer so its printing address
                // can be stored with this document.
                ObjActMaster = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstWorker.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjActMaster.AccDetails.PrintingAddress__AD_PrintingAddress;

                // Needs a selected item in cmbsales, normally the one fill_comboSales preselects;
                // its Value is parsed as the sales account id.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse( ((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                // Stores the direct-mode checkbox as the text "True" or "False"; Fillgv later
                // passes this Note3 value to the data layer to pick which saved lines to read.
                ObjInvoice.Note3__IM_Note3 = chkDirect.Checked.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.OtherRef__IM_OtherRef = txtOtherRefNo.Text.ToString();
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Runs after the header fields are set and before the detail list is rebuilt.
                SetChargesAndTotal();
                // Clears the previous detail lines so that calling Set_DataObject again does not
                // add the same rows twice; removal runs from the last index down so that no index
                // shifts before it is used.
                int Dcnt = ObjInvoice.InvoiceItemDetail.Count;
                if (Dcnt > 0)
                {
                    for (int i = Dcnt - 1; i >= 0; i--)
                        ObjInvoice.InvoiceItemDetail.Remove( ObjInvoice.InvoiceItemDetail[i]);
                }

                TransactionLogString = "frmjobworkOutForPackingNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Walks every grid row, including the hidden row 0, and turns only item rows into
                // transactions.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A row qualifies only if column 10 is "I" and the pieces cell (column 28)
                    // holds a value.
                    if ((dataGridView1[10, i].Value.ToString() == "I") && dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                    {
                        // A row with zero pieces is still saved when column 20 is "T". For
                        // example, pieces 0 with column 20 "T" is kept, but pieces 0 with column
                        // 20 empty is dropped. Fillgv's non-direct rows never set column 20, so
                        // their zero-piece lines are skipped.
                        if (Convert.ToDouble(dataGridView1[28, i].Value.ToString()) > 0 || Convert.ToString(dataGridView1[20, i].Value) == "T")
                        {
                            ABM6_Invoice.Defination.JobworkTransaction Rc = new ABM6_Invoice.Defination.JobworkTransaction();
                            // Column 27 must hold a number here because it is converted without a
                            // null check; SetAddItemNew and both Fillgv branches always fill it.
                            Rc.RefSrNo__IT_RefSrNo = Convert.ToInt32(dataGridView1[27, i].Value.ToString());
                            Rc.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                           
                            if (dataGridView1[1, i].Value != null && dataGridView1[1, i].Value.ToString() != "")
                            {
                                Rc.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                            }
                            if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                            {
                                Rc.RefId__IT_refId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            }
                            if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                            {
                                Rc.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[16, i].Value.ToString());
                            }
                            Rc.ItemId__IT_ItemId = Convert.ToInt64(dataGridView1[21, i].Value.ToString());
                            if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                            {
                                Rc.Desc1__IT_Desc1 = dataGridView1[23, i].Value.ToString();
                            }
                            Rc.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            
                            if (dataGridView1[30, i].Value != null)
                            {
                                Rc.Remark1__IT_Remark1 = dataGridView1[30, i].Value.ToString();
                            }
                            // The last column is the image column that AddColumns appends; its
                            // value is cast straight to Image.
                            if (dataGridView1[dataGridView1.Columns.Count - 1, i].Value !=null)
                            {
                                Rc.Image =(Image) dataGridView1[dataGridView1.Columns.Count - 1, i].Value;
                            }

                            // Rate (column 34) and subtotal (column 35) are required, and
                            // SetAddItemNew writes them as text; a null or non-numeric cell throws
                            // into the catch block.
                            Rc.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString()); 
                            Rc.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString()); 



                            // The log string is written once for each row added, and because it
                            // keeps growing, each entry repeats all the earlier ones.
                            ObjInvoice.InvoiceItemDetail.Add(Rc);
                            TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                            Program.oGlobal.objLog.WriteLog(TransactionLogString);

                        }
                    }
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");


            }
            catch (Exception ex)
            {
                // Same report path as the other methods: the message names the form and the
                // method, is shown to the user and is written to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

       

        /// <summary>
        /// Loads the stored lines for the record with this Id and inserts one grid row per line,
        /// starting at row 1 so the hidden row 0 stays on top. When chkDirect is off, a row carries
        /// the source challan, its invoice number and date, and issued, received and pending
        /// quantities. When it is on, rows are renumbered from 1 and the item's group is looked up
        /// for each line.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                int IntItemGroup;
                int IntitemDesgin;
               
                ItemGroup ObjItemGroupMaster=new ItemGroup();
                ABM6_Item.Item ObjItemMaster=new ABM6_Item.Item();
                List<ABM6_Invoice.Defination.Jobwork> LstJobworkData = new List<ABM6_Invoice.Defination.Jobwork>();

                // The first argument is ObjInvoice's Note3, so Note3 should be set before this
                // call; with a fresh object it holds whatever the class defaults it to.
                LstJobworkData = ObjJobworkDL.Read_Transaction_ItemJobwork_PackingNew(ObjInvoice.Note3__IM_Note3, Id);
                for (int i = 0; i < LstJobworkData.Count; i++)
                {
                    // Row index i+1 matches the sequence of inserts only if rows 1..i already
                    // exist, which holds because this loop inserts them in order after AddColumns.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // chkDirect decides the layout of each row, so it must already reflect the
                    // loaded record before Fillgv runs.
                    if (chkDirect.Checked == false)
                    {
                        dataGridView1[0, i + 1].Value = LstJobworkData[i].Item.SrNo__IT_SrNo;

                        dataGridView1[2, i + 1].Value = LstJobworkData[i].Item.RefId__IT_refId;
                        dataGridView1[3, i + 1].Value = LstJobworkData[i].Item.GrpName;

                        dataGridView1[27, i + 1].Value = LstJobworkData[i].Item.RefSrNo__IT_RefSrNo;

                        dataGridView1[10, i + 1].Value = "I";
                        dataGridView1[15, i + 1].Value = "";
                        dataGridView1[16, i + 1].Value = long.Parse(LstJobworkData[i].Item.ChallanId__IT_ChallanId.ToString());
                        dataGridView1[17, i + 1].Value = LstJobworkData[i].InvoiceNumber__IM_InvoiceNo;
                        dataGridView1[18, i + 1].Value = LstJobworkData[i].Date__IM_Date.ToShortDateString();

                        dataGridView1[21, i + 1].Value = long.Parse(LstJobworkData[i].Item.ItemId__IT_ItemId.ToString());
                        dataGridView1[22, i + 1].Value = LstJobworkData[i].Item.ItemName;
                        dataGridView1[24, i + 1].Value = LstJobworkData[i].Item.InvQty__IT_InvQty; 
                        dataGridView1[25, i + 1].Value = LstJobworkData[i].Item.RcvdPcs__IT_RcvdPcs;
                        // Pending quantity is issued minus received, e.g. InvQty 100 and RcvdPcs
                        // 40 give 60 in column 26.
                        dataGridView1[26, i + 1].Value = LstJobworkData[i].Item.InvQty__IT_InvQty   - LstJobworkData[i].Item.RcvdPcs__IT_RcvdPcs;
                        dataGridView1[28, i + 1].Value = LstJobworkData[i].Item.Pcs__IT_Pcs;

                        dataGridView1[34, i + 1].Value = LstJobworkData[i].Item.Rate__IT_Rate;
                        dataGridView1[31, i + 1].Value = "P";
                        // The image path is built as ItemImagesPath + company code + "\Process\" +
                        // line Id + "\" + SrNo + ".jpeg", the same layout in both branches.
                        string MycmpCode = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                        MycmpCode = MycmpCode + "\\Process\\";
                        MycmpCode = MycmpCode + LstJobworkData[i].Item.Id__IT_Id.ToString() + "\\";
                        MycmpCode = MycmpCode + LstJobworkData[i].Item.SrNo__IT_SrNo.ToString() + ".jpeg";
                        if (File.Exists(MycmpCode))
                        {
                            try
                            {
                                // The file is drawn onto a new Bitmap and the original is
                                // disposed, so the grid keeps only the copy and the file is not
                                // left open by Image.FromFile.
                                using (Image img = Image.FromFile(MycmpCode))
                                {
                                    // The copy keeps the source's pixel size; only DrawImage at
                                    // 0,0 is used, with no scaling.
                                    Bitmap bmpNew = new Bitmap(img.Width, img.Height);
                                    using (Graphics Gfx = Graphics.FromImage(bmpNew))
                                    {
                                        Gfx.DrawImage(img, 0, 0);
                                    }
                                    dataGridView1[dataGridView1.Columns.Count - 1, i + 1].Value = bmpNew;
                                }
                            }
                            catch (Exception)
                            {
                                // If the file cannot be read, the NoPreview resource is used
                                // instead; this also replaces whatever pictureBox1 was showing.
                                pictureBox1.Image = Resources.NoPreview;
                                pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                                dataGridView1[dataGridView1.Columns.Count - 1, i + 1].Value = pictureBox1.Image;
                            }
                        }
                        else
                        {
                            pictureBox1.Image = Resources.NoPreview;
                            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                            dataGridView1[dataGridView1.Columns.Count - 1, i + 1].Value = pictureBox1.Image;
                        }
                    }
                    else
                    {
                        // In direct mode the grid serial is the load order (1, 2, 3...), while the
                        // stored SrNo goes into column 27 as the reference serial.
                        dataGridView1[0, i + 1].Value = i + 1;

                        // The line's item id is converted to int and passed to ReadItem to get the
                        // item master with its group number and name; an id above the int range
                        // would throw here.
                        IntItemGroup = Convert.ToInt32(LstJobworkData[i].Item.ItemId__IT_ItemId.ToString());
                        ObjItemMaster = Program.ObjItemDL.ReadItem(IntItemGroup);

                        IntitemDesgin = Convert.ToInt32(ObjItemMaster.GroupNo__IM_GrpNo.ToString());

                        // Column 2 receives the item's group number here, whereas the non-direct
                        // branch stores the line's RefId in the same column.
                        dataGridView1[2, i + 1].Value = IntitemDesgin;

                        dataGridView1[3, i + 1].Value = ObjItemMaster.GroupName;
                        // Because Set_DataObject reads column 27 as RefSrNo, a direct-mode line
                        // saved again keeps its original SrNo as its reference.
                        dataGridView1[27, i + 1].Value = LstJobworkData[i].Item.SrNo__IT_SrNo;

                        dataGridView1[10, i + 1].Value = "I";
                        dataGridView1[15, i + 1].Value = "";
                        dataGridView1[21, i + 1].Value = long.Parse(LstJobworkData[i].Item.ItemId__IT_ItemId.ToString());
                        dataGridView1[22, i + 1].Value = LstJobworkData[i].Item.ItemName;
                        dataGridView1[23, i + 1].Value = LstJobworkData[i].Item.Desc1__IT_Desc1;
                        dataGridView1[30, i + 1].Value = LstJobworkData[i].Item.Remark1__IT_Remark1;
                        dataGridView1[28, i + 1].Value = LstJobworkData[i].Item.Pcs__IT_Pcs;
                        // Marking the row "T" lets Set_DataObject save it even when its pieces are
                        // zero.
                        dataGridView1[20, i + 1].Value = "T";

                        dataGridView1[34, i + 1].Value = LstJobworkData[i].Item.Rate__IT_Rate;
                        dataGridView1[31, i + 1].Value = "P";

                        string MycmpCode = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                        MycmpCode = MycmpCode + "\\Process\\";
                        MycmpCode = MycmpCode + LstJobworkData[i].Item.Id__IT_Id.ToString() + "\\";
                        MycmpCode = MycmpCode + LstJobworkData[i].Item.SrNo__IT_SrNo.ToString() + ".jpeg";
                        if (File.Exists(MycmpCode))
                        {
                            try
                            {
                                using (Image img = Image.FromFile(MycmpCode))
                                {
                                    Bitmap bmpNew = new Bitmap(img.Width, img.Height);
                                    using (Graphics Gfx = Graphics.FromImage(bmpNew))
                                    {
                                        Gfx.DrawImage(img, 0, 0);
                                    }
                                    dataGridView1[dataGridView1.Columns.Count - 1, i + 1].Value = bmpNew;
                                }
                            }
                            catch (Exception)
                            {
                                pictureBox1.Image = Resources.NoPreview;
                                pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                                dataGridView1[dataGridView1.Columns.Count - 1, i + 1].Value = pictureBox1.Image;
                            }
                        }
                        else
                        {
                            pictureBox1.Image = Resources.NoPreview;
                            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                            dataGridView1[dataGridView1.Columns.Count - 1, i + 1].Value = pictureBox1.Image;
                        }


                    }
                  
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPress filter for numeric text boxes: it allows digits, backspace and at most one
        /// decimal point. For example, with "12.5" already typed, another '.' is rejected, but '3'
        /// or backspace is accepted.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                // Once the text holds a '.', only digits (48 to 57) and backspace (8) get through.
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)

                        e.Handled = true;
                    else

                        e.Handled = false;
                }
                else
                {
                    // Before any '.' is typed, the decimal point (46) is also allowed.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)

                        e.Handled = true;
                    else

                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the print-preview checkbox from the PrintPreview key in the JobworkOutNew section
        /// of the company INI file.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {

            try
            {

                string iniString = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNew", "PrintPreview", "");

                // Only "T" or "F" changes the checkbox; a missing key (default "") or any other
                // value leaves it as it was.
                if (iniString == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (iniString == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbsales with AmisysItem entries (account name and id) from the data layer and
        /// preselects the account configured as Process3OutAcc.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {

                cmbsales.Items.Clear();

                string strAcc = "0";
            
                // The configured account id serves both as the argument to ReadAccountAll and as
                // the id to preselect.
                strAcc = Program.oGlobal.Process3OutAcc.ToString();
                List<ABM6_Account.Account> lstAccList = new List<ABM6_Account.Account>();
                lstAccList = Program.ObjAccountDL.ReadAccountAll(strAcc.ToString());
                if (lstAccList.Count > 0)
                {
                    for (int i = 0; i < lstAccList.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(lstAccList[i].Name__AM_AccName.ToString(), lstAccList[i].Id__AM_AccId));
                        // Items[i] is the entry just added, since the combo was cleared first and
                        // items are added in list order. If no account id matches, nothing is
                        // preselected.
                        if (lstAccList[i].Id__AM_AccId.ToString() == strAcc)
                        {
                            cmbsales.Text = cmbsales.Items[i].ToString();
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from the "JobworkOutForPackingNew" layout. It must run before Fillgv,
        /// SetAddItemNew or Set_DataObject, because they address fixed column numbers and the final
        /// image column.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Held false while rows and columns are cleared and the layout is applied.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // SetGridViewInvoice is passed the grid by ref and supplies its columns and at
                // least one row, since row 0 is accessed right after.
                AmiGridView.SetGridViewInvoice("JobworkOutForPackingNew", ref dataGridView1);

                // Row 0 stays hidden; item rows are always inserted at index 1 or later so it
                // remains first.
                dataGridView1.Rows[0].Visible = false;
                dataGridView1.AllowUserToDeleteRows = true;
                // With no new-row placeholder, Rows.Count counts only real rows, which the
                // counting loops in SetAddItemNew rely on.
                dataGridView1.AllowUserToAddRows = false;

                blnGridChanged = true;


                // Added after the layout, so this image column is always the last one; every image
                // read or write uses Columns.Count - 1.
                DataGridViewImageColumn t10 = new DataGridViewImageColumn();
                dataGridView1.Columns.Add(t10);
               

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {


                DialogResult LDR = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (LDR == DialogResult.No)
                {
                    return;
                }

                

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds one item row from the item list and the pieces, rate and remark boxes. It asks for
        /// confirmation on a duplicate item or a zero value, then inserts the row after the
        /// existing item rows with subtotal = pieces × rate.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {


                int i;
                int SrNo = 1;
                string strDuplication = "";

                int rowCnt = dataGridView1.Rows.Count;
                {

                    // An item counts as a duplicate when any "I" row already has the selected item
                    // id in column 21. Answering No moves focus to alstWorker1 and adds nothing.
                    for (int j = 0; j < rowCnt; j++)
                    {
                        if ((dataGridView1[10, j].Value != null) && (dataGridView1[10, j].Value.ToString() != ""))
                        {
                            if (dataGridView1[10, j].Value.ToString() == "I")
                            {
                                if (dataGridView1[21, j].Value.ToString() == alstItem.SelId.ToString())
                                {
                                    strDuplication = "T";
                                }
                            }
                        }
                    }
                    if (strDuplication.ToString() == "T")
                    {
                        DialogResult LDR = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (LDR == DialogResult.No)
                        {
                            alstWorker1.Focus();
                            return;
                        }
                    }

                    // Empty pieces or rate text is replaced with "0" in the text box itself, so
                    // the zero-value prompt below can catch it.
                    if (txtPcs.Text.ToString() == "")
                    {
                        txtPcs.Text = "0";
                    }
                    if (txtRate.Text == "")
                    {
                        txtRate.Text = "0";
                    }

                    // Pieces or rate at or below zero asks before adding; answering No moves focus
                    // back to the item list. Text that is not a number throws into the catch
                    // block.
                    if ((Convert.ToDouble(txtPcs.Text.ToString())) <= 0 || (Convert.ToDouble(txtRate.Text.ToString())) <= 0)
                    {
                        DialogResult LDR = MessageBox.Show("Do You want to allow Zero Value ", " ",
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (LDR == DialogResult.No)
                        {
                            alstItem.Focus();
                            return;
                        }
                    }
                }




                // SrNo starts at 1 and goes up once per "I" row, so with two item rows it becomes
                // 3. The new row then goes to index 3, just after hidden row 0 and the two items,
                // and gets serial 3.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {

                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        SrNo = SrNo + 1;
                    }
                }


                // Inserting at SrNo puts the row at the end only while item rows sit directly
                // after row 0 with no other rows between them.
                dataGridView1.Rows.Insert(SrNo, 1);

                dataGridView1[0, SrNo].Value = SrNo;
                dataGridView1[27, SrNo].Value = SrNo;
                // Column 1 receives the selected worker's id, which Set_DataObject later reads
                // back as the transaction Id.
                dataGridView1[1, SrNo].Value = alstWorker.SelId;
                dataGridView1[2, SrNo].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, SrNo].Value = alstItem.SelGroup.ToString();

                dataGridView1[23, SrNo].Value = txtRemarkMini.Text.ToString();

                dataGridView1[10, SrNo].Value = "I";
                // Column 20 "T" lets Set_DataObject keep this row even when its pieces are zero.
                dataGridView1[20, SrNo].Value = "T";
                dataGridView1[21, SrNo].Value = alstItem.SelId.ToString();
                dataGridView1[22, SrNo].Value = alstItem.SelText.ToString();
                dataGridView1[28, SrNo].Value = txtPcs.Text.ToString();
                dataGridView1[30, SrNo].Value = txtItemRemarks.Text.ToString();
                dataGridView1[31, SrNo].Value = "P";

                // Pieces are written to both column 28 (the value Set_DataObject saves) and column
                // 33.
                dataGridView1[33, SrNo].Value = txtPcs.Text.ToString();
                dataGridView1[34, SrNo].Value = txtRate.Text.ToString();


                double TQt = Convert.ToDouble(txtPcs.Text);
                double TRate;
                if (txtRate.Text.ToString() != "")
                {
                    TRate = Convert.ToDouble(txtRate.Text);
                }
                else
                {
                    TRate = 0;
                }
                // For example, pieces 12 and rate 2.5 give 30, stored as text in column 35 and
                // converted back by Set_DataObject.
                double TAmount = TQt * TRate;
                dataGridView1[35, SrNo].Value = TAmount.ToString();
                // The new row shows whatever image pictureBox1 holds at that moment, which may be
                // the NoPreview image left there by Fillgv.
                dataGridView1[dataGridView1.Columns.Count - 1, SrNo].Value = pictureBox1.Image;

                // Moves the current cell to the new row so it is selected and scrolled into view.
                dataGridView1.CurrentCell = dataGridView1[0, SrNo];
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
    }
}
