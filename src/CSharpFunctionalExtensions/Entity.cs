/*
 * Entity whose identifier type is fixed to long.
 */
namespace CSharpFunctionalExtensions
{
    public abstract class Entity : Entity<long>
    {
        protected Entity()
        {
        }

        protected Entity(long id) : base(id)
        {
        }
    }
}
