/*
 * Keeps typed values by key in the Xamarin.Forms application properties dictionary. A missing key,
 * or a value of a different type, gives default(T).
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace GirlVideo.Services
{
    public class Storage : IStorage
    {

        public void Delete<T>(string key)
        {
            Application.Current.Properties.Remove(key);
        }

        public T Get<T>(string key)
        {
            if (Application.Current.Properties.ContainsKey(key))
            {
                var token = Application.Current.Properties[key];

                if (token is T)
                    return (T)token;

            }
            return default(T);
        }

        public void Save<T>(string key, T value)
        {
            Application.Current.Properties[key] = value;
            // The save is started but not awaited, so Save returns before the write finishes.
            Application.Current.SavePropertiesAsync();
        }
    }
}
