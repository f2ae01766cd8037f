/*
 * Provides Book_KindOfBook records with EntityService's create, update, delete, list and id
 * lookup, and adds no behaviour of its own.
 */
using Telrelio.App.Repository;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    /// <summary>
    /// With no access modifier the class is internal, so only this assembly can name it.
    /// </summary>
    class Book_KindOfBookService : EntityService<Book_KindOfBook>, IBook_KindOfBookService
    {
        private IUnitOfWork _unitOfWork;
        private IBook_KindOfBookRepository _book_kindOfBookRepository;
        public Book_KindOfBookService(IUnitOfWork unitOfWork, IBook_KindOfBookRepository book_kindOfBookRepository) : base(unitOfWork, book_kindOfBookRepository)
        {
            _unitOfWork = unitOfWork;
            _book_kindOfBookRepository = book_kindOfBookRepository;
        }
    }
}
