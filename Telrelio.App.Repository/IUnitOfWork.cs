/*
 * Contract for saving pending changes in one call and releasing resources.
 */
using System;
using System.Data.Entity;

namespace Telrelio.App.Repository
{
    public interface IUnitOfWork : IDisposable
    {
        int Commit();

    }
}
