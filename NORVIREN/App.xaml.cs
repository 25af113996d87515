/*
 * Builds the app from its XAML first, then shows a new MainPage.
 */
using Xamarin.Forms;

namespace NORVIREN
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            MainPage = new MainPage();
        }
    }
}
