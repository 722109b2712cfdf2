/*
 * These tests run the point-of-sale program in-process against the stub fiscal device and check
 * the files it leaves behind. Each test writes a request file, invokes the program's entry point
 * and then reads the response file, the QR image, the saved Z report or the printout. Every test
 * shares one folder, and the stub keeps its fiscal day and running totals between runs. For that
 * reason, the tests that read totals start with a Z read, which closes whatever day earlier tests
 * left open.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using WelteVia;
using Xunit;

namespace RevMaxVer3.Tests
{
    /// <summary>
    /// Each test writes WelteViaRequest.txt beside RevMaxVer3.exe and starts the program with an
    /// argument, so that it handles that one request and returns.
    /// </summary>
    static class PointOfSale
    {
        /// <summary>
        /// The request, response and every output file are looked up relative to the program's own
        /// assembly folder.
        /// </summary>
        public static readonly string Folder = Path.GetDirectoryName(typeof(RevMaxOps).Assembly.Location);

        public static string PathOf(string name) => Path.Combine(Folder, name);

        public static string[] Run(params string[] request)
        {
            File.WriteAllLines(PathOf("WelteViaRequest.txt"), request);
            // Main is static, so the target is null, and its string[] argument must be wrapped in
            // an object[] for Invoke.
            typeof(RevMaxOps).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "once" } });
            return File.ReadAllLines(PathOf("WelteViaResponse.txt"));
        }

        public static string[] Sale(string action, string invoiceTotal, string lineAmount, string lineTax)
        {
            // Builds a single invoice line whose Price and Amount are lineAmount and whose Tax is
            // lineTax. The stub compares the Amount sum with invoiceTotal, so passing a mismatched
            // total forces a refusal.
            string items = "<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfInvoiceLines xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">"
                + "<InvoiceLines><ItemCode>B1</ItemCode><ItemName>Bread</ItemName><ItemDescription>Loaf</ItemDescription><Quantity>1</Quantity><Price>" + lineAmount + "</Price>"
                + "<Amount>" + lineAmount + "</Amount><Tax>" + lineTax + "</Tax><Taxrate>15</Taxrate></InvoiceLines></ArrayOfInvoiceLines>";
            // Each argument becomes one line of the request file, in order, with the action first.
            // lineTax is also passed as the invoice's VAT total.
            return Run(action, "USD", "Main Branch", "Jane Doe", "12345678", "1 High Street", "0771234567", "987654321", "INV-1", invoiceTotal, lineTax, "cash", items, "<Currencies />");
        }

        /// <summary>
        /// Joins the response lines back into one JSON text and returns the first report in
        /// ZREPORTS.
        /// </summary>
        public static JToken ZRead() => JObject.Parse(string.Join("", Run("ZREAD", "15%")))["Data"]["ZREPORTS"][0];
    }

    public class RequestTests
    {
        [Fact]
        public void Sale_AnswersTheReceiptAndSavesItsQrCode()
        {
            // Deleted first so that the existence check below can only pass if this sale wrote the
            // image.
            File.Delete(PointOfSale.PathOf("QRCOde/WelteViaResponseQRCode.jpeg"));

            string[] response = PointOfSale.Sale("SALE", "115.00", "115", "15");

            Assert.Equal(5, response.Length);
            // A refusal answers "0" on each of the first four lines, so no zero there means the
            // device accepted the sale.
            Assert.DoesNotContain("0", response.Take(4));
            Assert.NotEmpty(response[4]);
            Assert.True(File.Exists(PointOfSale.PathOf("QRCOde/WelteViaResponseQRCode.jpeg")));
            // The request file is expected to be removed once it has been handled.
            Assert.False(File.Exists(PointOfSale.PathOf("WelteViaRequest.txt")));
        }

        [Fact]
        public void SalesReturn_AnswersTheReceipt()
        {
            string[] response = PointOfSale.Sale("SALESRETURN", "46", "46", "6");

            Assert.Equal(5, response.Length);
            Assert.DoesNotContain("0", response.Take(4));
        }

        [Fact]
        public void RefusedSale_AnswersFourZerosAndTheMessage()
        {
            // The line amount is 115, but the invoice total is 100.00, so the stub refuses the
            // sale.
            string[] response = PointOfSale.Sale("SALE", "100.00", "115", "15");

            Assert.Equal(new[] { "0", "0", "0", "0" }, response.Take(4));
            Assert.NotEmpty(response[4]);
        }

        [Fact]
        public void ZRead_SavesTheReportAndPrintsTheDaysSales()
        {
            // Closes any open day, so the day reported below holds only the next sale.
            PointOfSale.ZRead();
            PointOfSale.Sale("SALE", "115.00", "115", "15");
            // Relies on the Z read above having created ZREPORT, since Directory.Delete throws
            // when the folder is missing. Emptying it leaves only this run's saved report to
            // match.
            Directory.Delete(PointOfSale.PathOf("ZREPORT"), true);

            string response = string.Join(Environment.NewLine, PointOfSale.Run("ZREAD", "15%"));

            string znumber = (string)JObject.Parse(response)["Data"]["ZREPORTS"][0]["Znumber"];
            Assert.Contains(Directory.GetFiles(PointOfSale.PathOf("ZREPORT"), "Z_ELDENIARev" + DateTime.Today.ToString("yyyy-MM-dd") + "*.json"), file => File.ReadAllText(file).Trim() == response);
            string[] printout = Directory.GetFiles(PointOfSale.Folder, "WelteViaZRead*.txt").Select(File.ReadAllLines).Single(lines => lines.Contains("ZRead No: " + znumber));
            Assert.Contains("VATRATE        15%", printout);
            // The sale of 115 with 15 tax gives a net of 10000 cents and a tax of 1500 cents in
            // the stub, which the printout is expected to show as 100.00 and 15.00.
            Assert.Contains("NETTAMOUNT     100.00", printout);
            Assert.Contains("TAX AMOUNT     15.00", printout);
        }

        [Fact]
        public void ZRead_ThatFailsAfterTheDeviceAnswered_IsNotSentAgain()
        {
            // This request has no VAT rate line, yet its request file is still expected to be gone
            // afterwards.
            PointOfSale.Run("ZREAD");

            Assert.False(File.Exists(PointOfSale.PathOf("WelteViaRequest.txt")));
        }

        [Fact]
        public void ZReadReprint_OfADayWithNoReport_PrintsTheNotice()
        {
            File.Delete(PointOfSale.PathOf("WelteViaZRead1.txt"));
            // Guarded because Directory.Delete throws on a missing folder, while File.Delete above
            // does not throw on a missing file.
            if (Directory.Exists(PointOfSale.PathOf("ZREPORT"))) Directory.Delete(PointOfSale.PathOf("ZREPORT"), true);

            PointOfSale.Run("ZREADREPRINT", "2001-01-01", "15%");

            Assert.Contains("No Z Report was done on this date", File.ReadAllLines(PointOfSale.PathOf("WelteViaZRead1.txt")));
        }

        [Fact]
        public void QrCode_SavesTheImageAndSaysSo()
        {
            File.Delete(PointOfSale.PathOf("QRCOde/WelteViaResponseQRCode.jpeg"));

            Assert.Equal(new[] { "QRCODE Successful" }, PointOfSale.Run("QRCODE", "https://example.org/receipt/1"));
            Assert.True(File.Exists(PointOfSale.PathOf("QRCOde/WelteViaResponseQRCode.jpeg")));
        }

        [Fact]
        public void OtherRequest_AnswersTheCardDetails()
        {
            JObject details = JObject.Parse(string.Join("", PointOfSale.Run("CARDDETAILS")));

            Assert.NotNull(details["DeviceID"]);
        }

        [Fact]
        public void EmptyRequest_IsLoggedAndKept()
        {
            File.Delete(PointOfSale.PathOf("WelteViaError.txt"));

            // Writes an empty request file.
            PointOfSale.Run();

            Assert.Contains("NullReferenceException", File.ReadAllText(PointOfSale.PathOf("WelteViaError.txt")));
            // A request that failed is expected to stay in place.
            Assert.True(File.Exists(PointOfSale.PathOf("WelteViaRequest.txt")));
            File.WriteAllText(PointOfSale.PathOf("WelteViaRequest.txt"), "");
            // Removes the kept request so that later runs start without it.
            File.Delete(PointOfSale.PathOf("WelteViaRequest.txt"));
        }
    }

    public class FiscalDayTests
    {
        [Fact]
        public void SaleAndReturn_MoveTheDaysTotalsInOppositeDirections()
        {
            PointOfSale.ZRead();
            PointOfSale.Sale("SALE", "115.00", "115", "15");
            PointOfSale.Sale("SALESRETURN", "46.00", "46", "6");

            // The sale adds 115 and 15, and the return subtracts 46 and 6, leaving a total of 69
            // and tax of 9. The net is then Cents(69 - 9) = 6000 and the tax is Cents(9) = 900.
            JToken vat = PointOfSale.ZRead()["VATTOTALS"][0];

            Assert.Equal("6000", (string)vat["NETTAMOUNT"]);
            Assert.Equal("900", (string)vat["TAXAMOUNT"]);
        }
    }
}
