/*
 * Keeps the user-facing messages, dialog titles and help-file name as constants in one class, so
 * every dialog and progress window shares the same wording.
 */
namespace PictureItPostageDesigner
{
    public class Strings
    {
        /// <summary>
        /// Because these are const, their values are copied into every caller at compile time, and
        /// changing a text means rebuilding each assembly that uses it. Message_OrderConfirmation
        /// is a composite format string that needs two arguments, {0} for the order number and {1}
        /// for the image number; String.Format throws FormatException if it gets fewer.
        /// Message_MustUpdate and Message_NewVersionAvailable end in yes/no questions, so they suit
        /// a dialog with Yes and No buttons.
        /// </summary>
        public const string
            Message_ColorContrastWarning = "The contrast between the text and background colors is too low.",
            Message_InvalidOrExpiredCouponCode = "You have entered an invalid or expired coupon code.",
            Message_MustAcceptTermsAndConditions = "To continue placing your order, you must accept the terms and conditions by selecting the checkbox.",
            Message_MustUpdate = "You are running an old version of PictureItPostage Designer. You must update the software to continue.\n\nWould you like to download and install the new version?",
            Message_NewVersionAvailable = "A newer version of PictureItPostage Designer is available.\n\nWould you like to download and install it now?",
            Message_OrderConfirmation = "Congratulations! Your PictureItPostage order has been submitted to Quatalix.\n\nYour order number is {0}.\nYour image number (ERN) is {1}.\n\nIf you have any questions about your order, please email us at orders@postage-designer.example.",
            Path_HelpFile = "PictureItPostageDesigner.chm",
            Text_ErrorTitle = "PictureItPostage Designer Error",
            Text_InitializingTitle = "Initializing...",
            Text_OrderConfirmationTitle = "PictureItPostage Order Confirmation",
            Text_OrderingTitle = "Ordering PictureItPostage...",
            Text_ProcessingCouponTitle = "Processing coupon...",
            Text_UpdateNotificationTitle = "Update",
            Text_VersionCheckerTitle = "Checking for updates...",
            Text_Welcome = "Thank you for your purchase.\n\nYou now have the ability to create amazing personalized postage. PictureItPostage is great for holiday cards, birth announcements, wedding invitations, thank you notes and other mailings that you want to make extra special.\n\nTo begin, enter the authorization code in the box below. You'll find the code printed on the CD sleeve of your PictureItPostage software.";
        }
}
