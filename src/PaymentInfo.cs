/*
 * Holds the card type, number and expiry for an order and formats them as lines of text for
 * display.
 */
using System;
using System.Text;

namespace PictureItPostageDesigner
{
    public class PaymentInfo
    {
        public PaymentInfo()
        {
            CCExpirationMonth = 0;
            CCExpirationYear = 0;
            CreditCard = String.Empty;
            CreditCardNo = String.Empty;
        }

        public int CCExpirationMonth;
        public int CCExpirationYear;
        public string CreditCard;
        public string CreditCardNo;

        /// <summary>
        /// Builds up to two lines, each ending in a newline. The card line is skipped when
        /// CreditCard is empty, and the expiry line unless both month and year are nonzero; when
        /// everything is empty the result is an empty string. The builder's maximum capacity of 300
        /// makes any append past 300 characters throw.
        /// </summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder(300, 300);

            text.Append("");
            
            // CreditCard and CreditCardNo must not be null here; the constructor starts them as
            // empty strings.
            if (this.CreditCard.Length > 0)
            {
                text.Append(this.CreditCard);
                text.Append(": ");
                if (this.CreditCardNo.Length > 0)
                {
                    text.Append(this.CreditCardNo);
                }
                text.Append("\n");
            }
            if (this.CCExpirationMonth != 0 && this.CCExpirationYear != 0)
            {
                text.Append("Expiration: ");
                // The month is padded to two digits, so 3 prints as "03", and the year is padded
                // to four.
                text.Append(this.CCExpirationMonth.ToString("00"));
                text.Append("/");
                text.Append(this.CCExpirationYear.ToString("0000"));
                text.Append("\n");
            }

            return text.ToString();
        }
    }
}
