/*
 * Registers ResourceDataStore with DependencyService before the pages are built, then shows three
 * tabs: two list tabs that share ItemsPage but get different view models, each in its own
 * navigation stack titled by its view model, and the about page.
 */
using GirlVideo.Services;
using GirlVideo.ViewModels;
using GirlVideo.Views;
using Xamarin.Forms;

namespace GirlVideo
{
    public class App : Application
    {
        public App()
        {
            DependencyService.Register<ResourceDataStore>();
            MainPage = new TabbedPage
            {
                Children =
                {
                    ListTab(new ItemsViewModel()),
                    ListTab(new RandomViewModel()),
                    new AboutPage()
                }
            };
        }

        static NavigationPage ListTab(BaseViewModel viewModel)
        {
            return new NavigationPage(new ItemsPage(viewModel)) { Title = viewModel.Title };
        }
    }
}
