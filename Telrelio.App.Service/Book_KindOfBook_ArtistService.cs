/*
 * Provides Book_KindOfBook_Artist records with EntityService's create, update, delete, list and id
 * lookup, and adds no behaviour of its own.
 */
using Telrelio.App.Repository;
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    /// <summary>
    /// With no access modifier the class is internal, so code outside this assembly can reach it
    /// only through its interface.
    /// </summary>
    class Book_KindOfBook_ArtistService : EntityService<Book_KindOfBook_Artist>, IBook_KindOfBook_ArtistService
    {
        private IUnitOfWork _unitOfWork;
        private IBook_KindOfBook_ArtistRepository _book_KindOfBook_ArtistRepository;
        public Book_KindOfBook_ArtistService(IUnitOfWork unitOfWork, IBook_KindOfBook_ArtistRepository book_KindOfBook_ArtistRepository) : base(unitOfWork, book_KindOfBook_ArtistRepository)
        {
            _unitOfWork = unitOfWork;
            _book_KindOfBook_ArtistRepository = book_KindOfBook_ArtistRepository;
        }
    }
}
