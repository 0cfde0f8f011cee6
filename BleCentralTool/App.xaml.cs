/*
 * Shows the main window from the application's Startup event handler.
 */
using System.Windows;

namespace BleCentralTool
{
    public partial class App : Application
    {
        // 起動時にメイン画面を表示
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            new MainWindow().Show();
        }
    }
}
