/*
 * Provides Author records with EntityService's create, update, delete, list and id lookup, and
 * adds no behaviour of its own.
 */
using Telrelio.App.Repository;
using Telrelio.App.Model;


namespace Telrelio.App.Service
{
    public class AuthorService : EntityService<Author>, IAuthorService
    {
        private IUnitOfWork _unitOfWork;
        private IAuthorRepository _authorRepository;
        /// <summary>
        /// The same unit of work and repository are also passed to the base.
        /// </summary>
        public AuthorService(IUnitOfWork unitOfWork, IAuthorRepository authorRepository) : base(unitOfWork, authorRepository)
        {
            _unitOfWork = unitOfWork;
            _authorRepository = authorRepository;
        }

    }
}
