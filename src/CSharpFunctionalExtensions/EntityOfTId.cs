/*
 * Defines equality for entities by identity: the same object, or the same runtime type with an
 * equal Id; hash codes combine those same two parts.
 */
namespace CSharpFunctionalExtensions
{
    /// <summary>
    /// Base of entities whose identity is their key.
    /// </summary>
    public abstract class Entity<TId>
    {
        public TId Id { get; protected set; }

        protected Entity()
        {
        }

        protected Entity(TId id)
        {
            Id = id;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            // The runtime types must match exactly, so a subclass instance with the same Id is not
            // equal.
            if (obj is null || obj.GetType() != GetType())
                return false;

            return Equals(Id, ((Entity<TId>)obj).Id);
        }

        public override int GetHashCode()
        {
            return (GetType(), Id).GetHashCode();
        }
    }
}
