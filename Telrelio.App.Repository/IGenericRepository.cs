/*
 * Contract shared by every repository: list, filter, find by integer key, and add, delete, edit
 * and save entities of one type.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface IGenericRepository<T> where T : BaseEntity
    {

        IEnumerable<T>  GetAll();
        IEnumerable<T> FindBy(Expression<Func<T, bool>> predicate);
        T Add(T entity);
        T Delete(T entity);
        void Edit(T entity);
        void Save();
        T FindItem(int id);
    }
}
