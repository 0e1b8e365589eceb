/*
 * Holds one row of values for a GST report as private fields, each exposed through a public
 * read/write property, and gives its AmiData base the table name "rpt_gst". The class has no logic
 * of its own: callers set the properties and read them back, and any use of the table name is left
 * to the base type. Every property passes straight through to its field with no checks, so any
 * value is stored as given, including negative amounts, NaN or null strings. Numeric fields start
 * at zero and string fields at null until they are set.
 */
using LorraTor;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
namespace ABM6_Reports.Defination
{
    /// <summary>
    /// Inherits from AmiData; the constructor below is the only member here that touches base-class
    /// state.
    /// </summary>
    public class rptGST : AmiData
    {
        /// <summary>
        /// Identifiers are held as long, so they are zero in a new instance; nothing in this class
        /// assigns or generates them.
        /// </summary>
        long Id, MacId, RecId;
        /// <summary>
        /// Period labels are kept as free text, and nothing links them to Fromdate and ToDate, so a
        /// caller can set the two inconsistently.
        /// </summary>
        string FinancialYear, Month, Year;
        /// <summary>
        /// An unset DateTime field holds DateTime.MinValue, not the current date, so a row whose
        /// range was never filled carries that value.
        /// </summary>
        DateTime Fromdate, ToDate;
 
        /// <summary>
        /// State is exposed through the property named state further down, not through a name in
        /// the pattern the other properties use.
        /// </summary>
        string GSTNoAcc, GSTNo, State,CompanyName;

        /// <summary>
        /// Each amount group is five doubles in the same order, a taxable value followed by IGST,
        /// CGST, SGST and cess amounts, all sharing one prefix and one suffix.
        /// </summary>
        double ITaxable, IIGST, ICGST, ISGST, ICessAmt;
        /// <summary>
        /// The UrR suffix marks a second family of groups, declared here only for the I, P, SR and
        /// PR prefixes.
        /// </summary>
        double ITaxableUrR, IIGSTUrR, ICGSTUrR, ISGSTUrR, ICessAmtUrR;
        double PTaxableUrR, PIGSTUrR, PCGSTUrR, PSGSTUrR, PCessAmtUrR;
        double SRTaxableUrR, SRIGSTUrR, SRCGSTUrR, SRSGSTUrR, SRCessAmtUrR;
        double PRTaxableUrR, PRIGSTUrR, PRCGSTUrR, PRSGSTUrR, PRCessAmtUrR;

        /// <summary>
        /// Groups without a suffix exist for eight prefixes: I, declared above, then P, J, AC, E,
        /// SR, PR and I1.
        /// </summary>
        double PTaxable, PIGST, PCGST, PSGST, PCessAmt;
        double JTaxable, JIGST, JCGST, JSGST, JCessAmt;
        double ACTaxable, ACIGST, ACCGST, ACSGST, ACCessAmt;
        double ETaxable, EIGST, ECGST, ESGST, ECessAmt;
        double SRTaxable, SRIGST, SRCGST, SRSGST, SRCessAmt;
        double PRTaxable, PRIGST, PRCGST, PRSGST, PRCessAmt;
        /// <summary>
        /// I1 has only the unsuffixed group; there is no UR or UrR version of it.
        /// </summary>
        double I1Taxable, I1IGST, I1CGST, I1SGST, I1CessAmt;

        /// <summary>
        /// The UR suffix marks a third family, declared for I, P, J, AC and E but not for SR, PR or
        /// I1, so the three families do not cover the same prefixes.
        /// </summary>
        double ITaxableUR, IIGSTUR, ICGSTUR, ISGSTUR, ICessAmtUR;
        double PTaxableUR, PIGSTUR, PCGSTUR, PSGSTUR, PCessAmtUR;
        double JTaxableUR, JIGSTUR, JCGSTUR, JSGSTUR, JCessAmtUR;
        double ACTaxableUR, ACIGSTUR, ACCGSTUR, ACSGSTUR, ACCessAmtUR;
        double ETaxableUR, EIGSTUR, ECGSTUR, ESGSTUR, ECessAmtUR;
        
        /// <summary>
        /// These values are kept apart from the grouped amounts; no code here sums any group into
        /// TotalTaxable3 or TotalIGST3.
        /// </summary>
        string PlaceOfSupply;
        double TotalTaxable3, TotalIGST3;
        /// <summary>
        /// Three separate remark strings, each null until assigned.
        /// </summary>
        string Remarks, Remarks1, Remarks2;

        /// <summary>
        /// Runs the AmiData constructor first and then sets the table name, so the name is assigned
        /// only after base construction has finished.
        /// </summary>
        public rptGST()
            : base()
        {
            // The table name is a fixed literal, so every instance of this class names the same
            // table.
            base.TableName = "rpt_gst";
        }

        #region Public Property

        /// <summary>
        /// Each property is named with its field name, a double underscore, G_, and the field name
        /// again; state is the only property that does not follow this shape.
        /// </summary>
        public long Id__G_Id { get => Id; set => Id = value; }
        public long MacId__G_MacId { get => MacId; set => MacId = value; }
        public long RecId__G_RecId { get => RecId; set => RecId = value; }
        public string FinancialYear__G_FinancialYear { get => FinancialYear; set => FinancialYear = value; }
        public string Month__G_Month { get => Month; set => Month = value; }
        public string Year__G_Year { get => Year; set => Year = value; }
        public DateTime Fromdate__G_Fromdate { get => Fromdate; set => Fromdate = value; }
        public DateTime ToDate__G_ToDate { get => ToDate; set => ToDate = value; }
        public string GSTNoAcc__G_GSTNoAcc { get => GSTNoAcc; set => GSTNoAcc = value; }
        public string GSTNo__G_GSTNo { get => GSTNo; set => GSTNo = value; }
        /// <summary>
        /// Lower-case name with no double-underscore suffix, unlike every other property in the
        /// class; it still reads and writes the State field directly.
        /// </summary>
        public string state { get => State; set => State = value; }
        public string CompanyName__G_CompanyName { get => CompanyName; set => CompanyName = value; }
        public double ITaxable__G_ITaxable { get => ITaxable; set => ITaxable = value; }
        public double IIGST__G_IIGST { get => IIGST; set => IIGST = value; }
        public double ICGST__G_ICGST { get => ICGST; set => ICGST = value; }
        public double ISGST__G_ISGST { get => ISGST; set => ISGST = value; }
        public double ICessAmt__G_ICessAmt { get => ICessAmt; set => ICessAmt = value; }
        public double ITaxableUrR__G_ITaxableUrR { get => ITaxableUrR; set => ITaxableUrR = value; }
        public double IIGSTUrR__G_IIGSTUrR { get => IIGSTUrR; set => IIGSTUrR = value; }
        public double ICGSTUrR__G_ICGSTUrR { get => ICGSTUrR; set => ICGSTUrR = value; }
        public double ISGSTUrR__G_ISGSTUrR { get => ISGSTUrR; set => ISGSTUrR = value; }
        public double ICessAmtUrR__G_ICessAmtUrR { get => ICessAmtUrR; set => ICessAmtUrR = value; }
        public double PTaxableUrR__G_PTaxableUrR { get => PTaxableUrR; set => PTaxableUrR = value; }
        public double PIGSTUrR__G_PIGSTUrR { get => PIGSTUrR; set => PIGSTUrR = value; }
        public double PCGSTUrR__G_PCGSTUrR { get => PCGSTUrR; set => PCGSTUrR = value; }
        public double PSGSTUrR__G_PSGSTUrR { get => PSGSTUrR; set => PSGSTUrR = value; }
        public double PCessAmtUrR__G_PCessAmtUrR { get => PCessAmtUrR; set => PCessAmtUrR = value; }
        public double SRTaxableUrR__G_SRTaxableUrR { get => SRTaxableUrR; set => SRTaxableUrR = value; }
        public double SRIGSTUrR__G_SRIGSTUrR { get => SRIGSTUrR; set => SRIGSTUrR = value; }
        public double SRCGSTUrR__G_SRCGSTUrR { get => SRCGSTUrR; set => SRCGSTUrR = value; }
        public double SRSGSTUrR__G_SRSGSTUrR { get => SRSGSTUrR; set => SRSGSTUrR = value; }
        public double SRCessAmtUrR__G_SRCessAmtUrR { get => SRCessAmtUrR; set => SRCessAmtUrR = value; }
        public double PRTaxableUrR__G_PRTaxableUrR { get => PRTaxableUrR; set => PRTaxableUrR = value; }
        public double PRIGSTUrR__G_PRIGSTUrR { get => PRIGSTUrR; set => PRIGSTUrR = value; }
        public double PRCGSTUrR__G_PRCGSTUrR { get => PRCGSTUrR; set => PRCGSTUrR = value; }
        public double PRSGSTUrR__G_PRSGSTUrR { get => PRSGSTUrR; set => PRSGSTUrR = value; }
        public double PRCessAmtUrR__G_PRCessAmtUrR { get => PRCessAmtUrR; set => PRCessAmtUrR = value; }
        /// <summary>
        /// Unsuffixed groups for P through I1 follow, each with five properties in the field order
        /// of taxable, IGST, CGST, SGST and cess.
        /// </summary>
        public double PTaxable__G_PTaxable { get => PTaxable; set => PTaxable = value; }
        public double PIGST__G_PIGST { get => PIGST; set => PIGST = value; }
        public double PCGST__G_PCGST { get => PCGST; set => PCGST = value; }
        public double PSGST__G_PSGST { get => PSGST; set => PSGST = value; }
        public double PCessAmt__G_PCessAmt { get => PCessAmt; set => PCessAmt = value; }
        public double JTaxable__G_JTaxable { get => JTaxable; set => JTaxable = value; }
        public double JIGST__G_JIGST { get => JIGST; set => JIGST = value; }
        public double JCGST__G_JCGST { get => JCGST; set => JCGST = value; }
        public double JSGST__G_JSGST { get => JSGST; set => JSGST = value; }
        public double JCessAmt__G_JCessAmt { get => JCessAmt; set => JCessAmt = value; }
        public double ACTaxable__G_ACTaxable { get => ACTaxable; set => ACTaxable = value; }
        public double ACIGST__G_ACIGST { get => ACIGST; set => ACIGST = value; }
        public double ACCGST__G_ACCGST { get => ACCGST; set => ACCGST = value; }
        public double ACSGST__G_ACSGST { get => ACSGST; set => ACSGST = value; }
        public double ACCessAmt__G_ACCessAmt { get => ACCessAmt; set => ACCessAmt = value; }
        public double ETaxable__G_ETaxable { get => ETaxable; set => ETaxable = value; }
        public double EIGST__G_EIGST { get => EIGST; set => EIGST = value; }
        public double ECGST__G_ECGST { get => ECGST; set => ECGST = value; }
        public double ESGST__G_ESGST { get => ESGST; set => ESGST = value; }
        public double ECessAmt__G_ECessAmt { get => ECessAmt; set => ECessAmt = value; }
        public double SRTaxable__G_SRTaxable { get => SRTaxable; set => SRTaxable = value; }
        public double SRIGST__G_SRIGST { get => SRIGST; set => SRIGST = value; }
        public double SRCGST__G_SRCGST { get => SRCGST; set => SRCGST = value; }
        public double SRSGST__G_SRSGST { get => SRSGST; set => SRSGST = value; }
        public double SRCessAmt__G_SRCessAmt { get => SRCessAmt; set => SRCessAmt = value; }
        public double PRTaxable__G_PRTaxable { get => PRTaxable; set => PRTaxable = value; }
        public double PRIGST__G_PRIGST { get => PRIGST; set => PRIGST = value; }
        public double PRCGST__G_PRCGST { get => PRCGST; set => PRCGST = value; }
        public double PRSGST__G_PRSGST { get => PRSGST; set => PRSGST = value; }
        public double PRCessAmt__G_PRCessAmt { get => PRCessAmt; set => PRCessAmt = value; }
        public double I1Taxable__G_I1Taxable { get => I1Taxable; set => I1Taxable = value; }
        public double I1IGST__G_I1IGST { get => I1IGST; set => I1IGST = value; }
        public double I1CGST__G_I1CGST { get => I1CGST; set => I1CGST = value; }
        public double I1SGST__G_I1SGST { get => I1SGST; set => I1SGST = value; }
        public double I1CessAmt__G_I1CessAmt { get => I1CessAmt; set => I1CessAmt = value; }
        /// <summary>
        /// The UR groups for I, P, J, AC and E close the amount properties; they are separate from
        /// the UrR properties above, even though the two suffixes differ by only one letter and its
        /// case.
        /// </summary>
        public double ITaxableUR__G_ITaxableUR { get => ITaxableUR; set => ITaxableUR = value; }
        public double IIGSTUR__G_IIGSTUR { get => IIGSTUR; set => IIGSTUR = value; }
        public double ICGSTUR__G_ICGSTUR { get => ICGSTUR; set => ICGSTUR = value; }
        public double ISGSTUR__G_ISGSTUR { get => ISGSTUR; set => ISGSTUR = value; }
        public double ICessAmtUR__G_ICessAmtUR { get => ICessAmtUR; set => ICessAmtUR = value; }
        public double PTaxableUR__G_PTaxableUR { get => PTaxableUR; set => PTaxableUR = value; }
        public double PIGSTUR__G_PIGSTUR { get => PIGSTUR; set => PIGSTUR = value; }
        public double PCGSTUR__G_PCGSTUR { get => PCGSTUR; set => PCGSTUR = value; }
        public double PSGSTUR__G_PSGSTUR { get => PSGSTUR; set => PSGSTUR = value; }
        public double PCessAmtUR__G_PCessAmtUR { get => PCessAmtUR; set => PCessAmtUR = value; }
        public double JTaxableUR__G_JTaxableUR { get => JTaxableUR; set => JTaxableUR = value; }
        public double JIGSTUR__G_JIGSTUR { get => JIGSTUR; set => JIGSTUR = value; }
        public double JCGSTUR__G_JCGSTUR { get => JCGSTUR; set => JCGSTUR = value; }
        public double JSGSTUR__G_JSGSTUR { get => JSGSTUR; set => JSGSTUR = value; }
        public double JCessAmtUR__G_JCessAmtUR { get => JCessAmtUR; set => JCessAmtUR = value; }
        public double ACTaxableUR__G_ACTaxableUR { get => ACTaxableUR; set => ACTaxableUR = value; }
        public double ACIGSTUR__G_ACIGSTUR { get => ACIGSTUR; set => ACIGSTUR = value; }
        public double ACCGSTUR__G_ACCGSTUR { get => ACCGSTUR; set => ACCGSTUR = value; }
        public double ACSGSTUR__G_ACSGSTUR { get => ACSGSTUR; set => ACSGSTUR = value; }
        public double ACCessAmtUR__G_ACCessAmtUR { get => ACCessAmtUR; set => ACCessAmtUR = value; }
        public double ETaxableUR__G_ETaxableUR { get => ETaxableUR; set => ETaxableUR = value; }
        public double EIGSTUR__G_EIGSTUR { get => EIGSTUR; set => EIGSTUR = value; }
        public double ECGSTUR__G_ECGSTUR { get => ECGSTUR; set => ECGSTUR = value; }
        public double ESGSTUR__G_ESGSTUR { get => ESGSTUR; set => ESGSTUR = value; }
        public double ECessAmtUR__G_ECessAmtUR { get => ECessAmtUR; set => ECessAmtUR = value; }

        /// <summary>
        /// These setters accept any value, and TotalTaxable3 and TotalIGST3 are not recalculated
        /// when the grouped amounts change.
        /// </summary>
        public string PlaceOfSupply__G_PlaceOfSupply { get => PlaceOfSupply; set => PlaceOfSupply = value; }
        public double TotalTaxable3__G_TotalTaxable3 { get => TotalTaxable3; set => TotalTaxable3 = value; }
        public double TotalIGST3__G_TotalIGST3 { get => TotalIGST3; set => TotalIGST3 = value; }
        public string Remarks__G_Remarks { get => Remarks; set => Remarks = value; }
        public string Remarks1__G_Remarks1 { get => Remarks1;  set => Remarks1 = value;}
        public string Remarks2__G_Remarks2 { get => Remarks2; set => Remarks2 = value; }

       #endregion
    }
}
