/*
 * Runs the main window of a stamp designer. The user picks a picture from a folder thumbnail
 * panel, the Open dialog or a file drop, then sets orientation, zoom, rotation, colours and
 * postage product on a StampDesigner that drives the landscape and portrait preview controls. Buy
 * opens an order dialog. Load builds the helpers and restores saved state from AppSettings. The
 * first Activated runs a version check and then an initializer, each behind a ProgressDialog, and
 * closes the form if either fails; Closing writes the state back. Handlers push control values
 * into the designer, and the _Update* methods pull designer values back into the controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data;
using System.IO;

namespace PictureItPostageDesigner
{
	/// <summary>
	/// Keeps ordering state (addresses, payment details, product lists) across order dialogs so
	/// each purchase starts from the last confirmed values.
	/// </summary>
	public class PictureItPostageDesignerForm : System.Windows.Forms.Form
	{
		private const int _MinScale = 1;
		/// <summary>
		/// Largest zoom percentage; the top trackbar position, 200, maps to exactly this value in
		/// tbImageScale_ValueChanged.
		/// </summary>
		private const int _MaxScale = 500;

		/// <summary>
		/// Taken from Globals in the constructor, read once in Load and written back in Closing.
		/// </summary>
		private AppSettings _appSettings;
		private Address _billingAddress;
		private ColorDialog _colorDlg;
		/// <summary>
		/// The list shown in cbProductName, filled in the same loop as the combo items, so a combo
		/// index is also an index into this array.
		/// </summary>
		private Product[] _currentQuatalixProducts;
		private bool _disposed;
		/// <summary>
		/// Null selects the regular product list in _Initialize; any other value selects the
		/// special product list.
		/// </summary>
		private QuatalixCouponResponse _quatalixCouponResponse;
		private Discount[] _quatalixDiscounts;
		private Product[] _quatalixProducts;
		private ShipCost[] _quatalixShippingCosts;
		/// <summary>
		/// Set in Load and cleared by the first Activated, so the startup checks run only once.
		/// </summary>
		private bool _formLoading;
		private bool _freeShipping;
		private string _folderPath;
		private ImageBrowser _imageBrowser;
		/// <summary>
		/// DateTime tick count of the last optional-update prompt; 0 until a prompt has been shown.
		/// </summary>
		private long _lastUpdateNotification;
		private PaymentInfo _paymentInfo;
		/// <summary>
		/// Decides whether _paymentInfo is loaded from and saved to AppSettings.
		/// </summary>
		private bool _rememberPaymentInfo;
		private Address _shippingAddress;
		private bool _showQuickReference;
		private Product[] _specialProducts;
		private string _specialProductsCouponCategory;
		private StampDesigner _stampDesigner;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miFileOpen;
		private System.Windows.Forms.MenuItem miFileSeparator1;
		private System.Windows.Forms.MenuItem miFileExit;
		private System.Windows.Forms.MenuItem miHelp;
		private System.Windows.Forms.MenuItem miHelpTopics;
		private System.Windows.Forms.MenuItem miHelpQuickStartGuide;
		private System.Windows.Forms.MenuItem miHelpShowQuickReference;
		private System.Windows.Forms.MenuItem miHelpSeparator1;
		private System.Windows.Forms.MenuItem miHelpAbout;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label lblFolderPath;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Panel pnlImageBrowser;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.Button btnTextColor;
		private LandscapeStamp landscapeStamp;
		private System.Windows.Forms.ComboBox cbProductName;
		private PortraitStamp portraitStamp;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.Panel pnlControls2;
		private System.Windows.Forms.Button btnBackgroundColor;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.RadioButton rbLandscape;
		private System.Windows.Forms.Label lblScaleUp;
		private System.Windows.Forms.Button btnBuy;
		private System.Windows.Forms.Panel pnlPreview;
		private System.Windows.Forms.Panel pnlControls1;
		private System.Windows.Forms.TrackBar tbImageScale;
		private System.Windows.Forms.Label lblRotateGraphic;
		private System.Windows.Forms.Label lblScaleDown;
		private System.Windows.Forms.NumericUpDown nudAngle;
		private System.Windows.Forms.RadioButton rbPortrait;

		public PictureItPostageDesignerForm(QuatalixCouponResponse quatalixCouponResponse)
		{
			_disposed = false;
			_quatalixCouponResponse = quatalixCouponResponse;

			InitializeComponent();

			_formLoading = false;

			_appSettings = Globals.Instance.AppSettings;
		}

		#region Event Handlers

		/// <summary>
		/// Activated fires each time the window regains focus, so the flag limits the version check
		/// and initialization to the first activation after Load.
		/// </summary>
		private void PictureItPostageDesignerForm_Activated(object sender, System.EventArgs e)
		{
			if(_formLoading == true)
			{
				// The flag is cleared before the checks because their progress dialogs take focus,
				// and closing them re-activates this form; clearing it later would start the
				// checks again.
				_formLoading = false;

				// False comes back both on an error and after an update download has been
				// launched, and either way the form closes.
				if(_CheckVersion() == true)
				{
					if(_Initialize() == true)
					{
						_imageBrowser.ShowImages(_folderPath);
					}
					else
					{
						Close();
					}
				}
				else
				{
					Close();
				}
			}
		}

		private void PictureItPostageDesignerForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			_appSettings.ImageFolder = _folderPath;
			_appSettings.BillingAddress = _billingAddress;
			_appSettings.ShippingAddress = _shippingAddress;
			_appSettings.RememberPaymentInfo = _rememberPaymentInfo;
			// When the user chose not to remember payment details, null is stored, which also
			// replaces any previously saved details.
			_appSettings.PaymentInfo = _rememberPaymentInfo ? _paymentInfo : null;
			_appSettings.ShowQuickReference = _showQuickReference;
			_appSettings.LastUpdateNotification = _lastUpdateNotification;
		}

		private void PictureItPostageDesignerForm_DragOver(object sender, System.Windows.Forms.DragEventArgs dea) 
		{
			// Only file drops get the Copy effect; other data keeps the default None, so the drop
			// is refused.
			if(dea.Data.GetDataPresent(DataFormats.FileDrop) == true)
			{
				dea.Effect = DragDropEffects.Copy;
			}
		}

		private void PictureItPostageDesignerForm_DragDrop(object sender, System.Windows.Forms.DragEventArgs dea) 
		{
			if(dea.Data.GetDataPresent(DataFormats.FileDrop) == true)
			{
				string[] filenames = (string[])dea.Data.GetData(DataFormats.FileDrop);

				// Only the first of several dropped files is used; _ShowImage reports a file it
				// cannot load.
				_ShowImage(filenames[0]);
			}
		}

		private void PictureItPostageDesignerForm_Load(object sender, System.EventArgs e)
		{
			// Picked up by the first Activated, which runs after Load.
			_formLoading = true;

			// The designer must exist before rbLandscape is checked below, because that raises
			// CheckedChanged, whose handler uses _stampDesigner.
			_stampDesigner = new StampDesigner(landscapeStamp, portraitStamp);
			_stampDesigner.BackgroundColorChanged += new EventHandler(StampDesigner_BackgroundColorChanged);
			_stampDesigner.MaximumImageScale = _MaxScale;

			_imageBrowser = new ImageBrowser(pnlImageBrowser);
			_imageBrowser.ImageSelect += new EventHandler(ImageBrowser_ImageSelect);

			// The designer leaves both buttons unchecked, so this raises CheckedChanged and syncs
			// angle, scale and colours from the designer.
			rbLandscape.Checked = true;
			rbPortrait.Checked = false;

			string imageFolder = _appSettings.ImageFolder;
			// An empty or deleted saved folder falls back to the working directory;
			// Directory.Exists also returns false for null.
			if(imageFolder == string.Empty || Directory.Exists(imageFolder) == false)
			{
				imageFolder = Directory.GetCurrentDirectory();
			}
			_folderPath = imageFolder;
			lblFolderPath.Text = _GetFolderName(_folderPath);

			// These stay disabled until _ShowImage has loaded a picture.
			pnlControls1.Enabled = false;
			pnlControls2.Enabled = false;
			btnBuy.Enabled = false;

			_colorDlg = new ColorDialog();
			_colorDlg.FullOpen = true;

			_billingAddress = _appSettings.BillingAddress;
			_shippingAddress = _appSettings.ShippingAddress;
			_rememberPaymentInfo = _appSettings.RememberPaymentInfo;
			// Saved payment details are ignored unless the remember flag was saved as true.
			_paymentInfo = _rememberPaymentInfo ? _appSettings.PaymentInfo : null;
			_showQuickReference = _appSettings.ShowQuickReference;
			_lastUpdateNotification = _appSettings.LastUpdateNotification;
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();

			if(dlg != null)
			{
				dlg.Description = "Select the folder which contains your images.";
				dlg.SelectedPath = _folderPath;
				dlg.ShowNewFolderButton = false;

				// Cancel leaves the current folder and thumbnails unchanged.
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					_folderPath = dlg.SelectedPath;
					lblFolderPath.Text = _GetFolderName(_folderPath);

					_imageBrowser.ShowImages(_folderPath);
				}

				dlg.Dispose();
			}
		}

		private void ImageBrowser_ImageSelect(object sender, System.EventArgs ea)
		{
			// The cast relies on this handler being attached only to an ImageBrowser.
			string imageFilename = ((ImageBrowser)sender).SelectedImageFilename;

			_ShowImage(imageFilename);
		}

		private void StampOrientation_CheckedChanged(object sender, System.EventArgs ea)
		{
			// Both radio buttons share this handler. Checking one unchecks the other, so it fires
			// twice, and the Checked test lets only the newly checked button act.
			if(sender == rbLandscape && rbLandscape.Checked == true)
			{
				_stampDesigner.Orientation = StampOrientation.Landscape;
				// Re-reads angle, scale and colours from the designer so the controls show the
				// values of the newly active orientation.
				_UpdateImageAngle();
				_UpdateImageScale();
				_UpdateColors();
			}
			else if(sender == rbPortrait && rbPortrait.Checked == true)
			{
				_stampDesigner.Orientation = StampOrientation.Portrait;
				_UpdateImageAngle();
				_UpdateImageScale();
				_UpdateColors();
			}
		}

		private void miFileExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void miFileOpen_Click(object sender, System.EventArgs e) 
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = "Open";
			// The listed formats match the five that _LoadImage accepts; other files can be picked
			// through "All files" but are then rejected.
			openFileDialog.Filter = "Bitmap Files (*.bmp)|*.bmp|GIF (*.gif)|*.gif|JPEG (*.jpg; *.jpeg)|*.jpg; *.jpeg|PNG (*.png)|*.png|TIFF (*.tif; *.tiff)|*.tif; *.tiff|All files (*.*)|*.*";
			openFileDialog.FilterIndex = 0;
			// Restores the working directory after the dialog, which Load uses as its fallback
			// folder.
			openFileDialog.RestoreDirectory = true;

			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				_ShowImage(openFileDialog.FileName); 
			}

			openFileDialog.Dispose();
		}

		private void miHelpAbout_Click(object sender, System.EventArgs e) 
		{
			AboutDialog aboutDlg = new AboutDialog();

			aboutDlg.ShowDialog(this);
			aboutDlg.Dispose();
			aboutDlg = null;
		}

		private void miHelpQuickStartGuide_Click(object sender, System.EventArgs e) 
		{
			Help.ShowHelp(this, "PictureItPostageDesigner.chm", HelpNavigator.KeywordIndex, "Quick Start Guide");
		}

		private void miHelpShowQuickReference_Click(object sender, System.EventArgs e)
		{
			QuickReferenceDialog quickReferenceDlg = new QuickReferenceDialog();
			
			quickReferenceDlg.Left = this.Left + 25;
			quickReferenceDlg.Top = this.Top + 25;
			quickReferenceDlg.ShowQuickReference = _showQuickReference;

			quickReferenceDlg.ShowDialog();
			
			// The user may switch the automatic display off in the dialog; the flag is saved in
			// Closing and checked by _ShowImage.
			_showQuickReference = quickReferenceDlg.ShowQuickReference;
			
			quickReferenceDlg.Dispose();
			quickReferenceDlg = null;
		}
		
		private void miHelpTopics_Click(object sender, System.EventArgs e) 
		{
			Help.ShowHelp(this, "PictureItPostageDesigner.chm", HelpNavigator.TableOfContents);
		}

		private void tbImageScale_ValueChanged(object sender, System.EventArgs ea)
		{
			// Positions up to 100 map one to one; above 100 each step adds 4 percent.
			int scale = tbImageScale.Value;

			if(scale > 100)
			{
				// Example: 125 gives 100 + 2500/25 = 200, and 200 gives 100 + 10000/25 = 500, the
				// maximum.
				scale = (100 + ((100 * (scale - 100)) / 25));				
			}

			_stampDesigner.SetImageScale(scale, ScaleAnchor.Auto);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Runs on every BackColorChanged of either colour button, so the warning follows each
		/// colour change made by a click or by _UpdateColors.
		/// </summary>
		private void _CheckColorContrast()
		{
			if(_IsColorContrastValid() == false)
			{
				lblMessage.Text = "The contrast between the text and background colors is too low.";
				lblMessage.BringToFront();
				lblMessage.Visible = true;
			}
			else
			{
				lblMessage.Text = string.Empty;
				lblMessage.SendToBack();
				lblMessage.Visible = false;
			}
		}

		/// <summary>
		/// A null string returns null; a malformed string makes Convert.FromBase64String throw
		/// FormatException.
		/// </summary>
		private Bitmap _BitmapFromBase64(string base64Image)
		{
			if(base64Image == null)
			{
				return null;
			}

			Byte[] base64Bytes = Convert.FromBase64String(base64Image);
			Bitmap bitmap;

			using (MemoryStream memoryStream = new MemoryStream(base64Bytes))
			{
				bitmap = (Bitmap)Image.FromStream(memoryStream);
			}

			return bitmap;
		}

		/// <summary>
		/// Returns the address to open, or null when nothing should be downloaded.
		/// lastUpdateNotification is updated in place when the optional prompt is shown.
		/// </summary>
		private string _CheckForAvailableUpdates(VersionCheckerResult versionCheckerResult, ref long lastUpdateNotification)
		{
			string downloadUrl = null;
			
			CheckVersionResponse checkVersionResponse = versionCheckerResult.CheckVersionResponse;

			if(versionCheckerResult.MustUpdate == true)
			{
				DialogResult result = MessageBox.Show("You are running an old version of PictureItPostage Designer. You must update the software to continue.\n\nWould you like to download and install the new version?", "Update", MessageBoxButtons.YesNo);

				if(result == DialogResult.Yes)
				{
					downloadUrl = checkVersionResponse.CurrentVersionDownloadUrl;
				}
				else
				{
					// Declining a required update throws; _CheckVersion's catch turns this into an
					// error message and a false result, so the form closes.
					throw new PictureItPostageDesignerException(ErrorCode.SoftwareUpdateRequired);
				}
			}
			else if(versionCheckerResult.NewVersionAvailable == true)
			{
				DateTime now = DateTime.Now;
				long ticks = now.Ticks;

				// 6048000000000 ticks of 100 ns is 604800 seconds, seven days. With a stored value
				// of 0 the first prompt always appears.
				if((ticks - lastUpdateNotification) > 6048000000000) 
				{
					DialogResult result = MessageBox.Show("A newer version of PictureItPostage Designer is available.\n\nWould you like to download and install it now?", "Update", MessageBoxButtons.YesNo);

					if(result == DialogResult.Yes)
					{
						downloadUrl = checkVersionResponse.CurrentVersionDownloadUrl;
					}

					// Stored whether the user accepted or declined, so declining suppresses the
					// prompt for a week.
					lastUpdateNotification = DateTime.Now.Ticks;
				}
			}

			return downloadUrl;
		}

		/// <summary>
		/// Returns true when startup may continue. Returns false after an error, which is shown to
		/// the user, or after an update download has been opened.
		/// </summary>
		private bool _CheckVersion()
		{
			bool result = true;

			ProgressDialog progressDlg = null;
			int errorCode = 0;
			string errorMessage = string.Empty;

			try
			{
				// Check for updates.
				VersionChecker versionChecker = new VersionChecker(null);

				progressDlg = new ProgressDialog(versionChecker);
				progressDlg.Text = "Checking for updates...";

				// Any result other than OK counts as failure, and the error code and message come
				// from the dialog.
				if(progressDlg.ShowDialog() == DialogResult.OK)
				{
					VersionCheckerResult versionCheckerResult = (VersionCheckerResult)progressDlg.WorkerResult;

					// The field is passed by ref so a new prompt time lands in it and is saved by
					// Closing.
					string downloadUrl = _CheckForAvailableUpdates(versionCheckerResult, ref _lastUpdateNotification);
					if(downloadUrl != null)
					{
						Uri downloadUri;

						// Only absolute http or https addresses are opened; anything else becomes
						// an error.
						if(Uri.TryCreate(downloadUrl, UriKind.Absolute, out downloadUri) &&
							(downloadUri.Scheme == Uri.UriSchemeHttp || downloadUri.Scheme == Uri.UriSchemeHttps))
						{
							// Mono's Process.Start(url) never reaches the desktop's opener, so xdg-open is asked directly.
							System.Diagnostics.Process.Start("xdg-open", downloadUri.AbsoluteUri);
							Close();
							// False stops Activated from going on to _Initialize.
							result = false;
						}
						else
						{
							errorCode = (int)ErrorCode.InternalPictureItPostageDesignerError;
							errorMessage = "The update download address is not valid.";
						}
					}
				}
				else
				{
					errorCode = progressDlg.ErrorCode;
					errorMessage = progressDlg.ErrorMessage;
				}
			}
			catch(System.Exception e)
			{
				errorCode = (int)ErrorCode.InternalPictureItPostageDesignerError;
				errorMessage = e.Message;
			}
			finally
			{
				if(progressDlg != null)
				{
					progressDlg.Dispose();
					progressDlg = null;
				}
			}

			// An error code of 0 means success; any other value shows the message and fails the
			// check.
			if(errorCode != 0)
			{
				MessageBox.Show(this, errorMessage, "PictureItPostage Designer Error");
				result = false;
			}

			return result;
		}

		private string _GetFolderName(string folderPath)
		{
			string folderName;

			// DirectoryInfo.Name gives the last path segment, for example "Trip" from
			// "C:\Photos\Trip"; a root such as "C:\" comes back whole.
			DirectoryInfo folder = new DirectoryInfo(folderPath);
			folderName = folder.Name;
			folder = null;

			return folderName;
		}

		/// <summary>
		/// Loads discounts, products, special products and shipping costs through a ProgressDialog,
		/// fills the product combo box and selects a default product. Returns false after showing
		/// an error.
		/// </summary>
		private bool _Initialize()
		{
			bool result = true;
			int errorCode = 0;
			string errorMessage = string.Empty;

			ProgressDialog progressDlg = null;
			Product defaultProduct = null;

			try
			{
				string couponCategory = null;

				Initializer initializer = new Initializer(null, couponCategory);

				progressDlg = new ProgressDialog(initializer);
				progressDlg.Text = "Initializing...";

				if(progressDlg.ShowDialog() == DialogResult.OK)
				{
					// Get the initializer result.
					InitializerResult initializerResult = (InitializerResult)progressDlg.WorkerResult;

					// Store the initializer results.
					_quatalixDiscounts = initializerResult.QuatalixDiscounts;
					_quatalixProducts = initializerResult.QuatalixProducts;
					_specialProducts = initializerResult.SpecialProducts;
					_specialProductsCouponCategory = couponCategory;
					_quatalixShippingCosts = initializerResult.QuatalixShippingCosts;
					_freeShipping = initializerResult.FreeShipping;

					initializer = null;

					// Format the product names of the list of products.
					foreach(Product product in _quatalixProducts)
					{
						product.ProductName = product.ProductName.Trim();
						// Renames the product in place, appending the price: ItemValue 0.5 with
						// format "$#0.00" gives "Name ($0.50)". The combo box, and the selection
						// by name below, use this longer name.
						product.ProductName = product.ProductName + " (" + product.ItemValue.ToString("$#0.00") + ')';
					}

					// Format the product names of the list of special products.
					if(_specialProducts != null)
					{
						foreach(Product product in _specialProducts)
						{
							product.ProductName = product.ProductName.Trim();
							product.ProductName = product.ProductName + " (" + product.ItemValue.ToString("$#0.00") + ')';
						}
					}

					// Use the list of special products if a coupon response was given.
					// Otherwise, use the list of products.
					_currentQuatalixProducts = (_quatalixCouponResponse == null) ? _quatalixProducts : _specialProducts;

					// Add the product names to the combobox list.
					foreach(Product product in _currentQuatalixProducts) 
					{
						cbProductName.Items.Add(product.ProductName);

						// The default is the first product with ItemCode "F" whose SKU contains
						// "REG-1OZ"; without one, the first product in the list is used.
						if(defaultProduct == null && product.ItemCode == "F" && 
							product.ProductSku.IndexOf("REG-1OZ") != -1)
						{
							defaultProduct = product;
						}
					}

					// Set the default selected product.
					if(defaultProduct == null) 
					{
						// An empty list makes the [0] access throw, and the catch below turns that
						// into an error message and a false result. Selection goes by name string,
						// so if two products share a name the first is selected.
						cbProductName.SelectedItem = _currentQuatalixProducts[0].ProductName;
						_stampDesigner.Product = _currentQuatalixProducts[0]; 
					}
					else 
					{
						cbProductName.SelectedItem = defaultProduct.ProductName;
						_stampDesigner.Product = defaultProduct; 
					}
				}
				else
				{
					errorCode = progressDlg.ErrorCode;
					errorMessage = progressDlg.ErrorMessage;
				}
			}
			catch(System.Exception e)
			{
				errorCode = (int)ErrorCode.InternalPictureItPostageDesignerError;
				errorMessage = e.Message;
			}
			finally
			{
				if(progressDlg != null)
				{
					progressDlg.Dispose();
					progressDlg = null;
				}
			}

			if(errorCode != 0)
			{
				MessageBox.Show(this, errorMessage, "PictureItPostage Designer Error");
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Reads both colours from the buttons rather than the designer, so _UpdateColors and the
		/// colour handlers must keep the buttons current.
		/// </summary>
		private bool _IsColorContrastValid()
		{
			bool result;

			Color backColor = btnBackgroundColor.BackColor;
			Color textColor = btnTextColor.BackColor;
			// Weighted brightness from 0 to 255: white is (255*299 + 255*587 + 255*114)/1000 =
			// 255, and black is 0.
			int backgroundBrightness = ((backColor.R * 299) + (backColor.G * 587) + (backColor.B * 114)) / 1000;
			int textBrightness = ((textColor.R * 299) + (textColor.G * 587) + (textColor.B * 114)) / 1000;
			int brightnessDifference = Math.Abs(textBrightness - backgroundBrightness);
			// Sum of the per-channel differences, from 0 to 765.
			int colorDifference = ((Math.Max(textColor.R, backColor.R) - Math.Min(textColor.R, backColor.R)) +
									(Math.Max(textColor.G, backColor.G) - Math.Min(textColor.G, backColor.G)) +
									(Math.Max(textColor.B, backColor.B) - Math.Min(textColor.B, backColor.B)));

			// Example: red (255,0,0) on black has brightness difference 76 and colour difference
			// 255, so neither limit is passed and the contrast is rejected. Black on white gives
			// 255 and passes.
			result = ((brightnessDifference > 125) || (colorDifference > 500));

			return result;
		}

		private Image _LoadImage(string imageFilename)
		{
			Image image;

			try
			{
				// Image.FromFile keeps the file open for as long as the returned image lives; the
				// image is handed to the designer.
				image = Image.FromFile(imageFilename);

				// Decodable formats other than these five, such as metafiles or icons, are
				// disposed and rejected.
				if(image.RawFormat.Guid != ImageFormat.Bmp.Guid &&
					image.RawFormat.Guid != ImageFormat.Gif.Guid &&
					image.RawFormat.Guid != ImageFormat.Jpeg.Guid &&
					image.RawFormat.Guid != ImageFormat.Png.Guid &&
					image.RawFormat.Guid != ImageFormat.Tiff.Guid)
				{
					image.Dispose();
					image = null;
				}
			}
			catch
			{
				// Any error while loading marks the image as invalid.
				image = null;
			}

			if(image == null)
			{
				// Every failure, whether a read error, a decode error or an unsupported format,
				// becomes the same InvalidImageFile error naming the file.
				throw new PictureItPostageDesignerException(ErrorCode.InvalidImageFile, imageFilename);
			}

			return image;
		}

		/// <summary>
		/// Only PictureItPostageDesignerException is caught and shown as a warning. After a failed
		/// load, the previous image and control states remain.
		/// </summary>
		private void _ShowImage(string imageFilename)
		{
			try
			{
				Image image = _LoadImage(imageFilename);
				// The image is set before the angle and scale controls are refreshed, so they show
				// the designer's values for this image.
				_stampDesigner.Image = image;
				_UpdateImageAngle();
				_UpdateImageScale();
				pnlControls1.Enabled = true;
				pnlControls2.Enabled = true;
				btnBuy.Enabled = true;

				if(_showQuickReference == true)
				{
					QuickReferenceDialog quickReferenceDlg = new QuickReferenceDialog();
					
					quickReferenceDlg.Left = this.Left + 25;
					quickReferenceDlg.Top = this.Top + 25;
					quickReferenceDlg.ShowQuickReference = _showQuickReference;

					quickReferenceDlg.ShowDialog();
					
					_showQuickReference = quickReferenceDlg.ShowQuickReference;
					
					quickReferenceDlg.Dispose();
					quickReferenceDlg = null;
				}
			}
			catch(PictureItPostageDesignerException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void _UpdateColors()
		{
			Color backgroundColor = _stampDesigner.BackgroundColor;
			Color textColor = _stampDesigner.TextColor;

			// Setting BackColor raises BackColorChanged, so this also re-runs the contrast check.
			btnBackgroundColor.BackColor = backgroundColor;
			btnTextColor.BackColor = textColor;
		}

		private void _UpdateImageAngle()
		{
			// nudAngle accepts only -180 to 180, and a value outside that range makes the setter
			// throw. A changed value raises ValueChanged, which writes the same angle back to the
			// designer.
			nudAngle.Value = (decimal)_stampDesigner.Angle;
		}

		/// <summary>
		/// Inverse of the mapping in tbImageScale_ValueChanged: 500 maps to 200 and 200 to 125.
		/// Integer division drops small steps, so 103 maps to 100.
		/// </summary>
		private void _UpdateImageScale()
		{
			// Minimum is set before Value so a small designer scale fits in the range; a Value
			// outside Minimum..Maximum would make the setter throw.
			tbImageScale.Minimum = _stampDesigner.MinimumImageScale;
			int scale = _stampDesigner.GetImageScale();

			if(scale > 100)
			{
				scale = (25 * (scale - 100) / 100) + 100;
			}

			// A changed Value raises ValueChanged, which sends the mapped-back scale to the
			// designer; for example, 103 is sent back as 100.
			tbImageScale.Value = scale;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The flag makes repeated calls do nothing. Managed objects are released only when
			// disposing is true, and the finally block calls the base even if one of them throws.
			if(_disposed == false) 
			{
				try
				{
					if(disposing == true) 
					{
						if(components != null) 
						{
							components.Dispose();
							components = null;
						}

						if(_colorDlg != null)
						{
							_colorDlg.Dispose();
							_colorDlg = null;
						}

						if(_stampDesigner != null)
						{
							_stampDesigner.Dispose();
							_stampDesigner = null;
						}

						if(_imageBrowser != null)
						{
							_imageBrowser.Dispose();
							_imageBrowser = null;
						}
					}

					_disposed = true;
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}

		/// <summary>
		/// Attached to BackColorChanged of both colour buttons.
		/// </summary>
		private void StampColor_ColorChanged(object sender, System.EventArgs ea)
		{
			_CheckColorContrast();
		}

		private void nudAngle_ValueChanged(object sender, System.EventArgs ea)
		{
			_stampDesigner.Angle = (float)nudAngle.Value;
		}

		private void btnTextColor_Click(object sender, System.EventArgs ea)
		{
			// The dialog opens on the current colour; Cancel leaves both the button and the stamp
			// unchanged. The one shared dialog instance keeps its custom colours between uses.
			_colorDlg.Color = btnTextColor.BackColor;

			if(_colorDlg.ShowDialog() == DialogResult.OK)
			{
				_stampDesigner.TextColor = _colorDlg.Color;
				btnTextColor.BackColor = _colorDlg.Color;
			}
		}

		private void btnBackgroundColor_Click(object sender, System.EventArgs ea)
		{
			_colorDlg.Color = btnBackgroundColor.BackColor;

			if(_colorDlg.ShowDialog() == DialogResult.OK)
			{
				btnBackgroundColor.BackColor = _colorDlg.Color;
				_stampDesigner.BackgroundColor = _colorDlg.Color;
			}
		}

		private void btnBuy_Click(object sender, System.EventArgs ea)
		{
			// Checked again here because the on-screen warning does not disable Buy.
			if(_IsColorContrastValid() == false)
			{
				MessageBox.Show(this, "The contrast between the text and background colors is too low.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				Stamp currentStamp = _stampDesigner.CurrentStamp;

				OrderDialog orderDlg = new OrderDialog(currentStamp, _quatalixDiscounts, _quatalixProducts, _specialProducts, _specialProductsCouponCategory, _quatalixCouponResponse, _quatalixShippingCosts, _freeShipping, cbProductName.SelectedIndex);
				orderDlg.Left = this.Left + 20;
				orderDlg.Top = this.Top + 20;
				orderDlg.BillingAddress = _billingAddress;
				orderDlg.ShippingAddress = _shippingAddress;
				orderDlg.RememberPaymentInfo = _rememberPaymentInfo;
				orderDlg.PaymentInfo = _paymentInfo;

				// Only OK copies the edited addresses and payment details back; Cancel discards
				// them.
				if(orderDlg.ShowDialog() == DialogResult.OK)
				{
					_billingAddress = orderDlg.BillingAddress;
					_shippingAddress = orderDlg.ShippingAddress;
					_rememberPaymentInfo = orderDlg.RememberPaymentInfo;
					_paymentInfo = orderDlg.PaymentInfo;
				}

				orderDlg.Dispose();
				orderDlg = null;
			}
		}

		private void cbProductName_SelectedIndexChanged(object sender, System.EventArgs ea)
		{
			// The index matches because the combo items and _currentQuatalixProducts were filled
			// in the same order.
			_stampDesigner.Product = _currentQuatalixProducts[cbProductName.SelectedIndex];
		}

		/// <summary>
		/// Raised when the designer changes its own background colour, so the button and the
		/// contrast warning follow it.
		/// </summary>
		private void StampDesigner_BackgroundColorChanged(object sender, System.EventArgs ea)
		{
			_UpdateColors();
		}

		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Creates and lays out the menus and controls and attaches every handler used above. The
		/// zoom trackbar runs 0 to 200 and starts at 100, the angle box runs -180 to 180, and both
		/// stamp previews start hidden. Both colour buttons route BackColorChanged to the contrast
		/// check, and the form accepts drops for the drag handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label lblSource;
			System.Windows.Forms.Label lblTextColor;
			System.Windows.Forms.Label lblBackgroundColor;
			System.Windows.Forms.Label lblStampValue;
			System.Windows.Forms.Label lblOrientation;
			System.Windows.Forms.Label lblZoom;
			System.Windows.Forms.Label lblRotation;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureItPostageDesignerForm));
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miFileOpen = new System.Windows.Forms.MenuItem();
			this.miFileSeparator1 = new System.Windows.Forms.MenuItem();
			this.miFileExit = new System.Windows.Forms.MenuItem();
			this.miHelp = new System.Windows.Forms.MenuItem();
			this.miHelpTopics = new System.Windows.Forms.MenuItem();
			this.miHelpQuickStartGuide = new System.Windows.Forms.MenuItem();
			this.miHelpShowQuickReference = new System.Windows.Forms.MenuItem();
			this.miHelpSeparator1 = new System.Windows.Forms.MenuItem();
			this.miHelpAbout = new System.Windows.Forms.MenuItem();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			lblSource = new System.Windows.Forms.Label();
			this.btnTextColor = new System.Windows.Forms.Button();
			this.landscapeStamp = new PictureItPostageDesigner.LandscapeStamp();
			this.cbProductName = new System.Windows.Forms.ComboBox();
			lblTextColor = new System.Windows.Forms.Label();
			lblBackgroundColor = new System.Windows.Forms.Label();
			lblStampValue = new System.Windows.Forms.Label();
			this.btnBackgroundColor = new System.Windows.Forms.Button();
			this.rbLandscape = new System.Windows.Forms.RadioButton();
			lblOrientation = new System.Windows.Forms.Label();
			lblZoom = new System.Windows.Forms.Label();
			lblRotation = new System.Windows.Forms.Label();
			this.lblScaleUp = new System.Windows.Forms.Label();
			this.tbImageScale = new System.Windows.Forms.TrackBar();
			this.lblRotateGraphic = new System.Windows.Forms.Label();
			this.lblScaleDown = new System.Windows.Forms.Label();
			this.nudAngle = new System.Windows.Forms.NumericUpDown();
			this.rbPortrait = new System.Windows.Forms.RadioButton();
			this.lblFolderPath = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.pnlImageBrowser = new System.Windows.Forms.Panel();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.portraitStamp = new PictureItPostageDesigner.PortraitStamp();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.pnlControls2 = new System.Windows.Forms.Panel();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnBuy = new System.Windows.Forms.Button();
			this.pnlPreview = new System.Windows.Forms.Panel();
			this.pnlControls1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.tbImageScale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudAngle)).BeginInit();
			this.pnlControls2.SuspendLayout();
			this.pnlPreview.SuspendLayout();
			this.pnlControls1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.miFile,
																					 this.miHelp});
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miFileOpen,
																				   this.miFileSeparator1,
																				   this.miFileExit});
			this.miFile.Text = "&File";
			// 
			// miFileOpen
			// 
			this.miFileOpen.Index = 0;
			this.miFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.miFileOpen.Text = "&Open...";
			this.miFileOpen.Click += new System.EventHandler(this.miFileOpen_Click);
			// 
			// miFileSeparator1
			// 
			this.miFileSeparator1.Index = 1;
			this.miFileSeparator1.Text = "-";
			// 
			// miFileExit
			// 
			this.miFileExit.Index = 2;
			this.miFileExit.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.miFileExit.Text = "E&xit";
			this.miFileExit.Click += new System.EventHandler(this.miFileExit_Click);
			// 
			// miHelp
			// 
			this.miHelp.Index = 1;
			this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miHelpTopics,
																				   this.miHelpQuickStartGuide,
																				   this.miHelpShowQuickReference,
																				   this.miHelpSeparator1,
																				   this.miHelpAbout});
			this.miHelp.Text = "&Help";
			// 
			// miHelpTopics
			// 
			this.miHelpTopics.Index = 0;
			this.miHelpTopics.RadioCheck = true;
			this.miHelpTopics.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.miHelpTopics.Text = "Help Topics";
			this.miHelpTopics.Click += new System.EventHandler(this.miHelpTopics_Click);
			// 
			// miHelpQuickStartGuide
			// 
			this.miHelpQuickStartGuide.Index = 1;
			this.miHelpQuickStartGuide.Text = "Quick Start Guide";
			this.miHelpQuickStartGuide.Click += new System.EventHandler(this.miHelpQuickStartGuide_Click);
			// 
			// miHelpShowQuickReference
			// 
			this.miHelpShowQuickReference.Index = 2;
			this.miHelpShowQuickReference.Text = "Show Quick Reference";
			this.miHelpShowQuickReference.Click += new System.EventHandler(this.miHelpShowQuickReference_Click);
			// 
			// miHelpSeparator1
			// 
			this.miHelpSeparator1.Index = 3;
			this.miHelpSeparator1.Text = "-";
			// 
			// miHelpAbout
			// 
			this.miHelpAbout.Index = 4;
			this.miHelpAbout.RadioCheck = true;
			this.miHelpAbout.Text = "&About PictureItPostage Designer...";
			this.miHelpAbout.Click += new System.EventHandler(this.miHelpAbout_Click);
			// 
			// lblSource
			// 
			lblSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lblSource.Location = new System.Drawing.Point(5, 8);
			lblSource.Name = "lblSource";
			lblSource.Size = new System.Drawing.Size(44, 23);
			lblSource.TabIndex = 0;
			lblSource.Text = "Source:";
			lblSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnTextColor
			// 
			this.btnTextColor.BackColor = System.Drawing.Color.Black;
			this.btnTextColor.CausesValidation = false;
			this.btnTextColor.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
			this.btnTextColor.FlatAppearance.BorderSize = 3;
			this.btnTextColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnTextColor.Location = new System.Drawing.Point(10, 10);
			this.btnTextColor.Name = "btnTextColor";
			this.btnTextColor.Size = new System.Drawing.Size(52, 24);
			this.btnTextColor.TabIndex = 0;
			this.toolTip.SetToolTip(this.btnTextColor, "Select the text color of the panel");
			this.btnTextColor.UseVisualStyleBackColor = false;
			this.btnTextColor.BackColorChanged += new System.EventHandler(this.StampColor_ColorChanged);
			this.btnTextColor.Click += new System.EventHandler(this.btnTextColor_Click);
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
			this.landscapeStamp.Location = new System.Drawing.Point(10, 84);
			this.landscapeStamp.Name = "landscapeStamp";
			this.landscapeStamp.Size = new System.Drawing.Size(324, 201);
			this.landscapeStamp.TabIndex = 0;
			this.landscapeStamp.TextColor = System.Drawing.Color.White;
			this.toolTip.SetToolTip(this.landscapeStamp, "Test");
			this.landscapeStamp.Visible = false;
			// 
			// cbProductName
			// 
			this.cbProductName.CausesValidation = false;
			this.cbProductName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProductName.DropDownWidth = 260;
			this.cbProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbProductName.ItemHeight = 13;
			this.cbProductName.Location = new System.Drawing.Point(150, 12);
			this.cbProductName.MaxDropDownItems = 50;
			this.cbProductName.Name = "cbProductName";
			this.cbProductName.Size = new System.Drawing.Size(184, 21);
			this.cbProductName.TabIndex = 2;
			this.toolTip.SetToolTip(this.cbProductName, "Choose postage amount");
			this.cbProductName.SelectedIndexChanged += new System.EventHandler(this.cbProductName_SelectedIndexChanged);
			// 
			// lblTextColor
			// 
			lblTextColor.Location = new System.Drawing.Point(10, 35);
			lblTextColor.Name = "lblTextColor";
			lblTextColor.Size = new System.Drawing.Size(52, 20);
			lblTextColor.TabIndex = 3;
			lblTextColor.Text = "Text";
			lblTextColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblBackgroundColor
			// 
			lblBackgroundColor.Location = new System.Drawing.Point(72, 35);
			lblBackgroundColor.Name = "lblBackgroundColor";
			lblBackgroundColor.Size = new System.Drawing.Size(68, 20);
			lblBackgroundColor.TabIndex = 4;
			lblBackgroundColor.Text = "Background";
			lblBackgroundColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblStampValue
			// 
			lblStampValue.Location = new System.Drawing.Point(150, 35);
			lblStampValue.Name = "lblStampValue";
			lblStampValue.Size = new System.Drawing.Size(184, 20);
			lblStampValue.TabIndex = 5;
			lblStampValue.Text = "Postage Value";
			lblStampValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnBackgroundColor
			// 
			this.btnBackgroundColor.BackColor = System.Drawing.Color.White;
			this.btnBackgroundColor.CausesValidation = false;
			this.btnBackgroundColor.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
			this.btnBackgroundColor.FlatAppearance.BorderSize = 3;
			this.btnBackgroundColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnBackgroundColor.Location = new System.Drawing.Point(80, 10);
			this.btnBackgroundColor.Name = "btnBackgroundColor";
			this.btnBackgroundColor.Size = new System.Drawing.Size(52, 24);
			this.btnBackgroundColor.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnBackgroundColor, "Select the background color of the panel.\nYou can also select this color by right" +
				"-clicking any part of the image");
			this.btnBackgroundColor.UseVisualStyleBackColor = false;
			this.btnBackgroundColor.BackColorChanged += new System.EventHandler(this.StampColor_ColorChanged);
			this.btnBackgroundColor.Click += new System.EventHandler(this.btnBackgroundColor_Click);
			// 
			// rbLandscape
			// 
			this.rbLandscape.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbLandscape.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.rbLandscape.Image = ((System.Drawing.Image)(resources.GetObject("rbLandscape.Image")));
			this.rbLandscape.Location = new System.Drawing.Point(10, 10);
			this.rbLandscape.Name = "rbLandscape";
			this.rbLandscape.Size = new System.Drawing.Size(30, 24);
			this.rbLandscape.TabIndex = 0;
			this.rbLandscape.TabStop = true;
			this.rbLandscape.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.rbLandscape, "Landscape Orientation");
			this.rbLandscape.UseVisualStyleBackColor = true;
			this.rbLandscape.CheckedChanged += new System.EventHandler(this.StampOrientation_CheckedChanged);
			// 
			// lblOrientation
			// 
			lblOrientation.Location = new System.Drawing.Point(10, 35);
			lblOrientation.Name = "lblOrientation";
			lblOrientation.Size = new System.Drawing.Size(60, 20);
			lblOrientation.TabIndex = 7;
			lblOrientation.Text = "Orientation";
			lblOrientation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblZoom
			// 
			lblZoom.Location = new System.Drawing.Point(110, 35);
			lblZoom.Name = "lblZoom";
			lblZoom.Size = new System.Drawing.Size(120, 20);
			lblZoom.TabIndex = 8;
			lblZoom.Text = "Zoom";
			lblZoom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRotation
			// 
			lblRotation.Location = new System.Drawing.Point(270, 35);
			lblRotation.Name = "lblRotation";
			lblRotation.Size = new System.Drawing.Size(64, 20);
			lblRotation.TabIndex = 9;
			lblRotation.Text = "Rotation";
			lblRotation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblScaleUp
			// 
			this.lblScaleUp.Image = ((System.Drawing.Image)(resources.GetObject("lblScaleUp.Image")));
			this.lblScaleUp.Location = new System.Drawing.Point(228, 10);
			this.lblScaleUp.Name = "lblScaleUp";
			this.lblScaleUp.Size = new System.Drawing.Size(20, 20);
			this.lblScaleUp.TabIndex = 4;
			// 
			// tbImageScale
			// 
			this.tbImageScale.AutoSize = false;
			this.tbImageScale.CausesValidation = false;
			this.tbImageScale.LargeChange = 1;
			this.tbImageScale.Location = new System.Drawing.Point(110, 12);
			this.tbImageScale.Maximum = 200;
			this.tbImageScale.Name = "tbImageScale";
			this.tbImageScale.Size = new System.Drawing.Size(120, 20);
			this.tbImageScale.TabIndex = 3;
			this.tbImageScale.TickStyle = System.Windows.Forms.TickStyle.None;
			this.toolTip.SetToolTip(this.tbImageScale, "Zoom image in or out");
			this.tbImageScale.Value = 100;
			this.tbImageScale.ValueChanged += new System.EventHandler(this.tbImageScale_ValueChanged);
			// 
			// lblRotateGraphic
			// 
			this.lblRotateGraphic.Image = ((System.Drawing.Image)(resources.GetObject("lblRotateGraphic.Image")));
			this.lblRotateGraphic.Location = new System.Drawing.Point(270, 10);
			this.lblRotateGraphic.Name = "lblRotateGraphic";
			this.lblRotateGraphic.Size = new System.Drawing.Size(20, 20);
			this.lblRotateGraphic.TabIndex = 5;
			// 
			// lblScaleDown
			// 
			this.lblScaleDown.Image = ((System.Drawing.Image)(resources.GetObject("lblScaleDown.Image")));
			this.lblScaleDown.Location = new System.Drawing.Point(92, 10);
			this.lblScaleDown.Name = "lblScaleDown";
			this.lblScaleDown.Size = new System.Drawing.Size(20, 20);
			this.lblScaleDown.TabIndex = 2;
			// 
			// nudAngle
			// 
			this.nudAngle.Location = new System.Drawing.Point(292, 10);
			this.nudAngle.Maximum = new System.Decimal(new int[] {
																	 180,
																	 0,
																	 0,
																	 0});
			this.nudAngle.Minimum = new System.Decimal(new int[] {
																	 180,
																	 0,
																	 0,
																	 -2147483648});
			this.nudAngle.Name = "nudAngle";
			this.nudAngle.Size = new System.Drawing.Size(42, 20);
			this.nudAngle.TabIndex = 6;
			this.nudAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.nudAngle, "Rotate image");
			this.nudAngle.ValueChanged += new System.EventHandler(this.nudAngle_ValueChanged);
			// 
			// rbPortrait
			// 
			this.rbPortrait.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbPortrait.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.rbPortrait.Image = ((System.Drawing.Image)(resources.GetObject("rbPortrait.Image")));
			this.rbPortrait.Location = new System.Drawing.Point(40, 10);
			this.rbPortrait.Name = "rbPortrait";
			this.rbPortrait.Size = new System.Drawing.Size(30, 24);
			this.rbPortrait.TabIndex = 1;
			this.rbPortrait.TabStop = true;
			this.rbPortrait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.rbPortrait, "Portrait Orientation");
			this.rbPortrait.UseVisualStyleBackColor = true;
			this.rbPortrait.CheckedChanged += new System.EventHandler(this.StampOrientation_CheckedChanged);
			// 
			// lblFolderPath
			// 
			this.lblFolderPath.AutoEllipsis = true;
			this.lblFolderPath.BackColor = System.Drawing.Color.White;
			this.lblFolderPath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblFolderPath.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblFolderPath.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFolderPath.Location = new System.Drawing.Point(55, 8);
			this.lblFolderPath.Name = "lblFolderPath";
			this.lblFolderPath.Size = new System.Drawing.Size(204, 23);
			this.lblFolderPath.TabIndex = 1;
			this.lblFolderPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnBrowse
			// 
			this.btnBrowse.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.btnBrowse.Location = new System.Drawing.Point(265, 8);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(67, 23);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.UseVisualStyleBackColor = false;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// pnlImageBrowser
			// 
			this.pnlImageBrowser.Location = new System.Drawing.Point(8, 38);
			this.pnlImageBrowser.Name = "pnlImageBrowser";
			this.pnlImageBrowser.Size = new System.Drawing.Size(324, 480);
			this.pnlImageBrowser.TabIndex = 3;
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuItem1.Text = "&Open...";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = -1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem3,
																					  this.menuItem4});
			this.menuItem2.Text = "&File";
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.menuItem4.Text = "E&xit";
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
			this.portraitStamp.Location = new System.Drawing.Point(84, 10);
			this.portraitStamp.Name = "portraitStamp";
			this.portraitStamp.Size = new System.Drawing.Size(201, 324);
			this.portraitStamp.TabIndex = 1;
			this.portraitStamp.TextColor = System.Drawing.Color.White;
			this.portraitStamp.Visible = false;
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 3;
			this.menuItem5.Text = "-";
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 2;
			this.menuItem6.Text = "Show Quick Reference";
			// 
			// pnlControls2
			// 
			this.pnlControls2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.pnlControls2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlControls2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.btnTextColor,
																					   this.cbProductName,
																					   lblTextColor,
																					   lblBackgroundColor,
																					   lblStampValue,
																					   this.btnBackgroundColor});
			this.pnlControls2.Location = new System.Drawing.Point(340, 420);
			this.pnlControls2.Name = "pnlControls2";
			this.pnlControls2.Size = new System.Drawing.Size(344, 60);
			this.pnlControls2.TabIndex = 6;
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 4;
			this.menuItem7.RadioCheck = true;
			this.menuItem7.Text = "&About PictureItPostage Designer...";
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 0;
			this.menuItem8.RadioCheck = true;
			this.menuItem8.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.menuItem8.Text = "Help Topics";
			// 
			// menuItem9
			// 
			this.menuItem9.Index = -1;
			this.menuItem9.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem8,
																					  this.menuItem10,
																					  this.menuItem6,
																					  this.menuItem5,
																					  this.menuItem7});
			this.menuItem9.Text = "&Help";
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 1;
			this.menuItem10.Text = "Quick Start Guide";
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Location = new System.Drawing.Point(340, 488);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(172, 30);
			this.lblMessage.TabIndex = 7;
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblMessage.Visible = false;
			// 
			// btnBuy
			// 
			this.btnBuy.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.btnBuy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnBuy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBuy.Image = ((System.Drawing.Image)(resources.GetObject("btnBuy.Image")));
			this.btnBuy.Location = new System.Drawing.Point(514, 488);
			this.btnBuy.Name = "btnBuy";
			this.btnBuy.Size = new System.Drawing.Size(170, 30);
			this.btnBuy.TabIndex = 8;
			this.btnBuy.Text = "&Buy PictureItPostage...";
			this.btnBuy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnBuy.UseVisualStyleBackColor = false;
			this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
			// 
			// pnlPreview
			// 
			this.pnlPreview.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlPreview.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.landscapeStamp,
																					  this.portraitStamp});
			this.pnlPreview.Location = new System.Drawing.Point(340, 8);
			this.pnlPreview.Name = "pnlPreview";
			this.pnlPreview.Size = new System.Drawing.Size(344, 344);
			this.pnlPreview.TabIndex = 4;
			// 
			// pnlControls1
			// 
			this.pnlControls1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.pnlControls1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlControls1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   lblOrientation,
																					   this.rbLandscape,
																					   lblZoom,
																					   lblRotation,
																					   this.lblScaleUp,
																					   this.tbImageScale,
																					   this.lblRotateGraphic,
																					   this.lblScaleDown,
																					   this.nudAngle,
																					   this.rbPortrait});
			this.pnlControls1.Location = new System.Drawing.Point(340, 356);
			this.pnlControls1.Name = "pnlControls1";
			this.pnlControls1.Size = new System.Drawing.Size(344, 60);
			this.pnlControls1.TabIndex = 5;
			// 
			// PictureItPostageDesignerForm
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(690, 525);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlControls2,
																		  this.lblMessage,
																		  this.btnBuy,
																		  this.pnlPreview,
																		  this.pnlControls1,
																		  this.lblFolderPath,
																		  this.btnBrowse,
																		  lblSource,
																		  this.pnlImageBrowser});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu;
			this.Name = "PictureItPostageDesignerForm";
			this.Text = "PictureItPostage Designer";
			this.Activated += new System.EventHandler(this.PictureItPostageDesignerForm_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PictureItPostageDesignerForm_Closing);
			this.Load += new System.EventHandler(this.PictureItPostageDesignerForm_Load);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.PictureItPostageDesignerForm_DragDrop);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.PictureItPostageDesignerForm_DragOver);
			((System.ComponentModel.ISupportInitialize)(this.tbImageScale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudAngle)).EndInit();
			this.pnlControls2.ResumeLayout(false);
			this.pnlPreview.ResumeLayout(false);
			this.pnlControls1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
