/*
 * Service contract for Language, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface ILanguageService : IEntityService<Language>
    {
    }
}
