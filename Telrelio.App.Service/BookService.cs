/*
 * Provides Book records with EntityService's create, update, delete, list and id lookup, and adds
 * no behaviour of its own.
 */
using Telrelio.App.Repository;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public class BookService : EntityService<Book>, IBookService
    {
        private IUnitOfWork _unitOfWork;
        private IBookRepository _bookRepository;
        /// <summary>
        /// Both dependencies are forwarded to the base constructor.
        /// </summary>
        public BookService(IUnitOfWork unitOfWork, IBookRepository bookRepository) : base(unitOfWork, bookRepository)
        {
            _unitOfWork = unitOfWork;
            _bookRepository = bookRepository;
        }
    }

}
