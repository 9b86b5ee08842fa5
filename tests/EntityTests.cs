/*
 * Checks that entities compare by runtime type and key: equal keys give equal objects and equal
 * hash codes, different keys differ, and the same key under another type does not match.
 */
using CSharpFunctionalExtensions;
using Xunit;

namespace BranotiaCSharpFunctionalExtensions.Tests
{
    public class EntityTests
    {
        private class Customer : Entity
        {
            public Customer(long id) : base(id)
            {
            }
        }

        private class Order : Entity
        {
            public Order(long id) : base(id)
            {
            }
        }

        [Fact]
        public void Entities_are_equal_by_type_and_key()
        {
            Assert.Equal(new Customer(1), new Customer(1));
            Assert.Equal(new Customer(1).GetHashCode(), new Customer(1).GetHashCode());
            Assert.NotEqual(new Customer(1), new Customer(2));
            // Both objects have key 1 but different types, so they must be unequal.
            Assert.False(new Customer(1).Equals(new Order(1)));
        }
    }
}
