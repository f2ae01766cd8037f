/*
 * Empty abstract root of the entity hierarchy, constructible only by subclasses.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Telrelio.App.Model
{
    public abstract class BaseEntity
    {
        protected BaseEntity()
        {
        }
    }
}
