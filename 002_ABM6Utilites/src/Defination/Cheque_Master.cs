/*
 * Holds one cheque book record as an AmiData object bound to table z_cheque_master, with a list of
 * Cheque_Details lines attached. The constructor sets the table name and starts the list empty,
 * and every other member is a field exposed through a get/set property.
 */
using System;
using System.Collections.Generic;
using LorraTor;
namespace ABM6_Utilites.Defination
{
   public class Cheque_Master: AmiData
    {
       /// <summary>
       /// Starts empty, so itemDetail is null only if a caller assigns null.
       /// </summary>
       List<Cheque_Details> _itemDetail;
         int Id;
         int _MacId;
         int _RecId;
         string _BookNo;
         int _BankId;
         DateTime _BookDate;
         string _ChqNoFrom;
         string _ChqNoTo;
         string _BookName;
         int _Complete;
         string _Remarks;
         string _Year;
       
       public Cheque_Master()
       {
           // Set before any other use, so the AmiData base works on this table.
           base.TableName = "z_cheque_master";
           _itemDetail = new List<Cheque_Details>();
       }

       public List<Cheque_Details> itemDetail
       {
           get { return _itemDetail; }
           set { _itemDetail = value; }
       }
       /// <summary>
       /// Names end in a column-style suffix after a double underscore, as with
       /// Reciept_Transaction, whose Id__RT_Id is filled from column RT_Id.
       /// </summary>
       public int Id__CM_Id
       {
           get { return Id; }
           set { Id = value; }
       }
       
       public int MacId__CM_MacId
       {
           get { return _MacId; }
           set { _MacId = value; }
       }
       public int RecId__CM_RecId
       {
           get { return _RecId; }
           set { _RecId = value; }
       }
       public string BookNo__CM_BookNo
       {
           get { return _BookNo; }
           set { _BookNo = value; }
       }
       public int BankId__CM_BankId
       {
           get { return _BankId; }
           set { _BankId = value; }
       }
       /// <summary>
       /// Reads DateTime.MinValue until set.
       /// </summary>
       public DateTime BookDate__CM_BookDate
       {
           get { return _BookDate; }
           set { _BookDate = value; }
       }
       /// <summary>
       /// Kept as strings, so leading zeros survive.
       /// </summary>
       public string ChqNoFrom__CM_ChqNoFrom
       {
           get { return _ChqNoFrom; }
           set { _ChqNoFrom = value; }
       }
       public string ChqNoTo__CM_ChqNoTo
       {
           get { return _ChqNoTo; }
           set { _ChqNoTo = value; }
       }
       public string BookName__CM_BookName
       {
           get { return _BookName; }
           set { _BookName = value; }
       }

       public int Complete__CM_Complete
       {
           get { return _Complete; }
           set { _Complete = value; }
       }
       public string Remarks__CM_Remarks
       {
           get { return _Remarks; }
           set { _Remarks = value; }
       }
       public string Year__CM_Year
       {
           get { return _Year; }
           set { _Year = value; }
       }
    }
    }
