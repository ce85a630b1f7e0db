/*
 * Loads the data the designer needs before ordering, running on a BackgroundWorker and reporting
 * percentage progress. It calls the order web service in a fixed sequence: products, then special
 * products for a coupon category if one was given, then discounts, then shipping costs. Each XML
 * reply is deserialized into a typed response, and its array is copied into one InitializerResult.
 * The first call that fails or returns an empty list ends the sequence, and its error code and
 * message are written into that same result.
 */
using System;
using PictureItPostageDesigner.CompleteOrderProxy;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace PictureItPostageDesigner
{
    public class Initializer : Worker
    {
        /// <summary>
        /// Null means there is no coupon category, so the special-products call is skipped and
        /// progress jumps from 25 to 55.
        /// </summary>
        private string _couponCategory;

        public Initializer(System.ComponentModel.BackgroundWorker backgroundWorker, string couponCategory)
            : base(backgroundWorker)
        {
            _couponCategory = couponCategory;
        }

        public override WorkerResult DoWork()
        {
            ErrorCode errorCode = ErrorCode.NoError;
            string errorMessage = String.Empty;
            // The result is created first and filled step by step. On failure it is still returned
            // with whatever lists earlier steps set, so callers must check ErrorCode before using
            // it.
            InitializerResult result = new InitializerResult(errorCode, errorMessage);

            XmlNode xmlResponse;
            QuatalixProductResponse productResponse;
            QuatalixDiscountResponse discountResponse;
            QuatalixShippingResponse shippingResponse;
            PictureItPostageDesigner.CompleteOrderProxy.Service1 service = null;
            StringReader reader = null;
            XmlSerializer serializer = null;

            try
            {
                // Initialize the order web service proxy object
                BackgroundWorker.ReportProgress(0, "Initializing order web service...");
                service = new PictureItPostageDesigner.CompleteOrderProxy.Service1(Globals.Instance.CompleteOrderServiceUrl);

                // Get the list of products
                BackgroundWorker.ReportProgress(5, "Getting list of products from Quatalix...");
                // Each web call blocks this background thread until its reply arrives.
                xmlResponse = service.GetPIPProducts();
                // process response:
                BackgroundWorker.ReportProgress(15, "Processing response...");
                // Each reply node is read again through its outer XML so that XmlSerializer can
                // map it onto the typed response class.
                reader = new StringReader(xmlResponse.OuterXml);
                serializer = new XmlSerializer(typeof(QuatalixProductResponse));
                productResponse = (QuatalixProductResponse)serializer.Deserialize(reader);
                result.QuatalixProducts = productResponse.QuatalixProducts;
                productResponse = null;
                serializer = null;
                // A missing or empty product list counts as failure and skips every later step.
                if (result.QuatalixProducts == null || result.QuatalixProducts.Length == 0)
                {
                    throw new PictureItPostageDesignerException(ErrorCode.NoPIPProductsRetrieved);
                }
                BackgroundWorker.ReportProgress(25, "Product list retrieved successfully!");

                // Get the special products, if any
                if (_couponCategory != null)
                {
                    BackgroundWorker.ReportProgress(30, "Getting list of special products from Quatalix...");
                    xmlResponse = service.GetSpecialProducts(_couponCategory);
                    // process response:
                    BackgroundWorker.ReportProgress(40, "Processing response...");
                    reader = new StringReader(xmlResponse.OuterXml);
                    serializer = new XmlSerializer(typeof(QuatalixProductResponse));
                    productResponse = (QuatalixProductResponse)serializer.Deserialize(reader);
                    result.SpecialProducts = productResponse.QuatalixProducts;
                    productResponse = null;
                    serializer = null;
                    // When a category was given, an empty special-products list is an error rather
                    // than being ignored.
                    if (result.SpecialProducts == null || result.SpecialProducts.Length == 0)
                    {
                        throw new PictureItPostageDesignerException(ErrorCode.NoSpecialProductsRetrieved);
                    }
                    BackgroundWorker.ReportProgress(50, "Special product list retrieved successfully!");
                }

                // Get the list of discounts
                BackgroundWorker.ReportProgress(55, "Getting list of discounts from Quatalix...");
                xmlResponse = service.GetPIPDiscounts();
                // process response:
                BackgroundWorker.ReportProgress(65, "Processing response...");
                reader = new StringReader(xmlResponse.OuterXml);
                serializer = new XmlSerializer(typeof(QuatalixDiscountResponse));
                discountResponse = (QuatalixDiscountResponse)serializer.Deserialize(reader);
                result.QuatalixDiscounts = discountResponse.QuatalixDiscounts;
                // The value is compared with "true" ignoring case, so "True" or "TRUE" give true
                // and anything else gives false. A missing element leaves FreeShipping at its
                // existing value.
                if (discountResponse.FreeShipping != null)
                {
                    result.FreeShipping = discountResponse.FreeShipping.ToLower() == "true";
                }
                discountResponse = null;
                serializer = null;
                // The free-shipping flag is already stored by the time an empty discount list
                // fails this step.
                if (result.QuatalixDiscounts == null || result.QuatalixDiscounts.Length == 0)
                {
                    throw new PictureItPostageDesignerException(ErrorCode.NoPIPDiscountsRetrieved);
                }
                BackgroundWorker.ReportProgress(75, "Discount list retrieved successfully!");

                // Get the shipping costs
                BackgroundWorker.ReportProgress(80, "Getting shipping costs from Quatalix...");
                xmlResponse = service.GetPIPShippingCosts();
                // process response
                BackgroundWorker.ReportProgress(90, "Processing response...");
                reader = new StringReader(xmlResponse.OuterXml);
                serializer = new XmlSerializer(typeof(QuatalixShippingResponse));
                shippingResponse = (QuatalixShippingResponse)serializer.Deserialize(reader);
                result.QuatalixShippingCosts = shippingResponse.QuatalixShippingCosts;
                shippingResponse = null;
                serializer = null;
                if (result.QuatalixShippingCosts == null || result.QuatalixShippingCosts.Length == 0)
                {
                    throw new PictureItPostageDesignerException(ErrorCode.NoPIPShippingCostsRetrieved);
                }
                BackgroundWorker.ReportProgress(100, "Shipping costs retrieved successfully!");
            }
            catch (PictureItPostageDesignerException e)
            {
                // Exceptions raised here with a specific code keep that code. Any other exception,
                // such as a network or XML error, becomes InternalPictureItPostageDesignerError
                // with its own message.
                errorCode = (ErrorCode)e.ErrorCode;
                errorMessage = e.Message;
            }
            catch (Exception e)
            {
                errorCode = ErrorCode.InternalPictureItPostageDesignerError;
                errorMessage = e.Message;
            }
            finally
            {
                // Runs on both success and failure, closing the last reader and disposing the
                // service proxy.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
                if (service != null)
                {
                    service.Dispose();
                    service = null;
                }
            }

            // Copies the outcome into the result; on success these are still NoError and an empty
            // message.
            result.ErrorCode = errorCode;
            result.ErrorMessage = errorMessage;

            return result;
        }
    }
}
