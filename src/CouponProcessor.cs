/*
 * Looks up a coupon code through the order web service. It turns the XML reply into a coupon
 * response object and checks that object against an optional category and an expiry window. DoWork
 * reports progress at 0, 10, 50, 90 and 100 percent through the BackgroundWorker set in the base
 * constructor, so that worker must be non-null before DoWork runs. Failures are caught and turned
 * into an error code and message instead of being thrown. The result carries whatever response was
 * deserialized, which stays null if the failure came before deserialization.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PictureItPostageDesigner
{
    public class CouponProcessor : Worker
    {
        /// <summary>
        /// Category the coupon must match; null turns off the category check in _ValidateCoupon.
        /// </summary>
        private string _category;
        private string _couponCode;

        public CouponProcessor(BackgroundWorker backgroundWorker, string couponCode, string category)
            : base(backgroundWorker)
        {
            _category = category;
            _couponCode = couponCode;
        }

        public override WorkerResult DoWork()
        {
            ErrorCode             errorCode = ErrorCode.NoError;
            string                errorMessage = string.Empty;
            QuatalixCouponResponse quatalixCouponResponse = null;

            CompleteOrderProxy.Service1 completeOrderWebService = null; 
            StringReader                quatalixXmlStringReader = null;

            try
            {
                BackgroundWorker.ReportProgress(0, "Initializing order web service...");
                completeOrderWebService = new CompleteOrderProxy.Service1(Globals.Instance.CompleteOrderServiceUrl);

                BackgroundWorker.ReportProgress(10, "Submitting coupon code to Quatalix...");
                XmlNode quatalixResponse = completeOrderWebService.GetCouponInfo(_couponCode);

                BackgroundWorker.ReportProgress(50, "Processing response...");
                // The reader wraps the node's OuterXml, so the serializer reads from the node's
                // own root element; the reader is closed in the finally block.
                quatalixXmlStringReader = new StringReader(quatalixResponse.OuterXml);

                // A reply whose inner XML begins with a Status element is treated as an error
                // report, and its text becomes the error message; it is not deserialized.
                if (quatalixResponse.InnerXml.StartsWith("<Status>"))
                {
                    throw new PictureItPostageDesignerException(ErrorCode.GetCouponInfoFailed, quatalixResponse.InnerText);
                }

                // Deserialize information from Quatalix coupon web service.
                XmlSerializer xs = new XmlSerializer(typeof(QuatalixCouponResponse));
                quatalixCouponResponse = (QuatalixCouponResponse) xs.Deserialize(quatalixXmlStringReader);

                BackgroundWorker.ReportProgress(90, "Validating coupon...");
                _ValidateCoupon(quatalixCouponResponse, _category);

                BackgroundWorker.ReportProgress(100, "Coupon processed!");
            }
            catch (PictureItPostageDesignerException ex)
            {
                // Exceptions raised on purpose, including the rejection from _ValidateCoupon, keep
                // their specific error code.
                errorCode = (ErrorCode) ex.ErrorCode;
                errorMessage = ex.Message;
            }
            catch (Exception ex)
            {
                // Any other exception, such as a network or deserialization failure, maps to the
                // generic internal error code.
                errorCode = ErrorCode.InternalPictureItPostageDesignerError;
                errorMessage = ex.Message;
            }
            finally
            {
                if (quatalixXmlStringReader != null)
                {
                    quatalixXmlStringReader.Close();
                    quatalixXmlStringReader = null;
                }

                if (completeOrderWebService != null)
                {
                    completeOrderWebService.Dispose();
                }
            }

            // When validation rejects the coupon the response is still returned, so callers must
            // check the error code before using it.
            return new CouponProcessorResult(errorCode, errorMessage, quatalixCouponResponse);
        }

        /// <summary>
        /// Rejects the coupon when DiscountID is 0, Active is "N", or a non-null category differs
        /// from the coupon's own. Otherwise the coupon stays valid until 24 hours after Expiration,
        /// measured against the reply's TimeStamp and not the local clock. For example, an
        /// Expiration of midnight with a TimeStamp of 23:59 the next day still passes. A parse
        /// failure or a null response becomes an internal error.
        /// </summary>
        private void _ValidateCoupon(QuatalixCouponResponse quatalixCouponResponse, string category)
        {
            bool invalidCoupon = false;

            try
            {
                if (quatalixCouponResponse.DiscountID == 0 ||
                    quatalixCouponResponse.Active == "N" ||
                    ((category != null) && (quatalixCouponResponse.Category != category)))
                {
                    invalidCoupon = true;
                }
                else
                {
                    DateTime expiration = DateTime.Parse(quatalixCouponResponse.Expiration);
                    DateTime currentTime = DateTime.Parse(quatalixCouponResponse.TimeStamp);

                    if (currentTime > expiration.AddHours(24))
                    {
                        invalidCoupon = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new PictureItPostageDesignerException(ErrorCode.InternalPictureItPostageDesignerError, ex.Message);
            }

            // The rejection is thrown after the try block so the catch above does not rewrap it as
            // an internal error.
            if (invalidCoupon)
            {
                throw new PictureItPostageDesignerException(ErrorCode.InvalidOrExpiredCouponCode);
            }
        }
    }
}
