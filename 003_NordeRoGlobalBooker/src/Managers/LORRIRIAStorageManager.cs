/*
 * Persists values as JSON strings in the app's default shared preferences, under keys built from a
 * StorageKeys name. A value is either global, stored as "<name>.archive", or tied to the current
 * customer in GlobalBookerModel, stored as "<name>.<CustomerID>.archive". Switching customer
 * therefore switches which per-customer values Get and Remove see.
 */
using System;
using Android.App;
using Android.Content;
using AndroidX.Preference;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Managers
{
	public class LORRIRIAStorageManager : IStorage
	{
		private static readonly Lazy<LORRIRIAStorageManager> Lazy = new Lazy<LORRIRIAStorageManager>(()=> new LORRIRIAStorageManager());
		public static LORRIRIAStorageManager Instance => Lazy.Value;

		private readonly ISharedPreferences _sharedPreferences;

		public LORRIRIAStorageManager()
        {
			_sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);  
            
        }

        /// <summary>
        /// Apply updates the in-memory preferences at once and writes to disk in the background.
        /// For a key named K and customer 42 the per-customer key is K.42.archive; with no customer
        /// it is K..archive.
        /// </summary>
        public void Set<T>(StorageKeys key, T data, bool isGlobalValue = false)
        {
	        var keyValue = key.ToString();
	        var archiveKey = isGlobalValue ? keyValue + ".archive" : GetUserSpecificKey(keyValue);
            var jsonData = JsonConvert.SerializeObject(data);
            var editor = _sharedPreferences.Edit();
            editor.PutString(archiveKey, jsonData);
            editor.Apply();
        }

        /// <summary>
        /// Only ever removes the per-customer key; a value stored with isGlobalValue is not reached
        /// here.
        /// </summary>
        public void Remove(StorageKeys key)
        {
            var keyValue = key.ToString();
            var archiveKey = GetUserSpecificKey(keyValue);

            if (_sharedPreferences.Contains(archiveKey))
            {
	            var editor = _sharedPreferences.Edit();
	            editor.Remove(archiveKey);
	            editor.Apply();
            }
        }

        /// <summary>
        /// Returns default(T) when the key is absent, when the JSON deserializes to null, or when
        /// deserialization throws.
        /// </summary>
        public T Get<T>(StorageKeys key, bool isGlobalValue = false)
        {
            try
            {
	            var keyValue = key.ToString();
	            var archiveKey = isGlobalValue ? keyValue + ".archive" : GetUserSpecificKey(keyValue);

                if (_sharedPreferences.Contains(archiveKey))
                {
                    var jsonData = _sharedPreferences.GetString(archiveKey, ""); 
                    var result = JsonConvert.DeserializeObject<T>(jsonData);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            catch (Exception)
            {
                return default(T);
            }

            return default(T);
        }

        /// <summary>
        /// Uses the customer current at call time, so a value set under one customer isn't found
        /// after another logs in.
        /// </summary>
        private string GetUserSpecificKey(string key)
        {
			return $"{key}.{GlobalBookerModel.Instance.Customer?.CustomerID}.archive";
        }
    }
}
