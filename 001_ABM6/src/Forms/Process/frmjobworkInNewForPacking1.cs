/*
 * Records a job-in entry against one earlier job-out line and saves it as a jobwork document
 * holding a single item. Fill_DirectData_FromJobworkOut loads the job-out header, its item line
 * and its picture, and works out the pending pieces. On the first Activated event the accounts are
 * loaded, and choosing an account fills the hidden prefix, next number and document number. Typing
 * in the PcsIn, Damage and Faint boxes recomputes the current quantity, capped at the pending
 * count. Save runs its checks, copies the form into the shared ObjInvoice through Set_DataObject,
 * and passes it to SaveToJobInP3 as a new or edited record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.IO;
using LorraTor;
using ABM6_Reports;
namespace ABM_6.Forms.Process
{ 
  public partial class frmjobworkInNewForPacking1 : Form
  {
    #region  VARIABLES ************************

    public string Flag = "N";
    string LogMessage;
    /// <summary>
    /// Chooses the branch in btnSave_Click: "New" inserts and "Edit" updates the row named by
    /// ObjInvoice's Id. Any other value saves nothing and only closes the form. It also decides
    /// whether Set_DataObject stamps EntryDate.
    /// </summary>
    public string SaveFlag = "New";
    /// <summary>
    /// Written into the saved item as both its SrNo and its RefSrNo.
    /// </summary>
    public int SrNo = 0;
    public int IntRow = 0;
    /// <summary>
    /// Passed to Check_Invoice_Duplication; in Edit it is reset from ObjInvoice's Id only after
    /// that check has already used it.
    /// </summary>
    public long GvId = 0;
    /// <summary>
    /// Copied to the saved item's ItemId; Fill_DirectData_FromJobworkOut leaves it untouched,
    /// because its parameter of the same name hides this field.
    /// </summary>
    public long ItemId = 0;
    public string Originaldup = "";
    public int GrpId = 0;
    public int DesginId=0;
    public string MasterLogString = "";
    public string TransactionLogString = "";
    /// <summary>
    /// Written as RefId on both the header and the item.
    /// </summary>
    public long SelectedId = 0;
    public string DirectFlag = "F";
    /// <summary>
    /// Pieces still open on the job-out line (sent out minus already received), set by
    /// Fill_DirectData_FromJobworkOut. Calulate_TotalPcs uses it both as the cap and as the default
    /// quantity.
    /// </summary>
    double PendingPcs = 0;
    double TotalPcs = 0;
    /// <summary>
    /// Set to true on entry to Set_DataObject and cleared only when that method finishes, so any
    /// exception part-way leaves it true and btnSave_Click stops.
    /// </summary>
    bool DataObjectFailed = false;
    bool ActivatedOnce = false;
    #endregion

    ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();

    /// <summary>
    /// One header object is reused for every save from this form; Set_DataObject overwrites its
    /// fields and empties its item list each time.
    /// </summary>
    ABM6_Invoice.Defination.Jobwork ObjInvoice = new ABM6_Invoice.Defination.Jobwork();
    ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);

    public frmjobworkInNewForPacking1()
    {
      InitializeComponent();
    }

    public void Set_DataObject()
    {
      DataObjectFailed = true;
      try
      {
        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

        ObjInvoice.UserId__IM_UserId = Program.UserId;
        ObjInvoice.Year__IM_Year = Program.CurrentYear;

        // EntryDate is stamped only when SaveFlag is "New"; ModifiedDate is stamped on every call.
        if (SaveFlag == "New") { ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now; }
        ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

        ObjInvoice.CustomerId__IM_CustId = this.alstWorker.SelId;
        ObjInvoice.SuppId__IM_SuppId = this.alstSupp.SelId;
        ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
        // Throws FormatException when txtInvNo is empty or not a number; the catch below then
        // leaves DataObjectFailed true.
        ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
        ObjInvoice.To__IM_To = txtInvSuffix.Text;
        ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
        ObjInvoice.RefId__IM_RefId = SelectedId;
        ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

        if (SaveFlag == "New") { ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now; }
        ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
        // Only the date part is kept, which drops the time of day.
        ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
        // The job-out document's prefix, number, document number and date travel in the From,
        // BaleNo, ChallanNo and ChallanDate fields of the new record.
        ObjInvoice.From__IM_From = txtprefixji.Text.ToString();
        ObjInvoice.BaleNo__IM_BaleNo = txtInvNojo.Text.ToString();
        ObjInvoice.ChallanNo__IM_ChallanNo = txtInvoiceNumJo.Text.ToString();
        ObjInvoice.ChallanDate__IM_ChallanDate = dtpjobworkOut.Value.Date;
        // Needs a selected account. With nothing selected, SelectedItem is null, the Value access
        // throws, and the save is abandoned through the catch.
        ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
        ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

        int i = ObjInvoice.InvoiceItemDetail.Count;
        // Removing from the last index down empties the list without index shifts, so a successful
        // call leaves exactly one item on the header.
        if (i > 0) { for (int ctr = ObjInvoice.InvoiceItemDetail.Count - 1; ctr >= 0; ctr--) { ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[ctr]); } }


        TransactionLogString = "frmjobworkInNewForPacking1 ~ Set_DataObject Set Transaction Data   Start. ";
        Program.oGlobal.objLog.WriteLog(TransactionLogString);

        ABM6_Invoice.Defination.JobworkTransaction obj = new ABM6_Invoice.Defination.JobworkTransaction();

        obj.SrNo__IT_SrNo = SrNo;
        obj.ItemId__IT_ItemId = ItemId;
        obj.Mtrs__IT_Mtrs = Convert.ToDouble(txtMtrs.Text.ToString());
        // Pcs keeps the pieces sent out and InvQty the pieces received before; RcvdPcs, TotalPCS
        // and StockQty all take the pieces coming in now.
        obj.Pcs__IT_Pcs = Convert.ToDouble(txtOutPcs.Text.ToString());
        obj.InvQty__IT_InvQty = Convert.ToDouble(txtRcvdPcs.Text.ToString());
        obj.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(txtCurrent.Text.ToString());
        obj.Rate__IT_Rate = Convert.ToDouble(txtRate.Text.ToString());
        obj.TotalPCS__IT_TotalPCS = Convert.ToDouble(txtCurrent.Text);       
        obj.StockQty__IT_StockQty = Convert.ToDouble(txtCurrent.Text.ToString());
        // InvQty is set from the single item, so pressing Save again on the same form after a
        // failed save does not add the quantity on top of the old one.
        ObjInvoice.InvQty = obj.TotalPCS__IT_TotalPCS;
        // Example: 70 current pieces at a rate of 12.5 give a SubTotal of 875.
        obj.SubTotal__IT_SubTotal = obj.RcvdPcs__IT_RcvdPcs * obj.Rate__IT_Rate;

        obj.RefId__IT_refId = SelectedId;
        obj.RefSrNo__IT_RefSrNo = SrNo;

        ObjInvoice.InvoiceItemDetail.Add(obj);
        DataObjectFailed = false;
        

        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
    /// <summary>
    /// Allows digits, backspace (code 8) and a single decimal point; once the text holds a '.', a
    /// further '.' is rejected. Setting Handled to true drops the key before it reaches the box.
    /// </summary>
    public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
    {
      try
      {
        if (t.Text.Contains('.'))
        {
          if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
          { e.Handled = true; }
          else
          { e.Handled = false; }
        }
        else
        {
          if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
          { e.Handled = true; }
          else
          { e.Handled = false; }
        }
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
    /// <summary>
    /// Fills the account list from the group number in Process3InAcc and selects the account whose
    /// Id equals that same number.
    /// </summary>
    public void fill_comboSales()
    {
      try
      {
        // Clearing first keeps the list free of duplicates when Clear_Controls runs again after a
        // save.
        cmbsales.Items.Clear();
        String GrpNo = "0";
        GrpNo = Program.oGlobal.Process3InAcc.ToString();
        List<ABM6_Account.Account> objAccount1 = new List<ABM6_Account.Account>();
        objAccount1 = Program.ObjAccountDL.ReadAccountAll(GrpNo.ToString());

        if (objAccount1.Count > 0)
        {
          for (int ctr = 0; ctr < objAccount1.Count; ctr++)
          {
            cmbsales.Items.Add(new AmisysItem(((ABM6_Account.baseAccount)objAccount1[ctr]).Name__AM_AccName.ToString(), ((ABM6_Account.baseAccount)objAccount1[ctr]).Id__AM_AccId));
            // Only the account whose Id text equals GrpNo is selected. If none matches, nothing is
            // selected and Set_DataObject later fails on the null selection.
            if (((ABM6_Account.baseAccount)objAccount1[ctr]).Id__AM_AccId.ToString() == GrpNo)
            { cmbsales.Text = (cmbsales.Items[ctr]).ToString(); }
          }
        }
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }

    /// <summary>
    /// Runs on the first Activated event and after a successful save. Each time, it clears the worker picker, sets
    /// the suffix to "P3" in place of the designer's "P2", and reloads the accounts, which takes a
    /// fresh next number.
    /// </summary>
    public void Clear_Controls()
    {
      try
      {
        this.alstWorker.Clear();
        txtSuffix.Text = "P3";
        this.fill_comboSales();
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }

    }
    private void frmjobworkInNewForPacking1_Load(object sender, EventArgs e)
    {
      try
      {
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
    /// <summary>
    /// Loads job-out record Id and fills the worker, supplier, challan and remarks controls from
    /// its header. It then fills the quantity boxes from the matching item lines and shows the
    /// line's picture if one is stored.
    /// </summary>
    public void Fill_DirectData_FromJobworkOut(long Id, long ItemId, int srno)
    {
      try
      {
        List<ABM6_Invoice.Defination.Jobwork> objJobwork = new List<ABM6_Invoice.Defination.Jobwork>();
        ABM6_Invoice.Defination.Jobwork objJobwork1 = new ABM6_Invoice.Defination.Jobwork();
        objJobwork1 = ObjJobworkDL.Read_JobworkInNew(Id);
        // Setting SelId and SelText directly from the record also makes alstWorker.SelText
        // non-empty, which the worker check in btnSave_Click needs.
        alstWorker.SelId = int.Parse(objJobwork1.CustomerId__IM_CustId.ToString());
        alstWorker.SelText = objJobwork1.CustName.ToString();

        dtpjobworkOut.Value = objJobwork1.Date__IM_Date;
        txtsuffixJo.Text = objJobwork1.Suffix__IM_Suffix.ToString();
        txtInvoiceNumJo.Text = objJobwork1.InvoiceNumber__IM_InvoiceNo.ToString();
        txtInvNojo.Text = objJobwork1.InvNo__IM_InvNo.ToString();
        txtprefixji.Text = objJobwork1.Prefix__IM_Prefix.ToString();
        alstSupp.SelId = int.Parse(objJobwork1.SuppId__IM_SuppId.ToString());
        alstSupp.SelText = objJobwork1.SuppName.ToString();
        txtRemarks.Text = objJobwork1.Remarks1__IM_Remarks1.ToString();

        List<ABM6_Invoice.Defination.JobworkTransaction> objJobOutTrans = new List<ABM6_Invoice.Defination.JobworkTransaction>();
        objJobOutTrans = ObjJobworkDL.Read_Transaction_Item_ForDirectToJonIn(Id, ItemId, srno);

        // The picture path is ItemImagesPath + CmpCode + \Process\<Id>\<srno>.jpeg; when no such
        // file exists, the designer's placeholder image stays.
        string ilogourl = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode + "\\Process\\" + Id.ToString() + "\\" + srno.ToString() + ".jpeg";
        if (File.Exists(ilogourl))
        {
          // The image is drawn onto a new 32-bit bitmap and the source is disposed, so the form
          // holds no handle on the file; Image.FromFile keeps a file locked while its image lives.
          using (Image image = Image.FromFile(ilogourl))
          {
            Image img = new Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(img))
            {
              g.DrawImage(image, 0, 0);
            }
            pictureBox1.Image = img;
          }
        }

        // Each pass overwrites the same boxes, so with several lines the last one wins; with none,
        // the quantity boxes stay empty.
        for (int ctr1 = 0; ctr1 < objJobOutTrans.Count; ctr1++)
        {
          txtMtrs.Text = objJobOutTrans[ctr1].Mtrs__IT_Mtrs.ToString();
          double OutPcs = 0;
          OutPcs = Convert.ToDouble(objJobOutTrans[ctr1].Pcs__IT_Pcs.ToString());
          double RcvdPcs = 0;
          RcvdPcs = Convert.ToDouble(objJobOutTrans[ctr1].TotalPCS__IT_TotalPCS.ToString());

          txtOutPcs.Text = OutPcs.ToString();
          txtRcvdPcs.Text = RcvdPcs.ToString();
          
          // Example: 100 pieces sent out and 30 already received leave 70 pending.
          txtPendingPcs.Text  =(OutPcs-RcvdPcs).ToString();
            PendingPcs = OutPcs-RcvdPcs;
            TotalPcs = OutPcs - RcvdPcs;

          txtRate.Text = objJobOutTrans[ctr1].Rate__IT_Rate.ToString();
          // PendingPcs is set before this line because setting txtPcsIn.Text fires
          // Calulate_TotalPcs, which caps against PendingPcs; in the example, txtCurrent becomes
          // 70.
          txtPcsIn.Text = txtPendingPcs.Text ;
        }

        txtPcsIn.Focus();
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
    private void alstWorker_ShowList()
    {
      try
      {
        // Places the popup list at a fixed offset from the group box, sizes it 420 by 350, and
        // passes the group number read from WrpGrp3Acc.
        alstWorker.X_Axis = this.gbContainer1.Location.X + 370;
        alstWorker.Y_Axis = this.gbContainer1.Location.Y + 120;
        alstWorker.objCmp = Program.MyCmp2;
        alstWorker.W_Width = 420;
        alstWorker.H_Height = 350;
        alstWorker.strSectionName = "UserAccountList12";
        alstWorker.GrpNo = Program.oGlobal.WrpGrp3Acc.ToString();
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
    private void alstWorker_SelIndexChanged()
    {
      try
      {
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
    private void btnSave_Click(object sender, EventArgs e)
    {
      try
      {
        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + this.SaveFlag);

        long Id = 0;
        string Mess = "";
        // Checks run in this order: licence date, a document number, a duplicate number, building
        // the data object, the item count, a non-zero quantity and, last, a chosen worker.
        if (!MyString.Validate_Date_License(dtpDate.Value, ref Mess))
        {
          MessageBox.Show(Mess, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
          dtpDate.Focus();
          return;
        }

        List<ABM6_Invoice.Defination.Invoice> ObjInvoiceList = new List<ABM6_Invoice.Defination.Invoice>();


        if (txtInvNo.Text == "")
        {
          System.Windows.Forms.MessageBox.Show("Enter InvNO ", "Meassge", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
          this.txtInvNo.Focus();
          return;
        }
        // Checks the full document number, built from the prefix, the suffix and the hidden
        // txtInvSuffix text, and passes GvId.
        if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(), txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), txtInvSuffix.Text, "", GvId))
        {
          System.Windows.Forms.MessageBox.Show("This Jobwork No Is alredy exist", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
          this.txtInvNo.Focus();
          return;
        }

        // Must run before the two checks below, which read the item list and the InvQty that it
        // fills.
        this.Set_DataObject();
        if (DataObjectFailed) { return; }

        if (ObjInvoice.InvoiceItemDetail.Count == 0)
        {
          MessageBox.Show("Add New Item First And Then Save", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); return;
        }

        // InvQty is the current quantity, which equals PendingPcs when nothing was typed. It is
        // zero only when nothing is pending, for example 50 sent out and 50 already received.
        if (((ABM6_Invoice.BaseInvoice)ObjInvoice).InvQty == 0)
        { MessageBox.Show("You can not save this Record.. enter first PcsIn", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); return; }


        if (SaveFlag == "New")
        {
          if (alstWorker.SelText == "")
          {
            MessageBox.Show("Please Select Worker", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            alstWorker.Focus();
            return;
          }

          ((LorraTor.AmiData)ObjInvoice).SaveFlag = "New";
          ((LorraTor.AmiData)ObjInvoice).WhereCondition = "";
          
          // An Id above 0 counts as saved.
          Id = ObjJobworkDL.SaveToJobInP3(ObjInvoice);

          {
            if (Id > 0)
            {
              LogMessage = "Record Saved Succesfully ";
              MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
              Program.oGlobal.objLog.WriteLog(LogMessage);
              this.Clear_Controls();
              this.Close();

            }
            else
            {
              LogMessage = "Record Not Saved ";
              MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              Program.oGlobal.objLog.WriteLog(LogMessage);
            }
          }
        }
        else if (this.SaveFlag == "Edit")
        {
          if (alstWorker.SelText == "")
          {
            MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            alstWorker.Focus();
            return;
          }
          // GvId is refreshed from the record being edited before the update.
          this.GvId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

          ((LorraTor.AmiData)ObjInvoice).SaveFlag = "Edit";
          ((LorraTor.AmiData)ObjInvoice).WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
          // For an edit, success needs an Id above 1, unlike the new-record branch.
          Id = ObjJobworkDL.SaveToJobInP3(ObjInvoice);

          {
            if (Id > 1)
            {
              LogMessage = "Record Update Successfully.";
              MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
              Program.oGlobal.objLog.WriteLog(LogMessage);
              this.Clear_Controls();
              this.Close();

            }
            else
            {
              LogMessage = "Record is not Updated ";
              MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              Program.oGlobal.objLog.WriteLog(LogMessage);
            }
          }
        }
        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
        // The form stays open when the save returned a failing Id, so the entry can be tried again.
        if (!(SaveFlag == "New" && Id <= 0) && !(SaveFlag == "Edit" && Id <= 1))
        { this.Close(); }
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
    private void btnCancel_Click(object sender, EventArgs e)
    {
      try
      {
        this.Close();
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }

    private void txtInvNo_TextChanged(object sender, EventArgs e)
    {
      try
      {
        int InvNo = 0;
        // An empty box maps to number 0 rather than throwing; MaxLength 5 and the digits-only key
        // filter keep the value within int range.
        if (txtInvNo.Text.Length > 0)
        {
          InvNo = Convert.ToInt32(txtInvNo.Text);
        }
        txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(InvNo);
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }

    private void frmjobworkInNewForPacking1_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        // KeyPreview is on, so Enter in any control reaches this handler first and becomes a Tab
        // to the next control in tab order.
        if (e.KeyChar == 13)
        {
          System.Windows.Forms.SendKeys.Send("{TAB}");
        }
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }

   

    private void alstWorker_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        // Enter in the worker picker is likewise turned into a Tab.
        if (e.KeyChar == 13)
        {
          System.Windows.Forms.SendKeys.Send("{TAB}");
        }
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }

    /// <summary>
    /// Activated fires again each time the form regains focus; the theme and the clearing step
    /// run only the first time.
    /// </summary>
    private void frmjobworkInNewForPacking1_Activated(object sender, EventArgs e)
    {
      try
      {
        Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
        if (ActivatedOnce) { return; }
        ActivatedOnce = true;

        // Linking btnCancel as CancelButton lets Esc close the form; Clear_Controls then loads the
        // accounts and the next number.
        AmiTheme.ApplyTheme(this);
        CancelButton = btnCancel;
        Clear_Controls();

        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

      } catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }

    private void alstCustomer_Load(object sender, EventArgs e)
    {

    }

    private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // Reads the chosen account's detail; its first contact-person field becomes the document
        // prefix and the type used to fetch the next number.
        int SelId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
        ABM6_Account.AccountDetail objAccDetail = new ABM6_Account.AccountDetail();
        objAccDetail = ObjJobworkDL.Read(SelId);
        txtPrefix.Text = objAccDetail.ContactPerson1__AD_CtPerson1;
        string Type = txtPrefix.Text;
        // Setting txtInvNo.Text fires txtInvNo_TextChanged, which already fills txtInvoiceNo; the
        // next lines compute the same value again.
        txtInvNo.Text = Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(Type));
        int InvNo = 0;
        InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
        txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(InvNo);
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }

    private void alstSupp_ShowList()
    {
      try
      {
        alstSupp.X_Axis = this.gbContainer1.Location.X + 370;
        // Same popup setup as alstWorker_ShowList but 60 pixels lower, listing the group taken
        // from GrpSupplier.
        alstSupp.Y_Axis = this.gbContainer1.Location.Y + 180;
        alstSupp.objCmp = Program.MyCmp2;
        {
          alstSupp.W_Width = 420;
          alstSupp.H_Height = 350;
          alstSupp.strSectionName = "UserAccountList12";
          alstSupp.GrpNo = Program.oGlobal.GrpSupplier.ToString();
        }
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }

    /// <summary>
    /// Whole numbers only: digits and backspace pass, and everything else, including '.', is
    /// dropped.
    /// </summary>
    private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
    {
      if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
      { e.Handled = true; }
      else { e.Handled = false; }
    }

    private void txtPcsIn_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        // ref passes the field itself; the validator only reads its text.
        KeyPressValidation(ref txtPcsIn, e);
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }

    private void txtDamage_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        KeyPressValidation(ref txtDamage, e);
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }

    private void txtFaint_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        KeyPressValidation(ref txtFaint, e);
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }

    /// <summary>
    /// Each box passes its own letter so that Calulate_TotalPcs knows which entry to undo when the
    /// sum runs over the pending count.
    /// </summary>
    private void txtPcsIn_TextChanged(object sender, EventArgs e)
    {
        Calulate_TotalPcs("P");
    }

    private void txtDamage_TextChanged(object sender, EventArgs e)
    {
        Calulate_TotalPcs("D");
    }

    private void txtFaint_TextChanged(object sender, EventArgs e)
    {
        Calulate_TotalPcs("F");
    }

    /// <summary>
    /// Adds PcsIn, Damage and Faint. If the sum exceeds PendingPcs, the box named by Flag is
    /// cleared and its part dropped; txtCurrent then shows the sum, or the full pending count when
    /// the sum is zero.
    /// </summary>
    public void Calulate_TotalPcs(string Flag)
    {
        double PcsIn = 0;
        double Damage = 0;
        double Faint = 0;
        double Total = 0;

        if (txtPcsIn.Text != "")
        {
            // Text that does not parse, such as a lone '.', counts as 0.
            double.TryParse(txtPcsIn.Text, out PcsIn);
        }
        if (txtDamage.Text != "")
        {
            double.TryParse(txtDamage.Text, out Damage);
        }
        if (txtFaint.Text != "")
        {
            double.TryParse(txtFaint.Text, out Faint);
        }

        Total = PcsIn + Damage + Faint;
        // Example: with 70 pending and PcsIn at 60, typing 15 in Damage gives 75, so Damage is
        // cleared and the total falls back to 60.
        if (PendingPcs<Total)
        {
            if (Flag == "P")
            {
                txtPcsIn.Text = "";
                PcsIn = 0;
            }
            else if (Flag == "D")
            {
                // Clearing the box fires its TextChanged handler, which runs this method again
                // with the smaller sum before this call finishes.
                txtDamage.Text = "";
                Damage = 0;
            }
            else if (Flag == "F")
            {
                txtFaint.Text = "";
                Faint =0;
            }
        }
        Total = PcsIn + Damage + Faint;
        // A zero sum shows the full pending count, so with all three boxes empty the save takes
        // every pending piece.
        if (Total == 0)
        {
            txtCurrent.Text = PendingPcs.ToString();
        }
        else
        {
            txtCurrent.Text = Total.ToString();
        }
    }

    private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        KeyPressValidation(ref txtRate, e);
      }
      catch (Exception exc)
      {
        LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
  }
}
