/*
 * Captures console output for the life of a TestScreen, starts the app on the host, and offers the
 * menu taps, view taps and polling that the tests use. The host reports ads, alerts, shares and
 * opened URIs only by printing, so tests read them through Printed. Dispose must run to restore
 * the previous console writer.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using FoodFactsAndRecipes.Host;
using Xamarin.Forms;

// The app and Xamarin.Forms keep global state (Application.Current, DependencyService).
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FoodFactsAndRecipes.Tests
{
    /// <summary>
    /// Starts the app on the stand-in host and reads what the host prints (ads, alerts, shares).
    /// </summary>
    public sealed class TestScreen : IDisposable
    {
        readonly StringWriter output = new StringWriter();
        readonly TextWriter previous = Console.Out;

        public TestScreen()
        {
            // Synchronized, because timer callbacks and async continuations may print from other
            // threads.
            Console.SetOut(TextWriter.Synchronized(output));
            App = PlatformHost.Start();
        }

        public App App { get; }

        public MasterDetailPage Master => (MasterDetailPage)App.MainPage;

        public NavigationPage Detail => (NavigationPage)Master.Detail;

        public string Printed => output.ToString();

        public static void WaitFor(Func<bool> condition)
        {
            // Polls every 20 ms and throws after roughly 10 seconds.
            for (var waited = 0; !condition(); waited += 20)
            {
                if (waited > 10000)
                    throw new TimeoutException("The page did not fill in time.");
                Thread.Sleep(20);
            }
        }

        public void TapMenu(string text) => Tap(Master.Master.Descendants().OfType<NavigationItem>().Single(i => i.Text == text));

        /// <summary>
        /// The view must carry exactly one tap recognizer, or Single throws.
        /// </summary>
        public static void Tap(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(view);

        public void Dispose() => Console.SetOut(previous);
    }
}
