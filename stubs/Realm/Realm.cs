// Stands in for Realm's Realm and Transaction: an object store kept as one JSON file.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Realms.Weaving;

namespace Realms
{
    /// <summary>
    /// The objects of one realm file. Objects are stored by their public read/write properties
    /// (and list properties) not marked [Ignored]; links to other objects are stored as references.
    /// Changes are made inside a write transaction and written to the file on Commit; a transaction
    /// disposed without Commit puts back the last committed state.
    /// </summary>
    public class Realm
    {
        private static readonly Dictionary<string, Realm> _open = new Dictionary<string, Realm>();
        private static readonly ConcurrentDictionary<Type, PropertyInfo[]> _properties = new ConcurrentDictionary<Type, PropertyInfo[]>();
        private static readonly ConcurrentDictionary<Type, IRealmObjectHelper> _helpers = new ConcurrentDictionary<Type, IRealmObjectHelper>();

        private readonly RealmConfiguration _config;
        private readonly List<RealmObjectBase> _objects = new List<RealmObjectBase>();
        private readonly object _writeLock = new object();
        private Thread _writer;
        private JArray _savedObjects = new JArray();
        private List<RealmObjectBase> _savedList = new List<RealmObjectBase>();
        private DateTime _stamp;

        /// <summary>
        /// The open realm of the configuration's file, opened (and migrated) first if it is not open
        /// or the file was changed or deleted since this process last wrote it.
        /// </summary>
        public static Realm GetInstance(RealmConfiguration config)
        {
            lock (_open)
            {
                var path = config.DatabasePath;
                if (!_open.TryGetValue(path, out var realm) || !File.Exists(path) || File.GetLastWriteTimeUtc(path) != realm._stamp)
                {
                    // One Realm is cached per file path here and shared by every thread, whereas
                    // in Realm an instance and its managed objects throw when used on a thread
                    // other than the one that opened them.
                    _open[path] = realm = new Realm(config);
                }
                return realm;
            }
        }

        private Realm(RealmConfiguration config)
        {
            _config = config;
            using (var transaction = BeginWrite())
            {
                var version = config.SchemaVersion;
                if (File.Exists(config.DatabasePath))
                {
                    JObject root;
                    using (var reader = new JsonTextReader(File.OpenText(config.DatabasePath)) { DateParseHandling = DateParseHandling.None })
                    {
                        root = JObject.Load(reader);
                    }
                    version = (ulong)root["SchemaVersion"];
                    _savedObjects = (JArray)root["Objects"];
                    _savedList = _savedObjects.Select(o => Create(Type.GetType((string)o["$type"]))).ToList();
                    Restore();
                }
                // A configuration whose schema version is lower than the file's opens here without
                // complaint, whereas Realm throws on such a downgrade.
                if (version < config.SchemaVersion)
                {
                    config.MigrationCallback?.Invoke(new Migration(this), version);
                }
                transaction.Commit();
            }
        }

        /// <summary>The stored objects of type T; each enumeration reads the current objects.</summary>
        public IQueryable<T> All<T>() where T : RealmObjectBase
        {
            return Current<T>().AsQueryable();
        }

        /// <summary>
        /// Only string primary keys can be looked up in this stub, while Realm also has Find
        /// overloads for integer, ObjectId and Guid keys.
        /// </summary>
        public T Find<T>(string primaryKey) where T : RealmObjectBase
        {
            return (T)Find(typeof(T), PrimaryKey(typeof(T)), primaryKey);
        }

        /// <summary>
        /// Stores the object and the unmanaged objects it links to. With update, an object with the
        /// same primary key is replaced (both then share the stored values); without, that throws.
        /// </summary>
        public T Add<T>(T obj, bool update = false) where T : RealmObjectBase
        {
            if (obj.IsManaged)
            {
                return obj;
            }
            CheckWrite();
            var type = obj.GetType();
            if (_config.ObjectClasses != null && !_config.ObjectClasses.Contains(type))
            {
                throw new ArgumentException($"The class {type.Name} is not in the limited set of classes for this realm");
            }
            var helper = Helper(type);
            var key = PrimaryKey(type);
            object keyValue = null;
            if (helper != null && !helper.TryGetPrimaryKeyValue(obj as RealmObject, out keyValue))
            {
                key = null;
            }
            else if (helper == null)
            {
                keyValue = key?.GetValue(obj);
            }
            var existing = key == null ? null : Find(type, key, keyValue);
            if (existing != null && !update)
            {
                // Realm reports a duplicate primary key with its own
                // RealmDuplicatePrimaryKeyValueException, not with an InvalidOperationException as
                // here.
                throw new InvalidOperationException($"A {type.Name} with primary key {keyValue} already exists");
            }

            var properties = Properties(type);
            var values = helper == null ? properties.Select(p => p.GetValue(obj)).ToArray() : null;
            Bind(obj, existing?._row);
            lock (_objects)
            {
                if (existing != null)
                {
                    _objects[_objects.IndexOf(existing)] = obj;
                }
                else
                {
                    _objects.Add(obj);
                }
            }
            if (key != null)
            {
                obj._row[key.Name] = keyValue;
            }
            if (helper != null)
            {
                helper.CopyToRealm(obj, update, existing != null);
            }
            else
            {
                for (int i = 0; i < properties.Length; i++)
                {
                    Assign(obj, properties[i], values[i], update);
                }
            }
            return obj;
        }

        public void Remove(RealmObjectBase obj)
        {
            CheckWrite();
            lock (_objects)
            {
                // Objects removed here stay bound and keep their last values, so reading them
                // still works, whereas Realm invalidates a removed object and reading its
                // properties throws.
                _objects.RemoveAll(o => o._row == obj._row);
            }
        }

        public void Write(Action action)
        {
            using (var transaction = BeginWrite())
            {
                action();
                transaction.Commit();
            }
        }

        /// <summary>Write transactions do not nest; another thread's BeginWrite waits for this one to end.</summary>
        public Transaction BeginWrite()
        {
            if (_writer == Thread.CurrentThread)
            {
                throw new InvalidOperationException("The Realm is already in a write transaction");
            }
            Monitor.Enter(_writeLock);
            _writer = Thread.CurrentThread;
            return new Transaction(this);
        }

        internal void EndWrite(bool commit)
        {
            try
            {
                if (commit)
                {
                    Save();
                }
                else
                {
                    Restore();
                }
            }
            finally
            {
                _writer = null;
                Monitor.Exit(_writeLock);
            }
        }

        internal void CheckWrite()
        {
            if (_writer != Thread.CurrentThread)
            {
                throw new InvalidOperationException("Cannot modify managed objects outside of a write transaction.");
            }
        }

        private IEnumerable<T> Current<T>()
        {
            T[] items;
            lock (_objects)
            {
                items = _objects.Where(o => o.GetType() == typeof(T)).Cast<T>().ToArray();
            }
            foreach (var item in items)
            {
                yield return item;
            }
        }

        private RealmObjectBase Find(Type type, PropertyInfo key, object value)
        {
            lock (_objects)
            {
                return _objects.FirstOrDefault(o => o.GetType() == type && Equals(key.GetValue(o), value));
            }
        }

        private void Bind(RealmObjectBase obj, Dictionary<string, object> row)
        {
            obj.Realm = this;
            obj._row = row ?? Properties(obj.GetType()).Where(p => ElementType(p.PropertyType) == null)
                .ToDictionary(p => p.Name, p => p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : null);
        }

        /// <summary>
        /// Gives a managed object's property the value: through its setter unless it already reads
        /// back that value (a plain property keeps what it had before it was added); lists are refilled.
        /// Linked objects not yet stored are added.
        /// </summary>
        private void Assign(RealmObjectBase obj, PropertyInfo property, object value, bool update)
        {
            if (value is RealmObjectBase link)
            {
                Add(link, update);
            }
            var elementType = ElementType(property.PropertyType);
            if (elementType == null)
            {
                var current = property.GetValue(obj);
                if (value is RealmObjectBase ? !ReferenceEquals(current, value) : !Equals(current, value))
                {
                    property.SetValue(obj, value);
                }
                return;
            }
            if (value == null)
            {
                return;
            }
            var list = (IList)property.GetValue(obj);
            if (!ReferenceEquals(list, value))
            {
                if (list == null)
                {
                    property.SetValue(obj, list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType)));
                }
                list.Clear();
                foreach (var item in (IEnumerable)value)
                {
                    list.Add(item);
                }
            }
            foreach (var item in list.OfType<RealmObjectBase>().ToList())
            {
                Add(item, update);
            }
        }

        /// <summary>Writes every stored object to the file; linked objects not yet stored are added.</summary>
        private void Save()
        {
            List<RealmObjectBase> list;
            lock (_objects)
            {
                list = new List<RealmObjectBase>(_objects);
            }
            var ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
            for (int i = 0; i < list.Count; i++)
            {
                ids[list[i]._row] = i;
            }
            var objects = new JArray();
            for (int i = 0; i < list.Count; i++)
            {
                var type = list[i].GetType();
                var item = new JObject { ["$type"] = type.FullName + ", " + type.Assembly.GetName().Name };
                foreach (var property in Properties(type))
                {
                    item[property.Name] = ToToken(property.GetValue(list[i]), list, ids);
                }
                objects.Add(item);
            }
            var root = new JObject { ["SchemaVersion"] = _config.SchemaVersion, ["Objects"] = objects };
            var path = _config.DatabasePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path + ".tmp", root.ToString(Formatting.None));
            File.Move(path + ".tmp", path, true);
            _stamp = File.GetLastWriteTimeUtc(path);
            _savedObjects = objects;
            _savedList = list;
        }

        private JToken ToToken(object value, List<RealmObjectBase> list, Dictionary<object, int> ids)
        {
            switch (value)
            {
                case null:
                    return JValue.CreateNull();
                case RealmObjectBase link:
                    Add(link);
                    if (!ids.ContainsKey(link._row))
                    {
                        lock (_objects)
                        {
                            if (!_objects.Any(o => o._row == link._row))
                            {
                                // Removed, or stored in another realm.
                                return JValue.CreateNull();
                            }
                        }
                        ids[link._row] = list.Count;
                        list.Add(link);
                    }
                    return new JObject { ["$ref"] = ids[link._row] };
                case string text:
                    return new JValue(text);
                case IEnumerable items:
                    return new JArray(items.Cast<object>().Select(item => ToToken(item, list, ids)).ToArray());
                default:
                    return JToken.FromObject(value);
            }
        }

        /// <summary>Puts the objects and values of the last commit (or of the file) back.</summary>
        private void Restore()
        {
            lock (_objects)
            {
                _objects.Clear();
                _objects.AddRange(_savedList.Where(o => o != null));
            }
            foreach (var obj in _objects)
            {
                Bind(obj, null);
            }
            for (int i = 0; i < _savedList.Count; i++)
            {
                if (_savedList[i] == null)
                {
                    continue;
                }
                foreach (var property in Properties(_savedList[i].GetType()))
                {
                    var token = _savedObjects[i][property.Name];
                    if (token != null)
                    {
                        Assign(_savedList[i], property, FromToken(token, property.PropertyType), false);
                    }
                }
            }
        }

        private object FromToken(JToken token, Type type)
        {
            if (token.Type == JTokenType.Null)
            {
                return null;
            }
            if (typeof(RealmObjectBase).IsAssignableFrom(type))
            {
                return _savedList[(int)token["$ref"]];
            }
            var elementType = ElementType(type);
            if (elementType != null)
            {
                return token.Select(item => FromToken(item, elementType)).ToList();
            }
            return token.ToObject(type);
        }

        private static RealmObjectBase Create(Type type)
        {
            if (type == null)
            {
                return null;
            }
            return Helper(type)?.CreateInstance() ?? (RealmObjectBase)Activator.CreateInstance(type, true);
        }

        private static IRealmObjectHelper Helper(Type type)
        {
            return _helpers.GetOrAdd(type, t => t.GetCustomAttribute<WovenAttribute>() is WovenAttribute woven
                ? (IRealmObjectHelper)Activator.CreateInstance(woven.Type, true)
                : null);
        }

        /// <summary>The stored properties: public, readable, settable or a list, not [Ignored].</summary>
        private static PropertyInfo[] Properties(Type type)
        {
            return _properties.GetOrAdd(type, t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.DeclaringType.Assembly != typeof(Realm).Assembly && p.CanRead && p.GetIndexParameters().Length == 0
                    && !p.IsDefined(typeof(IgnoredAttribute)) && (p.SetMethod != null || ElementType(p.PropertyType) != null))
                .ToArray());
        }

        private static PropertyInfo PrimaryKey(Type type)
        {
            return Properties(type).FirstOrDefault(p => p.IsDefined(typeof(PrimaryKeyAttribute)));
        }

        private static Type ElementType(Type type)
        {
            return type != typeof(string) && type.IsGenericType && typeof(IEnumerable).IsAssignableFrom(type)
                ? type.GetGenericArguments()[0]
                : null;
        }
    }

    /// <summary>A write transaction: Commit writes the changes, Dispose without Commit undoes them.</summary>
    public class Transaction : IDisposable
    {
        private Realm _realm;

        internal Transaction(Realm realm)
        {
            _realm = realm;
        }

        public void Commit()
        {
            var realm = _realm;
            _realm = null;
            realm.EndWrite(true);
        }

        public void Dispose()
        {
            var realm = _realm;
            _realm = null;
            realm?.EndWrite(false);
        }
    }
}
