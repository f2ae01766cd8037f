/*
 * Implements the persistence operations shared by every entity service. Each create, update or
 * delete goes to the repository first and is then committed through the unit of work, so every
 * changed entity gets its own commit. Reads go straight to the repository with no commit.
 * DeleteAll is built on GetAll and Delete, so a subclass that overrides either of those also
 * changes how DeleteAll behaves.
 */
using System;
using System.Collections.Generic;
using Telrelio.App.Model;
using Telrelio.App.Repository;

namespace Telrelio.App.Service
{
    public abstract class EntityService<T> : IEntityService<T> where T : BaseEntity
    {
        private IUnitOfWork _unitOfWork;
        private IGenericRepository<T> _repository;

        public EntityService(IUnitOfWork unitOfWork, IGenericRepository<T> repository)
        {
            _unitOfWork = unitOfWork;
            _repository = repository;
        }

        public virtual void Create(T entity)
        {
            // A null entity is rejected before the repository is touched, so nothing is staged and
            // nothing is committed.
            if(entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            _repository.Add(entity);
            // Committing inside the method makes each Create a separate save.
            _unitOfWork.Commit();
        }
        public virtual void Update(T entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            _repository.Edit(entity);
            _unitOfWork.Commit();
        }
        public virtual void Delete(T entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            _repository.Delete(entity);
            _unitOfWork.Commit();
        }

        public virtual IEnumerable<T> GetAll()
        {
            return _repository.GetAll();
        }

        public virtual void DeleteAll()
        {
            var entities = GetAll();
            // Every entity is copied into a list before any delete runs, so the deletes never
            // happen while the sequence from GetAll is still being enumerated.
            var delList = new List<T>();
            foreach (var entity in entities)
            {
                Console.WriteLine(entity.ToString());
                delList.Add(entity);
            }
            foreach (var entity in delList)
            {
                Console.WriteLine(entity.ToString());
                // Each Delete commits on its own, so three entities mean three commits, and a
                // failure partway leaves the earlier deletions already committed.
                Delete(entity);
            }

        }

        public T GetItem(int id)
        {
            // Only negative ids throw; zero passes, and an id with no match returns whatever
            // FindItem gives back.
            if (id < 0)
            {
                throw new ArgumentOutOfRangeException("id");
            }

            return _repository.FindItem(id);
        }

    }

}
