/*
 * Plain data classes for an invoice: a header with customer details, totals, base currency and
 * status, plus a list of line items, each carrying quantity, price, amount and tax. They only hold
 * values and contain no logic.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace RevMaxVer3
{
    /// <summary>
    /// Declared without explicit values, so USD is 0 and ZWL is 1 when stored as an integer.
    /// </summary>
    enum Currency
    {
        USD,
        ZWL
    }

    class Invoice
    {
        public string InvoiceNumber { get; set; }
        public DateTime InvoiceDate { get; set; }
        public Currency InvoiceBaseCurrency { get; set; }
        public string BranchName { get; set; }
        public string CustomerName { get; set; }
        public string CustomerVatNumber { get; set; }
        public string CustomerAddress { get; set; }
        public string CustomerTelephoneNumber { get; set; }
        public string CustomerBPN { get; set; }
        public double InvoiceAmount { get; set; }
        public double InvoiceTaxAmount { get; set; }
        public string InvoiceStatus { get; set; }
        public string Cashier { get; set; }


        /// <summary>
        /// Holds one InvoiceLines object per line item; it stays null unless something sets it.
        /// </summary>
        public List<InvoiceLines> InvoiceLines { get; set; }
    }


    class InvoiceLines
    {
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string ItemDescription { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public double Amount { get; set; }
        public double Tax { get; set; }        
        public double Taxrate { get; set; }
    }


}
