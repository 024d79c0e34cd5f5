/*
 * Shows an error report window: the constructor stores the source file, method, message and extra
 * data. On load these are combined with the date and, when general properties exist, the user's
 * email and the product id and version, into one text block. Labels, title and button caption come
 * from the language resources through WriteTexts, which runs after the report is built. The user
 * can copy the whole report to the clipboard or close the window.
 */
#pragma warning disable 1591

#region Using directives

using System;
using System.Linq;
using System.Text;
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
    /// Interaction logic for ExceptionWindow.xaml
    /// </summary>
    public partial class ExceptionWindow : Window
    {

        #region Setup
        /// <summary>
        /// Context shown in the report; these fields are read only in window_Loaded, so they must
        /// be set by a constructor before the window loads.
        /// </summary>
        string fileName;
        string exceptionMethodName;
        string exceptionMsg;
        string extraData;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ExceptionWindow()
        {
            InitializeComponent();

            // Starting every field empty makes the parameterless window produce a report with
            // blank Fichero, Método, Descripción and Datos extra values.
            this.fileName = String.Empty;
            this.exceptionMethodName = String.Empty;
            this.exceptionMsg = String.Empty;
            this.extraData = String.Empty;

            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public ExceptionWindow(string fileName, string methodName, 
            string exceptionMsg, string extraData)
        {
            InitializeComponent();

            this.fileName = fileName;
            this.exceptionMethodName = methodName;
            this.exceptionMsg = exceptionMsg;
            this.extraData = extraData;

            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
        }
        #endregion


        private void window_Loaded(object sender, RoutedEventArgs e)
        {
            StringBuilder strExceptionMsg = new StringBuilder();
            strExceptionMsg.AppendLine("Fecha: " + System.DateTime.Now.ToString());
            strExceptionMsg.AppendLine("--------------------------");
            // The user and product lines are skipped when no general properties exist, so the rest
            // of the report is still built in that case.
            if (ComunLib.GeneralProperties != null)
            {
                strExceptionMsg.AppendLine("Email: " + ComunLib.GeneralProperties.UserEmail);
                strExceptionMsg.AppendLine("--------------------------");
                strExceptionMsg.AppendLine("Código de producto: " 
                    + ComunLib.GeneralProperties.ProductId);
                strExceptionMsg.AppendLine("--------------------------");
                strExceptionMsg.AppendLine("Versión de producto: " 
                    + ComunLib.GeneralProperties.ProductVersion);
                strExceptionMsg.AppendLine("--------------------------");
            }
            strExceptionMsg.AppendLine("Detalles:");
            strExceptionMsg.AppendLine("--------------------------");
            strExceptionMsg.AppendLine("Fichero: " + fileName);
            strExceptionMsg.AppendLine("--------------------------");
            strExceptionMsg.AppendLine("Método: " + exceptionMethodName);
            strExceptionMsg.AppendLine("--------------------------");
            strExceptionMsg.AppendLine("Descripción: " + exceptionMsg);
            strExceptionMsg.AppendLine("--------------------------");
            strExceptionMsg.AppendLine("Datos extra: " + extraData);

            // The report text is set before WriteTexts runs, so it is already in place even if
            // reading a language resource fails afterwards.
            txtExceptionDescription.Text = strExceptionMsg.ToString();
            WriteTexts();
        }


        public void WriteTexts()
        {
            Title = ComunLib.GetStringFromLanRes("titleWindowException").ToUpper();
            // Outside production the version is appended only once, because the Contains check
            // stops repeated calls from adding it again.
            if (!ComunLib.IsProductionEnvironment()
                && !Title.Contains(ComunLib.GetVersion()))
            {
                Title += " (" + ComunLib.GetVersion() + ")";
            }

            txtTitle.Text = ComunLib.GetStringFromLanRes("titleWindowException").ToUpper();
            // Assigning an empty Text clears earlier inlines, so calling WriteTexts again rebuilds
            // the explanation instead of appending a second copy.
            txtExplanation.Text = String.Empty;
            txtExplanation.Inlines.Add(ComunLib.GetStringFromLanRes("exceptionWindowExplanation")
                + "\n");
            txtExplanation.Inlines.Add(new Run("clic >  Ok") { FontWeight = FontWeights.Bold });

            btnClose.Content = ComunLib.GetStringFromLanRes("btnOk");            
        }


        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }


        private void btnCopyText_Click(object sender, RoutedEventArgs e)
        {
            // Selecting and focusing only highlights the text for the user; the clipboard always
            // receives the full report, whatever was selected before.
            txtExceptionDescription.SelectAll();
            txtExceptionDescription.Focus();

            Clipboard.SetText(txtExceptionDescription.Text);
        }
        
    }
}
