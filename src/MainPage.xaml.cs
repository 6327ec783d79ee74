using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System.Net.Http;


namespace FoodFactsAndRecipes
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
            // The menu items bind NavigationCommand on this view model, passing "1" for Food Facts,
            // "2" for Recipes and "3" for Rate Us.
            BindingContext = new MasterViewModel();

        }

        private void ToolBar_Clicked(object sender, EventArgs e)
        {

        }
    }
}
