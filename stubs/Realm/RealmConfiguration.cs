// Stands in for Realm's RealmConfiguration and Migration.
using System;
using System.IO;

namespace Realms
{
    /// <summary>Where a realm file lives, its schema version, migration and classes.</summary>
    public class RealmConfiguration
    {
        public delegate void MigrationCallbackDelegate(Migration migration, ulong oldSchemaVersion);

        /// <summary>
        /// A relative path (default "default.realm") is taken from the personal (files) folder,
        /// which is made on the first write if it is missing.
        /// </summary>
        public RealmConfiguration(string optionalPath = null)
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify);
            DatabasePath = Path.GetFullPath(Path.Combine(folder, optionalPath ?? "default.realm"));
        }

        public string DatabasePath { get; }

        public ulong SchemaVersion { get; set; }

        /// <summary>Runs on open when the file's schema version is lower than SchemaVersion.</summary>
        public MigrationCallbackDelegate MigrationCallback { get; set; }

        /// <summary>When set, only these classes can be stored.</summary>
        public Type[] ObjectClasses { get; set; }

        /// <summary>A configuration for another file; a relative path is taken from this one's folder.</summary>
        public RealmConfiguration ConfigWithPath(string newConfigPath)
        {
            return new RealmConfiguration(Path.Combine(Path.GetDirectoryName(DatabasePath), newConfigPath));
        }
    }

    public class Migration
    {
        internal Migration(Realm newRealm)
        {
            NewRealm = newRealm;
        }

        /// <summary>The realm being opened, its objects loaded with the current classes.</summary>
        public Realm NewRealm { get; }
    }
}
