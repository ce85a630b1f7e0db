/*
 * Tests the pieces that place an order. CouponProcessor and OrderProcessor run against a
 * StubServer started for one call, AddressVerification runs against a one-shot HTTP listener that
 * returns a fixed reply, and the order request type is checked on its own by parsing its XML.
 * Workers run synchronously through DoWork on the test thread and are judged by their result's
 * ErrorCode, with ErrorMessage shown when an assert fails. The order test reads back the files the
 * server writes to its orders folder, and the stamp image comes from a DesignerWindow holding a
 * 400 × 300 picture.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using PictureItPostageDesigner;
using Xunit;

namespace PictureItPostageDesigner.Tests
{
    // Coupons, address verification and orders. The workers reach the stand-in server on the port
    // that App.config names, so these tests share the ServicesTests collection.
    [Collection("Stub server")]
    public class OrderingTests
    {
        private const int Port = 8642;

        /// <summary>
        /// Starts the server for a single DoWork call and stops it in the finally block, so the
        /// port is free again even when the worker throws. The coupon tests pass the temp folder
        /// itself, while the order test passes a fresh folder that it then reads and deletes.
        /// </summary>
        private static WorkerResult _RunWithServer(Worker worker, string ordersFolder)
        {
            StubServer.Server server = StubServer.Server.Start(Port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"), ordersFolder);
            try
            {
                return worker.DoWork();
            }
            finally
            {
                server.Stop();
            }
        }

        /// <summary>
        /// The street is written in mixed case, so an upper-case street in a result shows it went
        /// through verification; only state and ZIP vary between calls.
        /// </summary>
        private static Address _Address(string state, string zipCode)
        {
            Address address = new Address();
            address.FirstName = "Ann";
            address.LastName = "Lee";
            address.Email = "ann@example.com";
            address.AddressLine1 = "12 Main St";
            address.City = "Albany";
            address.State = state;
            address.ZipCode = zipCode;
            return address;
        }

        // Verifies the address against a one-request server that answers with the given reply.
        private static Address _ValidateWithReply(string reply)
        {
            // Binding to port 0 lets the system pick a free port, which is read back and released
            // so the HttpListener prefix can claim it.
            TcpListener portFinder = new TcpListener(IPAddress.Loopback, 0);
            portFinder.Start();
            int port = ((IPEndPoint)portFinder.LocalEndpoint).Port;
            portFinder.Stop();

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            try
            {
                // Serves exactly one request on a pool thread: it writes the reply as UTF-8 and
                // closes the response, which ends the body. A prefix on the root matches every
                // path, so the path given to AddressVerification only has to start with it.
                Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                });
                return new AddressVerification("http://localhost:" + port + "/isapi/isapiZIPxml.dll").ValidateAddress(_Address("NY", "12207"));
            }
            finally
            {
                // Closing the listener in finally frees the port even when ValidateAddress throws,
                // as the return-code tests expect it to.
                listener.Close();
            }
        }

        // The main window's stamps with a picture, as the order dialog receives the current one.
        private static DesignerWindow _DesignerWindowWithPicture()
        {
            DesignerWindow window = new DesignerWindow();
            window.Designer.Image = StampDesignerTests.Picture(400, 300, Color.Blue);
            return window;
        }

        [Fact]
        public void AValidCouponIsReturnedForTheOrder()
        {
            // SAVE5 with no category is the same coupon OrderDialogTests applies, and here it must
            // come back as a 5.00 order discount.
            CouponProcessorResult result = (CouponProcessorResult)_RunWithServer(new CouponProcessor(ServicesTests.NewBackgroundWorker(), "SAVE5", null), Path.GetTempPath());

            Assert.True(result.ErrorCode == ErrorCode.NoError, result.ErrorMessage);
            Assert.Equal("ORDERMN", result.QuatalixCouponResponse.DiscountCode);
            Assert.Equal(5.00m, result.QuatalixCouponResponse.CouponDiscount);
        }

        [Theory]
        [InlineData("NOSUCH", null)]
        [InlineData("OLD10", null)]
        [InlineData("STOPPED", null)]
        [InlineData("PACK1", "HOLIDAY")]
        public void UnknownExpiredInactiveOrOtherCategoryCouponsAreRefused(string couponCode, string category)
        {
            // Each row, whatever makes it invalid, must give the single InvalidOrExpiredCouponCode
            // error; the last row pairs a coupon with a category name.
            WorkerResult result = _RunWithServer(new CouponProcessor(ServicesTests.NewBackgroundWorker(), couponCode, category), Path.GetTempPath());

            Assert.Equal(ErrorCode.InvalidOrExpiredCouponCode, result.ErrorCode);
        }

        [Fact]
        public void AnOrderIsSentWithTheVerifiedAddressAndTheStampImage()
        {
            // A fresh folder for each run, deleted with its contents at the end, holds what the
            // server writes: one order file named after the returned order number and one PNG
            // image.
            string ordersFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                using (DesignerWindow window = _DesignerWindowWithPicture())
                {
                    OrderInfo orderInfo = new OrderInfo(window.LandscapeStamp);
                    orderInfo.BillingAddress = _Address("NY", "12207");
                    orderInfo.ShippingAddress = _Address("NY", "12207");

                    OrderProcessorResult result = (OrderProcessorResult)_RunWithServer(new OrderProcessor(ServicesTests.NewBackgroundWorker(), orderInfo), ordersFolder);

                    Assert.True(result.ErrorCode == ErrorCode.NoError, result.ErrorMessage);
                    XmlDocument order = new XmlDocument();
                    order.Load(Path.Combine(ordersFolder, "order-" + result.QuatalixIBIResponse.OrderNumber + ".xml"));
                    // The saved order's ERN attribute must match the response's, tying the file to
                    // this reply. The upper-case street and a nine-digit ZIP, the five given plus
                    // four more, show the shipping address was verified before it was sent.
                    Assert.Equal(result.QuatalixIBIResponse.ERN, order.DocumentElement.GetAttribute("ERN"));
                    Assert.Equal("12 MAIN ST", order.SelectSingleNode("/QuatalixIBIRequest/ShipToAddress").InnerText);
                    Assert.Matches("^12207[0-9]{4}$", order.SelectSingleNode("/QuatalixIBIRequest/ShipToZIP").InnerText);
                    Assert.Single(Directory.GetFiles(ordersFolder, "*.png"));
                }
            }
            finally
            {
                Directory.Delete(ordersFolder, true);
            }
        }

        [Theory]
        [InlineData(10, ErrorCode.DialAZipInvalidAddress)]
        [InlineData(11, ErrorCode.DialAZipInvalidZipCode)]
        [InlineData(12, ErrorCode.DialAZipInvalidStateCode)]
        [InlineData(13, ErrorCode.DialAZipInvalidCity)]
        [InlineData(21, ErrorCode.DialAZipAddressNotFound)]
        [InlineData(22, ErrorCode.DialAZipMultipleMatchesTooAmbiguious)]
        [InlineData(25, ErrorCode.DialAZipStreetAddressNotMatch)]
        [InlineData(32, ErrorCode.UnknownDialAZipReturnCode)]
        public void AddressVerificationReturnCodesBecomeTheirErrors(int returnCode, ErrorCode errorCode)
        {
            // Each return code in the reply maps to its own ErrorCode, and 32 here maps to the
            // unknown-code error. The exception carries the code as an int, so the enum is cast
            // for the comparison.
            PictureItPostageDesignerException ex = Assert.Throws<PictureItPostageDesignerException>(
                () => _ValidateWithReply("<Dial-A-ZIP_Response><ReturnCode>" + returnCode + "</ReturnCode></Dial-A-ZIP_Response>"));

            Assert.Equal((int)errorCode, ex.ErrorCode);
        }

        [Fact]
        public void AMatchedAddressKeepsTheNamesAndGetsTheZipPlus4()
        {
            // Code 31 with address fields: the names and email come from the given address and the
            // street from the reply. An absent second line becomes an empty string, and ZIP5 and
            // Plus4 are joined with a hyphen, so 12207 and 1234 give 12207-1234.
            Address address = _ValidateWithReply("<Dial-A-ZIP_Response><ReturnCode>31</ReturnCode><AddrLine1>12 MAIN ST</AddrLine1><City>ALBANY</City><State>NY</State><ZIP5>12207</ZIP5><Plus4>1234</Plus4></Dial-A-ZIP_Response>");

            Assert.Equal("Ann", address.FirstName);
            Assert.Equal("ann@example.com", address.Email);
            Assert.Equal("12 MAIN ST", address.AddressLine1);
            Assert.Equal(String.Empty, address.AddressLine2);
            Assert.Equal("12207-1234", address.ZipCode);

            // A reply that is not XML at all gives FailedVerifyingAddress instead of a return-code
            // error.
            PictureItPostageDesignerException ex = Assert.Throws<PictureItPostageDesignerException>(() => _ValidateWithReply("Server busy"));
            Assert.Equal((int)ErrorCode.FailedVerifyingAddress, ex.ErrorCode);
        }

        [Fact]
        public void TheOrderRequestCarriesTheOrderAndTheFinalStampImage()
        {
            using (DesignerWindow window = _DesignerWindowWithPicture())
            {
                OrderInfo orderInfo = new OrderInfo(window.LandscapeStamp);
                // Built without a server: each value set here must appear as the text of its own
                // element, decimals with a point as in 35.93 and the order type by its enum name.
                orderInfo.Quantity = 40;
                orderInfo.OrderTotal = 35.93m;
                orderInfo.CouponCode = "SAVE5";
                orderInfo.OrderType = OrderType.Commercial;
                orderInfo.BillingAddress = _Address("CA", "95050");
                orderInfo.ShippingAddress = _Address("NY", "12207");
                orderInfo.PaymentInfo.CreditCard = "Visa";
                orderInfo.PaymentInfo.CreditCardNo = "4111111111111111";
                orderInfo.PaymentInfo.CCExpirationMonth = 7;
                orderInfo.PaymentInfo.CCExpirationYear = 2030;

                XmlDocument request = new XmlDocument();
                request.LoadXml(new QuatalixIBIRequest(orderInfo).ToXml());
                XmlElement root = request.DocumentElement;

                Assert.Equal("QuatalixIBIRequest", root.Name);
                Assert.Equal("40", root["Quantity"].InnerText);
                Assert.Equal("35.93", root["OrderTotal"].InnerText);
                Assert.Equal("SAVE5", root["CouponCode"].InnerText);
                Assert.Equal("Commercial", root["OrderType"].InnerText);
                // BillToZIP from the CA billing address and ShipToState from the NY shipping
                // address show that each address goes to its own elements.
                Assert.Equal("95050", root["BillToZIP"].InnerText);
                Assert.Equal("NY", root["ShipToState"].InnerText);
                Assert.Equal("4111111111111111", root["CreditCardNo"].InnerText);
                Assert.Equal("2030", root["CCExpirationYear"].InnerText);
                // The stamp travels as Base64 of a PNG of the final image; 450 × 360 is the
                // landscape final size that StampDesignerTests also checks.
                using (Bitmap image = new Bitmap(new MemoryStream(Convert.FromBase64String(root["StampImage"].InnerText))))
                {
                    Assert.Equal(ImageFormat.Png, image.RawFormat);
                    Assert.Equal(new Size(450, 360), image.Size);
                }
            }
        }
    }
}
