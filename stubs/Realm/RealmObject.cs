// Stands in for Realm's RealmObjectBase and RealmObject, the base classes of stored objects.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Realms
{
    /// <summary>
    /// A stored object. Once added to a <see cref="Realms.Realm"/> it is managed: woven properties
    /// read and write its row through GetValue/SetValue, and the realm reads its other stored
    /// properties when a write is committed.
    /// </summary>
    public class RealmObjectBase : INotifyPropertyChanged
    {
        internal Dictionary<string, object> _row;

        public event PropertyChangedEventHandler PropertyChanged;

        [Newtonsoft.Json.JsonIgnore]
        public bool IsManaged => Realm != null;

        [Newtonsoft.Json.JsonIgnore]
        public Realm Realm { get; internal set; }

        protected object GetValue(string propertyName)
        {
            return _row.TryGetValue(propertyName, out var value) ? value : null;
        }

        /// <summary>Only inside a write transaction; an unmanaged object given as value is added first.</summary>
        protected void SetValue(string propertyName, object value)
        {
            Realm.CheckWrite();
            if (value is RealmObjectBase link)
            {
                Realm.Add(link);
            }
            _row[propertyName] = value;
        }

        protected void SetValueUnique(string propertyName, object value)
        {
            SetValue(propertyName, value);
        }

        protected IList<T> GetListValue<T>(string propertyName)
        {
            if (!_row.TryGetValue(propertyName, out var list))
            {
                _row[propertyName] = list = new List<T>();
            }
            return (IList<T>)list;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class RealmObject : RealmObjectBase
    {
    }
}
