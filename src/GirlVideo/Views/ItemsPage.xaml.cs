/*
 * List page shared by both list tabs: the view model passed in becomes the binding context, the
 * list is refreshed when the page appears with nothing loaded, and a tapped video opens its detail
 * page.
 */
using System.Collections;
using System.ComponentModel;

using Xamarin.Forms;

using GirlVideo.Models;
using GirlVideo.ViewModels;

namespace GirlVideo.Views
{
    /// <summary>
    /// List of videos, for ItemsViewModel and RandomViewModel alike.
    /// </summary>
    [DesignTimeVisible(false)]
    public partial class ItemsPage : ContentPage
    {
        public ItemsPage(BaseViewModel viewModel)
        {
            InitializeComponent();

            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // BeginRefresh runs the bound LoadItemsCommand.
            if (((ICollection)ItemsListView.ItemsSource).Count == 0)
                ItemsListView.BeginRefresh();
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            if (!(args.SelectedItem is Resource item))
                return;

            await Navigation.PushAsync(new ItemDetailPage(new ItemDetailViewModel(item)));
            // Clearing the selection lets the same row be tapped again; the handler runs once more
            // for the null selection and returns at the type check.
            ItemsListView.SelectedItem = null;
        }
    }
}
