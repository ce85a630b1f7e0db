/*
 * Checks AppSettings against an INI file named for each test in the temp folder. Values set on one
 * instance must be read back by a second instance opened on the same file, and a file that does
 * not exist must give the defaults. No save call is made, so the setters themselves must write to
 * the file.
 */
using System;
using System.IO;
using PictureItPostageDesigner;
using Xunit;

namespace PictureItPostageDesigner.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsWrittenToTheIniFileAreReadBack()
        {
            // A GUID name keeps runs apart, and the finally block removes the file even when an
            // assert fails.
            string iniFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            try
            {
                var written = new AppSettings(iniFile);
                Address billing = new Address();
                billing.FirstName = "Ann";
                billing.City = "Santa Clara";
                billing.State = "CA";
                PaymentInfo payment = new PaymentInfo();
                payment.CreditCard = "Visa";
                payment.CreditCardNo = "4111 1111 1111 1111";
                payment.CCExpirationMonth = 7;
                payment.CCExpirationYear = 2030;

                written.ImageFolder = "/home/ann/Pictures";
                written.BillingAddress = billing;
                written.ShippingAddress = new Address();
                written.RememberPaymentInfo = true;
                written.PaymentInfo = payment;
                written.ShowQuickReference = false;
                // A large long value, checked to come back whole.
                written.LastUpdateNotification = 638700000000000000;

                // The second instance has none of the first one's state, so every value asserted
                // here came through the file.
                var read = new AppSettings(iniFile);
                Assert.Equal("/home/ann/Pictures", read.ImageFolder);
                Assert.Equal("Ann", read.BillingAddress.FirstName);
                Assert.Equal("Santa Clara", read.BillingAddress.City);
                Assert.Equal("CA", read.BillingAddress.State);
                Assert.True(read.RememberPaymentInfo);
                Assert.Equal("4111 1111 1111 1111", read.PaymentInfo.CreditCardNo);
                Assert.Equal(7, read.PaymentInfo.CCExpirationMonth);
                Assert.Equal(2030, read.PaymentInfo.CCExpirationYear);
                Assert.False(read.ShowQuickReference);
                Assert.Equal(638700000000000000, read.LastUpdateNotification);
            }
            finally
            {
                File.Delete(iniFile);
            }
        }

        [Fact]
        public void MissingSettingsGiveTheDefaults()
        {
            // The file is never created, so every property falls back to its default.
            var settings = new AppSettings(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini"));

            Assert.Equal(string.Empty, settings.ImageFolder);
            Assert.True(settings.ShowQuickReference);
            Assert.False(settings.RememberPaymentInfo);
            Assert.Equal(0, settings.LastUpdateNotification);
            Assert.Equal(0, settings.PaymentInfo.CCExpirationYear);
        }
    }
}
