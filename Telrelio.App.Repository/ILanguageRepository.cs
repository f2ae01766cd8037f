/*
 * Repository contract for Language rows; it adds nothing to IGenericRepository.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Repository
{
    public interface ILanguageRepository : IGenericRepository<Language>
    {
    }
}
