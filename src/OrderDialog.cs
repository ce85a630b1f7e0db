/*
 * Runs a three-step order wizard for a finished stamp design: preview with terms acceptance,
 * billing and payment, then shipping. A pricing panel above the steps stays live throughout,
 * recomputing totals into a shared OrderInfo whenever the product, quantity, shipping option,
 * ship-to state or coupon changes. Coupon codes are checked on a BackgroundWorker, and a coupon in
 * the special category can swap the product list. Validation throws
 * PictureItPostageDesignerException, and the Next and Order handlers turn it into a message box.
 * Ordering hands the OrderInfo to an OrderProcessor shown through a ProgressDialog, and the form
 * closes with DialogResult.OK only when that dialog succeeds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace PictureItPostageDesigner {
	/// <summary>
	/// Order dialog promts for info and places order.
	/// </summary>
	public class OrderDialog : System.Windows.Forms.Form {
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnOrder;
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.Label lblPadlock;
		private System.Windows.Forms.Label lblSecureConnection;
		private System.Windows.Forms.TabControl tabctlOrderSteps;
		private System.Windows.Forms.TabPage tabpgPreviewStamp;
		private System.Windows.Forms.TabPage tabpgBillingInformation;
		private System.Windows.Forms.TabPage tabpgShippingInformation;
		private System.Windows.Forms.Panel pnlPreview;
		private PictureItPostageDesigner.LandscapeStamp landscapeStamp;
		private PictureItPostageDesigner.PortraitStamp portraitStamp;
		private System.Windows.Forms.Button btnPrivacyPolicy;
		private System.Windows.Forms.Button btnTermsAndConditions;
		private System.Windows.Forms.CheckBox chkAcceptTermsAndConditions;
		private System.Windows.Forms.GroupBox gbGuidelines;
		private System.Windows.Forms.Label lblGuidelinesText;
		private System.Windows.Forms.GroupBox grpBillTo;
		private System.Windows.Forms.ComboBox cbBillToState;
		private System.Windows.Forms.CheckBox chkCommercialOrder;
		private System.Windows.Forms.Label lblBillToAddress;
		private System.Windows.Forms.Label lblBillToCity;
		private System.Windows.Forms.Label lblBillToCompany;
		private System.Windows.Forms.Label lblBillToEmail;
		private System.Windows.Forms.Label lblBillToPhone;
		private System.Windows.Forms.Label lblBillToPhoneExt;
		private System.Windows.Forms.Label lblBillToState;
		private System.Windows.Forms.Label lblBillToZipCode;
		private System.Windows.Forms.TextBox txtBillToAddressLine1;
		private System.Windows.Forms.TextBox txtBillToAddressLine2;
		private System.Windows.Forms.TextBox txtBillToCity;
		private System.Windows.Forms.TextBox txtBillToCompany;
		private System.Windows.Forms.TextBox txtBillToEmail;
		private System.Windows.Forms.TextBox txtBillToPhone;
		private System.Windows.Forms.TextBox txtBillToPhoneExt;
		private System.Windows.Forms.TextBox txtBillToZipCode;
		private System.Windows.Forms.CheckBox chkRememberPaymentInfo;
		private System.Windows.Forms.ComboBox cbCCExpirationMonth;
		private System.Windows.Forms.ComboBox cbCCExpirationYear;
		private System.Windows.Forms.ComboBox cbCreditCard;
		private System.Windows.Forms.GroupBox gbPaymentInformation;
		private System.Windows.Forms.Label lblCreditCard;
		private System.Windows.Forms.Label lblCreditCardNo;
		private System.Windows.Forms.Label lblExpires;
		private System.Windows.Forms.Label lblSlash;
		private System.Windows.Forms.TextBox txtCreditCardNo;
		private System.Windows.Forms.CheckBox chkUseBillToForShipTo;
		private System.Windows.Forms.ComboBox cbShipToState;
		private System.Windows.Forms.GroupBox gbShipTo;
		private System.Windows.Forms.Label lblShipToAddress;
		private System.Windows.Forms.Label lblShipToCity;
		private System.Windows.Forms.Label lblShipToCompany;
		private System.Windows.Forms.Label lblShipToState;
		private System.Windows.Forms.Label lblShipToZipCode;
		private System.Windows.Forms.TextBox txtShipToAddressLine1;
		private System.Windows.Forms.TextBox txtShipToAddressLine2;
		private System.Windows.Forms.TextBox txtShipToCity;
		private System.Windows.Forms.TextBox txtShipToCompany;
		private System.Windows.Forms.TextBox txtShipToZipCode;
		private System.Windows.Forms.ComboBox cbShippingOption;
		private System.Windows.Forms.GroupBox gbShippingMethod;
		private System.Windows.Forms.Label lblDeliveryTime;
		private System.Windows.Forms.Label lblShippingOptionDeliveryTime;
		private System.Windows.Forms.Label lblShippingOptionDescription;
		private System.Windows.Forms.Label lblShipVia;
		private System.Windows.Forms.Button btnApplyRemoveCoupon;
		private System.Windows.Forms.ComboBox cbProductName;
		private System.Windows.Forms.Label lblBillToFirstName;
		private System.Windows.Forms.Label lblBillToLastName;
		private System.Windows.Forms.Label lblCouponCode;
		private System.Windows.Forms.Label lblCouponSavings;
		private System.Windows.Forms.Label lblCouponSavingsAmount;
		private System.Windows.Forms.Label lblDiscountAmount;
		private System.Windows.Forms.Label lblExtendedPrice;
		private System.Windows.Forms.Label lblOrderTotal;
		private System.Windows.Forms.Label lblOrderTotalAmount;
		private System.Windows.Forms.Label lblPacks;
		private System.Windows.Forms.Label lblProductDescription;
		private System.Windows.Forms.Label lblQuantity;
		private System.Windows.Forms.Label lblSalesTax;
		private System.Windows.Forms.Label lblSalesTaxAmount;
		private System.Windows.Forms.Label lblShipping;
		private System.Windows.Forms.Label lblShippingCharge;
		private System.Windows.Forms.Label lblShipToFirstName;
		private System.Windows.Forms.Label lblShipToLastName;
		/// <summary>
		/// Also holds state, not just display: _UpdateOrderTotals writes the pack count here, and
		/// Load, the shipping handler and nudQuantity_ValueChanged parse it back with
		/// Convert.ToInt32.
		/// </summary>
		private System.Windows.Forms.Label lblTotalPacks;
		private System.Windows.Forms.Label lblUnitPrice;
		private System.Windows.Forms.LinkLabel lnklblDiscount;
		/// <summary>
		/// Counts stamps, not packs; cbProductName_SelectedIndexChanged rescales its minimum,
		/// maximum and step to the selected product's pack size.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudQuantity;
		private System.Windows.Forms.Panel pnlOrderDetails;
		private System.Windows.Forms.TextBox txtBillToFirstName;
		private System.Windows.Forms.TextBox txtBillToLastName;
		private System.Windows.Forms.TextBox txtCouponCode;
		private System.Windows.Forms.TextBox txtShipToFirstName;
		private System.Windows.Forms.TextBox txtShipToLastName;
		/// <summary>
		/// Validates coupon codes off the UI thread; the Apply button is disabled while it runs and
		/// re-enabled in RunWorkerCompleted.
		/// </summary>
		private System.ComponentModel.BackgroundWorker bwCouponProcessor;
		private System.ComponentModel.Container components;

		//
		// Public constructors
		//

		public OrderDialog(Stamp stamp, Discount[] quatalixDiscounts, Product[] quatalixProducts, Product[] specialProducts, string specialProductsCouponCategory, QuatalixCouponResponse quatalixCouponResponse, ShipCost[] quatalixShippingCosts, bool freeShipping, int selectedProduct) {
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();

			//
			// Set defaults and build lists
			//

			_rememberPaymentInfo = false;

			// The OrderInfo is the single record that pricing, validation and ordering all write
			// into; the order processor receives it as is.
			_orderInfo = new OrderInfo(stamp);
			// Rendered once and kept for the life of the dialog as the preview image; Dispose
			// releases it.
			_finalImage = _orderInfo.Stamp.GetFinalImage(ImageFormat.Bmp);

			_quatalixDiscounts = quatalixDiscounts;
			_BuildQuatalixDiscountsText();

			_freeShipping = freeShipping;

			//
			// Setup product list handling.
			//

			_quatalixProducts = quatalixProducts;
			// May be null; the coupon completion handler checks for null before it considers
			// switching lists.
			_specialProducts = specialProducts;
			_specialProductsCouponCategory = specialProductsCouponCategory;

			// A coupon response passed in by the caller means a coupon is already applied, so the
			// special product list is used from the start.
			if (quatalixCouponResponse == null) {
				_currentQuatalixProducts = _quatalixProducts;
			}
			else {
				_currentQuatalixProducts = _specialProducts;
			}

			// The caller's index must be valid in whichever list was chosen above; Load indexes it
			// directly.
			_selectedProduct = selectedProduct;
			// Tracks which array _selectedProduct refers to, so the first product change can look
			// up the old product in the list it came from.
			_selectedProductList = _currentQuatalixProducts;

			_quatalixShippingCosts = quatalixShippingCosts;
			// The default option is the one that free shipping applies to in _UpdateOrderTotals.
			_selectedShippingOption = _DefaultShippingOption;

			// A null _couponCode marks "no coupon"; Load relies on it to decide whether the coupon
			// box starts locked with a Remove button.
			if (quatalixCouponResponse == null) {
				_couponCode = null;
				_couponCategory = null;
				_couponDiscountAmount = 0.0M;
				_couponDiscountType = null;
			}
			else {
				_couponCode = quatalixCouponResponse.CouponCode;
				_couponCategory = quatalixCouponResponse.Category;
				_couponDiscountAmount = quatalixCouponResponse.CouponDiscount;
				_couponDiscountType = quatalixCouponResponse.DiscountCode;
			}
		}

		//
		// Cleanup
		//

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Only on explicit disposal are managed objects released; the preview image is owned
			// here and is nulled so a second Dispose skips it.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
				if (_finalImage != null) {
					_finalImage.Dispose();
					_finalImage = null;
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderDialog));
			this.btnApplyRemoveCoupon = new System.Windows.Forms.Button();
			this.lblHeading = new System.Windows.Forms.Label();
			this.pnlPreview = new System.Windows.Forms.Panel();
			this.landscapeStamp = new PictureItPostageDesigner.LandscapeStamp();
			this.portraitStamp = new PictureItPostageDesigner.PortraitStamp();
			this.tabctlOrderSteps = new System.Windows.Forms.TabControl();
			this.tabpgPreviewStamp = new System.Windows.Forms.TabPage();
			this.chkAcceptTermsAndConditions = new System.Windows.Forms.CheckBox();
			this.gbGuidelines = new System.Windows.Forms.GroupBox();
			this.btnTermsAndConditions = new System.Windows.Forms.Button();
			this.btnPrivacyPolicy = new System.Windows.Forms.Button();
			this.lblGuidelinesText = new System.Windows.Forms.Label();
			this.tabpgBillingInformation = new System.Windows.Forms.TabPage();
			this.chkCommercialOrder = new System.Windows.Forms.CheckBox();
			this.chkRememberPaymentInfo = new System.Windows.Forms.CheckBox();
			this.gbPaymentInformation = new System.Windows.Forms.GroupBox();
			this.cbCCExpirationYear = new System.Windows.Forms.ComboBox();
			this.cbCCExpirationMonth = new System.Windows.Forms.ComboBox();
			this.lblSlash = new System.Windows.Forms.Label();
			this.lblExpires = new System.Windows.Forms.Label();
			this.lblCreditCardNo = new System.Windows.Forms.Label();
			this.txtCreditCardNo = new System.Windows.Forms.TextBox();
			this.cbCreditCard = new System.Windows.Forms.ComboBox();
			this.lblCreditCard = new System.Windows.Forms.Label();
			this.grpBillTo = new System.Windows.Forms.GroupBox();
			this.lblBillToLastName = new System.Windows.Forms.Label();
			this.txtBillToLastName = new System.Windows.Forms.TextBox();
			this.txtBillToAddressLine2 = new System.Windows.Forms.TextBox();
			this.lblBillToFirstName = new System.Windows.Forms.Label();
			this.txtBillToFirstName = new System.Windows.Forms.TextBox();
			this.lblBillToCompany = new System.Windows.Forms.Label();
			this.lblBillToZipCode = new System.Windows.Forms.Label();
			this.txtBillToZipCode = new System.Windows.Forms.TextBox();
			this.cbBillToState = new System.Windows.Forms.ComboBox();
			this.lblBillToAddress = new System.Windows.Forms.Label();
			this.lblBillToState = new System.Windows.Forms.Label();
			this.lblBillToCity = new System.Windows.Forms.Label();
			this.txtBillToCity = new System.Windows.Forms.TextBox();
			this.txtBillToAddressLine1 = new System.Windows.Forms.TextBox();
			this.lblBillToEmail = new System.Windows.Forms.Label();
			this.lblBillToPhone = new System.Windows.Forms.Label();
			this.txtBillToPhone = new System.Windows.Forms.TextBox();
			this.txtBillToEmail = new System.Windows.Forms.TextBox();
			this.lblBillToPhoneExt = new System.Windows.Forms.Label();
			this.txtBillToPhoneExt = new System.Windows.Forms.TextBox();
			this.txtBillToCompany = new System.Windows.Forms.TextBox();
			this.tabpgShippingInformation = new System.Windows.Forms.TabPage();
			this.chkUseBillToForShipTo = new System.Windows.Forms.CheckBox();
			this.gbShippingMethod = new System.Windows.Forms.GroupBox();
			this.lblShippingOptionDeliveryTime = new System.Windows.Forms.Label();
			this.lblDeliveryTime = new System.Windows.Forms.Label();
			this.lblShippingOptionDescription = new System.Windows.Forms.Label();
			this.lblShipVia = new System.Windows.Forms.Label();
			this.cbShippingOption = new System.Windows.Forms.ComboBox();
			this.gbShipTo = new System.Windows.Forms.GroupBox();
			this.lblShipToLastName = new System.Windows.Forms.Label();
			this.txtShipToLastName = new System.Windows.Forms.TextBox();
			this.txtShipToAddressLine2 = new System.Windows.Forms.TextBox();
			this.lblShipToFirstName = new System.Windows.Forms.Label();
			this.txtShipToCompany = new System.Windows.Forms.TextBox();
			this.lblShipToCompany = new System.Windows.Forms.Label();
			this.txtShipToFirstName = new System.Windows.Forms.TextBox();
			this.lblShipToZipCode = new System.Windows.Forms.Label();
			this.txtShipToZipCode = new System.Windows.Forms.TextBox();
			this.cbShipToState = new System.Windows.Forms.ComboBox();
			this.lblShipToAddress = new System.Windows.Forms.Label();
			this.lblShipToState = new System.Windows.Forms.Label();
			this.lblShipToCity = new System.Windows.Forms.Label();
			this.txtShipToCity = new System.Windows.Forms.TextBox();
			this.txtShipToAddressLine1 = new System.Windows.Forms.TextBox();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnlOrderDetails = new System.Windows.Forms.Panel();
			this.txtCouponCode = new System.Windows.Forms.TextBox();
			this.lblCouponCode = new System.Windows.Forms.Label();
			this.lblCouponSavingsAmount = new System.Windows.Forms.Label();
			this.lblCouponSavings = new System.Windows.Forms.Label();
			this.lnklblDiscount = new System.Windows.Forms.LinkLabel();
			this.lblTotalPacks = new System.Windows.Forms.Label();
			this.lblDiscountAmount = new System.Windows.Forms.Label();
			this.lblPacks = new System.Windows.Forms.Label();
			this.lblOrderTotalAmount = new System.Windows.Forms.Label();
			this.lblOrderTotal = new System.Windows.Forms.Label();
			this.lblSalesTaxAmount = new System.Windows.Forms.Label();
			this.lblShippingCharge = new System.Windows.Forms.Label();
			this.lblExtendedPrice = new System.Windows.Forms.Label();
			this.lblSalesTax = new System.Windows.Forms.Label();
			this.lblShipping = new System.Windows.Forms.Label();
			this.lblUnitPrice = new System.Windows.Forms.Label();
			this.nudQuantity = new System.Windows.Forms.NumericUpDown();
			this.lblQuantity = new System.Windows.Forms.Label();
			this.lblProductDescription = new System.Windows.Forms.Label();
			this.cbProductName = new System.Windows.Forms.ComboBox();
			this.lblSecureConnection = new System.Windows.Forms.Label();
			this.lblPadlock = new System.Windows.Forms.Label();
			this.btnOrder = new System.Windows.Forms.Button();
			this.bwCouponProcessor = new System.ComponentModel.BackgroundWorker();
			this.pnlPreview.SuspendLayout();
			this.tabctlOrderSteps.SuspendLayout();
			this.tabpgPreviewStamp.SuspendLayout();
			this.gbGuidelines.SuspendLayout();
			this.tabpgBillingInformation.SuspendLayout();
			this.gbPaymentInformation.SuspendLayout();
			this.grpBillTo.SuspendLayout();
			this.tabpgShippingInformation.SuspendLayout();
			this.gbShippingMethod.SuspendLayout();
			this.gbShipTo.SuspendLayout();
			this.pnlOrderDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudQuantity)).BeginInit();
			this.SuspendLayout();
			// 
			// btnApplyRemoveCoupon
			// 
			this.btnApplyRemoveCoupon.BackColor = System.Drawing.SystemColors.Control;
			this.btnApplyRemoveCoupon.Enabled = false;
			this.btnApplyRemoveCoupon.Location = new System.Drawing.Point(200, 121);
			this.btnApplyRemoveCoupon.Name = "btnApplyRemoveCoupon";
			this.btnApplyRemoveCoupon.Size = new System.Drawing.Size(58, 23);
			this.btnApplyRemoveCoupon.TabIndex = 20;
			this.btnApplyRemoveCoupon.Text = "Apply";
			this.btnApplyRemoveCoupon.UseVisualStyleBackColor = false;
			this.btnApplyRemoveCoupon.Click += new System.EventHandler(this.btnApplyRemoveCoupon_Click);
			// 
			// lblHeading
			// 
			this.lblHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeading.Location = new System.Drawing.Point(8, 0);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(300, 20);
			this.lblHeading.TabIndex = 0;
			this.lblHeading.Text = "PictureItPostage by Quatalix";
			this.lblHeading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlPreview
			// 
			this.pnlPreview.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlPreview.Controls.Add(this.landscapeStamp);
			this.pnlPreview.Controls.Add(this.portraitStamp);
			this.pnlPreview.Location = new System.Drawing.Point(4, 8);
			this.pnlPreview.Name = "pnlPreview";
			this.pnlPreview.Size = new System.Drawing.Size(232, 230);
			this.pnlPreview.TabIndex = 0;
			// 
			// landscapeStamp
			// 
			this.landscapeStamp.Angle = 0F;
			this.landscapeStamp.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.landscapeStamp.BackgroundColor = System.Drawing.Color.Sienna;
			this.landscapeStamp.Cursor = System.Windows.Forms.Cursors.Default;
			this.landscapeStamp.Image = null;
			this.landscapeStamp.ImageBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.landscapeStamp.LargeSize = true;
			this.landscapeStamp.Location = new System.Drawing.Point(6, 44);
			this.landscapeStamp.Name = "landscapeStamp";
			this.landscapeStamp.Size = new System.Drawing.Size(216, 134);
			this.landscapeStamp.TabIndex = 1;
			this.landscapeStamp.TextColor = System.Drawing.Color.White;
			this.landscapeStamp.Visible = false;
			// 
			// portraitStamp
			// 
			this.portraitStamp.Angle = 0F;
			this.portraitStamp.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.portraitStamp.BackgroundColor = System.Drawing.Color.Sienna;
			this.portraitStamp.Cursor = System.Windows.Forms.Cursors.Default;
			this.portraitStamp.Image = null;
			this.portraitStamp.ImageBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.portraitStamp.LargeSize = true;
			this.portraitStamp.Location = new System.Drawing.Point(49, 5);
			this.portraitStamp.Name = "portraitStamp";
			this.portraitStamp.Size = new System.Drawing.Size(134, 216);
			this.portraitStamp.TabIndex = 0;
			this.portraitStamp.TextColor = System.Drawing.Color.White;
			this.portraitStamp.Visible = false;
			// 
			// tabctlOrderSteps
			// 
			this.tabctlOrderSteps.Controls.Add(this.tabpgPreviewStamp);
			this.tabctlOrderSteps.Controls.Add(this.tabpgBillingInformation);
			this.tabctlOrderSteps.Controls.Add(this.tabpgShippingInformation);
			this.tabctlOrderSteps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabctlOrderSteps.Location = new System.Drawing.Point(8, 180);
			this.tabctlOrderSteps.Name = "tabctlOrderSteps";
			this.tabctlOrderSteps.SelectedIndex = 0;
			this.tabctlOrderSteps.Size = new System.Drawing.Size(518, 286);
			this.tabctlOrderSteps.TabIndex = 4;
			// 
			// tabpgPreviewStamp
			// 
			this.tabpgPreviewStamp.Controls.Add(this.chkAcceptTermsAndConditions);
			this.tabpgPreviewStamp.Controls.Add(this.gbGuidelines);
			this.tabpgPreviewStamp.Controls.Add(this.pnlPreview);
			this.tabpgPreviewStamp.Location = new System.Drawing.Point(4, 22);
			this.tabpgPreviewStamp.Name = "tabpgPreviewStamp";
			this.tabpgPreviewStamp.Size = new System.Drawing.Size(510, 260);
			this.tabpgPreviewStamp.TabIndex = 0;
			this.tabpgPreviewStamp.Tag = "";
			this.tabpgPreviewStamp.Text = "Step 1 of 3: Preview Stamp";
			// 
			// chkAcceptTermsAndConditions
			// 
			this.chkAcceptTermsAndConditions.Location = new System.Drawing.Point(244, 142);
			this.chkAcceptTermsAndConditions.Name = "chkAcceptTermsAndConditions";
			this.chkAcceptTermsAndConditions.Size = new System.Drawing.Size(262, 24);
			this.chkAcceptTermsAndConditions.TabIndex = 2;
			this.chkAcceptTermsAndConditions.Text = "I accept the Terms and Conditions.";
			// 
			// gbGuidelines
			// 
			this.gbGuidelines.Controls.Add(this.btnTermsAndConditions);
			this.gbGuidelines.Controls.Add(this.btnPrivacyPolicy);
			this.gbGuidelines.Controls.Add(this.lblGuidelinesText);
			this.gbGuidelines.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbGuidelines.Location = new System.Drawing.Point(244, 4);
			this.gbGuidelines.Name = "gbGuidelines";
			this.gbGuidelines.Size = new System.Drawing.Size(262, 138);
			this.gbGuidelines.TabIndex = 1;
			this.gbGuidelines.TabStop = false;
			this.gbGuidelines.Text = "PictureItPostage Guidelines";
			// 
			// btnTermsAndConditions
			// 
			this.btnTermsAndConditions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnTermsAndConditions.Location = new System.Drawing.Point(8, 47);
			this.btnTermsAndConditions.Name = "btnTermsAndConditions";
			this.btnTermsAndConditions.Size = new System.Drawing.Size(246, 23);
			this.btnTermsAndConditions.TabIndex = 1;
			this.btnTermsAndConditions.Tag = "http://www.stampstudio.example/order/termsandconditions.cfm";
			this.btnTermsAndConditions.Text = "Terms and Conditions";
			this.btnTermsAndConditions.Click += new System.EventHandler(this.btnTermsAndConditions_Click);
			// 
			// btnPrivacyPolicy
			// 
			this.btnPrivacyPolicy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPrivacyPolicy.Location = new System.Drawing.Point(8, 20);
			this.btnPrivacyPolicy.Name = "btnPrivacyPolicy";
			this.btnPrivacyPolicy.Size = new System.Drawing.Size(246, 23);
			this.btnPrivacyPolicy.TabIndex = 0;
			this.btnPrivacyPolicy.Tag = "http://www.stampstudio.example/PrivacyPolicy";
			this.btnPrivacyPolicy.Text = "Privacy Policy";
			this.btnPrivacyPolicy.Click += new System.EventHandler(this.btnPrivacyPolicy_Click);
			// 
			// lblGuidelinesText
			// 
			this.lblGuidelinesText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGuidelinesText.Location = new System.Drawing.Point(8, 78);
			this.lblGuidelinesText.Name = "lblGuidelinesText";
			this.lblGuidelinesText.Size = new System.Drawing.Size(246, 52);
			this.lblGuidelinesText.TabIndex = 2;
			this.lblGuidelinesText.Text = "Quatalix values your privacy and uses industry-standard encryption to protect the " +
				"confidentiality of your personal information.";
			this.lblGuidelinesText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabpgBillingInformation
			// 
			this.tabpgBillingInformation.Controls.Add(this.chkCommercialOrder);
			this.tabpgBillingInformation.Controls.Add(this.chkRememberPaymentInfo);
			this.tabpgBillingInformation.Controls.Add(this.gbPaymentInformation);
			this.tabpgBillingInformation.Controls.Add(this.grpBillTo);
			this.tabpgBillingInformation.Location = new System.Drawing.Point(4, 22);
			this.tabpgBillingInformation.Name = "tabpgBillingInformation";
			this.tabpgBillingInformation.Size = new System.Drawing.Size(510, 260);
			this.tabpgBillingInformation.TabIndex = 1;
			this.tabpgBillingInformation.Tag = "";
			this.tabpgBillingInformation.Text = "Step 2 of 3: Enter Billing Information";
			// 
			// chkCommercialOrder
			// 
			this.chkCommercialOrder.Location = new System.Drawing.Point(288, 126);
			this.chkCommercialOrder.Name = "chkCommercialOrder";
			this.chkCommercialOrder.Size = new System.Drawing.Size(218, 24);
			this.chkCommercialOrder.TabIndex = 3;
			this.chkCommercialOrder.Text = "This order is for commercial use.";
			// 
			// chkRememberPaymentInfo
			// 
			this.chkRememberPaymentInfo.Location = new System.Drawing.Point(288, 102);
			this.chkRememberPaymentInfo.Name = "chkRememberPaymentInfo";
			this.chkRememberPaymentInfo.Size = new System.Drawing.Size(218, 24);
			this.chkRememberPaymentInfo.TabIndex = 2;
			this.chkRememberPaymentInfo.Text = "Remember my payment information.";
			// 
			// gbPaymentInformation
			// 
			this.gbPaymentInformation.Controls.Add(this.cbCCExpirationYear);
			this.gbPaymentInformation.Controls.Add(this.cbCCExpirationMonth);
			this.gbPaymentInformation.Controls.Add(this.lblSlash);
			this.gbPaymentInformation.Controls.Add(this.lblExpires);
			this.gbPaymentInformation.Controls.Add(this.lblCreditCardNo);
			this.gbPaymentInformation.Controls.Add(this.txtCreditCardNo);
			this.gbPaymentInformation.Controls.Add(this.cbCreditCard);
			this.gbPaymentInformation.Controls.Add(this.lblCreditCard);
			this.gbPaymentInformation.Location = new System.Drawing.Point(288, 4);
			this.gbPaymentInformation.Name = "gbPaymentInformation";
			this.gbPaymentInformation.Size = new System.Drawing.Size(218, 98);
			this.gbPaymentInformation.TabIndex = 1;
			this.gbPaymentInformation.TabStop = false;
			this.gbPaymentInformation.Text = "Payment Information";
			// 
			// cbCCExpirationYear
			// 
			this.cbCCExpirationYear.CausesValidation = false;
			this.cbCCExpirationYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// cbCCExpirationYear.Items
			// 
			this.cbCCExpirationYear.Items.AddRange(new object[] {
																	"----"});
			this.cbCCExpirationYear.Location = new System.Drawing.Point(142, 69);
			this.cbCCExpirationYear.MaxLength = 4;
			this.cbCCExpirationYear.Name = "cbCCExpirationYear";
			this.cbCCExpirationYear.Size = new System.Drawing.Size(68, 21);
			this.cbCCExpirationYear.TabIndex = 7;
			// 
			// cbCCExpirationMonth
			// 
			this.cbCCExpirationMonth.CausesValidation = false;
			this.cbCCExpirationMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// cbCCExpirationMonth.Items
			// 
			this.cbCCExpirationMonth.Items.AddRange(new object[] {
																	 "--",
																	 "01",
																	 "02",
																	 "03",
																	 "04",
																	 "05",
																	 "06",
																	 "07",
																	 "08",
																	 "09",
																	 "10",
																	 "11",
																	 "12"});
			this.cbCCExpirationMonth.Location = new System.Drawing.Point(80, 69);
			this.cbCCExpirationMonth.MaxLength = 2;
			this.cbCCExpirationMonth.Name = "cbCCExpirationMonth";
			this.cbCCExpirationMonth.Size = new System.Drawing.Size(46, 21);
			this.cbCCExpirationMonth.TabIndex = 5;
			// 
			// lblSlash
			// 
			this.lblSlash.Location = new System.Drawing.Point(127, 70);
			this.lblSlash.Name = "lblSlash";
			this.lblSlash.Size = new System.Drawing.Size(12, 20);
			this.lblSlash.TabIndex = 6;
			this.lblSlash.Text = "/";
			this.lblSlash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblExpires
			// 
			this.lblExpires.Location = new System.Drawing.Point(2, 69);
			this.lblExpires.Name = "lblExpires";
			this.lblExpires.Size = new System.Drawing.Size(76, 20);
			this.lblExpires.TabIndex = 4;
			this.lblExpires.Text = "Expires:";
			this.lblExpires.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCreditCardNo
			// 
			this.lblCreditCardNo.Location = new System.Drawing.Point(2, 45);
			this.lblCreditCardNo.Name = "lblCreditCardNo";
			this.lblCreditCardNo.Size = new System.Drawing.Size(76, 20);
			this.lblCreditCardNo.TabIndex = 2;
			this.lblCreditCardNo.Text = "Card Number:";
			this.lblCreditCardNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCreditCardNo
			// 
			this.txtCreditCardNo.CausesValidation = false;
			this.txtCreditCardNo.Location = new System.Drawing.Point(80, 45);
			this.txtCreditCardNo.MaxLength = 19;
			this.txtCreditCardNo.Name = "txtCreditCardNo";
			this.txtCreditCardNo.Size = new System.Drawing.Size(130, 20);
			this.txtCreditCardNo.TabIndex = 3;
			// 
			// cbCreditCard
			// 
			this.cbCreditCard.CausesValidation = false;
			this.cbCreditCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// cbCreditCard.Items
			// 
			this.cbCreditCard.Items.AddRange(new object[] {
															  "Select a credit card",
															  "American Express",
															  "Discover/Novus(R)",
															  "MasterCard",
															  "Visa"});
			this.cbCreditCard.Location = new System.Drawing.Point(80, 20);
			this.cbCreditCard.Name = "cbCreditCard";
			this.cbCreditCard.Size = new System.Drawing.Size(130, 21);
			this.cbCreditCard.TabIndex = 1;
			// 
			// lblCreditCard
			// 
			this.lblCreditCard.Location = new System.Drawing.Point(2, 20);
			this.lblCreditCard.Name = "lblCreditCard";
			this.lblCreditCard.Size = new System.Drawing.Size(72, 20);
			this.lblCreditCard.TabIndex = 0;
			this.lblCreditCard.Text = "Credit Card:";
			this.lblCreditCard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpBillTo
			// 
			this.grpBillTo.Controls.Add(this.lblBillToLastName);
			this.grpBillTo.Controls.Add(this.txtBillToLastName);
			this.grpBillTo.Controls.Add(this.txtBillToAddressLine2);
			this.grpBillTo.Controls.Add(this.lblBillToFirstName);
			this.grpBillTo.Controls.Add(this.txtBillToFirstName);
			this.grpBillTo.Controls.Add(this.lblBillToCompany);
			this.grpBillTo.Controls.Add(this.lblBillToZipCode);
			this.grpBillTo.Controls.Add(this.txtBillToZipCode);
			this.grpBillTo.Controls.Add(this.cbBillToState);
			this.grpBillTo.Controls.Add(this.lblBillToAddress);
			this.grpBillTo.Controls.Add(this.lblBillToState);
			this.grpBillTo.Controls.Add(this.lblBillToCity);
			this.grpBillTo.Controls.Add(this.txtBillToCity);
			this.grpBillTo.Controls.Add(this.txtBillToAddressLine1);
			this.grpBillTo.Controls.Add(this.lblBillToEmail);
			this.grpBillTo.Controls.Add(this.lblBillToPhone);
			this.grpBillTo.Controls.Add(this.txtBillToPhone);
			this.grpBillTo.Controls.Add(this.txtBillToEmail);
			this.grpBillTo.Controls.Add(this.lblBillToPhoneExt);
			this.grpBillTo.Controls.Add(this.txtBillToPhoneExt);
			this.grpBillTo.Controls.Add(this.txtBillToCompany);
			this.grpBillTo.Location = new System.Drawing.Point(4, 4);
			this.grpBillTo.Name = "grpBillTo";
			this.grpBillTo.Size = new System.Drawing.Size(280, 240);
			this.grpBillTo.TabIndex = 0;
			this.grpBillTo.TabStop = false;
			this.grpBillTo.Tag = "";
			this.grpBillTo.Text = "Billing Address";
			// 
			// lblBillToLastName
			// 
			this.lblBillToLastName.Location = new System.Drawing.Point(2, 44);
			this.lblBillToLastName.Name = "lblBillToLastName";
			this.lblBillToLastName.Size = new System.Drawing.Size(66, 20);
			this.lblBillToLastName.TabIndex = 2;
			this.lblBillToLastName.Text = "Last Name:";
			this.lblBillToLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtBillToLastName
			// 
			this.txtBillToLastName.CausesValidation = false;
			this.txtBillToLastName.Location = new System.Drawing.Point(72, 44);
			this.txtBillToLastName.MaxLength = 47;
			this.txtBillToLastName.Name = "txtBillToLastName";
			this.txtBillToLastName.Size = new System.Drawing.Size(200, 20);
			this.txtBillToLastName.TabIndex = 3;
			// 
			// txtBillToAddressLine2
			// 
			this.txtBillToAddressLine2.CausesValidation = false;
			this.txtBillToAddressLine2.Location = new System.Drawing.Point(72, 116);
			this.txtBillToAddressLine2.MaxLength = 47;
			this.txtBillToAddressLine2.Name = "txtBillToAddressLine2";
			this.txtBillToAddressLine2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtBillToAddressLine2.Size = new System.Drawing.Size(200, 20);
			this.txtBillToAddressLine2.TabIndex = 8;
			// 
			// lblBillToFirstName
			// 
			this.lblBillToFirstName.Location = new System.Drawing.Point(2, 20);
			this.lblBillToFirstName.Name = "lblBillToFirstName";
			this.lblBillToFirstName.Size = new System.Drawing.Size(66, 20);
			this.lblBillToFirstName.TabIndex = 0;
			this.lblBillToFirstName.Text = "First Name:";
			this.lblBillToFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtBillToFirstName
			// 
			this.txtBillToFirstName.CausesValidation = false;
			this.txtBillToFirstName.Location = new System.Drawing.Point(72, 20);
			this.txtBillToFirstName.MaxLength = 47;
			this.txtBillToFirstName.Name = "txtBillToFirstName";
			this.txtBillToFirstName.Size = new System.Drawing.Size(200, 20);
			this.txtBillToFirstName.TabIndex = 1;
			// 
			// lblBillToCompany
			// 
			this.lblBillToCompany.Location = new System.Drawing.Point(2, 68);
			this.lblBillToCompany.Name = "lblBillToCompany";
			this.lblBillToCompany.Size = new System.Drawing.Size(66, 20);
			this.lblBillToCompany.TabIndex = 4;
			this.lblBillToCompany.Text = "Company:";
			this.lblBillToCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBillToZipCode
			// 
			this.lblBillToZipCode.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblBillToZipCode.Location = new System.Drawing.Point(140, 164);
			this.lblBillToZipCode.Name = "lblBillToZipCode";
			this.lblBillToZipCode.Size = new System.Drawing.Size(56, 20);
			this.lblBillToZipCode.TabIndex = 13;
			this.lblBillToZipCode.Text = "Zip Code:";
			this.lblBillToZipCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtBillToZipCode
			// 
			this.txtBillToZipCode.CausesValidation = false;
			this.txtBillToZipCode.Location = new System.Drawing.Point(200, 164);
			this.txtBillToZipCode.MaxLength = 10;
			this.txtBillToZipCode.Name = "txtBillToZipCode";
			this.txtBillToZipCode.Size = new System.Drawing.Size(72, 20);
			this.txtBillToZipCode.TabIndex = 14;
			// 
			// cbBillToState
			// 
			this.cbBillToState.CausesValidation = false;
			this.cbBillToState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// cbBillToState.Items
			// 
			this.cbBillToState.Items.AddRange(new object[] {
															   "--",
															   "AL",
															   "AK",
															   "AZ",
															   "AR",
															   "CA",
															   "CO",
															   "CT",
															   "DE",
															   "DC",
															   "FL",
															   "GA",
															   "HI",
															   "ID",
															   "IL",
															   "IN",
															   "IA",
															   "KS",
															   "KY",
															   "LA",
															   "ME",
															   "MD",
															   "MA",
															   "MI",
															   "MN",
															   "MS",
															   "MO",
															   "MT",
															   "NC",
															   "ND",
															   "NE",
															   "NH",
															   "NJ",
															   "NM",
															   "NV",
															   "NY",
															   "OH",
															   "OK",
															   "OR",
															   "PA",
															   "RI",
															   "SC",
															   "SD",
															   "TN",
															   "TX",
															   "UT",
															   "VA",
															   "VT",
															   "WA",
															   "WI",
															   "WV",
															   "WY"});
			this.cbBillToState.Location = new System.Drawing.Point(72, 164);
			this.cbBillToState.MaxLength = 2;
			this.cbBillToState.Name = "cbBillToState";
			this.cbBillToState.Size = new System.Drawing.Size(54, 21);
			this.cbBillToState.TabIndex = 12;
			this.cbBillToState.SelectedIndexChanged += new System.EventHandler(this.cbBillToState_SelectedIndexChanged);
			// 
			// lblBillToAddress
			// 
			this.lblBillToAddress.Location = new System.Drawing.Point(2, 92);
			this.lblBillToAddress.Name = "lblBillToAddress";
			this.lblBillToAddress.Size = new System.Drawing.Size(66, 20);
			this.lblBillToAddress.TabIndex = 6;
			this.lblBillToAddress.Text = "Address:";
			this.lblBillToAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBillToState
			// 
			this.lblBillToState.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblBillToState.Location = new System.Drawing.Point(2, 164);
			this.lblBillToState.Name = "lblBillToState";
			this.lblBillToState.Size = new System.Drawing.Size(66, 20);
			this.lblBillToState.TabIndex = 11;
			this.lblBillToState.Text = "State:";
			this.lblBillToState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBillToCity
			// 
			this.lblBillToCity.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblBillToCity.Location = new System.Drawing.Point(2, 140);
			this.lblBillToCity.Name = "lblBillToCity";
			this.lblBillToCity.Size = new System.Drawing.Size(66, 20);
			this.lblBillToCity.TabIndex = 9;
			this.lblBillToCity.Text = "City:";
			this.lblBillToCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtBillToCity
			// 
			this.txtBillToCity.CausesValidation = false;
			this.txtBillToCity.Location = new System.Drawing.Point(72, 140);
			this.txtBillToCity.MaxLength = 50;
			this.txtBillToCity.Name = "txtBillToCity";
			this.txtBillToCity.Size = new System.Drawing.Size(200, 20);
			this.txtBillToCity.TabIndex = 10;
			// 
			// txtBillToAddressLine1
			// 
			this.txtBillToAddressLine1.CausesValidation = false;
			this.txtBillToAddressLine1.Location = new System.Drawing.Point(72, 92);
			this.txtBillToAddressLine1.MaxLength = 47;
			this.txtBillToAddressLine1.Name = "txtBillToAddressLine1";
			this.txtBillToAddressLine1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtBillToAddressLine1.Size = new System.Drawing.Size(200, 20);
			this.txtBillToAddressLine1.TabIndex = 7;
			// 
			// lblBillToEmail
			// 
			this.lblBillToEmail.Location = new System.Drawing.Point(2, 188);
			this.lblBillToEmail.Name = "lblBillToEmail";
			this.lblBillToEmail.Size = new System.Drawing.Size(66, 20);
			this.lblBillToEmail.TabIndex = 15;
			this.lblBillToEmail.Text = "Email:";
			this.lblBillToEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBillToPhone
			// 
			this.lblBillToPhone.Location = new System.Drawing.Point(2, 212);
			this.lblBillToPhone.Name = "lblBillToPhone";
			this.lblBillToPhone.Size = new System.Drawing.Size(66, 20);
			this.lblBillToPhone.TabIndex = 17;
			this.lblBillToPhone.Text = "Phone:";
			this.lblBillToPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtBillToPhone
			// 
			this.txtBillToPhone.CausesValidation = false;
			this.txtBillToPhone.Location = new System.Drawing.Point(72, 212);
			this.txtBillToPhone.MaxLength = 12;
			this.txtBillToPhone.Name = "txtBillToPhone";
			this.txtBillToPhone.Size = new System.Drawing.Size(100, 20);
			this.txtBillToPhone.TabIndex = 18;
			// 
			// txtBillToEmail
			// 
			this.txtBillToEmail.CausesValidation = false;
			this.txtBillToEmail.Location = new System.Drawing.Point(72, 188);
			this.txtBillToEmail.MaxLength = 120;
			this.txtBillToEmail.Name = "txtBillToEmail";
			this.txtBillToEmail.Size = new System.Drawing.Size(200, 20);
			this.txtBillToEmail.TabIndex = 16;
			// 
			// lblBillToPhoneExt
			// 
			this.lblBillToPhoneExt.Location = new System.Drawing.Point(182, 212);
			this.lblBillToPhoneExt.Name = "lblBillToPhoneExt";
			this.lblBillToPhoneExt.Size = new System.Drawing.Size(28, 20);
			this.lblBillToPhoneExt.TabIndex = 19;
			this.lblBillToPhoneExt.Text = "Ext.:";
			this.lblBillToPhoneExt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtBillToPhoneExt
			// 
			this.txtBillToPhoneExt.CausesValidation = false;
			this.txtBillToPhoneExt.Location = new System.Drawing.Point(212, 212);
			this.txtBillToPhoneExt.MaxLength = 6;
			this.txtBillToPhoneExt.Name = "txtBillToPhoneExt";
			this.txtBillToPhoneExt.Size = new System.Drawing.Size(60, 20);
			this.txtBillToPhoneExt.TabIndex = 20;
			// 
			// txtBillToCompany
			// 
			this.txtBillToCompany.CausesValidation = false;
			this.txtBillToCompany.Location = new System.Drawing.Point(72, 68);
			this.txtBillToCompany.MaxLength = 47;
			this.txtBillToCompany.Name = "txtBillToCompany";
			this.txtBillToCompany.Size = new System.Drawing.Size(200, 20);
			this.txtBillToCompany.TabIndex = 5;
			// 
			// tabpgShippingInformation
			// 
			this.tabpgShippingInformation.Controls.Add(this.chkUseBillToForShipTo);
			this.tabpgShippingInformation.Controls.Add(this.gbShippingMethod);
			this.tabpgShippingInformation.Controls.Add(this.gbShipTo);
			this.tabpgShippingInformation.Location = new System.Drawing.Point(4, 22);
			this.tabpgShippingInformation.Name = "tabpgShippingInformation";
			this.tabpgShippingInformation.Size = new System.Drawing.Size(510, 260);
			this.tabpgShippingInformation.TabIndex = 2;
			this.tabpgShippingInformation.Tag = "";
			this.tabpgShippingInformation.Text = "Step 3 of 3: Enter Shipping Information";
			// 
			// chkUseBillToForShipTo
			// 
			this.chkUseBillToForShipTo.Location = new System.Drawing.Point(4, 196);
			this.chkUseBillToForShipTo.Name = "chkUseBillToForShipTo";
			this.chkUseBillToForShipTo.Size = new System.Drawing.Size(180, 24);
			this.chkUseBillToForShipTo.TabIndex = 1;
			this.chkUseBillToForShipTo.Text = "Use billing address for shipping";
			this.chkUseBillToForShipTo.CheckedChanged += new System.EventHandler(this.chkUseBillToForShipTo_CheckedChanged);
			// 
			// gbShippingMethod
			// 
			this.gbShippingMethod.Controls.Add(this.lblShippingOptionDeliveryTime);
			this.gbShippingMethod.Controls.Add(this.lblDeliveryTime);
			this.gbShippingMethod.Controls.Add(this.lblShippingOptionDescription);
			this.gbShippingMethod.Controls.Add(this.lblShipVia);
			this.gbShippingMethod.Controls.Add(this.cbShippingOption);
			this.gbShippingMethod.Location = new System.Drawing.Point(288, 4);
			this.gbShippingMethod.Name = "gbShippingMethod";
			this.gbShippingMethod.Size = new System.Drawing.Size(218, 163);
			this.gbShippingMethod.TabIndex = 2;
			this.gbShippingMethod.TabStop = false;
			this.gbShippingMethod.Text = "Shipping Method";
			// 
			// lblShippingOptionDeliveryTime
			// 
			this.lblShippingOptionDeliveryTime.Location = new System.Drawing.Point(20, 123);
			this.lblShippingOptionDeliveryTime.Name = "lblShippingOptionDeliveryTime";
			this.lblShippingOptionDeliveryTime.Size = new System.Drawing.Size(190, 32);
			this.lblShippingOptionDeliveryTime.TabIndex = 5;
			// 
			// lblDeliveryTime
			// 
			this.lblDeliveryTime.Location = new System.Drawing.Point(8, 100);
			this.lblDeliveryTime.Name = "lblDeliveryTime";
			this.lblDeliveryTime.Size = new System.Drawing.Size(196, 23);
			this.lblDeliveryTime.TabIndex = 4;
			this.lblDeliveryTime.Text = "Delivery Time:";
			this.lblDeliveryTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblShippingOptionDescription
			// 
			this.lblShippingOptionDescription.Location = new System.Drawing.Point(20, 68);
			this.lblShippingOptionDescription.Name = "lblShippingOptionDescription";
			this.lblShippingOptionDescription.Size = new System.Drawing.Size(190, 32);
			this.lblShippingOptionDescription.TabIndex = 3;
			// 
			// lblShipVia
			// 
			this.lblShipVia.Location = new System.Drawing.Point(8, 45);
			this.lblShipVia.Name = "lblShipVia";
			this.lblShipVia.Size = new System.Drawing.Size(196, 23);
			this.lblShipVia.TabIndex = 2;
			this.lblShipVia.Text = "Ship order via:";
			this.lblShipVia.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbShippingOption
			// 
			this.cbShippingOption.ItemHeight = 13;
			this.cbShippingOption.Location = new System.Drawing.Point(8, 20);
			this.cbShippingOption.Name = "cbShippingOption";
			this.cbShippingOption.Size = new System.Drawing.Size(202, 21);
			this.cbShippingOption.TabIndex = 0;
			this.cbShippingOption.SelectedIndexChanged += new System.EventHandler(this.cbShippingOption_SelectedIndexChanged);
			// 
			// gbShipTo
			// 
			this.gbShipTo.Controls.Add(this.lblShipToLastName);
			this.gbShipTo.Controls.Add(this.txtShipToLastName);
			this.gbShipTo.Controls.Add(this.txtShipToAddressLine2);
			this.gbShipTo.Controls.Add(this.lblShipToFirstName);
			this.gbShipTo.Controls.Add(this.txtShipToCompany);
			this.gbShipTo.Controls.Add(this.lblShipToCompany);
			this.gbShipTo.Controls.Add(this.txtShipToFirstName);
			this.gbShipTo.Controls.Add(this.lblShipToZipCode);
			this.gbShipTo.Controls.Add(this.txtShipToZipCode);
			this.gbShipTo.Controls.Add(this.cbShipToState);
			this.gbShipTo.Controls.Add(this.lblShipToAddress);
			this.gbShipTo.Controls.Add(this.lblShipToState);
			this.gbShipTo.Controls.Add(this.lblShipToCity);
			this.gbShipTo.Controls.Add(this.txtShipToCity);
			this.gbShipTo.Controls.Add(this.txtShipToAddressLine1);
			this.gbShipTo.Location = new System.Drawing.Point(4, 4);
			this.gbShipTo.Name = "gbShipTo";
			this.gbShipTo.Size = new System.Drawing.Size(280, 192);
			this.gbShipTo.TabIndex = 0;
			this.gbShipTo.TabStop = false;
			this.gbShipTo.Text = "Shipping Address";
			// 
			// lblShipToLastName
			// 
			this.lblShipToLastName.Location = new System.Drawing.Point(2, 44);
			this.lblShipToLastName.Name = "lblShipToLastName";
			this.lblShipToLastName.Size = new System.Drawing.Size(66, 20);
			this.lblShipToLastName.TabIndex = 2;
			this.lblShipToLastName.Text = "Last Name:";
			this.lblShipToLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtShipToLastName
			// 
			this.txtShipToLastName.CausesValidation = false;
			this.txtShipToLastName.Location = new System.Drawing.Point(72, 44);
			this.txtShipToLastName.MaxLength = 47;
			this.txtShipToLastName.Name = "txtShipToLastName";
			this.txtShipToLastName.Size = new System.Drawing.Size(200, 20);
			this.txtShipToLastName.TabIndex = 3;
			// 
			// txtShipToAddressLine2
			// 
			this.txtShipToAddressLine2.CausesValidation = false;
			this.txtShipToAddressLine2.Location = new System.Drawing.Point(72, 116);
			this.txtShipToAddressLine2.MaxLength = 47;
			this.txtShipToAddressLine2.Name = "txtShipToAddressLine2";
			this.txtShipToAddressLine2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtShipToAddressLine2.Size = new System.Drawing.Size(200, 20);
			this.txtShipToAddressLine2.TabIndex = 8;
			// 
			// lblShipToFirstName
			// 
			this.lblShipToFirstName.Location = new System.Drawing.Point(2, 20);
			this.lblShipToFirstName.Name = "lblShipToFirstName";
			this.lblShipToFirstName.Size = new System.Drawing.Size(66, 20);
			this.lblShipToFirstName.TabIndex = 0;
			this.lblShipToFirstName.Text = "First Name:";
			this.lblShipToFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtShipToCompany
			// 
			this.txtShipToCompany.CausesValidation = false;
			this.txtShipToCompany.Location = new System.Drawing.Point(72, 68);
			this.txtShipToCompany.MaxLength = 47;
			this.txtShipToCompany.Name = "txtShipToCompany";
			this.txtShipToCompany.Size = new System.Drawing.Size(200, 20);
			this.txtShipToCompany.TabIndex = 5;
			// 
			// lblShipToCompany
			// 
			this.lblShipToCompany.Location = new System.Drawing.Point(2, 68);
			this.lblShipToCompany.Name = "lblShipToCompany";
			this.lblShipToCompany.Size = new System.Drawing.Size(66, 20);
			this.lblShipToCompany.TabIndex = 4;
			this.lblShipToCompany.Text = "Company:";
			this.lblShipToCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtShipToFirstName
			// 
			this.txtShipToFirstName.CausesValidation = false;
			this.txtShipToFirstName.Location = new System.Drawing.Point(72, 20);
			this.txtShipToFirstName.MaxLength = 47;
			this.txtShipToFirstName.Name = "txtShipToFirstName";
			this.txtShipToFirstName.Size = new System.Drawing.Size(200, 20);
			this.txtShipToFirstName.TabIndex = 1;
			// 
			// lblShipToZipCode
			// 
			this.lblShipToZipCode.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblShipToZipCode.Location = new System.Drawing.Point(140, 164);
			this.lblShipToZipCode.Name = "lblShipToZipCode";
			this.lblShipToZipCode.Size = new System.Drawing.Size(56, 20);
			this.lblShipToZipCode.TabIndex = 13;
			this.lblShipToZipCode.Text = "Zip Code:";
			this.lblShipToZipCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtShipToZipCode
			// 
			this.txtShipToZipCode.CausesValidation = false;
			this.txtShipToZipCode.Location = new System.Drawing.Point(200, 164);
			this.txtShipToZipCode.MaxLength = 10;
			this.txtShipToZipCode.Name = "txtShipToZipCode";
			this.txtShipToZipCode.Size = new System.Drawing.Size(72, 20);
			this.txtShipToZipCode.TabIndex = 14;
			// 
			// cbShipToState
			// 
			this.cbShipToState.CausesValidation = false;
			this.cbShipToState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// cbShipToState.Items
			// 
			this.cbShipToState.Items.AddRange(new object[] {
															   "AL",
															   "AK",
															   "AZ",
															   "AR",
															   "CA",
															   "CO",
															   "CT",
															   "DE",
															   "DC",
															   "FL",
															   "GA",
															   "HI",
															   "ID",
															   "IL",
															   "IN",
															   "IA",
															   "KS",
															   "KY",
															   "LA",
															   "ME",
															   "MD",
															   "MA",
															   "MI",
															   "MN",
															   "MS",
															   "MO",
															   "MT",
															   "NC",
															   "ND",
															   "NE",
															   "NH",
															   "NJ",
															   "NM",
															   "NV",
															   "NY",
															   "OH",
															   "OK",
															   "OR",
															   "PA",
															   "RI",
															   "SC",
															   "SD",
															   "TN",
															   "TX",
															   "UT",
															   "VA",
															   "VT",
															   "WA",
															   "WI",
															   "WV",
															   "WY"});
			this.cbShipToState.Location = new System.Drawing.Point(72, 164);
			this.cbShipToState.MaxLength = 2;
			this.cbShipToState.Name = "cbShipToState";
			this.cbShipToState.Size = new System.Drawing.Size(54, 21);
			this.cbShipToState.TabIndex = 12;
			this.cbShipToState.SelectedIndexChanged += new System.EventHandler(this.cbShipToState_SelectedIndexChanged);
			// 
			// lblShipToAddress
			// 
			this.lblShipToAddress.Location = new System.Drawing.Point(2, 92);
			this.lblShipToAddress.Name = "lblShipToAddress";
			this.lblShipToAddress.Size = new System.Drawing.Size(66, 20);
			this.lblShipToAddress.TabIndex = 6;
			this.lblShipToAddress.Text = "Address:";
			this.lblShipToAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblShipToState
			// 
			this.lblShipToState.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblShipToState.Location = new System.Drawing.Point(2, 164);
			this.lblShipToState.Name = "lblShipToState";
			this.lblShipToState.Size = new System.Drawing.Size(66, 20);
			this.lblShipToState.TabIndex = 11;
			this.lblShipToState.Text = "State:";
			this.lblShipToState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblShipToCity
			// 
			this.lblShipToCity.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblShipToCity.Location = new System.Drawing.Point(2, 140);
			this.lblShipToCity.Name = "lblShipToCity";
			this.lblShipToCity.Size = new System.Drawing.Size(66, 20);
			this.lblShipToCity.TabIndex = 9;
			this.lblShipToCity.Text = "City:";
			this.lblShipToCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtShipToCity
			// 
			this.txtShipToCity.CausesValidation = false;
			this.txtShipToCity.Location = new System.Drawing.Point(72, 140);
			this.txtShipToCity.MaxLength = 50;
			this.txtShipToCity.Name = "txtShipToCity";
			this.txtShipToCity.Size = new System.Drawing.Size(200, 20);
			this.txtShipToCity.TabIndex = 10;
			// 
			// txtShipToAddressLine1
			// 
			this.txtShipToAddressLine1.CausesValidation = false;
			this.txtShipToAddressLine1.Location = new System.Drawing.Point(72, 92);
			this.txtShipToAddressLine1.MaxLength = 47;
			this.txtShipToAddressLine1.Name = "txtShipToAddressLine1";
			this.txtShipToAddressLine1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtShipToAddressLine1.Size = new System.Drawing.Size(200, 20);
			this.txtShipToAddressLine1.TabIndex = 7;
			// 
			// btnBack
			// 
			this.btnBack.Enabled = false;
			this.btnBack.Location = new System.Drawing.Point(278, 470);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(80, 23);
			this.btnBack.TabIndex = 6;
			this.btnBack.Text = "< Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Enabled = false;
			this.btnNext.Location = new System.Drawing.Point(362, 470);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 23);
			this.btnNext.TabIndex = 7;
			this.btnNext.Text = "Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(194, 470);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Cancel";
			// 
			// pnlOrderDetails
			// 
			this.pnlOrderDetails.BackColor = System.Drawing.Color.White;
			this.pnlOrderDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlOrderDetails.Controls.Add(this.btnApplyRemoveCoupon);
			this.pnlOrderDetails.Controls.Add(this.txtCouponCode);
			this.pnlOrderDetails.Controls.Add(this.lblCouponCode);
			this.pnlOrderDetails.Controls.Add(this.lblCouponSavingsAmount);
			this.pnlOrderDetails.Controls.Add(this.lblCouponSavings);
			this.pnlOrderDetails.Controls.Add(this.lnklblDiscount);
			this.pnlOrderDetails.Controls.Add(this.lblTotalPacks);
			this.pnlOrderDetails.Controls.Add(this.lblDiscountAmount);
			this.pnlOrderDetails.Controls.Add(this.lblPacks);
			this.pnlOrderDetails.Controls.Add(this.lblOrderTotalAmount);
			this.pnlOrderDetails.Controls.Add(this.lblOrderTotal);
			this.pnlOrderDetails.Controls.Add(this.lblSalesTaxAmount);
			this.pnlOrderDetails.Controls.Add(this.lblShippingCharge);
			this.pnlOrderDetails.Controls.Add(this.lblExtendedPrice);
			this.pnlOrderDetails.Controls.Add(this.lblSalesTax);
			this.pnlOrderDetails.Controls.Add(this.lblShipping);
			this.pnlOrderDetails.Controls.Add(this.lblUnitPrice);
			this.pnlOrderDetails.Controls.Add(this.nudQuantity);
			this.pnlOrderDetails.Controls.Add(this.lblQuantity);
			this.pnlOrderDetails.Controls.Add(this.lblProductDescription);
			this.pnlOrderDetails.Controls.Add(this.cbProductName);
			this.pnlOrderDetails.Location = new System.Drawing.Point(8, 24);
			this.pnlOrderDetails.Name = "pnlOrderDetails";
			this.pnlOrderDetails.Size = new System.Drawing.Size(518, 152);
			this.pnlOrderDetails.TabIndex = 3;
			// 
			// txtCouponCode
			// 
			this.txtCouponCode.Location = new System.Drawing.Point(88, 123);
			this.txtCouponCode.MaxLength = 30;
			this.txtCouponCode.Name = "txtCouponCode";
			this.txtCouponCode.Size = new System.Drawing.Size(110, 20);
			this.txtCouponCode.TabIndex = 19;
			this.txtCouponCode.TextChanged += new System.EventHandler(this.txtCouponCode_TextChanged);
			// 
			// lblCouponCode
			// 
			this.lblCouponCode.Location = new System.Drawing.Point(8, 121);
			this.lblCouponCode.Name = "lblCouponCode";
			this.lblCouponCode.Size = new System.Drawing.Size(80, 23);
			this.lblCouponCode.TabIndex = 18;
			this.lblCouponCode.Text = "Coupon Code:";
			this.lblCouponCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCouponSavingsAmount
			// 
			this.lblCouponSavingsAmount.Location = new System.Drawing.Point(430, 75);
			this.lblCouponSavingsAmount.Name = "lblCouponSavingsAmount";
			this.lblCouponSavingsAmount.Size = new System.Drawing.Size(80, 23);
			this.lblCouponSavingsAmount.TabIndex = 13;
			this.lblCouponSavingsAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCouponSavings
			// 
			this.lblCouponSavings.Location = new System.Drawing.Point(330, 75);
			this.lblCouponSavings.Name = "lblCouponSavings";
			this.lblCouponSavings.Size = new System.Drawing.Size(96, 23);
			this.lblCouponSavings.TabIndex = 12;
			this.lblCouponSavings.Text = "Coupon Savings:";
			this.lblCouponSavings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lnklblDiscount
			// 
			this.lnklblDiscount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lnklblDiscount.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.lnklblDiscount.LinkColor = System.Drawing.Color.Red;
			this.lnklblDiscount.Location = new System.Drawing.Point(372, 29);
			this.lnklblDiscount.Name = "lnklblDiscount";
			this.lnklblDiscount.Size = new System.Drawing.Size(56, 23);
			this.lnklblDiscount.TabIndex = 8;
			this.lnklblDiscount.TabStop = true;
			this.lnklblDiscount.Text = "Discount:";
			this.lnklblDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lnklblDiscount.VisitedLinkColor = System.Drawing.Color.Red;
			this.lnklblDiscount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblDiscount_LinkClicked);
			// 
			// lblTotalPacks
			// 
			this.lblTotalPacks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTotalPacks.Location = new System.Drawing.Point(316, 29);
			this.lblTotalPacks.Name = "lblTotalPacks";
			this.lblTotalPacks.Size = new System.Drawing.Size(38, 23);
			this.lblTotalPacks.TabIndex = 7;
			this.lblTotalPacks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDiscountAmount
			// 
			this.lblDiscountAmount.Location = new System.Drawing.Point(430, 29);
			this.lblDiscountAmount.Name = "lblDiscountAmount";
			this.lblDiscountAmount.Size = new System.Drawing.Size(80, 23);
			this.lblDiscountAmount.TabIndex = 9;
			this.lblDiscountAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPacks
			// 
			this.lblPacks.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPacks.Location = new System.Drawing.Point(264, 29);
			this.lblPacks.Name = "lblPacks";
			this.lblPacks.Size = new System.Drawing.Size(48, 23);
			this.lblPacks.TabIndex = 6;
			this.lblPacks.Text = "Packs:";
			this.lblPacks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblOrderTotalAmount
			// 
			this.lblOrderTotalAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOrderTotalAmount.Location = new System.Drawing.Point(430, 121);
			this.lblOrderTotalAmount.Name = "lblOrderTotalAmount";
			this.lblOrderTotalAmount.Size = new System.Drawing.Size(80, 23);
			this.lblOrderTotalAmount.TabIndex = 17;
			this.lblOrderTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblOrderTotal
			// 
			this.lblOrderTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOrderTotal.Location = new System.Drawing.Point(352, 121);
			this.lblOrderTotal.Name = "lblOrderTotal";
			this.lblOrderTotal.Size = new System.Drawing.Size(76, 23);
			this.lblOrderTotal.TabIndex = 16;
			this.lblOrderTotal.Text = "Order Total:";
			this.lblOrderTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSalesTaxAmount
			// 
			this.lblSalesTaxAmount.Location = new System.Drawing.Point(430, 98);
			this.lblSalesTaxAmount.Name = "lblSalesTaxAmount";
			this.lblSalesTaxAmount.Size = new System.Drawing.Size(80, 23);
			this.lblSalesTaxAmount.TabIndex = 15;
			this.lblSalesTaxAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblShippingCharge
			// 
			this.lblShippingCharge.Location = new System.Drawing.Point(430, 52);
			this.lblShippingCharge.Name = "lblShippingCharge";
			this.lblShippingCharge.Size = new System.Drawing.Size(80, 23);
			this.lblShippingCharge.TabIndex = 11;
			this.lblShippingCharge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblExtendedPrice
			// 
			this.lblExtendedPrice.Location = new System.Drawing.Point(430, 6);
			this.lblExtendedPrice.Name = "lblExtendedPrice";
			this.lblExtendedPrice.Size = new System.Drawing.Size(80, 23);
			this.lblExtendedPrice.TabIndex = 4;
			this.lblExtendedPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSalesTax
			// 
			this.lblSalesTax.Location = new System.Drawing.Point(372, 98);
			this.lblSalesTax.Name = "lblSalesTax";
			this.lblSalesTax.Size = new System.Drawing.Size(56, 23);
			this.lblSalesTax.TabIndex = 14;
			this.lblSalesTax.Text = "Tax:";
			this.lblSalesTax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblShipping
			// 
			this.lblShipping.Location = new System.Drawing.Point(372, 52);
			this.lblShipping.Name = "lblShipping";
			this.lblShipping.Size = new System.Drawing.Size(56, 23);
			this.lblShipping.TabIndex = 10;
			this.lblShipping.Text = "Shipping:";
			this.lblShipping.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblUnitPrice
			// 
			this.lblUnitPrice.Location = new System.Drawing.Point(372, 6);
			this.lblUnitPrice.Name = "lblUnitPrice";
			this.lblUnitPrice.Size = new System.Drawing.Size(56, 23);
			this.lblUnitPrice.TabIndex = 3;
			this.lblUnitPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nudQuantity
			// 
			this.nudQuantity.BackColor = System.Drawing.Color.White;
			this.nudQuantity.Increment = new System.Decimal(new int[] {
																		  20,
																		  0,
																		  0,
																		  0});
			this.nudQuantity.Location = new System.Drawing.Point(316, 8);
			this.nudQuantity.Maximum = new System.Decimal(new int[] {
																		99980,
																		0,
																		0,
																		0});
			this.nudQuantity.Minimum = new System.Decimal(new int[] {
																		20,
																		0,
																		0,
																		0});
			this.nudQuantity.Name = "nudQuantity";
			this.nudQuantity.ReadOnly = true;
			this.nudQuantity.Size = new System.Drawing.Size(54, 20);
			this.nudQuantity.TabIndex = 2;
			this.nudQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudQuantity.Value = new System.Decimal(new int[] {
																	  20,
																	  0,
																	  0,
																	  0});
			this.nudQuantity.ValueChanged += new System.EventHandler(this.nudQuantity_ValueChanged);
			// 
			// lblQuantity
			// 
			this.lblQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblQuantity.Location = new System.Drawing.Point(264, 6);
			this.lblQuantity.Name = "lblQuantity";
			this.lblQuantity.Size = new System.Drawing.Size(48, 23);
			this.lblQuantity.TabIndex = 1;
			this.lblQuantity.Text = "Stamps:";
			this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProductDescription
			// 
			this.lblProductDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProductDescription.Location = new System.Drawing.Point(8, 34);
			this.lblProductDescription.Name = "lblProductDescription";
			this.lblProductDescription.Size = new System.Drawing.Size(250, 85);
			this.lblProductDescription.TabIndex = 5;
			// 
			// cbProductName
			// 
			this.cbProductName.CausesValidation = false;
			this.cbProductName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProductName.DropDownWidth = 260;
			this.cbProductName.Location = new System.Drawing.Point(8, 8);
			this.cbProductName.Name = "cbProductName";
			this.cbProductName.Size = new System.Drawing.Size(250, 21);
			this.cbProductName.TabIndex = 0;
			this.cbProductName.SelectedIndexChanged += new System.EventHandler(this.cbProductName_SelectedIndexChanged);
			// 
			// lblSecureConnection
			// 
			this.lblSecureConnection.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSecureConnection.Location = new System.Drawing.Point(422, 2);
			this.lblSecureConnection.Name = "lblSecureConnection";
			this.lblSecureConnection.Size = new System.Drawing.Size(84, 20);
			this.lblSecureConnection.TabIndex = 1;
			this.lblSecureConnection.Text = "Secure Connection";
			this.lblSecureConnection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPadlock
			// 
			this.lblPadlock.Image = ((System.Drawing.Image)(resources.GetObject("lblPadlock.Image")));
			this.lblPadlock.Location = new System.Drawing.Point(506, 2);
			this.lblPadlock.Name = "lblPadlock";
			this.lblPadlock.Size = new System.Drawing.Size(20, 20);
			this.lblPadlock.TabIndex = 2;
			// 
			// btnOrder
			// 
			this.btnOrder.Enabled = false;
			this.btnOrder.Location = new System.Drawing.Point(446, 470);
			this.btnOrder.Name = "btnOrder";
			this.btnOrder.Size = new System.Drawing.Size(80, 23);
			this.btnOrder.TabIndex = 8;
			this.btnOrder.Text = "Order";
			this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
			// 
			// bwCouponProcessor
			// 
			this.bwCouponProcessor.WorkerReportsProgress = true;
			this.bwCouponProcessor.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwCouponProcessor_DoWork);
			this.bwCouponProcessor.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwCouponProcessor_ProgressChanged);
			this.bwCouponProcessor.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwCouponProcessor_RunWorkerCompleted);
			// 
			// OrderDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(532, 497);
			this.Controls.Add(this.btnOrder);
			this.Controls.Add(this.lblPadlock);
			this.Controls.Add(this.lblSecureConnection);
			this.Controls.Add(this.pnlOrderDetails);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.tabctlOrderSteps);
			this.Controls.Add(this.lblHeading);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OrderDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Order Postage";
			this.Load += new System.EventHandler(this.OrderDialog_Load);
			this.pnlPreview.ResumeLayout(false);
			this.tabctlOrderSteps.ResumeLayout(false);
			this.tabpgPreviewStamp.ResumeLayout(false);
			this.gbGuidelines.ResumeLayout(false);
			this.tabpgBillingInformation.ResumeLayout(false);
			this.gbPaymentInformation.ResumeLayout(false);
			this.gbPaymentInformation.PerformLayout();
			this.grpBillTo.ResumeLayout(false);
			this.grpBillTo.PerformLayout();
			this.tabpgShippingInformation.ResumeLayout(false);
			this.gbShippingMethod.ResumeLayout(false);
			this.gbShipTo.ResumeLayout(false);
			this.gbShipTo.PerformLayout();
			this.pnlOrderDetails.ResumeLayout(false);
			this.pnlOrderDetails.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudQuantity)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
				
		//
		// Public properties
		//

		public Address BillingAddress {
			// Reading the property re-reads the billing controls, so it reflects the current UI
			// rather than the last validated values.
			get {
				_orderInfo.BillingAddress = _GetBillingAddressFromUI();
				return _orderInfo.BillingAddress;
			}
			// Values set before the dialog loads are pushed into the controls now and again in
			// Load.
			set {
				_orderInfo.BillingAddress = value;
				_SetBillingAddressInUI(_orderInfo.BillingAddress);
			}
		}

		public string CouponCode {
			get { return _couponCode; }
		}

		/// <summary>
		/// The getter rebuilds PaymentInfo from the combos and card number text each time it is
		/// read.
		/// </summary>
		public PaymentInfo PaymentInfo {
			get {
				_orderInfo.PaymentInfo = _GetPaymentInfoFromUI();
				return _orderInfo.PaymentInfo;
			}
			// Set before Load, a year cannot match yet because the year list is only filled in
			// Load; Load applies the stored PaymentInfo again after filling it.
			set {
				_orderInfo.PaymentInfo = value;
				_SetPaymentInfoInUI(_orderInfo.PaymentInfo);
			}
		}

		public bool RememberPaymentInfo {
			get {
				_rememberPaymentInfo = chkRememberPaymentInfo.Checked;
				return _rememberPaymentInfo;
			}
			set {
				_rememberPaymentInfo = value;
				chkRememberPaymentInfo.Checked = _rememberPaymentInfo;
			}
		}

		/// <summary>
		/// Like BillingAddress, the getter reads the controls, and the setter writes the shipping
		/// controls, which can also trigger a total recalculation through the state combo.
		/// </summary>
		public Address ShippingAddress {
			get {
				_orderInfo.ShippingAddress = _GetShippingAddressFromUI();
				return _orderInfo.ShippingAddress;
			}
			set {
				_orderInfo.ShippingAddress = value;
				_SetShippingAddressInUI(_orderInfo.ShippingAddress);
			}
		}

		//
		// Private event handlers
		//

		private void OrderDialog_Load(object sender, System.EventArgs e) {
			// Prepares the controls in a fixed order: year list first so saved payment info can
			// match a year, then the product combo so totals and the pack count exist before the
			// shipping option is chosen.
			const int TotalYears = 10;
			Stamp finalPreview;
			int yearIndex;
			int currentYear;

			// Create the year list.

			currentYear = DateTime.Now.Year;

			// The "----" placeholder stays at index 0; a load in year Y adds Y through Y+9 at
			// indexes 1 to 10.
			for (yearIndex = 0; yearIndex < TotalYears; yearIndex++) {
				cbCCExpirationYear.Items.Insert(yearIndex+1, (currentYear+yearIndex).ToString("0000"));
			}

			// Set UI fields.
			
			_SetBillingAddressInUI(_orderInfo.BillingAddress);
			chkRememberPaymentInfo.Checked = _rememberPaymentInfo;
			_SetPaymentInfoInUI(_orderInfo.PaymentInfo);
			_SetShippingAddressInUI(_orderInfo.ShippingAddress);

			// Setup accordion presentation.
			tabctlOrderSteps.TabPages.Clear();
			// The wizard shows one tab page at a time by clearing the TabControl and adding the
			// single page for the current step, so SelectedTab is always that page.
			tabctlOrderSteps.TabPages.Add(tabpgPreviewStamp);
			btnBack.Enabled = false;
			btnNext.Enabled = true;
			btnOrder.Enabled = false;
				
			// Finish initialization.

			foreach (Product product in _currentQuatalixProducts) {
				cbProductName.Items.Add(product.ProductName);
			}

			// With a drop-down-list combo, setting Text selects the matching item, which runs
			// cbProductName_SelectedIndexChanged and fills in quantity limits, details and totals,
			// including lblTotalPacks.
			cbProductName.Text = _currentQuatalixProducts[_selectedProduct].ProductName;

			// Setting the text also raises TextChanged, which enables the button that is
			// relabelled Remove here.
			if (_couponCode != null) {
				txtCouponCode.Text = _couponCode;
				txtCouponCode.Enabled = false;
				btnApplyRemoveCoupon.Text = "Remove";
			}

			// Shipping costs hold one entry per option and pack band, so option names repeat; only
			// the first of each name is listed.
			foreach (ShipCost shipCost in _quatalixShippingCosts) {
				if (cbShippingOption.Items.Contains(shipCost.ShippingOption) == false) {
					cbShippingOption.Items.Add(shipCost.ShippingOption);
				}
			}

			// Looks up the default option for the current pack count; if nothing matches,
			// _GetShipCost falls back to the first entry, whose option name is selected instead.
			cbShippingOption.Text = _GetShipCost(_DefaultShippingOption, Convert.ToInt32(lblTotalPacks.Text)).ShippingOption;

			// The cast lets the conditional produce the common Stamp base type for both controls.
			finalPreview = (_orderInfo.Stamp.Orientation == StampOrientation.Landscape) ? (Stamp)landscapeStamp : portraitStamp;
			finalPreview.LargeSize = false;
			finalPreview.Image = _finalImage;
			finalPreview.FitExact();
			finalPreview.BackgroundColor = _orderInfo.Stamp.BackgroundColor;
			finalPreview.TextColor = _orderInfo.Stamp.TextColor;
			// The preview is display only, so it is disabled to block editing.
			finalPreview.Enabled = false;
			finalPreview.Visible = true;

			_UpdateStamp(_currentQuatalixProducts[_selectedProduct]);
		}

		/// <summary>
		/// The button text doubles as state: "Apply" starts a lookup, anything else removes the
		/// applied coupon.
		/// </summary>
		private void btnApplyRemoveCoupon_Click(object sender, System.EventArgs e) {
			if (btnApplyRemoveCoupon.Text == "Apply") {
				txtCouponCode.Text = txtCouponCode.Text.Trim();

				Cursor = Cursors.WaitCursor;
				// Disabled until RunWorkerCompleted so a second click cannot start the worker
				// while it is busy, which BackgroundWorker would reject.
				btnApplyRemoveCoupon.Enabled = false;

				// The trimmed code is passed as the argument so DoWork never reads a control off
				// the UI thread.
				bwCouponProcessor.RunWorkerAsync(txtCouponCode.Text);
			}
			else {
				// Removing clears the coupon state but leaves the product list as it is.
				_couponCode = null;
				_couponCategory = null;
				_couponDiscountAmount = 0.0M;
				_couponDiscountType = null;

				_UpdateOrderTotals(_currentQuatalixProducts[_selectedProduct], (int)nudQuantity.Value);

				btnApplyRemoveCoupon.Text = "Apply";
				txtCouponCode.Enabled = true;
				// Emptying the box raises TextChanged, which disables the Apply button until a
				// code is typed again.
				txtCouponCode.Text = String.Empty;
			}

			return;
		}

		/// <summary>
		/// Moves back one step by swapping the single visible page; on the preview page nothing
		/// happens because Back is disabled there.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e) {
			TabPage currentTab;

			currentTab = tabctlOrderSteps.SelectedTab;

			try {
				if (currentTab == tabpgShippingInformation) {
					tabctlOrderSteps.TabPages.Clear();
					tabctlOrderSteps.TabPages.Add(tabpgBillingInformation);
					btnBack.Enabled = true;
					btnNext.Enabled = true;
					btnOrder.Enabled = false;
				}
				else if (currentTab == tabpgBillingInformation) {
					tabctlOrderSteps.TabPages.Clear();
					tabctlOrderSteps.TabPages.Add(tabpgPreviewStamp);
					btnBack.Enabled = false;
					btnNext.Enabled = true;
					btnOrder.Enabled = false;
				}
			}
			catch (Exception ex) {
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return;
		}

		/// <summary>
		/// Each forward step runs its gate first; a gate that throws leaves the current page shown
		/// and the message is displayed by the catch below.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e) {
			TabPage currentTab;

			currentTab = tabctlOrderSteps.SelectedTab;

			try {
				if (currentTab == tabpgPreviewStamp) {
					if (chkAcceptTermsAndConditions.Checked == true) {
						tabctlOrderSteps.TabPages.Clear();
						tabctlOrderSteps.TabPages.Add(tabpgBillingInformation);
						btnBack.Enabled = true;
						btnNext.Enabled = true;
						btnOrder.Enabled = false;
					}
					else {
						MessageBox.Show(this, "To continue placing your order, you must accept the terms and conditions by selecting the checkbox.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else if (currentTab == tabpgBillingInformation) {
					// Throws on the first invalid billing or payment field, so the page swap below
					// only happens when every field passed.
					_ValidateBillingInformationTabPage();

					tabctlOrderSteps.TabPages.Clear();
					tabctlOrderSteps.TabPages.Add(tabpgShippingInformation);
					btnBack.Enabled = true;
					btnNext.Enabled = false;
					btnOrder.Enabled = true;

					// Stores the validated values, which the validators also wrote back trimmed
					// into the controls.
					_orderInfo.BillingAddress = _GetBillingAddressFromUI();
					_rememberPaymentInfo = chkRememberPaymentInfo.Checked;
					_orderInfo.PaymentInfo = _GetPaymentInfoFromUI();

					// When mirroring is on, the billing address is copied into the shipping
					// controls each time this step is entered, and the shipping group is locked.
					if (chkUseBillToForShipTo.Checked == true) {
						ShippingAddress = BillingAddress;
						gbShipTo.Enabled = false;
					}
					else {
						gbShipTo.Enabled = true;
					}
				}
			}
			catch (Exception ex) {
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return;
		}

		/// <summary>
		/// Errors from every stage are collected into errorCode and errorMessage and shown only
		/// after the finally block, so the progress dialog is already disposed when the message
		/// appears; zero means no error.
		/// </summary>
		private void btnOrder_Click(object sender, System.EventArgs e) {
			ProgressDialog progressDialog = null;
			int errorCode;
			string errorMessage;

			errorCode = 0;
			errorMessage = String.Empty;

			try {
				// Verify order total >= 0
				if (_orderInfo.OrderTotal < 0) {
					// _orderInfo.OrderTotal was set by the last _UpdateOrderTotals, and an order
					// discount larger than the order can make it negative.
					throw new PictureItPostageDesignerException(ErrorCode.CouponExceedsOrderTotal);
				}

				// Validate information.

				_ValidateShippingInformationTabPage();

				// Update OrderInfo.

				_orderInfo.BillingAddress = _GetBillingAddressFromUI();
				// The shipping address is read after validation passed, so the validated values
				// are what gets ordered.
				_orderInfo.ShippingAddress = _GetShippingAddressFromUI();
				_orderInfo.OrderType = (chkCommercialOrder.Checked == true) ? OrderType.Commercial : OrderType.Personal;
				_rememberPaymentInfo = chkRememberPaymentInfo.Checked;
				_orderInfo.PaymentInfo = _GetPaymentInfoFromUI();

				// The processor works on this same OrderInfo, which now carries both addresses,
				// payment, order type and the last computed totals.
				OrderProcessor orderProcessor = new OrderProcessor(null, _orderInfo);

				progressDialog = new ProgressDialog(orderProcessor);
				progressDialog.Text = "Ordering PictureItPostage...";

				// OK from the progress dialog is the only success path; any other result takes its
				// error code and message from the dialog.
				if (progressDialog.ShowDialog() == DialogResult.OK) {
					OrderProcessorResult result = (OrderProcessorResult)progressDialog.WorkerResult;
					string messageText = String.Format("Congratulations! Your PictureItPostage order has been submitted to Quatalix.\n\nYour order number is {0}.\nYour image number (ERN) is {1}.\n\nIf you have any questions about your order, please email us at orders@stampstudio.example.", result.QuatalixIBIResponse.OrderNumber, result.QuatalixIBIResponse.ERN);

					MessageBox.Show(this, messageText, "PictureItPostage Order Confirmation");
					// Setting DialogResult closes this modal form and reports success to its
					// caller.
					DialogResult = DialogResult.OK;
				}
				else {
					errorCode = progressDialog.ErrorCode;
					errorMessage = progressDialog.ErrorMessage;
				}
			}
			catch (PictureItPostageDesignerException ex) {
				errorCode = ex.ErrorCode;
				errorMessage = ex.Message;
			}
			catch (Exception ex) {
				// Any other exception is reported under the generic error code so it still reaches
				// the message box below.
				errorCode = (int)ErrorCode.GenericError;
				errorMessage = ex.Message;
			}
			finally {
				if (progressDialog != null) {
					progressDialog.Dispose();
					progressDialog = null;
				}
			}

			if (errorCode != 0) {
				MessageBox.Show(this, errorMessage, "PictureItPostage Designer Error");
			}

			return;
		}

		private void btnPrivacyPolicy_Click(object sender, System.EventArgs e) {
			Button button = (Button)sender;
			string url = (string)button.Tag;

			// Mono's Process.Start(url) never reaches the desktop's opener, so xdg-open is asked directly.
			Process.Start("xdg-open", url);
		}

		private void btnTermsAndConditions_Click(object sender, System.EventArgs e) {
			Button button = (Button)sender;
			string url = (string)button.Tag;

			// Mono's Process.Start(url) never reaches the desktop's opener, so xdg-open is asked directly.
			Process.Start("xdg-open", url);
		}

		/// <summary>
		/// Runs on a worker thread; the coupon lookup's result becomes e.Result for
		/// RunWorkerCompleted.
		/// </summary>
		private void bwCouponProcessor_DoWork(object sender, DoWorkEventArgs e) {
			BackgroundWorker worker = (BackgroundWorker)sender;
			CouponProcessor couponProcessor = new CouponProcessor(worker, (string)e.Argument, null);

			e.Result = couponProcessor.DoWork();
		}

		/// <summary>
		/// WorkerReportsProgress is on, so the processor can report; this dialog ignores the
		/// reports.
		/// </summary>
		private void bwCouponProcessor_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			return;
		}

		/// <summary>
		/// Runs back on the UI thread, so it can update controls and coupon state directly.
		/// </summary>
		private void bwCouponProcessor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			string oldCategory;

			// The previous category decides below whether the product list has to change.
			oldCategory = _couponCategory;

			Cursor = Cursors.Default;
			btnApplyRemoveCoupon.Enabled = true;

			CouponProcessorResult result = (CouponProcessorResult)e.Result;

			// On success the code stays in the disabled text box with a Remove button; on failure
			// all coupon state is cleared, even if a coupon had been applied before.
			if (result.ErrorCode == ErrorCode.NoError) {
				_couponCode = txtCouponCode.Text;
				_couponCategory = result.QuatalixCouponResponse.Category;
				_couponDiscountAmount = result.QuatalixCouponResponse.CouponDiscount;
				_couponDiscountType = result.QuatalixCouponResponse.DiscountCode;

				btnApplyRemoveCoupon.Text = "Remove";
				txtCouponCode.Enabled = false;
			}
			else {
				_couponCode = null;
				_couponCategory = null;
				_couponDiscountAmount = 0.0M;
				_couponDiscountType = null;

				MessageBox.Show(this, result.ErrorMessage, "PictureItPostage Designer Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// Only a change of category can change the list: the special category selects
			// _specialProducts, and any other category, including none, selects the regular list.
			if ((_specialProducts != null) && (_couponCategory != oldCategory)) {
				Product[] quatalixProducts;

				quatalixProducts = (_couponCategory == _specialProductsCouponCategory) ? _specialProducts : _quatalixProducts;

				// _ResetProductsList selects a default product, which updates the totals through
				// the combo's change handler.
				if (quatalixProducts != _currentQuatalixProducts) {
					_ResetProductsList(quatalixProducts);
				}
			}

			// Recomputed even without a list change, since the coupon amount or type may have
			// changed.
			_UpdateOrderTotals(_currentQuatalixProducts[_selectedProduct], (int)nudQuantity.Value);
		}

		/// <summary>
		/// The previous product has to come from _selectedProductList, not the current list,
		/// because a list swap may have changed the array before this runs.
		/// </summary>
		private void cbProductName_SelectedIndexChanged(object sender, System.EventArgs e) {
			Product oldProduct;
			Product newProduct;

			oldProduct = _selectedProductList[_selectedProduct];

			_selectedProduct = cbProductName.SelectedIndex;
			_selectedProductList = _currentQuatalixProducts;

			newProduct = _currentQuatalixProducts[_selectedProduct];

			// The quantity counts stamps in steps of one pack; with 20 per pack the range is 20 to
			// 99980 in steps of 20, the same as the designer defaults.
			nudQuantity.Minimum = newProduct.QuantityPerUnit;
			nudQuantity.Maximum = 100000 - newProduct.QuantityPerUnit;
			nudQuantity.Increment = newProduct.QuantityPerUnit;

			// Quantity is reset to one pack only when the pack size changes; otherwise the chosen
			// quantity carries over.
			if (newProduct.QuantityPerUnit != oldProduct.QuantityPerUnit) {
				nudQuantity.Value = newProduct.QuantityPerUnit;
			}

			_UpdateProductDetails(newProduct);

			_UpdateOrderTotals(newProduct, (int)nudQuantity.Value);

			_UpdateStamp(newProduct);

			return;
		}

		/// <summary>
		/// Shows the description and delivery time of the band that matches the current pack count,
		/// then reprices because the shipping charge depends on the option.
		/// </summary>
		private void cbShippingOption_SelectedIndexChanged(object sender, System.EventArgs e) {
			ShipCost shipCost;

			_selectedShippingOption = cbShippingOption.Text;

			shipCost = _GetShipCost(_selectedShippingOption, Convert.ToInt32(lblTotalPacks.Text));

			lblShippingOptionDescription.Text = shipCost.Description;
			lblShippingOptionDeliveryTime.Text = shipCost.DeliveryTime;

			_UpdateOrderTotals(_currentQuatalixProducts[cbProductName.SelectedIndex], (int)nudQuantity.Value);

			return;
		}

		/// <summary>
		/// Sales tax depends on the ship-to state, so totals are recomputed whenever it changes.
		/// </summary>
		private void cbShipToState_SelectedIndexChanged(object sender, System.EventArgs e) {
			_UpdateOrderTotals(_currentQuatalixProducts[_selectedProduct], (int)nudQuantity.Value);

			return;
		}

		/// <summary>
		/// When mirroring, the billing state flows into the shipping controls, so tax follows the
		/// billing state; otherwise a billing state change does not affect totals.
		/// </summary>
		private void cbBillToState_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (chkUseBillToForShipTo.Checked == true) {
				ShippingAddress = BillingAddress;

				_UpdateOrderTotals(_currentQuatalixProducts[_selectedProduct], (int)nudQuantity.Value);
			}
		}

		/// <summary>
		/// Unchecking only unlocks the shipping group; the copied values stay in place for editing.
		/// </summary>
		private void chkUseBillToForShipTo_CheckedChanged(object sender, System.EventArgs e) {
			if (chkUseBillToForShipTo.Checked == true) {
				ShippingAddress = BillingAddress;
				gbShipTo.Enabled = false;
			}
			else {
				gbShipTo.Enabled = true;
			}
		}

		/// <summary>
		/// Shows the discount table built in the constructor in a modal window at the mouse
		/// position and disposes it once closed.
		/// </summary>
		private void lnklblDiscount_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			InfoForm infoForm;

			infoForm = new InfoForm();
			infoForm.Left = System.Windows.Forms.Cursor.Position.X;
			infoForm.Top = System.Windows.Forms.Cursor.Position.Y;
			infoForm.Text = "PictureItPostage Discounts";
			infoForm.InfoText = _quatalixDiscountsText;

			infoForm.ShowDialog();

			infoForm.Dispose();
			infoForm = null;
			
			return;
		}

		/// <summary>
		/// Totals run first because they update lblTotalPacks, which the shipping band lookup then
		/// reads.
		/// </summary>
		private void nudQuantity_ValueChanged(object sender, System.EventArgs e) {
			_UpdateOrderTotals(_currentQuatalixProducts[cbProductName.SelectedIndex], (int)nudQuantity.Value);
			_UpdateShippingMethod(Convert.ToInt32(lblTotalPacks.Text));
		}

		private void txtCouponCode_TextChanged(object sender, System.EventArgs e) {
			string couponCode;

			couponCode = txtCouponCode.Text.Trim();

			// Whitespace-only input leaves Apply disabled, matching the trim done before the
			// lookup.
			btnApplyRemoveCoupon.Enabled = (couponCode.Length > 0) ? true : false;

			return;
		}

		//
		// Private methods
		//

		private void _BuildQuatalixDiscountsText() {
			// Builds a fixed-width table once: a Discount with Min 10, Max 49 and Value 1.5
			// becomes the row " 10-49" padded to twelve characters, then "$1.50 off per pack"; a
			// value of 0.5 shows as "$.50" because of the ## pattern.
			string packs;
			string amount;

			_quatalixDiscountsText = "\n";
			_quatalixDiscountsText += String.Format(" {0,-12} {1}\n", "Packs", "Discount");
			_quatalixDiscountsText += String.Format(" {0,-12} {1}\n", "------------", "--------------------");

			foreach (Discount aDiscount in _quatalixDiscounts) {
				packs = String.Format("{0}-{1}", aDiscount.Min, aDiscount.Max);
				amount = String.Format("{0:$##.00} off per pack", aDiscount.Value);

				_quatalixDiscountsText += String.Format(" {0,-12} {1}\n", packs, amount);
			}

			return;
		}
		
		/// <summary>
		/// Every text field is trimmed, so the validators see and write back values without
		/// surrounding spaces.
		/// </summary>
		private Address _GetBillingAddressFromUI() {
			Address billingAddress;

			billingAddress = new Address();
			billingAddress.FirstName = txtBillToFirstName.Text.Trim();
			billingAddress.LastName = txtBillToLastName.Text.Trim();
			billingAddress.Company = txtBillToCompany.Text.Trim();
			billingAddress.AddressLine1 = txtBillToAddressLine1.Text.Trim();
			billingAddress.AddressLine2 = txtBillToAddressLine2.Text.Trim();
			billingAddress.City = txtBillToCity.Text.Trim();
			// With no selection State keeps whatever the new Address holds; choosing the "--"
			// placeholder yields "--", which the state pattern rejects.
			if (cbBillToState.SelectedItem != null) {
				billingAddress.State = cbBillToState.SelectedItem.ToString();
			}
			billingAddress.ZipCode = txtBillToZipCode.Text.Trim();
			billingAddress.Phone = txtBillToPhone.Text.Trim();
			billingAddress.Extension = txtBillToPhoneExt.Text.Trim();
			billingAddress.Email = txtBillToEmail.Text.Trim();

			return billingAddress;
		}

		/// <summary>
		/// Placeholders at index 0 become an empty card name and a month or year of 0, which the
		/// payment validators reject; any other index must have a selected item.
		/// </summary>
		private PaymentInfo _GetPaymentInfoFromUI() {
			PaymentInfo paymentInfo;

			paymentInfo = new PaymentInfo();
			if (cbCreditCard.SelectedIndex == 0) {
				paymentInfo.CreditCard = String.Empty;
			}
			else {
				paymentInfo.CreditCard = cbCreditCard.SelectedItem.ToString();
			}
			// The card number is copied untrimmed, so spaces stay and count toward the 13 to 19
			// characters the validator allows.
			paymentInfo.CreditCardNo = txtCreditCardNo.Text;
			if (cbCCExpirationMonth.SelectedIndex == 0) {
				paymentInfo.CCExpirationMonth = 0;
			}
			else {
				paymentInfo.CCExpirationMonth = Convert.ToInt32(cbCCExpirationMonth.SelectedItem.ToString());
			}
			if (cbCCExpirationYear.SelectedIndex == 0) {
				paymentInfo.CCExpirationYear = 0;
			}
			else {
				paymentInfo.CCExpirationYear = Convert.ToInt32(cbCCExpirationYear.SelectedItem.ToString());
			}

			return paymentInfo;
		}

		/// <summary>
		/// Unlike the billing reader, values are not trimmed, and only name, company, street, city,
		/// state and zip are read.
		/// </summary>
		private Address _GetShippingAddressFromUI() {
			Address shippingAddress;

			shippingAddress = new Address();
			shippingAddress.FirstName = txtShipToFirstName.Text;
			shippingAddress.LastName = txtShipToLastName.Text;
			shippingAddress.Company = txtShipToCompany.Text;
			shippingAddress.AddressLine1 = txtShipToAddressLine1.Text;
			shippingAddress.AddressLine2 = txtShipToAddressLine2.Text;
			shippingAddress.City = txtShipToCity.Text;
			if (cbShipToState.SelectedItem != null) {
				shippingAddress.State = cbShipToState.SelectedItem.ToString();
			}
			shippingAddress.ZipCode = txtShipToZipCode.Text;

			return shippingAddress;
		}

		/// <summary>
		/// Returns the first entry whose option matches and whose inclusive Min to Max band
		/// contains the pack count; with bands 1-10 and 11-50, 12 packs picks the second.
		/// </summary>
		private ShipCost _GetShipCost(string shippingOption, int quantity) {
			ShipCost theShipCost = null;

			for (int index = 0; index < _quatalixShippingCosts.Length; index++) {
				if ((shippingOption == _quatalixShippingCosts[index].ShippingOption) && (quantity >= _quatalixShippingCosts[index].Min) && (quantity <= _quatalixShippingCosts[index].Max)) {
					theShipCost = _quatalixShippingCosts[index];
					break;
				}
			}

			// If a ShipCost wasn't found, use the default.
			if (theShipCost == null) {
				// A pack count outside every band, or an unknown option, falls back to the first
				// entry, so the cost array must not be empty.
				theShipCost = _quatalixShippingCosts[0];
			}

			return theShipCost;
		}
		
		/// <summary>
		/// Returns the per-pack discount of the first band that contains the pack count, or zero
		/// when no band does.
		/// </summary>
		private decimal _GetUnitDiscount(int totalPacks) {
			decimal unitDiscount;

			unitDiscount = 0.0M;

			foreach (Discount aDiscount in _quatalixDiscounts) {
				if ((totalPacks >= aDiscount.Min) && (totalPacks <= aDiscount.Max)) {
					unitDiscount = aDiscount.Value;
					break;
				}
			}

			return unitDiscount;
		}
		
		/// <summary>
		/// Replaces the product list and selects a default product, which raises the combo's change
		/// handler and so updates quantity limits, details, totals and postage.
		/// </summary>
		private void _ResetProductsList(Product[] newQuatalixProducts) {
			Product productSelection;

			productSelection = null;

			_currentQuatalixProducts = newQuatalixProducts;

			cbProductName.Items.Clear();

			foreach (Product product in _currentQuatalixProducts) {
				cbProductName.Items.Add(product.ProductName);

				// Prefers the first product with item code "F" whose SKU contains "REG-1OZ";
				// otherwise the first product in the list is used, so the list must not be empty.
				if ((productSelection == null) && (product.ItemCode == "F") && (product.ProductSku.IndexOf("REG-1OZ") != -1)) {
					productSelection = product;
				}
			}


			if (productSelection == null) {
				cbProductName.SelectedItem = _currentQuatalixProducts[0].ProductName;
			}
			else {
				cbProductName.SelectedItem = productSelection.ProductName;
			}

			return;
		}

		/// <summary>
		/// A null address leaves the controls unchanged.
		/// </summary>
		private void _SetBillingAddressInUI(Address billingAddress) {
			if (billingAddress == null) {
				return;
			}

			txtBillToFirstName.Text = billingAddress.FirstName;
			txtBillToLastName.Text =  billingAddress.LastName;
			txtBillToCompany.Text = billingAddress.Company;
			txtBillToAddressLine1.Text = billingAddress.AddressLine1;
			txtBillToAddressLine2.Text = billingAddress.AddressLine2;
			txtBillToCity.Text = billingAddress.City;
			// A state not in the list leaves no selection, so the "--" placeholder is chosen
			// instead.
			cbBillToState.SelectedItem = billingAddress.State;
			if (cbBillToState.SelectedItem == null) {
				cbBillToState.SelectedIndex = 0;
			}
			txtBillToZipCode.Text = billingAddress.ZipCode;
			txtBillToPhone.Text = billingAddress.Phone;
			txtBillToPhoneExt.Text = billingAddress.Extension;
			txtBillToEmail.Text = billingAddress.Email;

			return;
		}

		/// <summary>
		/// Null payment info resets every payment control to its placeholder or empty text.
		/// </summary>
		private void _SetPaymentInfoInUI(PaymentInfo paymentInfo) {
			if (paymentInfo == null) {
				cbCreditCard.SelectedIndex = 0;
				txtCreditCardNo.Text = String.Empty;
				cbCCExpirationMonth.SelectedIndex = 0;
				cbCCExpirationYear.SelectedIndex = 0;
			}
			else {
				cbCreditCard.SelectedItem = paymentInfo.CreditCard;
				if (cbCreditCard.SelectedItem == null) {
					cbCreditCard.SelectedIndex = 0;
				}
				txtCreditCardNo.Text = paymentInfo.CreditCardNo;
				// Formatting matches the list items: month 7 becomes "07"; 0 becomes "00", which
				// is not listed, so the placeholder is selected.
				cbCCExpirationMonth.SelectedItem = paymentInfo.CCExpirationMonth.ToString("00");
				if (cbCCExpirationMonth.SelectedItem == null) {
					cbCCExpirationMonth.SelectedIndex = 0;
				}
				// A year outside the ten listed years, or 0, finds no item and falls back to
				// "----".
				cbCCExpirationYear.SelectedItem = paymentInfo.CCExpirationYear.ToString("0000");
				if (cbCCExpirationYear.SelectedItem == null) {
					cbCCExpirationYear.SelectedIndex = 0;
				}
			}

			return;
		}

		private void _SetShippingAddressInUI(Address shippingAddress) {
			if (shippingAddress == null) {
				return;
			}

			txtShipToFirstName.Text = shippingAddress.FirstName;
			txtShipToLastName.Text =  shippingAddress.LastName;
			txtShipToCompany.Text = shippingAddress.Company;
			txtShipToAddressLine1.Text = shippingAddress.AddressLine1;
			txtShipToAddressLine2.Text = shippingAddress.AddressLine2;
			txtShipToCity.Text = shippingAddress.City;
			// Setting Text on the drop-down list selects the matching state, and a change of
			// selection reprices the order through cbShipToState_SelectedIndexChanged.
			cbShipToState.Text = shippingAddress.State;
			txtShipToZipCode.Text = shippingAddress.ZipCode;

			return;
		}
				
		/// <summary>
		/// Recomputes every price from the product, the stamp count and the current coupon,
		/// shipping option and ship-to state, shows them, and copies them into _orderInfo. Example:
		/// 12.00 per pack, 20 stamps per pack, item value 0.40, 60 stamps, 1.00 per-pack discount,
		/// item coupon 0.50, shipping 5.00, ship to CA: 3 packs, taxable 7.50, tax 0.54, total
		/// 37.04.
		/// </summary>
		private void _UpdateOrderTotals(Product product, int quantity) {
			bool couponTakesSales; 
			decimal couponSavings, couponItemSavings, couponShippingSavings;
			decimal extendedPrice;
			decimal salesTax, salesTaxRate;
			decimal shippingCharge;
			decimal taxableAmount;
			decimal totalDiscountValue;
			decimal unitDiscountValue;
			decimal orderTotal;
			decimal unitTaxableAmount;
			decimal discountedUnitPrice;
			int indicium;
			int numPacks;

			indicium = quantity;
			// Integer division: 60 stamps at 20 per pack gives 3 packs; the quantity control's
			// step keeps the count a whole multiple.
			numPacks = indicium / product.QuantityPerUnit;

			// Volume discounts are chosen by pack count, not stamp count.
			unitDiscountValue = _GetUnitDiscount(numPacks);
			totalDiscountValue = unitDiscountValue * numPacks;
			extendedPrice = product.UnitPrice * numPacks;
			
			// Free shipping applies only while the default option is selected; picking another
			// option charges its band cost.
			if ((_freeShipping == true) && (_selectedShippingOption == _DefaultShippingOption)) {
				shippingCharge = 0.0M;
			}
			else {
				shippingCharge = _GetShipCost(_selectedShippingOption, numPacks).Value;
			}

			couponItemSavings = 0.0M;
			couponShippingSavings = 0.0M;

			// A null type matches no case and falls to default, which means no coupon.
			switch (_couponDiscountType) {
				// Per-pack coupon: the amount is multiplied by the pack count and lowers the
				// taxable amount.
				case "ITEMMN":
					couponItemSavings = _couponDiscountAmount;
					couponSavings = couponItemSavings * numPacks;
					couponTakesSales = true;
					break;

				// Whole-order coupon: a flat amount that lowers the taxable amount and can push
				// the total below zero.
				case "ORDERMN":
					couponSavings = _couponDiscountAmount;
					couponTakesSales = true;
					break;

				// Shipping coupon: never larger than the shipping charge, and an amount of zero or
				// less waives shipping entirely; it does not lower the taxable amount.
				case "SHIPMN":
					if (_couponDiscountAmount > 0.0M) {
						couponShippingSavings = Math.Min(_couponDiscountAmount, shippingCharge);
					}
					else {
						couponShippingSavings = shippingCharge;
					}

					couponSavings = couponShippingSavings;
					couponTakesSales = false;
					break;

				default:
					couponSavings = 0.0M;
					couponTakesSales = false;
					break;
			}

			// The per-pack price after volume discount and per-pack coupon, stored for the order.
			discountedUnitPrice = product.UnitPrice - unitDiscountValue - couponItemSavings;

			// Postage face value for one pack is excluded from tax; the result is floored at zero.
			unitTaxableAmount = discountedUnitPrice - (product.QuantityPerUnit * product.ItemValue);
			unitTaxableAmount = Math.Max(0.0M, unitTaxableAmount);

			// Postage face value for all stamps is excluded, and for item and order coupons so are
			// the savings; floored at zero so tax is never negative.
			taxableAmount = extendedPrice - totalDiscountValue - (indicium * product.ItemValue);
			if (couponTakesSales == true) {
				taxableAmount -= couponSavings;
			}
			taxableAmount = Math.Max(0.0M, taxableAmount);

			// Tax applies only when the ship-to state is CA.
			if ((cbShipToState.SelectedItem != null) && (cbShipToState.SelectedItem.ToString() == "CA")) {
				salesTaxRate = _CaliforniaTaxRate;
				// decimal.Round uses banker's rounding, so a taxable 10.00 gives 0.725, which
				// rounds to 0.72.
				salesTax = decimal.Round((taxableAmount * salesTaxRate), 2);
			}
			else {
				salesTax = 0.0M;
			}

			// Shipping coupon savings are subtracted here through couponSavings, since
			// shippingCharge is still the full charge.
			orderTotal = extendedPrice - totalDiscountValue + shippingCharge - couponSavings + salesTax;

			// Update UI with new values.

			lblExtendedPrice.Text = extendedPrice.ToString("$ ##0.00");
			lblTotalPacks.Text = numPacks.ToString("###0");
			if (totalDiscountValue > 0.0M) {
				lblDiscountAmount.ForeColor = Color.Red;
				lblDiscountAmount.Text = totalDiscountValue.ToString("$ ##0.00");
			}
			else {
				lblDiscountAmount.ForeColor = Color.Black;
				lblDiscountAmount.Text = "None";
			}
			if ((_freeShipping == true) && (_selectedShippingOption == _DefaultShippingOption)) {
				lblShippingCharge.Text = "Free!";
			}
			else {
				lblShippingCharge.Text = shippingCharge.ToString("$ ##0.00");
			}
			if (couponSavings > 0.0M) {
				lblCouponSavingsAmount.ForeColor = Color.Red;
				lblCouponSavingsAmount.Text = couponSavings.ToString("$ ##0.00");
			}
			else {
				lblCouponSavingsAmount.ForeColor = Color.Black;
				lblCouponSavingsAmount.Text = "None";
			}
			lblSalesTaxAmount.Text = salesTax.ToString("$ ##0.00");
			lblOrderTotalAmount.Text = orderTotal.ToString("$ ##0.00");
			// A negative total is shown in red, and btnOrder_Click refuses to submit it.
			lblOrderTotalAmount.ForeColor = (orderTotal >= 0.0M) ? Color.Black : Color.Red;

			// Update OrderInfo.

			_orderInfo.CouponCode = _couponCode;
			// _orderInfo always carries the figures last shown, which is what btnOrder_Click
			// checks and submits.
			_orderInfo.CouponSavings = couponSavings;
			_orderInfo.ItemValue = product.ItemValue;
			_orderInfo.MailClass = product.ItemCode;
			_orderInfo.NumberIndicia = indicium;
			_orderInfo.OrderTotal = orderTotal;
			_orderInfo.ProductID = product.ProductID;
			_orderInfo.Quantity = numPacks;
			_orderInfo.SalesTax = salesTax;
			// The stored shipping charge is net of any shipping coupon, unlike the label, which
			// shows the full charge.
			_orderInfo.ShippingCharge = shippingCharge - couponShippingSavings;
			_orderInfo.ShippingOption = _selectedShippingOption;
			_orderInfo.TaxableAmount = taxableAmount;
			_orderInfo.UnitDiscountedPrice = discountedUnitPrice;
			_orderInfo.UnitPrice = product.UnitPrice;
			_orderInfo.UnitTaxableAmount = unitTaxableAmount;

			return;
		}

		private void _UpdateProductDetails(Product product) {
			lblProductDescription.Text = product.Description;
			lblUnitPrice.Text = product.UnitPrice.ToString("$ ##0.00");
			
			return;
		}

		/// <summary>
		/// Refreshes the shipping labels for the band that covers the given pack count under the
		/// selected option.
		/// </summary>
		private void _UpdateShippingMethod(int quantity) {
			ShipCost shipCost;
			
			shipCost = _GetShipCost(_selectedShippingOption, quantity);
			
			lblShippingOptionDeliveryTime.Text = shipCost.DeliveryTime;
			lblShippingOptionDescription.Text = shipCost.Description;
			
			return;
		}

		private void _UpdateStamp(Product product) {
			uint postage;

			// Converts the item value in dollars to cents for the preview controls: 0.40 becomes
			// 40; the cast truncates fractions of a cent.
			postage = (uint)(product.ItemValue * 100M);

			landscapeStamp.Postage = postage;
			portraitStamp.Postage = postage;

			return;
		}

		/// <summary>
		/// Shows a wait cursor while validating and restores it in finally even when a validator
		/// throws.
		/// </summary>
		private void _ValidateBillingInformationTabPage() {
			try {
				Cursor.Current = Cursors.WaitCursor;

				_ValidateBillingInformation();
				_ValidatePaymentInformation();
			}
			finally {
				Cursor.Current = Cursors.Default;
			}

			return;
		}

		private void _ValidateShippingInformationTabPage() {
			try {
				Cursor.Current = Cursors.WaitCursor;
				_ValidateShippingInformation();
			}
			finally {
				Cursor.Current = Cursors.Default;
			}

			return;
		}

		/// <summary>
		/// Checks billing fields in a fixed order and throws on the first failure with that field's
		/// error code, so the user sees one problem at a time.
		/// </summary>
		private void _ValidateBillingInformation() {
			string regex;
			ErrorCode errorCode;

			_orderInfo.BillingAddress = _GetBillingAddressFromUI();

			regex = @"^.{1,47}$"; // Not empty, max 47 characters
			errorCode = ErrorCode.InvalidName;
			_ValidateField(_orderInfo.BillingAddress.FirstName, errorCode, regex);
			_ValidateField(_orderInfo.BillingAddress.LastName, errorCode, regex);

			regex = @"^.{0,47}$"; // Not null, max 47 characters
			errorCode = ErrorCode.InvalidCompanyName;
			_ValidateField(_orderInfo.BillingAddress.Company, errorCode, regex);

			// The street address may sit on either line: an empty first line makes the second line
			// required.
			if (_orderInfo.BillingAddress.AddressLine1.Length == 0) {
				regex = @"^.{1,47}$"; // Required if address 1 is blank, max 47 characters
				errorCode = ErrorCode.InvalidStreetAddress;
				_ValidateField(_orderInfo.BillingAddress.AddressLine2, errorCode, regex);
			}
			else {
				regex = @"^.{1,47}$"; // Not empty, max 47 characters
				errorCode = ErrorCode.InvalidStreetAddress;
				_ValidateField(_orderInfo.BillingAddress.AddressLine1, errorCode, regex);

				regex = @"^.{0,47}$"; // Address 2 optional, max 47 characters
				errorCode = ErrorCode.InvalidStreetAddress;
				_ValidateField(_orderInfo.BillingAddress.AddressLine2, errorCode, regex);
			}

			// Letters and spaces only, so a city with a hyphen or period is rejected.
			regex = @"^[A-Za-z ]{1,50}$"; // Not null, up to 50 letters or spaces
			errorCode = ErrorCode.InvalidCity;
			_ValidateField(_orderInfo.BillingAddress.City, errorCode, regex);

			regex = @"^[A-Z]{2}$"; // Not empty, 2 letters
			errorCode = ErrorCode.InvalidState;
			_ValidateField(_orderInfo.BillingAddress.State, errorCode, regex);

			// Exactly five digits, and not all zeros.
			regex = @"^(?!00000)(\d{5})$"; // Not null, 5 digits, not 00000
			errorCode = ErrorCode.InvalidZipCode;
			_ValidateField(_orderInfo.BillingAddress.ZipCode, errorCode, regex);

			regex = @"^(\w[-._\w]*@\w[-._\w]*\w\.\w{2,3})$"; // Not empty, acceptable email characters
			errorCode = ErrorCode.InvalidEmail;
			_ValidateField(_orderInfo.BillingAddress.Email, errorCode, regex);

			// Expects 234-567-8901 style; a leading 0 or 1 in the area code fails.
			regex = @"^[2-9]{1}\d{2}-\d{3}-\d{4}$"; // Not empty, XXX-XXX-XXXX format, no leading 1, first area code digit can't be a 0 or 1
			errorCode = ErrorCode.InvalidPhone;
			_ValidateField(_orderInfo.BillingAddress.Phone, errorCode, regex);

			// Update UI.
			_SetBillingAddressInUI(_orderInfo.BillingAddress);

			return;
		}

		/// <summary>
		/// The placeholder choices map to an empty card name and a month or year of 0, and those
		/// are what these patterns reject.
		/// </summary>
		private void _ValidatePaymentInformation() {
			string regex;
			ErrorCode errorCode;

			_orderInfo.PaymentInfo = _GetPaymentInfoFromUI();

			regex = @"^.{1,}$"; // Not empty
			errorCode = ErrorCode.InvalidCreditCard;
			_ValidateField(_orderInfo.PaymentInfo.CreditCard, errorCode, regex);

			// Digits and spaces, 13 to 19 characters in total, spaces included.
			regex = @"^[\d ]{13,19}$"; // Not empty, 13-19 digits with optional spaces allowed
			errorCode = ErrorCode.InvalidCreditCardNumber;
			_ValidateField(_orderInfo.PaymentInfo.CreditCardNo, errorCode, regex);

			// A placeholder month of 0 becomes "0", which matches neither branch and fails.
			regex = @"^([123456789]|\d{2})$"; // Not null, 1 or 2 digits
			errorCode = ErrorCode.InvalidCreditCardExpirationMonth;
			_ValidateField(_orderInfo.PaymentInfo.CCExpirationMonth.ToString(), errorCode, regex);

			regex = @"^\d{4}$"; // Not null, 4 digits
			errorCode = ErrorCode.InvalidCreditCardExpirationYear;
			_ValidateField(_orderInfo.PaymentInfo.CCExpirationYear.ToString(), errorCode, regex);

			// Only a card expiring this year needs the month check; a year before the current one
			// cannot be picked from the list. In month 6, a card ending 05 of this year is
			// rejected.
			if (_orderInfo.PaymentInfo.CCExpirationYear == DateTime.Now.Year) {
				if (_orderInfo.PaymentInfo.CCExpirationMonth < DateTime.Now.Month) {
					throw new PictureItPostageDesignerException(ErrorCode.ExpiredCreditCard);
				}
			}

			// Update UI.
			_SetPaymentInfoInUI(_orderInfo.PaymentInfo);
		}

		/// <summary>
		/// Applies the billing address rules to the shipping address, without email or phone;
		/// values were read untrimmed, so surrounding spaces count toward the length limits.
		/// </summary>
		private void _ValidateShippingInformation() {
			string regex;
			ErrorCode errorCode;

			_orderInfo.ShippingAddress = _GetShippingAddressFromUI();

			regex = @"^.{1,47}$"; // Not empty, max 47 characters
			errorCode = ErrorCode.InvalidName;
			_ValidateField(_orderInfo.ShippingAddress.FirstName, errorCode, regex);
			_ValidateField(_orderInfo.ShippingAddress.LastName, errorCode, regex);

			regex = @"^.{0,47}$"; // Not null, max 47 characters
			errorCode = ErrorCode.InvalidCompanyName;
			_ValidateField(_orderInfo.ShippingAddress.Company, errorCode, regex);

			if (_orderInfo.ShippingAddress.AddressLine1.Length == 0) {
				regex = @"^.{1,47}$"; // Required if address 1 is empty, max 47 characters
				errorCode = ErrorCode.InvalidStreetAddress;
				_ValidateField(_orderInfo.ShippingAddress.AddressLine2, errorCode, regex);
			}
			else {
				regex = @"^.{1,47}$"; // Not empty, max 47 characters
				errorCode = ErrorCode.InvalidStreetAddress;
				_ValidateField(_orderInfo.ShippingAddress.AddressLine1, errorCode, regex);

				regex = @"^.{0,47}$"; // Address 2 optional, max 47 characters
				errorCode = ErrorCode.InvalidStreetAddress;
				_ValidateField(_orderInfo.ShippingAddress.AddressLine2, errorCode, regex);
			}

			regex = @"^[A-Za-z ]{1,50}$"; // Not null, up to 50 letters or spaces
			errorCode = ErrorCode.InvalidCity;
			_ValidateField(_orderInfo.ShippingAddress.City, errorCode, regex);

			regex = @"^[A-Z]{2}$"; // Not empty, 2 letters
			errorCode = ErrorCode.InvalidState;
			_ValidateField(_orderInfo.ShippingAddress.State, errorCode, regex);

			regex = @"^(?!00000)(\d{5})$"; // Not null, 5 digits, not 00000
			errorCode = ErrorCode.InvalidZipCode;
			_ValidateField(_orderInfo.ShippingAddress.ZipCode, errorCode, regex);

			// Update UI.
			_SetShippingAddressInUI(_orderInfo.ShippingAddress);

			return;
		}

		/// <summary>
		/// Throws the given error code when the value does not match the pattern; Regex.IsMatch
		/// throws ArgumentNullException for a null value.
		/// </summary>
		private void _ValidateField(string field, ErrorCode errorCode, string regex) {
			if (! Regex.IsMatch(field, regex)) {
				throw new PictureItPostageDesignerException(errorCode);
			}
		}

		//
		// Private constants
		//

		private const string _DefaultShippingOption = "Standard";
		/// <summary>
		/// California sales tax rate, applied only when the ship-to state is CA.
		/// </summary>
		private const decimal _CaliforniaTaxRate = 0.0725M;

		//
		// Private instance variables
		//

		private string _couponCode;
		/// <summary>
		/// Compared with _specialProductsCouponCategory to choose which product list is active.
		/// </summary>
		private string _couponCategory;
		/// <summary>
		/// Its meaning depends on _couponDiscountType: per pack, per order or off shipping.
		/// </summary>
		private decimal _couponDiscountAmount;
		/// <summary>
		/// Selects the coupon branch in _UpdateOrderTotals; null or an unknown type means no
		/// coupon.
		/// </summary>
		private string _couponDiscountType;
		/// <summary>
		/// Owned by this form and released in Dispose.
		/// </summary>
		private Image _finalImage;

		//
		// Quatalix.com instance variables
		//

		private Product[] _currentQuatalixProducts;
		/// <summary>
		/// Inclusive pack-count bands, searched in order; the first match wins.
		/// </summary>
		private Discount[] _quatalixDiscounts;
		/// <summary>
		/// Built once in the constructor from the discounts array and shown by the discount link.
		/// </summary>
		private string _quatalixDiscountsText;
		private Product[] _quatalixProducts;
		/// <summary>
		/// Null when no special list exists, which disables list switching on coupon changes.
		/// </summary>
		private Product[] _specialProducts;
		/// <summary>
		/// Must hold at least one entry, since _GetShipCost falls back to index 0.
		/// </summary>
		private ShipCost[] _quatalixShippingCosts;

		/// <summary>
		/// Shared record that the pricing, validation and property code all write into and the
		/// order processor reads.
		/// </summary>
		private OrderInfo _orderInfo;
		/// <summary>
		/// When true, the default shipping option costs nothing.
		/// </summary>
		private bool _freeShipping;
		private bool _rememberPaymentInfo;
		/// <summary>
		/// Index into _selectedProductList, kept in step with the product combo's selection.
		/// </summary>
		private int _selectedProduct;
		// The list that _selectedProduct indexes; _ResetProductsList changes the current list before it selects a product in it.
		private Product[] _selectedProductList;
		/// <summary>
		/// Name of the chosen shipping option; starts as the default and follows the shipping
		/// combo's text.
		/// </summary>
		private string _selectedShippingOption;
		/// <summary>
		/// Coupon category that switches the dialog to the special product list.
		/// </summary>
		private string _specialProductsCouponCategory;
	}
}
