/*
 * Runs the startup window of a trial and licence flow, with shared settings kept in
 * ComunLib.GeneralProperties. On load it reads the stored configuration. With no licence holder
 * recorded, it works out the remaining trial days. With one recorded, it hands off to
 * RegisterWindow or StartWindow and closes. The _days value set during loading feeds WriteTexts,
 * so the texts are written only after it is known. Each button handler leaves one of three panels
 * visible (options, purchase or key entry). Submitting a key sends it to a web service and, on
 * success, saves it as LicensedTo before moving on.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Globalization;
using NorroNorLib;

namespace NorroNor.Solution
{
    /// <summary>
    /// Lógica de interacción para MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Remaining trial days, set in Page_Loaded and read by WriteTexts to choose between the
        /// countdown text and the expired text; zero or less counts as expired.
        /// </summary>
        private int _days;
        public MainWindow()
        {
            this.InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Passed to ExceptionWindow so that a failure report names the place where it
            // happened.
            string methodName = "Corrector.Page_Loaded";
            try
            {
                //Inicialización de la sesión de la aplicación
                if (ComunLib.GeneralProperties == null) { ComunLib.GeneralProperties = new NorroNorGeneralProperties(); }

                // ReadConfigData fills GeneralProperties from storage. When it returns false, the
                // else branch below assumes an untouched trial and sets _days to the full
                // allowance.
                ConfigurationDataDB configurationDB = new ConfigurationDataDB();
                if (configurationDB.ReadConfigData() == true)
                {
                    // An empty LicensedTo means no key has been accepted yet, so the trial
                    // countdown applies.
                    if (string.IsNullOrEmpty(ComunLib.GeneralProperties.LicensedTo))
                    {
                        DateTime dOriginalDate = ComunLib.GetDateToDateTime(ComunLib.GeneralProperties.InstallDate);
                        // Remaining days are the allowance minus the days elapsed since the stored
                        // install date. For example, with an allowance of 30 and 12 elapsed days,
                        // _days is 18 and evaluation stays enabled. With 30 or more elapsed days
                        // the result is 0 or negative, and the button is disabled.
                        _days = ComunLib.NorroNorSOLUTION_DaysFreeTrial - ComunLib.GetDays(dOriginalDate, DateTime.Now);
                        if (_days > 0) { btnEvaluate.IsEnabled = true; }
                        else
                        {
                            // Besides disabling the button, the button, its label and the image
                            // are greyed so the expired state is visible.
                            btnEvaluate.IsEnabled = false;
                            this.btnEvaluate.Background = new SolidColorBrush(Colors.LightGray);
                            this.lblEvaluate.Foreground = new SolidColorBrush(Colors.LightGray);
                            this.imgTeacher.Opacity = 0.5;
                        }
                    }
                    else
                    {
                        // With a licence recorded, this window is skipped. The user goes to
                        // registration only when registration is switched on and no email is
                        // stored; otherwise they go straight to StartWindow. btnEvaluate_Click and
                        // btnOkKey_Click use the same condition.
                        if (ComunLib.GeneralProperties.ShowRegisterWindow == true && String.IsNullOrEmpty(ComunLib.GeneralProperties.UserEmail))
                        {
                            RegisterWindow registerWindow = new RegisterWindow();
                            registerWindow.Show();

                            this.Close();
                        }
                        else
                        {
                            StartWindow startWindow = new StartWindow();
                            startWindow.Show();

                            this.Close();
                        }
                    }
                }
                else { _days = ComunLib.NorroNorSOLUTION_DaysFreeTrial; }
                //Comprobamos el idioma seleccionado y la del sistema
                if (ComunLib.GeneralProperties.Language == NorroNorGeneralProperties.LanguageType.SPANISH)
                {
                    ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.SPANISH;
                    // A language already stored takes priority, and the matching list item is
                    // selected so the list reflects it.
                    this.lngEsp.IsSelected = true;
                }
                else if (ComunLib.GeneralProperties.Language == NorroNorGeneralProperties.LanguageType.ENGLISH)
                {
                    ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.ENGLISH;
                    this.lngEng.IsSelected = true;
                }
                else
                {
                    // With no stored language, the current culture name decides. A name beginning
                    // with "es", such as "es-ES", picks Spanish; "en-US" and any other culture,
                    // such as "fr-FR", fall to English.
                    string strCurrentCulture = System.Globalization.CultureInfo.CurrentCulture.ToString();
                    if (strCurrentCulture.StartsWith("es"))
                    {
                        ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.SPANISH;
                        this.lngEsp.IsSelected = true;
                    }
                    else if (strCurrentCulture.StartsWith("en"))
                    {
                        ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.ENGLISH;
                        this.lngEng.IsSelected = true;
                    }
                    else
                    {
                        ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.ENGLISH;
                        this.lngEng.IsSelected = true;
                    }
                }
                // Texts are written last so they reflect both the language chosen above and the
                // _days value computed earlier.
                WriteTexts();
            }
            catch (Exception ex)
            {
                // Any exception during loading is shown in a modal ExceptionWindow with the class
                // and method names. The empty last argument attaches no parameter details.
                ExceptionWindow exceptionWindow = new ExceptionWindow(this.GetType().Name, methodName, ex.Message, "");
                exceptionWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Sets every label, button and tooltip from language resources. It is rerun on each
        /// language change, so any text that must follow the language has to be set here.
        /// </summary>
        public void WriteTexts()
        {
            //First, we give the window name and title...
            if (!ComunLib.IsProductionEnvironment())
            {
                // The Contains check stops the suffix from being appended again each time
                // WriteTexts runs after a language change.
                if (!this.Title.Contains("RELEASE")) { this.Title += " - RELEASE"; }
            }

            // Texts and tooltips
            this.lblManyThanks.Text = ComunLib.GetStringFromLanRes(StringConstant.STRING_1116) + StringConstant.STRING_1156;
            // The trial line is built as resource text, a space, the day count, a space and a
            // lower-cased resource word. For example, _days of 5 gives "<text> 5 <word>".
            if (this._days > 0)
            {
                this.lblTrialPeriod.Text = ComunLib.GetStringFromLanRes(StringConstant.STRING_1178);
                this.lblTrialPeriod.Text += StringConstant.STRING_SPACE_1;
                this.lblTrialPeriod.Text += this._days.ToString();
                this.lblTrialPeriod.Text += StringConstant.STRING_SPACE_1;
                this.lblTrialPeriod.Text += ComunLib.GetStringFromLanRes(StringConstant.STRING_1228).ToLower();
            }
            else
            {
                // With zero or negative days, a single expired-trial resource text replaces the
                // countdown.
                this.lblTrialPeriod.Text = ComunLib.GetStringFromLanRes(StringConstant.STRING_1244);
            }
            this.lblEvaluate.Text = ComunLib.GetStringFromLanRes(StringConstant.STRING_1294) + StringConstant.STRING_1156;
            this.lblPurchase.Text = ComunLib.GetStringFromLanRes(StringConstant.STRING_1318) + StringConstant.STRING_1156;
            this.lblKey.Text = ComunLib.GetStringFromLanRes(StringConstant.STRING_1332);
            this.lblOrderOnline.Text = ComunLib.GetStringFromLanRes(StringConstant.STRING_1362);
            this.lblNecessaryInternet.Text = StringConstant.STRING_1392 + ComunLib.GetStringFromLanRes(StringConstant.STRING_1398) + StringConstant.STRING_1440;
            this.lblClickOrder.Text = ComunLib.GetStringFromLanRes(StringConstant.STRING_1446);
            this.btnCancel.Content = ComunLib.GetStringFromLanRes(StringConstant.STRING_1474);
            this.btnOrder.Content = ComunLib.GetStringFromLanRes(StringConstant.STRING_1494);
            this.lblYouWillReceiveKey.Text = ComunLib.GetStringFromLanRes(StringConstant.STRING_1512);
            this.lbName.ToolTip = ComunLib.GetStringFromLanRes(StringConstant.STRING_1554);
            // Field labels end with " *" while their tooltips use the bare text. The key label
            // takes a different resource from the key tooltip.
            this.lbName.Text = ComunLib.GetStringFromLanRes(StringConstant.STRING_1554) + " *";
            this.txtName.ToolTip = ComunLib.GetStringFromLanRes(StringConstant.STRING_1554);
            this.lbKey.ToolTip = ComunLib.GetStringFromLanRes(StringConstant.STRING_1332);
            this.lbKey.Text = ComunLib.GetStringFromLanRes(StringConstant.STRING_1576) + " *";
            this.txtKey.ToolTip = ComunLib.GetStringFromLanRes(StringConstant.STRING_1332);
            this.btnCancelKey.Content = ComunLib.GetStringFromLanRes(StringConstant.STRING_1474);
        }

        /// <summary>
        /// Records the selected language, rewrites all texts, then saves the configuration under
        /// the CORRECTOR user type so the choice persists. If neither item is selected, the
        /// language is left as it was, but texts are still rewritten and saved.
        /// </summary>
        private void listLanguages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.lngEsp.IsSelected == true)
            {
                ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.SPANISH;
            }
            else if (this.lngEng.IsSelected == true)
            {
                ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.ENGLISH;
            }
            WriteTexts();
            ConfigurationDataDB configurationDB = new ConfigurationDataDB();
            configurationDB.SetConfigData(ComunLib.UserTypes.CORRECTOR);
        }

        /// <summary>
        /// Shared handler for the help buttons: the sender's name prefix picks which message and
        /// caption pair to show. A name matching no prefix shows nothing. The prefixes do not
        /// overlap, since "N2Q" does not start with "NQ".
        /// </summary>
        private void btnNameQuestion_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button.Name.StartsWith("NQ"))
            {
                MessageBox.Show(ComunLib.GetStringFromLanRes(StringConstant.STRING_1608), ComunLib.GetStringFromLanRes(StringConstant.STRING_1554), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else if (button.Name.StartsWith("N2Q"))
            {
                MessageBox.Show(ComunLib.GetStringFromLanRes(StringConstant.STRING_1666), ComunLib.GetStringFromLanRes(StringConstant.STRING_1706), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else if (button.Name.StartsWith("N3Q"))
            {
                MessageBox.Show(ComunLib.GetStringFromLanRes(StringConstant.STRING_1750), ComunLib.GetStringFromLanRes(StringConstant.STRING_1796), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else if (button.Name.StartsWith("N4Q"))
            {
                MessageBox.Show(ComunLib.GetStringFromLanRes(StringConstant.STRING_1860), ComunLib.GetStringFromLanRes(StringConstant.STRING_1920), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else if (button.Name.StartsWith("N5Q"))
            {
                MessageBox.Show(ComunLib.GetStringFromLanRes(StringConstant.STRING_1994), ComunLib.GetStringFromLanRes(StringConstant.STRING_2056), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else if (button.Name.StartsWith("N6Q"))
            {
                // This pair reuses the resources of the key panel's explanatory text and key
                // label.
                MessageBox.Show(ComunLib.GetStringFromLanRes(StringConstant.STRING_1512), ComunLib.GetStringFromLanRes(StringConstant.STRING_1332), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Continues in evaluation mode, with the same routing as the licensed branch of
        /// Page_Loaded. The button is only left enabled while _days is positive.
        /// </summary>
        private void btnEvaluate_Click(object sender, RoutedEventArgs e)
        {
            RegisterWindow registerWindow;

            if (ComunLib.GeneralProperties.ShowRegisterWindow == true && String.IsNullOrEmpty(ComunLib.GeneralProperties.UserEmail))
            {
                registerWindow = new RegisterWindow();
                registerWindow.Show();

                this.Close();
            }
            else
            {
                StartWindow startWindow = new StartWindow();
                startWindow.Show();

                this.Close();
            }
        }

        private void btnPurchase_Click(object sender, RoutedEventArgs e)
        {
            // Switches to the purchase panel; btnCancel_Click restores the options panel.
            this.gridOptions.Visibility = Visibility.Collapsed;
            this.gridPurchase.Visibility = Visibility.Visible;
            this.gridKey.Visibility = Visibility.Collapsed;
        }

        private void btnKey_Click(object sender, RoutedEventArgs e)
        {
            // Key entry needs a stored email because btnOkKey_Click sends UserEmail to the
            // service. Without one, the user is sent to registration and this window closes.
            if (String.IsNullOrEmpty(ComunLib.GeneralProperties.UserEmail))
            {
                RegisterWindow registerWindow = new RegisterWindow();
                registerWindow.Show();
                this.Close();
            }
            else
            {
                this.gridKey.Visibility = Visibility.Visible;
                this.gridOptions.Visibility = Visibility.Collapsed;
                this.gridPurchase.Visibility = Visibility.Collapsed;
            }
        }

        private void btnOrder_Click(object sender, RoutedEventArgs e)
        {
            string methodName = "MainWindow.btnOrder_Click";
            try
            {
                // Everything is gated on connectivity. With a connection, the user is either
                // redirected to registration or shown the key panel, and the shop page is opened
                // through Process.Start.
                if (ComunLib.ThereIsInternetConnexion() == true)
                {
                    if (String.IsNullOrEmpty(ComunLib.GeneralProperties.UserEmail))
                    {
                        RegisterWindow registerWindow = new RegisterWindow();
                        registerWindow.Show();

                        this.Close();
                    }
                    else
                    {
                        this.gridKey.Visibility = Visibility.Visible;
                        this.gridOptions.Visibility = Visibility.Collapsed;
                        this.gridPurchase.Visibility = Visibility.Collapsed;
                    }

                    // The live shop address is used in production, otherwise ComunLib.URL_TEST.
                    // English gets the English page, and any other language gets the Spanish page.
                    if (ComunLib.IsProductionEnvironment() == true)
                    {
                        if (ComunLib.GeneralProperties.Language == NorroNorGeneralProperties.LanguageType.ENGLISH)
                        {
                            System.Diagnostics.Process.Start("HTTP://www.shop-site.example/en/buy.aspx");
                        }
                        else
                        {
                            System.Diagnostics.Process.Start("HTTP://www.shop-site.example/compra.aspx");
                        }
                    }
                    else
                    {
                        if (ComunLib.GeneralProperties.Language == NorroNorGeneralProperties.LanguageType.ENGLISH)
                        {
                            System.Diagnostics.Process.Start(ComunLib.URL_TEST + "en/buy.aspx");
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(ComunLib.URL_TEST + "compra.aspx");
                        }
                    }
                }
                else
                {
                    // Without a connection, only an error box is shown and no page is opened.
                    MessageBox.Show(ComunLib.GetStringFromLanRes(StringConstant.STRING_2396), ComunLib.GetStringFromLanRes(StringConstant.STRING_2448), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            catch (Exception ex)
            {
                ExceptionWindow exceptionWindow = new ExceptionWindow(this.GetType().Name, methodName, ex.Message, "");
                exceptionWindow.ShowDialog();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Both cancel handlers return to the options panel by showing it and collapsing the
            // other two.
            this.gridOptions.Visibility = Visibility.Visible;
            this.gridPurchase.Visibility = Visibility.Collapsed;
            this.gridKey.Visibility = Visibility.Collapsed;
        }

        private void btnCancelKey_Click(object sender, RoutedEventArgs e)
        {
            this.gridOptions.Visibility = Visibility.Visible;
            this.gridPurchase.Visibility = Visibility.Collapsed;
            this.gridKey.Visibility = Visibility.Collapsed;
        }

        private void btnOkKey_Click(object sender, RoutedEventArgs e)
        {
            // Connectivity is checked first, so the service is never called offline and no other
            // input is checked.
            if (!ComunLib.ThereIsInternetConnexion())
            {
                MessageBox.Show(ComunLib.GetStringFromLanRes(StringConstant.STRING_2396), ComunLib.GetStringFromLanRes(StringConstant.STRING_2496), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            string methodName = "MainWindow.btnOkKey_Click";
            // Name and key are collected before the try block so they are included in the
            // exception report if the service call fails.
            StringBuilder strBuilderParams = new StringBuilder();
            strBuilderParams.AppendLine("txtName.Text = " + this.txtName.Text);
            strBuilderParams.AppendLine("txtKey.Text = " + this.txtKey.Text);
            try
            {
                // ValidationCorrect shows its own message on failure, so a false result simply
                // ends the handler with the panel still open.
                bool bSendAndClose = ValidationCorrect();
                if (bSendAndClose)
                {
                    NorroNorLib.NorroNorWS.NorroNorService bWebService = new NorroNorLib.NorroNorWS.NorroNorService();
                    // A fresh GUID is sent as the response id on each submission.
                    string responseId = System.Guid.NewGuid().ToString();
                    NorroNorLib.NorroNorWS.CredentialsData credentials = new NorroNorLib.NorroNorWS.CredentialsData();
                    credentials.ServiceUser = ComunLib.SERVICE_USER;
                    credentials.ServicePassword = ComunLib.GetServicePassword();
                    // Sends name, key, product id, product version and user email along with the
                    // service credentials. Only a SUCCESSFUL response counts as accepting the key.
                    NorroNorLib.NorroNorWS.RegularResponseData checkKeyDataResponse = bWebService.Professor_SetPurchaseKey(responseId, credentials, this.txtName.Text, this.txtKey.Text, ComunLib.GeneralProperties.ProductId, ComunLib.GeneralProperties.ProductVersion, ComunLib.GeneralProperties.UserEmail);
                    if (checkKeyDataResponse.Response == NorroNorLib.NorroNorWS.ResponseList.SUCCESSFUL)
                    {
                        // The key text, not the name, is stored as LicensedTo. Once saved, it
                        // makes Page_Loaded skip the trial branch on later starts.
                        ComunLib.GeneralProperties.LicensedTo = this.txtKey.Text;
                        ConfigurationDataDB configurationDB = new ConfigurationDataDB();
                        // The success message and the move to the next window happen only if the
                        // configuration was actually saved.
                        if (configurationDB.SetConfigData(ComunLib.UserTypes.CORRECTOR) == true)
                        {
                            MessageBox.Show(ComunLib.GetStringFromLanRes(StringConstant.STRING_2576), ComunLib.GetStringFromLanRes(StringConstant.STRING_2666), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            {
                                if (ComunLib.GeneralProperties.ShowRegisterWindow == true && String.IsNullOrEmpty(ComunLib.GeneralProperties.UserEmail))
                                {
                                    RegisterWindow registerWindow = new RegisterWindow();
                                    registerWindow.Show();

                                    this.Close();
                                }
                                else
                                {
                                    StartWindow startWindow = new StartWindow();
                                    startWindow.Show();

                                    this.Close();
                                }
                            }
                        }
                        else
                        {
                            // If saving fails, an error is shown and the window stays open, so the
                            // user can retry.
                            MessageBox.Show(ComunLib.GetStringFromLanRes(StringConstant.STRING_2752), ComunLib.GetStringFromLanRes(StringConstant.STRING_2846), MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                    }
                    else
                    {
                        try
                        {
                            // ErrorNumber is used as a resource key to get a translated message.
                            // If that lookup throws, the raw ErrorContent from the service is
                            // shown instead.
                            MessageBox.Show(ComunLib.GetStringFromLanRes(checkKeyDataResponse.ErrorNumber), ComunLib.GetStringFromLanRes(StringConstant.STRING_2496), MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                        catch
                        {
                            MessageBox.Show(checkKeyDataResponse.ErrorContent, ComunLib.GetStringFromLanRes(StringConstant.STRING_2496), MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this report includes the submitted name and key
                // collected above.
                ExceptionWindow exceptionWindow = new ExceptionWindow(this.GetType().Name, methodName, ex.Message, strBuilderParams.ToString());
                exceptionWindow.ShowDialog();
            }
        }

        private bool ValidationCorrect()
        {
            // Both fields must be non-empty. Only null or empty is rejected, so whitespace-only
            // input passes.
            if (String.IsNullOrEmpty(this.txtName.Text) || String.IsNullOrEmpty(this.txtKey.Text))
            {
                MessageBox.Show(ComunLib.GetStringFromLanRes(StringConstant.STRING_2936), ComunLib.GetStringFromLanRes(StringConstant.STRING_2496), MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            else { return true; }
        }
    }
}
