/*
 * Provides Author_Book records with EntityService's create, update, delete, list and id lookup,
 * and adds no methods beyond those inherited.
 */
using Telrelio.App.Repository;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public class Author_BookService : EntityService<Author_Book>, IAuthor_BookService
    {
        private IUnitOfWork _unitOfWork;
        private IAuthor_BookRepository _author_bookRepository;
        /// <summary>
        /// The base class receives both dependencies and performs every operation with them.
        /// </summary>
        public Author_BookService(IUnitOfWork unitOfWork, IAuthor_BookRepository author_bookRepository) : base(unitOfWork, author_bookRepository)
        {
            _unitOfWork = unitOfWork;
            _author_bookRepository = author_bookRepository;
        }
    }
}
