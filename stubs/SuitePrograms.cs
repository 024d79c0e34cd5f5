// Stand-ins for NorroNor Creator and NorroNor Corrector, the other programs of the suite that
// StartWindow opens. Their code is not part of NorroNor Solution: each stand-in is a plain window
// that only shows which program it stands in for.

#region Using directives

using System.Windows;
using System.Windows.Controls;

#endregion

namespace NorroNor.Stubs
{
    public class StandInWindow : Window
    {
        public StandInWindow(string program)
        {
            Title = program;
            Width = 400;
            Height = 200;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Content = new TextBlock
            {
                Text = "This window stands in for " + program + ", which is not part of NorroNor Solution.",
                Margin = new Thickness(20),
                TextWrapping = TextWrapping.Wrap
            };
        }
    }
}

namespace NorroNor.Creator
{
    public class MainWindow : NorroNor.Stubs.StandInWindow
    {
        public MainWindow() : base("NorroNor Creator") { }
    }
}

namespace NorroNor.Corrector
{
    public class StartWindow : NorroNor.Stubs.StandInWindow
    {
        public StartWindow() : base("NorroNor Corrector") { }
    }
}
