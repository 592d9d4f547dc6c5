/*
 * Loads recent resources from the registered data store into an observable collection for binding.
 * IsBusy makes a refresh that starts during a load return at once.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading.Tasks;

using GirlVideo.Models;
using GirlVideo.Views;
using Xamarin.Forms;
using GirlVideo.Services;
using GirlVideo.Services.Helpers;

namespace GirlVideo.ViewModels
{
    public class ItemsViewModel : BaseViewModel
    {
        public Command LoadItemsCommand { get; set; }
        public ObservableCollection<Resource> Resources { get; set; }
        /// <summary>
        /// The store is looked up from DependencyService on every access rather than being cached.
        /// </summary>
        public IDataStore<Resource> ResourceDataStore => DependencyService.Get<IDataStore<Resource>>();
        public ItemsViewModel()
        {
            Title = "New videos";
            Resources = new ObservableCollection<Resource>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadResourceCommand());
        }

        async Task ExecuteLoadResourceCommand()
        {
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                // The list is cleared before the await, so it stays empty while loading. It stays
                // empty too if the call throws, because errors are only written to debug output.
                Resources.Clear();
                var items = await ResourceDataStore.GetItemsAsync(new ResourceDataStore.ResourceParameter { IsRecent = true}, true);
                foreach (var item in items)
                {
                    Resources.Add(item);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
