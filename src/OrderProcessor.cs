/*
 * Submits an order as a background job and reports percentage progress through the
 * BackgroundWorker. It builds a request from the order data and replaces the shipping address with
 * the one returned by address verification, refusing the order if the verified state differs. It
 * then posts the request XML to the order web service and deserializes the reply. Every failure is
 * caught and returned as an error code and message in an OrderProcessorResult, whose response
 * stays null unless the whole sequence succeeded.
 */
using System;
using System.Diagnostics;
using PictureItPostageDesigner.CompleteOrderProxy;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace PictureItPostageDesigner
{
    public class OrderProcessor : Worker
    {
        private OrderInfo _orderInfo;

        public OrderProcessor(System.ComponentModel.BackgroundWorker backgroundWorker, OrderInfo orderInfo)
            : base(backgroundWorker)
        {
            _orderInfo = orderInfo;
        }

        public override WorkerResult DoWork()
        {
            ErrorCode errorCode = ErrorCode.NoError;
            string errorMessage = String.Empty;
            QuatalixIBIResponse quatalixIBIResponse = null;

            PictureItPostageDesigner.CompleteOrderProxy.Service1 service = null;
            StringReader reader = null;
            XmlNode xmlResponse;
            XmlSerializer serializer = null;

            try
            {
                // The request is built before verification so that its ShipToState, taken from the
                // order, can be compared with the verified state.
                QuatalixIBIRequest quatalixIBIRequest = new QuatalixIBIRequest(_orderInfo);

                // verify shipping address
                BackgroundWorker.ReportProgress(0, "Verifying shipping address...");
                Address address = this._VerifyAddress();
                // A verified address in another state stops the order, and the verified state is
                // passed to the exception.
                if (address.State != quatalixIBIRequest.ShipToState)
                {
                    throw new PictureItPostageDesignerException(ErrorCode.VerifiedShipToStateMismatch, address.State);
                }
                // The verified lines, city, state and ZIP replace what the user typed. Hyphens are
                // removed, so "11111-2222" is sent as "111112222", and the same ZIP goes to
                // EndUserZIP.
                quatalixIBIRequest.ShipToAddress = address.AddressLine1;
                quatalixIBIRequest.ShipToAddress2 = address.AddressLine2;
                quatalixIBIRequest.ShipToCity = address.City;
                quatalixIBIRequest.ShipToState = address.State;
                quatalixIBIRequest.ShipToZIP = address.ZipCode.Replace("-", "");
                quatalixIBIRequest.EndUserZIP = address.ZipCode.Replace("-", "");

                // Send our order request to the web service
                BackgroundWorker.ReportProgress(25, "Initializing order web service...");
                service = new PictureItPostageDesigner.CompleteOrderProxy.Service1(Globals.Instance.CompleteOrderServiceUrl);
                BackgroundWorker.ReportProgress(35, "Preparing order request...");
                string request = quatalixIBIRequest.ToXml();
                BackgroundWorker.ReportProgress(40, "Submitting order to Quatalix...");

                xmlResponse = service.MethodOrderIn(request);

                // Process response
                BackgroundWorker.ReportProgress(60, "Processing response...");
                // The reader is created before the status check so that the finally block closes
                // it on that path as well.
                reader = new StringReader(xmlResponse.OuterXml);
                // A reply whose inner XML starts with a Status element is an error report, not an
                // order response. Its text becomes the error message before any deserialization is
                // attempted.
                if (xmlResponse.InnerXml.StartsWith("<Status>"))
                {
                    throw new PictureItPostageDesignerException(ErrorCode.QuatalixIBIRequestFailed, xmlResponse.InnerText);
                }
                serializer = new XmlSerializer(typeof(QuatalixIBIResponse));
                quatalixIBIResponse = (QuatalixIBIResponse)serializer.Deserialize(reader);
                reader = null;
                serializer = null;
                quatalixIBIRequest = null;

                BackgroundWorker.ReportProgress(100, "Order successfully submitted!");
            }
            catch (PictureItPostageDesignerException e)
            {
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
                if (reader != null)
                {
                    reader.Close();
                }
                if (service != null)
                {
                    service.Dispose();
                }
            }

            return new OrderProcessorResult(errorCode, errorMessage, quatalixIBIResponse);
        }

        /// <summary>
        /// Verifies against the configured service endpoint on every call. Any exception it raises reaches
        /// the catch blocks in DoWork and ends the order.
        /// </summary>
        private Address _VerifyAddress()
        {
            Address addressResult;
            AddressVerification av = new AddressVerification(Globals.Instance.AddressVerificationServiceUrl);
            addressResult = av.ValidateAddress(_orderInfo.ShippingAddress);
 
            return addressResult;
        }
    }
}
