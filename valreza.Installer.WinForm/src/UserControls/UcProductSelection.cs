/*
 * Loads the version and database lists in the background, then fills three chained lookups: the
 * product picks which databases are offered, and the chosen database picks which versions are
 * offered. Each change of database or version reports to the guard whether that lookup has a data
 * source. CreateManifest later writes the chosen version (as a copy), the chosen database,
 * switched-off Nuance packages, the 7za tool entry and a new ServiceUser into the manifest given
 * to the constructor, and returns that same instance. For an external manifest, no lists are
 * loaded and the lookups stay hidden.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using valreza.AF.Presentation.Forms;
using valreza.Installer.Api.DataContainer.Container.ThridPartyTools;
using valreza.Installer.Api.Stammdaten.CaptureThis;
using valreza.Installer.Api.Stammdaten.Nuance;
using valreza.Installer.Api.Stammdaten.PartnerDatenbank;
using valreza.Installer.Api.Stammdaten.ThirdPartyTools;
using valreza.Installer.ApiClient;
using valreza.Installer.Helper;
using valreza.Installer.Helper.Download;
using valreza.Installer.Helper.Manifest;
using valreza.Installer.ProgressGuard.UserControls.UcProductSelection;
using valreza.Installer.WinForm.Properties;
using System.Timers;
using valreza.Installer.Logging;
using log4net;
using valreza.Installer.Services;
using DevExpress.XtraEditors;

namespace valreza.Installer.WinForm.Forms.UserControls
{
    public partial class UcProductSelection : UserControl
    {
        /// <summary>
        /// One named logger shared by all instances and passed to every LoggingInstaller call in
        /// this class.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("UcProductSelection");
        /// <summary>
        /// Receives the results of the data-source checks through its ValidationVersion and
        /// ValidationPartnerDatenbank members.
        /// </summary>
        private readonly GuardUcProductSelection _currentGuardUc;
        private readonly ApiClient.ApiClient _apiClient;
        /// <summary>
        /// Stays null when the manifest is external, because the constructor returns before
        /// creating it.
        /// </summary>
        private readonly DownloadLists _listDownloader;

        /// <summary>
        /// The manifest is assigned before anything else because the external check below reads it;
        /// any exception is handled and logged, leaving a control that may be only partly set up.
        /// </summary>
        public UcProductSelection(Manifest captureThisManifest, GuardUcProductSelection guardUcProductSelection, ApiClient.ApiClient apiClient)
        {
            try
            {
                CaptureThisManifest = captureThisManifest;
                _currentGuardUc = guardUcProductSelection;
                _apiClient = apiClient;
                InitializeComponent();
                // With an external manifest nothing is loaded, and the loading picture stays
                // visible, since only SetGuiAfterLoading hides it.
                if (CaptureThisManifest.ExternesManifest) return;
                _listDownloader = new DownloadLists(captureThisManifest, apiClient);
                // BindListsToCbs is async void, so the constructor returns at its first await and
                // loading goes on afterwards.
                BindListsToCbs();
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        public Manifest CaptureThisManifest { get; }

        /// <summary>
        /// Callers cannot await this; its errors end in its own catch blocks, so a failure is
        /// reported only by message box, handler and log.
        /// </summary>
        public async void BindListsToCbs()
        {
            try
            {
                var sw = new Stopwatch();
                sw.Start();
                // The two lists are built one after the other on the thread pool; when started
                // from the UI thread, each await resumes there, so the GUI updates below run on
                // the UI thread.
                await Task.Run(() => _listDownloader.CreateVersionsList());
                await Task.Run(() => _listDownloader.CreateDatabasesList());
                sw.Stop();
                // Keeps the loading picture up for at least 2000 ms: if loading took 500 ms, a
                // further 1500 ms is slept on the thread pool; if it took 2500 ms, nothing is
                // waited.
                var animationTime = 2000;
                if (sw.ElapsedMilliseconds < animationTime) { await Task.Run(() => Thread.Sleep(animationTime - (int)sw.ElapsedMilliseconds)); }
                // The lookups are set up first, then the error box is added on top of that state.
                SetGuiAfterLoading();
                ShowErrorStatusBox();
            }
            catch(WebException wEx)
            {
                // A WebException skips SetGuiAfterLoading, so the loading picture stays and no
                // lookup is shown.
                LoggingInstaller.LogError(wEx, Log);
                MessageBoxAdapter.Show(@"Es konnte keine Verbindung zum FTP hergestellt werden. 
                                Bitte starten Sie den Installer auf einem anderem PC mit offenen Port (21).
                                " + wEx.Message + @"
                                ",
                "Keine FTP Verbindung",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1,
                MessageBoxOptions.DefaultDesktopOnly);
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Shows the selectors only when both lists were built; otherwise it only hides the loading
        /// picture and leaves the status box to explain.
        /// </summary>
        private void SetGuiAfterLoading()
        {
            try
            {
                PicStatusList.Visible = false;
                if (_listDownloader.VersionsListCreatedSuccess && _listDownloader.DatabaseListCreatedSuccess)
                {
                    LblProdukt.Visible = true;
                    CboProdukt.Visible = true;

                    // The product list must be bound before the first row is selected below.
                    CboProdukt.Properties.DataSource = GetProducts();
                    CboProdukt.Properties.DisplayMember = "ProductName";
                    
                    LblDatenbank.Visible = true;
                    CboDatenbank.Visible = true;
                    CboDatenbank.Properties.DisplayMember = "FullName";

                    LblCtVersionen.Visible = true;
                    CboVersion.Visible = true;
                    CboVersion.Properties.DisplayMember = "FileVersionNumber";

                    // Selecting the first product raises CboProdukt_EditValueChanged, which binds
                    // the databases; selecting the first database then filters the versions; only
                    // then can the first version be selected, so this order is required.
                    CboProdukt.EditValue = CboProdukt.Properties.GetKeyValue(0);
                    // Falls back to an empty string when no product is selected, whereas the
                    // change handler stores a null name.
                    CaptureThisManifest.SelectedProduct = (CboProdukt.EditValue as Product)?.ProductName ?? "";
                    CboDatenbank.EditValue = CboDatenbank.Properties.GetKeyValue(0);
                    CboVersion.EditValue = CboVersion.Properties.GetKeyValue(0);

                    PicStatusList.Visible = false;

                    LblDownloadTyp.Visible = true;
                    // Shows whether the lists came from the API or from FTP, based on the manifest
                    // configuration.
                    LblDownloadTyp.Text = CaptureThisManifest.Config.Api.UseApi ? "via API" : "via FTP";
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
                LoggingInstaller.LogError(e, Log);
            }
        }

        /// <summary>
        /// Offers at most four products in a fixed order, each included when any database product
        /// name contains that word; each Product carries the fixed word, not the database name.
        /// </summary>
        private List<Product> GetProducts()
        {
            // Distinct keeps each database product name once before the checks below.
            var availableProducts = _listDownloader.DatabaseList.Select(x => x.ProductName).Distinct().ToList();
            var allowedProducts = new List<Product>();
            if (availableProducts.Any(x => x.Contains("Buchhalter"))) allowedProducts.Add(new Product("Buchhalter"));
            if (availableProducts.Any(x => x.Contains("Postverteiler"))) allowedProducts.Add(new Product("Postverteiler"));
            if (availableProducts.Any(x => x.Contains("Spediteur"))) allowedProducts.Add(new Product("Spediteur"));
            if (availableProducts.Any(x => x.Contains("Einkäufer"))) allowedProducts.Add(new Product("Einkäufer"));

            return allowedProducts;
        }

        /// <summary>
        /// Does nothing unless the API or FTP connection failed; each failure becomes one bullet
        /// line, with a line break only between two bullets.
        /// </summary>
        private void ShowErrorStatusBox()
        {
            if (!_listDownloader.FtpConnectionFailed && !_listDownloader.ApiConnectionFailed) return;
            TbDownloadListStatus.Text = "";
            TbDownloadListStatus.Visible = true;
            PDownloadListStatus.Visible = true;
            PicInfoLogoErrorStatus.Visible = true;
            if (_listDownloader.ApiConnectionFailed)
            {
                TbDownloadListStatus.AppendText("• Probleme auf den API-Server zuzugreifen");
            }

            if (_listDownloader.FtpConnectionFailed)
            {
                if (_listDownloader.ApiConnectionFailed)
                {
                    TbDownloadListStatus.AppendText(Environment.NewLine);
                }

                TbDownloadListStatus.AppendText("• Probleme auf den FTP-Server zuzugreifen");
            }

            // If either list is missing, the box moves near the top (y 20, icon y 25), grows to 80
            // pixels high, shows the failed icon and says installation cannot continue; otherwise
            // it adds that the data were loaded via FTP.
            if (!_listDownloader.DatabaseListCreatedSuccess || !_listDownloader.VersionsListCreatedSuccess)
            {
                PicInfoLogoErrorStatus.Location =
                    new System.Drawing.Point(PicInfoLogoErrorStatus.Location.X, 25);

                PDownloadListStatus.Location =
                    new System.Drawing.Point(PDownloadListStatus.Location.X, 20);

                PDownloadListStatus.Size =
                    new System.Drawing.Size(PDownloadListStatus.Size.Width, 80);

                PicInfoLogoErrorStatus.Image = Resources.failed;

                TbDownloadListStatus.AppendText(Environment.NewLine);
                TbDownloadListStatus.AppendText("• Die Installation kann nicht fortgesetzt werden");
            }
            else
            {
                TbDownloadListStatus.AppendText(Environment.NewLine);
                TbDownloadListStatus.AppendText("• Die Daten konnten jedoch via FTP geladen werden");
            }
        }

        /// <summary>
        /// Offers only databases whose ProductName equals the chosen product name, ignoring case;
        /// no product gives an empty list.
        /// </summary>
        private void CboProdukt_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                var selectedProduct = CboProdukt.EditValue as Product;
                var productName = selectedProduct?.ProductName;
                var availableDatabases = selectedProduct == null ? new List<PreparedProductDatabase>() : _listDownloader.DatabaseList.Where(x => string.Equals(productName, x.ProductName, StringComparison.OrdinalIgnoreCase)).ToList();
                CboDatenbank.Properties.DataSource = availableDatabases;
                // With no database to choose, the version list is emptied here, because versions
                // are otherwise refiltered only when a database is selected.
                if (!availableDatabases.Any())
                {
                    CboVersion.Properties.DataSource = new List<CaptureThisVersion>();
                }
                // Stores null when no product is selected.
                CaptureThisManifest.SelectedProduct = productName;
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        private void CboVersion_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                CheckCboVersionValidation(sender);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// The exact type check means a subclass of GridLookUpEdit is ignored and no validation
        /// result is sent.
        /// </summary>
        private void CheckCboVersionValidation(object sender)
        {
            try
            {
                //Sofern sich jemand über reflection im CCB rumspielt, kann eine falsche Instanz unserem Tool die Daten geben.
                //Daher gab es schon viele Abfragen, damit hier nichts abstürzt
                if (sender.GetType() != typeof(GridLookUpEdit)) return;
                var senderAsCbo = (GridLookUpEdit)sender;
                // Only the presence of a data source counts, so an empty list still reports as
                // valid.
                var isDtSourceValid = HasDatasource(senderAsCbo);
                _currentGuardUc.ValidationVersion.CheckValidation(isDtSourceValid);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// Returns false only when DataSource is null or reading it throws.
        /// </summary>
        private bool HasDatasource(GridLookUpEdit cbo)
        {
            try
            {
                return cbo.Properties.DataSource != null;
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }

            return false;
        }

        /// <summary>
        /// The database check runs first because it replaces the version data source, and the
        /// version validation must see that new source.
        /// </summary>
        private void CboDatenbank_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                CheckCboDatenbankValidation(sender);
                CheckCboVersionValidation(CboVersion);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        private void CheckCboDatenbankValidation(object sender)
        {
            //Sofern sich jemand über reflection im CCB rumspielt, kann eine falsche Instanz unserem Tool die Daten geben.
            //Daher gab es schon viele Abfragen, damit hier nichts abstürzt
            try
            {
                if (sender.GetType() != typeof(GridLookUpEdit)) return;
                var senderAsCbo = (GridLookUpEdit)sender;
                var isDtSourceValid = HasDatasource(senderAsCbo);
                // Reads CboDatenbank itself, not the sender, to choose the versions.
                var selectedDatabase = CboDatenbank.EditValue as PreparedProductDatabase;
                if (selectedDatabase != null)
                {
                    // Keeps the versions whose number is at least the database number: for
                    // database 2.1.0, versions 2.0.5, 2.1.0 and 2.2 give 2.1.0 and 2.2.
                    var packages = _listDownloader.VersionenList.Where(x => IsVersionOK(x, selectedDatabase)).ToList();
                    CboVersion.Properties.DataSource = packages;
                }
                // If filtering throws, the catch below is reached first, so the old version list
                // stays and no database result is sent.
                _currentGuardUc.ValidationPartnerDatenbank.CheckValidation(isDtSourceValid);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// Compares System.Version values, which need two to four numeric parts; a number such as
        /// "2" throws ArgumentException.
        /// </summary>
        private static bool IsVersionOK(CaptureThisVersion applicationPackage, PreparedProductDatabase databasePackage)
        {
            var applicationVersion = new Version(applicationPackage.FileVersionNumber);
            var databaseVersion = new Version(databasePackage.FileVersionNumber);
            return databaseVersion <= applicationVersion;
        }

        /// <summary>
        /// Marks the selected database for download on the same object that is in the database list
        /// and returns it; with no selection the cast value is null, the next line throws, and null
        /// is returned.
        /// </summary>
        public PreparedProductDatabase FillPartnerDatenbank()
        {
            try
            {
                var datenbank = (PreparedProductDatabase)CboDatenbank.EditValue;
                datenbank.Download = true;
                LoggingInstaller.LogDebug($"Use {datenbank.FileName}", Log);
                return datenbank;
            }


            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }

            return null;
        }

        /// <summary>
        /// Returns a new CaptureThisVersion so that setting Download does not touch the list entry;
        /// only the properties in the initializer are copied, so grid fields such as
        /// CreationDateTime and RevisionSvn keep their defaults.
        /// </summary>
        public CaptureThisVersion FillCaptureThisVersion()
        {
            try
            {
                LoggingInstaller.LogDebug($"FillCaptureThisVersion", Log);
                // With no version selected this is null, the next line throws, and the method
                // returns null.
                var originalVersion = (CaptureThisVersion)CboVersion.EditValue;
                Checker.StringParameter(originalVersion.FileName);
                Checker.StringParameter(originalVersion.FileVersionNumber);

                var clonedCtVersion = new CaptureThisVersion
                {
                    Download = true,
                    FileName = originalVersion.FileName,
                    FilePath = originalVersion.FilePath,
                    IsFull = originalVersion.IsFull,
                    FileVersionNumber = originalVersion.FileVersionNumber,
                    Size = originalVersion.Size,
                    FullName = originalVersion.FullName,
                    ProductName = originalVersion.ProductName
                };
                LoggingInstaller.LogDebug($"Use {clonedCtVersion.FileName}", Log);

                return clonedCtVersion;
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }

            return null;
        }

        /// <summary>
        /// In API mode the list is fetched before the assignment below, so CreateManifest returns
        /// with PortableSevenZip set from the API.
        /// </summary>
        private void FillThirdPartyTools()
        {
            // This default is kept when the API is off (it then gets the local file name and
            // folder) or when the API status reports no success.
            var thirdPartyTools = new ThirdPartyTools
            {
                Download = true
            };

            try
            {
                if (CaptureThisManifest.Config.Api.UseApi)
                {
                    _apiClient.CreateThirdPartyTools();

                    if (_apiClient.DatabaseConnectionStatus.Success)
                    {
                        var container = _apiClient.MyThirdPartyToolsContainer;
                        // Needs an exact ProductName of "7za"; if none matches, the result is null
                        // and null is stored in the manifest.
                        thirdPartyTools = container.ListThirdPartyTools.FirstOrDefault(r => r.ProductName.Equals("7za"));
                    }
                }
                else
                {
                    thirdPartyTools.FileName = "7za.exe";
                    thirdPartyTools.FilePath = "3rd Tools";
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }

            // Runs outside the try, so the manifest always gets the current value, even after an
            // exception.
            CaptureThisManifest.InstallerFiles.PortableSevenZip = thirdPartyTools;
        }

        /// <summary>
        /// Sets all three Nuance packages to Download false, so none of them is fetched.
        /// </summary>
        private void FillOmniPageSDK()
        {
            try
            {
                LoggingInstaller.LogDebug($"FillOmniPageSDK (Nuance deaktiviert)", Log);
                CaptureThisManifest.InstallerFiles.NuancePackages = new Nuance
                {
                    Installer = new NuanceInstaller
                    {
                        Download = false
                    },
                    Lizenz = new NuanceLizenz()
                    {
                        Download = false
                    },
                    CRedistributable = new CRedistributable
                    {
                        Download = false
                    }
                };
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }
        }

        /// <summary>
        /// Fills the manifest in a fixed order and returns the same instance; the Fill methods
        /// handle their own errors, so a failed step leaves null in its slot instead of stopping
        /// the rest.
        /// </summary>
        public Manifest CreateManifest()
        {
            try
            {
                LoggingInstaller.LogInfo("CreateManifest", Log);
                CaptureThisManifest.InstallerFiles.CurrentCaptureThisVersion = FillCaptureThisVersion();
                CaptureThisManifest.InstallerFiles.CurrentPreparedProductDatabase = FillPartnerDatenbank();
                FillOmniPageSDK();
                FillThirdPartyTools();
                // Each call puts in a new ServiceUser, replacing any earlier one.
                CaptureThisManifest.ServiceUser = new ServiceUser();

                return CaptureThisManifest;
            }
            catch (Exception exception)
            {
                ExceptionHandler.Handle(exception);
                LoggingInstaller.LogError(exception, Log);
            }

            return null;
        }
    }
}
