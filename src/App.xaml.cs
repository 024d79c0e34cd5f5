#pragma warning disable 1591

#region Using Directives

using System.Windows;

#endregion

namespace NorroNor.Solution
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
