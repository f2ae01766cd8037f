/*
 * Saves everything tracked by one DbContext in a single SaveChanges call and disposes that context
 * when it is itself disposed.
 */
using System;
using System.Data.Entity;

namespace Telrelio.App.Repository
{
    public sealed class UnitOfWork : IUnitOfWork
    {
        private DbContext _dbContext;
        public UnitOfWork(DbContext context)
        { _dbContext = context; }
        public int Commit()
        {
           // The result is the number of entries SaveChanges wrote.
           return _dbContext.SaveChanges();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_dbContext != null)
                {
                    _dbContext.Dispose();
                    // Clearing the field makes a second Dispose do nothing; Commit must not be
                    // called after disposal.
                    _dbContext = null;
                }
            }
        }
    }
}
