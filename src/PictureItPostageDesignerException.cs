/*
 * The exception that the designer's own code throws. It carries one ErrorCode, kept as an int so
 * that workers can cast it back, and its Message is the text the dialogs show the user: a readable
 * sentence for the code, followed by the detail when one is given.
 */
using System;

namespace PictureItPostageDesigner
{
    /// <summary>
    /// The three constructors differ only in where the detail comes from: none, a given string, or
    /// the Message of an inner exception. All of them build the final Message once, before the base
    /// constructor runs.
    /// </summary>
    public class PictureItPostageDesignerException : Exception
    {
        private readonly int _errorCode;

        /// <summary>
        /// The cast picks the string overload. Without it the call would be ambiguous, since null
        /// fits both string and Exception. The message is then just the code's sentence.
        /// </summary>
        public PictureItPostageDesignerException(ErrorCode errorCode)
            : this(errorCode, (string)null)
        {
        }

        /// <summary>
        /// _BuildMessage is static because base constructor arguments can't use instance members.
        /// </summary>
        public PictureItPostageDesignerException(ErrorCode errorCode, string detail)
            : base(_BuildMessage(errorCode, detail))
        {
            _errorCode = (int)errorCode;
        }

        /// <summary>
        /// The inner exception's Message becomes the detail, and the exception itself is kept as
        /// InnerException. A null innerException throws NullReferenceException while the base
        /// arguments are evaluated. For example, AddressVerification wraps a failed deserialization
        /// as FailedVerifyingAddress, which gives "The shipping address could not be verified."
        /// followed by a blank line and the serializer's message.
        /// </summary>
        public PictureItPostageDesignerException(ErrorCode errorCode, Exception innerException)
            : base(_BuildMessage(errorCode, innerException.Message), innerException)
        {
            _errorCode = (int)errorCode;
        }

        /// <summary>
        /// Returns the code as an int. To compare it, cast the enum member, as in
        /// (int)ErrorCode.InvalidZipCode.
        /// </summary>
        public int ErrorCode
        {
            get { return _errorCode; }
        }

        /// <summary>
        /// A null or empty detail adds nothing, so the message is only the sentence. Otherwise a
        /// blank line separates the two parts. For example, UnknownDialAZipReturnCode with detail
        /// "99" gives "The address verification service returned an unknown code." then a blank
        /// line, then "99".
        /// </summary>
        private static string _BuildMessage(ErrorCode errorCode, string detail)
        {
            string text = _GetText(errorCode);

            if (detail != null && detail.Length > 0)
            {
                text += "\n\n" + detail;
            }

            return text;
        }

        private static string _GetText(ErrorCode errorCode)
        {
            // The enum is named in full because, in expressions inside this class, the simple name
            // ErrorCode finds the int property. An int has no members such as
            // InternalPictureItPostageDesignerError.
            switch (errorCode)
            {
                case PictureItPostageDesigner.ErrorCode.InternalPictureItPostageDesignerError: return "An internal error occurred in PictureItPostage Designer.";
                case PictureItPostageDesigner.ErrorCode.InvalidImageFile: return "The selected file is not a valid image. Please choose a BMP, GIF, JPEG, PNG or TIFF picture.";
                case PictureItPostageDesigner.ErrorCode.UnableToCreateOrderRequest: return "The order request could not be created.";
                case PictureItPostageDesigner.ErrorCode.UnableToCreateCouponInfoRequest: return "The coupon request could not be created.";
                case PictureItPostageDesigner.ErrorCode.SoftwareUpdateRequired: return "This version of PictureItPostage Designer is no longer supported. An update is required to continue.";
                case PictureItPostageDesigner.ErrorCode.CheckVersionFailed: return "Checking for updates failed.";
                case PictureItPostageDesigner.ErrorCode.NoPIPDiscountsRetrieved: return "No discounts were received from the order service; the coupon code may have expired.";
                case PictureItPostageDesigner.ErrorCode.NoPIPProductsRetrieved: return "No products were received from the order service.";
                case PictureItPostageDesigner.ErrorCode.NoSpecialProductsRetrieved: return "No special products were received from the order service.";
                case PictureItPostageDesigner.ErrorCode.NoPIPShippingCostsRetrieved: return "No shipping costs were received from the order service.";
                case PictureItPostageDesigner.ErrorCode.VerifiedShipToStateMismatch: return "The verified shipping address is in a different state than the one entered.";
                case PictureItPostageDesigner.ErrorCode.QuatalixIBIRequestFailed: return "The order could not be placed.";
                case PictureItPostageDesigner.ErrorCode.GetCouponInfoFailed: return "The coupon could not be checked.";
                case PictureItPostageDesigner.ErrorCode.InvalidFieldInDialAZipResponse: return "The address verification service returned an invalid field.";
                case PictureItPostageDesigner.ErrorCode.ErrorReceivingHTTPResponse: return "An error occurred while receiving the response from the server.";
                case PictureItPostageDesigner.ErrorCode.PostOperationFailed: return "The request could not be sent to the server.";
                case PictureItPostageDesigner.ErrorCode.InvalidField: return "Please check the highlighted field.";
                // These sentences quote limits such as 47 characters and 13 to 19 digits. Changing
                // a limit means changing its sentence as well, or the user is told the wrong rule.
                case PictureItPostageDesigner.ErrorCode.InvalidName: return "Please enter a first and last name of up to 47 characters.";
                case PictureItPostageDesigner.ErrorCode.InvalidCompanyName: return "The company name may be at most 47 characters long.";
                case PictureItPostageDesigner.ErrorCode.InvalidStreetAddress: return "Please enter a street address of up to 47 characters.";
                case PictureItPostageDesigner.ErrorCode.InvalidCity: return "Please enter a city made of letters and spaces.";
                case PictureItPostageDesigner.ErrorCode.InvalidState: return "Please choose a state.";
                case PictureItPostageDesigner.ErrorCode.InvalidZipCode: return "Please enter a valid 5-digit ZIP code.";
                case PictureItPostageDesigner.ErrorCode.InvalidEmail: return "Please enter a valid email address.";
                case PictureItPostageDesigner.ErrorCode.InvalidPhone: return "Please enter a phone number in the form XXX-XXX-XXXX.";
                case PictureItPostageDesigner.ErrorCode.InvalidCreditCard: return "Please choose a credit card.";
                case PictureItPostageDesigner.ErrorCode.InvalidCreditCardNumber: return "Please enter a credit card number of 13 to 19 digits.";
                case PictureItPostageDesigner.ErrorCode.InvalidCreditCardExpirationMonth: return "Please choose the credit card's expiration month.";
                case PictureItPostageDesigner.ErrorCode.InvalidCreditCardExpirationYear: return "Please choose the credit card's expiration year.";
                case PictureItPostageDesigner.ErrorCode.ExpiredCreditCard: return "The credit card has expired.";
                // The only text read from Strings.Message_InvalidOrExpiredCouponCode rather than a
                // literal, so its wording is changed there.
                case PictureItPostageDesigner.ErrorCode.InvalidOrExpiredCouponCode: return Strings.Message_InvalidOrExpiredCouponCode;
                case PictureItPostageDesigner.ErrorCode.CouponExceedsOrderTotal: return "The coupon's value exceeds the order total.";
                case PictureItPostageDesigner.ErrorCode.FailedCreatingXMLSerializer: return "An XML serializer could not be created.";
                case PictureItPostageDesigner.ErrorCode.ErrorSerializingXML: return "An error occurred while writing XML.";
                case PictureItPostageDesigner.ErrorCode.ErrorDeserializingXML: return "An error occurred while reading XML.";
                case PictureItPostageDesigner.ErrorCode.FailedVerifyingAddress: return "The shipping address could not be verified.";
                case PictureItPostageDesigner.ErrorCode.UnknownDialAZipReturnCode: return "The address verification service returned an unknown code.";
                // AddressVerification reaches these DialAZip codes by adding the service's return
                // code to DialAZipErrorBase. Return code 10, for example, becomes
                // DialAZipErrorBase + 10, and which sentence appears depends on the enum's values.
                case PictureItPostageDesigner.ErrorCode.DialAZipInvalidAddress: return "The shipping address is not valid.";
                case PictureItPostageDesigner.ErrorCode.DialAZipInvalidZipCode: return "The shipping ZIP code is not valid.";
                case PictureItPostageDesigner.ErrorCode.DialAZipInvalidStateCode: return "The shipping state is not valid.";
                case PictureItPostageDesigner.ErrorCode.DialAZipInvalidCity: return "The shipping city is not valid.";
                case PictureItPostageDesigner.ErrorCode.DialAZipAddressNotFound: return "The shipping address was not found.";
                case PictureItPostageDesigner.ErrorCode.DialAZipMultipleMatchesTooAmbiguious: return "The shipping address matches several addresses; please make it more exact.";
                case PictureItPostageDesigner.ErrorCode.DialAZipStreetAddressNotMatch: return "The shipping street address could not be matched.";
                // Reached by any value with no case above, including a number cast to the enum
                // that matches no member. A new ErrorCode member therefore shows this sentence
                // until its own case is added.
                default: return "An error occurred.";
            }
        }
    }
}
