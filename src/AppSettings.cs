/*
 * Stores the program's preferences, the billing and shipping addresses and the payment details in
 * an INI file through the Win32 profile functions. Each property getter or setter goes straight to
 * the file on every access, with no caching. An address or payment record is spread over several
 * keys within one section named for it. Flags are stored as the strings "Yes" and "No". Every read
 * and write uses the file path given to the constructor.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PictureItPostageDesigner {

	public class AppSettings {

		/// <summary>
		/// Every profile call in this class is passed this path.
		/// </summary>
		private readonly string _iniFilePath;

		[DllImport("kernel32", EntryPoint = "GetPrivateProfileInt")]
		private static extern int GetPrivateProfileInt(string section, string key, int def, string filePath);

		[DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

		[DllImport("kernel32", EntryPoint = "WritePrivateProfileInt")]
		private static extern long WritePrivateProfileInt(string section, string key, int val, string filePath);

		[DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

		public AppSettings(string iniFilePath) {
			_iniFilePath = iniFilePath;
		}

		/// <summary>
		/// Each get builds a new Address from the file, so changes to the returned object are only
		/// saved once it is assigned back through the setter.
		/// </summary>
		public Address BillingAddress {
			get {
				return _ReadAddress("Billing Address");
			}
			set {
				_WriteAddress("Billing Address", value);
			}
		}

		public string ImageFolder {
			get {
				return _ReadIniValueString("Settings", "Image Folder");
			}
			set {
				_WriteIniValueString("Settings", "Image Folder", value);
			}
		}

		public PaymentInfo PaymentInfo {
			get {
				return _ReadPaymentInfo("Payment Info");
			}
			set {
				_WritePaymentInfo("Payment Info", value);
			}
		}

		/// <summary>
		/// A missing key reads as "", and Convert.ToInt64 throws on that. The catch then returns 0,
		/// and does the same for any non-numeric text such as "abc".
		/// </summary>
		public long LastUpdateNotification {
			get {
				try {
					return Convert.ToInt64(_ReadIniValueString("Settings", "LastUpdateNotification"));
				} catch {
					return 0;
				}
			}
			set {
				_WriteIniValueString("Settings", "LastUpdateNotification", value.ToString());
			}
		}

		/// <summary>
		/// Only the exact, case-sensitive string "Yes" gives true. A missing key, "yes" or "No" all
		/// give false, so this flag is off by default.
		/// </summary>
		public bool RememberPaymentInfo {
			get {
				return (_ReadIniValueString("Settings", "Remember Payment Info") == "Yes");
			}
			set {
				_WriteIniValueString("Settings", "Remember Payment Info", (value ? "Yes" : "No"));
			}
		}

		public Address ShippingAddress {
			get {
				return _ReadAddress("Shipping Address");
			}
			set {
				_WriteAddress("Shipping Address", value);
			}
		}

		/// <summary>
		/// The test is the reverse of RememberPaymentInfo. Any value except the exact "No",
		/// including a missing key, gives true, so this flag is on by default.
		/// </summary>
		public bool ShowQuickReference {
			get {
				return (_ReadIniValueString("Settings", "Show Quick Reference") != "No");
			}
			set {
				_WriteIniValueString("Settings", "Show Quick Reference", (value ? "Yes" : "No"));
			}
		}

		public bool ShowWelcomeScreen {
			get {
				return (_ReadIniValueString("Settings", "Show Welcome Screen") != "No");
			}
			set {
				_WriteIniValueString("Settings", "Show Welcome Screen", (value ? "Yes" : "No"));
			}
		}

		/// <summary>
		/// There is no setter in this class. The getter returns true only when the file holds the
		/// exact string "Yes".
		/// </summary>
		public bool UseVPN {
			get {
				return (_ReadIniValueString("Settings", "UseVPN") == "Yes");
			}
		}

		private Address _ReadAddress(string section) {
			var address = new Address();
			address.FirstName = _ReadIniValueString(section, "FirstName");
			address.LastName = _ReadIniValueString(section, "LastName");
			address.Company = _ReadIniValueString(section, "Company");
			address.AddressLine1 = _ReadIniValueString(section, "AddressLine1");
			address.AddressLine2 = _ReadIniValueString(section, "AddressLine2");
			address.City = _ReadIniValueString(section, "City");
			address.State = _ReadIniValueString(section, "State");
			address.ZipCode = _ReadIniValueString(section, "ZipCode");
			address.Phone = _ReadIniValueString(section, "Phone");
			address.Extension = _ReadIniValueString(section, "Extension");
			address.Email = _ReadIniValueString(section, "Email");

			return address;
		}

		/// <summary>
		/// The getter never returns null. A missing section gives a record with zero expiry fields
		/// and empty card strings.
		/// </summary>
		private PaymentInfo _ReadPaymentInfo(string section) {
			var paymentInfo = new PaymentInfo();
			paymentInfo.CCExpirationMonth = _ReadIniValueInt(section, "CCExpirationMonth");
			paymentInfo.CCExpirationYear = _ReadIniValueInt(section, "CCExpirationYear");
			paymentInfo.CreditCard = _ReadIniValueString(section, "CreditCard");
			paymentInfo.CreditCardNo = _ReadIniValueString(section, "CreditCardNo");

			return paymentInfo;
		}

		/// <summary>
		/// The address is dereferenced with no null check, so a null value throws, unlike
		/// _WritePaymentInfo.
		/// </summary>
		private void _WriteAddress(string section, Address address) {
			_WriteIniValueString(section, "FirstName", address.FirstName);
			_WriteIniValueString(section, "LastName", address.LastName);
			_WriteIniValueString(section, "Company", address.Company);
			_WriteIniValueString(section, "AddressLine1", address.AddressLine1);
			_WriteIniValueString(section, "AddressLine2", address.AddressLine2);
			_WriteIniValueString(section, "City", address.City);
			_WriteIniValueString(section, "State", address.State);
			_WriteIniValueString(section, "ZipCode", address.ZipCode);
			_WriteIniValueString(section, "Phone", address.Phone);
			_WriteIniValueString(section, "Extension", address.Extension);
			_WriteIniValueString(section, "Email", address.Email);
		}

		private void _WritePaymentInfo(string section, PaymentInfo paymentInfo) {
			// A null record is stored as zeros and empty strings, so a later read returns an empty
			// PaymentInfo rather than null.
			if (paymentInfo == null) {
				_WriteIniValueInt(section, "CCExpirationMonth", 0);
				_WriteIniValueInt(section, "CCExpirationYear", 0);
				_WriteIniValueString(section, "CreditCard", "");
				_WriteIniValueString(section, "CreditCardNo", "");
			}
			else {
				_WriteIniValueInt(section, "CCExpirationMonth", paymentInfo.CCExpirationMonth);
				_WriteIniValueInt(section, "CCExpirationYear", paymentInfo.CCExpirationYear);
				_WriteIniValueString(section, "CreditCard", paymentInfo.CreditCard);
				_WriteIniValueString(section, "CreditCardNo", paymentInfo.CreditCardNo);
			}
		}

		private int _ReadIniValueInt(string section, string key) {
			// GetPrivateProfileInt returns the default 0 when the key is missing. A stored "7"
			// reads back as 7.
			return GetPrivateProfileInt(section, key, 0, _iniFilePath);
		}

		private string _ReadIniValueString(string section, string key) {
			// The buffer holds 255 characters, so longer stored values come back truncated. A
			// missing key yields the "" default.
			var retVal = new StringBuilder(255);
			GetPrivateProfileString(section, key, "", retVal, 255, _iniFilePath);
			return retVal.ToString();
		}

		private void _WriteIniValueInt(string section, string key, int iniValue) {
			// Integers are written as decimal text, which GetPrivateProfileInt parses back in
			// _ReadIniValueInt.
			WritePrivateProfileString(section, key, iniValue.ToString(), _iniFilePath);
		}

		private void _WriteIniValueString(string section, string key, string iniValue) {
			WritePrivateProfileString(section, key, iniValue, _iniFilePath);
		}
	}

}
