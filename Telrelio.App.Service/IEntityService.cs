/*
 * Declares the create, read, update and delete contract that the entity services meet, limited to
 * BaseEntity types and extending IService.
 */
using System.Collections.Generic;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IEntityService<T> : IService where T : BaseEntity
    {
        void Create(T entity);
        void Delete(T entity);
        IEnumerable<T> GetAll();
        void Update(T entity);
        void DeleteAll();
        T GetItem(int id);
    }
}
