/*
 * Serves a file-based request loop. Each RevMaxAction call looks for a request file beside the
 * executable, reads its first line as the action and the following lines as that action's fields,
 * calls Revmaxlib and writes the reply to a response file in the same folder. A sale or return
 * produces a five-line reply plus a QR image. A Z read is also archived as JSON under ZREPORT,
 * from which PrintZreadFileDumps and PrintZread build numbered print files. The Z report classes
 * at the end model that archived JSON; inside this namespace their Data type takes the place of
 * the imported RevMaxVer3.Data.
 */
using RevMaxVer3;
using System;
using System.IO;
using Newtonsoft.Json;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Xml.Serialization;

using RevmaxAPI;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using System.Net.Http;
using QRCoder;
using System.Reflection;

namespace WelteVia
{
    /// <summary>
    /// Processes one request file per call: it reads WelteViaRequest.txt beside the executable,
    /// acts on the first line and writes the reply to WelteViaResponse.txt in the same folder.
    /// </summary>
    public class RevMaxOps
    {
        /// <summary>
        /// Compared with Equals, so matching is exact and case-sensitive; any first line that
        /// matches none of the named actions, including an empty one, falls through to the card
        /// details call.
        /// </summary>
        public string Action { get; set; }
        /// <summary>
        /// Each XML value is read as one line and passed on unchanged, so it cannot contain line
        /// breaks.
        /// </summary>
        public string ItemsXml { get; set; }
        public string CurrencyXml { get; set; }
        public string CurrencyName { get; set; }
        public string BranchName { get; set; }
        public string CustomerName { get; set; }
        public string CustomerVatRegNo { get; set; }
        public string CustomerAddress { get; set; }
        public string PhoneNo { get; set; }
        public string BPNo { get; set; }

        /// <summary>
        /// The totals stay as the text read from the request; nothing parses them before they reach
        /// TransactM.
        /// </summary>
        public string InvoiceTotal { get; set; }
        public string VatTotal { get; set; }
        public string Comment { get; set; }
        public string InvoiceNo { get; set; }

        public string ZreadResult { get; set; }




        /// <summary>
        /// Every outcome ends with the request file being deleted, so the same request is never
        /// processed twice. A sale, return or Z read deletes it as soon as the device has answered.
        /// If an exception is thrown before that, the file stays in place and the next call tries
        /// it again.
        /// </summary>
        internal void RevMaxAction()
        {
            // Declared before the try so the finally block can close it whatever path is taken.
            System.IO.StreamReader revmaxrequest = null;
            try
            {
                // Every file path is built from the assembly's folder rather than the current
                // directory, so the program finds its files however it is started.
                string WorkingDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                String strRevmaxRequest = WorkingDir + "\\WelteViaRequest.txt";

                // With no request file the call does nothing, which in the loop of Main amounts to
                // polling.
                if (System.IO.File.Exists(strRevmaxRequest))
                {
                    // An empty request file makes ReadLine return null, so the Equals call below
                    // throws and the general catch logs it.
                    revmaxrequest = new System.IO.StreamReader(strRevmaxRequest);

                    Action = revmaxrequest.ReadLine();

                    if (Action.Equals("SALE") || Action.Equals("SALESRETURN"))
                    {
                        // Thirteen lines follow the action in fixed order, from currency name to
                        // currency XML; a missing line comes back as null and is passed on as
                        // null.
                        CurrencyName = revmaxrequest.ReadLine();
                        BranchName = revmaxrequest.ReadLine();
                        CustomerName = revmaxrequest.ReadLine();
                        CustomerVatRegNo = revmaxrequest.ReadLine();
                        CustomerAddress = revmaxrequest.ReadLine();
                        PhoneNo = revmaxrequest.ReadLine();
                        BPNo = revmaxrequest.ReadLine();

                        InvoiceNo = revmaxrequest.ReadLine();
                        InvoiceTotal = revmaxrequest.ReadLine();

                        VatTotal = revmaxrequest.ReadLine();

                        Comment = revmaxrequest.ReadLine();
                        ItemsXml = revmaxrequest.ReadLine();
                        CurrencyXml = revmaxrequest.ReadLine();

                        string responseresult = null;

                        if (Action.Equals("SALE"))
                        {
                            // The argument order differs from the read order, with InvoiceNo
                            // third. A sale passes "01" and a return passes "02", the only
                            // argument that differs between them, and both use the fixed user
                            // "User001".
                            responseresult = new RevmaxAPI.Revmaxlib().TransactM(CurrencyName, BranchName, InvoiceNo, CustomerName, CustomerVatRegNo, CustomerAddress, PhoneNo, BPNo, InvoiceTotal,  VatTotal, "01", "User001", Comment, ItemsXml,CurrencyXml);

                        }
                        else
                        {
                            responseresult = new RevmaxAPI.Revmaxlib().TransactM(CurrencyName, BranchName, InvoiceNo, CustomerName, CustomerVatRegNo, CustomerAddress, PhoneNo, BPNo, InvoiceTotal, VatTotal, "02", "User001", Comment, ItemsXml, CurrencyXml);

                        }

                        // The device has taken the receipt, so the request must not be sent again.
                        revmaxrequest.Close();
                        // The reader has to be closed first, because its open handle on the file
                        // would make the delete fail.
                        System.IO.File.Delete(strRevmaxRequest);

                        // If the reply cannot be parsed, the exception escapes before any response
                        // file is written. The caller then sees no new response, and the request,
                        // already deleted, is not retried.
                        TransactionResponse responsedata = new TransactionResponse() { Success = false }; //Success Defaults to false so that if subsequent code causes an error, the default returned to calling app is failure
                        // The Data property here is RevMaxVer3.Data, which holds the receipt, not
                        // the Z report Data declared in this file.
                        responsedata.TransactionMResponse = JsonConvert.DeserializeObject<TransactionMResponse>(responseresult);


                        // The response file is overwritten on every request, so the caller must
                        // read it before the next request is handled.
                        String strResponsePath = WorkingDir + "\\WelteViaResponse.txt";

                        //Save Response
                        using (System.IO.StreamWriter revmaxresponse = new System.IO.StreamWriter(strResponsePath))
                        {

                            //Write Response

                            if (responsedata.TransactionMResponse.QRcode.Length > 0)
                            {
                                // The success layout is five lines: device ID, fiscal day, receipt
                                // counter, receipt global number and QR text. A null QRcode throws
                                // on the Length check above, after this file has already been
                                // created empty.
                                revmaxresponse.WriteLine(responsedata.TransactionMResponse.DeviceID.ToString());
                                revmaxresponse.WriteLine(responsedata.TransactionMResponse.FiscalDay.ToString());
                                revmaxresponse.WriteLine(responsedata.TransactionMResponse.Data.receipt.receiptCounter.ToString());
                                revmaxresponse.WriteLine(responsedata.TransactionMResponse.Data.receipt.receiptGlobalNo.ToString());

                                revmaxresponse.WriteLine(responsedata.TransactionMResponse.QRcode.ToString());
                        }
                            else
                            {
                                // Four zeros keep the failure reply at five lines, with the
                                // message in place of the QR text, so the caller can read both
                                // layouts the same way.
                                revmaxresponse.WriteLine("0");
                                revmaxresponse.WriteLine("0");

                                revmaxresponse.WriteLine("0");

                                revmaxresponse.WriteLine("0");

                                revmaxresponse.WriteLine(responsedata.TransactionMResponse.Message.ToString());
                        }

                            revmaxresponse.Close();
                        }

                        // Runs after the response file is closed, so if building the image throws,
                        // the five-line reply is already written and the error is only logged.
                        if (responsedata != null)
                        {
                            // Save fiscal QR Picture onto machine
                            ResponseQRCodePicture(responsedata);
                        }


                    }
                    else if (Action.Equals("ZREAD"))
                    {
                        // A Z read request carries one more line, a tax rate that is only printed
                        // as text and never sent to the device.
                        string StrTaxRate = revmaxrequest.ReadLine();

                        // The writer below is created before ZReport is called, so the response
                        // file is emptied while the device call runs.
                        String strZreadResponsePath = WorkingDir + "\\WelteViaResponse.txt";

                        //Save Response
                        System.IO.StreamWriter revmaxresponse = new System.IO.StreamWriter(strZreadResponsePath);

                        //Write Response
                        String responseresult = new RevmaxAPI.Revmaxlib().ZReport();

                        // The device has closed its day, so the request must not be sent again.
                        revmaxrequest.Close();
                        // As with a sale, the reader is closed before the delete so the file is no
                        // longer held open.
                        System.IO.File.Delete(strRevmaxRequest);


                        // The reply is written as the raw JSON string, not split into lines like a
                        // sale reply.
                        revmaxresponse.WriteLine(responseresult); 
                        revmaxresponse.Close();

                        //Save the Z Dumps into the ZREPORT dir.
                        System.IO.Directory.CreateDirectory(WorkingDir + "\\ZREPORT");

                        // The name embeds local time to the second, as yyyy-MM-dd-HH-mm-ss.
                        // PrintZreadFileDumps finds a day's files by the yyyy-MM-dd part, and two
                        // Z reads in the same second would write to one file.
                        string StrZReportPath= WorkingDir + "\\ZREPORT\\Z_ELDENIARev"+ System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".json";
                        System.IO.StreamWriter revmaxzreadresponse = new System.IO.StreamWriter(StrZReportPath);
                        revmaxzreadresponse.WriteLine(responseresult);
                        // Once the archive is closed, the print step below reads it back along
                        // with any earlier archives for today's local date, which matches the
                        // DateTime.Now used in the file name.
                        revmaxzreadresponse.Close();




                        //Do the Zread file print dump

                        DateTime ZReadDate = DateTime.Today;

                        //PrintZReadFileDumps
                        PrintZreadFileDumps(ZReadDate, StrTaxRate.ToString());


                    }
                    else if (Action.Equals("ZREADREPRINT"))
                    {

                        //do the Zread print dump for the chosen date


                        DateTime ZReadDate = DateTime.Parse(revmaxrequest.ReadLine());
                        // A reprint sends nothing to the device: its second line is a date read
                        // with DateTime.Parse under the current culture, and its third is the tax
                        // rate to print.
                        string StrTaxRate = revmaxrequest.ReadLine();

                        //PrintZReadFileDumps
                        PrintZreadFileDumps(ZReadDate, StrTaxRate.ToString());

                    }
                    else if (Action.Equals("QRCODE"))
                    {
                        // The second line is the text to encode, passed on exactly as read.
                        string strtxdata = revmaxrequest.ReadLine();

                        ResponseQRCodePicture(strtxdata);

                        //Return the Status of the QR

                        String strResponsePath = WorkingDir + "\\WelteViaResponse.txt";

                        //Save Response
                        System.IO.StreamWriter revmaxresponse = new System.IO.StreamWriter(strResponsePath);
                        //Write Response
                        revmaxresponse.WriteLine("QRCODE Successful");
                        revmaxresponse.Close();


                    }


                    else
                    {
                        // The raw result becomes the whole response unchanged.
                        string responseresult = new RevmaxAPI.Revmaxlib().GetCardDetails();

                        String strResponsePath = WorkingDir + "\\WelteViaResponse.txt";

                        //Save Response
                        System.IO.StreamWriter revmaxgetcarddetail = new System.IO.StreamWriter(strResponsePath);

                        //Write Response
                        revmaxgetcarddetail.WriteLine(responseresult);

                        revmaxgetcarddetail.Close();



                    }
                    // For a sale, return or Z read the reader is already closed and the file
                    // already gone; closing again does nothing, and File.Delete does not throw for
                    // a missing file.
                    revmaxrequest.Close();

                    //Delete the request transactions
                    System.IO.File.Delete(strRevmaxRequest);
                }
            }
            catch (System.IO.IOException ioex)
            {
                // Sharing conflicts, recognised by this message text, are not logged; when one
                // hits the request file before it is read, the request stays for a later pass.
                if (!ioex.Message.Contains("is being used by another process"))
                {

                    string WorkingDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    String strErrorlogPath = WorkingDir + "\\WelteViaError.txt";

                    // The log file is overwritten each time, so it holds only the latest logged
                    // error.
                    System.IO.StreamWriter errorlog = new System.IO.StreamWriter(strErrorlogPath);
                    errorlog.WriteLine(ioex.ToString());
                    errorlog.Close();
                }
            }
            catch (Exception ex)
            {

                string WorkingDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                String strErrorlogPath = WorkingDir + "\\WelteViaError.txt";

                System.IO.StreamWriter errorlog = new System.IO.StreamWriter(strErrorlogPath);
                errorlog.WriteLine(ex.ToString());
                errorlog.Close();

            }
            finally
            {
                // The request file is closed even when an exception was thrown, so the calling app
                // can rewrite or delete it.
                revmaxrequest?.Close();
            }

        }

        /// <summary>
        /// Prints every Z report saved on the given date, in the order the files are found. The
        /// first goes to WelteViaZRead1.txt, the second to WelteViaZRead2.txt, and so on.
        /// </summary>
        public void PrintZreadFileDumps(DateTime ZreadDate, string StrTaxRate)
        {

            try
            {
//Then do file dumps to print 
                int Zreadcount = 1;
                bool FileFound = false; 
                string WorkingDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                DirectoryInfo dir = new DirectoryInfo(WorkingDir + "\\ZREPORT");
                // Creating the folder first keeps GetFiles from throwing when no Z read has ever
                // been archived; Create does nothing if the folder exists.
                dir.Create();

                // Get all files that start with "Z_ELDENIARev"
                System.IO.FileInfo[] files = dir.GetFiles("Z_ELDENIARev*" + ZreadDate.ToString("yyyy-MM-dd") + "*.json");
                
                // PrintZread catches its own errors, so a file that fails to print still uses up
                // its number and still counts as found.
                foreach (System.IO.FileInfo file in files)
                {
                    PrintZread(WorkingDir + "\\ZREPORT\\" + file.Name, Zreadcount, StrTaxRate);
                    FileFound = true;
                    Zreadcount++;
                }
                // With no matching file, WelteViaZRead1.txt still gets a notice. This stops a
                // print file from an earlier date being printed again.
                if (FileFound == false)
                {


                    // Write to WelteViaZread1 for empty Zread as there was no report done on the day.
                    String strZreadPath = WorkingDir + "\\WelteViaZRead1.txt";

                    System.IO.StreamWriter revmaxzread = new System.IO.StreamWriter(strZreadPath);

                    revmaxzread.WriteLine("========================================");
                    revmaxzread.WriteLine("Revmax Zeport");
                    revmaxzread.WriteLine("No Z Report was done on this date");
                    // ToShortDateString uses the current culture, so the printed date format
                    // depends on the machine.
                    revmaxzread.WriteLine("====" + ZreadDate.ToShortDateString() + "====");
                    revmaxzread.WriteLine("========================================");
                    revmaxzread.Close();

                }
            }
            catch (Exception ex)
            {

                string WorkingDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                String strErrorlogPath = WorkingDir + "\\WelteViaError.txt";

                System.IO.StreamWriter errorlog = new System.IO.StreamWriter(strErrorlogPath);
                errorlog.WriteLine(ex.ToString());
                errorlog.Close();

            }
        }

        /// <summary>
        /// Reads one archived Z report, deserializes it and writes a fixed text layout to
        /// WelteViaZRead followed by FileNo and .txt. Only the first Z report in the file and its
        /// first VAT total are printed; any missing element throws and is logged by the catch
        /// below.
        /// </summary>
        public void PrintZread(String FileName, int FileNo, string StrTaxRate)
        {
            try
            {


                string WorkingDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                //Open the text file stored in the Z report folder
                WelteViaZformat3 revMaxZReportResponse;

                using (StreamReader file1 = File.OpenText(FileName))
                {

                    string content = file1.ReadToEnd();
                    file1.Close();
                    // Json.NET returns null for empty content, and in that case the check below
                    // skips printing, so no print file is written.
                    revMaxZReportResponse = JsonConvert.DeserializeObject<WelteViaZformat3>(content);

                }


                if (revMaxZReportResponse != null)
                {
                    //Then print Zread

                    //Save Response
                    String strZreadPath = WorkingDir + "\\WelteViaZRead" + FileNo.ToString() + ".txt";

                    System.IO.StreamWriter revmaxzread = new System.IO.StreamWriter(strZreadPath);


                    // The header must hold at least three lines; fewer throws, and the catch below
                    // logs it.
                    revmaxzread.WriteLine(revMaxZReportResponse.Data.ZREPORTS[0].HEADER.LINE[0]);
                    revmaxzread.WriteLine(revMaxZReportResponse.Data.ZREPORTS[0].HEADER.LINE[1]);
                    revmaxzread.WriteLine(revMaxZReportResponse.Data.ZREPORTS[0].HEADER.LINE[2]);


                    revmaxzread.WriteLine("VAT NO:    " + revMaxZReportResponse.Data.ZREPORTS[0].VATNUM);
                    revmaxzread.WriteLine("BP NO:     " + revMaxZReportResponse.Data.ZREPORTS[0].BPNUM);
                    revmaxzread.WriteLine("Serial No: " + revMaxZReportResponse.Data.ZREPORTS[0].EFDSERIAL);
                    
                    revmaxzread.WriteLine(revMaxZReportResponse.Data.ZREPORTS[0].TAXOFFICE);

                    // DATE is parsed under the current culture and printed as dd/MM/yyyy. TIME is
                    // read as its first four characters, so "143005" gives "14:30", and a TIME
                    // shorter than four characters throws.
                    string ZReportDate = DateTime.Parse(revMaxZReportResponse.Data.ZREPORTS[0].DATE).ToString("dd/MM/yyyy") + " " + revMaxZReportResponse.Data.ZREPORTS[0].TIME.Substring(0, 2) + ":" + revMaxZReportResponse.Data.ZREPORTS[0].TIME.Substring(2, 2);


                    revmaxzread.WriteLine("----------------------------------------");
                    revmaxzread.WriteLine("Date : " + ZReportDate);

                    revmaxzread.WriteLine("----------------------------------------");
                    revmaxzread.WriteLine("ZRead No: " + revMaxZReportResponse.Data.ZREPORTS[0].Znumber);
                    revmaxzread.WriteLine("----------------------------------------");

                    revmaxzread.WriteLine(revMaxZReportResponse.Data.ZREPORTS[0].CURRENCY);

                    // This line shows the rate passed in with the request, not the VATRATE field
                    // of the report.
                    revmaxzread.WriteLine("VATRATE        " + StrTaxRate);
                    // Amounts arrive as text and are divided by 100: "123456" becomes 1234.56 and
                    // prints as "1,234.56", using the group and decimal marks of the current
                    // culture. Unlike the tax amount, a null value here throws.
                    revmaxzread.WriteLine("NETTAMOUNT     " + (Double.Parse(revMaxZReportResponse.Data.ZREPORTS[0].VATTOTALS[0].NETTAMOUNT) / 100.00).ToString("###,###,###,###,##0.00"));
                    // A missing tax amount prints as 0.00 instead of failing.
                    double taxAmount = 0;
                    if (revMaxZReportResponse.Data.ZREPORTS[0].VATTOTALS[0].TAXAMOUNT != null)
                    {
                        taxAmount = Double.Parse(revMaxZReportResponse.Data.ZREPORTS[0].VATTOTALS[0].TAXAMOUNT) / 100.00;
                    }

                    revmaxzread.WriteLine("TAX AMOUNT     " + taxAmount.ToString("###,###,###,###,##0.00"));
                    revmaxzread.WriteLine("----------------------------------------");
                    // Only one VAT total is read, so the total tax line repeats the tax amount.
                    revmaxzread.WriteLine("TOTAL TAX      " + taxAmount.ToString("###,###,###,###,##0.00"));


                    revmaxzread.Close();


                }
               
            }
            catch (Exception ex)
            {

                string WorkingDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                String strErrorlogPath = WorkingDir + "\\WelteViaError.txt";

                System.IO.StreamWriter errorlog = new System.IO.StreamWriter(strErrorlogPath);
                errorlog.WriteLine(ex.ToString());
                errorlog.Close();

            }
        }


        /// <summary>
        /// Encodes the reply's QRcode at error-correction level Q with 7 pixels per module. The
        /// result is saved as a JPEG with a fixed name in the QRCOde folder, replacing the previous
        /// image. Nothing is caught here, so failures reach the caller's handler.
        /// </summary>
        internal void ResponseQRCodePicture(TransactionResponse response)
        {

            QRCodeGenerator qrGenerator = new QRCodeGenerator();
  
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(response.TransactionMResponse.QRcode, QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);

            Bitmap qrCodeImage = qrCode.GetGraphic(7);

            var qrCodeLocalPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "QRCOde");



            if (!Directory.Exists(qrCodeLocalPath))
            {
                Directory.CreateDirectory(qrCodeLocalPath);
            }

            var fileName = Path.Combine(qrCodeLocalPath, "WelteViaResponseQRCode.jpeg");

            qrCodeImage.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            qrCodeImage.Dispose();
            qrCode.Dispose();
            qrCodeData.Dispose();
            qrGenerator.Dispose();
        }

        /// <summary>
        /// Takes the same steps as the other overload, but for raw text from a QRCODE request; both
        /// write the same file, so the latest call's image is what remains.
        /// </summary>
        internal void ResponseQRCodePicture(string StrQRCode)
        {

            QRCodeGenerator qrGenerator = new QRCodeGenerator();

            QRCodeData qrCodeData = qrGenerator.CreateQrCode(StrQRCode, QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);

            Bitmap qrCodeImage = qrCode.GetGraphic(7);

            var qrCodeLocalPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "QRCOde");



            if (!Directory.Exists(qrCodeLocalPath))
            {
                Directory.CreateDirectory(qrCodeLocalPath);
            }

            var fileName = Path.Combine(qrCodeLocalPath, "WelteViaResponseQRCode.jpeg");

            qrCodeImage.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            qrCodeImage.Dispose();
            qrCode.Dispose();
            qrCodeData.Dispose();
            qrGenerator.Dispose();

        }


    }



    /// <summary>
    /// Top-level shape of an archived Z report. It repeats the reply fields of
    /// TransactionMResponse, but its Data is the class declared below, which holds ZREPORTS.
    /// </summary>
    public class WelteViaZformat3
    {

        public string Code { get; set; }

        public string Message { get; set; }

        public string QRcode { get; set; }

        public string VerificationCode { get; set; }

        public string VerificationLink { get; set; }

        public string DeviceID { get; set; }

        public string FiscalDay { get; set; }

        public Data Data { get; set; }
    }

    public class Data
    {
        /// <summary>
        /// PrintZread reads only the first element.
        /// </summary>
        public ZREPORT[] ZREPORTS { get; set; }
    }

    /// <summary>
    /// Every field is text; PrintZread parses DATE, TIME and the VAT totals itself.
    /// </summary>
    public class ZREPORT
    {
        public string Signature { get; set; }
        public string DATE { get; set; }
        public string TIME { get; set; }
        public HEADER HEADER { get; set; }
        public string VATNUM { get; set; }
        public string BPNUM { get; set; }
        public string TAXOFFICE { get; set; }
        public string Znumber { get; set; }
        public string EFDSERIAL { get; set; }
        public string REGISTRATIONDATE { get; set; }
        public string USER { get; set; }
        public string CURRENCY { get; set; }
        public TOTALS TOTALS { get; set; }
        public VATTOTAL[] VATTOTALS { get; set; }
    }

    public class HEADER
    {
        public string[] LINE { get; set; }
    }

    public class TOTALS
    {
        public string DAILYTOTALAMOUNT { get; set; }
        public string GROSS { get; set; }
        public string CORRECTIONS { get; set; }
        public string DISCOUNTS { get; set; }
        public string SURCHARGES { get; set; }
        public string TICKETSVOID { get; set; }
        public string TICKETSVOIDTOTAL { get; set; }
        public string TICKETSFISCAL { get; set; }
        public string TICKETSNONFISCAL { get; set; }
    }

    public class VATTOTAL
    {
        public string VATRATE { get; set; }
        /// <summary>
        /// PrintZread divides both amounts by 100 before printing.
        /// </summary>
        public string NETTAMOUNT { get; set; }
        public string TAXAMOUNT { get; set; }
    }



}
