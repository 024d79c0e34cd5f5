/*
 * Drives email registration through three grids, and each handler that changes panels leaves
 * exactly one of them visible. Next carries a trimmed, non-blank email from the form to the
 * activation panel. Activate stores that email in ComunLib.GeneralProperties and saves the whole
 * configuration through ConfigurationDataDB, and shows the success panel only when that save
 * returns true. Every visible text comes from the language resources when the control loads, so
 * the session's language must be set by then.
 */
#pragma warning disable 1591

#region Using directives

using System;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace NorroNorLib
{
    /// <summary>
    /// Registers the user's email in three panels: the form, the activation and the success. The
    /// window that holds it hooks the four public buttons and decides where to go next.
    /// </summary>
    public partial class RegisterControl : UserControl
    {
        /// <summary>
        /// The user type saved with the configuration on activation.
        /// </summary>
        public ComunLib.UserTypes UserType { get; set; }

        public RegisterControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Texts are written when the control is shown rather than in the constructor, so they
        /// follow the language set by that moment. WriteTexts can be called again later to rewrite
        /// them.
        /// </summary>
        private void control_Loaded(object sender, RoutedEventArgs e)
        {
            WriteTexts();
        }


        public void WriteTexts()
        {
            lblRegisterEmail.Text = ComunLib.GetStringFromLanRes("labelRegisterEmail");
            lblEmail.Text = ComunLib.GetStringFromLanRes("labelEmail") + " *";
            BtnCancelForm.Content = ComunLib.GetStringFromLanRes("btnCancel");
            btnNext.Content = ComunLib.GetStringFromLanRes("btnNext");
            BtnGoToNorroNor.Content = ComunLib.GetStringFromLanRes("btnGoToNorroNor");
            lblEmailToRegister.Text = ComunLib.GetStringFromLanRes("labelEmailToRegister");
            BtnCancelActivation.Content = ComunLib.GetStringFromLanRes("btnCancel");
            btnActivate.Content = ComunLib.GetStringFromLanRes("btnActivate");
            lblRegisterSucceeded.Text = ComunLib.GetStringFromLanRes("labelRegisterSucceeded");
            BtnGoToNorroNorAfterSucceed.Content = ComunLib.GetStringFromLanRes("btnGoToNorroNorAfterSucceed");
        }


        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // An empty email stays on the form with a message.
            if (String.IsNullOrWhiteSpace(txtEmail.Text))
            {
                // Whitespace-only input counts as empty. The form stays visible and nothing is
                // stored.
                MessageBox.Show(ComunLib.GetStringFromLanRes("messageEmailRequired"), ComunLib.GetStringFromLanRes("RegisterNorroNor"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            txtEmailToRegister.Text = txtEmail.Text.Trim();
            gridForm.Visibility = Visibility.Collapsed;
            gridActivation.Visibility = Visibility.Visible;
            gridSucceed.Visibility = Visibility.Collapsed;
        }


        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            // GeneralProperties must already exist here. The email is set before saving because
            // SetConfigData writes whatever GeneralProperties holds. When the save fails the
            // activation panel stays up, so Activate can be pressed again.
            ComunLib.GeneralProperties.UserEmail = txtEmailToRegister.Text;
            ConfigurationDataDB configurationDB = new ConfigurationDataDB();
            if (configurationDB.SetConfigData(UserType))
            {
                gridForm.Visibility = Visibility.Collapsed;
                gridActivation.Visibility = Visibility.Collapsed;
                gridSucceed.Visibility = Visibility.Visible;
            }
            else
            {
                MessageBox.Show(ComunLib.GetStringFromLanRes("messageEmailNotSaved"), ComunLib.GetStringFromLanRes("RegisterNorroNor"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
