/*
 * Gives each entity a typed ID key; model classes here use int.
 */
namespace Telrelio.App.Model
{
    public abstract class Entity<T> : BaseEntity, IEntity<T>
    {
        public virtual T ID { get; set; }
    }
}
