using System.Collections.Generic;

namespace pribeVik.ServiceTechManager
{
    /// <summary>
    /// One service-centre allocation of an employee, compared by its value so that Distinct()
    /// leaves each allocation once.
    /// </summary>
    public class KeyPair<T>
    {
        public T ExtendServiceCenter { get; set; }

        public KeyPair(T extendServiceCenter)
        {
            ExtendServiceCenter = extendServiceCenter;
        }

        public override bool Equals(object obj)
        {
            return obj is KeyPair<T> other && EqualityComparer<T>.Default.Equals(ExtendServiceCenter, other.ExtendServiceCenter);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<T>.Default.GetHashCode(ExtendServiceCenter);
        }
    }
}
