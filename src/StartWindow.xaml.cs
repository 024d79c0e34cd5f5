/*
 * Serves as the entry window where the user chooses the interface language and then opens either
 * the Creator or the Corrector application. On load it makes sure shared general properties exist,
 * selects the list item matching the stored language or the system culture, and writes localized
 * texts. Changing the selection updates the shared language, rewrites the texts and hands the
 * configuration to ConfigurationDataDB. Errors in these steps are shown in a modal
 * ExceptionWindow.
 */
#pragma warning disable 1591

#region Using directives

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


using NorroNorLib;
using System.Data.OleDb;
using System.Globalization;



using Microsoft.Win32;
using System.Resources;

using ApplicationC = NorroNor.Creator;
using ApplicationCor = NorroNor.Corrector;

#endregion

namespace NorroNor.Solution
{
    /// <summary>
    /// Interaction logic for StartWindow.xaml
    /// </summary>
    public partial class StartWindow : Window
    {
        public StartWindow()
        {
            InitializeComponent();
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
        }



        private void window_Loaded(object sender, RoutedEventArgs e)
        {
            String exceptionMethodName = "window_Loaded";
            try
            {
                // Shared properties are created here if nothing has set them yet, since every
                // later step reads or writes ComunLib.GeneralProperties.
                if (ComunLib.GeneralProperties == null)
                {
                    ComunLib.GeneralProperties = new NorroNorGeneralProperties();
                }

                if (ComunLib.GeneralProperties.Language == NorroNorGeneralProperties.LanguageType.SPANISH)
                {
                    ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.SPANISH;
                    lngEsp.IsSelected = true;
                }
                else if (ComunLib.GeneralProperties.Language == NorroNorGeneralProperties.LanguageType.ENGLISH)
                {
                    ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.ENGLISH;
                    lngEng.IsSelected = true;
                }
                else
                {
                    // With no stored language the culture name decides: a name starting with es,
                    // such as es-ES, gives Spanish, and any other name, such as en-US or fr-FR,
                    // falls back to English.
                    String locale = System.Globalization.CultureInfo.CurrentCulture.ToString();
                    if (locale.StartsWith("es"))
                    {
                        ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.SPANISH;
                        lngEsp.IsSelected = true;
                    }
                    else if (locale.StartsWith("en"))
                    {
                        ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.ENGLISH;
                        lngEng.IsSelected = true;
                    }
                    else
                    {
                        ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.ENGLISH;
                        lngEng.IsSelected = true;
                    }
                }

                WriteTexts();

            }
            catch (Exception except)
            {
                // The report names this class and the method and passes an empty extra-data
                // string; ShowDialog blocks until the user closes it.
                ExceptionWindow winException = new ExceptionWindow(this.GetType().Name,
                    exceptionMethodName, except.Message, "");
                winException.ShowDialog();
            }
        }

        public void WriteTexts()
        {
            // Version and subtitle are added to the title only outside production, and only once,
            // because the title is checked for the version before appending.
            if (!ComunLib.IsProductionEnvironment()
            && !Title.Contains(ComunLib.GetVersion()))
            {
                Title = Title + " (" + ComunLib.GetVersion() + ") - "
                    + ComunLib.GetStringFromLanRes("winSolutionSubtitle");
            }
            lblCreateExercisesAndExams.Text = ComunLib.GetStringFromLanRes("labelCreateExercisesAndExams");
            lblCorrectExercisesAndExams.Text = ComunLib.GetStringFromLanRes("labelCorrectExercisesAndExams");

        }



        private void listLanguages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // To capture exceptions.
            String exceptionMethodName = "listLanguages_SelectionChanged";

            // If neither item is selected the stored language is left unchanged, but the texts are
            // still rewritten and the configuration is still passed on.
            try
            {
                if (lngEsp.IsSelected)
                {
                    ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.SPANISH;
                }
                else if (lngEng.IsSelected)
                {
                    ComunLib.GeneralProperties.Language = NorroNorGeneralProperties.LanguageType.ENGLISH;
                }

                WriteTexts();

                ConfigurationDataDB configDB = new ConfigurationDataDB();
                configDB.SetConfigData(ComunLib.UserTypes.Unknown);
            }
            catch (Exception except)
            {
                ExceptionWindow winException = new ExceptionWindow(this.GetType().Name,
                    exceptionMethodName, except.Message, "");
                winException.ShowDialog();
            }
        }
        
        private void btnCreator_Click(object sender, RoutedEventArgs e)
        {
            // Each button opens the other application's window through its namespace alias, shows
            // it first, and then closes this one.
            ApplicationC::MainWindow winCreator = new ApplicationC::MainWindow();
            winCreator.Show();
            Close();
        }

        private void btnCorrector_Click(object sender, RoutedEventArgs e)
        {
            ApplicationCor::StartWindow winCorrector = new ApplicationCor::StartWindow();
            winCorrector.Show();
            Close();
        }

    }
}
