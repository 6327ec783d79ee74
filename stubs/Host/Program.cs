// Start of the stand-in host: does the platform's part (init, registrations, new App()) and
// prints the first screen, the side menu's entries and the food facts list.
using System;
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace FoodFactsAndRecipes.Host
{
    static class Program
    {
        static void Main()
        {
            var app = PlatformHost.Start();
            var master = (MasterDetailPage)app.MainPage;
            Console.WriteLine($"Menu ({master.Master.Title}):");
            foreach (var item in master.Master.Descendants().OfType<NavigationItem>())
                Console.WriteLine($"  {item.Text}");
            var first = ((NavigationPage)master.Detail).CurrentPage;
            Console.WriteLine($"{first.Title}:");
            foreach (facts2 fact in (IEnumerable)first.FindByName<ListView>("factsList").ItemsSource)
                Console.WriteLine($"  {fact.index}. {fact.halfText}");
        }
    }
}
