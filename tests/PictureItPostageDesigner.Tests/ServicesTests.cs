/*
 * Runs VersionChecker and Initializer against a StubServer loaded with a copy of the server's data
 * file, edited per test in its version and free-shipping values, and once with no server at all.
 * Each run starts the server on the fixed port, calls DoWork synchronously, and deletes the data
 * file and orders folder afterwards. NewBackgroundWorker is shared with OrderingTests.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using PictureItPostageDesigner;
using Xunit;

namespace PictureItPostageDesigner.Tests
{
    // The program's workers against the stand-in server, started in this process on the port that
    // App.config names. The tests share that port, so they run one at a time.
    [CollectionDefinition("Stub server", DisableParallelization = true)]
    public class StubServerCollection
    {
    }

    [Collection("Stub server")]
    public class ServicesTests
    {
        private const int Port = 8642;

        // The server's own data file, copied beside the tests, with some values changed.
        private static string _WriteData(string currentVersion, string minimumVersion, string freeShipping)
        {
            // Path.GetTempFileName creates an empty file with a unique name, and Save overwrites
            // it with the edited document; _RunWithServer deletes it later.
            XmlDocument data = new XmlDocument();
            data.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"));
            data.SelectSingleNode("/StubData/Version/CurrentVersion").InnerText = currentVersion;
            data.SelectSingleNode("/StubData/Version/MinimumVersion").InnerText = minimumVersion;
            ((XmlElement)data.SelectSingleNode("/StubData/Discounts")).SetAttribute("FreeShipping", freeShipping);

            string file = Path.GetTempFileName();
            data.Save(file);
            return file;
        }

        /// <summary>
        /// The finally block stops the server, then removes the edited data file and the orders
        /// folder the server was given.
        /// </summary>
        private static WorkerResult _RunWithServer(Worker worker, string dataFile)
        {
            string ordersFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            StubServer.Server server = StubServer.Server.Start(Port, dataFile, ordersFolder);
            try
            {
                return worker.DoWork();
            }
            finally
            {
                server.Stop();
                File.Delete(dataFile);
                Directory.Delete(ordersFolder, true);
            }
        }

        /// <summary>
        /// BackgroundWorker.ReportProgress throws unless WorkerReportsProgress is true, so it is
        /// turned on for every worker built here.
        /// </summary>
        internal static BackgroundWorker NewBackgroundWorker()
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerReportsProgress = true;
            return backgroundWorker;
        }

        [Theory]
        [InlineData("1.0.0.0", "1.0.0.0", false, false)]
        [InlineData("1.2.0.0", "1.0.0.0", false, true)]
        [InlineData("2.0.0.0", "1.5.0.0", true, true)]
        public void VersionCheckerComparesOwnVersionWithService(string current, string minimum, bool mustUpdate, bool newVersionAvailable)
        {
            VersionChecker versionChecker = new VersionChecker(NewBackgroundWorker());

            VersionCheckerResult result = (VersionCheckerResult)_RunWithServer(versionChecker, _WriteData(current, minimum, "false"));

            Assert.True(result.ErrorCode == ErrorCode.NoError, result.ErrorMessage);
            Assert.Equal(mustUpdate, result.MustUpdate);
            Assert.Equal(newVersionAvailable, result.NewVersionAvailable);
            Assert.Equal("http://localhost:8642/download", result.CheckVersionResponse.CurrentVersionDownloadUrl);
        }

        [Fact]
        public void InitializerLoadsProductsDiscountsAndShippingCosts()
        {
            Initializer initializer = new Initializer(NewBackgroundWorker(), null);

            // FreeShipping is written as True here and as false in the version test, and the
            // result must be true. The null category passed to the Initializer leaves
            // SpecialProducts null.
            InitializerResult result = (InitializerResult)_RunWithServer(initializer, _WriteData("1.0.0.0", "1.0.0.0", "True"));

            Assert.True(result.ErrorCode == ErrorCode.NoError, result.ErrorMessage);
            Assert.Contains(result.QuatalixProducts, p => p.ItemCode == "F" && p.ProductSku.IndexOf("REG-1OZ") != -1 && p.QuantityPerUnit == 20);
            Assert.Null(result.SpecialProducts);
            Assert.Equal(3, result.QuatalixDiscounts.Length);
            Assert.Equal(5m, result.QuatalixDiscounts[0].Min);
            Assert.True(result.FreeShipping);
            Assert.Equal("Standard", result.QuatalixShippingCosts[0].ShippingOption);
        }

        [Fact]
        public void WorkersReportFailureWhenServerIsDown()
        {
            // No server is started, and the collection keeps other tests' servers from running at
            // the same time, so nothing listens on the port. The two workers then report different
            // codes: a version-check failure with a fixed message start, and a general internal
            // error.
            VersionCheckerResult versionResult = (VersionCheckerResult)new VersionChecker(NewBackgroundWorker()).DoWork();
            InitializerResult initializerResult = (InitializerResult)new Initializer(NewBackgroundWorker(), null).DoWork();

            Assert.Equal(ErrorCode.CheckVersionFailed, versionResult.ErrorCode);
            Assert.StartsWith("Checking for updates failed.", versionResult.ErrorMessage);
            Assert.Equal(ErrorCode.InternalPictureItPostageDesignerError, initializerResult.ErrorCode);
        }
    }
}
