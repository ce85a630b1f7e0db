/*
 * Tests the order dialog that a DesignerWindow's current stamp is handed to. Each test opens it
 * with a small fixed catalogue of products, two volume discounts and two shipping options, then
 * drives it by setting its controls and clicking its buttons. _Open builds and shows the dialog,
 * _Control finds its controls by field name, and _Total reads the order-total label. Tests that
 * look up a coupon start the StubServer lazily in _ApplyCoupon and pump the message loop until the
 * reply lands. DialogAnswerer answers message boxes and records what they said, and Dispose tears
 * everything down after each test.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PictureItPostageDesigner;
using Xunit;

namespace PictureItPostageDesigner.Tests
{
    // The order dialog as Buy opens it, with a catalogue like the one the server sends.
    [Collection("Windows Forms")]
    public class OrderDialogTests : IDisposable
    {
        /// <summary>
        /// A new window for each test, since xUnit builds a fresh instance of the class per test;
        /// the dialog is given this window's current stamp.
        /// </summary>
        private readonly DesignerWindow _window = new DesignerWindow();
        private readonly DialogAnswerer _answerer = new DialogAnswerer();
        /// <summary>
        /// Both stay null until _Open or _ApplyCoupon sets them, hence the null checks in Dispose.
        /// </summary>
        private OrderDialog _dialog;
        private StubServer.Server _server;

        /// <summary>
        /// Stops the server first, then disposes the dialog before the window whose stamp it was
        /// given; the answerer and the window always exist, so only the first two are checked for
        /// null.
        /// </summary>
        public void Dispose()
        {
            if (_server != null)
            {
                _server.Stop();
            }
            if (_dialog != null)
            {
                _dialog.Dispose();
            }
            _answerer.Dispose();
            _window.Dispose();
        }

        /// <summary>
        /// Builds one volume-discount row. _Open passes two rows, 5 to 9 and 10 to 24, so a single
        /// pack gets no discount and 10 packs fall in the second row.
        /// </summary>
        private static Discount _Discount(int min, int max, decimal value)
        {
            Discount discount = new Discount();
            discount.Min = min;
            discount.Max = max;
            discount.Value = value;
            return discount;
        }

        /// <summary>
        /// Both options share the same range and delivery text and differ only in name and charge;
        /// the totals test expects the 1.95 Standard charge, the first in the array.
        /// </summary>
        private static ShipCost _ShipCost(string option, decimal value)
        {
            ShipCost shipCost = new ShipCost();
            shipCost.ShippingOption = option;
            shipCost.Description = option + " shipping";
            shipCost.DeliveryTime = "5-7 business days";
            shipCost.Min = 1;
            shipCost.Max = 9999;
            shipCost.Value = value;
            return shipCost;
        }

        /// <summary>
        /// Every product costs 16.99 a pack and carries 0.39 of postage per stamp; only the name,
        /// SKU and stamps per pack vary. With 20 per pack, the postage in a pack is 20 × 0.39 =
        /// 7.80, the amount the CA row leaves out of its taxed sum.
        /// </summary>
        private static Product _Product(string name, string sku, int quantityPerUnit)
        {
            Product product = new Product();
            product.ProductName = name;
            product.Description = "First-Class Mail stamps, " + quantityPerUnit + " per pack";
            product.ItemCode = "F";
            product.ProductSku = sku;
            product.ProductID = "1001";
            product.ItemValue = 0.39M;
            product.UnitPrice = 16.99M;
            product.QuantityPerUnit = quantityPerUnit;
            return product;
        }

        /// <summary>
        /// The plain case: one 20-stamp product serves as both the product list and the special
        /// list, with no coupon category and the first product selected.
        /// </summary>
        private void _Open(QuatalixCouponResponse coupon, bool freeShipping)
        {
            Product[] products = new Product[] { _Product("First-Class Letter 1 oz ($0.39)", "PIP-F-REG-1OZ-20", 20) };
            _Open(coupon, freeShipping, products, products, null, 0);
        }

        /// <summary>
        /// The picture is set before the dialog is built because the dialog takes the designer's
        /// current stamp. The discounts and shipping costs are the same for every test, and
        /// selectedProduct is an index into products.
        /// </summary>
        private void _Open(QuatalixCouponResponse coupon, bool freeShipping, Product[] products, Product[] specialProducts, string specialProductsCouponCategory, int selectedProduct)
        {
            _window.Designer.Image = StampDesignerTests.Picture(400, 300, Color.Blue);
            _dialog = new OrderDialog(_window.Designer.CurrentStamp,
                                      new Discount[] { _Discount(5, 9, 1.00M), _Discount(10, 24, 2.00M) },
                                      products, specialProducts, specialProductsCouponCategory, coupon,
                                      new ShipCost[] { _ShipCost("Standard", 1.95M), _ShipCost("Priority", 5.95M) },
                                      freeShipping, selectedProduct);
            // Show followed by DoEvents lets the dialog load and handle its pending messages
            // before the test reads or changes its controls.
            _dialog.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Returns the dialog's member of the given name through DialogAnswerer.Field; each caller
        /// casts it to the control type it expects.
        /// </summary>
        private object _Control(string name)
        {
            return DialogAnswerer.Field(_dialog, name);
        }

        /// <summary>
        /// The label text includes the currency sign and a space, as in "$ 18.94", and the tests
        /// compare it as a string.
        /// </summary>
        private string _Total()
        {
            return ((Label)_Control("lblOrderTotalAmount")).Text;
        }

        [Theory]
        [InlineData(1, null, 0, false, null, "$ 18.94")]       // 16.99 + 1.95 shipping
        [InlineData(10, null, 0, false, null, "$ 151.85")]     // 169.90 - 10 x 2.00 volume discount + 1.95
        [InlineData(1, "ITEMMN", 1.00, false, null, "$ 17.94")] // 1.00 off each pack
        [InlineData(1, "ORDERMN", 5.00, false, null, "$ 13.94")] // 5.00 off the order
        [InlineData(1, "SHIPMN", 0, false, null, "$ 16.99")]   // the whole shipping charge
        [InlineData(1, null, 0, true, null, "$ 16.99")]        // free standard shipping
        [InlineData(1, null, 0, false, "CA", "$ 19.61")]       // 7.25 % of 16.99 - 20 x 0.39 postage
        public void TheTotalsFollowTheDiscountCouponShippingAndTaxRules(int packs, string couponKind, double couponDiscount, bool freeShipping, string shipToState, string total)
        {
            // A null couponKind means no coupon. Otherwise the coupon is handed to the dialog
            // already applied, with its kind as the discount code and the amount converted from
            // double, since attribute arguments cannot be decimal.
            QuatalixCouponResponse coupon = null;
            if (couponKind != null)
            {
                coupon = new QuatalixCouponResponse();
                coupon.CouponCode = "TEST";
                coupon.DiscountCode = couponKind;
                coupon.CouponDiscount = (decimal)couponDiscount;
            }
            // After opening, the quantity box is set in stamps: packs × 20 for the catalogue's
            // 20-per-pack product, so 10 packs is 200. The ship-to state is set only for the tax
            // row.
            _Open(coupon, freeShipping);

            ((NumericUpDown)_Control("nudQuantity")).Value = packs * 20;
            if (shipToState != null)
            {
                ((ComboBox)_Control("cbShipToState")).SelectedItem = shipToState;
            }

            Assert.Equal(total, _Total());
        }

        [Fact]
        public void RemovingTheCouponTakesItOffTheTotal()
        {
            // A coupon given at open makes the button offer Remove. Clicking it must bring the
            // total back to the plain 16.99 + 1.95 and the button back to Apply.
            QuatalixCouponResponse coupon = new QuatalixCouponResponse();
            coupon.CouponCode = "SAVE5";
            coupon.DiscountCode = "ORDERMN";
            coupon.CouponDiscount = 5.00M;
            _Open(coupon, false);
            Button applyRemove = (Button)_Control("btnApplyRemoveCoupon");
            Assert.Equal("Remove", applyRemove.Text);

            applyRemove.PerformClick();

            Assert.Equal("$ 18.94", _Total());
            Assert.Equal("Apply", applyRemove.Text);
        }

        // Types a coupon code and clicks Apply as often as given, then waits for the server's answer.
        private Button _ApplyCoupon(string couponCode, int clicks)
        {
            // Started once per test, on the first lookup, with the data file copied beside the
            // tests and a fresh orders folder; Dispose stops it.
            if (_server == null)
            {
                _server = StubServer.Server.Start(8642, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"), Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            }
            ((TextBox)_Control("txtCouponCode")).Text = couponCode;
            Button applyRemove = (Button)_Control("btnApplyRemoveCoupon");
            // The clicks come one after another, with no message pumped between them.
            for (int click = 0; click < clicks; click++)
            {
                applyRemove.PerformClick();
            }
            // Pumps messages until the button stops reading Apply, which is how the dialog shows
            // the coupon took effect, or for at most 10 seconds. On timeout the caller's asserts
            // fail instead of the loop hanging.
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (applyRemove.Text == "Apply" && stopwatch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
            }
            return applyRemove;
        }

        [Fact]
        public void ApplyIsNotTakenAgainWhileTheCouponIsLookedUp()
        {
            _Open(null, false);

            // Two clicks on SAVE5, a 5.00 order coupon: the coupon must count once, giving 16.99 -
            // 5.00 + 1.95 = 13.94, and the button must end enabled and reading Remove.
            Button applyRemove = _ApplyCoupon("SAVE5", 2);

            Assert.Equal("Remove", applyRemove.Text);
            Assert.True(applyRemove.Enabled);
            Assert.Equal("$ 13.94", _Total());
        }

        // The coupon's category offers a shorter list of special products than the one shown.
        [Fact]
        public void ACouponForSpecialProductsSwitchesToTheirList()
        {
            // Three regular products, with the third selected at open. After the coupon, the
            // one-item special list has no index 2, so the selection must go to 0 and the quantity
            // to one 10-stamp pack.
            Product[] products = new Product[]
            {
                _Product("First-Class Letter 1 oz ($0.39)", "PIP-F-REG-1OZ-20", 20),
                _Product("First-Class Letter 2 oz ($0.63)", "PIP-F-REG-2OZ-20", 20),
                _Product("First-Class Letter 3 oz ($0.87)", "PIP-F-REG-3OZ-20", 20)
            };
            Product[] specialProducts = new Product[] { _Product("Holiday Letter 1 oz ($0.39)", "PIP-F-HOL-1OZ-10", 10) };
            _Open(null, false, products, specialProducts, "HOLIDAY", 2);

            _ApplyCoupon("HOLIDAY", 1);

            ComboBox productName = (ComboBox)_Control("cbProductName");
            Assert.Equal(new object[] { "Holiday Letter 1 oz ($0.39)" }, new ArrayList(productName.Items).ToArray());
            Assert.Equal(0, productName.SelectedIndex);
            Assert.Equal(10M, ((NumericUpDown)_Control("nudQuantity")).Value);
        }

        [Fact]
        public void TheTermsAndPrivacyButtonsOpenTheirPages()
        {
            _Open(null, false);
            // Clears the browser log so OpenedAddresses sees only this test's pages; File.Delete
            // does nothing when the file is absent.
            File.Delete(TestSettingsFolder.BrowserLog);

            ((Button)_Control("btnTermsAndConditions")).PerformClick();
            Assert.Single(TestSettingsFolder.OpenedAddresses(1));
            ((Button)_Control("btnPrivacyPolicy")).PerformClick();

            Assert.Equal(new string[] { "http://www.stampstudio.example/order/termsandconditions.cfm", "http://www.stampstudio.example/PrivacyPolicy" },
                         TestSettingsFolder.OpenedAddresses(2));
        }

        [Fact]
        public void TheStepsNeedTheTermsAndValidBillingAndCanShipToTheBillingAddress()
        {
            _Open(null, false);
            // Every message box titled Order Postage is answered OK, and its text is kept in Seen,
            // which the end of the test checks.
            _answerer.Answer("Order Postage", DialogAnswerer.With(DialogResult.OK));
            TabControl steps = (TabControl)_Control("tabctlOrderSteps");
            Button next = (Button)_Control("btnNext");

            // Next without accepting the terms stays on the preview page and shows the terms
            // message, the first entry in Seen.
            next.PerformClick();
            Assert.Same(_Control("tabpgPreviewStamp"), steps.SelectedTab);

            ((CheckBox)_Control("chkAcceptTermsAndConditions")).Checked = true;
            next.PerformClick();
            Assert.Same(_Control("tabpgBillingInformation"), steps.SelectedTab);

            // Next with the billing page empty stays there and shows the name message. Seen ends
            // with exactly two entries, so this click raises one message only.
            next.PerformClick();
            Assert.Same(_Control("tabpgBillingInformation"), steps.SelectedTab);

            ((TextBox)_Control("txtBillToFirstName")).Text = "Ann";
            ((TextBox)_Control("txtBillToLastName")).Text = "Lee";
            ((TextBox)_Control("txtBillToAddressLine1")).Text = "12 Main St";
            ((TextBox)_Control("txtBillToCity")).Text = "Albany";
            ((ComboBox)_Control("cbBillToState")).SelectedItem = "NY";
            ((TextBox)_Control("txtBillToZipCode")).Text = "12207";
            ((TextBox)_Control("txtBillToEmail")).Text = "ann@example.com";
            ((TextBox)_Control("txtBillToPhone")).Text = "518-555-1234";
            ((ComboBox)_Control("cbCreditCard")).SelectedItem = "Visa";
            ((TextBox)_Control("txtCreditCardNo")).Text = "4111 1111 1111 1111";
            ((ComboBox)_Control("cbCCExpirationMonth")).SelectedItem = "12";
            ((ComboBox)_Control("cbCCExpirationYear")).SelectedIndex = 2;
            ((CheckBox)_Control("chkUseBillToForShipTo")).Checked = true;
            // With every billing field filled and chkUseBillToForShipTo checked, Next reaches the
            // shipping page with the billing city copied in and the ship-to group disabled. The
            // expiration year is chosen by index, so the test does not rest on which years the
            // list holds.
            next.PerformClick();

            Assert.Same(_Control("tabpgShippingInformation"), steps.SelectedTab);
            Assert.Equal("Albany", ((TextBox)_Control("txtShipToCity")).Text);
            Assert.False(((GroupBox)_Control("gbShipTo")).Enabled);
            Assert.Equal(new string[]
            {
                "Order Postage: " + Strings.Message_MustAcceptTermsAndConditions,
                "Order Postage: Please enter a first and last name of up to 47 characters."
            }, _answerer.Seen);
        }
    }
}
