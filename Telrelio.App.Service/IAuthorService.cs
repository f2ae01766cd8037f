/*
 * Service contract for Author, adding nothing to IEntityService.
 */
using Telrelio.App.Model;

namespace Telrelio.App.Service
{
    public interface IAuthorService : IEntityService<Author>
    {
    }
}
