/*
 * Declares the form's shared public fields, a log string and numeric ids defaulting to zero,
 * alongside the controls declared in the designer part.
 */
using ObbeNix;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchase : Form
    {
        string LogMessage;
        public int IntRow = 0;

        public long GvId = 0;
        public long ItemId;
        public int GrpId = 0;
        public int DesginId = 0;
    }
}
