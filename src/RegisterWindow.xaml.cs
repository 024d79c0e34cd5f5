/*
 * Hosts a RegisterControl set up for an unknown user type and sizes itself to fit that control.
 * Every exit button of the control leads to one handler, which picks the next window from the
 * license and trial state and then closes this one.
 */
#pragma warning disable 1591

#region Using directives

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using System.Data.OleDb;
using System.Resources;


using NorroNorLib;
#endregion

namespace NorroNor.Solution
{
    /// <summary>
    /// Interaction logic for RegisterWindow.xaml
    /// </summary>
    public partial class RegisterWindow : Window
    {
        public RegisterWindow()
        {
            InitializeComponent();
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
        }



        private void register_Loaded(object sender, RoutedEventArgs e)
        {
            WriteTexts();
            RegisterControl frmRegister = new RegisterControl();
            frmRegister.UserType = ComunLib.UserTypes.Unknown;            
            // The cancel, go-to and after-success buttons all share one handler, so leaving the
            // form takes the same route whichever button is used.
            frmRegister.BtnCancelActivation.Click += new RoutedEventHandler(btnGoToNorroNorAfterSucceed_Click);
            frmRegister.BtnCancelForm.Click += new RoutedEventHandler(btnGoToNorroNorAfterSucceed_Click);
            frmRegister.BtnGoToNorroNor.Click += new RoutedEventHandler(btnGoToNorroNorAfterSucceed_Click);
            frmRegister.BtnGoToNorroNorAfterSucceed.Click += new RoutedEventHandler(btnGoToNorroNorAfterSucceed_Click);
            mainGrid.Children.Add(frmRegister);
            try
            {
                // The window adds 20 to the control's width and 40 to its height; any exception
                // while sizing is ignored and the window keeps its current size.
                this.Width = frmRegister.Width + 20;
                this.Height = frmRegister.Height + 40;
            }
            catch { }
            
        }



        /// <summary>
        /// Function launched when click in "Ir a NorroNor Solution" button in this window.
        /// </summary>
        void btnGoToNorroNorAfterSucceed_Click(object send, RoutedEventArgs e)
        {

            if (String.IsNullOrEmpty(ComunLib.GeneralProperties.LicensedTo))
            {
                // Run only If has no license.

                //Get install date and Today.
                DateTime dtInstallDate = ComunLib.GetDateToDateTime(ComunLib.GeneralProperties.InstallDate);
                // Remaining days are the free-trial length minus the days GetDays counts from the
                // install date to now; for example, a 30-day trial installed 12 days ago leaves
                // 18, which opens StartWindow, while 0 or a negative result opens MainWindow
                // instead.
                int numDays = ComunLib.NorroNorSOLUTION_DaysFreeTrial
                           - ComunLib.GetDays(dtInstallDate, DateTime.Now);

                if (numDays > 0)
                {
                    StartWindow mainWin = new StartWindow();
                    mainWin.Show();
                    Close();
                }
                else
                {
                    MainWindow mainWin = new MainWindow();
                    mainWin.Show();
                    Close();
                }
            }
            else
            {
                // A licensed user goes to StartWindow with no trial check.
                StartWindow mainWin = new StartWindow();
                mainWin.Show();
                Close();
            }
        }



        public void WriteTexts()
        {
            Title = ComunLib.GetStringFromLanRes("RegisterNorroNor");
            if (!ComunLib.IsProductionEnvironment()
                && !Title.Contains(ComunLib.GetVersion()))
            {
                Title += " (" + ComunLib.GetVersion() + ")";
            }           
        }
    }
}
