using System;
using System.Windows.Forms;
namespace ABM_6.Forms.Challan
{
    public partial class frmSalesChallanGSTNew:System.Windows.Forms.Form
    {
/// <summary>
/// Folds the fifteen charges, ten taxes and the round-off into ObjInvoice.AddAmt and
/// ObjInvoice.LessAmt. Neither total is reset here, so the caller must clear both first, or a
/// second call adds every amount again.
/// </summary>
private void SetAddLess()
      {

          // Holds the first character of each Perc string and is overwritten before each use. The
          // "+" starting value is never read, because every read follows an assignment.
          string Type = "+";         
          // A zero amount is skipped, so its Perc text is never read. A nonzero amount needs a
          // Perc string of at least one character, or Substring(0, 1) throws.
          if (ObjInvoice.Charges01Amt != 0) {                  
              // Only a leading "+" counts as an addition. Any other first character, such as "-",
              // a digit or a space, sends the amount to LessAmt.
              Type = ObjInvoice.Charges01Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges01Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges01Amt;
              }
              else {
                  // The amount is added to LessAmt with its sign as stored. A "-" charge held as
                  // 50 raises LessAmt by 50, and one held as -50 lowers it by 50.
                  ObjInvoice.LessAmt += ObjInvoice.Charges01Amt;
              }
          }
                      
          if (ObjInvoice.Charges02Amt != 0) {                  
              Type = ObjInvoice.Charges02Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges02Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges02Amt;
              }
              else {
                  ObjInvoice.LessAmt +=ObjInvoice.Charges02Amt;
              }
          }
                      
          if (ObjInvoice.Charges03Amt != 0) {                  
              Type = ObjInvoice.Charges03Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges03Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges03Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Charges03Amt;
              }
          }
                      
          if (ObjInvoice.Charges04Amt != 0) {                  
              Type = ObjInvoice.Charges04Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges04Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges04Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Charges04Amt;
              }
          }
                      
          if (ObjInvoice.Charges05Amt != 0) {                  
              Type = ObjInvoice.Charges05Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges05Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges05Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Charges05Amt;
              }
          }

          // The order is charges 1 to 5, taxes 1 to 5, charges 6 to 10, taxes 6 to 10, then
          // charges 11 to 15. Both totals are plain sums, so the order only changes the result at
          // the last digit of double rounding, if these are doubles.
          if (ObjInvoice.Tax01Amt != 0) {                  
              Type = ObjInvoice.Tax01Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax01Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Tax01Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Tax01Amt;
              }
          }
                      
          if (ObjInvoice.Tax02Amt != 0) {                  
              Type = ObjInvoice.Tax02Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax02Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Tax02Amt;
              }
              else {
                  ObjInvoice.LessAmt +=ObjInvoice.Tax02Amt;
              }
          }
                      
          if (ObjInvoice.Tax03Amt != 0) {                  
              Type = ObjInvoice.Tax03Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax03Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Tax03Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Tax03Amt;
              }
          }
                      
          if (ObjInvoice.Tax04Amt != 0) {                  
              Type = ObjInvoice.Tax04Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax04Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Tax04Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Tax04Amt;
              }
          }
                      
          if (ObjInvoice.Tax05Amt != 0) {                  
              Type = ObjInvoice.Tax05Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax05Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Tax05Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Tax05Amt;
              }
          }

          if (ObjInvoice.Charges06Amt != 0) {                  
              Type = ObjInvoice.Charges06Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges06Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges06Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Charges06Amt;
              }
          }
                      
          if (ObjInvoice.Charges07Amt != 0) {                  
              Type = ObjInvoice.Charges07Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges07Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges07Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Charges07Amt;
              }
          }
                      
          if (ObjInvoice.Charges08Amt != 0) {                  
              Type = ObjInvoice.Charges08Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges08Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges08Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Charges08Amt;
              }
          }
                      
          if (ObjInvoice.Charges09Amt != 0) {                  
              Type = ObjInvoice.Charges09Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges09Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges09Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Charges09Amt;
              }
          }
                      
          if (ObjInvoice.Charges10Amt != 0) {                  
              Type = ObjInvoice.Charges10Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges10Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges10Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Charges10Amt;
              }
          }

          if (ObjInvoice.Tax06Amt != 0) {                  
              Type = ObjInvoice.Tax06Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax06Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Tax06Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Tax06Amt;
              }
          }
                      
          if (ObjInvoice.Tax07Amt != 0) {                  
              Type = ObjInvoice.Tax07Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax07Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Tax07Amt;
              }
              else {
                  ObjInvoice.LessAmt +=ObjInvoice.Tax07Amt;
              }
          }
                      
          if (ObjInvoice.Tax08Amt != 0) {                  
              Type = ObjInvoice.Tax08Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax08Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Tax08Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Tax08Amt;
              }
          }
                      
          if (ObjInvoice.Tax09Amt != 0) {                  
              Type = ObjInvoice.Tax09Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax09Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Tax09Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Tax09Amt;
              }
          }
                      
          if (ObjInvoice.Tax10Amt != 0) {                  
              Type = ObjInvoice.Tax10Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Tax10Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Tax10Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Tax10Amt;
              }
          }
                      
          if (ObjInvoice.Charges11Amt != 0) {                  
              Type = ObjInvoice.Charges11Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges11Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges11Amt;
              }
              else {
                  // Unlike the other slots, this one negates the amount before adding it to
                  // LessAmt. A "-" amount stored as -50 raises LessAmt by 50.
                  ObjInvoice.LessAmt += (-1) * ObjInvoice.Charges11Amt;
              }
          }
                      
          if (ObjInvoice.Charges12Amt != 0) {                  
              Type = ObjInvoice.Charges12Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges12Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges12Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Charges12Amt;
              }
          }
                      
          if (ObjInvoice.Charges13Amt != 0) {                  
              Type = ObjInvoice.Charges13Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges13Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges13Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Charges13Amt;
              }
          }
                      
          if (ObjInvoice.Charges14Amt != 0) {                  
              Type = ObjInvoice.Charges14Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges14Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges14Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Charges14Amt;
              }
          }
                      
          if (ObjInvoice.Charges15Amt != 0) {                  
              Type = ObjInvoice.Charges15Perc.Substring(0, 1); 
              if (Type == "+" && ObjInvoice.Charges15Amt != 0) {
                  ObjInvoice.AddAmt += ObjInvoice.Charges15Amt;
              }
              else {
                  ObjInvoice.LessAmt += ObjInvoice.Charges15Amt;
              }
          }

          // A negative round-off goes to LessAmt as a positive figure, because subtracting it
          // flips its sign. For example, -0.40 raises LessAmt by 0.40, and +0.30 raises AddAmt by
          // 0.30. A zero round-off takes the else branch and adds nothing.
          if (ObjInvoice.RoundOff < 0) {
              ObjInvoice.LessAmt -= ObjInvoice.RoundOff;
          }
          else {
              ObjInvoice.AddAmt += ObjInvoice.RoundOff;
          }
          // Rounding happens once, after all the sums, so no per-line rounding error builds up.
          // For example, an AddAmt of 118.004999 becomes 118.00. Math.Round defaults to banker's
          // rounding, so an exact 2.345 becomes 2.34 when the value is decimal.
          ObjInvoice.AddAmt = Math.Round(ObjInvoice.AddAmt, 2);
          ObjInvoice.LessAmt = Math.Round(ObjInvoice.LessAmt, 2);
      }
    }
}
