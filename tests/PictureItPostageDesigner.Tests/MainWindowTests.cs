/*
 * Drives the program's main window through a whole session in one process: start-up, menus,
 * buttons, picture loading, update checks and buying. Each test gets a fresh temporary folder
 * holding one picture and one text file. The tests point the settings at that folder, start the
 * form, and invoke the activation handler by reflection. They then pump messages so that loading
 * runs and the DialogAnswerer timer can answer the dialogs that open. Assertions check the form's
 * private controls and the ordered titles and texts in Seen. Dispose tears down the form, server,
 * answerer and folder in that order.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using PictureItPostageDesigner;
using Xunit;

namespace PictureItPostageDesigner.Tests
{
    // The main window as Main starts it, against the stand-in server; menus and buttons are clicked
    // and the dialogs they open are answered as a person would.
    [Collection("Stub server")]
    public class MainWindowTests : IDisposable
    {
        private const string Title = "PictureItPostage Designer";
        private const string ErrorTitle = "PictureItPostage Designer Error";
        private const string QuickReferenceTitle = "PictureItPostage Designer Quick Reference";

        private readonly string _folder;
        private readonly DialogAnswerer _answerer = new DialogAnswerer();
        private StubServer.Server _server;
        private PictureItPostageDesignerForm _form;

        public MainWindowTests()
        {
            // A random folder name keeps each test's files apart, and the recursive delete in
            // Dispose also removes the orders folder inside it.
            _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(_folder);
            // green.png is a 400 by 300 picture, while notes.txt carries a picture-less text body,
            // so the browser and _ShowImage see one good file and one bad one.
            StampDesignerTests.Picture(400, 300, Color.Green).Save(Path.Combine(_folder, "green.png"), ImageFormat.Png);
            File.WriteAllText(Path.Combine(_folder, "notes.txt"), "no picture");
        }

        public void Dispose()
        {
            if (_form != null)
            {
                _form.Dispose();
            }
            if (_server != null)
            {
                _server.Stop();
            }
            _answerer.Dispose();
            Directory.Delete(_folder, true);
        }

        // Starts the window as Main does; the window manager's activation starts the loading.
        private void _Start(bool withServer)
        {
            // The server is started only once per test, so a test that started its own server
            // first can call _Start(false) and keep it.
            if (withServer && _server == null)
            {
                _server = StubServer.Server.Start(8642, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"), Path.Combine(_folder, "orders"));
            }
            Globals.Instance.AppSettings.ImageFolder = _folder;
            // Turning the quick reference on makes its first appearance, after a picture is
            // loaded, part of what the tests observe.
            Globals.Instance.AppSettings.ShowQuickReference = true;

            _form = new PictureItPostageDesignerForm(null);
            _form.Show();
            // The activation handler is invoked directly so that loading runs at once, without
            // depending on the window being activated on the test machine.
            DialogAnswerer.Call(_form, "PictureItPostageDesignerForm_Activated", _form, EventArgs.Empty);
            _Pump();
        }

        private static void _Pump()
        {
            // Twenty rounds of DoEvents with 10 ms sleeps give at least 200 ms of pumping, enough
            // for several 50 ms answerer ticks and any queued work.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private void _Click(string menuOrButton)
        {
            // The control is found by its private field name; anything that is neither a MenuItem
            // nor a Button fails the cast.
            object control = DialogAnswerer.Field(_form, menuOrButton);
            if (control is MenuItem)
            {
                ((MenuItem)control).PerformClick();
            }
            else
            {
                ((Button)control).PerformClick();
            }
            _Pump();
        }

        [Fact]
        public void StartingLoadsTheCatalogueAndTheFolderAndExitWritesTheSettings()
        {
            _Start(true);

            ComboBox products = (ComboBox)DialogAnswerer.Field(_form, "cbProductName");
            StampDesigner stampDesigner = (StampDesigner)DialogAnswerer.Field(_form, "_stampDesigner");
            Panel browserPanel = (Panel)DialogAnswerer.Field(_form, "pnlImageBrowser");
            // The five entries come from data.xml beside the test assembly, and the selected
            // product's 39 cents matches the stamp's Postage of 39.
            Assert.Equal(5, products.Items.Count);
            Assert.Equal("First-Class Letter 1 oz ($0.39)", products.SelectedItem);
            Assert.Equal(39u, stampDesigner.CurrentStamp.Postage);
            Assert.True(stampDesigner.CurrentStamp.Visible);
            Assert.Equal(Path.GetFileName(_folder), ((Label)DialogAnswerer.Field(_form, "lblFolderPath")).Text);
            // The folder holds two files but the browser shows a single entry, so the text file is
            // not listed.
            Assert.Single(browserPanel.Controls[0].Controls);

            // The setting is cleared before exit, so finding the folder in it afterwards shows
            // that exiting wrote the settings back.
            Globals.Instance.AppSettings.ImageFolder = string.Empty;
            _Click("miFileExit");

            Assert.True(_form.IsDisposed);
            Assert.Equal(_folder, Globals.Instance.AppSettings.ImageFolder);
            // An empty Seen means start-up and exit opened no answered dialog.
            Assert.Empty(_answerer.Seen);
        }

        [Fact]
        public void StartingWithoutTheServerShowsTheErrorAndCloses()
        {
            // No server is started here, so the update check fails and the error box is answered
            // with OK.
            _answerer.Answer(ErrorTitle, DialogAnswerer.With(DialogResult.OK));

            _Start(false);

            Assert.Single(_answerer.Seen);
            Assert.StartsWith(ErrorTitle + ": Checking for updates failed.", _answerer.Seen[0]);
            Assert.True(_form.IsDisposed);
        }

        [Fact]
        public void YesToANewerVersionOpensTheDownloadAddressAndCloses()
        {
            XmlDocument data = new XmlDocument();
            data.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"));
            data.SelectSingleNode("/StubData/Version/CurrentVersion").InnerText = "1.1.0.0";
            string dataFile = Path.Combine(_folder, "data.xml");
            data.Save(dataFile);
            _server = StubServer.Server.Start(8642, dataFile, Path.Combine(_folder, "orders"));
            // Zero as the last notification time means the once-a-week limit does not hold the
            // question back.
            Globals.Instance.AppSettings.LastUpdateNotification = 0;
            _answerer.Answer("Update", DialogAnswerer.With(DialogResult.Yes));
            // The browser log is deleted first so that only the address opened in this test is
            // read back.
            File.Delete(TestSettingsFolder.BrowserLog);

            _Start(false);

            Assert.StartsWith("Update: A newer version", Assert.Single(_answerer.Seen));
            Assert.True(_form.IsDisposed);
            Assert.Equal(new string[] { "http://localhost:8642/download" }, TestSettingsFolder.OpenedAddresses(1));
        }

        [Fact]
        public void TheUpdateQuestionFollowsTheVersionsAndIsAskedOnceAWeek()
        {
            _Start(true);
            CheckVersionResponse response = new CheckVersionResponse();
            response.CurrentVersionDownloadUrl = "http://localhost:8642/download";
            // The two results differ only in their fourth argument, which decides whether
            // declining the update is allowed.
            VersionCheckerResult newVersion = new VersionCheckerResult(ErrorCode.NoError, "", response, false, true);
            VersionCheckerResult mustUpdate = new VersionCheckerResult(ErrorCode.NoError, "", response, true, true);
            // The array is passed as is, so the value the method writes back into its second
            // parameter can be read from arguments[1].
            object[] arguments = new object[] { newVersion, 0L };

            _answerer.Answer("Update", DialogAnswerer.With(DialogResult.No));
            Assert.Null(DialogAnswerer.Call(_form, "_CheckForAvailableUpdates", arguments));
            // The stored time must fall within the last minute, which shows the question time was
            // recorded.
            long asked = (long)arguments[1];
            Assert.InRange(asked, DateTime.Now.AddMinutes(-1).Ticks, DateTime.Now.Ticks);
            // Called again with the just-recorded time, the method neither asks nor changes the
            // time, and Seen still holds one entry.
            Assert.Null(DialogAnswerer.Call(_form, "_CheckForAvailableUpdates", arguments));
            Assert.Equal(asked, (long)arguments[1]);
            Assert.Single(_answerer.Seen);

            PictureItPostageDesignerException refused = Assert.Throws<PictureItPostageDesignerException>(
                () => DialogAnswerer.Call(_form, "_CheckForAvailableUpdates", mustUpdate, 0L));
            Assert.Equal((int)ErrorCode.SoftwareUpdateRequired, refused.ErrorCode);

            _answerer.Answer("Update", DialogAnswerer.With(DialogResult.Yes));
            // With Yes the required update returns the download address, and this is the third
            // question asked.
            Assert.Equal("http://localhost:8642/download", DialogAnswerer.Call(_form, "_CheckForAvailableUpdates", mustUpdate, 0L));
            Assert.Equal(3, _answerer.Seen.Count);
        }

        [Fact]
        public void APictureFillsTheStampAndANonPictureIsRefused()
        {
            _Start(true);
            _answerer.Answer(Title, DialogAnswerer.With(DialogResult.OK));
            _answerer.Answer(QuickReferenceTitle, delegate(Form quickReference)
            {
                ((CheckBox)DialogAnswerer.Field(quickReference, "chkShowQuickReference")).Checked = false;
                quickReference.DialogResult = DialogResult.OK;
            });
            StampDesigner stampDesigner = (StampDesigner)DialogAnswerer.Field(_form, "_stampDesigner");

            // Loading the text file shows the invalid-image message, leaves the stamp without a
            // picture and keeps Buy disabled.
            DialogAnswerer.Call(_form, "_ShowImage", Path.Combine(_folder, "notes.txt"));
            Assert.Null(stampDesigner.CurrentStamp.Image);
            Assert.False(((Button)DialogAnswerer.Field(_form, "btnBuy")).Enabled);

            DialogAnswerer.Call(_form, "_ShowImage", Path.Combine(_folder, "green.png"));
            // The picture is loaded twice, but the quick reference shows only once, because its
            // answer unchecked the box for showing it again.
            DialogAnswerer.Call(_form, "_ShowImage", Path.Combine(_folder, "green.png"));

            Assert.NotNull(stampDesigner.CurrentStamp.Image);
            Assert.True(((Button)DialogAnswerer.Field(_form, "btnBuy")).Enabled);
            Assert.Equal(2, _answerer.Seen.Count);
            Assert.StartsWith(Title + ": The selected file is not a valid image.", _answerer.Seen[0]);
            Assert.Equal(QuickReferenceTitle, _answerer.Seen[1]);
            // The unchecked box is carried back into the form's own flag.
            Assert.False((bool)DialogAnswerer.Field(_form, "_showQuickReference"));
        }

        [Fact]
        public void TheQuickReferenceAndAboutOpenFromTheHelpMenu()
        {
            _Start(true);
            string version = null;
            _answerer.Answer(QuickReferenceTitle, DialogAnswerer.With(DialogResult.OK));
            _answerer.Answer("About PictureItPostage Designer", delegate(Form about)
            {
                version = ((Label)DialogAnswerer.Field(about, "lblVersion")).Text;
                about.DialogResult = DialogResult.OK;
            });

            // Each click pumps messages, so the first dialog is closed before the second opens and
            // Seen keeps their order.
            _Click("miHelpShowQuickReference");
            _Click("miHelpAbout");

            Assert.Equal(new string[] { QuickReferenceTitle, "About PictureItPostage Designer" }, _answerer.Seen);
            Assert.Equal("Version 1.0.0.0", version);
        }

        [Fact]
        public void BuyIsRefusedOnLowContrastAndElseOpensTheOrderDialog()
        {
            _Start(true);
            _answerer.Answer(QuickReferenceTitle, DialogAnswerer.With(DialogResult.OK));
            _answerer.Answer(Title, DialogAnswerer.With(DialogResult.OK));
            _answerer.Answer("Order Postage", DialogAnswerer.With(DialogResult.Cancel));
            DialogAnswerer.Call(_form, "_ShowImage", Path.Combine(_folder, "green.png"));
            Button textColor = (Button)DialogAnswerer.Field(_form, "btnTextColor");
            Button backgroundColor = (Button)DialogAnswerer.Field(_form, "btnBackgroundColor");

            // Two light greys 10 apart give low contrast, and changing the buttons' BackColor
            // alone is enough to show the warning label.
            textColor.BackColor = Color.FromArgb(200, 200, 200);
            backgroundColor.BackColor = Color.FromArgb(210, 210, 210);
            Assert.True(((Label)DialogAnswerer.Field(_form, "lblMessage")).Visible);
            // With low contrast Buy shows the warning box and the order dialog does not open.
            _Click("btnBuy");

            textColor.BackColor = Color.White;
            // White on sienna hides the warning, and Buy then opens Order Postage, which is
            // cancelled.
            backgroundColor.BackColor = Color.Sienna;
            Assert.False(((Label)DialogAnswerer.Field(_form, "lblMessage")).Visible);
            _Click("btnBuy");

            // Exactly these three entries show that the first Buy opened no order dialog.
            Assert.Equal(new string[] { QuickReferenceTitle, Title + ": " + Strings.Message_ColorContrastWarning, "Order Postage" }, _answerer.Seen);
        }

        [Fact]
        public void TheHelpFileBesideTheProgramHoldsItsPages()
        {
            string helpFile = Path.Combine(Path.GetDirectoryName(typeof(PictureItPostageDesignerForm).Assembly.Location), Strings.Path_HelpFile);
            // ASCII decoding keeps the header and the internal page names searchable as text.
            string content = Encoding.ASCII.GetString(File.ReadAllBytes(helpFile));

            // "ITSF" is the signature at the start of a compiled HTML Help file, and the page and
            // index names listed inside it follow.
            Assert.StartsWith("ITSF", content);
            Assert.Contains("/contents.htm", content);
            Assert.Contains("/quickstart.htm", content);
            Assert.Contains("/PictureItPostageDesigner.hhk", content);
        }
    }
}
