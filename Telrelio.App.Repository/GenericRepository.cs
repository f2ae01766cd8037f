/*
 * Base for the entity repositories, holding one DbContext and that context's set for T. Add,
 * Delete and Edit only change what the context tracks, and nothing reaches the database until Save
 * calls SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public abstract class GenericRepository<T> : IGenericRepository<T> where T : BaseEntity
    {
        protected DbContext _entities;
        protected readonly IDbSet<T> _dbset;

        public GenericRepository(DbContext context)
        {
            _entities = context;
            _dbset = context.Set<T>();
        }
        public virtual IEnumerable<T> GetAll()
        {
            return _dbset.AsEnumerable();
        }

        public IEnumerable<T> FindBy(Expression<Func<T, bool>> predicate)
        {
            // The predicate stays an expression tree, so the filter becomes part of the database
            // query instead of running in memory.
            return _dbset.Where(predicate).AsEnumerable();
        }


        public virtual T Add(T entity)
        {
            return _dbset.Add(entity);
        }

        public virtual T Delete(T entity)
        {
            return _dbset.Remove(entity);
        }

        public virtual void Edit(T entity)
        {
            // Attaches an untracked entity and marks all of its properties changed, so the next
            // save updates every column.
            _entities.Entry(entity).State = EntityState.Modified;
        }

        public virtual void Save()
        {
            _entities.SaveChanges();

        }

        public T FindItem(int id)
        {
            // Checks entities the context already tracks before querying, and gives null when no
            // row has that key.
            return  _dbset.Find(id);

        }
    }
}
