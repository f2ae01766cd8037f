/*
 * Provides Book_Genre records with EntityService's create, update, delete, list and id lookup, and
 * adds no methods beyond those inherited.
 */
using Telrelio.App.Repository;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public class Book_GenreService : EntityService<Book_Genre>, IBook_GenreService
    {
        private IUnitOfWork _unitOfWork;
        private IBook_GenreRepository _book_genreRepository;
        /// <summary>
        /// The base class receives both dependencies and performs every operation with them.
        /// </summary>
        public Book_GenreService(IUnitOfWork unitOfWork, IBook_GenreRepository book_genreRepository) : base(unitOfWork, book_genreRepository)
        {
            _unitOfWork = unitOfWork;
            _book_genreRepository = book_genreRepository;
        }
    }
}
