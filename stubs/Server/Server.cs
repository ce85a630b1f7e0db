/*
 * Stand-in for the outside services the designer talks to: the order web service
 * (/CompleteOrder/Service1.asmx), the version web service (/VersionControl/VersionControl.asmx),
 * both as SOAP 1.1 document/literal, and the Dial-A-ZIP address verification service
 * (/isapi/isapiZIPxml.dll). It listens on localhost only and serves its products, special
 * products, discounts, shipping costs, coupons and version from a data file (data.xml), read again
 * for every request. Orders are numbered and saved, with their decoded stamp image, in an orders
 * folder. Address verification has no address database: it checks the form of the address only.
 *
 *   mono Server.exe [--port 8642] [--data path] [--orders dir]
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml;

namespace StubServer
{
    public class Program
    {
        public static int Main(string[] args)
        {
            int port = 8642;
            string dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml");
            string ordersFolder = "orders";

            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length)
                {
                    port = int.Parse(args[++i]);
                }
                else if (args[i] == "--data" && i + 1 < args.Length)
                {
                    dataFile = args[++i];
                }
                else if (args[i] == "--orders" && i + 1 < args.Length)
                {
                    ordersFolder = args[++i];
                }
                else
                {
                    Console.Error.WriteLine("usage: mono Server.exe [--port 8642] [--data path] [--orders dir]");
                    return 1;
                }
            }

            Server server = Server.Start(port, dataFile, ordersFolder);

            Console.WriteLine("Listening on http://localhost:{0}/", port);
            Console.WriteLine("  order service:        http://localhost:{0}/CompleteOrder/Service1.asmx", port);
            Console.WriteLine("  version service:      http://localhost:{0}/VersionControl/VersionControl.asmx", port);
            Console.WriteLine("  address verification: http://localhost:{0}/isapi/isapiZIPxml.dll", port);
            Console.WriteLine("Data file: {0}", Path.GetFullPath(dataFile));
            Console.WriteLine("Saving orders in {0}", server.OrdersFolder);

            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    public class Server
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNamespace = "http://tempuri.org/";

        private static readonly string[] StateCodes =
        {
            "AL", "AK", "AZ", "AR", "CA", "CO", "CT", "DE", "DC", "FL", "GA", "HI", "ID", "IL", "IN",
            "IA", "KS", "KY", "LA", "ME", "MD", "MA", "MI", "MN", "MS", "MO", "MT", "NE", "NV", "NH",
            "NJ", "NM", "NY", "NC", "ND", "OH", "OK", "OR", "PA", "RI", "SC", "SD", "TN", "TX", "UT",
            "VT", "VA", "WA", "WV", "WI", "WY", "AS", "GU", "MP", "PR", "VI", "AA", "AE", "AP"
        };

        private readonly HttpListener _listener;
        private readonly Thread _thread;
        private readonly string _dataFile;
        private readonly string _ordersFolder;
        private int _lastOrderNumber;

        private Server(int port, string dataFile, string ordersFolder)
        {
            _dataFile = Path.GetFullPath(dataFile);
            _ordersFolder = Path.GetFullPath(ordersFolder);
            Directory.CreateDirectory(_ordersFolder);

            // Numbering goes on from the orders already in the folder.
            _lastOrderNumber = 100000;
            foreach (string file in Directory.GetFiles(_ordersFolder, "order-*.xml"))
            {
                int number;
                if (int.TryParse(Path.GetFileNameWithoutExtension(file).Substring(6), out number) && number > _lastOrderNumber)
                {
                    _lastOrderNumber = number;
                }
            }

            _listener = new HttpListener();
            _listener.Prefixes.Add(String.Format("http://localhost:{0}/", port));
            _thread = new Thread(_Run);
            _thread.IsBackground = true;
        }

        /// <summary>
        /// Starts serving on localhost at the given port; returns once it listens.
        /// </summary>
        public static Server Start(int port, string dataFile, string ordersFolder)
        {
            Server server = new Server(port, dataFile, ordersFolder);
            server._listener.Start();
            server._thread.Start();
            return server;
        }

        public string OrdersFolder
        {
            get { return _ordersFolder; }
        }

        public void Stop()
        {
            _listener.Close();
            _thread.Join();
        }

        private void _Run()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    // The listener was stopped.
                    return;
                }

                try
                {
                    _Handle(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("{0} {1}: {2}", context.Request.HttpMethod, context.Request.Url.AbsolutePath, ex.Message);
                    try
                    {
                        _Reply(context, 500, "text/plain; charset=utf-8", ex.Message);
                    }
                    catch (Exception)
                    {
                        // The client is gone.
                    }
                }
            }
        }

        private void _Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath.ToLowerInvariant();
            string body;

            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            // Each reply closes its connection, so that clients never reuse one of a stopped server.
            context.Response.KeepAlive = false;

            // Only POST requests reach the two SOAP services here, and a GET of either .asmx path
            // gets 404. ASP.NET, by contrast, answers a GET of an .asmx page with a service help
            // page, and with ?WSDL with the service description.
            if (path == "/completeorder/service1.asmx" && request.HttpMethod == "POST")
            {
                _HandleSoap(context, body, _OrderServiceCall);
            }
            else if (path == "/versioncontrol/versioncontrol.asmx" && request.HttpMethod == "POST")
            {
                _HandleSoap(context, body, _VersionServiceCall);
            }
            else if (path == "/isapi/isapizipxml.dll" && request.HttpMethod == "POST")
            {
                _Reply(context, 200, "text/xml; charset=utf-8", _VerifyAddress(body));
            }
            else if (path == "/download")
            {
                XmlElement version = (XmlElement)_LoadData().SelectSingleNode("/StubData/Version");
                _Reply(context, 200, "text/html; charset=utf-8", String.Format(
                    "<html><body><h1>PictureItPostage Designer {0}</h1><p>This stand-in server has no installer to download.</p></body></html>",
                    HttpUtility.HtmlEncode(_Text(version, "CurrentVersion"))));
            }
            else
            {
                _Reply(context, 404, "text/plain; charset=utf-8", "Not found: " + request.Url.AbsolutePath);
            }
        }

        private delegate XmlElement SoapCall(string method, XmlElement parameters);

        /// <summary>
        /// Reads a SOAP 1.1 request, lets the service answer it, and wraps the answer as
        /// MethodResponse/MethodResult in the service namespace. Faults go back with status 500.
        /// </summary>
        private void _HandleSoap(HttpListenerContext context, string body, SoapCall call)
        {
            XmlDocument envelope = new XmlDocument();
            XmlElement reply = envelope.CreateElement("soap", "Envelope", SoapNamespace);
            XmlElement replyBody = envelope.CreateElement("soap", "Body", SoapNamespace);
            envelope.AppendChild(envelope.CreateXmlDeclaration("1.0", "utf-8", null));
            envelope.AppendChild(reply);
            reply.AppendChild(replyBody);
            int status = 200;

            try
            {
                XmlDocument requestDocument = new XmlDocument();
                requestDocument.LoadXml(body);
                XmlNamespaceManager namespaces = new XmlNamespaceManager(requestDocument.NameTable);
                namespaces.AddNamespace("soap", SoapNamespace);
                XmlElement parameters = (XmlElement)requestDocument.SelectSingleNode("/soap:Envelope/soap:Body/*", namespaces);
                if (parameters == null)
                {
                    throw new InvalidOperationException("The request has no SOAP body.");
                }
                // The method is taken from the local name of the first element in the SOAP body,
                // and the SOAPAction header is never read. An ASP.NET web service, by contrast,
                // routes requests on SOAPAction by default.
                string method = parameters.LocalName;

                XmlElement result = call(method, parameters);
                Console.WriteLine("{0} {1}", context.Request.Url.AbsolutePath, method);

                XmlElement methodResponse = envelope.CreateElement(method + "Response", ServiceNamespace);
                XmlElement methodResult = envelope.CreateElement(method + "Result", ServiceNamespace);
                methodResult.AppendChild(envelope.ImportNode(result, true));
                methodResponse.AppendChild(methodResult);
                replyBody.AppendChild(methodResponse);
            }
            catch (Exception ex)
            {
                status = 500;
                XmlElement fault = envelope.CreateElement("soap", "Fault", SoapNamespace);
                _Add(fault, "faultcode", "soap:Server");
                _Add(fault, "faultstring", ex.Message);
                replyBody.AppendChild(fault);
                Console.Error.WriteLine("{0}: {1}", context.Request.Url.AbsolutePath, ex.Message);
            }

            _Reply(context, status, "text/xml; charset=utf-8", envelope.OuterXml);
        }

        private XmlElement _OrderServiceCall(string method, XmlElement parameters)
        {
            XmlDocument data = _LoadData();
            XmlElement result;

            switch (method)
            {
                case "GetPIPProducts":
                    result = _NewElement("QuatalixProductResponse");
                    _CopyAll(result, data.SelectNodes("/StubData/Products/Product"));
                    break;

                case "GetSpecialProducts":
                    string category = _Parameter(parameters, "category");
                    result = _NewElement("QuatalixProductResponse");
                    foreach (XmlElement group in data.SelectNodes("/StubData/SpecialProducts"))
                    {
                        if (group.GetAttribute("Category") == category)
                        {
                            _CopyAll(result, group.SelectNodes("Product"));
                        }
                    }
                    break;

                case "GetPIPDiscounts":
                    XmlElement discounts = (XmlElement)data.SelectSingleNode("/StubData/Discounts");
                    result = _NewElement("QuatalixDiscountResponse");
                    _CopyAll(result, discounts.SelectNodes("Discount"));
                    _Add(result, "FreeShipping", discounts.GetAttribute("FreeShipping"));
                    break;

                case "GetPIPShippingCosts":
                    result = _NewElement("QuatalixShippingResponse");
                    _CopyAll(result, data.SelectNodes("/StubData/ShippingCosts/ShipCost"));
                    break;

                case "GetCouponInfo":
                    return _GetCouponInfo(data, _Parameter(parameters, "couponCode"));

                case "MethodOrderIn":
                    return _MethodOrderIn(_Parameter(parameters, "request"));

                default:
                    throw new InvalidOperationException("The order service has no method " + method + ".");
            }

            _Add(result, "ServerName", Environment.MachineName);
            return result;
        }

        private XmlElement _VersionServiceCall(string method, XmlElement parameters)
        {
            if (method != "CheckVersion")
            {
                throw new InvalidOperationException("The version service has no method " + method + ".");
            }

            Console.WriteLine("Version check from {0}", _Parameter(parameters, "version"));

            XmlElement version = (XmlElement)_LoadData().SelectSingleNode("/StubData/Version");
            XmlElement result = _NewElement("CheckVersionResponse");
            _Add(result, "CurrentVersion", _Text(version, "CurrentVersion"));
            _Add(result, "MinimumVersion", _Text(version, "MinimumVersion"));
            _Add(result, "CurrentVersionDownloadUrl", _Text(version, "CurrentVersionDownloadUrl"));
            return result;
        }

        /// <summary>
        /// Looks the code up exactly as the data writes it. An unknown code answers DiscountID 0.
        /// </summary>
        private XmlElement _GetCouponInfo(XmlDocument data, string couponCode)
        {
            XmlElement coupon = null;
            foreach (XmlElement candidate in data.SelectNodes("/StubData/Coupons/Coupon"))
            {
                if (_Text(candidate, "CouponCode") == couponCode)
                {
                    coupon = candidate;
                    break;
                }
            }

            XmlElement result = _NewElement("QuatalixCouponResponse");
            if (coupon != null)
            {
                foreach (string field in new string[] { "CouponCode", "Category", "CouponDiscount", "DiscountCode", "DiscountID", "Active", "Expiration" })
                {
                    _Add(result, field, _Text(coupon, field));
                }
            }
            else
            {
                _Add(result, "CouponCode", couponCode);
                _Add(result, "Category", String.Empty);
                _Add(result, "CouponDiscount", "0");
                _Add(result, "DiscountCode", String.Empty);
                _Add(result, "DiscountID", "0");
                _Add(result, "Active", "N");
                _Add(result, "Expiration", String.Empty);
            }
            _Add(result, "TimeStamp", DateTime.Now.ToString("s", CultureInfo.InvariantCulture));
            return result;
        }

        /// <summary>
        /// Reads a QuatalixIBIRequest, gives it the next order number and an image number (ERN),
        /// and saves it with its decoded stamp image. A request it cannot read is answered with a
        /// Status element.
        /// </summary>
        private XmlElement _MethodOrderIn(string request)
        {
            XmlDocument order = new XmlDocument();
            byte[] image = null;

            try
            {
                order.LoadXml(request);
            }
            catch (Exception ex)
            {
                return _Status("QuatalixIBIResponse", "The order request is not valid XML: " + ex.Message);
            }
            if (order.DocumentElement.LocalName != "QuatalixIBIRequest")
            {
                return _Status("QuatalixIBIResponse", "The order request is not a QuatalixIBIRequest.");
            }
            foreach (XmlNode node in order.DocumentElement.ChildNodes)
            {
                if (node is XmlElement && node.LocalName.IndexOf("Image") != -1 && node.InnerText.Trim().Length > 0)
                {
                    try
                    {
                        image = Convert.FromBase64String(node.InnerText.Trim());
                    }
                    catch (FormatException)
                    {
                        return _Status("QuatalixIBIResponse", "The stamp image in " + node.LocalName + " is not valid base64.");
                    }
                    break;
                }
            }
            if (image == null)
            {
                return _Status("QuatalixIBIResponse", "The order request has no stamp image.");
            }

            int orderNumber = ++_lastOrderNumber;
            int ern = 7000000 + orderNumber;

            order.DocumentElement.SetAttribute("OrderNumber", orderNumber.ToString());
            order.DocumentElement.SetAttribute("ERN", ern.ToString());
            order.DocumentElement.SetAttribute("Received", DateTime.Now.ToString("s", CultureInfo.InvariantCulture));
            order.Save(Path.Combine(_ordersFolder, "order-" + orderNumber + ".xml"));
            File.WriteAllBytes(Path.Combine(_ordersFolder, "order-" + orderNumber + "-" + ern + _ImageExtension(image)), image);
            Console.WriteLine("Order {0} (ERN {1}) saved in {2}", orderNumber, ern, _ordersFolder);

            XmlElement result = _NewElement("QuatalixIBIResponse");
            _Add(result, "OrderNumber", orderNumber.ToString());
            _Add(result, "ERN", ern.ToString());
            return result;
        }

        private static string _ImageExtension(byte[] image)
        {
            if (image.Length >= 4 && image[0] == 0x89 && image[1] == 'P' && image[2] == 'N' && image[3] == 'G')
            {
                return ".png";
            }
            if (image.Length >= 2 && image[0] == 0xFF && image[1] == 0xD8)
            {
                return ".jpg";
            }
            if (image.Length >= 2 && image[0] == 'B' && image[1] == 'M')
            {
                return ".bmp";
            }
            if (image.Length >= 3 && image[0] == 'G' && image[1] == 'I' && image[2] == 'F')
            {
                return ".gif";
            }
            if (image.Length >= 2 && ((image[0] == 'I' && image[1] == 'I') || (image[0] == 'M' && image[1] == 'M')))
            {
                return ".tif";
            }
            return ".bin";
        }

        /// <summary>
        /// Checks the form of an address posted as input=(URL-encoded VERIFYAddress XML) and
        /// answers a Dial-A-ZIP_Response: 31 when it is complete, else 10 (no street line), 11
        /// (ZIP), 12 (state) or 13 (city).
        /// </summary>
        private string _VerifyAddress(string body)
        {
            string input = null;
            foreach (string pair in body.Split('&'))
            {
                if (pair.StartsWith("input="))
                {
                    input = HttpUtility.UrlDecode(pair.Substring(6));
                }
            }

            XmlDocument request = new XmlDocument();
            request.LoadXml(input);
            XmlElement root = request.DocumentElement;
            string line1 = HttpUtility.UrlDecode(_Text(root, "ADDRESS1")).Trim().ToUpperInvariant();
            string line2 = HttpUtility.UrlDecode(_Text(root, "ADDRESS2")).Trim().ToUpperInvariant();
            string lastLine = HttpUtility.UrlDecode(_Text(root, "ADDRESS3")).Trim().ToUpperInvariant();

            // The last line is "City ST 12345": the ZIP last, the state before it, the city first.
            string[] words = lastLine.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string zip = words.Length >= 1 ? words[words.Length - 1] : String.Empty;
            string state = words.Length >= 2 ? words[words.Length - 2] : String.Empty;
            string city = words.Length >= 3 ? String.Join(" ", words, 0, words.Length - 2) : String.Empty;
            if (zip.Length == 10 && zip[5] == '-')
            {
                zip = zip.Substring(0, 5);
            }

            int returnCode;
            if (line1.Length == 0 && line2.Length == 0)
            {
                returnCode = 10;
            }
            else if (!Regex.IsMatch(zip, "^[0-9]{5}$"))
            {
                returnCode = 11;
            }
            else if (Array.IndexOf(StateCodes, state) == -1)
            {
                returnCode = 12;
            }
            else if (!Regex.IsMatch(city, "^[A-Z][A-Z .'-]*$"))
            {
                returnCode = 13;
            }
            else
            {
                returnCode = 31;
            }

            // No address database: the +4 code is a number derived from the street and ZIP.
            int plus4 = 0;
            foreach (char c in line1 + line2 + zip)
            {
                plus4 = (plus4 * 31 + c) % 10000;
            }

            XmlElement result = _NewElement("Dial-A-ZIP_Response");
            _Add(result, "ReturnCode", returnCode.ToString());
            _Add(result, "AddrLine1", line1);
            _Add(result, "AddrLine2", line2);
            _Add(result, "City", city);
            _Add(result, "State", state);
            _Add(result, "ZIP5", zip);
            _Add(result, "Plus4", returnCode == 31 ? plus4.ToString("D4") : String.Empty);
            Console.WriteLine("Address verification: {0}", returnCode);
            return result.OuterXml;
        }

        private XmlDocument _LoadData()
        {
            XmlDocument data = new XmlDocument();
            data.Load(_dataFile);
            return data;
        }

        private static string _Parameter(XmlElement parameters, string name)
        {
            foreach (XmlNode node in parameters.ChildNodes)
            {
                if (node is XmlElement && node.LocalName == name)
                {
                    return node.InnerText;
                }
            }
            return null;
        }

        private static string _Text(XmlElement element, string name)
        {
            XmlNode node = element.SelectSingleNode(name);
            return node != null ? node.InnerText : String.Empty;
        }

        private static XmlElement _NewElement(string name)
        {
            return new XmlDocument().CreateElement(name);
        }

        private static XmlElement _Status(string name, string message)
        {
            XmlElement result = _NewElement(name);
            _Add(result, "Status", message);
            Console.Error.WriteLine("Order refused: {0}", message);
            return result;
        }

        private static void _Add(XmlElement parent, string name, string text)
        {
            XmlElement child = parent.OwnerDocument.CreateElement(name);
            child.InnerText = text;
            parent.AppendChild(child);
        }

        private static void _CopyAll(XmlElement parent, XmlNodeList nodes)
        {
            foreach (XmlNode node in nodes)
            {
                parent.AppendChild(parent.OwnerDocument.ImportNode(node, true));
            }
        }

        private static void _Reply(HttpListenerContext context, int status, string contentType, string text)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
