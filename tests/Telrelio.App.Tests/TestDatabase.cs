using System;
using System.IO;
using Telrelio.App.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telrelio.App.Tests
{
    /// <summary>
    /// A fresh SQLite database made from the schema script, in a folder of its own that
    /// |DataDirectory| points at.
    /// </summary>
    public abstract class TestDatabase : IDisposable
    {
        protected readonly string Folder;

        protected TestDatabase()
        {
            Folder = Path.Combine(Path.GetTempPath(), "telrelio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", Folder);
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            using (var context = new TelrelioDataContext())
            {
                context.Database.ExecuteSqlCommand(schema);
            }
        }

        public virtual void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
