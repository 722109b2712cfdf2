// A stand-in for the fiscal device's library RevmaxAPI.Revmaxlib, which can't be had here.
// It is a plain device with a fixed identity: it checks and records sales and returns, closes
// the fiscal day on a Z report and answers its card details. Its fiscal day, counters and the
// open day's totals are kept in RevmaxDevice.json beside this assembly.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace RevmaxAPI
{
    public class Revmaxlib
    {
        const string DeviceID = "10001";
        const string Serial = "STANDIN-0001";
        const string VatNumber = "10000001";
        const string BPNumber = "200000001";
        const string TaxOffice = "Tax Office 1";
        const string BaseCurrency = "USD";
        static readonly string[] HeaderLines = { "STAND-IN FISCAL DEVICE", "1 Main Street", "Tel 000 000" };

        class Memory
        {
            public int FiscalDay = 1;
            public int DayCounter;
            public int GlobalNo;
            // Per currency: the day's total with tax, and its tax.
            public Dictionary<string, decimal[]> Totals = new Dictionary<string, decimal[]>();
        }

        static string MemoryPath => Path.Combine(Path.GetDirectoryName(typeof(Revmaxlib).Assembly.Location), "RevmaxDevice.json");

        static Memory Load() => File.Exists(MemoryPath) ? JsonConvert.DeserializeObject<Memory>(File.ReadAllText(MemoryPath)) : new Memory();

        static void Save(Memory memory) => File.WriteAllText(MemoryPath, JsonConvert.SerializeObject(memory));

        /// <summary>
        /// Records a sale ("01") or a return ("02") when its lines add up to the invoice total.
        /// </summary>
        public string TransactM(string currency, string branchName, string invoiceNo, string customerName, string customerVatNo, string customerAddress, string phoneNo, string bpNo, string invoiceTotal, string vatTotal, string receiptType, string user, string comment, string itemsXml, string currencyXml)
        {
            decimal amount = 0, tax = 0, total;
            int lines = 0;
            try
            {
                foreach (XElement line in XDocument.Parse(itemsXml).Root.Elements("InvoiceLines"))
                {
                    amount += Number(line.Element("Amount").Value);
                    tax += Number(line.Element("Tax").Value);
                    lines++;
                }
            }
            catch (Exception ex)
            {
                return Refuse("The items XML can't be read: " + ex.Message);
            }
            if (lines == 0)
            {
                return Refuse("The items XML holds no invoice line.");
            }
            if (!decimal.TryParse(invoiceTotal, NumberStyles.Float, CultureInfo.InvariantCulture, out total) || Math.Round(amount, 2) != Math.Round(total, 2))
            {
                return Refuse("The invoice lines add up to " + amount.ToString("0.00", CultureInfo.InvariantCulture) + ", not to the invoice total " + invoiceTotal + ".");
            }

            Memory memory = Load();
            decimal[] day;
            if (!memory.Totals.TryGetValue(currency, out day))
            {
                memory.Totals[currency] = day = new decimal[2];
            }
            int sign = receiptType == "02" ? -1 : 1;
            day[0] += sign * amount;
            day[1] += sign * tax;
            memory.DayCounter++;
            memory.GlobalNo++;
            Save(memory);

            DateTime date = DateTime.Now;
            var receipt = new
            {
                receiptType,
                receiptCurrency = currency,
                receiptCounter = memory.DayCounter,
                receiptGlobalNo = memory.GlobalNo,
                invoiceNo,
                receiptDate = date,
                receiptTotal = total
            };
            string qrcode = DeviceID + "/" + date.ToString("ddMMyyyy", CultureInfo.InvariantCulture) + "/" + memory.GlobalNo + "/" + total.ToString("0.00", CultureInfo.InvariantCulture);
            return JsonConvert.SerializeObject(new { Message = "Success", QRcode = qrcode, DeviceID, FiscalDay = memory.FiscalDay.ToString(), Data = new { receipt } });
        }

        /// <summary>
        /// Reports the open fiscal day, one report per currency, then opens the next day.
        /// </summary>
        public string ZReport()
        {
            Memory memory = Load();
            if (memory.Totals.Count == 0)
            {
                memory.Totals[BaseCurrency] = new decimal[2];
            }
            DateTime now = DateTime.Now;
            var reports = memory.Totals.Select(day => new
            {
                DATE = now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                TIME = now.ToString("HHmm", CultureInfo.InvariantCulture),
                HEADER = new { LINE = HeaderLines },
                VATNUM = VatNumber,
                BPNUM = BPNumber,
                TAXOFFICE = TaxOffice,
                Znumber = memory.FiscalDay.ToString(),
                EFDSERIAL = Serial,
                CURRENCY = day.Key,
                VATTOTALS = new[] { new { NETTAMOUNT = Cents(day.Value[0] - day.Value[1]), TAXAMOUNT = Cents(day.Value[1]) } }
            }).ToArray();
            string answer = JsonConvert.SerializeObject(new { DeviceID, FiscalDay = memory.FiscalDay.ToString(), Data = new { ZREPORTS = reports } });
            Save(new Memory { FiscalDay = memory.FiscalDay + 1, GlobalNo = memory.GlobalNo });
            return answer;
        }

        public string GetCardDetails()
        {
            Memory memory = Load();
            return JsonConvert.SerializeObject(new { DeviceID, Serial, VatNumber, BPNumber, TaxOffice, memory.FiscalDay, ReceiptCounter = memory.DayCounter, ReceiptGlobalNo = memory.GlobalNo });
        }

        static decimal Number(string text) => decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);

        static string Cents(decimal amount) => Math.Round(amount * 100).ToString(CultureInfo.InvariantCulture);

        static string Refuse(string message) => JsonConvert.SerializeObject(new { Message = message, QRcode = "" });
    }
}
