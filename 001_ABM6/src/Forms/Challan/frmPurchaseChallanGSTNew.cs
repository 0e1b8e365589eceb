/*
 * Declares the fields of a Windows Forms window for a purchase challan with GST: header and footer
 * panels, party, order and invoice inputs, an item entry row, a grid, and boxes for discount,
 * taxable amount, CGST, SGST, IGST and net totals. It also holds a log string and four public
 * numeric fields, and overrides Dispose to release the component container along with the form.
 */
using ObbeNix;
using System.Windows.Forms;

namespace ABM_6.Forms.Challan
{
  public partial class frmPurchaseChallanGSTNew : Form
  {
    private Button btnCancel;
    private Button btnSave;
    private Panel pnlHeader;
    private Label lblHeader;
    private GroupBox gbWork;
    private DataGridView dataGridView1;
    private TextBox txtRemarks;
    private DateTimePicker dtpDate;
    private TextBox txtInvNo;
    private TextBox txtInvoiceNo;
    private TextBox txtSuffix;
    private TextBox txtPrefix;
    private Label label11;
    private Label label10;
    private Label label9;
    private Label label8;
    private Label label5;
    private Label label4;
    private Label label1;
    private Panel pnlFooter;
    private GroupBox gbMain;
    private TextBox txtDeliveryAt;
    private TextBox txtTransport;
    private TextBox txtTotal;
    private TextBox txtP;
    private GroupBox groupBox1;
    private Label label25;
    private TextBox txtRate;
    private Label label16;
    private TextBox txtPcs;
    private Label label15;
    private Label label22;
    private Label label12;
    private Button btnAdd;
    private ComboBox cmbGroup;
    private Label label26;
    private Label label27;
    /// <summary>
    /// The grid types here and on the following lines come from the ObbeNix namespace imported
    /// above, except the two WeldanoItemListGrid fields, which share one type.
    /// </summary>
    private ObbeNixGrid alstcustomerNew;
    private WeldanoItemListGrid amisysItemListGrid1;
    private WeldanoItemListGrid alstItem;
    private Label lblRcvd;
    private TextBox txtRcvdAmt;
    private DateTimePicker dtpOrderDate;
    private TextBox txtOrderNo;
    private Label label28;
    private Label label29;
    private ObbeNixGrid alstAgent;
    private Label label37;
    private TextBox txtTaxableAmt;
    private TextBox txtDiscAmt;
    private Label label34;
    private TextBox txtDiscper;
    private Label label35;
    private Label label46;
    private Label label45;
    /// <summary>
    /// CGST, SGST and IGST each have a percentage box and an amount box, declared as separate
    /// fields.
    /// </summary>
    private TextBox txtsgstAmt;
    private Label lbltaxPer;
    private TextBox txtcgstAmt;
    private TextBox txtsgstper;
    private Label lblVatPer;
    private TextBox txtcgstper;
    private Label label30;
    private TextBox txtigstAmt;
    private Label label31;
    private TextBox txtIgstPer;
    private TextBox txtNetAmt;
    private Label label33;
    private TextBox txtTotal1;
    private Label label32;
    private TextBox txtTotalGST;
    private Label label39;
    private Label label38;
    private ComboBox cmbUnit;
    private ObbeNixHSN alstHSNCode;
    private ComboBox cmbPCSMtrs;
    private Label label40;
    private Label label42;
    private TextBox txtMtrs;
    private TextBox txtGStateCode;
    private Label label44;
    private TextBox txtPurchaseInvNo;
    private Label label17;
    private Label label52;
    private ComboBox cmbRegisterd;
    private CheckBox chkReverseCharge;
    private TextBox txtAttn;
    private Label label47;
    private TextBox txtNote1;
    private TextBox txtpartyname;
    private Label label48;
    private TextBox txtNote2;
    private Label label41;
    private TextBox txtPartNo;
    private Label label50;
    private DateTimePicker dtpcustrefdate;
    private Label label21;
    private TextBox txtpymtdays;
    private Label label13;
    private TextBox txtPaymentTerms;
    private Label label2;
    private Button btnOrde;
    private TextBox txteditOrderId;
    private TextBox txtid;
    private DateTimePicker dtpChallanDate;
    private Label label3;
    private TextBox txtChallanNo;
    private Label label6;
    private DateTimePicker dtpAODate;
    private TextBox txtAONo;
    private Label label7;
    private Label label14;
    private DateTimePicker dtpCustPOdateT;
    private Label label18;
    private TextBox txtCustPONoT;
    private Label label19;
    private DateTimePicker dateTimePicker1;
    private Label label24;
    private TextBox txtDeliveryschedule;
    private Label label49;
    /// <summary>
    /// LogMessage stays null until something assigns it, so readers must allow for null.
    /// </summary>
    private string LogMessage;
    /// <summary>
    /// These public fields default to 0 and can be read or set by any code holding the form;
    /// nothing shown here changes them.
    /// </summary>
    public int IntRow;
    public long GvId;
    public int GrpId;
    public int DesginId;

    /// <summary>
    /// Managed components are released only when disposing is true, meaning Dispose was called
    /// rather than the finalizer. The null check lets a form with no component container dispose
    /// cleanly. base.Dispose runs on both paths, so the Form's own resources are still released.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
  }
}
