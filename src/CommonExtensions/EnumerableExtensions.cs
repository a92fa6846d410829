using System.Collections.Generic;
using System.Linq;

namespace SYRATO.CommonExtensions
{
    /// <summary>
    /// LeftJoin, which the component also calls, is the framework's own System.Linq.Enumerable.LeftJoin.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Splits the sequence into consecutive chunks of at most size elements; the key is the
        /// chunk's index, the value its elements.
        /// </summary>
        public static IEnumerable<KeyValuePair<int, List<T>>> Fragment<T>(this IEnumerable<T> source, int size)
        {
            return source.Chunk(size).Select((chunk, index) => new KeyValuePair<int, List<T>>(index, chunk.ToList()));
        }
    }
}
