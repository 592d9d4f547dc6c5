// Stand-in for the Android device: starts the app's launcher activity as Android does, shows the page on screen
// as text on stdout (its title, its list's rows once loaded, each alert) and takes the user's touches as commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Android
{
    public static class AndroidDevice
    {
        const string Commands = "Commands: tab N, row N, refresh, press, back";
        static Xamarin.Forms.Application application;
        static Context context;
        static Page shown;

        static AndroidDevice()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(AndroidDevice), Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine($"Alert \"{alert.Title}\": {alert.Message}");
                alert.SetResult(false);
            });
        }

        public static void Run(Assembly app)
        {
            Launch(app);
            Console.WriteLine(Commands);
            string line;
            while ((line = Console.ReadLine()) != null)
                Command(line);
        }

        /// <summary>
        /// Creates the app's launcher activity and calls its OnCreate, with the app's local data folder in place.
        /// </summary>
        public static Activity Launch(Assembly app)
        {
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create);
            var launcher = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)Activator.CreateInstance(launcher);
            activity.OnCreate(null);
            return activity;
        }

        internal static void Show(Xamarin.Forms.Application app, Context activity)
        {
            application = app;
            context = activity;
            shown = null;
            app.SendStart();
            Refresh();
        }

        /// <summary>
        /// A touch: "tab N" picks a tab, "row N" taps a row, "refresh" pulls the list, "press" taps the toolbar
        /// button or else the page's button, "back" goes back.
        /// </summary>
        public static void Command(string line)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var index = words.Length > 1 && int.TryParse(words[1], out var number) ? number - 1 : 0;
            var list = Descendants(shown).OfType<ListView>().FirstOrDefault();
            try
            {
                switch (words.FirstOrDefault())
                {
                    case "tab":
                        var tabs = (TabbedPage)application.MainPage;
                        tabs.CurrentPage = tabs.Children[index];
                        break;
                    case "row":
                        list.SelectedItem = ((IList)list.ItemsSource)[index];
                        break;
                    case "refresh":
                        list.BeginRefresh();
                        break;
                    case "press":
                        if (shown.ToolbarItems.Count > 0)
                            ((IMenuItemController)shown.ToolbarItems[index]).Activate();
                        else
                            Descendants(shown).OfType<IButtonController>().ElementAt(index).SendClicked();
                        break;
                    case "back":
                        shown.Navigation.PopAsync();
                        break;
                    default:
                        Console.WriteLine(Commands);
                        return;
                }
            }
            catch (SystemException)
            {
                Console.WriteLine($"Nothing to {line} here");
                return;
            }
            Refresh();
        }

        /// <summary>
        /// Sends Appearing to the page now on screen, then shows it once its lists have loaded.
        /// </summary>
        static void Refresh()
        {
            var page = OnScreen(application.MainPage);
            if (page != shown)
            {
                shown?.SendDisappearing();
                shown = page;
                Render(page);
                page.SendAppearing();
            }
            var lists = Descendants(page).OfType<ListView>().ToList();
            SpinWait.SpinUntil(() => lists.All(l => !l.IsRefreshing), TimeSpan.FromSeconds(30));
            Console.WriteLine($"== {page.Title} ==");
            foreach (var list in lists)
            {
                var rows = ((IEnumerable)list.ItemsSource).Cast<object>().ToList();
                for (var i = 0; i < rows.Count; i++)
                {
                    var cell = (TextCell)list.ItemTemplate.CreateContent();
                    cell.BindingContext = rows[i];
                    Console.WriteLine($"{i + 1}. {cell.Text}");
                }
            }
        }

        static Page OnScreen(Page page) => page is IPageContainer<Page> container ? OnScreen(container.CurrentPage) : page;

        static IEnumerable<Element> Descendants(Element element) => new[] { element }.Concat(element.LogicalChildren.SelectMany(Descendants));

        /// <summary>
        /// Gives each view that comes on screen the renderer exported for its type, as Android's Forms platform does.
        /// </summary>
        static void Render(Page page)
        {
            foreach (var view in Descendants(page).OfType<VisualElement>().Where(v => !v.IsPlatformEnabled).ToList())
            {
                view.IsPlatformEnabled = true;
                Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(view, context)?.SetElement(view);
            }
        }
    }
}
