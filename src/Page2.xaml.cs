/*
 * Shows a web page: the constructor points browser at the address it is given.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FoodFactsAndRecipes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Page2 : ContentPage
    {
        public Page2(String url)
        {
            InitializeComponent();
            browser.Source = url;
        }
    }
}
