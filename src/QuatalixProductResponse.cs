/*
 * Defines the typed product-list reply, plus the enums and delegate shared across the designer.
 * XmlSerializer fills QuatalixProductResponse and its Product items from a reply's outer XML.
 * Initializer uses the same class for both the full and the special product lists and treats a
 * null or empty array as failure. ErrorCode numbers every failure by area; the workers cast an
 * exception's code to it and return it in their results.
 */
namespace PictureItPostageDesigner
{
    /// <summary>
    /// Both fields start null and stay null for any element missing from the reply.
    /// </summary>
    public class QuatalixProductResponse
    {
        /// <summary>
        /// Each repeated Product element directly under the root becomes one array item; there is
        /// no wrapping list element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Product")]
        public Product[] QuatalixProducts;
        public string ServerName;

        public QuatalixProductResponse()
        {
            this.QuatalixProducts = null;
            this.ServerName = null;
        }
    }

    /// <summary>
    /// There is no constructor, so unset fields stay null or zero. ItemValue and UnitPrice are
    /// decimal, which keeps money arithmetic free of binary rounding. QuantityPerUnit and the
    /// decimal fields must parse as numbers or deserialization fails.
    /// </summary>
    public class Product
    {
        public string CategoryID;
        public string Description;
        public string ItemCode;
        public decimal ItemValue;
        public string ProductID;
        public string ProductName;
        public string ProductSku;
        public int QuantityPerUnit;
        public decimal UnitPrice;
    }

    /// <summary>
    /// The explicit values 0 to 4 fix the integer each position maps to, so casts to and from int
    /// stay stable even if members are reordered.
    /// </summary>
    public enum Alignment { TopLeft = 0, TopRight = 1, BottomLeft = 2, BottomRight = 3, Center = 4 };

    /// <summary>
    /// Codes are grouped by area. Each area has a base value that is not a real error, and its
    /// codes are the base plus an offset: InvalidZipCode is 1000 + 7 = 1007, and
    /// NoPIPProductsRetrieved is 500 + 4 = 504. A new code should take an unused offset below the
    /// next base so that areas never overlap. Address problems have two separate ranges, 800 and
    /// 1200, which stay distinct values. Casting an int with no matching member to this enum keeps
    /// it as a plain number rather than rejecting it.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// No error
        /// </summary>
        NoError = 0,

        // Internal error codes:
        /// <summary>
        /// Base value for internal error codes. Not an actual error code.
        /// </summary>
        InternalErrorBase = 100,

        /// <summary>
        /// An error occurred
        /// </summary>
        GenericError = InternalErrorBase + 1,

        /// <summary>
        /// Internal error when processing an internal request. The app will need to be updated to fix this error.
        /// </summary>
        InternalPictureItPostageDesignerError = InternalErrorBase + 2,

        // PictureItPostageDesignerForm specific error codes:
        /// <summary>
        /// Base value for PictureItPostageForm error codes. Not an actual error code.
        /// </summary>
        PictureItPostageFormErrorBase = 300,

        /// <summary>
        /// The specified image file is invalid
        /// </summary>
        InvalidImageFile = PictureItPostageFormErrorBase + 1,

        // Quatalix IBI Request specific error codes:
        /// <summary>
        /// Base value for Quatalix IBI Request error codes. Not an actual error code.
        /// </summary>
        QuatalixIBIRequestErrorBase = 400,

        /// <summary>
        /// Could not create order request
        /// </summary>
        UnableToCreateOrderRequest = QuatalixIBIRequestErrorBase + 1,

        // GetCouponInfo specific error codes:
        /// <summary>
        /// Base value for GetCouponInfoProcessor error codes. Not an actual error code.
        /// </summary>
        GetCouponInfoErrorBase = 450,

        /// <summary>
        /// Unable to create Get Coupon Info request
        /// </summary>
        UnableToCreateCouponInfoRequest = GetCouponInfoErrorBase + 1,

        // Initializer specific error codes:
        /// <summary>
        /// Base value for Initializer error codes. Not an actual error code.
        /// </summary>
        InitializerErrorBase = 500,

        /// <summary>
        /// Software update required
        /// </summary>
        SoftwareUpdateRequired = InitializerErrorBase + 1,

        /// <summary>
        /// Check version operation failed
        /// </summary>
        CheckVersionFailed = InitializerErrorBase + 2,

        /// <summary>
        /// No PIP discounts retrieved; coupon code may have expired.
        /// </summary>
        NoPIPDiscountsRetrieved = InitializerErrorBase + 3,

        /// <summary>
        /// No PIP products retrieved
        /// </summary>
        NoPIPProductsRetrieved = InitializerErrorBase + 4,

        /// <summary>
        /// No special products retrieved
        /// </summary>
        NoSpecialProductsRetrieved = InitializerErrorBase + 5,

        /// <summary>
        /// No PIP shipping costs retrieved
        /// </summary>
        NoPIPShippingCostsRetrieved = InitializerErrorBase + 6,

        // Order Processor specific error codes:
        /// <summary>
        /// Base value for OrderProcesor error codes. Not an actual error code.
        /// </summary>
        OrderProcessorErrorBase = 600,

        /// <summary>
        /// Shipping address failed validation; newly verified shipping state does not match current value.
        /// </summary>
        VerifiedShipToStateMismatch = OrderProcessorErrorBase + 1,

        /// <summary>
        /// Quatalix IBI order request failed
        /// </summary>
        QuatalixIBIRequestFailed = OrderProcessorErrorBase + 2,

        // Coupon Processor specific error codes:
        /// <summary>
        /// Base value for Coupon Processor error codes. Not an actual error code.
        /// </summary>
        CouponProcessorErrorBase = 700,

        /// <summary>
        /// Get Coupon Info order request failed
        /// </summary>
        GetCouponInfoFailed = CouponProcessorErrorBase + 1,

        // AddressVerification specific error codes:
        /// <summary>
        /// Base value for AddressVerification error codes. Not an actual error code.
        /// </summary>
        AddressErrorBase = 800,

        /// <summary>
        /// Invalid field in DialAZip response
        /// </summary>
        InvalidFieldInDialAZipResponse = AddressErrorBase + 1,

        // WebHelper specific error codes:
        /// <summary>
        /// Base value for WebHelper error codes. Not an actual error code.
        /// </summary>
        WebHelperErrorBase = 900,

        /// <summary>
        /// An error occurred while trying to obtain the HTTPWebResponse
        /// </summary>
        ErrorReceivingHTTPResponse = WebHelperErrorBase + 1,

        /// <summary>
        /// A problem occurred while trying to send an HTTP POST
        /// </summary>
        PostOperationFailed = WebHelperErrorBase + 2,

        // Data validation error codes:
        /// <summary>
        /// Base value for data validation error codes. Not an actual error code.
        /// </summary>
        DataValidationErrorBase = 1000,

        /// <summary>
        /// Invalid field 
        /// </summary>
        InvalidField = DataValidationErrorBase + 1,

        /// <summary>
        /// Invalid name
        /// </summary>
        InvalidName = DataValidationErrorBase + 2,

        /// <summary>
        /// Invalid company name
        /// </summary>
        InvalidCompanyName = DataValidationErrorBase + 3,

        /// <summary>
        /// Invalid street address
        /// </summary>
        InvalidStreetAddress = DataValidationErrorBase + 4,

        /// <summary>
        /// Invalid city
        /// </summary>
        InvalidCity = DataValidationErrorBase + 5,

        /// <summary>
        /// Invalid state
        /// </summary>
        InvalidState = DataValidationErrorBase + 6,

        /// <summary>
        /// Invalid ZIP code
        /// </summary>
        InvalidZipCode = DataValidationErrorBase + 7,

        /// <summary>
        /// Invalid email
        /// </summary>
        InvalidEmail = DataValidationErrorBase + 8,

        /// <summary>
        /// Invalid phone
        /// </summary>
        InvalidPhone = DataValidationErrorBase + 9,

        /// <summary>
        /// Invalid credit card
        /// </summary>
        InvalidCreditCard = DataValidationErrorBase + 10,
        
        /// <summary>
        /// Invalid credit card number
        /// </summary>
        InvalidCreditCardNumber = DataValidationErrorBase + 11,

        /// <summary>
        /// Invalid credit card expiration month
        /// </summary>
        InvalidCreditCardExpirationMonth = DataValidationErrorBase + 12,

        /// <summary>
        /// Invalid credit card expiration
        /// </summary>
        InvalidCreditCardExpirationYear = DataValidationErrorBase + 13,

        /// <summary>
        /// Expired credit card
        /// </summary>
        ExpiredCreditCard = DataValidationErrorBase + 14,
        
        /// <summary>
        /// Invalid coupon code
        /// </summary>
        InvalidOrExpiredCouponCode = DataValidationErrorBase + 15,

        /// <summary>
        /// Coupon value exceeds order total.
        /// </summary>
        CouponExceedsOrderTotal = DataValidationErrorBase + 16,

        // XML helper related error codes:
        /// <summary>
        /// Base value for XMLHelper error codes. Not an actual error code.
        /// </summary>
        XMLHelperErrorBase = 1100,

        /// <summary>
        /// Failed creating an xml serializer instance for deserializing an xml feed
        /// </summary>
        FailedCreatingXMLSerializer = XMLHelperErrorBase + 1,

        /// <summary>
        /// Failed serializing during an XML serializer operation 
        /// </summary>
        ErrorSerializingXML = XMLHelperErrorBase + 2,

        /// <summary>
        /// Failed deserializing during an XML serializer operation
        /// </summary>
        ErrorDeserializingXML = XMLHelperErrorBase + 3,

        // AddressVerification related error codes:
        /// <summary>
        /// Base value for AddressVerification error codes. Not an actual error code.
        /// </summary>
        AddressVerificationErrorBase = 1200,

        /// <summary>
        /// Failed verifying address
        /// </summary>
        FailedVerifyingAddress = AddressVerificationErrorBase + 1,

        /// <summary>
        /// Unknown DialAZip return code
        /// </summary>
        UnknownDialAZipReturnCode = AddressVerificationErrorBase + 2,

        /// <summary>
        /// Offsets in this range skip values: 10 to 13, then 21, 22 and 25. That leaves 1314 to
        /// 1320, 1323 and 1324 unassigned, and any new code must avoid the used ones.
        /// </summary>
        DialAZipErrorBase = 1300,

        DialAZipInvalidAddress = DialAZipErrorBase + 10,

        DialAZipInvalidZipCode = DialAZipErrorBase + 11,

        DialAZipInvalidStateCode = DialAZipErrorBase + 12,

        DialAZipInvalidCity = DialAZipErrorBase + 13,

        DialAZipAddressNotFound = DialAZipErrorBase + 21,

        DialAZipMultipleMatchesTooAmbiguious = DialAZipErrorBase + 22,

        DialAZipStreetAddressNotMatch = DialAZipErrorBase + 25
    };

    /// <summary>
    /// Numbering starts at 1, so the default value 0 is not a named member. A field of this type
    /// left unset holds 0, which matches neither Commercial nor Personal.
    /// </summary>
    public enum OrderType { Commercial = 1, Personal = 2 } ;

    /// <summary>
    /// Auto is 0 and therefore the default. TopLeft here is 1, whereas in Alignment it is 0, so
    /// converting between the two enums through int shifts every position by one.
    /// </summary>
    public enum ScaleAnchor { Auto, TopLeft, TopRight, BottomLeft, BottomRight, Center };

    /// <summary>
    /// ActualSize comes first, so it is the default value 0.
    /// </summary>
    public enum ScaleType { ActualSize, BestFit, ExactFit, VisibleFit };


    /// <summary>
    /// Landscape is 0 and therefore the default orientation.
    /// </summary>
    public enum StampOrientation { Landscape, Portrait };

    /// <summary>
    /// None is 0, so a new tool-mode field starts with no tool active.
    /// </summary>
    public enum ToolMode { None, PanImage, PickColor, RotateImage };

    /// <summary>
    /// Event-handler signature taking the sender and a StampImageEventArgs payload, following the
    /// sender-plus-args form of EventHandler.
    /// </summary>
    public delegate void StampImageEventHandler(object sender, StampImageEventArgs siea);
}
