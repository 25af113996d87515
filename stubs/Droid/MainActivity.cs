// Stand-in for NORVIREN's Android head and the phone's screen: starts the app as the head does,
// prints the top page as text and takes taps and typing from lines of input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Maps;

namespace NORVIREN.Droid
{
    public class MainActivity : IDisposable
    {
        /// <summary>How long one input line may keep the app busy before the screen is shown anyway.</summary>
        private static readonly TimeSpan Limit = TimeSpan.FromSeconds(30);

        private readonly Looper looper = new Looper();
        private readonly TextWriter output;

        public App App { get; }

        /// <summary>The last modal page, else the main page.</summary>
        public Page TopPage => App.MainPage.Navigation.ModalStack.LastOrDefault() ?? App.MainPage;

        public MainActivity(TextWriter output)
        {
            this.output = output;
            SynchronizationContext.SetSynchronizationContext(looper);
            Device.PlatformServices = new PlatformServices(looper);
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, OnAlert);

            App = new App();
            App.ModalPushed += (sender, e) => Show(e.Modal);
            App.ModalPopped += (sender, e) => Print();
            Show(App.MainPage);
            looper.RunUntilIdle(Limit);
        }

        public static void Main()
        {
            using (var activity = new MainActivity(Console.Out))
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    activity.Run(line);
            }
        }

        /// <summary>`tap NAME` clicks a Button by x:Name or text; `type NAME TEXT` fills an Entry.</summary>
        public void Run(string line)
        {
            string[] words = line.Split(new[] { ' ' }, 2);
            string rest = words.Length > 1 ? words[1] : string.Empty;
            if (words[0] == "tap")
            {
                Button button = Visible(TopPage).OfType<Button>().FirstOrDefault(b => b.StyleId == rest || b.Text == rest);
                if (button == null)
                    output.WriteLine($"no button {rest}");
                else if (button.IsEnabled)
                    ((IButtonController)button).SendClicked();
            }
            else if (words[0] == "type")
            {
                string[] nameText = rest.Split(new[] { ' ' }, 2);
                Entry entry = Visible(TopPage).OfType<Entry>().FirstOrDefault(e => e.StyleId == nameText[0]);
                if (entry == null)
                    output.WriteLine($"no entry {nameText[0]}");
                else
                    entry.Text = nameText.Length > 1 ? nameText[1] : string.Empty;
            }
            if (!looper.RunUntilIdle(Limit))
                output.WriteLine("(the app is still busy)");
            Print();
        }

        public void Dispose() => MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);

        private void Show(Page page)
        {
            // On Android, Xamarin.Forms renders the page and raises its appearing event itself;
            // this stub only flags the page as platform-enabled and calls SendAppearing directly.
            page.IsPlatformEnabled = true;
            page.SendAppearing();
            Print();
        }

        private void OnAlert(Page sender, AlertArguments alert)
        {
            output.WriteLine($"[alert] {alert.Title}: {alert.Message} [{alert.Accept ?? alert.Cancel}]");
            Print();
            // On Android, Xamarin.Forms shows a dialog and completes DisplayAlert only when the
            // user taps a button; this stub answers at once, choosing accept whenever an accept
            // caption exists.
            alert.SetResult(alert.Accept != null);
        }

        private void Print()
        {
            output.WriteLine($"== {TopPage.GetType().Name}");
            foreach (Element element in Visible(TopPage))
            {
                switch (element)
                {
                    case Label label when !string.IsNullOrEmpty(label.Text):
                        output.WriteLine($"  {label.Text}");
                        break;
                    case Entry entry:
                        output.WriteLine($"  [{entry.StyleId}: {(string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : "\"" + entry.Text + "\"")}]");
                        break;
                    case Button button:
                        output.WriteLine($"  <{button.Text}>{(button.IsEnabled ? "" : " (disabled)")}");
                        break;
                    case Map map when map.VisibleRegion != null:
                        output.WriteLine($"  map at {Format(map.VisibleRegion.Center)}{string.Concat(map.Pins.Select(p => $", pin {p.Label} at {Format(p.Position)}"))}");
                        break;
                }
            }
        }

        private static string Format(Position position) => FormattableString.Invariant($"{position.Latitude},{position.Longitude}");

        private static IEnumerable<Element> Visible(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                yield break;
            yield return element;
            foreach (Element child in ((IElementController)element).LogicalChildren)
                foreach (Element descendant in Visible(child))
                    yield return descendant;
        }
    }
}
