/*
 * Builds the app's root page as a master-detail layout, with a side page titled "Facts" and a
 * navigation stack starting at the facts page; the start, sleep and resume handlers are empty.
 */
using Xamarin.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using System.Net.Http;
using Xamarin.Forms.Xaml;

namespace FoodFactsAndRecipes
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            // The master page needs a Title, because MasterDetailPage throws without one; wrapping
            // the detail in NavigationPage gives it a navigation bar and a push/pop stack.
            MainPage = new MasterDetailPage
            {
                Master = new MainPage { Title = "Facts" },
                Detail = new NavigationPage(new facts())
            };
        }

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
