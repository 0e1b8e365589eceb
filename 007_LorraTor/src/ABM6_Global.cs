/*
 * Builds one object that holds the program's shared settings, and gives it two helpers that act on
 * forms and on settings rows. The constructor first reads machine-wide values from Amisys.ini in
 * the program's base directory. It then reads per-company values from the INI path held by
 * Weldano.AmiGridView.CmpIniPath, parsing most of them into long account and group ids. UserStatus
 * finds the UserRights entry for a form and walks its GroupBox and Panel tree through the static
 * SetGroupBox, SetPanel and SetButton methods, enabling or disabling buttons by name. Z_setvalue
 * fills the overdue-day limits and web addresses from a settings DataTable, using fixed fallbacks
 * when a key's row is absent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;


namespace LorraTor
{
//इस क्लास में सामान्य global values को इस्तेमाल कर रहे हैं
public class ABM6_Global
{
    /// <summary>
    /// Neither the constructor nor any method here assigns this, so it keeps "F" unless outside
    /// code changes it; flags in this class are single-letter strings such as "T", "F" and "N",
    /// compared exactly.
    /// </summary>
    public string HideAllForm = "F";
    /// <summary>
    /// Never assigned here. Z_setvalue has a parameter with the same name that hides this field
    /// inside that method, so calling Z_setvalue does not store the table in this field.
    /// </summary>
    public DataTable dtSetting;
    /// <summary>
    /// WebURL, WebURLWay and WebURLSMS start empty and are filled only by Z_setvalue from rows
    /// whose s_name is "Server", so code that reads them before that call sees empty strings.
    /// </summary>
    public string WebURL = "";
    public string WebURLWay = "";
    public string WebURLSMS = "";

    /// <summary>
    /// GSTNo, GSTId and GSTPassword are overwritten by the constructor from the company INI's
    /// Global section, so the empty initial values are seen only while the constructor runs.
    /// </summary>
    public string GSTNo = "";
    public string GSTId = "";
    public string GSTPassword = "";
    public string EInvoiceId = "";
    public string EInvoicePassword = "";
    /// <summary>
    /// The three FTP settings come from Amisys.ini's Common section, not from the company INI, so
    /// every company opened on the same machine shares them.
    /// </summary>
    public string ftpServerIP;
    public string ftpUserID;
    public string ftpPassword;
    /// <summary>
    /// FormName, FormAdd1, FormAdd2, FormCity, FormState and FormPincode are read from the company
    /// INI's Global section by keys of the same names; FormCity, FormState and FormPincode have
    /// non-empty defaults, the other three default to "".
    /// </summary>
    public string FormName = "";
    public string FormAdd1 = "";
    /// <summary>
    /// Read from Amisys.ini's Common section, so like the FTP values they are per machine rather
    /// than per company.
    /// </summary>
    public string TaxproaspId = "";
    public string Taxproasppassword = "";

    public string FormAdd2 = "";
    public string FormPincode = "";

    /// <summary>
    /// Both WhatsApp values are read from the company INI's Common section with an empty default,
    /// so a company without these keys gets empty strings here.
    /// </summary>
    public string access_token_whatsapp = "";
    public string instance_id_whatsapp = "";
    

    /// <summary>
    /// FormStateCode reads the company INI's StateCode key with the same default as the StateCode
    /// field, so after construction the two fields hold the same text; renaming the key in only one
    /// of the two reads would let them differ.
    /// </summary>
    public string FormStateCode = "";
    public string FormState = "";
    public string FormCity = "";


    //#####Selected Id####
    public long SelectedCustomerId;
    /// <summary>
    /// All four Selected*Id fields are set to 0 in the constructor, which matches their default as
    /// long fields.
    /// </summary>
    public long SelectedAgentId;
    public long SelectedSupplierId;
    public long SelectedItemId;



    /// <summary>
    /// Read from the company INI's Common section with default "T".
    /// </summary>
    public string CurrentRowFlag;
    /// <summary>
    /// Parsed with int.Parse from Amisys.ini's Common MacId key with default "0"; text that is not
    /// a whole int makes the constructor log the error and rethrow, so no object is created.
    /// </summary>
    public int MacId;
    /// <summary>
    /// Read from the company INI's Global section, default empty.
    /// </summary>
    public string CategoryName = "";
    /// <summary>
    /// SaveMessgeItemFlag, SaveMessgeHSNFlag and SaveMessgeFlag are read from the company INI's
    /// Common section, each defaulting to "N".
    /// </summary>
    public string SaveMessgeItemFlag = "";
    public string SaveMessgeHSNFlag = "";

    public string SaveMessgeFlag = "";

    /// <summary>
    /// No code in this class assigns MyServer, so it stays null until some other code sets it.
    /// </summary>
    public Server MyServer;
    /// <summary>
    /// Created first in the constructor so that the start message and the exception log can both be
    /// written.
    /// </summary>
    public Weldano.LogFile objLog;

    /// <summary>
    /// Port, Baud and Time are parsed with int.Parse from Amisys.ini's Common section, with
    /// defaults "5", "9600" and "300"; the initializers of 0 on Baud and Time are always replaced
    /// when construction succeeds.
    /// </summary>
    public int Port;
    public int Baud = 0;
    public int Time = 0;
    /// <summary>
    /// userName and passWord come from Amisys.ini's Common section, each with default text "5".
    /// </summary>
    public string userName = "";
    public string passWord = "";
    /// <summary>
    /// CompanyIni is copied from Weldano.AmiGridView.CmpIniPath, and every per-company read below
    /// uses it; CommonIni is only given the path of AMI.ini beside the executable, and no value is
    /// read from that file here.
    /// </summary>
    public string CompanyIni;
    public string CommonIni;
    /// <summary>
    /// Days1 and Days2 are set only by Z_setvalue: 150 and 180 when the table has rows but no
    /// matching key, the stored number when one is present, and 0 (the long default) if Z_setvalue
    /// is never called or gets an empty table.
    /// </summary>
    public int Days1;
    public int Days2;
    /// <summary>
    /// Both read from the company INI's Global section with empty defaults.
    /// </summary>
    public string CompanyPhoneNo = "";
    public string CompanyEmail = "";
    /// <summary>
    /// Has no initializer and no fallback in Z_setvalue, so it stays null unless the settings table
    /// holds an Invoice/CustomerOverDueLock row.
    /// </summary>
    public string CustomerOverDueLock;
    /// <summary>
    /// smsFlag, smsUserId, smsPassword and SMSWebSite come from Amisys.ini's Common section;
    /// smsFlag defaults to "D", the rest to "".
    /// </summary>
    public string smsFlag = "";
    public string SMSWebSite = "";
    public string smsUserId = "";
    public string smsPassword = "";
    /// <summary>
    /// TcsApply reads the Global key "TCSApply" (capital TCS) with default "F", and
    /// TcsWarningMessage reads "TcsWarningMessage" with default "T".
    /// </summary>
    public string TcsApply, TcsWarningMessage;
    /// <summary>
    /// RptPath is copied from Weldano.AmiGridView.CmpRptPath, while EwayPath is read from the
    /// company INI's Common section with a fixed drive path as default.
    /// </summary>
    public string RptPath, EwayPath;
    /// <summary>
    /// Private text reused for the "Started" and "Completed" lines written to objLog by the
    /// constructor.
    /// </summary>
    string LogMessage = "";
    /// <summary>
    /// Branch and City are read from the company INI's Global section, each with a fixed city name
    /// as default.
    /// </summary>
    public string Branch = "";
    public string City = "";
    /// <summary>
    /// Both are parsed with double.Parse, which follows the current culture, so a value such as
    /// "0.5" can fail or read differently where the decimal separator is a comma.
    /// </summary>
    public double TDSLimit = 0.0, CashLimit = 0.0;

    /// <summary>
    /// Built by appending "Amisys.ini" directly to AppDomain.CurrentDomain.BaseDirectory, so the
    /// file must sit in the executable's base directory.
    /// </summary>
    public string AmisysIni;
    // Some forms name the Amisys.ini path WeldanoIni; both names are the one path.
    public string WeldanoIni { get { return AmisysIni; } set { AmisysIni = value; } }
    /// <summary>
    /// CmpCode1 defaults to "TML" and CmpCode to ""; CmpName is filled by a two-step lookup in the
    /// constructor.
    /// </summary>
    public string CmpCode1;
    public string CmpCode;
    public string CmpName;
    public string RegName;
    public string RegCode;
    /// <summary>
    /// ItemImagesPath gets a folder next to the base directory when its key is empty, while
    /// ItemImagesPath1 keeps whatever the INI gives, empty included.
    /// </summary>
    public string ItemImagesPath = "";
    public string ItemImagesPath1 = "";
    /// <summary>
    /// Read from Amisys.ini's Common section with default "F".
    /// </summary>
    public string CameraFlag;
    /// <summary>
    /// Neither counter is assigned in this class, so both stay 0 unless other code sets them.
    /// </summary>
    public int EwayCounter;
    public int EwayWarningCounter;
    public double TcsPer;
    /// <summary>
    /// RegId, RegName and RegCode are not assigned anywhere in this class.
    /// </summary>
    public string RegId;
    /// <summary>
    /// Read from Amisys.ini's Common section with default "T".
    /// </summary>
    public string RunAllCompanyPatch;
    /// <summary>
    /// Parsed from the company INI's Global section like the account ids below, default "0".
    /// </summary>
    public long DefaultHPCard;
    /// <summary>
    /// Both are read from the company INI; the 0 initializers are replaced whenever construction
    /// succeeds.
    /// </summary>
    public long ReceiptDefaultBankAcc = 0, PaymentDefaultBankAcc = 0;
    /// <summary>
    /// Every Grp* id here is filled by long.Parse of a company INI Global value with default "0",
    /// so a missing key gives 0, and text that is not a whole number stops construction.
    /// </summary>
    public long GrpBank;
    public long GrpMajor;
    public long GrpEmployee;
    public long GrpCash;
    public long GrpPetrolPump;
    public long GrpCard;
    /// <summary>
    /// GrpProcess is loaded from the INI key "GrpPacking", and GrpProcessM from "GrpProcessM".
    /// </summary>
    public long GrpProcess;
    public long GrpProcessM;
    /// <summary>
    /// GrpSales is the one id in this line with a non-zero default, so a company INI without that
    /// key still yields a fixed group number rather than 0.
    /// </summary>
    public long GrpSales, GrpPurchase, GrpRetailCustomer, GrpCustomer;
    /// <summary>
    /// Loaded from the INI key "grpEng".
    /// </summary>
    public long GrpEngineer;
    public long GrpCapital, GrpRefBy;
    public long GrpDriver;
    /// <summary>
    /// Loaded from the INI key "grpTransport" (lower-case grp).
    /// </summary>
    public long GrpTransport;
    public long GrpSupplier, GrpSupplierPacking;
    /// <summary>
    /// PcsUnit and MtrsUnit are read from the INI, but KGUnit is not assigned here and stays 0.
    /// </summary>
    public long PcsUnit, MtrsUnit, KGUnit;
    public long GrpSupplierExpense, GrpAgent, GrpOwner, GrpSalesMan, GrpSupplierAgent, GrpHaste;

    public long GrpWorker;
    public long GrpDutiesTaxes;
    /// <summary>
    /// Both read from the company INI's Global section with default "0".
    /// </summary>
    public long FirstProcess, LastProcess;

    /// <summary>
    /// CategoryItemGrp and BranchId are parsed without the extra ToString call the other reads use;
    /// the result is the same.
    /// </summary>
    public long CategoryItemGrp;
    public long BranchId;

    /// <summary>
    /// Some INI keys differ from these field names: GrpFixedAssets is read from "FixAssets".
    /// grpOthersIncomes is not assigned in this class and stays 0.
    /// </summary>
    public long GrpDirectExp, GrpInDirectExp, grpdirectInc, grpIndirectInc, grpOthersIncomes, GrpFixedAssets;



    /// <summary>
    /// Read from the company INI's Global section, key "GrpTdsGroup".
    /// </summary>
    public long GrpTdsGroup;
    public long GrpDepreciation;
    /// <summary>
    /// Read as text with an empty default, not parsed.
    /// </summary>
    public string SelfMobileNo;
    /// <summary>
    /// Kept as text, default "24", and not parsed into a number.
    /// </summary>
    public string StateCode;
    public long ClaimAcc;
    public long interestAcc;
    /// <summary>
    /// RoundOffSales, RoundOffPurchase and DepreicationAcc are each read from a Global key spelled
    /// exactly like the field.
    /// </summary>
    public long RoundOffSales, RoundOffPurchase, DepreicationAcc;

    public long jobworkpurchaseAcc;
    /// <summary>
    /// All ten ids are read from Global keys named exactly as the fields, each with default "0".
    /// </summary>
    public long StockpurchaseAcc, GoodsReturnAcc, PurchaseReturnedAcc, JobworkReturnedAcc, RateDiffAcc, ReceiptDiscAcc, PaymentDiscAcc, TDSAcc, TDSAccExpense, TDSAccPurchase;
    public long cashAcc, CapitalAcc;
    /// <summary>
    /// GSTJobworkReturnAcc has a non-zero default, unlike the other ids on this line, so a missing
    /// key does not give 0 for it.
    /// </summary>
    public long SalesAcc, GSTSalesAcc, GSTSalesAcc2, GSTPurchaseAcc, GSTPurchaseAcc2,  GSTSalesRetrunAcc, GSTPurchaseReturnAcc, GSTJobworkReturnAcc;
    /// <summary>
    /// Read from the company INI's Global section with default "Disc2%".
    /// </summary>
    public string DiscountLabel2;

    public long RateListAcc;
    /// <summary>
    /// Jobout and JobIn are loaded from the keys "ServiceTax1Acc" and "ServiceTax2Acc", which are
    /// separate from the "ServiceTax1" and "ServiceTax2" keys used for ServiceTax1 and ServiceTax2;
    /// jobworkSalesAcc is not assigned here.
    /// </summary>
    public long GSTJobPurchaseAcc, GSTJobPurchaseAcc2, OfferSalesAcc, ExportSalesAcc, PurchaseAcc, Purchase2Acc, PurchaseFarmerAcc, jobworkSalesAcc, PurchaseRDAcc, Jobout, JobIn;
    public long CommissionAcc, CommissionPAcc;
    /// <summary>
    /// RateListRetailId and RateListWholeSaleId have non-zero defaults, while the two quantity-wise
    /// ids default to 0.
    /// </summary>
    public long RateListRetailId, RateListWholeSaleId, RateListQtyRetailWiseId, RateListQtyWholeWiseId;

    /// <summary>
    /// chrg2 to chrg10 are read from keys "chrg2" to "chrg10"; there is no chrg1 field.
    /// </summary>
    public long chrg2, chrg3, chrg4, chrg5, chrg6, chrg7, chrg8, chrg9, chrg10;
    public long SupAgentAcc, AgentAcc;
    /// <summary>
    /// Read from the company INI's Global section, key "DefaultWorkerAcc".
    /// </summary>
    public long DefaultWorkerAcc;
    public long GrpStock;
    /// <summary>
    /// Read from the company INI's Global section, key "PLAccountId".
    /// </summary>
    public long PLAccountId;
    /// <summary>
    /// InvoiceType, ReportName, DirectText and DirectId are not assigned anywhere in this class.
    /// </summary>
    public string InvoiceType;
    public string ReportName;
    public string DirectText;
    public long DirectId;
    /// <summary>
    /// HSNIdJobworker and HSNIdItem are read from Global keys of the same names, default "0".
    /// </summary>
    public long HSNIdJobworker, HSNIdItem;
    /// <summary>
    /// The three worker groups are read one after another from Global keys spelled like the fields.
    /// </summary>
    public long WorkerCuttingGrp, WorkerStichGrp, WorkerPackingGrp;

    /// <summary>
    /// WrpGrp1Acc to WrpGrp3Acc are read from Global keys of the same names.
    /// </summary>
    public long WrpGrp1Acc, WrpGrp2Acc, WrpGrp3Acc;
    /// <summary>
    /// Each Process*Acc id is read from the Global key of the same name; the read order in the
    /// constructor differs from the declaration order, which has no effect because each read is
    /// independent.
    /// </summary>
    public long StockvouchersAcc, Process1OutAcc, Process1InAcc, Process2OrderAcc, Process2InAcc, Process2OutAcc, Process3OutAcc, Process4OutAcc, Process5OutAcc, Process3InAcc, Process4InAcc, Process5InAcc;

    /// <summary>
    /// ServiceTax1 to ServiceTax3 read the keys "ServiceTax1" to "ServiceTax3".
    /// </summary>
    public long ServiceTax1, ServiceTax2, ServiceTax3;
    /// <summary>
    /// StockInHand, PckingAcc and RepairingAcc are read from the INI too, but in separate places in
    /// the constructor from DuptaGrp and the other group ids on this line.
    /// </summary>
    public long DuptaGrp, SliveGrp, DuptaQuality, UnstichedAcc, StockInHand,PckingAcc,RepairingAcc;
    public long JobWorkOutDupatta;
    /// <summary>
    /// All five item group ids are read from Global keys of the same names with default "0".
    /// </summary>
    public long ItemGroup, ItemGroupList, ItemGroupProcessOut, ItemGroupProcessIn, ItemCatalogueGroup;
    public long ItemGroupP, BagGroup;
    public long ProductGroup;

    /// <summary>
    /// Read from Global key "GSTChargesGroup".
    /// </summary>
    public long GSTChargesGroup;
    public long GSTExpItem;
    /// <summary>
    /// GSTDefaultItem and GSTDefaultItem2 come from separate keys and may differ.
    /// </summary>
    public long GSTDefaultItem, GSTDefaultItem2;
    /// <summary>
    /// These sales-side tax ids are read from keys IGSTAcc, CGSTAcc, SGSTAcc, CESSAcc and TCSAcc;
    /// the RC set below reads the same names with an "RC" suffix.
    /// </summary>
    public long IGSTAcc, CGSTAcc, SGSTAcc, CESSAcc, TCSAcc;
    public long IGSTAccRC, CGSTAccRC, SGSTAccRC, CESSAccRC;

    /// <summary>
    /// Read from Global key "freightAcc", default "0".
    /// </summary>
    public long freightAcc;
    /// <summary>
    /// The _P ids use the same key names as the sales-side ids with a "_P" suffix, so sales and
    /// purchase tax accounts are set apart in the INI.
    /// </summary>
    public long TCSAcc_P, IGSTAcc_P, CGSTAcc_P, SGSTAcc_P, CESSAcc_P;
    public long IGSTAccRC_P, CGSTAccRC_P, SGSTAccRC_P, CESSAccRC_P;

    /// <summary>
    /// Each SaveXOnServer flag is read from the company INI's Common section with default "N".
    /// </summary>
    public string SaveItemOnServer, SaveCustomerOnServer, SaveSupplierOnServer, SaveAgentOnServer, SaveAccountOnServer;

    /// <summary>
    /// DefaultPurchaseItem, DefaultSalesItem, DefaultNewItem and DefaultPhotoGraphyItem all default
    /// to 0 when their keys are missing.
    /// </summary>
    public long DefaultPurchaseItem, DefaultSalesItem;
    public long DefaultNewItem, DefaultPhotoGraphyItem;

    /// <summary>
    /// HamaliPaidBySelfId and CategoryId are read from Global keys of the same names.
    /// </summary>
    public long HamaliPaidBySelfId;
    public long CategoryId;
    /// <summary>
    /// Kept as text, default empty.
    /// </summary>
    public string Godown;
    /// <summary>
    /// FromEmailId and FromEmailPassword come from Amisys.ini; FromEmailId must be read before
    /// SelfEmailId because it serves as SelfEmailId's default.
    /// </summary>
    public string FromEmailId = "";
    public string FromEmailPassword = "";
    /// <summary>
    /// Read as text with default "1", not parsed.
    /// </summary>
    public string Discount2onflag;
    /// <summary>
    /// Each charge and discount id comes from the Global key of the same name, default "0".
    /// </summary>
    public long HamaliCharges, DetentionCharges, OtherCharges, LRCharges, ODACharges, DeliveryCharges, CheckPostCharges, LoadingDisc, AccountDisc;
    /// <summary>
    /// SalesCompany1 to SalesCompany8 and PurchaseCompany1 to PurchaseCompany8 are parsed as long
    /// ids, whereas Company1 to Company8 below stay text.
    /// </summary>
    public long SalesCompany1, SalesCompany2, SalesCompany3, SalesCompany4, SalesCompany5, SalesCompany6, SalesCompany7, SalesCompany8;
    public long PurchaseCompany1, PurchaseCompany2, PurchaseCompany3, PurchaseCompany4, PurchaseCompany5, PurchaseCompany6, PurchaseCompany7, PurchaseCompany8;

    /// <summary>
    /// TempAgent, TempCust and DefaultTDSInPurcase are read from the Global section.
    /// </summary>
    public long TempAgent, TempCust, DefaultTDSInPurcase;
    /// <summary>
    /// These three ids come from the "Temp" section of the company INI, not from "Global".
    /// </summary>
    public long CashCustomer, MediclaimCustomer, SolvonorCustomer;

    /// <summary>
    /// All six ids are read from Global keys of the same names.
    /// </summary>
    public long RcptAcc5Id, RcptAcc6Id, PymtAcc5Id, PymtAcc6Id, PymtAccOthersId, RcptAccOthersId;

    /// <summary>
    /// The "T" initializer is always replaced by the constructor, whose read defaults to "F", so a
    /// company INI without this key ends with "F".
    /// </summary>
    public string ItemBalanceOpening="T";
    /// <summary>
    /// Set from the company INI's Global key "ToEmail", falling back to FromEmailId.
    /// </summary>
    public string SelfEmailId = "";
    /// <summary>
    /// Company1 to Company8 are kept as the raw INI text with default "0", not parsed into numbers.
    /// </summary>
    public string Company1, Company2, Company3, Company4, Company5, Company6, Company7, Company8;
    /// <summary>
    /// Read from the company INI's Common section with default "F".
    /// </summary>
    public string ShowGodown = "";
    /// <summary>
    /// Each instance gets its own new ContextMenuStrip, created before the constructor body runs;
    /// nothing in this class adds items to it.
    /// </summary>
    public System.Windows.Forms.ContextMenuStrip CMenuStrip = new System.Windows.Forms.ContextMenuStrip();
    /// <summary>
    /// Fills every setting in a fixed order: log start, Amisys.ini values, then company INI values,
    /// then log completion. Any exception from a read or parse is written to the exception log and
    /// rethrown, so the caller gets no half-built object.
    /// </summary>
    public ABM6_Global()
    {

        try
        {
            {
                // Must run before anything else in the try block because both the start message
                // and the catch block write through objLog.
                objLog = new Weldano.LogFile();
                LogMessage = "ABM6_Global  - Started";
                objLog.WriteLog(LogMessage);
                // Every Amisys.ini read that follows depends on this path being set first.
                AmisysIni = AppDomain.CurrentDomain.BaseDirectory.ToString() + "Amisys.ini";
                // The default text "0" gives MacId 0 when the key is missing; non-numeric text
                // throws FormatException and ends construction.
                MacId = int.Parse(ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "MacId", "0"));

                TaxproaspId = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "TaxproaspId", "<taxpro-asp-id>");
                Taxproasppassword = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "Taxproasppassword", "<taxpro-asp-password>");
                // The FTP server, user and password reads each carry their own default text.
                ftpServerIP = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "ftpServerIP", "ftp://backup.example/ABM6Backup/");
                ftpUserID = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "ftpUserID", "<ftp-user>");
                ftpPassword = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "ftpPassword", "<ftp-password>");
                // Clears any record selection so a newly built settings object starts with no
                // customer, agent, supplier or item chosen.
                SelectedAgentId = 0;
                SelectedSupplierId = 0;
                SelectedCustomerId = 0;
                SelectedItemId = 0;

                // Only the path is stored; no read below uses CommonIni.
                CommonIni = AppDomain.CurrentDomain.BaseDirectory.ToString() + "AMI.ini";
                // Port, Baud and Time go through int.Parse, so a non-integer value in any of them
                // stops construction at that line.
                Port = int.Parse(ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "Port", "5"));
                Baud = int.Parse(ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "Baud", "9600"));
                Time = int.Parse(ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "Time", "300"));
                passWord = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "passWord", "5");
                userName = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "userName", "5");
                // The SMS settings are kept as plain text without checking.
                smsFlag = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "smsFlag", "D");
                smsUserId = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "smsUserId", "");
                smsPassword = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "smsPassword", "");
                SMSWebSite = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "SMSWebSite", "");

                // FromEmailId is read here so that the later SelfEmailId read can use it as its
                // default.
                FromEmailId = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "FromEmailId","").ToString();
                FromEmailPassword = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "FromEmailPassword", "").ToString();
                CameraFlag = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "CameraFlag", "F");
                RunAllCompanyPatch = ClassLibrary1.INIAccess.INIRead(AmisysIni, "Common", "RunAllCompanyPatch", "T");

                // The path held by Weldano.AmiGridView.CmpIniPath at this moment decides which
                // company's values are loaded; if it is changed later, only a newly constructed
                // object reflects the other company.
                CompanyIni = Weldano.AmiGridView.CmpIniPath;
                RptPath = Weldano.AmiGridView.CmpRptPath;
                // The Eway path default is a fixed folder used when the company INI has no
                // EwayPath key.
                EwayPath = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "EwayPath", @"D:\EwayPath\");
                CmpCode = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Company", "CmpCode", "");
                CmpCode1 = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Company", "CmpCode1", "TML");

                // Tries the "strRname" key first; when that yields "", the CmpName key is read
                // instead. For example, strRname missing and CmpName set gives the CmpName value,
                // and both missing gives "".
                CmpName = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Company", "strRname", "");

                if (CmpName == "")
                {
                    CmpName = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Company", "CmpName", "");
                }
                CurrentRowFlag = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "CurrentRowFlag", "T");
                // Reads "ToEmail" from the Global section and uses FromEmailId as the default, so
                // a company without ToEmail addresses its own mail to the sender account.
                SelfEmailId = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ToEmail", FromEmailId).ToString();
                instance_id_whatsapp = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "instance_id_whatsapp", "");
                access_token_whatsapp = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "access_token_whatsapp", "");
                // The server-save flags are kept as text and only compared by other code, so any
                // value other than the default is passed through unchanged.
                SaveItemOnServer = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "SaveItemOnServer", "N");
                SaveCustomerOnServer = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "SaveCustomerOnServer", "N");
                SaveSupplierOnServer = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "SaveSupplierOnServer", "N");
                SaveAgentOnServer = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "SaveAgentOnServer", "N");
                SaveAccountOnServer = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "SaveAccountOnServer", "N");
                // From here most settings go through long.Parse, which throws FormatException for
                // text that is not a whole number, an empty string included, and OverflowException
                // for numbers beyond long's range; either stops construction.
                GrpBank = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpBank", "0").ToString());
                GrpCash = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpCash", "0").ToString());
                GrpMajor = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpMajor", "0").ToString());
                GrpEmployee = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpEmployee", "0").ToString());
                // The key is "GrpPacking" even though the field is GrpProcess, so the INI must use
                // that key for this group.
                GrpProcess = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpPacking", "0").ToString());
                GrpProcessM = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpProcessM", "0").ToString());
                GrpPurchase = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpPurchase", "0").ToString());
                // The only Grp* read here with a non-zero default.
                GrpSales = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpSales", "10100401").ToString());
                GrpCustomer = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpCustomer", "0").ToString());
                GrpRetailCustomer = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpRetailCustomer", "0").ToString());
                // Uses the short key "grpEng".
                GrpEngineer = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "grpEng", "0").ToString());
                GrpRefBy = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpRefBy", "0").ToString());

                PLAccountId = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PLAccountId", "0").ToString());
                // Branch and City are text reads with fixed city names as defaults.
                Branch = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Branch", "BARODA").ToString();
                City = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "City", "AHMEDABAD").ToString();
                GrpSupplier = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpSupplier", "0").ToString());
                GrpSupplierPacking = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpSupplierPacking", "0").ToString());

                GrpSupplierExpense = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpSupplierExpense", "0").ToString());
                GrpAgent = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpAgent", "0").ToString());
                GrpOwner = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpOwner", "0").ToString());
                GrpSalesMan = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpSalesMan", "0").ToString());
                GrpSupplierAgent = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpSupplierAgent", "0").ToString());
                GrpHaste = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpHaste", "0").ToString());
                GrpWorker = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpWorker", "0").ToString());
                GrpDutiesTaxes = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpDutiesTaxes", "0").ToString());
                GrpTdsGroup = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpTdsGroup", "0").ToString());
                GrpDirectExp = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpDirectExp", "0").ToString());
                GrpDriver = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpDriver", "0").ToString());
                GrpInDirectExp = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpInDirectExp", "0").ToString());
                grpdirectInc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "grpdirectInc", "0").ToString());
                grpIndirectInc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "grpdInirectInc", "0").ToString());
                // Uses the lower-case key "grpTransport".
                GrpTransport = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "grpTransport", "0").ToString());
                GrpDepreciation = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpDepreciation", "0").ToString());
                ClaimAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ClaimAcc", "0").ToString());
                interestAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "interestAcc", "0").ToString());
                RoundOffSales = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "RoundOffSales", "0").ToString());
                RoundOffPurchase = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "RoundOffPurchase", "0").ToString());
                DepreicationAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "DepreicationAcc", "0").ToString());
              
                jobworkpurchaseAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "jobworkpurchaseAcc", "0").ToString());
                StockpurchaseAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "StockpurchaseAcc", "0").ToString());
                GoodsReturnAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GoodsReturnAcc", "0").ToString());
                PurchaseReturnedAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PurchaseReturnedAcc", "0").ToString());
                JobworkReturnedAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "JobworkReturnedAcc", "0").ToString());
                RateDiffAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "RateDiffAcc", "0").ToString());
                ReceiptDiscAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ReceiptDiscAcc", "0").ToString());
                PaymentDiscAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PaymentDiscAcc", "0").ToString());

                // The receipt and payment account ids are paired by number (5, 6, Others).
                RcptAcc5Id = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "RcptAcc5Id", "0").ToString());
                RcptAcc6Id = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "RcptAcc6Id", "0").ToString());
                PymtAcc5Id = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PymtAcc5Id", "0").ToString());
                PymtAcc6Id = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PymtAcc6Id", "0").ToString());
                PymtAccOthersId = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PymtAccOthersId", "0").ToString());
                RcptAccOthersId = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "RcptAccOthersId", "0").ToString());

                GrpCard = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpCard", "0").ToString());
                GrpPetrolPump = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpPetrolPump", "0").ToString());
                TDSAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "TDSAcc", "0").ToString());
                TDSAccExpense = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "TDSAccExpense", "0").ToString());
                TDSAccPurchase = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "TDSAccPurchase", "0").ToString());
                DefaultTDSInPurcase = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "DefaultTDSInPurcase", "0").ToString());
                cashAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "cashAcc", "0").ToString());
                CapitalAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CapitalAcc", "0").ToString());
                SalesAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SalesAcc", "0").ToString());
                OfferSalesAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "OfferSalesAcc", "0").ToString());
                ExportSalesAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ExportSalesAcc", "0").ToString());
                PurchaseAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PurchaseAcc", "0").ToString());
                Purchase2Acc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Purchase2Acc", "0").ToString());
                PurchaseFarmerAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PurchaseFarmerAcc", "0").ToString());
                PurchaseRDAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PurchaseRDAcc", "0").ToString());
                // Jobout and JobIn read the ServiceTax1Acc and ServiceTax2Acc keys, not keys named
                // after the fields.
                Jobout = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ServiceTax1Acc", "0").ToString());
                JobIn = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ServiceTax2Acc", "0").ToString());
                CommissionAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CommissionAcc", "0").ToString());
                CommissionPAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CommissionPAcc", "0").ToString());



                // chrg2 to chrg10 are read in sequence; there is no key read for chrg1.
                chrg2 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "chrg2", "0").ToString());
                chrg3 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "chrg3", "0").ToString());
                chrg4 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "chrg4", "0").ToString());
                chrg5 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "chrg5", "0").ToString());
                chrg6 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "chrg6", "0").ToString());
                chrg7 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "chrg7", "0").ToString());
                chrg8 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "chrg8", "0").ToString());
                chrg9 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "chrg9", "0").ToString());
                chrg10 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "chrg10", "0").ToString());


                RateListAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "RateListAcc", "0").ToString());
                // The retail and wholesale rate list ids have fixed non-zero defaults, so they
                // point at particular ids even when the company INI lacks these keys.
                RateListRetailId = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "RateListRetailId", "20501263").ToString());
                RateListWholeSaleId = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "RateListWholeSaleId", "20501264").ToString());
                RateListQtyRetailWiseId = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "RateListQtyRetailWiseId", "0").ToString());
                RateListQtyWholeWiseId = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "RateListQtyWholeWiseId", "0").ToString());

                SupAgentAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SupAgentAcc", "0").ToString());
                AgentAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "AgentAcc", "0").ToString());
                DefaultWorkerAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "DefaultWorkerAcc", "0").ToString());
                StockInHand = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "StockInHand", "0").ToString());


                WorkerCuttingGrp = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "WorkerCuttingGrp", "0").ToString());
                WorkerPackingGrp = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "WorkerPackingGrp", "0").ToString());
                WorkerStichGrp = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "WorkerStichGrp", "0").ToString());
                SelfMobileNo = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SelfMobileNo", "");

                // Stored as text; the same key is read again below for FormStateCode.
                StateCode = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "StateCode", "24");
                // These three reads pass the INI text straight to long.Parse without ToString; the
                // parse behaves the same.
                CategoryItemGrp = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CategoryItemGrp", "0"));
                BranchId = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "BranchId", "0"));
                DefaultHPCard = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "DefaultHPCard", "0"));

                WrpGrp1Acc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "WrpGrp1Acc", "0").ToString());
                WrpGrp2Acc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "WrpGrp2Acc", "0").ToString());
                WrpGrp3Acc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "WrpGrp3Acc", "0").ToString());
                StockvouchersAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "StockvouchersAcc", "0").ToString());
                Process1OutAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Process1OutAcc", "0").ToString());
                Process1InAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Process1InAcc", "0").ToString());
                Process2OutAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Process2OutAcc", "0").ToString());
                Process2InAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Process2InAcc", "0").ToString());
                Process2OrderAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Process2OrderAcc", "0").ToString());
                Process3OutAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Process3OutAcc", "0").ToString());
                Process4OutAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Process4OutAcc", "0").ToString());
                Process5OutAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Process5OutAcc", "0").ToString());
                Process3InAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Process3InAcc", "0").ToString());
                Process4InAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Process4InAcc", "0").ToString());
                Process5InAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Process5InAcc", "0").ToString());
                JobWorkOutDupatta = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "JobWorkOutDupatta", "0").ToString());
                // ServiceTax1 to ServiceTax3 use keys without the "Acc" suffix, kept apart from
                // the keys read for Jobout and JobIn.
                ServiceTax1 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ServiceTax1", "0").ToString());
                ServiceTax2 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ServiceTax2", "0").ToString());
                ServiceTax3 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ServiceTax3", "0").ToString());
               
                DuptaGrp = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "DuptaGrp", "0").ToString());
                SliveGrp = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SliveGrp", "0").ToString());
                UnstichedAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "UnstichedAcc", "0").ToString());
                DuptaQuality = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "DuptaQuality", "0").ToString());
                ItemGroup = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ItemGroup", "0").ToString());
                ItemGroupList = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ItemGroupList", "0").ToString());
                ItemGroupProcessOut = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ItemGroupProcessOut", "0").ToString());
                ItemGroupProcessIn = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ItemGroupProcessIn", "0").ToString());
                ItemCatalogueGroup = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ItemCatalogueGroup", "0").ToString());
                ItemGroupP = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ItemGroupP", "0").ToString());
                BagGroup = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "BagGroup", "0").ToString());
                ProductGroup = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ProductGroup", "0").ToString());


                GSTChargesGroup = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTChargesGroup", "0").ToString());
                GSTExpItem = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTExpItem", "0").ToString());
                GSTDefaultItem = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTDefaultItem", "0").ToString());
                GSTDefaultItem2 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTDefaultItem2", "0").ToString());
                // The sales-side TCS, IGST, CGST, SGST and CESS ids, followed by their
                // reverse-charge RC counterparts.
                TCSAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "TCSAcc", "0").ToString());
                IGSTAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "IGSTAcc", "0").ToString());
                CGSTAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CGSTAcc", "0").ToString());
                SGSTAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SGSTAcc", "0").ToString());
                CESSAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CESSAcc", "0").ToString());
                IGSTAccRC = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "IGSTAccRC", "0").ToString());
                CGSTAccRC = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CGSTAccRC", "0").ToString());
                SGSTAccRC = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SGSTAccRC", "0").ToString());
                CESSAccRC = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CESSAccRC", "0").ToString());

                // The purchase-side counterparts read keys with the "_P" suffix.
                TCSAcc_P = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "TCSAcc_P", "0").ToString());
                IGSTAcc_P = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "IGSTAcc_P", "0").ToString());
                CGSTAcc_P = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CGSTAcc_P", "0").ToString());
                SGSTAcc_P = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SGSTAcc_P", "0").ToString());
                CESSAcc_P = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CESSAcc_P", "0").ToString());
                IGSTAccRC_P = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "IGSTAccRC_P", "0").ToString());
                CGSTAccRC_P = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CGSTAccRC_P", "0").ToString());
                SGSTAccRC_P = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SGSTAccRC_P", "0").ToString());
                CESSAccRC_P = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CESSAccRC_P", "0").ToString());
                freightAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "freightAcc", "0").ToString());
                PckingAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PckingAcc", "0").ToString());
                RepairingAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "RepairingAcc", "0").ToString());

                DefaultPurchaseItem = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "DefaultPurchaseItem", "0").ToString());
                DefaultSalesItem = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "DefaultSalesItem", "0").ToString());
                DefaultNewItem = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "DefaultNewItem", "0").ToString());
                DefaultPhotoGraphyItem = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "DefaultPhotoGraphyItem", "0").ToString());

                GrpStock = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpStock", "0").ToString());
                // SalesCompany1 to SalesCompany8 are parsed as long ids.
                SalesCompany1 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SalesCompany1", "0").ToString());
                SalesCompany2 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SalesCompany2", "0").ToString());
                SalesCompany3 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SalesCompany3", "0").ToString());
                SalesCompany4 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SalesCompany4", "0").ToString());
                SalesCompany5 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SalesCompany5", "0").ToString());
                SalesCompany6 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SalesCompany6", "0").ToString());
                SalesCompany7 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SalesCompany7", "0").ToString());
                SalesCompany8 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "SalesCompany8", "0").ToString());


                HamaliCharges = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "HamaliCharges", "0").ToString());
                DetentionCharges = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "DetentionCharges", "0").ToString());
                OtherCharges = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "OtherCharges", "0").ToString());
                LRCharges = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "LRCharges", "0").ToString());
                ODACharges = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ODACharges", "0").ToString());
                DeliveryCharges = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "DeliveryCharges", "0").ToString());
                CheckPostCharges = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CheckPostCharges", "0").ToString());
                LoadingDisc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "LoadingDisc", "0").ToString());
                AccountDisc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "AccountDisc", "0").ToString());


                CategoryId = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CategoryId", "0").ToString());
                HamaliPaidBySelfId = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "HamaliPaidBySelfId", "0").ToString());

                Godown = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Godown", "").ToString();


                // Company1 to Company8 are stored as text with default "0" and are not parsed, so
                // non-numeric values do not stop construction.
                Company1 = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Company1", "0").ToString();
                Company2 = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Company2", "0").ToString();
                Company3 = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Company3", "0").ToString();
                Company4 = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Company4", "0").ToString();
                Company5 = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Company5", "0").ToString();
                Company6 = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Company6", "0").ToString();
                Company7 = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Company7", "0").ToString();
                Company8 = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Company8", "0").ToString();


                PurchaseCompany1 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PurchaseCompany1", "0").ToString());
                PurchaseCompany2 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PurchaseCompany2", "0").ToString());
                PurchaseCompany3 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PurchaseCompany3", "0").ToString());
                PurchaseCompany4 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PurchaseCompany4", "0").ToString());
                PurchaseCompany5 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PurchaseCompany5", "0").ToString());
                PurchaseCompany6 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PurchaseCompany6", "0").ToString());
                PurchaseCompany7 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PurchaseCompany7", "0").ToString());
                PurchaseCompany8 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PurchaseCompany8", "0").ToString());

                TempAgent = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "TempAgent", "0").ToString());
                TempCust = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "TempCust", "0").ToString());
                PcsUnit = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PcsUnit", "0").ToString());
                MtrsUnit = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "MtrsUnit", "0").ToString());
                // GrpFixedAssets is loaded from the key "FixAssets".
                GrpFixedAssets = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "FixAssets", "0").ToString());
                GrpCapital = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GrpCapital", "0").ToString());
                // double.Parse uses the current culture, so the decimal separator in the INI must
                // match the machine's settings.
                TDSLimit = double.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "TDSLimit", "0").ToString());
                CashLimit = double.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CashLimit", "0").ToString());

                ReceiptDefaultBankAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "ReceiptDefaultBankAcc", "0").ToString());
                PaymentDefaultBankAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "PaymentDefaultBankAcc", "0").ToString());

                GSTSalesAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTSalesAcc", "0").ToString());
                GSTSalesAcc2 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTSalesAcc2", "0").ToString());
                GSTPurchaseAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTPurchaseAcc", "0").ToString());
                GSTPurchaseAcc2 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTPurchaseAcc2", "0").ToString());
                GSTJobPurchaseAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTJobPurchaseAcc", "0").ToString());
                GSTJobPurchaseAcc2 = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTJobPurchaseAcc2", "0").ToString());
                GSTSalesRetrunAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTSalesRetrunAcc", "0").ToString());
                GSTPurchaseReturnAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTPurchaseReturnAcc", "0").ToString());
                // This id's default is non-zero, unlike the other GST account reads around it.
                GSTJobworkReturnAcc = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTJobworkReturnAcc", "20101171").ToString());
                HSNIdJobworker = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "HSNIdJobworker", "0").ToString());
                HSNIdItem = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "HSNIdItem", "0").ToString());

                FirstProcess = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "FirstProcess", "0").ToString());
                LastProcess = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "LastProcess", "0").ToString());


                // GST and e-invoice credentials are read from the company INI, each with its own
                // default text.
                GSTNo = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTNo", "<gst-no>").ToString();
                GSTId = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTId", "<gst-id>").ToString();
                GSTPassword = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "GSTPassword", "<gst-password>").ToString();
                EInvoiceId = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "EInvoiceId", "<einvoice-id>");
                EInvoicePassword = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "EInvoicePassword", "<einvoice-password>");
                FormName = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "FormName", "").ToString();
                FormAdd1 = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "FormAdd1", "").ToString();
                FormAdd2 = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "FormAdd2", "").ToString();
                FormCity = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "FormCity", "Ahmedabad").ToString();
                FormState = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "FormState", "GUJARAT").ToString();
                // Reads the same StateCode key and default as the StateCode field above.
                FormStateCode = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "StateCode", "24").ToString();
                FormPincode = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "FormPincode", "380001").ToString();
                CompanyPhoneNo = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CompanyPhoneNo", "").ToString();
                CompanyEmail = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CompanyEmail", "").ToString();

                CategoryName = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "CategoryName", "").ToString();
                SaveMessgeItemFlag = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "SaveMessgeItemFlag", "N");
                SaveMessgeFlag = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "SaveMessgeFlag", "N");
                SaveMessgeHSNFlag = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "SaveMessgeHSNFlag", "N");
                // Replaces the "T" initializer; a missing key gives "F".
                ItemBalanceOpening = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "ItemBalanceOpening", "F");
                ItemImagesPath = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "ItemImagesPath", "");
                ShowGodown = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "ShowGodown", "F");
                DiscountLabel2 = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "DiscountLabel2", "Disc2%");

                // Fallback when the INI gives an empty path: for a base directory of C:\App\bin\
                // the result is C:\App\bin\..\ABM-6_Images\, a folder beside the bin folder.
                if (ItemImagesPath == "")
                {
                    ItemImagesPath = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"..\ABM-6_Images\";
                }

                // No fallback here, unlike ItemImagesPath.
                ItemImagesPath1 = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "ItemImagesPath1", "");
                TcsApply = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "TCSApply", "F");
                TcsWarningMessage = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "TcsWarningMessage", "T");
                TcsPer = Convert.ToDouble(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Common", "TcsPer", "0.075"));

                Discount2onflag = ClassLibrary1.INIAccess.INIRead(CompanyIni, "Global", "Discount2onflag", "1").ToString();

                // These three ids are read from the "Temp" section.
                CashCustomer = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Temp", "CashCustomer", "0").ToString());
                MediclaimCustomer = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Temp", "MediclaimCustomer", "0").ToString());
                SolvonorCustomer = long.Parse(ClassLibrary1.INIAccess.INIRead(CompanyIni, "Temp", "SolvonorCustomer", "0").ToString());

                // Written only when every read above has succeeded, so a missing "Completed" line
                // after a "Started" line means the constructor threw.
                LogMessage = "ABM6_Global  - Completed";
                objLog.WriteLog(LogMessage);
            }



        }
        catch (Exception ex)
        {
            // Logs the message and rethrows with throw; so the stack trace is kept and the caller
            // sees the original exception.
            objLog.WriteExceptionLog("Error in ABM6_Global  " + ex.Message);
            throw;
        }

    }
    /// <summary>
    /// Applies the first, and then any further, UserRights entry whose FormName equals the form's
    /// Name to the form's buttons. Entries are checked in list order; if two match the same form,
    /// the later one decides the final Enabled state.
    /// </summary>
    public void UserStatus(System.Windows.Forms.Form NewForm, List<UserRights> LstUserRights)
    {
        try
        {
            // A null rights list leaves every button as it is.
            if (LstUserRights != null)
            {

                for (int i = 0; i < LstUserRights.Count; i++)
                {
                    String S;
                    String abcd;
                    S = "";
                    abcd = "";
                    S = LstUserRights[i].FormName;
                    // Plain string equality, so the match is case-sensitive: "frmSales" does not
                    // match "FrmSales".
                    if (S == NewForm.Name)
                    {
                        String Save, Delete, Edit, Print;
                        Save = LstUserRights[i].Save;
                        Delete = LstUserRights[i].Delete;
                        Edit = LstUserRights[i].Edit;
                        // Print is fixed at "T", so SetButton always enables a button named
                        // btnPrint111 through this path.
                        Print = "T";

                        // Only the form's direct children are looked at here; GroupBox and Panel
                        // children are searched deeper, but buttons inside other containers, such
                        // as a TabControl, are not reached.
                        foreach (System.Windows.Forms.Control ctrl in NewForm.Controls)
                        {
                            if (ctrl is System.Windows.Forms.GroupBox)
                            {
                                SetGroupBox((System.Windows.Forms.GroupBox)ctrl, abcd, Save, Edit, Delete, Print);
                            }
                            else
                            {
                                if (ctrl is System.Windows.Forms.Panel)
                                {
                                    SetPanel((System.Windows.Forms.Panel)ctrl, abcd, Save, Edit, Delete, Print);
                                }
                                else
                                {
                                    if (ctrl is System.Windows.Forms.Button)
                                    {
                                        SetButton((System.Windows.Forms.Button)ctrl, abcd, Save, Edit, Delete, Print);
                                    }

                                }

                            }
                        }

                    }
                }

            }
        }
        catch (Exception ex)
        {
            // Errors are shown in a message box and not rethrown, so buttons handled before the
            // error keep their new state and the rest keep the old one.
            System.Windows.Forms.MessageBox.Show("Err ~ ABM_Global.cs ~ UserStatus" + ex.Message);

        }
    }
    /// <summary>
    /// Sets Enabled on a button only when its Name is exactly one of btnSave, btnEdit, btnDelete or
    /// btnPrint111; other buttons are left alone. Only the exact text "T" enables; "t", "F", "" or
    /// null disable. For example, Save "T" and Delete "F" enable btnSave and disable btnDelete.
    /// </summary>
    static void SetButton(System.Windows.Forms.Button ctrl, String Visible, String Save, String Edit, String Delete, String Print)
    {
        if (ctrl.Name == "btnSave")
        {
            if (Save == "T")
            {
                ctrl.Enabled = true;
            }
            else
            {
                ctrl.Enabled = false;
            }
        }
        if (ctrl.Name == "btnEdit")
        {
            if (Edit == "T")
            {
                ctrl.Enabled = true;
            }
            else
            {
                ctrl.Enabled = false;
            }
        }
        if (ctrl.Name == "btnDelete")
        {
            if (Delete == "T")
            {
                ctrl.Enabled = true;
            }
            else
            {
                ctrl.Enabled = false;
            }
        }
        // Matched by the exact name btnPrint111, so a button named btnPrint is left as it is.
        if (ctrl.Name == "btnPrint111")
        {
            if (Print == "T")
            {
                ctrl.Enabled = true;
            }
            else
            {
                ctrl.Enabled = false;
            }
        }


    }
    /// <summary>
    /// Walks a GroupBox's children and hands each nested GroupBox, Panel or Button to SetGroupBox,
    /// SetPanel or SetButton, so the recursion goes as deep as the controls are nested. GroupBox is
    /// tested before Panel; FlowLayoutPanel and TableLayoutPanel derive from Panel and are searched
    /// too.
    /// </summary>
    static void SetGroupBox(System.Windows.Forms.GroupBox ctrl, String Visible, String Save, String Edit, String Delete, String Print)
    {
        foreach (System.Windows.Forms.Control cntrls in ctrl.Controls)
        {

            if (cntrls is System.Windows.Forms.GroupBox)
            {
                SetGroupBox((System.Windows.Forms.GroupBox)cntrls, Visible, Save, Edit, Delete, Print);
            }
            else
            {
                if (cntrls is System.Windows.Forms.Panel)
                {
                    SetPanel((System.Windows.Forms.Panel)cntrls, Visible, Save, Edit, Delete, Print);
                }
                else
                {
                    if (cntrls is System.Windows.Forms.Button)
                    {
                        SetButton((System.Windows.Forms.Button)cntrls, Visible, Save, Edit, Delete, Print);
                    }

                }
            }
        }

    }
    /// <summary>
    /// Mirrors SetGroupBox for a Panel's children; the two methods call each other so mixed nesting
    /// such as Panel inside GroupBox inside Panel is fully covered.
    /// </summary>
    static void SetPanel(System.Windows.Forms.Panel ctrl, String Visible, String Save, String Edit, String Delete, String Print)
    {
        foreach (System.Windows.Forms.Control cntrls in ctrl.Controls)
        {

            if (cntrls is System.Windows.Forms.GroupBox)
            {
                SetGroupBox((System.Windows.Forms.GroupBox)cntrls, Visible, Save, Edit, Delete, Print);
            }
            else
            {
                if (cntrls is System.Windows.Forms.Panel)
                {
                    SetPanel((System.Windows.Forms.Panel)cntrls, Visible, Save, Edit, Delete, Print);
                }
                else
                {
                    if (cntrls is System.Windows.Forms.Button)
                    {
                        SetButton((System.Windows.Forms.Button)cntrls, Visible, Save, Edit, Delete, Print);
                    }

                }
            }
        }

    }

    /// <summary>
    /// Looks up six settings by s_name and s_keyword in the given table, each through a new
    /// filtered DataView, and copies the first match's S_value into a field. When a key's row is
    /// absent, Days1, Days2 and the three web addresses get fixed fallbacks; CustomerOverDueLock
    /// has none.
    /// </summary>
    public void Z_setvalue(DataTable dtSetting)
    {
        try
        {

            // An empty table changes nothing, so Days1 and Days2 stay 0 and the web addresses stay
            // ""; a null table throws NullReferenceException, which the catch shows as a message.
            if (dtSetting.Rows.Count > 0)
            {
                String S;
                System.Data.DataView dv;

                S = "";
                // A fresh view is made for each key so that each lookup starts from the full table
                // with only its own filter.
                dv = new DataView(dtSetting);
                S = " s_name = 'Invoice'  and s_keyword = 'CustomerOverDueLock'";
                // string.Format with no placeholders returns the text unchanged; a brace added to
                // the filter text would make it throw FormatException.
                dv.RowFilter = string.Format(S);
                if (dv.Count > 0)
                {
                    // Only the first matching row is used if the table holds duplicates, and an
                    // empty or DBNull value is stored as "".
                    CustomerOverDueLock = dv[0]["S_value"].ToString();
                }

                dv = new DataView(dtSetting);
                S = " s_name = 'Invoice'  and s_keyword = 'Days1'";
                dv.RowFilter = string.Format(S);
                if (dv.Count > 0)
                {
                    // A DBNull cell passes the null test but ToString gives "", so it is skipped
                    // and Days1 keeps its earlier value, 0 on a fresh object.
                    if (dv[0]["S_value"] != null && dv[0]["S_value"].ToString() != "")
                    {
                        // Text that is not an int, such as "abc", throws FormatException; the
                        // catch then shows it and the Days2 and web address lookups after it are
                        // skipped.
                        Days1 = Convert.ToInt32(dv[0]["S_value"].ToString());
                    }
                }
                else
                {
                    // The fallback applies only when no row matches. A row with a blank value
                    // leaves Days1 unchanged instead of giving 150.
                    Days1 = 150;
                }

                dv = new DataView(dtSetting);
                S = " s_name = 'Invoice'  and s_keyword = 'Days2'";
                dv.RowFilter = string.Format(S);
                if (dv.Count > 0)
                {
                    if (dv[0]["S_value"] != null && dv[0]["S_value"].ToString() != "")
                    {
                        // Same rule as Days1: a row with "200" gives 200, a blank row keeps the
                        // earlier value, and no row gives 180.
                        Days2 = Convert.ToInt32(dv[0]["S_value"].ToString());
                    }
                }
                else
                {
                    Days2 = 180;
                }


                dv = new DataView(dtSetting);
                // The three web addresses are looked up under s_name "Server" with the same rules
                // as the day limits: value when present and non-empty, unchanged when blank, fixed
                // fallback when absent.
                S = " s_name = 'Server'  and s_keyword = 'WebUrl'";
                dv.RowFilter = string.Format(S);
                if (dv.Count > 0)
                {
                    if (dv[0]["S_value"] != null && dv[0]["S_value"].ToString() != "")
                    {
                        WebURL = dv[0]["S_value"].ToString();
                    }
                }
                else
                {
                    // Used only when no Server/WebUrl row exists.
                    WebURL = "http://web.example/";
                }
                dv = new DataView(dtSetting);
                S = " s_name = 'Server'  and s_keyword = 'WebURLWay'";
                dv.RowFilter = string.Format(S);
                if (dv.Count > 0)
                {
                    if (dv[0]["S_value"] != null && dv[0]["S_value"].ToString() != "")
                    {
                        WebURLWay = dv[0]["S_value"].ToString();
                    }
                }
                else
                {
                    // Used only when no Server/WebURLWay row exists.
                    WebURLWay = "http://cms.example/";
                }

                dv = new DataView(dtSetting);
                S = " s_name = 'Server'  and s_keyword = 'WebURLSMS'";
                dv.RowFilter = string.Format(S);
                if (dv.Count > 0)
                {
                    if (dv[0]["S_value"] != null && dv[0]["S_value"].ToString() != "")
                    {
                        WebURLSMS = dv[0]["S_value"].ToString();
                    }
                }
                else
                {
                    // Used only when no Server/WebURLSMS row exists.
                    WebURLSMS = "http://sms.example/";
                }


            }
        }
        catch (Exception ex)
        {
            // Any error is only shown to the user; the method returns normally with the fields set
            // so far, and the remaining ones keep their earlier values.
            System.Windows.Forms.MessageBox.Show(ex.Message);

        }
    }
}
}
