/*
 * Types for the JSON reply to a sale or return, and a wrapper around that reply. RevMaxOps
 * deserializes the reply string into TransactionMResponse. It then reads DeviceID, FiscalDay, and
 * the receipt counter and global number through Data.receipt, and takes either QRcode or Message
 * to build its response file. TransactionResponse carries the parsed reply together with a Success
 * flag, which RevMaxOps sets to false when it creates the wrapper.
 */
using System;

namespace RevMaxVer3
{
    class TransactionMResponse
    {
        public string Code { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// RevMaxOps treats a non-empty value as success and also turns it into the QR image; a
        /// null value makes its Length check throw.
        /// </summary>
        public string QRcode { get; set; }

        public string VerificationCode { get; set; }

        public string VerificationLink { get; set; }

        public string DeviceID { get; set; }

        public string FiscalDay { get; set; }

        public Data Data { get; set; }


    }

    public class Data
    {
        public Receipt receipt { get; set; }
    }
    public class Receipt
    {
        public string receiptType { get; set; }
        public string receiptCurrency { get; set; }
        public int receiptCounter { get; set; }
        public int receiptGlobalNo { get; set; }
        public string invoiceNo { get; set; }
        /// <summary>
        /// Typed as object, so Json.NET fills it with whatever JSON token it finds, such as a
        /// JObject, rather than a fixed class.
        /// </summary>
        public object buyerData { get; set; }
        public string receiptNotes { get; set; }
        /// <summary>
        /// Parsed as a date during deserialization, so text that is not a date makes the whole
        /// reply fail to parse.
        /// </summary>
        public DateTime receiptDate { get; set; }
        public object creditDebitNote { get; set; }
        public bool receiptLinesTaxInclusive { get; set; }
        public Receiptline[] receiptLines { get; set; }
        public Receipttax[] receiptTaxes { get; set; }
        public Receiptpayment[] receiptPayments { get; set; }
        public float receiptTotal { get; set; }
        public string receiptPrintForm { get; set; }
        public Receiptdevicesignature receiptDeviceSignature { get; set; }
    }

    public class Receiptdevicesignature
    {
        public string hash { get; set; }
        public string signature { get; set; }
    }

    public class Receiptline
    {
        public string receiptLineName { get; set; }
        public int receiptLineNo { get; set; }
        public float receiptLineQuantity { get; set; }
        public string receiptLineType { get; set; }
        public float receiptLineTotal { get; set; }
        public int taxID { get; set; }
        public string receiptLineHSCode { get; set; }
        public float receiptLinePrice { get; set; }
        public string taxCode { get; set; }
        public float taxPercent { get; set; }
    }

    public class Receipttax
    {
        public float salesAmountWithTax { get; set; }
        public float taxAmount { get; set; }
        public int taxID { get; set; }
        public string taxCode { get; set; }
        public float taxPercent { get; set; }
    }

    public class Receiptpayment
    {
        public string moneyTypeCode { get; set; }
        public float paymentAmount { get; set; }
    }

    class TransactionResponse
    {
        public string QRCode { get; set; }
        public bool Success { get; set; }
        public string Message { get; set; }

        public string jsonresponse { get; set; }
        public TransactionMResponse TransactionMResponse { get; set; }
    }


}
